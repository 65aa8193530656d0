using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Helps to fix the case when an element is hidden when it is in ViewSheet
    /// </summary>
    internal class SheetInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        /// <summary>
        /// Reports any element that is looked at from a sheet as invisible, whatever the element
        /// is. There is no automatic fix, so MakeInvisible always returns false.
        /// </summary>
        internal SheetInvisibilityHelper(IAElement iAElement, IAView iAView) : base(iAElement, iAView)
        {
            title = "Sheet";
        }

        string IInvisibilityHelper.Title => title;
        bool IInvisibilityHelper.IsApplicable => false;
        bool IInvisibilityHelper.CanFix => true;
        string IInvisibilityHelper.Description => GetInvisibilityViewSheet();
        string IInvisibilityHelper.FixDescription => Resources.SheetVisibility;
        string IInvisibilityHelper.EvaluationMessage => GetInvisibilityViewSheet();

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            var result = VisibilityEvaluationResult.Unknown;

            // Rule out the types which do not support making invisible from this view
            if (!IAView.ISValid() || !IAElement.ISValid())
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            // Rule out the views which are not a view sheet and family documents
            else if (!(IAView.RevitView is ViewSheet) || CurrentDocument().IsFamilyDocument)
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            // Rule out the types which is already part of a closed group
            else if (IAView.IsHidenInClosedGroup(IAElement))
            {
                result = VisibilityEvaluationResult.Visible;
            }
            else
            {
                // No property of the element is checked here. Being on a sheet view is enough to
                // give this result.
                result = VisibilityEvaluationResult.Invisible;
            }
            return result;
        }

        bool IInvisibilityHelper.Fix()
        {
            // not supported, return false
            return false;
        }


        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> automationActions)
        {
            automationActions = new List<UIAutomationAction>();
            try
            {
                if (ConfirmFixingEvent() == TaskDialogResult.Ok)
                {
                    // The order matters: the viewport is selected and its view activated before
                    // Visibility/Graphics is posted, so that the dialog opens for the placed view
                    // and not for the sheet.
                    AddSelectViewportAction();
                    AddActivateViewAction();
                    AddUIAutomationAction(PostableCommand.VisibilityOrGraphics);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Failed to Set BreadCrumb in " + title, null);
                return false;
            }
        }
    }
}
