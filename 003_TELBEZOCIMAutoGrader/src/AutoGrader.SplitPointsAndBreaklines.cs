/*
 * Adds breaklines from a grading family's parent feature lines to a TIN surface and rebuilds it.
 * It can also set elevations on a child feature line where rays cast from parent points cross it,
 * compute sideways direction vectors on a feature line, and erase boundary entities tied to a
 * surface. ProcessGradingFamily resolves the family's handles and calls AddBreaklines, then
 * redraws the screen. AddBreaklines may move the new surface operation earlier in the build order.
 * ProcessChildFeatureLine takes each elevation from GenerateNewZValue. Every method works on the
 * active document and opens its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.StandardFilters;
using TELBEZO.Wpf.Shared;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Writes elevation points onto the real child line at the places where rays from each
        /// breakLines key cross it. The crossings are found on a flat copy of the child: a polyline
        /// at Z 0 is turned into a temporary feature line and erased afterwards. Each key is a
        /// parent point whose Z feeds GenerateNewZValue. Its value is the direction of the ray.
        /// </summary>
        private static void ProcessChildFeatureLine(FeatureLine parentFeatureLine, FeatureLine childFeatureLine, Dictionary<Point3d, Vector3d> breakLines, ChildFeatureLineWrapper featureLineSettings)
        {
            Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            using (Transaction transaction = document.TransactionManager.StartTransaction())
            {
                using (BlockTable block = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord space = transaction.GetObject(block[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        Point3dCollection childPoints = childFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                        // Maps each vertex index to the bulge of the segment that starts at that
                        // vertex, read from a clone of the child.
                        Dictionary<int, double> dictionary = new Dictionary<int, double>();
                        FeatureLine nCloned = ((FeatureLine)childFeatureLine.Clone());
                        Point3dCollection clonedPoints = nCloned.GetPoints(FeatureLinePointType.AllPoints);
                        for (int i = 0; i < clonedPoints.Count; i++)
                        {
                            // For a closed line, or one whose ends coincide, the last vertex takes
                            // the bulge of segment 0. With 4 points, an open line gets b0, b1, b2,
                            // 0 and a closed one gets b0, b1, b2, b0.
                            if (childFeatureLine.Closed || childFeatureLine.StartPoint == childFeatureLine.EndPoint)
                            {
                                if (i == clonedPoints.Count - 1)
                                {
                                    dictionary.Add(i, nCloned.GetBulge(0));
                                    continue;
                                }
                            }
                            if (i == clonedPoints.Count - 1)
                            {
                                dictionary.Add(i, 0);
                            }
                            else
                            {
                                dictionary.Add(i, nCloned.GetBulge(i));
                            }
                        }
                        nCloned.Dispose();
                        // The polyline keeps only X and Y, so the ray test below runs in plan at Z
                        // 0. The loop assumes the child's points line up index by index with the
                        // clone's.
                        Polyline nPoly = new Polyline();
                        for (int index = 0; index < childPoints.Count; index++)
                        {
                            Point3d point = childPoints[index];
                            if (childFeatureLine.Closed || childFeatureLine.StartPoint == childFeatureLine.EndPoint)
                            {
                                if (index == childPoints.Count - 1)
                                {
                                    // Bulges are read by position with ElementAt, in the order the
                                    // entries were added above.
                                    nPoly.AddVertexAt(index, new Point2d(point.X, point.Y), dictionary.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }
                            if (index == childPoints.Count - 1)
                            {
                                nPoly.AddVertexAt(index, new Point2d(point.X, point.Y), 0, 0, 0);
                            }
                            else
                            {
                                nPoly.AddVertexAt(index, new Point2d(point.X, point.Y), dictionary.Values.ElementAt(index), 0, 0);
                            }
                        }
                        // The polyline is appended and registered with the transaction first,
                        // because FeatureLine.Create needs its ObjectId. Once the feature line
                        // exists, the polyline is erased.
                        space.AppendEntity(nPoly);
                        transaction.AddNewlyCreatedDBObject(nPoly, true);
                        ObjectId nCenterLine = FeatureLine.Create("", nPoly.ObjectId);
                        nPoly.Erase();
                        // Opened for write so the temporary line can be erased after all
                        // breaklines are handled.
                        using (FeatureLine orSecondLine = (FeatureLine)nCenterLine.GetObject(OpenMode.ForWrite))
                        {
                            for (int breaklineIndex = 0; breaklineIndex < breakLines.Count; breaklineIndex++)
                            {
                                // Keys and Values are read at the same position, which keeps each
                                // point paired with its own vector.
                                var breaklineValue = breakLines.Keys.ElementAt(breaklineIndex);
                                var breaklineVector = breakLines.Values.ElementAt(breaklineIndex);

                                var polyType = Poly3dType.SimplePoly;
                                var rayPoints = new Point3dCollection();
                                // The ray is a two-vertex 3D polyline that starts at the parent
                                // point dropped to Z 0 and runs 5000 times the vector. A unit
                                // vector reaches 5000 units and a vector of length 0.6 reaches
                                // 3000, so crossings farther out are not found.
                                rayPoints.Add(new Point3d(breaklineValue.X, breaklineValue.Y, 0));
                                rayPoints.Add(new Point3d(breaklineValue.X, breaklineValue.Y, 0) + breaklineVector * 5000);
                                var ray = new Polyline3d(polyType, rayPoints, false);
                                var intersections = new Point3dCollection();
                                // OnBothOperands keeps only the points that lie on both the flat
                                // line and the ray segment.
                                orSecondLine.IntersectWith(ray, Intersect.OnBothOperands, intersections, IntPtr.Zero, IntPtr.Zero);
                                if (intersections.Count > 0)
                                {
                                    // When the ray crosses more than once, the crossing nearest
                                    // the flattened parent point wins.
                                    var closestPoint = new Point3d();
                                    var closestDistance = double.MaxValue;
                                    foreach (Point3d intersection in intersections)
                                        if ((new Point3d(breaklineValue.X, breaklineValue.Y, 0)).DistanceTo(intersection) < closestDistance)
                                        {
                                            closestPoint = intersection;
                                            closestDistance =( new Point3d(breaklineValue.X, breaklineValue.Y, 0)).DistanceTo(intersection);
                                        }
                                    using (var innerTransaction = document.TransactionManager.StartTransaction())
                                    {
                                        try
                                        {
                                            // The hit on the flat copy is projected along Z onto
                                            // the real child line, and the distance is measured
                                            // there, along the graded line.
                                            double distance = ((Curve)childFeatureLine).GetDistAtPoint(childFeatureLine.GetClosestPointTo(closestPoint, Vector3d.ZAxis, false));
                                            // Turns the distance back into a point on the child,
                                            // which carries the child's own Z.
                                            Point3d childPoint = ((Curve)childFeatureLine).GetPointAtDist(distance);
                                            // The new Z comes from the parent point and the
                                            // settings, not from childPoint's elevation.
                                            double newZ = GenerateNewZValue(breaklineValue, childPoint, featureLineSettings);
                                            childFeatureLine.InsertElevationPoint(new Point3d(childPoint.X, childPoint.Y, newZ));
                                        }
                                        catch { }
                                        innerTransaction.Commit();
                                    }
                                }
                            }
                            // The temporary flat feature line is erased only after every breakline
                            // has been tried.
                            orSecondLine.Erase();
                        }
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns a horizontal vector perpendicular to the feature line at breakLinePoint,
        /// pointing to the side chosen by breakLineSteerDirection.
        /// </summary>
        private static Vector3d CalculateWantedBreakLineDirectionVector(FeatureLine featureLine, Point3d breakLinePoint, ChildSideSelectionEnum breakLineSteerDirection)
        {
            // At the end point, the point moves back to 0.01 short of Length2D, so the derivative
            // is taken at a point along the line.
            if (breakLinePoint == featureLine.EndPoint)
            {
                breakLinePoint = featureLine.GetPointAtDist((featureLine.Length2D - .01));
            }
            // Fallback: a vertical vector of length 100. It is returned unchanged if the
            // derivative call throws.
            Vector3d direction = Vector3d.ZAxis.GetNormal() * 100;
            try
            {
                direction = featureLine.GetFirstDerivative(breakLinePoint);
            }
            catch
            {
                return direction;
            }
            direction = direction.GetNormal() * 1;
            // (a,b,c) crossed with Z gives (b,-a,0), which points to the right of travel. The unit
            // tangent (1,0,0) gives (0,-1,0). A graded tangent such as (0.6,0,0.8) gives
            // (0,-0.6,0), so the vector gets shorter as the grade gets steeper.
            direction = direction.CrossProduct(Vector3d.ZAxis);
            // Any value not tested below, Right included, keeps the right-hand vector. A rotation
            // by pi about Z negates X and Y.
            if (breakLineSteerDirection == ChildSideSelectionEnum.Left)
            {
                direction = direction.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
            }
            else if (breakLineSteerDirection == ChildSideSelectionEnum.Inwards || breakLineSteerDirection == ChildSideSelectionEnum.Outwards)
            {
                // Inwards keeps the vector when GetIfTraveseIsCCW returns true and flips it
                // otherwise. Outwards does the reverse.
                bool isCounterClockwise = GetIfTraveseIsCCW(featureLine);
                if (breakLineSteerDirection == ChildSideSelectionEnum.Inwards)
                {
                    if (!isCounterClockwise)
                    {
                        direction = direction.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                    }
                }
                else if (breakLineSteerDirection == ChildSideSelectionEnum.Outwards)
                {
                    if (isCounterClockwise)
                    {
                        direction = direction.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                    }
                }
            }
            return direction;
        }

        /// <summary>
        /// Chooses the elevation for a new child point from parentFeaturelinePoint.Z and the
        /// selected method. A method not listed in the switch leaves the result at 0.
        /// </summary>
        private static double GenerateNewZValue(Point3d parentFeaturelinePoint, Point3d breakLinePoint, ChildFeatureLineWrapper featureLineSettings)
        {
            double nZValue = 0;
            switch (featureLineSettings.SelectedMethod)
            {
                case MethodSelectionEnum.SlopeToEndOfFeaturelineElevation:
                    // Slope is a percent. With Slope 2 and Distance 10, the rise is 0.2, so a
                    // parent Z of 100 gives 100.2.
                    double slopeRise = (featureLineSettings.Slope / 100) * featureLineSettings.Distance;
                    nZValue = parentFeaturelinePoint.Z + slopeRise;
                    break;
                case MethodSelectionEnum.DistanceToRelativeElevation:
                    // The relative methods add Elevation to the parent Z. The absolute methods
                    // return Elevation as it stands.
                    nZValue = parentFeaturelinePoint.Z + featureLineSettings.Elevation;
                    break;
                case MethodSelectionEnum.DistanceToElevation:
                    nZValue = featureLineSettings.Elevation;
                    break;
                case MethodSelectionEnum.SlopeToRelativeElevation:
                    nZValue = parentFeaturelinePoint.Z + featureLineSettings.Elevation;
                    break;
                case MethodSelectionEnum.SlopeToElevation:
                    nZValue = featureLineSettings.Elevation;
                    break;
            }
            return nZValue;
        }

        /// <summary>
        /// Adds the parent feature lines to the surface found by surfaceHandle as one breakline
        /// definition, tags it with the family name, and rebuilds the surface. If CheckObjectId
        /// rejects the id, the method returns without committing or rebuilding.
        /// </summary>
        public static void AddBreaklines(GradingFamilyWrapper gradingFamilySettings, ObjectIdCollection parentFeaturelines, Handle surfaceHandle, SurfaceManagementSettingsWrapper surfaceManagementSettings)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            BreaklineSettingsWrapper breaklineSettings = gradingFamilySettings.BreaklineSettings;
            using (var trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                using (BlockTable block = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord space = trans.GetObject(block[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        ObjectId surfaceId = db.GetObjectId(false, surfaceHandle, 0);
                        if (CheckObjectId(surfaceId))
                        {
                            using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                            {
                                // Supplementary distance and weeding options whose checkbox is off
                                // are passed as 0.
                                double supplementaryDistance = 0.0;
                                double weedingDistance = 0.0;
                                double weedingAngle = 0.0;

                                if (breaklineSettings.SuppDistanceCheck)
                                    supplementaryDistance = breaklineSettings.SuppDistanceValue;

                                if (breaklineSettings.WeedingDistanceCheck)
                                    weedingDistance = breaklineSettings.WeedingDistanceValue;

                                if (breaklineSettings.WeedingAngleCheck)
                                    weedingAngle = breaklineSettings.WeedingAngleValue;

                                // Breakline types other than the three tested add nothing. The
                                // code below treats the last definition as the one just added.
                                if (breaklineSettings.SelectedBreaklineType == BreaklineTypeSelectionEnum.Standard)
                                {
                                    surface.BreaklinesDefinition.AddStandardBreaklines(
                                        parentFeaturelines,
                                        breaklineSettings.SuppMidOrdDistanceValue,
                                        supplementaryDistance,
                                        weedingDistance,
                                        weedingAngle);
                                }
                                else if (breaklineSettings.SelectedBreaklineType == BreaklineTypeSelectionEnum.Proximity)
                                {
                                    surface.BreaklinesDefinition.AddProximityBreaklines(
                                        parentFeaturelines,
                                        breaklineSettings.SuppMidOrdDistanceValue);
                                }
                                else if (breaklineSettings.SelectedBreaklineType == BreaklineTypeSelectionEnum.NonDesctructive)
                                {
                                    surface.BreaklinesDefinition.AddNonDestructiveBreaklines(
                                        parentFeaturelines,
                                        breaklineSettings.SuppMidOrdDistanceValue);
                                }
                                // The description is a fixed prefix plus the family name, and
                                // later steps match definitions by this text.
                                surface.BreaklinesDefinition[surface.BreaklinesDefinition.Count - 1].Description = ACA.STR_4062 + gradingFamilySettings.FamilyName;

                                var breaklinesDefinition = surface.BreaklinesDefinition;
                                var lastBreaklineDefinition = surface.BreaklinesDefinition[surface.BreaklinesDefinition.Count - 1];
                                // Removes earlier definitions whose description matches the new
                                // one. The Count - 1 bound keeps the new definition itself from
                                // being tested.
                                for (int i = 0; i < breaklinesDefinition.Count - 1; i++)
                                {
                                    if (breaklinesDefinition[i].Description == lastBreaklineDefinition.Description)
                                    {
                                        surface.BreaklinesDefinition.RemoveAt(i);
                                    }
                                }

                                // In LastOperation mode, the newest operation is moved ahead of
                                // the first operation that does not carry the marker text.
                                if (gradingFamilySettings.BreaklineSettings.SelectedSurfaceBuildOrder == SurfaceBuildOrderEnum.LastOperation)
                                {
                                    // Looks for the first operation whose breakline description or
                                    // boundary name lacks the marker text; the new operation is
                                    // moved there. With no match it stays -1 and the order is kept.
                                    int firstBCloneLoc = -1;
                                    for (int i = 0; i < surface.Operations.Count; i++)
                                    {
                                        var operation = surface.Operations[i];

                                        string rawText = string.Empty;
                                        if (operation.GetType() == typeof(SurfaceOperationAddBreakline))
                                        {
                                            rawText = (operation as SurfaceOperationAddBreakline).Description;
                                        }
                                        else if (operation.GetType() == typeof(SurfaceOperationAddBoundary))
                                        {
                                            rawText = (operation as SurfaceOperationAddBoundary).Name;
                                        }

                                        if (!rawText.Contains(ACA.STR_4090))
                                        {
                                            firstBCloneLoc = i;
                                            break;
                                        }
                                    }
                                    if (firstBCloneLoc >= 0)
                                    {
                                        // Adjacent swaps move the new operation to the target and
                                        // keep the order of the others.
                                        for (int j = surface.Operations.Count - 1; j > firstBCloneLoc; j--)
                                        {
                                            // With 6 operations and a target of 2, the swaps are
                                            // (5,4), (4,3) and (3,2), which leaves the last
                                            // operation at index 2.
                                            surface.Operations.SwapAt(j, j - 1);
                                        }
                                    }
                                }

                                // Rebuild runs before Commit, while the surface is still open
                                // inside the transaction.
                                surface.Rebuild();
                                trans.Commit();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs one grading family. Its parent feature line handles become ObjectIds, breaklines
        /// are added to the family's selected surface, LastRun is stamped, and the view is redrawn.
        /// </summary>
        public static void ProcessGradingFamily(GradingFamilyWrapper gradingFamilySettings, SurfaceManagementSettingsWrapper surfaceManagementSettings)
        {
            Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            Editor ed = document.Editor;
            ObjectIdCollection parentFeaturelines = new ObjectIdCollection();
            foreach (Handle parentFeaturline in gradingFamilySettings.ParentFeatureLines)
            {
                // Each handle is looked up in the active database. The collection keeps the order
                // of ParentFeatureLines.
                parentFeaturelines.Add(db.GetObjectId(false, parentFeaturline, 0));
            }
            AddBreaklines(gradingFamilySettings, parentFeaturelines, gradingFamilySettings.SelectedSurface, surfaceManagementSettings);
            // LastRun holds the current time as text: the current culture's short date, a
            // separator constant, then the long time.
            gradingFamilySettings.LastRun = DateTime.Now.ToString(
                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + ACA.STR_1884 +
                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
            // Flushing queued graphics and regenerating the view makes the rebuilt surface show
            // without further input.
            document.TransactionManager.EnableGraphicsFlush(true);
            document.TransactionManager.QueueForGraphicsFlush();
            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
            ed.Regen();
        }

        /// <summary>
        /// Finds model space entities of one class that AreHandlesEqual ties to the surface's
        /// handle. Returns true if at least one opens as an Entity, and in CreateAndUpdate mode
        /// erases the first such entity.
        /// </summary>
        private static bool DissassociateBoundaries(SurfaceManagementSettingsWrapper surfaceManagementSettings)
        {
            bool result = false;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (var trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                using (BlockTable block = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord space = trans.GetObject(block[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        ObjectId surfaceId = db.GetObjectId(false, surfaceManagementSettings.SurfaceHandle, 0);
                        if (CheckObjectId(surfaceId))
                        {
                            using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                            {
                                // The matching ids are copied into a list before the loop, so
                                // erasing an entity does not change the sequence being walked.
                                var boundaryIds = space.Cast<ObjectId>().Where(p => p.ObjectClass.Name == ACA.STR_1693).ToList();
                                foreach (ObjectId boundaryId in boundaryIds)
                                {
                                    if (AreHandlesEqual(surface.Handle, boundaryId))
                                    {
                                        using (Autodesk.AutoCAD.DatabaseServices.Entity boundary = trans.GetObject(boundaryId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Entity)
                                        {
                                            if (boundary != null)
                                            {
                                                // The result turns true as soon as any match opens
                                                // as an Entity, whatever the boundary method.
                                                result = true;
                                                // Only CreateAndUpdate erases anything, and it stops
                                                // after the first match. Other modes just report
                                                // whether a match exists.
                                                if (surfaceManagementSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                                                {
                                                    boundary.Erase();
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The transaction commits even when no surface or boundary was found.
                trans.Commit();
            }
            return result;
        }
    }
}
