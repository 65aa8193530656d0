/*
 * Decides whether view filters hide an issue element, and can switch those filters back on.
 * Evaluate and Fix both collect the ParameterFilterElements applied to the view that controls the
 * filters parameter. They keep only those the element passes, using EvaluateFilterVisibility.
 * Evaluate reads filter visibility and overrides from IAView.Source, whereas Fix writes visibility
 * and adjusted overrides to the controlling view in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    class ViewFiltersInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal ViewFiltersInvisibilityHelper(IAElement iaElement, IAView iaView) : base(iaElement, iaView)
        {
            this.Title = Common.Translate(8992);
        }

        string IInvisibilityHelper.Title
        {
            get
            {
                return Title;
            }
        }
        bool IInvisibilityHelper.IsApplicable
        {
            get
            {
                // Family documents are ruled out later, in Evaluate, rather than here.
                return true;
            }
        }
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
                return Common.Translate(9078);
            }
        }
        string IInvisibilityHelper.FixDescription
        {
            get
            {
                return TELBEZO.RET.InvisibilityAdvisor.Properties.Resources.ViewFilters;
            }
        }
        string IInvisibilityHelper.EvaluationMessage
        {
            get
            {
                return Common.Translate(9078);
            }
        }



        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult result = VisibilityEvaluationResult.Unknown;

            // Invalid references and family documents give NotApplicable, and an issue already
            // inside the view's XYZ bounds is visible without reading any filters.
            if (!IAView.ReferenceValid() || !ActiveIssue.ReferenceValid())
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            else if (Document.IsFamilyDocument)
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            else if (IAView.CheckIfIsInXYZBounds(ActiveIssue) == true)
            {
                result = VisibilityEvaluationResult.Visible;
            }
            else
            {
                View cView = GetControllingView(BuiltInParameter.VIS_GRAPHICS_FILTERS);
                List<ParameterFilterElement> fElements = new List<ParameterFilterElement>();
                // Ids that do not resolve to a ParameterFilterElement are skipped.
                fElements.AddRange(cView.GetFilters().Select(id => Document.GetElement(id) as ParameterFilterElement).Where(f => f != null));

                bool found = false;
                // The first filter that passes decides the overrides result. Any later matching
                // filter that hides the element makes it invisible.
                foreach (ParameterFilterElement pElement in fElements)
                {
                    if (EvaluateFilterVisibility(pElement))
                    {
                        found = true;
                        // Visibility and overrides are read from IAView.Source, not from cView.
                        // Because overrides are only evaluated while result is still Unknown, a
                        // passing filter whose overrides evaluate to Unknown lets the next passing
                        // filter's overrides be tried.
                        if (!IAView.Source.GetFilterVisibility(pElement.Id))
                        {
                            result = VisibilityEvaluationResult.Invisible;
                            break;
                        }
                        else if (result == VisibilityEvaluationResult.Unknown)
                        {
                            result = EvaluateOverrides(IAView.Source.GetFilterOverrides(pElement.Id));
                        }
                    }

                }
                // No filter applies to the element, so filters cannot be what hides it.
                if (!found)
                {
                    result = VisibilityEvaluationResult.Visible;
                }
            }
            return result;
        }
        /// <summary>
        /// Tests only the issue's origin element, by its id, against the filter's rules in this
        /// document.
        /// </summary>
        private bool EvaluateFilterVisibility(ParameterFilterElement pElement)
        {
            return pElement.GetElementFilter().PassesFilter(Document, ActiveIssue.IssueOrigin.Id);
        }
        bool IInvisibilityHelper.Fix()
        {
            Autodesk.Revit.DB.Transaction t = null;
            try
            {
                // As in PlanViewRangeInvisibilityHelper, any answer other than Ok leaves the view
                // untouched and returns false.
                if (ApplyOffsetUpdate() == TaskDialogResult.Ok)
                {
                    View cView = GetControllingView(BuiltInParameter.VIS_GRAPHICS_FILTERS);
                    List<ParameterFilterElement> fElements = new List<ParameterFilterElement>();
                    fElements.AddRange(cView.GetFilters().Select(id => Document.GetElement(id) as ParameterFilterElement).Where(f => f != null));
                    using (t = new Autodesk.Revit.DB.Transaction(Document))
                    {
                        // All passing filters are changed inside this single transaction and
                        // committed together.
                        t.Start(TransactionName());
                        foreach (ParameterFilterElement pElement in fElements)
                        {
                            if (EvaluateFilterVisibility(pElement))
                            {
                                // Filters the element does not pass are left as they are; only the
                                // passing ones are forced visible.
                                cView.SetFilterVisibility(pElement.Id, true);
                                OverrideGraphicSettings fOGS = cView.GetFilterOverrides(pElement.Id);
                                // Overrides are taken from the controlling view, passed through
                                // EnableFilterSurface_Cut_Overrides, and written back to the
                                // controlling view.
                                cView.SetFilterOverrides(pElement.Id, EnableFilterSurface_Cut_Overrides(fOGS));
                            }
                        }
                        t.Commit();
                    }
                    return true;
                }
                else
                    return false;

            }
            catch (System.Exception ex)
            {
                Common.ShowError(ex, Common.Translate(3354) + Title, null);
                try
                {
                    // If the failure comes before the transaction is created, t is still null and
                    // this call throws; the empty catch absorbs that as well as a failed rollback.
                    t.RollBack();
                }
                catch { }
            }
            return false;
        }
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> uiActions)
        {
            uiActions = new List<UIAutomationAction>();
            try
            {
                if (ApplyOffsetUpdate() == TaskDialogResult.Ok)
                {

                    AddViewSpecificOption(uiActions, BuiltInParameter.VIS_GRAPHICS_FILTERS, Common.Translate(9104), true);
                    return true;
                }
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                Common.ShowError(ex, Common.Translate(2272) + Title, null);
                return false;
            }
        }
    }
}
