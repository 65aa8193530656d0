/*
 * Judges whether a view-bound, two-dimensional element shows in a given view, and helps the user
 * open the view it belongs to. Evaluate first trusts the view's own visibility check. Failing
 * that, in a family document it compares element and view with AreViewsSame. In a project it
 * compares a view-specific element's owner view id with the view's id. TryGetAutomationActions
 * makes the matching view active and then calls ShowSectionOptions. Fix only returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class TwoDElementInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal TwoDElementInvisibilityHelper(IAElement element, IAView view) : base(element, view)
        {
            this.title = Common.GetText(7538/*2DElement*/);
        }

        string IInvisibilityHelper.Title => title;
        bool IInvisibilityHelper.IsApplicable => false;
        bool IInvisibilityHelper.CanFix => true;
        string IInvisibilityHelper.Description => Common.GetText(7660/*Visibility/Graphic Override*/);
        string IInvisibilityHelper.FixDescription => Properties.Resources.TwoD;
        string IInvisibilityHelper.EvaluationMessage => Common.GetText(7660/*Visibility/Graphic Override*/);

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult visibilityEvaluationResult = VisibilityEvaluationResult.Unknown;

            if (Element.IsValid() == false || View.IsValid() == false)
            {
                visibilityEvaluationResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (View.IsElementVisible(Element))
            {
                visibilityEvaluationResult = VisibilityEvaluationResult.Visible;
            }
            else if (Document.IsFamilyDocument)
            {
                // Generic forms and family instances inside a family fall outside this rule and
                // give NotApplicable.
                if (Element.Current is GenericForm || Element.Current is FamilyInstance)
                {
                    visibilityEvaluationResult = VisibilityEvaluationResult.NotApplicable;
                }
                else
                {
                    // For other family elements, visibility depends only on whether AreViewsSame
                    // pairs the element with the view.
                    if (AreViewsSame(Element.Current, View.Current))
                    {
                        visibilityEvaluationResult = VisibilityEvaluationResult.Visible;
                    }
                    else
                    {
                        visibilityEvaluationResult = VisibilityEvaluationResult.Invisible;
                    }
                }
            }
            else
            {
                // A view-specific element has one owner view, so a different owner id means
                // Invisible here. An element that is not view-specific is left as NotApplicable.
                if (Element.Current.ViewSpecific)
                {
                    if (Element.Current.OwnerViewId.Equals(View.Current.Id))
                    {
                        visibilityEvaluationResult = VisibilityEvaluationResult.Visible;
                    }
                    else
                    {
                        visibilityEvaluationResult = VisibilityEvaluationResult.Invisible;
                    }
                }
                else
                {
                    visibilityEvaluationResult = VisibilityEvaluationResult.NotApplicable;
                }
            }
            return visibilityEvaluationResult;
        }
        bool IInvisibilityHelper.Fix() => false;

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> uIAutomationActions)
        {
            uIAutomationActions = null;
            try
            {
                if (Document.IsFamilyDocument)
                {
                    // Views are checked in collector order, and the loop stops at the first match.
                    // If no view matches, the active view stays as it was.
                    foreach (View viw in new FilteredElementCollector(Document).
                                                OfCategory(BuiltInCategory.OST_Views).Cast<View>())
                    {
                        if (AreViewsSame(Element.Current, viw))
                        {
                            UIDocument.ActiveView = viw;
                            break;
                        }
                    }
                }
                else
                {
                    // In a project, the element's owner view is made active before the section
                    // options are shown.
                    UIDocument.ActiveView = Document.GetElement(Element.Current.OwnerViewId) as View;
                }
                ShowSectionOptions();
                return true;
            }
            catch (Exception exception)
            {
                // A failure while switching views or showing options is reported with the title
                // and yields false.
                Common.ShowError(exception, Common.GetText(2272/*"Issue in demo of "*/) + title, null);
                return false;
            }
        }
    }
}
