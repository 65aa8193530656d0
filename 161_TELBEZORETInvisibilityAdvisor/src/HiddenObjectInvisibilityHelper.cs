/*
 * Decides whether an element, or its type, is hidden in a view through Revit's hide-in-view state,
 * and can unhide it. Evaluate checks applicability and then calls IsHidden on either the element
 * type or the element, depending on IsTypeSpecific. After the user confirms the results dialog,
 * Fix collects the ids to unhide: the type, or the element plus a link's type or an assembly's
 * members. It then unhides them all in one transaction. TryGetAutomationActions instead opens and
 * posts the Manage Links or Visibility/Graphics commands.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Helper class along with the interface below help determine the invisibility state of an element
    /// This helper determines the invisibility state if the element is hidden
    /// </summary>
    internal class HiddenObjectInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">Element</param>
        /// <param name="view">View</param>
        internal HiddenObjectInvisibilityHelper(IAElement element, IAView view) : base(element, view)
        {
            Trace.WriteLine(Utilities.DEBUG_METHOD_SIGNATURE);

            // The title is kept in the shared base field and is reused by Title and by both error
            // messages.
            _title = Resources.HiddenObjectInvisibility;
        }
        #endregion Constructor

        #region Properties
        string IInvisibilityHelper.Title => _title;

        bool IInvisibilityHelper.IsApplicable => true;

        bool IInvisibilityHelper.CanFix => true;

        string IInvisibilityHelper.Description => $"Objects should be visible.";

        string IInvisibilityHelper.FixDescription => Resources.ElementHidden;

        string IInvisibilityHelper.EvaluationMessage => $"Objects should be visible.";

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult visibilityState = VisibilityEvaluationResult.Unknown;

            // Only views and elements that report IsViewSpecific are checked; all others are
            // NotApplicable.
            if (!AdvisorView.IsViewSpecific() || !AdvisorElement.IsViewSpecific())
            {
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (GetDocument().IsFamilyDocument)
            {
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (AdvisorElement.IsTypeSpecific())
            {
                if (AdvisorElement.ElementTypePassed.IsHidden(AdvisorView.View))
                {
                    visibilityState = VisibilityEvaluationResult.Invisible;
                }
                else
                {
                    visibilityState = VisibilityEvaluationResult.Visible;
                }
            }
            else if (AdvisorElement.ElementPassed.IsHidden(AdvisorView.View))
            {
                visibilityState = VisibilityEvaluationResult.Invisible;
            }
            else
            {
                visibilityState = VisibilityEvaluationResult.Visible;
            }

            return visibilityState;
        }

        bool IInvisibilityHelper.Fix()
        {
            // Declared outside the try so that the catch block can attempt a rollback.
            Transaction transaction = null;
            try
            {
                // Nothing is changed unless the user answers Ok to the results dialog; any other
                // answer returns false.
                if (ShowResultsAskUser() == TaskDialogResult.Ok)
                {
                    var elementIdsOfElementsToBeToggledVisible = new List<ElementId>();

                    if (AdvisorElement.IsTypeSpecific())
                    {
                        elementIdsOfElementsToBeToggledVisible.Add(AdvisorElement.ElementTypePassed.Id);
                    }
                    else
                    {
                        elementIdsOfElementsToBeToggledVisible.Add(AdvisorElement.ElementPassed.Id);

                        // For a link instance the link's type id is added as well, so the instance
                        // and its type are unhidden together.
                        if (AdvisorElement.ElementPassed is RevitLinkInstance)
                        {
                            elementIdsOfElementsToBeToggledVisible.Add(AdvisorElement.ElementPassed.GetTypeId());
                        }
                        else if (AdvisorElement.ElementPassed is AssemblyInstance)
                        {
                            foreach (ElementId elementId in
                                ((AssemblyInstance)AdvisorElement.ElementPassed).GetMemberIds())
                            {
                                elementIdsOfElementsToBeToggledVisible.Add(elementId);
                            }
                        }
                    }

                    // Every branch above adds at least one id, so this block is always entered
                    // once the user has confirmed.
                    if (elementIdsOfElementsToBeToggledVisible.Count > 0)
                    {
                        // UnhideElements changes the document, so it runs inside a started
                        // transaction, and the using block disposes of that transaction when it
                        // ends.
                        using (transaction = new Transaction(GetDocument()))
                        {
                            transaction.Start(GetCommandName());

                            AdvisorView.View.UnhideElements(elementIdsOfElementsToBeToggledVisible);

                            transaction.Commit();
                        }
                    }

                    // Returns true once the user has confirmed and the unhide has been committed.
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, Resources.ExceptionWhenFixingInvisibility + _title, null);

                try
                {
                    // The empty catch below keeps a failed rollback from replacing the error
                    // already shown to the user.
                    transaction.RollBack();
                }
                catch { }

                return false;
            }
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actions)
        {
            // The list starts empty and is passed on only in the link branch, where a helper may
            // add actions to it.
            actions = new List<UIAutomationAction>();

            try
            {
                // A link instance that is not type-specific is routed to the Manage Links dialog.
                // Every other element goes to the Visibility/Graphics dialog.
                if (!AdvisorElement.IsTypeSpecific() && AdvisorElement.ElementPassed is RevitLinkInstance)
                {
                    HelperMethodPopOutRevitLinksDialog();
                    HelperMethodPostCommand(PostableCommand.ManageLinks);
                    HelperMethodPopOutVisibilityDialogInMGForActions(actions);
                }
                else
                {
                    HelperMethodPopOutVisibilityDialog();

                    HelperMethodPostCommand(PostableCommand.VisibilityGraphics);
                }

                return true;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, Resources.Exception + _title, null);
                return false;
            }
        }
        #endregion Properties
    }
}
