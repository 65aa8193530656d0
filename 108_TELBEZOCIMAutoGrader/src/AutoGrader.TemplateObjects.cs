/*
 * Builds child feature lines from template feature lines and works out where and on which side of
 * a feature line they should go. CreateChildFeatureLines rebuilds each template as a new feature
 * line by way of a temporary plan polyline, then rotates and moves it to a target position.
 * GetMidPointOfNonClosedFeatureline picks a point just off a line on a requested side. For inward
 * and outward choices it relies on the centroid of a sampled, flattened outline:
 * GetClosestPointAlongAlignmentOffset returns that centroid, and IsClockwise compares it with the
 * line's direction. The two Place methods turn wrapper settings into a point's elevation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using CivSurface = Autodesk.Civil.DatabaseServices.Surface;
using AecObjects = Autodesk.Aec.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Analytics;
using TELBEZO.CIM.AutoGrader.BaseObjects;
using TELBEZO.Util;
using Autodesk.AutoCAD.Internal;
using System.Windows;
using TELBEZO.CIM.AutoGrader.Entities;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// This function is used to position a child feature line on a boundary
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Point3d PlaceOnBoundaryObject(Transaction transaction, Point3d point3d1, FeatureLine f, ChildFeatureLineWrapper childFeatureLineWrapper, double distanceAlongFeatureLine)
        {
            // X and Y come from the point at distanceAlongFeatureLine along f, and Z is the
            // wrapper's absolute Elevation, so the result keeps no height from f.
            double slope = childFeatureLineWrapper.Elevation;
            Point3d distancePoint = f.GetPointAtDist(distanceAlongFeatureLine);
            return new Point3d(distancePoint.X, distancePoint.Y, slope);
        }
        /// <summary>
        /// This function is used to position a child feature line
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Point3d PlaceOnBottomObject(Transaction transaction, Point3d point3d1, FeatureLine f, ChildFeatureLineWrapper childFeatureLineWrapper, Point3d distancePoint, double lineLength)
        {
            // Slope is read as a percent grade over the horizontal run lineLength. For example,
            // Slope 2 with lineLength 50 gives 2 / 100 * 50 = 1.0, so the point sits 1.0 above
            // point3d1.Z at distancePoint's X and Y.
            double slope = childFeatureLineWrapper.Slope / 100 * lineLength;
            return new Point3d(distancePoint.X, distancePoint.Y, point3d1.Z + slope);
        }

        /// <summary>
        /// This function is used to create child feature lines from the template objects
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<ObjectId> CreateChildFeatureLines(ChildFeatureLineWrapper childFeatureLineWrapper, Point3d position, Guid parentFeatureLineGuid, 
                                                              Handle parentFeatureLineHandle, Vector3d insertionnLineVector, ref List<ObjectId> idtm)
        {
            Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database database = document.Database;
            Autodesk.AutoCAD.EditorInput.Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            List<ObjectId> ids = new List<ObjectId>();
            // One transaction covers every template, and it is committed only after the loop, so
            // an exception on any template leaves none of the new feature lines in the drawing.
            using (Transaction trans = editor.Document.TransactionManager.StartTransaction())
            {
                using (BlockTable table = trans.GetObject(database.BlockTableId, OpenMode.ForRead, false) as BlockTable)
                {
                    using (BlockTableRecord btr = trans.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false) as BlockTableRecord)
                    {
                        // basePoint is the pivot for both rotations below and the point that the
                        // final translation moves onto position.
                        Point3d basePoint = childFeatureLineWrapper.BasePoint;
                        foreach (Handle templateHandle in childFeatureLineWrapper.TemplateObjects)
                        {
                            // Each template handle is resolved in the active database and opened
                            // as a feature line, and the template is only read from here on.
                            ObjectId id = database.GetObjectId(false, templateHandle, 0);
                            using (FeatureLine baseFeatureLine = id.GetObject(OpenMode.ForWrite, false) as FeatureLine)
                            {
                                Point3dCollection pnts = baseFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                                System.Collections.Generic.Dictionary<int, double> bulges = new System.Collections.Generic.Dictionary<int, double>();
                                Polyline pl;
                                ObjectId pId;
                                using (Transaction cloneTrans = document.TransactionManager.StartTransaction())
                                {
                                    // The bulges are read from a clone so the template is left
                                    // untouched. The clone is never added to the database and is
                                    // disposed once its bulges are collected.
                                    FeatureLine fl = baseFeatureLine.Clone() as FeatureLine;
                                    Point3dCollection pnts1 = fl.GetPoints(FeatureLinePointType.AllPoints);
                                    for (int i = 0; i < pnts1.Count; i++)
                                    {
                                        // A closed loop is one flagged Closed or whose start
                                        // equals its end. Its last vertex takes the bulge of the
                                        // first segment, while an open line's last vertex has no
                                        // following segment and gets 0.
                                        if ((baseFeatureLine.Closed == true || baseFeatureLine.StartPoint == baseFeatureLine.EndPoint) && i == pnts1.Count - 1)
                                        {
                                            bulges.Add(i, fl.GetBulge(0));
                                        }
                                        else if(i == pnts1.Count - 1)
                                        {
                                            bulges.Add(i, 0);
                                        }
                                        else
                                        {
                                            bulges.Add(i, fl.GetBulge(i));
                                        }
                                        
                                    }
                                    fl.Dispose();
                                }
                                
                                // The template is rebuilt in plan as a lightweight polyline with
                                // the same arcs and zero widths. In the closed case the last
                                // vertex takes the dictionary's first value, which is the bulge of
                                // segment 0.
                                pl = new Polyline();
                                for (int i = 0; i < pnts.Count; i++)
                                {
                                    Point3d point = pnts[i];
                                    if ((baseFeatureLine.Closed == true || baseFeatureLine.StartPoint == baseFeatureLine.EndPoint) && i == pnts.Count - 1)
                                    {
                                        pl.AddVertexAt(i, new Point2d(point.X, point.Y), bulges.Values.ElementAt(0), 0, 0);
                                    }
                                    else if(i == pnts.Count - 1)
                                    {
                                        pl.AddVertexAt(i, new Point2d(point.X, point.Y), 0, 0, 0);
                                    }
                                    else
                                    {
                                        pl.AddVertexAt(i, new Point2d(point.X, point.Y), bulges.Values.ElementAt(i), 0, 0);
                                    }
                                }
                                // The polyline has to be in model space before FeatureLine.Create
                                // can convert it from its ObjectId. It is erased straight
                                // afterwards, so only the new feature line remains.
                                btr.AppendEntity(pl);
                                trans.AddNewlyCreatedDBObject(pl, true);
                                pId = Autodesk.Civil.DatabaseServices.FeatureLine.Create("", pl.ObjectId);
                                pl.Erase();
                                using (FeatureLine fl1 = pId.GetObject(OpenMode.ForWrite, false) as FeatureLine)
                                {
                                    Point3dCollection pnts1 = fl1.GetPoints(FeatureLinePointType.AllPoints);
                                    Point3dCollection bpnts = baseFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
									// The plan polyline carries no heights, so each template Z is
									// copied to the same index. For a closed loop the last point
									// repeats the first and is skipped.
									for (int i = 0; i < bpnts.Count; i++)
									{
                                        Point3d point = bpnts[i];
									    if ((!(baseFeatureLine.Closed == true || baseFeatureLine.StartPoint == baseFeatureLine.EndPoint)) || i != bpnts.Count - 1)
										{
											fl1.SetPointElevation(i, point.Z);
										}
									}
                                    
                                    // Each PI point of the template, with its own Z, is then
                                    // inserted into the new line as an elevation point.
                                    Point3dCollection pnts2 = baseFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                                    for (int i = 0; i < pnts2.Count; i++)
                                    {
                                        Point3d point = pnts2[i];                                 
                                        fl1.InsertElevationPoint(point);
                                    }
                                    // The line rotates about Z through basePoint by the
                                    // counterclockwise angle from +Y to the insertion vector,
                                    // which turns the template's +Y direction onto the insertion
                                    // line. For example, an insertion vector along +X gives 270
                                    // degrees, and that carries +Y onto +X.
                                    Matrix3d displacement = Matrix3d.Rotation(Vector3d.YAxis.GetAngleTo(insertionnLineVector, Vector3d.ZAxis),
                                      Vector3d.ZAxis, basePoint);
                                    fl1.TransformBy(displacement);
                                    // The user rotation is given in degrees and turns about -Z, so
                                    // positive values rotate clockwise in plan. For example, 90
                                    // becomes π/2 radians clockwise about basePoint.
                                    Matrix3d userRotation = Matrix3d.Rotation(childFeatureLineWrapper.DegreesOfRotation * Math.PI / 180, -(Vector3d.ZAxis), basePoint);
                                    fl1.TransformBy(userRotation);
                                    // The translation comes last so that both rotations pivot on
                                    // the template's basePoint before basePoint is carried onto
                                    // position.
                                    Matrix3d matrix = Matrix3d.Displacement(basePoint.GetVectorTo(position));
                                    fl1.TransformBy(matrix);


                                    // While the new line is still open for write in this
                                    // transaction, it is passed with the parent's guid and handle
                                    // to AddToAlignments, and with the wrapper to AddProperties.
                                    AddToAlignments(parentFeatureLineGuid, fl1.Handle, parentFeatureLineHandle, false);

                                    AddProperties(civilDoc, childFeatureLineWrapper, fl1);

                                    ids.Add(fl1.ObjectId);
                                    
                                }
                            }
                        }
                        trans.Commit();
                    }
                }
            }
            // The list holds one id per template handle, in TemplateObjects order, and is empty
            // when the wrapper has no templates.
            return ids;
        }

        /// <summary>
        /// Returns a point beside the feature line on the chosen side, converted to the current
        /// UCS. Inwards uses the centroid of the line's sampled outline, and every other side is
        /// one drawing unit off the line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Point3d GetMidPointOfNonClosedFeatureline(FeatureLine featureLine, ChildSideSelectionEnum childSideSelection, 
                                                                 Point3d basePoint = new Point3d())
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Point3d point2 = new Point3d();
            if (childSideSelection == ChildSideSelectionEnum.Inwards)
            {
                point2 = GetClosestPointAlongAlignmentOffset(featureLine);
            }
            else
            {
                Point3d fromPointOnAlignment;
                // default(Point3d) is the origin, so a basePoint exactly at the WCS origin is
                // treated as not given and the start point is used instead.
                if (basePoint == default(Point3d))
                { 
                    fromPointOnAlignment = featureLine.StartPoint;
                }
                else
                {
                    fromPointOnAlignment = basePoint;
                }
                // The unit tangent crossed with +Z is turned 90 degrees clockwise, which points to
                // the right of travel. For example, a tangent of (1,0,0) gives (0,-1,0). Left
                // flips this vector by 180 degrees.
                Vector3d vec = featureLine.GetFirstDerivative(fromPointOnAlignment);
                vec = vec.GetNormal();
                vec = vec.CrossProduct(Vector3d.ZAxis);
                if (childSideSelection == ChildSideSelectionEnum.Left)
                {
                    vec = vec.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                }
                bool isClockwise = false;
                // On a clockwise line the right side faces inside, so Outwards flips the vector.
                // On a counterclockwise line the right side already faces outside.
                if (childSideSelection == ChildSideSelectionEnum.Outwards)
                {
                    isClockwise = IsClockwise(featureLine);
                    if (isClockwise)
                    {
                        vec = vec.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                    }
                }
                // Because vec is a unit vector, the candidate lies exactly one unit from
                // fromPointOnAlignment.
                point2 = fromPointOnAlignment.Add(vec);

                // If the candidate lies within 0.01 of the line, for example where the line
                // doubles back near itself, the same offset is retried from each vertex parameter
                // in turn. The loop stops at the first candidate more than 0.01 away, and if none
                // qualifies, point2 keeps the candidate from the last vertex.
                if ((featureLine.GetClosestPointTo(point2, false) - (point2)).Length <= 0.01)
                {
                    for (int i = 0; i < featureLine.PointsCount; i++)
                    {
                        Point3d p = featureLine.GetPointAtParameter(i);
                        Vector3d v = featureLine.GetFirstDerivative(p);
                        v = v.GetNormal();
                        v = v.CrossProduct(Vector3d.ZAxis);
                        if (childSideSelection == ChildSideSelectionEnum.Left)
                        {
                            v = v.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                        }

                        if (childSideSelection == ChildSideSelectionEnum.Inwards)
                        {
                            if (!isClockwise)
                            {
                                v = v.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                        }
                        else if (childSideSelection == ChildSideSelectionEnum.Outwards)
                        {
                            if (isClockwise)
                            {
                                v = v.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                        }
                        point2 = p.Add(v);
                        if ((featureLine.GetClosestPointTo(point2, false) - (point2)).Length > 0.01)
                        {
                            break;
                        }
                    }
                }
            }
            // Both the centroid and the offset points are computed in world coordinates, and the
            // inverse of the current UCS converts them to UCS coordinates.
            point2 = point2.TransformBy(ed.CurrentUserCoordinateSystem.Inverse());
            return point2;
        }

        /// <summary>
        /// Returns the plan centroid of the area enclosed by the feature line's sampled, flattened
        /// and closed outline, rather than a closest point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Point3d GetClosestPointAlongAlignmentOffset(FeatureLine featureLine)
        {
            Database database = Application.DocumentManager.MdiActiveDocument.Database;
            Autodesk.AutoCAD.EditorInput.Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            using (Transaction trans = editor.Document.TransactionManager.StartTransaction())
            {
                using (BlockTable table = trans.GetObject(database.BlockTableId, OpenMode.ForRead, false) as BlockTable)
                {
                    using (BlockTableRecord btr = trans.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false) as BlockTableRecord)
                    {
                        // The work is done on a clone so that inserting sample points does not
                        // change the caller's line.
                        FeatureLine fl = featureLine.Clone() as FeatureLine;
                        Point3dCollection pnts = fl.GetPoints(FeatureLinePointType.ElevationPoint);
                        // Length2D is split into 15 equal parts, giving 14 interior stations. For
                        // example, a length of 150 puts stations at 10, 20 and so on up to 140, so
                        // arcs contribute points to the outline. Stations that are already
                        // elevation points are not inserted again.
                        double dist = fl.Length2D / 15;
                        double distAlong = dist;
                        for (int i = 0; i < 14; i++)
                        {
                            Point3d distAlongPoint = fl.GetPointAtDist(distAlong);
                            if (!pnts.Contains(distAlongPoint))
                            {
                                fl.InsertElevationPoint(distAlongPoint);
                            }
                            distAlong += dist;
                        }
                        Point3dCollection pnts1 = fl.GetPoints(FeatureLinePointType.ElevationPoint);
                        Point3dCollection pnts2 = new Point3dCollection();
                        foreach (Point3d point in pnts1)
                        {
                            // Flattening to Z = 0 and closing the polyline keeps the outline
                            // planar for Region.CreateFromCurves, even when the line is sloped.
                            Point3d p = new Point3d(point.X, point.Y, 0);
                            pnts2.Add(p);
                        }
                        Polyline3d p3d = new Polyline3d(Poly3dType.SimplePoly, pnts2, true);
                        // The polyline is added to model space only so it can be reopened as a
                        // Curve. It is erased at once, and the transaction is never committed, so
                        // it does not persist.
                        btr.AppendEntity(p3d);
                        trans.AddNewlyCreatedDBObject(p3d, true);
                        using (Curve curve2 = trans.GetObject(p3d.ObjectId, OpenMode.ForRead, false) as Curve)
                        {
                            p3d.Erase();
                            DBObjectCollection outlineCurves = new DBObjectCollection();
                            outlineCurves.Add(curve2);
                            // The first region built from the outline is used, and any curved
                            // parts appear in it only as chords between the sample points.
                            Region region1 = Region.CreateFromCurves(outlineCurves)[0] as Region;
                            CoordinateSystem3d ecs = curve2.GetPlane().GetCoordinateSystem();
                            Point3d o = ecs.Origin;
                            Vector3d xAxis = ecs.Xaxis;
                            Vector3d yAxis = ecs.Yaxis;
                            // AreaProperties gives the centroid as 2D coordinates in the plane set
                            // by o, xAxis and yAxis, and EvaluatePoint maps it back to a world
                            // point at Z = 0.
                            RegionAreaProperties AreaProperties = region1.AreaProperties(ref o, ref xAxis, ref yAxis);
                            return new Plane(o, xAxis, yAxis).EvaluatePoint(AreaProperties.Centroid);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Decides whether the line runs clockwise in plan by checking which side of the line the
        /// centroid of its sampled outline falls on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsClockwise(FeatureLine featureLine)
        {
            Database database = Application.DocumentManager.MdiActiveDocument.Database;
            Autodesk.AutoCAD.EditorInput.Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            using (Transaction trans = editor.Document.TransactionManager.StartTransaction())
            {
                using (BlockTable table = trans.GetObject(database.BlockTableId, OpenMode.ForRead, false) as BlockTable)
                {
                    using (BlockTableRecord btr = trans.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false) as BlockTableRecord)
                    {
                        FeatureLine fl = featureLine.Clone() as FeatureLine;
                        // The sampling matches GetClosestPointAlongAlignmentOffset, except that
                        // here the 14 stations are inserted without checking for existing points.
                        double dist = fl.Length2D / 15;
                        double distAlong = dist;
                        for (int i = 0; i < 14; i++)
                        {
                            Point3d distAlongPoint = fl.GetPointAtDist(distAlong);
                            fl.InsertElevationPoint(distAlongPoint);
                            distAlong += dist;
                        }
                        Point3dCollection pnts1 = fl.GetPoints(FeatureLinePointType.ElevationPoint);
                        Point3dCollection pnts2 = new Point3dCollection();
                        foreach (Point3d point in pnts1)
                        {
                            Point3d p = new Point3d(point.X, point.Y, 0);
                            pnts2.Add(p);
                        }
                        Polyline3d p3d = new Polyline3d(Poly3dType.SimplePoly, pnts2, true);
                        btr.AppendEntity(p3d);
                        trans.AddNewlyCreatedDBObject(p3d, true);
                        using (Curve curve2 = trans.GetObject(p3d.ObjectId, OpenMode.ForRead, false) as Curve)
                        {
                            p3d.Erase();
                            DBObjectCollection outlineCurves = new DBObjectCollection();
                            outlineCurves.Add(curve2);
                            Region region1 = Region.CreateFromCurves(outlineCurves)[0] as Region;
                            CoordinateSystem3d ecs = curve2.GetPlane().GetCoordinateSystem();
                            Point3d o = ecs.Origin;
                            Vector3d xAxis = ecs.Xaxis;
                            Vector3d yAxis = ecs.Yaxis;
                            RegionAreaProperties AreaProperties = region1.AreaProperties(ref o, ref xAxis, ref yAxis);
                            Point3d point = new Plane(o, xAxis, yAxis).EvaluatePoint(AreaProperties.Centroid);
                            Point3d cpa = (Point3d)Application.GetSystemVariable("UCSORG");
                            // The centroid is already in world coordinates, like the original
                            // curve it is compared with.
                            Point3d point3d = point;
                            // The caller's feature line is reopened by ObjectId, so it has to be
                            // resident in the active database.
                            using (Curve curve1 = trans.GetObject(featureLine.ObjectId, OpenMode.ForRead, false) as Curve)
                            {
                                Vector3d n = Vector3d.ZAxis;
                                // The flat outline's normal replaces +Z when the outline is
                                // planar, and the centroid is projected onto that plane.
                                if (curve2.IsPlanar)
                                {
                                    Plane pln = curve2.GetPlane();
                                    n = pln.Normal;
                                    point3d = point3d.Project(pln, pln.Normal);
                                }
                                Point3d pointClosestTarget = curve1.GetClosestPointTo(point3d, false);
                                Vector3d dir = point3d - (pointClosestTarget);
                                Vector3d tangdir = curve1.GetFirstDerivative(pointClosestTarget);
                                // The cross product of n and the tangent turns the tangent 90
                                // degrees counterclockwise, to the left of travel when n is +Z. A
                                // negative dot product with dir means the enclosed area lies to
                                // the right, which is clockwise. For example, a square run (0,0),
                                // (0,10), (10,10), (10,0) has tangent +Y at (0,5), so left is -X,
                                // while the centroid (5,5) gives dir +X; the dot product is
                                // negative, so the result is true. With n = +Z the cross product
                                // has no Z part, so any height gap between the line and the
                                // centroid does not change the sign.
                                double dirDotResult = n.CrossProduct(tangdir).DotProduct(dir);
                                if (dirDotResult < 0)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
