/*
 * Grades a feature line from a child line's points and keeps a TIN surface's breaklines and
 * boundary polylines up to date. InsertElevationPointsFromChild casts a plan-view ray from each
 * child point along the direction stored with it. It finds where the ray crosses a flattened copy
 * of a feature line and inserts an elevation point there, with a height from CalculateElevation.
 * AddBreaklinesToSurface adds entities to a surface as one breakline operation chosen by the
 * family's settings, and FindAndRemoveBoundary looks for polylines in model space that pass a
 * check against the surface handle and may erase one. Each method works on the active document
 * inside its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.GraphicsSystem;

using TELBEZO.Wpf.Shared;

using TELBEZO.AutoCAD.Storage2020;
using TELBEZO.Analytics.Shared;
using TELBEZO.Accounts.Shared;
using TELBEZO.Products.Data;
using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Each key of childPoints is a child point and its value is the plan direction to search
        /// along. Elevation points are inserted into featureLine itself. A child point whose ray
        /// misses the flat copy is skipped, and an exception while inserting one point is
        /// swallowed, so the remaining points are still processed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertElevationPointsFromChild(FeatureLine parentLine, FeatureLine featureLine, Dictionary<Point3d, Vector3d> childPoints, ChildFeatureLineWrapper childSettings)
        {
            Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database database = document.Database;
            using (Transaction transaction = document.TransactionManager.StartTransaction())
            {
                using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        Point3dCollection points = featureLine.GetPoints(FeatureLinePointType.RegularPoint);

                        // Bulge per vertex index, read from a clone of the line; bulge i describes
                        // the segment leaving vertex i, so on an open line the last vertex has no
                        // outgoing segment and gets 0.
                        Dictionary<int, double> bulges = new Dictionary<int, double>();
                        FeatureLine clonedLine = featureLine.Clone() as FeatureLine;
                        Point3dCollection vertices = clonedLine.GetPoints(FeatureLinePointType.RegularPoint);
                        for (int idx = 0; idx < vertices.Count; idx++)
                        {
                            // For a closed line, or one whose start and end coincide, the last
                            // vertex is given the bulge of segment 0.
                            if (featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint)
                            {
                                if (idx == vertices.Count - 1)
                                {
                                    bulges.Add(idx, clonedLine.GetBulge(0));
                                    continue;
                                }
                            }
                            if (idx == vertices.Count - 1)
                            {
                                bulges.Add(idx, 0.0);
                            }
                            else
                            {
                                bulges.Add(idx, clonedLine.GetBulge(idx));
                            }
                        }

                        // Rebuilds the line in plan as a lightweight polyline at Z 0 with the same
                        // vertices and arcs, matching the Z 0 rays cast below, so the intersection
                        // is found purely in plan.
                        Polyline polyline = new Polyline();
                        for (int vertexIndex = 0; vertexIndex < points.Count; vertexIndex++)
                        {
                            Point3d vertex = points[vertexIndex];
                            if (featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint)
                            {
                                if (vertexIndex == points.Count - 1)
                                {
                                    // The closing vertex takes the first stored bulge, which is
                                    // the value copied from segment 0 above.
                                    polyline.AddVertexAt(vertexIndex, new Point2d(vertex.X, vertex.Y), bulges.Values.ElementAt(0), 0.0, 0.0);
                                    continue;
                                }
                            }
                            if (vertexIndex == points.Count - 1)
                            {
                                polyline.AddVertexAt(vertexIndex, new Point2d(vertex.X, vertex.Y), 0.0, 0.0, 0.0);
                            }
                            else
                            {
                                polyline.AddVertexAt(vertexIndex, new Point2d(vertex.X, vertex.Y), bulges.Values.ElementAt(vertexIndex), 0.0, 0.0);
                            }
                        }
                        // The polyline has to be in the database before FeatureLine.Create can
                        // take its ObjectId.
                        blockTableRecord.AppendEntity(polyline);
                        transaction.AddNewlyCreatedDBObject(polyline, true);

                        // Converts the polyline into a temporary feature line; the polyline is
                        // erased right away and the feature line after the loop, so of the work
                        // done here only the inserted elevation points remain after Commit.
                        ObjectId flatLineId = FeatureLine.Create("", polyline.ObjectId);
                        polyline.Erase();

                        using (FeatureLine flatLine = flatLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            Point3d childPoint = default(Point3d);
                            Vector3d direction = default(Vector3d);
                            for (int pointIndex = 0; pointIndex < childPoints.Count; pointIndex++)
                            {
                                // Keys and values are read at the same position, so each child
                                // point is paired with its own direction.
                                childPoint = childPoints.Keys.ElementAt(pointIndex);
                                direction = childPoints.Values.ElementAt(pointIndex);
                                Poly3dType poly3dType = Poly3dType.SimplePoly;
                                // The ray starts at the child point dropped to Z 0 and runs 5000
                                // times the direction vector, which is 5000 drawing units for a
                                // unit direction; crossings beyond its end are not found.
                                Point3dCollection rayPoints = new Point3dCollection();
                                rayPoints.Add(new Point3d(childPoint.X, childPoint.Y, 0.0));
                                rayPoints.Add(new Point3d(childPoint.X, childPoint.Y, 0.0) + direction * 5000.0);

                                Polyline3d ray = new Polyline3d(poly3dType, rayPoints, false);

                                Point3dCollection intPoints = new Point3dCollection();
                                // OnBothOperands counts only crossings within both the ray and the
                                // flat line, not on their extensions.
                                flatLine.IntersectWith(ray, Intersect.OnBothOperands, intPoints, IntPtr.Zero, IntPtr.Zero);
                                if (intPoints.Count > 0)
                                {
                                    Point3d closestPoint = default(Point3d);
                                    closestPoint = default(Point3d);
                                    // A curved or closed line can be crossed several times; the
                                    // crossing nearest the child point in plan is kept, so hits 3
                                    // and 12 units away give the one at 3.
                                    double minD = double.MaxValue;
                                    foreach (Point3d point3d in intPoints)
                                    {
                                        if (new Point3d(childPoint.X, childPoint.Y, 0.0).DistanceTo(point3d) < minD)
                                        {
                                            closestPoint = point3d;
                                            minD = new Point3d(childPoint.X, childPoint.Y, 0.0).DistanceTo(point3d);
                                        }
                                    }
                                    // One nested transaction per point; it is committed even when
                                    // the insert throws.
                                    using (Transaction transaction2 = document.TransactionManager.StartTransaction())
                                    {
                                        try
                                        {
                                            // The flat copy has the same plan vertices and arcs as
                                            // the line, so projecting its hit along Z picks the
                                            // matching spot on the graded line.
                                            double distance = featureLine.GetDistAtPoint(featureLine.GetClosestPointTo(closestPoint, Vector3d.ZAxis, false));
                                            // GetPointAtDist returns the graded line's 3D point at
                                            // the station found from the flat hit.
                                            Point3d targetPoint = featureLine.GetPointAtDist(distance);
                                            // The height depends on the child point's Z and the
                                            // child settings, as worked out in CalculateElevation.
                                            double elevation = CalculateElevation(childPoint, targetPoint, childSettings);
                                            // The elevation point keeps the graded line's plan
                                            // position at that station but takes the computed
                                            // height.
                                            featureLine.InsertElevationPoint(new Point3d(targetPoint.X, targetPoint.Y, elevation));
                                        }
                                        catch { }

                                        transaction2.Commit();
                                    }
                                }
                            }
                            // The temporary flat line is erased inside the outer transaction; the
                            // nested commits above become lasting only when that outer transaction
                            // commits.
                            flatLine.Erase();
                        }
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns a horizontal vector perpendicular to the line at point, on the requested side.
        /// The tangent from GetFirstDerivative is normalised and crossed with the Z axis, which
        /// turns it to the right of the direction of travel: tangent (1,0,0) gives (1,0,0)×(0,0,1)
        /// = (0,-1,0). Left turns that half round to (0,1,0). For Inwards and Outwards the result
        /// of LEBOIDODMAPJABGNEDJAICADLKAMJMJIFJGK decides: Inwards flips when it is false,
        /// Outwards when it is true. Any other side keeps the right-hand vector. If the derivative
        /// throws, (0,0,100) is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Vector3d GetOffsetDirection(FeatureLine featureLine, Point3d point, ChildSideSelectionEnum side)
        {
            // At the exact end point the tangent is taken at a point 0.01 short of the plan length
            // instead.
            if (point == featureLine.EndPoint)
            {
                point = featureLine.GetPointAtDist(featureLine.Length2D - 0.01);
            }

            Vector3d res;
            Vector3d a = Vector3d.ZAxis;
            res = a.GetNormal() * 100.0;
            try
            {
                res = featureLine.GetFirstDerivative(point);
            }
            catch
            {
                return res;
            }
            res = res.GetNormal() * 1.0;
            // Crossing with Z drops the vertical part, so on a sloping tangent the result is
            // shorter than 1, its length being the tangent's horizontal share.
            res = res.CrossProduct(Vector3d.ZAxis);
            if (side == ChildSideSelectionEnum.Left)
            {
                // A half turn about Z is the same as negating X and Y.
                res = res.TransformBy(Matrix3d.Rotation(3.141592653589793, Vector3d.ZAxis, Point3d.Origin));
            }
            else if (side == ChildSideSelectionEnum.Inwards || side == ChildSideSelectionEnum.Outwards)
            {
                bool flag = LEBOIDODMAPJABGNEDJAICADLKAMJMJIFJGK(featureLine);
                if (side == ChildSideSelectionEnum.Inwards)
                {
                    if (!flag)
                    {
                        res = res.TransformBy(Matrix3d.Rotation(3.141592653589793, Vector3d.ZAxis, Point3d.Origin));
                    }
                }
                else if (side == ChildSideSelectionEnum.Outwards)
                {
                    if (flag)
                    {
                        res = res.TransformBy(Matrix3d.Rotation(3.141592653589793, Vector3d.ZAxis, Point3d.Origin));
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// DistanceToSlope reads Slope as a percent over Distance: slope 2 and distance 10 give
        /// 0.2, so a base at Z 100 yields 100.2. Both relative methods add Elevation to the base Z,
        /// both absolute methods return Elevation as is, and a method matching none of the five
        /// branches yields 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double CalculateElevation(Point3d basePoint, Point3d targetPoint, ChildFeatureLineWrapper childSettings)
        {
            double res = 0.0;
            if (childSettings.SelectedMethod == MethodSelectionEnum.DistanceToSlope)
            {
                double elevationChange = childSettings.Slope / 100.0 * childSettings.Distance;
                res = basePoint.Z + elevationChange;
            }
            else if (childSettings.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
            {
                res = basePoint.Z + childSettings.Elevation;
            }
            else if (childSettings.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
            {
                res = childSettings.Elevation;
            }
            else if (childSettings.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
            {
                res = basePoint.Z + childSettings.Elevation;
            }
            else if (childSettings.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
            {
                res = childSettings.Elevation;
            }
            return res;
        }

        /// <summary>
        /// Adds breaklineIds to the surface found by surfaceHandle as one breakline operation,
        /// names that operation, then removes earlier operations that carry the same name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddBreaklinesToSurface(GradingFamilyWrapper family, ObjectIdCollection breaklineIds, Handle surfaceHandle, SurfaceManagementSettingsWrapper surfaceSettings)
        {
            Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            BreaklineSettingsWrapper breaklineSettings = family.BreaklineSettings;
            using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // The surface is looked up by handle in the active drawing; the as-cast
                        // gives null when the object is not a TinSurface.
                        ObjectId objectId = database.GetObjectId(false, surfaceHandle, 0);
                        using (TinSurface tinSurface = objectId.GetObject(OpenMode.ForWrite) as TinSurface)
                        {
                            // Supplementing distance, weeding distance and weeding angle stay 0
                            // unless their check is set, and all three are passed only to the
                            // Standard call.
                            double SuppDis = 0.0;
                            double WeedDis = 0.0;
                            double WeedAng = 0.0;
                            if (breaklineSettings.SuppDistanceCheck)
                            {
                                SuppDis = breaklineSettings.SuppDistanceValue;
                            }
                            if (breaklineSettings.WeedingDistanceCheck)
                            {
                                WeedDis = breaklineSettings.WeedingDistanceValue;
                            }
                            if (breaklineSettings.WeedingAngleCheck)
                            {
                                WeedAng = breaklineSettings.WeedingAngleValue;
                            }
                            if (breaklineSettings.SelectedBreaklineType == BreaklineTypeSelectionEnum.Standard)
                            {
                                tinSurface.BreaklinesDefinition.AddStandardBreaklines(breaklineIds, breaklineSettings.SuppMidOrdDistanceValue, SuppDis, WeedDis, WeedAng);
                            }
                            else if (breaklineSettings.SelectedBreaklineType == BreaklineTypeSelectionEnum.Proximity)
                            {
                                // Proximity and non-destructive breaklines take only the
                                // mid-ordinate distance.
                                tinSurface.BreaklinesDefinition.AddProximityBreaklines(breaklineIds, breaklineSettings.SuppMidOrdDistanceValue);
                            }
                            else if (breaklineSettings.SelectedBreaklineType == BreaklineTypeSelectionEnum.NonDesctructive)
                            {
                                tinSurface.BreaklinesDefinition.AddNonDestructiveBreaklines(breaklineIds, breaklineSettings.SuppMidOrdDistanceValue);
                            }
                            // The operation just added is the last entry in BreaklinesDefinition,
                            // so it is reached at index Count - 1 and gets either the custom text
                            // or the family name.
                            if (breaklineSettings.SelectedFamilyDescription == FamilyDescriptionEnum.CustomDescription)
                            {
                                tinSurface.BreaklinesDefinition[tinSurface.BreaklinesDefinition.Count - 1].Description = breaklineSettings.DescriptionText;
                            }
                            else
                            {
                                tinSurface.BreaklinesDefinition[tinSurface.BreaklinesDefinition.Count - 1].Description = family.FamilyName;
                            }
                            SurfaceDefinitionBreaklines breaklinesDefinition = tinSurface.BreaklinesDefinition;
                            SurfaceOperationAddBreakline surfaceOperationAddBreakline = tinSurface.BreaklinesDefinition[tinSurface.BreaklinesDefinition.Count - 1];
                            // The loop stops before the last entry, the new operation, and removes
                            // earlier operations whose description equals its own; Count is
                            // re-read on each pass, so the bound shrinks after a removal.
                            for (int l = 0; l < breaklinesDefinition.Count - 1; l++)
                            {
                                if (breaklinesDefinition[l].Description == surfaceOperationAddBreakline.Description)
                                {
                                    tinSurface.BreaklinesDefinition.RemoveAt(l);
                                }
                            }
                            // Rebuild applies the changed breakline definition to the surface,
                            // before Commit, while the surface is still open.
                            tinSurface.Rebuild();
                            transaction.Commit();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Scans model space for polylines that KMLNGEJCHHHJMEPGLBLDBKAKKCDNJDJBPKDA accepts for
        /// the surface's handle and returns true if any match. With the CreateAndUpdate boundary
        /// method the first match is erased and the scan stops; with any other method nothing is
        /// erased and every candidate is checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool FindAndRemoveBoundary(SurfaceManagementSettingsWrapper surfaceSettings)
        {
            bool res = false;
            Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        ObjectId objectId = database.GetObjectId(false, surfaceSettings.SurfaceHandle, 0);
                        using (TinSurface tinSurface = objectId.GetObject(OpenMode.ForWrite) as TinSurface)
                        {
                            // Filters by DXF class name without opening each object: LWPOLYLINE
                            // for lightweight polylines, POLYLINE for the older 2D and 3D polyline
                            // entities.
                            IEnumerable<ObjectId> enumerable = from d in blockTableRecord.Cast<ObjectId>()
                                                               where d.ObjectClass.DxfName == "LWPOLYLINE" || d.ObjectClass.DxfName == "POLYLINE"
                                                               select d;
                            // The ids are copied into a list first, so the erase below does not
                            // happen while model space is being enumerated.
                            foreach (ObjectId dbObjectId in enumerable.ToList<ObjectId>())
                            {
                                if (KMLNGEJCHHHJMEPGLBLDBKAKKCDNJDJBPKDA(tinSurface.Handle, dbObjectId))
                                {
                                    using (Autodesk.AutoCAD.DatabaseServices.Entity entity = (Autodesk.AutoCAD.DatabaseServices.Entity)transaction.GetObject(dbObjectId, OpenMode.ForWrite))
                                    {
                                        if (entity != null)
                                        {
                                            res = true;
                                            if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                                            {
                                                entity.Erase();
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // The commit makes the erase lasting; when nothing was erased it only
                            // ends the transaction.
                            transaction.Commit();
                        }
                    }
                }
            }
            return res;
        }
    }
}
