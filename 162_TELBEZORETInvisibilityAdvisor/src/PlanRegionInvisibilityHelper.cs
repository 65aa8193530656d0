using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using System;
using System.Collections.Generic;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Implements the rules to determine if and why a Plan View Region
    /// element is hidden using IInvisibilityHelper.
    /// </summary>
    class PlanRegionInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        /// <summary>
        /// Initializes a new instance of PlanRegionInvisibilityHelper class.
        /// </summary>
        ///
        /// <param name="element">
        /// IAElement for the Revit element to evaluate.
        /// </param>
        ///
        /// <param name="view">
        /// IAView for the view to be evaluated against.
        /// </param>

        internal PlanRegionInvisibilityHelper(IAElement element, IAView view)
            : base(element, view)
        {
            // The title doubles as the suffix of the failure message reported when a remedy
            // throws.
            this.Title = Resources.PlanRegion;
        }

        /// <summary>
        /// Returns the value for the Title property.
        /// </summary>

        public string Title { get; }

#pragma warning disable CS1591

        public bool IsAlwaysVisible => true;

        public bool IsAlwaysClippedTop => true;

        public string DefaultRemedyDescription => Resources.PlanRegion;

        public string Description => Resources.PlanRegion;

        public string DefaultRemedyTooltip => Resources.PlanRegion;

        /// <summary>
        /// Invalid data or a non-plan view gives NotApplicable; an element the view already shows
        /// gives Visible; otherwise the result comes from IsClippedTop.
        /// </summary>
        public VisibilityEvaluationResult Evaluate()
        {
            // Unknown is only a starting value, since every branch below overwrites it.
            var status = VisibilityEvaluationResult.Unknown;

            // Check required data
            if (!IAView.IsValid() ||
                !IAElement.IsValid())
            {
                status = VisibilityEvaluationResult.NotApplicable;
            }
            else if (!(IAView.Element is ViewPlan))
            {
                status = VisibilityEvaluationResult.NotApplicable;
            }
            else if (IAView.IsElementVisible(IAElement))
            {
                status = VisibilityEvaluationResult.Visible;
            }
            else
            {
                status = IsClippedTop();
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
            // Declared outside the try so the catch block can reach it for a rollback.
            Transaction trans = null;

            try
            {
                var answer = RequestPermission();
                if (answer == TaskDialogResult.Ok)
                {
                    var viewPlan = IAView.Element as ViewPlan;
                    using (trans = new Transaction(Document))
                    {
                        trans.Start(TransactionName);
                        // Turning the crop box off is the whole model change; it is made only
                        // after the user accepts the permission request.
                        viewPlan.CropBoxActive = false;
                        trans.Commit();
                    }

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

                // trans is still null if the failure came before the transaction was created, so
                // the rollback sits in its own try and any error from it is discarded.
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
            actions = new List<UIAutomationAction>();

            try
            {
                var answer = RequestPermission();
                if (answer == TaskDialogResult.Ok)
                {
                    // The Revit window is raised before the view is activated.
                    RaiseRevitWindow();
                    ActivateView();

                    // Success here means only that the user was taken to the view; the model
                    // itself is not changed.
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
