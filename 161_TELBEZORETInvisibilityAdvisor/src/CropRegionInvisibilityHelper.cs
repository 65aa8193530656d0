using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using System.Windows.Forms;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Reports an active crop region hiding the element. It can fix this directly by turning the
    /// crop box off, or through UI Automation.
    /// </summary>
    internal class CropRegionInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        // constructor
        internal CropRegionInvisibilityHelper(IAElement requestedIAElement, IAView requestedIAView)
            : base(requestedIAElement, requestedIAView)
        {
            _title = "CropRegionMessageOuch";
        }

        #region IInvisibilityHelper Members

        /// <summary>
        /// Gets the title.
        /// </summary>
        string IInvisibilityHelper.Title
        {
            get
            {
                return _title;
            }
        }

        /// <summary>
        /// Gets a flag that determines the order number of this invisibility helper.
        /// i.e. if it should be run before or after (false case) the
        /// WorkSet
        /// </summary>
        bool IInvisibilityHelper.IsApplicable
        {
            get
            {
                // True puts this check ahead of the workset check in the run order.
                return true;
            }
        }

        /// <summary>
        /// Gets a flag that determines if the class has UIAutomationAction to trigger
        /// </summary>
        bool IInvisibilityHelper.CanFix
        {
            get
            {
                return true;
            }
        }

        string IInvisibilityHelper.Description
        {
            get
            {
                return "Ouch";
            }
        }

        string IInvisibilityHelper.FixDescription
        {
            get { return Resources.CropRegion; }
        }

        string IInvisibilityHelper.EvaluationMessage
        {
            get { return "Ouch"; }
        }


        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            //setup the return value as Unknown.
            VisibilityEvaluationResult result = VisibilityEvaluationResult.Unknown;

            //if we previously found (not this function) that the link doc no longer exists in the project, NotApplicable.
            if (!IAView.HasValidLinkDocumentReferences() || !LinkElement.HasValidLinkDocumentReferences())
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            //ignore sheets and plans (plans will probably be unnecessary bc the only way to get to a plan is crop region off)
            else if (IAView.View is ViewSheet || IAView.View is ViewPlan)
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }

                //CASE: visible
            else
                if (IAView.IALinkElementIsVisible(LinkElement))
                {
                    result = VisibilityEvaluationResult.Visible;
                }
            else
            {
                // Whether this is Unknown or NotApplicable depends on whether the element is being
                // sketched, as the base-class call decides.
                result = UnknownOrNotApplicableBecauseElementIsBeingSketched();
            }
            return result;
        }

        /// <summary>
        /// Fixes this instance.
        /// </summary>
        bool IInvisibilityHelper.Fix()
        {
            //commit a transaction, start it off in a using-IDisposable statement so theres no memory leak.
            Transaction t = null;
            try
            {
                //checking the user wants to do this.
                if (ShowKaboomMessage() == TaskDialogResult.Ok)
                {
                    // The transaction is opened on the view's document, and the view
                    // is changed inside it.
                    using (t = new Transaction(IAView.View.Document))
                    {
                        t.Start(GetTransactionName());
                        //here is the 1 line of code thats necessary to fix this issue.
                        IAView.View.CropBoxActive = false;
                        t.Commit();
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "CouldNotFixError" + _title);
                // t is still null if the failure came before the transaction was made, and
                // RollBack on a committed or disposed transaction may throw. The empty catch keeps
                // the error report already shown as the only one.
                try
                {
                    t.RollBack();
                }
                catch { }
                return false;
            }
        }
        #endregion

        #region IInvisibilityHelper Members

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actionList)
        {
            actionList = new List<UIAutomationAction>();
            try
            {
                // The unhide step is queued before the crop-region steps, so the UI sequence runs
                // in that order.
                if (ShowKaboomMessage() == TaskDialogResult.Ok)
                {

                    //unhide category.
                    CreateActionUnhideParameters();
                    //setup and fill all UIAutomation commands.
                    CropRegionActions();

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "CouldNotFixError" + _title);
                return false;
            }
        }
        #endregion

    }
}
