using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Reports an element excluded from its group. It has no direct fix and no automation actions,
    /// so it only explains the cause.
    /// </summary>
    internal class GroupExclusionInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        #region Initialization Methods
        /// <summary>
        /// Initializes a new instance of the
        ///  class.
        /// </summary>
        /// <param name="requestedIAElement">The input IAElement obj of type.</param>
        /// <param name="requestedIAView">The input IAView obj of type.</param>
        internal GroupExclusionInvisibilityHelper(IAElement requestedIAElement, IAView requestedIAView)
            : base(requestedIAElement, requestedIAView)
        {
            _title = "GroupExclusionMessageOuch";

        }
        #endregion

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
            get
            {
                // False must match FillActions, which returns no actions.
                return false;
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
            get { return Resources.ExcludedFromGroup; }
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
            //CASE: visible
            else if (IAView.IALinkElementIsVisible(LinkElement))
            {
                result = VisibilityEvaluationResult.Visible;
            }
            //CASE: group id is invalid id.
            else if (LinkElement.FoundRefElem.GroupId == ElementId.InvalidElementId)
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                // Grouped and hidden gives Unknown, since exclusion is not confirmed from the data
                // here.
                result = VisibilityEvaluationResult.Unknown;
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
            // actionList is null here, not empty, so callers must check the return value or
            // HasAutomationActions before using the list.
            actionList = null;
            return false;
        }

        #endregion

    }
}
