using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Reports thin linework as a cause. It never evaluates or fixes directly; its only remedy is a
    /// UI Automation action list.
    /// </summary>
    internal class LineworkInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        // constructor
        internal LineworkInvisibilityHelper(IAElement requestedIAElement, IAView requestedIAView)
            : base(requestedIAElement, requestedIAView)
        {
            // The title also feeds the error message shown when filling actions fails, so changing
            // it changes that text too.
            _title = "PixelSizeMessageOuch";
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
                return false;
            }
        }

        /// <summary>
        /// Gets a flag that determines if the class has UIAutomationAction to trigger
        /// </summary>
        bool IInvisibilityHelper.CanFix
        {
            get { return true; }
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
            get { return Resources.LineBackgroundColor; }
        }

        string IInvisibilityHelper.EvaluationMessage
        {
            get { return "Ouch"; }
        }

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // The state cannot be read here, so this check always asks for a manual or automated
            // remedy rather than reporting Visible or NotApplicable.
            return VisibilityEvaluationResult.CannotBeEvaluated;
        }

        /// <summary>
        /// Fixes this instance.
        /// </summary>
        bool IInvisibilityHelper.Fix()
        {
            return false;
        }

        #endregion

        #region IInvisibilityHelper Members

        /// <summary>
        /// actionList is always returned empty; the steps are queued through base-class calls, not
        /// added to this list.
        /// </summary>
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actionList)
        {
            actionList = new List<UIAutomationAction>();
            // The lineweight toggle is queued before the show-hidden-lines command, and that order
            // is kept when they run.
            try
            {
                //toggle lineweight
                SetLineworkActions();

                // call ExecuteShowHiddenLinesByCategory command.
                AddShowHiddenLinesByCategoryCommand((PostableCommand)33520);
            }
            catch (Exception ex)
            {
                // Any failure while queuing reports the error and returns false, so the caller
                // does not run a partial action set.
                Common.ShowError(ex, "CouldNotFixError" + _title);
                return false;
            }
            return true;
        }

        #endregion
    }
}
