/*
 * Checks whether an issue element lies within the vertical range of a plan view and, on request,
 * moves the range planes so that it does. Evaluate and Fix both call GetPlanes to turn the view
 * range into two absolute elevations through GetPlaneCoordinate. They also call GetBottomAndTop to
 * get the element's own bottom and top. Evaluate reads the range from the controlling view, while
 * Fix edits and writes back the range of IAView.Source. TryGetAutomationActions builds UI steps
 * instead, and these differ when a separate view controls the range.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    class PlanViewRangeInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal PlanViewRangeInvisibilityHelper(IAElement iaElement, IAView iaView) : base(iaElement, iaView)
        {
            this.Title = Common.Translate(8892);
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
                // Only issues with a level can be tested, because Evaluate and Fix both need
                // LevelForIssue to get the element's elevations.
                return ActiveIssue.LevelForIssue != null;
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
                return Common.Translate(8970);
            }
        }

        string IInvisibilityHelper.FixDescription
        {
            get
            {
                return TELBEZO.RET.InvisibilityAdvisor.Properties.Resources.ViewRange;
            }
        }
        string IInvisibilityHelper.EvaluationMessage
        {
            get
            {
                return Common.Translate(8970);
            }
        }

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult result = VisibilityEvaluationResult.Unknown;

            // The checks run in order and the first match decides. Invalid references or a
            // non-plan view give NotApplicable, and an issue already inside the view's XYZ bounds
            // counts as visible without reading the range.
            if (!IAView.ReferenceValid() || !ActiveIssue.ReferenceValid())
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            else if (IAView.Source as ViewPlan == null)
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            else if (IAView.CheckIfIsInXYZBounds(ActiveIssue) == true)
            {
                result = VisibilityEvaluationResult.Visible;
            }
            else if (ActiveIssue.IssueOrigin.ViewSpecific && !(ActiveIssue.IssueOrigin.OwnerViewId.Equals(IAView.Source.Id)))
            {
                // A view-specific element owned by another view cannot be shown here by moving
                // this view's range.
                result = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                // The range is read from the view returned for the plan view range parameter,
                // which need not be IAView.Source.
                ViewPlan cView = GetControllingView(BuiltInParameter.PLAN_VIEW_RANGE) as ViewPlan;
                PlanViewRange viewRange = cView.GetViewRange();

                double dTop;
                double dBottom;
                // The two category tests become the overlineBOT and overlineTOP flags, and dTop
                // and dBottom receive GetPlanes' first and second outputs in that order.
                GetPlanes(cView.ViewType,
                          IAView.ViewDiscipline,
                          ActiveIssue.CategoryId.IntegerValue == -2000200,
                          ActiveIssue.CategoryId.IntegerValue == -2000535,
                          viewRange,
                          out dTop,
                          out dBottom);
                if (ActiveIssue.LevelForIssue != null)
                {
                    double dVisTop;
                    double dVisBot;
                    // GetBottomAndTop writes the bottom first and then the top. IsVisible gets the
                    // element's top and bottom, followed by the range's two planes.
                    GetBottomAndTop(ActiveIssue.LevelForIssue, out dVisBot, out dVisTop);
                    if (IsVisible(dVisTop, dVisBot, dTop, dBottom))
                        result = VisibilityEvaluationResult.Visible;
                    else
                        result = VisibilityEvaluationResult.Invisible;
                }
                else
                {
                    result = VisibilityEvaluationResult.Unknown;
                }
            }
            return result;
        }
        /// <summary>
        /// Picks the two range planes to test against. In a ceiling plan with neither flag set and
        /// an Architectural or Structural discipline, they are the top clip and view depth planes.
        /// With either flag set, they are the bottom clip and cut planes. In other plans, the
        /// second output is the top clip or cut plane, and the first is the view depth plane, or
        /// the bottom clip plane when overlineTOP is set.
        /// </summary>
        private void GetPlanes(ViewType vType, ViewDiscipline discipline, bool overlineBOT, bool overlineTOP, PlanViewRange pRange, out double dVisTop, out double dVisBot)
        {
            dVisTop = double.MinValue;
            dVisBot = double.MaxValue;
            if (vType == ViewType.CeilingPlan)
            {
                if (!overlineBOT && !overlineTOP && (discipline == ViewDiscipline.Architectural || discipline == ViewDiscipline.Structural))
                    dVisTop = GetPlaneCoordinate(pRange, PlanViewPlane.TopClipPlane);
                else
                    dVisTop = GetPlaneCoordinate(pRange, PlanViewPlane.BottomClipPlane);


                if (overlineTOP || overlineBOT)
                    dVisBot = GetPlaneCoordinate(pRange, PlanViewPlane.CutPlane);
                else
                    dVisBot = GetPlaneCoordinate(pRange, PlanViewPlane.ViewDepthPlane);

            }
            else
            {
                if (!overlineBOT && !overlineTOP && (discipline == ViewDiscipline.Architectural || discipline == ViewDiscipline.Structural))
                    dVisBot = GetPlaneCoordinate(pRange, PlanViewPlane.TopClipPlane);
                else
                    dVisBot = GetPlaneCoordinate(pRange, PlanViewPlane.CutPlane);


                if (overlineTOP)
                    dVisTop = GetPlaneCoordinate(pRange, PlanViewPlane.BottomClipPlane);
                else
                    dVisTop = GetPlaneCoordinate(pRange, PlanViewPlane.ViewDepthPlane);
            }
        }

        /// <summary>
        /// Turns a plane into an absolute elevation by adding its offset to its level's elevation,
        /// so an offset of 4 above a level at 10 gives 14.
        /// </summary>
        private double GetPlaneCoordinate(PlanViewRange viewRange, PlanViewPlane view)
        {
            return GetLevelElevation(Document, viewRange.GetLevelId(view)) + viewRange.GetOffset(view);
        }

        /// <summary>
        /// Changes only the in-memory PlanViewRange; the model is unchanged until Fix passes it to
        /// SetViewRange inside a transaction.
        /// </summary>
        private void ShiftPlaneCoordinateToCoverUniversal(PlanViewRange viewRange, PlanViewPlane pPlane, double dOffset)
        {
            viewRange.SetOffset(pPlane, viewRange.GetOffset(pPlane) + dOffset);
        }
        bool IInvisibilityHelper.Fix()
        {
            Autodesk.Revit.DB.Transaction t = null;
            try
            {
                // Nothing changes unless ApplyOffsetUpdate returns Ok; any other answer returns
                // false before a transaction exists.
                if (ApplyOffsetUpdate() == TaskDialogResult.Ok)
                {
                    ViewPlan cView = (IAView.Source as ViewPlan);
                    PlanViewRange viewRange = cView.GetViewRange();
                    double dTop;
                    double dBottom;
                    GetPlanes(cView.ViewType,
                              IAView.ViewDiscipline,
                              ActiveIssue.CategoryId.IntegerValue == -2000200,
                              ActiveIssue.CategoryId.IntegerValue == -2000535,
                              viewRange,
                              out dTop,
                              out dBottom);
                    double dVisTop;
                    double dVisBot;
                    if (ActiveIssue.LevelForIssue != null)
                        GetBottomAndTop(ActiveIssue.LevelForIssue, out dVisBot, out dVisTop);
                    else
                        return false;
                    //Which plane is relevant for moving the offset ? 
                    //Top or Bottom?
                    if (cView.ViewType == ViewType.CeilingPlan)
                    {
                        // Each case moves a pair of planes by the same amount, so their spacing is
                        // kept. Example: with dTop at 20 and the element spanning 18 to 25,
                        // dVisBot <= dTop holds and both planes rise by 25 - 20 = 5. If neither
                        // case holds, no offset moves, but the range is still written and true is
                        // returned.
                        if (dVisBot <= dTop)
                        {
                            ShiftPlaneCoordinateToCoverUniversal(viewRange, PlanViewPlane.TopClipPlane, dVisTop - dTop);
                            ShiftPlaneCoordinateToCoverUniversal(viewRange, PlanViewPlane.BottomClipPlane, dVisTop - dTop);

                        }
                        else if (dVisTop >= dBottom)
                        {
                            ShiftPlaneCoordinateToCoverUniversal(viewRange, PlanViewPlane.ViewDepthPlane, dVisBot - dBottom);
                            ShiftPlaneCoordinateToCoverUniversal(viewRange, PlanViewPlane.CutPlane, dVisBot - dBottom);
                        }
                    }
                    else
                    {
                        // In other plans the pairs are the view depth and bottom clip planes, and
                        // the top clip and cut planes, shifted by the same differences.
                        if (dVisBot <= dTop)
                        {
                            ShiftPlaneCoordinateToCoverUniversal(viewRange, PlanViewPlane.ViewDepthPlane, dVisTop - dTop);
                            ShiftPlaneCoordinateToCoverUniversal(viewRange, PlanViewPlane.BottomClipPlane, dVisTop - dTop);

                        }
                        else if (dVisTop >= dBottom)
                        {
                            ShiftPlaneCoordinateToCoverUniversal(viewRange, PlanViewPlane.TopClipPlane, dVisBot - dBottom);
                            ShiftPlaneCoordinateToCoverUniversal(viewRange, PlanViewPlane.CutPlane, dVisBot - dBottom);
                        }
                    }

                    using (t = new Autodesk.Revit.DB.Transaction(Document))
                    {
                        t.Start(TransactionName());
                        cView.SetViewRange(viewRange);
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
                    View view = GetControllingView(BuiltInParameter.PLAN_VIEW_RANGE);
                    // When the view governs its own range, only the start and end block actions
                    // are added. Otherwise the active view is closed, the view templates screen is
                    // awaited, and a step picks the controlling view by name from a list.
                    if (view.Id.Equals(IAView.Source.Id))
                    {
                        AddStartBlockAction();
                        AddEndBlockAction();
                    }
                    else
                    {
                        CloseActiveView(view.Id);
                        dynamicViewScreenWait(PostableCommand.ManageViewTemplates);

                        uiActions.Add(new UIAutomationAction(Common.Translate(1330),
                            UIAutomationActionType.SelectFromList,
                            new List<string>() { view.Name },
                            false,
                            100));

                    }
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
