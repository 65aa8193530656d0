using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using System.Windows.Forms;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Reports a linked model instance whose Visibility/Graphics overrides hide the element. It
    /// offers no direct fix, only a UI Automation edit of one parameter.
    /// </summary>
    internal class LinkInstanceVisibilityGraphicsOverridesInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {

        // constructor
        internal LinkInstanceVisibilityGraphicsOverridesInvisibilityHelper(IAElement requestedIAElement, IAView requestedIAView)
            : base(requestedIAElement, requestedIAView)
        {
            _title = "LinkInstanceVisibilityGraphicsOverridesMessageOuch";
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
            get { return Resources.LinkedModelInstanceGraphicsOverrides; }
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
            //ignore if the doc that the element is in is a family doc.
            else if (GetSelectedElementDoc().IsFamilyDocument || !LinkElement.IsContentInCurrentView())
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                //actually evaluate the state.
                if (IAView.IALinkElementIsVisible(LinkElement))
                {
                    result = VisibilityEvaluationResult.Visible;
                }
                else
                {
                    // A hidden element stays Unknown rather than being blamed on the overrides,
                    // because this check cannot tell overrides from other causes.
                    result = VisibilityEvaluationResult.Unknown;
                }
            }
            return result;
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

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actionList)
        {
            actionList = new List<UIAutomationAction>();
            try
            {
                // The action is queued only after the user confirms; a cancel returns false with
                // an empty list.
                if (ShowKaboomMessage() == TaskDialogResult.Ok)
                {
                    //uncheck VIS/Graphics Override and give it to the UI Automation command handler.
                    AddEditRevitDataTextFieldUIAutomationAction(actionList, (BuiltInParameter)(-1006965), "0", true);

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
