/*
 * Builds a daylight line for a child feature line by projecting points of its parent-side feature
 * line out at a fixed slope until they meet a TIN surface, then saving the hits as a new feature
 * line. A clone of the source line is densified with extra points on straight and curved segments
 * and can also gain the points where the line crosses other feature lines or survey figures on the
 * parent's site. Every resulting vertex is offset sideways, tilted up or down toward the surface,
 * and cast as a ray onto the surface. At bend vertices, points precomputed by
 * ComputeDaylightGeneration are used instead. The hits are strung into a temporary 3D polyline in
 * model space, turned into a feature line, and the polyline is erased, all inside the caller's
 * transaction.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Authentication.Shared;
using TELBEZO.CIM.AutoGrader.Models;
using TELBEZO.CIM.AutoGrader.Storage;
using TELBEZO.CIM.AutoGrader.Utilities;
using TELBEZO.CIM.Shared;
using TELBEZO.Util.Controllers;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using static TELBEZO.CIM.AutoGrader.Enums;
using ACAD = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Uses the active drawing's database throughout, so the caller's transaction must be on
        /// that drawing. The surface is located through the handle in
        /// childFeatureLine.SelectedSurface, and parentFeatureLineId supplies both the site filter
        /// for split points and the winding used for the Inwards and Outwards sides.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CreateDaylightFeatureLine(Transaction transaction, ObjectId featureLineId, ChildFeatureLineWrapper childFeatureLine, ObjectId parentFeatureLineId)
        {
            // Both the block table and model space come from this database, and so does the
            // surface handle lookup further down.
            Database database = ACAD.DocumentManager.MdiActiveDocument.Database;
            // Model space is opened for write because the temporary polyline is appended to it;
            // when split points are on, it is also scanned for crossing lines.
            using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (BlockTableRecord modelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
            {
                // These settings switch on the four kinds of extra points: at bends, along
                // straight segments, along curves, and at crossings with other lines.
                DaylightFrequencySettingsWrapper frequencySettings = childFeatureLine.DaylightFrequencySettings;
                // The original stays read-only and is the reference for every station, derivative
                // and intersection. The clone only gathers inserted PI points and supplies the
                // final vertex list.
                using (FeatureLine featureLine = featureLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                using (FeatureLine featureLineCopy = featureLine.Clone() as FeatureLine)
                {
                 
                    // Maps each bend vertex to the daylight points computed for it. A vertex that
                    // has a key here skips the normal projection in the main loop.
                    Dictionary<Autodesk.AutoCAD.Geometry.Point3d, List<Autodesk.AutoCAD.Geometry.Point3d>> bendPoints =
                        new Dictionary<Autodesk.AutoCAD.Geometry.Point3d, List<Autodesk.AutoCAD.Geometry.Point3d>>();
                    // Bend points are only computed when the setting is on and the angle is
                    // positive. A zero or negative BendAngle disables them like a false flag.
                    if (frequencySettings.InsertAtBend == true && frequencySettings.BendAngle > 0)
                    {
                       
                        Autodesk.AutoCAD.Geometry.Point3dCollection piPoints = featureLine.GetPoints(FeatureLinePointType.PIPoint);
                        int pointCount = piPoints.Count;

                        // On an open line whose ends differ, the last PI point is an end rather
                        // than a bend, so it is dropped from the scan. For example, 5 PI points
                        // give pointCount 4, and indices 1 to 3 are visited.
                        if (featureLine.Closed == false && piPoints[0] != piPoints[piPoints.Count - 1])
                        {
                            pointCount--;
                        }
                        ObjectId surfaceId = database.GetObjectId(false, childFeatureLine.SelectedSurface, 0);
                        using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                        {
                            // Index 0 is always skipped. On a closed line, or one whose first and
                            // last PI points match, the last index is included.
                            for (int pointIndex = 1; pointIndex < pointCount; pointIndex++)
                            {
                                Autodesk.AutoCAD.Geometry.Point3d bendPoint = piPoints[pointIndex];
                                List<Autodesk.AutoCAD.Geometry.Point3d> bendDaylightPoints = ComputeDaylightGeneration(featureLine, piPoints, pointIndex, frequencySettings, childFeatureLine, childFeatureLine.SelectedSide, surface);
                                // An empty result is not stored, so that vertex falls back to the
                                // regular perpendicular projection later.
                                if (bendDaylightPoints.Count > 0)
                                {
                                    bendPoints.Add(bendPoint, bendDaylightPoints);
                                }
                            }
                        }
                    }
                
                   
                    // Read once before any insertion, so both density passes walk the original PI
                    // positions even as the clone gains points.
                    Autodesk.AutoCAD.Geometry.Point3dCollection copyPoints = featureLineCopy.GetPoints(FeatureLinePointType.PIPoint);
                    if (frequencySettings.InsertAlongLine == true && frequencySettings.LineDistanceValue > 0)
                    {
                        for (int segmentIndex = 0; segmentIndex < copyPoints.Count - 1; segmentIndex++)
                        {
                            Autodesk.AutoCAD.Geometry.Point3d startPoint = copyPoints[segmentIndex];
                            Autodesk.AutoCAD.Geometry.Point3d endPoint = copyPoints[segmentIndex + 1];

                            // On the last segment of a closed line or one whose ends coincide, the
                            // end is taken 0.0001 short of the full 2D length. This keeps it from
                            // sharing coordinates with the start point.
                            if (segmentIndex == copyPoints.Count - 2)
                            {
                                
                                if(featureLineCopy.Closed == true)
                                {
                                    endPoint = featureLineCopy.GetPointAtDist(featureLineCopy.Length2D - 0.0001);
                                }
                                else if (copyPoints[0] == copyPoints[copyPoints.Count - 1])
                                {
                                    endPoint = featureLineCopy.GetPointAtDist(featureLineCopy.Length2D - 0.0001);
                                }
                            }

                            Autodesk.AutoCAD.Geometry.Point2d fromPt = new Point2d(startPoint.X, startPoint.Y);
                            Autodesk.AutoCAD.Geometry.Point2d toPt = new Point2d(endPoint.X, endPoint.Y);

                            // Chord and along-line distance are both rounded to two decimals. They
                            // match only on straight segments, so this pass skips arcs and the
                            // curve pass below handles them.
                            double chordLength = System.Math.Round(fromPt.GetDistanceTo(toPt), 2);
                            double segmentLength = System.Math.Round(featureLine.GetDistAtPoint(endPoint) - featureLine.GetDistAtPoint(startPoint), 2);
                            if (chordLength == segmentLength)
                            {
                                // Points are spread evenly so that every gap is shorter than
                                // LineDistanceValue. For example, a 25-unit segment with distance
                                // 10 gives 2 points, spaced 8.33 apart, at start+8.33 and
                                // start+16.67.
                                int insertCount = (int)(chordLength / frequencySettings.LineDistanceValue);
                                double spacing = chordLength / (insertCount + 1);
                                double station = featureLine.GetDistAtPoint(startPoint) + spacing;
                                for (int insertIndex = 0; insertIndex < insertCount; insertIndex++)
                                {
                                    // Stations at or past the line's 2D length are skipped. The
                                    // station only advances inside this branch, so once it passes
                                    // the end, the remaining iterations do nothing.
                                    if (station < featureLine.Length2D)
                                    {
                                        // A failed lookup or insertion is swallowed, and the loop
                                        // moves on to the next station.
                                        try
                                        {
                                            Autodesk.AutoCAD.Geometry.Point3d newPoint = featureLine.GetPointAtDist(station);
                                            featureLineCopy.InsertPIPoint(newPoint);
                                        }
                                        catch
                                        {
                                        }
                                        station += spacing;
                                    }
                                }
                            }
                        }
                    }
                   
                    // Same spacing scheme as the straight pass, but it uses CurveDistanceValue and
                    // applies only to segments whose length differs from their chord.
                    if (frequencySettings.InsertAlongCurve == true && frequencySettings.CurveDistanceValue > 0)
                    {
                        for (int segmentIndex = 0; segmentIndex < copyPoints.Count - 1; segmentIndex++)
                        {
                            Autodesk.AutoCAD.Geometry.Point3d startPoint = copyPoints[segmentIndex];
                            Autodesk.AutoCAD.Geometry.Point3d endPoint = copyPoints[segmentIndex + 1];

                            if (segmentIndex == copyPoints.Count - 2)
                            {
                                if (featureLineCopy.Closed == true)
                                {
                                    endPoint = featureLineCopy.GetPointAtDist(featureLineCopy.Length2D - 0.0001);
                                }
                                else if (copyPoints[0] == copyPoints[copyPoints.Count - 1])
                                {
                                    endPoint = featureLineCopy.GetPointAtDist(featureLineCopy.Length2D - 0.0001);
                                }
                            }

                            Autodesk.AutoCAD.Geometry.Point2d fromPt = new Point2d(startPoint.X, startPoint.Y);
                            Autodesk.AutoCAD.Geometry.Point2d toPt = new Point2d(endPoint.X, endPoint.Y);

                            double chordLength = System.Math.Round(fromPt.GetDistanceTo(toPt), 2);
                            double curveLength = System.Math.Round(featureLine.GetDistAtPoint(endPoint) - featureLine.GetDistAtPoint(startPoint), 2);

                            if (chordLength != curveLength)
                            {
                                double startStation = featureLine.GetDistAtPoint(startPoint);

                                double curveDistance = frequencySettings.CurveDistanceValue;

                                // Spacing uses the arc length, not the chord. For example, a
                                // 31.42-unit arc with distance 10 gives 3 points, 7.855 apart
                                // along the arc.
                                int insertCount = (int)(curveLength / curveDistance);
                                double spacing = curveLength / (insertCount + 1);
                                double station = startStation + spacing;
                                for (int insertIndex = 0; insertIndex < insertCount; insertIndex++)
                                {
                                    if (station < featureLine.Length2D)
                                    {
                                        try
                                        {
                                            Autodesk.AutoCAD.Geometry.Point3d newPoint = featureLine.GetPointAtDist(station);
                                            featureLineCopy.InsertPIPoint(newPoint);
                                        }
                                        catch
                                        {
                                        }
                                        station += spacing;
                                    }
                                }
                            }
                        }
                    }                   
                    
                    // The same surface is reopened here. It is the one both
                    // ComputeDaylightGeneration and the projection below intersect with.
                    ObjectId gradingSurfaceId = database.GetObjectId(false, childFeatureLine.SelectedSurface, 0);
                    using (TinSurface gradingSurface = gradingSurfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                    {
                        // Collects the final daylight points in vertex order. Their order becomes
                        // the vertex order of the new line.
                        Point3dCollection targetPoints = new Point3dCollection();
                       
                        // AllPoints of the clone includes every PI point inserted by the two
                        // density passes.
                        Point3dCollection vertexPoints = featureLineCopy.GetPoints(FeatureLinePointType.AllPoints);
                        
                        if (childFeatureLine.DaylightFrequencySettings.InsertAtSplit == true)
                        {
                            // Only the parent's site id is needed. Other lines on different sites
                            // are ignored when looking for crossings.
                            ObjectId parentSiteId;
                            using (FeatureLine parentFeatureLine = parentFeatureLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                parentSiteId = parentFeatureLine.SiteId;
                            }
                          
                            RXClass rxFLineClass = RXObject.GetClass(typeof(FeatureLine));
                            RXClass rxSurFigClass = RXObject.GetClass(typeof(SurveyFigure));
                            // Candidates are feature lines and survey figures drawn in model
                            // space. Other entity types never contribute split points.
                            List<ObjectId> modelFeatLines = modelSpace.Cast<ObjectId>().Where(id => id.ObjectClass == rxFLineClass || id.ObjectClass == rxSurFigClass).ToList();
                            List<Autodesk.AutoCAD.Geometry.Point3d> intPoints = new List<Autodesk.AutoCAD.Geometry.Point3d>();
                            foreach (ObjectId modFLineId in modelFeatLines)
                            {
                                // Skips the source line itself and the parent, so their own
                                // vertices are not counted as crossings.
                                if (modFLineId != featureLine.ObjectId && modFLineId != parentFeatureLineId)
                                {
                                    if (modFLineId.ObjectClass == rxFLineClass) {
                                        using (FeatureLine modFLine = modFLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                                        {
                                            if (modFLine.SiteId != parentSiteId)
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                    if (modFLineId.ObjectClass == rxSurFigClass) {
                                        using (SurveyFigure surveyFigure = modFLineId.GetObject(OpenMode.ForRead) as SurveyFigure)
                                        {
                                            if (surveyFigure.SiteId != parentSiteId)
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                        
                                    // Intersect.OnBothOperands keeps only points lying on both
                                    // curves, not on their extensions. The crossings are measured
                                    // against the original line, not the clone.
                                    Autodesk.AutoCAD.DatabaseServices.Entity modFLineEntity = transaction.GetObject(modFLineId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;   
                                    Point3dCollection modFLinePts = new Point3dCollection();                                        
                                    featureLine.IntersectWith(modFLineEntity, Intersect.OnBothOperands, modFLinePts, IntPtr.Zero, IntPtr.Zero);                                        
                                    foreach (Autodesk.AutoCAD.Geometry.Point3d modFLinePoint in modFLinePts)
                                    {
                                        intPoints.Add(modFLinePoint);
                                    }

                                }
                            }
                           
                            Point3DComparer pointComparer = new Point3DComparer();
                            // Several candidate lines can cross at the same place, so repeated
                            // points are merged with Point3DComparer before use.
                            intPoints = intPoints.Distinct(pointComparer).ToList();
                            
                            Point3dCollection linePts = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                            List<Autodesk.AutoCAD.Geometry.Point3d> linePoints = new List<Autodesk.AutoCAD.Geometry.Point3d>();
                            foreach (Autodesk.AutoCAD.Geometry.Point3d linePt in linePts)
                            {
                                linePoints.Add(linePt);
                            }
                            // Crossings that land on the line's own points are removed, since
                            // those vertices are already in the list.
                            intPoints = intPoints.Except(linePoints, pointComparer).ToList();
                            foreach (Autodesk.AutoCAD.Geometry.Point3d intPt in intPoints)
                            {
                                // This check uses exact coordinate equality, so it only blocks
                                // points identical to an existing clone vertex.
                                if (!vertexPoints.Contains(intPt))
                                {
                                    vertexPoints.Add(intPt);
                                }
                            }
                            
                            // Each vertex is keyed to its station on the original line; a repeated
                            // point keeps its first station.
                            Dictionary<Autodesk.AutoCAD.Geometry.Point3d, double> pointsDictionary = new Dictionary<Autodesk.AutoCAD.Geometry.Point3d, double>();
                            foreach (Autodesk.AutoCAD.Geometry.Point3d vertexPoint in vertexPoints)
                            {
                                double stationValue = featureLine.GetDistAtPoint(vertexPoint);
                                if (!pointsDictionary.Keys.Contains(vertexPoint))
                                {
                                    pointsDictionary.Add(vertexPoint, stationValue);
                                }
                            }
                            // Sorting by station puts crossing points between the neighbouring
                            // vertices in line order. Without this, they would sit at the end of
                            // the list and the daylight polyline would jump back along the line.
                            pointsDictionary = pointsDictionary.OrderBy(entry => entry.Value).ToDictionary(entry => entry.Key, entry => entry.Value);
                            vertexPoints.Clear();
                            for (int pointIndex = 0; pointIndex < pointsDictionary.Count; pointIndex++)
                            {
                                Autodesk.AutoCAD.Geometry.Point3d sortedPoint = pointsDictionary.Keys.ElementAt(pointIndex);
                                vertexPoints.Add(sortedPoint);
                            }
                            
                        }

                       

                        // With inward true, the offset is the tangent crossed with Z, which is the
                        // right-hand side of the line's direction. With inward false, it is turned
                        // to the left-hand side.
                        bool inward = false;
                        if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Both)
                        {
                            // Both uses the right-hand side, the same as an inward result.
                            inward = true;
                        }
                        else if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Left)
                        {
                            inward = false;
                        }
                        else
                        {
                            // Any side other than Both or Left ends up here. Only Inwards and
                            // Outwards can set inward; any other value leaves it false.
                            bool clockwise = false;
                            using (FeatureLine parent = parentFeatureLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                clockwise = IsClockwise(parent);
                            }
                            if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Inwards)
                            {
                                // Walking a clockwise loop keeps its inside on the right. So
                                // Inwards keeps the right-hand side when the parent winds
                                // clockwise and flips to the left otherwise.
                                if (clockwise)
                                {
                                    inward = true;
                                }
                            }
                            else if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Outwards)
                            {
                                // For Outwards, the outside of a counter-clockwise loop is on the
                                // right, so the right-hand side is kept only when the parent is
                                // not clockwise.
                                if (!clockwise)
                                {
                                    inward = true;
                                }
                            }
                        }
                        foreach (Autodesk.AutoCAD.Geometry.Point3d point in vertexPoints)
                        {
                            Vector3d offsetVector;
                            Autodesk.AutoCAD.Geometry.Point3d targetPoint;
                            // All three conditions must hold; bendPoints is only filled when the
                            // first two are true.
                            if (frequencySettings.InsertAtBend == true && frequencySettings.BendAngle > 0 && bendPoints.Keys.Contains(point))
                            {
                                // Finds the key that equals this vertex by position and copies its
                                // precomputed points, skipping any already collected.
                                for (int bendIndex = 0; bendIndex < bendPoints.Count; bendIndex++)
                                {
                                    if (bendPoints.Keys.ElementAt(bendIndex) == point)
                                    {
                                        foreach (Autodesk.AutoCAD.Geometry.Point3d bendTargetPoint in bendPoints.Values.ElementAt(bendIndex))
                                        {
                                            if (!targetPoints.Contains(bendTargetPoint))
                                            {
                                                targetPoints.Add(bendTargetPoint);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The last vertex of an open line reads its direction at a point
                                // 0.001 short of the end, unless the start and end meet within
                                // global tolerance.
                                if (point == vertexPoints[vertexPoints.Count - 1] && featureLine.Closed == false)
                                {
                                    if (!featureLine.StartPoint.IsEqualTo(featureLine.EndPoint, Tolerance.Global))
                                    {
                                        Autodesk.AutoCAD.Geometry.Point3d extendPt = featureLine.GetPointAtDist(featureLine.Length2D - 0.001);
                                        offsetVector = featureLine.GetFirstDerivative(extendPt);
                                        offsetVector = offsetVector.GetNormal() * 1;
                                        offsetVector = offsetVector.CrossProduct(Vector3d.ZAxis);
                                    }
                                    else
                                    {
                                        offsetVector = featureLine.GetFirstDerivative(point);
                                        offsetVector = offsetVector.GetNormal() * 1;
                                        offsetVector = offsetVector.CrossProduct(Vector3d.ZAxis);
                                    }
                                }
                                else
                                {
                                    offsetVector = featureLine.GetFirstDerivative(point);
                                    offsetVector = offsetVector.GetNormal() * 1;
                                    // Normalizing and then crossing with Z turns the tangent
                                    // sideways. For example, a tangent (1,0,0) gives (0,-1,0), the
                                    // right-hand side.
                                    offsetVector = offsetVector.CrossProduct(Vector3d.ZAxis);
                                }
                                if (!inward)
                                {
                                    // A half turn about Z reverses the horizontal direction. For
                                    // example, (0,-1,0) becomes (0,1,0), the left-hand side.
                                    offsetVector = offsetVector.TransformBy(Autodesk.AutoCAD.Geometry.Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Autodesk.AutoCAD.Geometry.Point3d.Origin));
                                }
                                // The offset point sits one step out from the vertex, at the
                                // vertex's own elevation.
                                targetPoint = point.Add(offsetVector);
                               
                                double surfaceElevation = double.NaN;
                                try
                                {
                                    surfaceElevation = gradingSurface.FindElevationAtXY(point.X, point.Y);
                                }
                                catch
                                {
                                    // If the surface has no elevation under a vertex, that vertex
                                    // is skipped and leaves no point, like a failed intersection.
                                    continue;
                                }
                                // Slope is a percentage and its sign is ignored. For example, -50
                                // or 50 gives 0.5 units of rise or fall per unit of offset.
                                double slope = Math.Abs(childFeatureLine.Slope) / 100;
                                Autodesk.AutoCAD.Geometry.Point3d targetPointOnOffset;
                                // When the surface under the vertex is lower, the ray tilts down
                                // toward it; otherwise it tilts up. Either way, it heads toward
                                // the surface.
                                if (surfaceElevation < point.Z)
                                {
                                    targetPointOnOffset = new Autodesk.AutoCAD.Geometry.Point3d(targetPoint.X, targetPoint.Y, targetPoint.Z - slope);
                                }
                                else
                                {
                                    targetPointOnOffset = new Autodesk.AutoCAD.Geometry.Point3d(targetPoint.X, targetPoint.Y, targetPoint.Z + slope);
                                }
                                // The ray starts at the vertex and points through the tilted
                                // offset point. The direction vector is scaled by 5000 before the
                                // surface is asked for the intersection.
                                Vector3d targetToTarget = point.GetVectorTo(targetPointOnOffset);                              
                                targetToTarget *= 5000;                               
                                Autodesk.AutoCAD.Geometry.Point3d target3d;
                                try
                                {
                                    target3d = gradingSurface.GetIntersectionPoint(point, targetToTarget);
                                }
                                catch
                                {
                                    // Origin serves as the no-hit marker when the surface reports
                                    // no intersection.
                                    target3d = Autodesk.AutoCAD.Geometry.Point3d.Origin;
                                }
                                
                                // Only real hits continue. An intersection lying exactly at the
                                // origin would be dropped along with the misses.
                                if (target3d != Autodesk.AutoCAD.Geometry.Point3d.Origin)
                                {
                                    
                                    try
                                    {
                                        // A hit is kept only if its Z matches the surface
                                        // elevation at its XY to four decimals. Otherwise the
                                        // vertex leaves no daylight point.
                                        if (Math.Round(target3d.Z, 4) == Math.Round(gradingSurface.FindElevationAtXY(target3d.X, target3d.Y), 4))
                                        { 
                                            targetPoints.Add(target3d);
                                        }
                                    }
                                    catch
                                    {
                                        
                                    }
                                }
                            }
                        }
                        bool closed = false;
                        // The new line is closed when the source is closed or its start and end
                        // coincide, matching the closed-line handling of the density passes.
                        if (featureLine.Closed == true || featureLine.StartPoint == featureLine.EndPoint)
                        {
                            closed = true;
                        }
                        // The daylight points are joined with straight segments in the order they
                        // were collected.
                        Polyline3d polyline3d = new Polyline3d(Poly3dType.SimplePoly, targetPoints, closed);
                        modelSpace.AppendEntity(polyline3d);
                        // The polyline must be in the database and registered with the transaction
                        // before a feature line can be created from its ObjectId.
                        transaction.AddNewlyCreatedDBObject(polyline3d, true);                       
                        // The feature line is created from the polyline with an empty first
                        // argument.
                        FeatureLine.Create("", polyline3d.ObjectId);                       
                        // The polyline only serves as the source for the feature line and is
                        // erased in the same transaction.
                        polyline3d.Erase();
                        return;
                    }
                }
            }
        }
    }
}
