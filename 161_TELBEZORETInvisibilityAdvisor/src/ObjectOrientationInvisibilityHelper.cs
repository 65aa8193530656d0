/*
 * Judges whether an element is hidden because of how the view is oriented toward it. Grids,
 * viewer, section and elevation-mark markers, levels, reference planes, spatial elements and
 * elevation markers each get their own geometric or view-type test. Sheets, invalid objects and
 * all other elements are not applicable. Fix never changes the model. TryGetAutomationActions
 * instead opens the view properties after the user confirms, so the user can change the view.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class ObjectOrientationInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal ObjectOrientationInvisibilityHelper(IAElement element, IAView view)
            : base(element, view)
        {
            this.Title = Resources.InformationObject;
        }

        #region IInvisibilityHelper

        string IInvisibilityHelper.Title => Title;

        bool IInvisibilityHelper.IsApplicable => false;

        bool IInvisibilityHelper.CanFix => true;

        string IInvisibilityHelper.Description => Resources.ObjectOrientationTip;
        
        string IInvisibilityHelper.FixDescription => Resources.ObjectOrientation;

        string IInvisibilityHelper.EvaluationMessage => Resources.ObjectOrientationTip;

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            var eval = VisibilityEvaluationResult.Unknown;

            if (View.IsValidObject == false || Element.IsValidObject == false)
            {
                eval = VisibilityEvaluationResult.NotApplicable;
            }
            else if (View.Element is Autodesk.Revit.DB.ViewSheet)
            {
                eval = VisibilityEvaluationResult.NotApplicable;
            }
            else if (View.IsInvalidInView(Element))
            {
                eval = VisibilityEvaluationResult.Visible;
            }
            else if (Element.Element is Grid)
            {
                // Curved grids are tested against the view origin, straight grids against their
                // direction. Plan views always count as showing grids, and any other view type
                // counts as hiding them.
                if (View.Element is Autodesk.Revit.DB.ViewSection)
                {
                    var view = View.Element as Autodesk.Revit.DB.ViewSection;
                    var grid = Element.Element as Grid;
                    Curve curve = grid.Curve;
                    if (grid.IsCurved)
                    {
                        var arc = curve as Arc;
                        // When the view origin lies on the arc center, the vector below would have
                        // zero length, so this case is settled as Visible before normalizing.
                        if (view.Origin.IsAlmostEqualTo(arc.Center))
                        {
                            eval = VisibilityEvaluationResult.Visible;
                        }
                        else
                        {
                            // The normalized vector from the view origin to the arc center is
                            // crossed with Z to get a horizontal vector. For example, origin
                            // (0,0,0) and center (10,0,0) give (1,0,0) × (0,0,1) = (0,-1,0), so a
                            // view direction along that vector is judged Visible.
                            var normal = arc.Center.Subtract(view.Origin).Normalize().CrossProduct(XYZ.BasisZ);
                            if (IsParallel(normal, View.GetViewDirection()))
                            {
                                eval = VisibilityEvaluationResult.Visible;
                            }
                            else
                            {
                                eval = VisibilityEvaluationResult.Invisible;
                            }
                        }
                    }
                    else
                    {
                        // For example, a grid from (0,0,0) to (0,10,0) has direction (0,10,0). A
                        // view direction of (1,0,0) is perpendicular to it and gives Invisible,
                        // while (0,1,0) gives Visible.
                        var line = curve as Line;
                        // A straight grid shows in a section unless its direction lies across
                        // the view direction (the grid then runs parallel to the section plane).
                        if (!IsPerpendicular(line.GetEndPoint(1).Subtract(line.GetEndPoint(0)), View.GetViewDirection()))
                        {
                            eval = VisibilityEvaluationResult.Visible;
                        }
                        else
                        {
                            eval = VisibilityEvaluationResult.Invisible;
                        }
                    }
	            }
                else if (View.Element is Autodesk.Revit.DB.ViewPlan)
                {
                    eval = VisibilityEvaluationResult.Visible;
                }
                else
                {
                    eval = VisibilityEvaluationResult.Invisible;
                }
            }
            else if (Element.GetCategoryId().IntegerValue == (int)Autodesk.Revit.DB.BuiltInCategory.OST_Viewers || Element.GetCategoryId().IntegerValue == (int)Autodesk.Revit.DB.BuiltInCategory.OST_Sections || Element.GetCategoryId().IntegerValue == (int)Autodesk.Revit.DB.BuiltInCategory.OST_ElevationMarks)
            {
                // Viewer, section and elevation-mark elements never count as visible in 3D views.
                // Elsewhere, the element id stored in ID_PARAM is looked up, and only a
                // ViewSection found there is compared.
                if (View.Element is Autodesk.Revit.DB.View3D)
                {
                    eval = VisibilityEvaluationResult.Invisible;
                }
                else
                {
                    var param = Element.Element.get_Parameter(BuiltInParameter.ID_PARAM);
                    if (param != null && param.HasValue)
                    {
                        var el = GetDocument().GetElement(param.AsElementId());
                        ViewSection view = null;
                        if (el is Autodesk.Revit.DB.ViewSection)
                        {
                            view = el as Autodesk.Revit.DB.ViewSection;
                        }

                        if (view != null)
                        {
                            // An absolute dot product below 1e-8 means the two view directions are
                            // perpendicular. For example, a plan looking along (0,0,-1) and a
                            // section looking along (1,0,0) give 0, which is Visible. Two sections
                            // looking along (1,0,0) give 1, which is Invisible.
                            var cross = Math.Abs(View.GetViewDirection().DotProduct(view.ViewDirection));
                            const double cett = 1e-8;
                            if (cross < cett)
                            {
                                eval = VisibilityEvaluationResult.Visible;
                            }
                            else
                            {
                                eval = VisibilityEvaluationResult.Invisible;
                            }
                        }
                        else
                        {
                            // A missing parameter or a referenced element that is not a
                            // ViewSection leaves the case NotApplicable.
                            eval = VisibilityEvaluationResult.NotApplicable;
                        }
                    }
                    else
                    {
                        eval = VisibilityEvaluationResult.NotApplicable;
                    }
                }
            }
            else if (Element.Element is Level)
            {
                // Levels count as visible only in non-3D views whose direction has no Z part. For
                // example, (0,1,0) gives Visible, while a plan looking along (0,0,-1) has |Z| = 1
                // and gives Invisible.
                if (View.Element is Autodesk.Revit.DB.View3D)
                {
                    eval = VisibilityEvaluationResult.Invisible;
                }
                else if (Math.Abs(View.GetViewDirection().Z) < 1e-8)
                {
                    eval = VisibilityEvaluationResult.Visible;
                }
                else
                {
                    eval = VisibilityEvaluationResult.Invisible;
                }
            }
            else if (Element.Element is ReferencePlane)
            {
                if (View.Element is View3D)
                {
                    eval = VisibilityEvaluationResult.Invisible;
                }
                else
                {
                    // The plane counts as visible when the view direction lies within it. For
                    // example, normal (1,0,0) with direction (0,0,-1) gives a dot product of 0,
                    // which is Visible. With direction (1,0,0) the product is 1, which is
                    // Invisible.
                    var refPlane = Element.Element as ReferencePlane;
                    if (Math.Abs(View.GetViewDirection().DotProduct(refPlane.Normal)) < 1e-8)
                    {
                        eval = VisibilityEvaluationResult.Visible;
                    }
                    else
                    {
                        eval = VisibilityEvaluationResult.Invisible;
                    }
                }
            }
            else if (Element.Element is SpatialElement || Element.Element is ElevationMarker)
            {
                // Elevation markers whose category matched the earlier viewer, section and
                // elevation-mark branch never reach this test; the rest count as visible only in
                // plan views.
                if (View.Element is Autodesk.Revit.DB.ViewPlan)
                {
                    eval = VisibilityEvaluationResult.Visible;
                }
                else
                {
                    eval = VisibilityEvaluationResult.Invisible;
                }
            }
            else
            {
                // Every element type not tested above is outside this helper's scope.
                eval = VisibilityEvaluationResult.NotApplicable;
            }

            return eval;
        }

        /// <summary>
        /// Always false; the model is never changed here.
        /// </summary>
        bool IInvisibilityHelper.Fix()
        {
            return false;
        }

        /// <summary>
        /// The list always comes back empty. After the user confirms, the add-in properties are
        /// undocked and the view properties are shown directly, and true is returned.
        /// </summary>
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> solution)
        {
            solution = new List<UIAutomationAction>();

            try
            {
                if (ShowQueryDialog() == TaskDialogResult.Yes)
                {
                    UndockAddInProperties();
                    ShowViewProperties();
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // something went wrong
                Common.ShowError(ex, CommonDialogWindows.FixabilityProblemText + Title);
                return false;
            }
        }
        #endregion
    }
}
