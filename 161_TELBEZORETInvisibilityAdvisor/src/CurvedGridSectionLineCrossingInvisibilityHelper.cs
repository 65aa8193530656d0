/*
 * Judges whether a grid missing from a section view is explained by its curve, and offers to hide
 * it. Evaluate returns NotApplicable unless the view is a section and the element a curved grid
 * that the view does not already show. It then classifies the section symbol's corner points
 * against the view depth, measured from the view origin along its view direction. The automation
 * path asks the user first and, on OK, brings Revit to the front and turns off the element's
 * display.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Client.Shared;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    class CurvedGridSectionLineCrossingInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal CurvedGridSectionLineCrossingInvisibilityHelper(IAElement element, IAView view) : base(element, view)
        {
            Title = "Curved grid section line crossing";
        }

        String IInvisibilityHelper.Title { get => Title; }
        bool IInvisibilityHelper.IsApplicable { get { return false; } }
        bool IInvisibilityHelper.CanFix { get { return true; } }
        String IInvisibilityHelper.Description { get { return "Hide Grid"; } }
        String IInvisibilityHelper.FixDescription { get { return Properties.Resources.CurvedGridSectionLineCrossing; } }
        String IInvisibilityHelper.EvaluationMessage { get { return "Hide Grid"; } }

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // Unknown is kept only when the element has no document; every other path assigns a
            // result.
            VisibilityEvaluationResult visible = VisibilityEvaluationResult.Unknown;
            if(!Helper.HasValue(SideView) || !Helper.HasValue(CoreAnalyzedElement))
            {
                visible = VisibilityEvaluationResult.NotApplicable;
            }
            else if (!(SideView is ViewSection) || !(CoreAnalyzedElement is Grid))
            {
                visible = VisibilityEvaluationResult.NotApplicable;
            }
            else if (Common.IsElementVisibleInView(SideView, (Element)CoreAnalyzedElement))
            {
                visible = VisibilityEvaluationResult.Visible;
            }
            else if (CoreAnalyzedElement.Document == null)
            {
                // Cannot do anything because no document to check.
                visible = VisibilityEvaluationResult.Unknown;
            }
            else
            {
                View e = SideView;
                Grid grid = CoreAnalyzedElement as Grid;
                Curve gridCurve = grid.Curve;
                if (grid.IsCurved)
                {
                    List<XYZ> bounds = SectionViewSymbolCorners();
                    // The corners are classified against the depth measured from the section
                    // origin along its view direction. The result is a set of flags rather than a
                    // single value.
                    ClippedViewerLocation vl = ElementClippedByViewDepth(0, e.Origin, e.ViewDirection, bounds);
                    // Because && binds tighter than ||, this reads InRange || (Beyond && Behind).
                    // A result flagged only Beyond, or only Behind, falls through to Invisible.
                    if (vl.HasFlag(ClippedViewerLocation.InRange)
                        || vl.HasFlag(ClippedViewerLocation.Beyond) && vl.HasFlag(ClippedViewerLocation.Behind))
                    {
                        visible = VisibilityEvaluationResult.Visible;
                    }
                    else
                    {
                        visible = VisibilityEvaluationResult.Invisible;
                    }
                }
                else
                {
                    // A straight grid is not judged here.
                    visible = VisibilityEvaluationResult.NotApplicable;
                }
            }

            return visible;
        }

        bool IInvisibilityHelper.Fix() { return false; }
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> stepsForTask)
        {
            // No steps are added, so the list is returned empty; the work is done by the calls
            // below.
            stepsForTask = new List<UIAutomationAction>();
            try
            {
                // Nothing changes unless the user confirms the prompt with OK; any other answer
                // returns false.
                TaskDialogResult tResult = ShowRepairPromptMessageBox();
                if (tResult == TaskDialogResult.Ok)
                {
                    FocusRevit();
                    TurnOffDisplayOfElement();

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Errors from the prompt or the Revit calls are shown to the user and reported as
                // false.
                Common.ShowError(ex, "Error: " + Title, null);
                return false;
            }
        }
    }

}
