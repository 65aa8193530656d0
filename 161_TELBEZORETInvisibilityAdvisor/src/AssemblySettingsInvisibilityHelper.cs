/*
 * Judges whether an element can be seen in an assembly view, and offers a demo step instead of a
 * direct fix. Evaluate gives NotApplicable for an invalid element or view, a family document, or a
 * view that is not an assembly view. Otherwise the element is Visible if the view reports it
 * visible, if it is the view's associated assembly instance, or if it is a member of that
 * instance, and Invisible in every other case. Fix only returns false. TryGetAutomationActions
 * just calls ShowSectionOptions.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class AssemblySettingsInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal AssemblySettingsInvisibilityHelper(IAElement element, IAView view) : base(element, view)
        {
            this.title = Common.GetText(7414/*Name*/);
        }

        string IInvisibilityHelper.Title => title;
        bool IInvisibilityHelper.IsApplicable => false;
        bool IInvisibilityHelper.CanFix => true;
        string IInvisibilityHelper.Description => Common.GetText(7502/*Options*/);
        string IInvisibilityHelper.FixDescription => Properties.Resources.AssemblySettings;
        string IInvisibilityHelper.EvaluationMessage => Common.GetText(7502/*Options*/);

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // Unknown is only a starting value; every branch below overwrites it.
            VisibilityEvaluationResult visibilityEvaluationResult = VisibilityEvaluationResult.Unknown;
            if (Element.IsValid() == false || View.IsValid() == false)
            {
                visibilityEvaluationResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (Document.IsFamilyDocument || View.Current.IsAssemblyView == false)
            {
                visibilityEvaluationResult = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                if (View.IsElementVisible(Element))
                {
                    visibilityEvaluationResult = VisibilityEvaluationResult.Visible;
                }
                else if (Element.Current.Id.Equals(View.Current.AssociatedAssemblyInstanceId))
                {
                    visibilityEvaluationResult = VisibilityEvaluationResult.Visible;
                }
                else if((Document.GetElement(View.Current.AssociatedAssemblyInstanceId) as AssemblyInstance).GetMemberIds().Contains(Element.Current.Id))
                {
                    visibilityEvaluationResult = VisibilityEvaluationResult.Visible;
                }
                else
                {
                    visibilityEvaluationResult = VisibilityEvaluationResult.Invisible;
                }
            }
            return visibilityEvaluationResult;
        }
        bool IInvisibilityHelper.Fix() => false;

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> uIAutomationActions)
        {
            // The action list stays null on both success and failure, so callers get only the
            // boolean.
            uIAutomationActions = null;
            try
            {
                ShowSectionOptions();
                return true;
            }
            catch (Exception exception)
            {
                // Any exception is shown with the helper's title, and false tells the caller the
                // demo did not run.
                Common.ShowError(exception, Common.GetText(2272/*"Issue in demo of "*/) + title, null);
                return false;
            }
        }
    }
}
