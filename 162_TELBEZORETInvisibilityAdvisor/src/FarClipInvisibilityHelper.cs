/*
 * Decides whether an element is hidden by a section view's far clipping, and offers two remedies.
 * Evaluate rules out invalid data, non-section views, elevations in family documents and
 * view-specific elements owned by another view. If far clipping is on, it tests the crop box
 * corners against the far offset plane, which lies along the view direction from the view origin.
 * AttemptResolutionViaAPI sets the far clipping parameter on the view from GetAssociatedView to 0
 * inside a transaction. AttemptResolutionViaUIAutomation instead brings the user to the right view
 * or its template settings. Both remedies ask permission first, and they report exceptions and
 * return false.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using System;
using System.Collections.Generic;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Implements the rules to determine if and why a Far Clip Offset
    /// element is hidden using IInvisibilityHelper.
    /// </summary>
    class FarClipInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        /// <summary>
        /// Initializes a new instance of FarClipInvisibilityHelper class.
        /// </summary>
        ///
        /// <param name="element">
        /// IAElement for the Revit element to evaluate.
        /// </param>
        ///
        /// <param name="view">
        /// IAView for the view to be evaluated against.
        /// </param>

        internal FarClipInvisibilityHelper(IAElement element, IAView view)
            : base(element, view)
        {
            this.Title = Resources.FarClip;
        }

        /// <summary>
        /// Returns the value for the Title property.
        /// </summary>

        public string Title { get; }

#pragma warning disable CS1591

        /// <summary>
        /// These members return constants; Title, DefaultRemedyDescription, Description and
        /// DefaultRemedyTooltip all share the Resources.FarClip text.
        /// </summary>
        public bool IsAlwaysVisible => true;

        public bool IsAlwaysClippedTop => true;

        public string DefaultRemedyDescription => Resources.FarClip;

        public string Description => Resources.FarClip;

        public string DefaultRemedyTooltip => Resources.FarClip;

        public VisibilityEvaluationResult Evaluate()
        {
            // Each branch below overwrites this, so Unknown is returned only through the
            // missing-parent case.
            var status = VisibilityEvaluationResult.Unknown;

            // Check required data
            if (!IAView.IsValid() ||
                !IAElement.IsValid())
            {
                status = VisibilityEvaluationResult.NotApplicable;
            }
            else if (!(IAView.Element is ViewSection) ||
                Document.IsFamilyDocument && IAView.Element.ViewType == Autodesk.Revit.DB.ViewType.Elevation)
            {
                // Far clipping is judged only for ViewSection views, and elevations inside family
                // documents are excluded.
                status = VisibilityEvaluationResult.NotApplicable;
            }
            else if (IAElement.Platform.ViewSpecific &&
                !IAElement.Platform.OwnerViewId.Equals(IAView.Element.Id))
            {
                status = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                GetAssociatedView(ParameterTypeId.ViewerBoundFarClipping);
                // A value of 0 means far clipping is off, so nothing can be cut at the far plane.
                if (IAView.Element.GetParameter(ParameterTypeId.ViewerBoundFarClipping).AsInteger() == 0)
                {
                    status = VisibilityEvaluationResult.Visible;
                }
                else if (IAElement.GetParentPlatformElement() == null)
                {
                    // Without a parent platform element the geometry test is skipped and the
                    // result stays Unknown.
                    status = VisibilityEvaluationResult.Unknown;
                }
                else if (IAElement.Platform.ViewSpecific && !IAElement.Platform.OwnerViewId.Equals(IAView.Element.Id))
                {
                    status = VisibilityEvaluationResult.NotApplicable;
                }
                else
                {
                    // AsDouble yields the far offset in Revit internal units, which are feet.
                    double offset = IAView.Element.GetParameter(ParameterTypeId.ViewerBoundOffsetFar).AsDouble();
                    var locationCorners = GetCropBoxCorners();
                    var clipped = IsBeyondInFront(
                        offset,
                        IAView.Element.Origin,
                        IAView.ViewDirection,
                        locationCorners);
                    // Only a Beyond result counts as clipped; any other location is reported
                    // Visible.
                    if (ClippedViewerLocation.Beyond == clipped)
                    {
                        status = VisibilityEvaluationResult.Invisible;
                    }
                    else
                    {
                        status = VisibilityEvaluationResult.Visible;
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Attempts to remedy the invisibility issue.
        /// </summary>
        ///
        /// <returns>
        /// Returns true if the issue was successfully resolved.
        /// </returns>

        public bool AttemptResolutionViaAPI()
        {
            Transaction trans = null;

            try
            {
                // Nothing changes in the model unless the user answers Ok.
                var answer = RequestPermission();
                if (answer == TaskDialogResult.Ok)
                {
                    // The edit targets the view returned by GetAssociatedView, which can differ
                    // from the evaluated view.
                    var param = GetAssociatedView(ParameterTypeId.ViewerBoundFarClipping).GetParameter(ParameterTypeId.ViewerBoundFarClipping);
                    // A read-only parameter ends the remedy with false without opening a
                    // transaction.
                    if (!param.IsReadOnly)
                    {
                        // Revit only accepts model changes inside a started transaction; the using
                        // block disposes it after commit.
                        using (trans = new Transaction(Document))
                        {
                            trans.Start(TransactionName);

                            // Setting 0 switches far clipping off, the same state Evaluate reports
                            // as Visible.
                            param.Set(0);

                            trans.Commit();
                        }

                        return true;
                    }

                    return false;
                }

                return false;
            }
            catch (Exception e)
            {
                Common.ExceptionHandler(
                    e,
                    Resources.UIAFailedToRemedy + Title,
                    null);

                // Rollback errors are swallowed so the method still returns false after the
                // handler has reported the exception.
                try { trans.RollBack(); } catch { }

                return false;
            }
        }

        /// <summary>
        /// Attempts to remedy the invisibility issue.
        /// </summary>
        ///
        /// <param name="actions">
        /// The actions taken during the remedy process sent to the analytics server.
        /// </param>
        ///
        /// <returns>
        /// Returns true if the issue was successfully resolved.
        /// </returns>

        public bool AttemptResolutionViaUIAutomation(out List<UIAutomationAction> actions)
        {
            // The out list is assigned first so callers always receive a list, even on decline or
            // exception.
            actions = new List<UIAutomationAction>();

            try
            {
                var answer = RequestPermission();
                if (answer == TaskDialogResult.Ok)
                {
                    var assocView = GetAssociatedView(ParameterTypeId.ViewerBoundFarClipping);
                    // When the setting comes from the evaluated view itself, activating that view
                    // is the whole navigation.
                    if (assocView.Id.Equals(IAView.Element.Id))
                    {
                        RaiseRevitWindow();
                        ActivateView();
                    }
                    else
                    {
                        // Navigate to the referenced view
                        SelectAndShowElementInUI(assocView.Id);

                        // Otherwise the associated view is selected in the UI and the
                        // ViewTemplateSettings command is posted.
                        PerformPostableCommand(PostableCommand.ViewTemplateSettings);

                        // This queued action asks the automation to pick the associated view's
                        // name from the list control named by
                        // Resources.AssocViewDropDownControlID.
                        actions.Add(new UIAutomationAction(
                            Resources.AssocViewDropDownControlID,
                            UIAutomationActionType.SelectFromList,
                            new List<string>() { assocView.Name },
                            false,
                            100));
                    }

                    // True means the navigation steps were issued; this method never changes the
                    // clipping parameter itself.
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Common.ExceptionHandler(
                    e,
                    Resources.UIAFailedToRemedy + Title,
                    null);

                return false;
            }
        }

#pragma warning restore CS1591
    }
}
