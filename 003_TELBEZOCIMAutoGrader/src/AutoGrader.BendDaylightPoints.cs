#define Bellarex 
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.AutoGrader.SettingsManager;
using TELBEZO.Wpf.Shared;
using System.Windows.Controls;
using TELBEZO.Analytics.Shared;
using System.Windows;
using Newtonsoft.Json;
using TELBEZO.CIM.AutoGrader.UI;
using TELBEZO.CIM.AutoGrader.Panels.Conveyance.Propagation;


[assembly: CommandClass(typeof(TELBEZO.CIM.AutoGrader.AutoGrader))]
namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
#if Bellarex
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<Point3d> GetDaylightElevationPointsForBellarex(FeatureLine fl, Point3dCollection pts, int i, DaylightFrequencySettingsWrapper daylightFreqSettings, ChildFeatureLineWrapper child, ChildSideSelectionEnum child_side_selection, TinSurface referenceSurface = null)
        {
            var moddedDaylightPts = new List<Point3d>();

            var child_side = child_side_selection;
            bool reverse = false;
            bool isLeft = IsLeft(fl);

            if (child_side == ChildSideSelectionEnum.Inwards)
            {
                if (isLeft)
                    reverse = true;
            }
            else if (child_side == ChildSideSelectionEnum.Left)
            {
                if (!isLeft)
                    reverse = true;
            }
            else if (child_side == ChildSideSelectionEnum.Hybrid)
            {
                if (isLeft)
                    reverse = true;
            }


            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                using (var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {

                        var p1 = pts[i - 1];
                        var p2 = pts[i];
                        var p3 = new Point3d();

                        if ((fl.Closed || pts[0] == pts[pts.Count - 1]) && i == pts.Count - 1)
                        {
                            p3 = pts[1];
                        }
                        else
                        {
                            p3 = pts[i + 1];
                        }
                        var param_1 = fl.GetParameterAtPoint(p1);
                        var param_2 = fl.GetParameterAtPoint(p2);
                        var p1_5 = fl.GetPointAtParameter(param_1 + 0.5);
                        var p2_5 = fl.GetPointAtParameter(param_2 + 0.5);

                        var prev_pt = new Point2d(p1.X, p1.Y);
                        var proposed_pt = new Point2d(p1_5.X, p1_5.Y);
                        var cur_pt = new Point2d(p2.X, p2.Y);
                        var proposed_cur_pt = new Point2d(p2_5.X, p2_5.Y);
                        var next_pt = new Point2d(p3.X, p3.Y);

                        var clockwise = false;

                        using (Polyline fl_ply = new Polyline())
                        {
                            for (int a = 0; a < pts.Count; a++)
                            {
                                double bulge = 0;
                                if ((fl.Closed || pts[0] == pts[pts.Count - 1]) && a != pts.Count - 1)
                                {
                                    try
                                    {
                                        bulge = fl.GetBulge(a);
                                    }
                                    catch { }
                                }
                                fl_ply.AddVertexAt(a, new Point2d(pts[a].X, pts[a].Y), bulge, 0, 0);
                            }
                            var fl_area = AlgebraicArea.GetPolyArea(fl_ply);
                            if (fl_area < 0)
                                clockwise = true;
                        }

                        var prev_max = Math.Round((prev_pt.GetDistanceTo(cur_pt)), 2);
                        double cur_max;

                        if ((fl.Closed || pts[0] == pts[pts.Count - 1]) && i == pts.Count - 1)
                        {
                            cur_max = Math.Round(fl.Length2D - fl.GetDistAtPoint(p1), 2);
                        }
                        else
                        {
                            cur_max = Math.Round(fl.GetDistAtPoint(p2) - fl.GetDistAtPoint(p1), 2);
                        }

                        Vector2d prev_ref_vec;
                        if (prev_max == cur_max)
                        {
                            double param2 = fl.GetParameterAtPoint(p2);
                            if (param2 == 0)
                            {
                                param2 = fl.EndParam;
                            }

                            var z1 = fl.GetFirstDerivative(param2 - 0.5);
                            z1 = z1.GetNormal() * 1;

                            Vector3d cross = z1.CrossProduct(Vector3d.ZAxis);
                            var z = new Vector2d(cross.X, cross.Y);

                            if (clockwise)
                            {
                                if (!reverse)
                                {
                                    z = z.RotateBy(Math.PI);
                                }
                            }
                            else
                            {
                                if (reverse)
                                {
                                    z = z.RotateBy(Math.PI);
                                }
                                else if (child_side == ChildSideSelectionEnum.Inwards)
                                {
                                    z = z.RotateBy(Math.PI);
                                }
                            }

                            prev_ref_vec = z;
                            prev_pt.Add(z);
                        }
                        else
                        {
                            using (var arc = new CircularArc2d(cur_pt, proposed_pt, prev_pt))
                            {
                                var ang = arc.ReferenceVector.RotateBy(arc.StartAngle);

                                if (arc.IsClockWise == clockwise)
                                {
                                    ang = ang.RotateBy(Math.PI);
                                }

                                if (reverse)
                                {
                                    ang = ang.RotateBy(Math.PI);
                                }

                                prev_ref_vec = ang;
                            }
                        }


                        var next_max = Math.Round(cur_pt.GetDistanceTo(next_pt), 2);
                        if ((fl.Closed || pts[0] == pts[pts.Count - 1]) && i == pts.Count - 2)
                        {
                            cur_max = Math.Round(fl.Length2D - fl.GetDistAtPoint(p2), 2);
                        }
                        else
                        {
                            cur_max = Math.Round(fl.GetDistAtPoint(p3) - fl.GetDistAtPoint(p2), 2);
                        }





                        Vector2d next_ref_vec; ;
                        if (next_max == cur_max)
                        {
                            double param2 = fl.GetParameterAtPoint(p2);
                            var z1 = fl.GetFirstDerivative(param2 + 0.5);
                            z1 = z1.GetNormal() * 1;

                            Vector3d cross = z1.CrossProduct(Vector3d.ZAxis);
                            var z = new Vector2d(cross.X, cross.Y);

                            if (clockwise)
                            {
                                if (!reverse)
                                {
                                    z = z.RotateBy(Math.PI);
                                }
                            }
                            else
                            {
                                if (reverse)
                                {
                                    z = z.RotateBy(Math.PI);
                                }
                                else if (child_side == ChildSideSelectionEnum.Inwards)
                                {
                                    z = z.RotateBy(Math.PI);
                                }

                            }

                            next_ref_vec = z;
                            cur_pt.Add(z);
                        }
                        else
                        {
                            using (var arc = new CircularArc2d(cur_pt, proposed_cur_pt, next_pt))
                            {
                                var ang = arc.ReferenceVector.RotateBy(arc.StartAngle);

                                if (arc.IsClockWise != clockwise)
                                {
                                    ang = ang.RotateBy(Math.PI);
                                }
                                if (reverse)
                                {
                                    ang = ang.RotateBy(Math.PI);
                                }

                                next_ref_vec = ang;
                            }
                        }

                        // Get turn direction
                        double ang_between = prev_ref_vec.GetAngleTo(next_ref_vec);
                        var caclulated_angle = ang_between * 180 / Math.PI;

                        bool isDeflection = false;


                        if (reverse)
                        {
                            var t = prev_ref_vec.RotateBy(ang_between);
                            ang_between *= t.IsEqualTo(next_ref_vec) ? 1 : -1;
                        }
                        else
                        {
                            var t = next_ref_vec.RotateBy(ang_between);
                            ang_between *= t.IsEqualTo(prev_ref_vec) ? 1 : -1;
                        }

                        if (clockwise)
                        {
                            if (ang_between > 0)
                            {
                                isDeflection = true;
                            }
                        }
                        else
                        {
                            if (child_side == ChildSideSelectionEnum.Inwards)
                            {
                                if (ang_between > 0)
                                {
                                    isDeflection = true;
                                }
                            }
                            else
                            {
                                if (ang_between < 0)
                                {
                                    isDeflection = true;
                                }
                            }
                        }

                        Vector3d prev_max_point = new Vector3d(prev_ref_vec.X, prev_ref_vec.Y, 0);
                        Vector3d next_max_point = new Vector3d(next_ref_vec.X, next_ref_vec.Y, 0);


                        if (isDeflection && caclulated_angle > daylightFreqSettings.BendAngle)
                        {
                            int numberOfAdditionalPoints = (int)Math.Floor(caclulated_angle / daylightFreqSettings.BendAngle) + 1;
                            var rotation_for_more_points = (caclulated_angle / numberOfAdditionalPoints);
                            double running_angle = 0;

                            for (int j = 0; j <= numberOfAdditionalPoints; j++)
                            {
                                var relative_angle = running_angle / 180 * Math.PI;
                                Vector3d relative_pt;

                                if (clockwise)
                                {
                                    if (reverse)
                                    {
                                        relative_pt = prev_max_point.RotateBy(relative_angle, Vector3d.ZAxis);
                                    }
                                    else
                                    {
                                        relative_pt = next_max_point.RotateBy(relative_angle, Vector3d.ZAxis);
                                    }
                                }
                                else
                                {
                                    if (reverse || child_side == ChildSideSelectionEnum.Inwards)
                                    {
                                        relative_pt = next_max_point.RotateBy(relative_angle, Vector3d.ZAxis);
                                    }
                                    else
                                    {
                                        relative_pt = prev_max_point.RotateBy(relative_angle, Vector3d.ZAxis);
                                    }
                                }

                                running_angle += rotation_for_more_points;
                                var proposedPt = p2.Add(relative_pt);
                                if (referenceSurface != null)
                                {

                                    double elevAtPoint = double.NaN;
                                    try
                                    {
                                        elevAtPoint = referenceSurface.FindElevationAtXY(p2.X, p2.Y);
                                    }
                                    catch
                                    {
                                        continue;
                                    }


                                    var grade = Math.Abs(child.Slope) / 100;
                                    Point3d endPt;
                                    if (elevAtPoint < p2.Z)
                                    {
                                        endPt = new Point3d(proposedPt.X, proposedPt.Y, (proposedPt.Z - (grade)));
                                    }
                                    else
                                    {
                                        endPt = new Point3d(proposedPt.X, proposedPt.Y, (proposedPt.Z + (grade)));
                                    }

                                    Vector3d ray_vec = p2.GetVectorTo(endPt);
                                    ray_vec *= 5000;








                                    Point3d simulatedCut;
                                    try
                                    {
                                        simulatedCut = referenceSurface.GetIntersectionPoint(p2, ray_vec);
                                    }
                                    catch
                                    {
                                        simulatedCut = Point3d.Origin;
                                    }
                                    if (simulatedCut != Point3d.Origin)
                                    {
                                        try
                                        {
                                            if ((Math.Round(simulatedCut.Z, 4) == Math.Round(referenceSurface.FindElevationAtXY(simulatedCut.X, simulatedCut.Y), 4)))
                                            {
                                                moddedDaylightPts.Add(simulatedCut);
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                                else
                                {
                                    var pointCol = new Point3dCollection();
                                    var grade = Math.Abs(child.Slope) / 100;
                                    Point3d endPt;


                                    if (p2.Z > child.Elevation)
                                    {
                                        endPt = new Point3d(proposedPt.X, proposedPt.Y, (proposedPt.Z - grade));
                                    }
                                    else
                                    {
                                        endPt = new Point3d(proposedPt.X, proposedPt.Y, (proposedPt.Z + grade));
                                    }

                                    Vector3d ray_vec = p2.GetVectorTo(endPt);

                                    double targetElev = child.Elevation;
                                    var mult = Math.Abs((Math.Abs(p2.Z - targetElev) / (child.Slope / 100)));
                                    ray_vec *= mult;
                                    endPt += ray_vec;

                                    pointCol.Add(p2);
                                    pointCol.Add(endPt);

                                    var line = new Polyline3d(Poly3dType.SimplePoly, pointCol, false);

                                    Point3d halfPt = line.GetPointAtDist(line.Length / 2);


                                    double halfElev = System.Math.Round(halfPt.Z, 4);
                                    var line1 = new Line(line.StartPoint, halfPt);
                                    var line2 = new Line(halfPt, line.EndPoint);





                                    if (p2.Z > targetElev)
                                    {
                                        while (halfElev != System.Math.Round(targetElev, 4))
                                        {
                                            if (halfElev < targetElev)
                                            {
                                                halfPt = line1.GetPointAtDist(line1.Length / 2);
                                                line1 = new Line(line1.StartPoint, halfPt);
                                                line2 = new Line(halfPt, line2.StartPoint);
                                            }
                                            else
                                            {
                                                halfPt = line2.GetPointAtDist(line2.Length / 2);
                                                line2 = new Line(halfPt, line2.EndPoint);
                                                line1 = new Line(line1.EndPoint, halfPt);
                                            }
                                            halfElev = halfPt.Z;
                                            halfElev = System.Math.Round(halfElev, 4);

                                        }
                                    }
                                    else
                                    {
                                        while (halfElev != System.Math.Round(targetElev, 4))
                                        {

                                            if (halfElev > targetElev)
                                            {
                                                halfPt = line1.GetPointAtDist(line1.Length / 2);
                                                line1 = new Line(line1.StartPoint, halfPt);
                                                line2 = new Line(halfPt, line2.StartPoint);
                                            }
                                            else
                                            {
                                                halfPt = line2.GetPointAtDist(line2.Length / 2);
                                                line2 = new Line(halfPt, line2.EndPoint);
                                                line1 = new Line(line1.EndPoint, halfPt);
                                            }
                                            halfElev = halfPt.Z;
                                            halfElev = System.Math.Round(halfElev, 4);

                                        }
                                    }


                                    pointCol.Clear();
                                    moddedDaylightPts.Add(halfPt);
                                }

                            }
                            if (clockwise)
                            {
                                if (!reverse)
                                {
                                    moddedDaylightPts.Reverse();
                                }
                            }
                            else
                            {
                                if (reverse || child_side == ChildSideSelectionEnum.Inwards)
                                {
                                    moddedDaylightPts.Reverse();
                                }
                            }
                        }

                    }
                }

                tr.Commit();
            }



            return moddedDaylightPts;
        }
#endif
    }
}
