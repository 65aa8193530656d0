/*
 * Builds a daylight feature line beside an anchor feature line by casting each vertex sideways, at
 * a set grade, until the ray meets a TIN surface. A clone of the anchor first gets extra PI points
 * at set spacings along its straight and curved segments. Its vertices, optionally joined by
 * points where sibling lines of the same site cross the anchor, are sorted along the anchor and
 * projected one by one. Vertices that have bend points from FindDaylightPointsOnBend use those
 * points in place of a ray. The hits form a 3D polyline, which becomes a feature line and is then
 * erased, all inside the caller's transaction.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil;
using TELBEZO.Wpf.Shared;
using TELBEZO.CIM.AutoGrader.Enums;


#pragma warning disable IDE0130 // Namespace does not match folder structure

namespace TELBEZO.CIM.AutoGrader {
    internal partial class AutoGrader : ProgressReporter{
        /// <summary>
        /// The projected points go on the side chosen on childLineWrapper and meet the surface
        /// stored there; parentLineId supplies the site used for split points and the centroid test
        /// used for the Inwards and Outwards choices.
        /// </summary>
        private static void CreateParallelSlopeToSurfaceLine(
        Transaction transaction,
        ObjectId anchorLineId,
        ChildFeatureLineWrapper childLineWrapper, ObjectId parentLineId)
        {
            // Model space and the surface are resolved through the active document's database, so
            // the transaction passed in is expected to belong to that same database.
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

            // Open FeatureLine and new daylight line for editing.
            // We use this to modify each daylight feature line and its vertices.

            using (BlockTable blockTable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                // Model space is opened for write because the daylight polyline is appended to it
                // at the end; it is also scanned for sibling entities when split points are on.
                using (BlockTableRecord btr = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {
                    // Pull our 'Daylight Frequency' settings object from our ChildFeatureLineWrapper into a temp variable, xRateSettings

                    var xRateSettings = childLineWrapper.DaylightFrequencySettings;

                    // The anchor is opened through ObjectId.GetObject rather than the passed
                    // transaction; it stays read-only and is the reference for every distance,
                    // tangent and intersection below.
                    using (var anchorLine = anchorLineId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                    {
                        // The clone is never appended to the database; it is only a working copy
                        // whose vertices, with the inserted PI points, feed the projection loop.
                        using (var flCloned = anchorLine.Clone() as Autodesk.Civil.DatabaseServices.FeatureLine)
                        {
                            // Create empty Dictionary where the Key is every Point3d from GetPoints(), and the Value is a collection of
                            // half-way points created at vertices where the angle between vertices exceeds our set angle.

                            Dictionary<Point3d, List<Point3d>> pointsDict = new Dictionary<Point3d, List<Point3d>>();

                            // Bend points are gathered only when the bend option is on and the
                            // angle is positive; with either off, pointsDict stays empty and every
                            // vertex is projected normally.
                            if (xRateSettings.InsertAtBend && xRateSettings.BendAngle > 0)
                            {
                                // Create temporary array which holds all entity vertices from index
                                // 0 to the second-to-last index (if closed), or index n - 1 (if not closed)

                                var tempArr = anchorLine.GetPoints(FeatureLinePointType.AllPoints);
                                // tempArrCount sets the upper bound of the vertex loop below,
                                // which starts at 1, so the first vertex is never tested as a
                                // bend.
                                int tempArrCount = tempArr.Count;

                                // For an open line whose ends differ, the count drops by one so
                                // the last vertex, a true endpoint, is also left out; on a closed
                                // or self-meeting line the last index is tested as well.
                                if (!anchorLine.Closed && tempArr[0] != tempArr[tempArr.Count - 1])
                                {
                                    tempArrCount = tempArrCount - 1;
                                }
                                // The surface ObjectId is looked up from the handle stored on the
                                // wrapper, with createIfNotFound set to false.
                                var tempSurfaceID = db.GetObjectId(false, childLineWrapper.SelectedSurface, 0);

                                // Iterate every vertex in temporary array of length tempArrCount

                                using (var tempSurface = tempSurfaceID.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface)
                                {
                                    // Example: an open 5-vertex line gives tempArrCount 4, so n
                                    // runs 1, 2, 3 and tests only the interior vertices.
                                    for (int n = 1; n < tempArrCount; n++)
                                    {
                                        var currentPoint = tempArr[n];

                                        // Populate pointsDict with temporary list of half-point(s) for each vertex that exceeds our set angle

                                        var halfPoints = FindDaylightPointsOnBend(anchorLine, tempArr, n, xRateSettings, childLineWrapper, childLineWrapper.SelectedSide, tempSurface);

                                        // Only vertices that produced at least one bend point get
                                        // a dictionary entry, so key presence later means "use
                                        // bend points here".
                                        if (halfPoints.Count > 0)
                                        {
                                            // Dictionary.Add throws on a repeated key, so two
                                            // interior vertices with identical coordinates would
                                            // stop the method here; because index 0 is skipped, a
                                            // last vertex equal to the first does not collide.
                                            pointsDict.Add(currentPoint, halfPoints);
                                        }
                                    }
                                }
                            }

                            // This snapshot is taken before any PI points are inserted, so both
                            // spacing passes walk the original vertices even though the clone
                            // gains new points while they run.
                            Point3dCollection flClonedPoints = flCloned.GetPoints(FeatureLinePointType.AllPoints);

                            // The along-line pass runs only when enabled with a positive spacing;
                            // a zero spacing would otherwise divide by zero below.
                            if (xRateSettings.InsertAlongLine && xRateSettings.LineDistanceValue > 0)
                            {
                                for (int n = 0; n < (flClonedPoints.Count - 1); n++)
                                {
                                    Point3d startPoint = flClonedPoints[n];
                                    Point3d endPoint = flClonedPoints[n + 1];

                                    // On the last segment of a closed or self-meeting line, the
                                    // end is pulled back 0.0001 from the full length so station
                                    // lookups work on a point just short of the seam and not on
                                    // the start.
                                    if (n == flClonedPoints.Count - 2)  // allows for shorter insert daylight (by half frequency) for 3d lines that are closed
                                    {
                                        // A flagged closed line and an open line whose first and
                                        // last vertex coincide are handled the same way here.
                                        if (flCloned.Closed)
                                        {
                                            endPoint = flCloned.GetPointAtDist(flCloned.GetDistanceAtParameter(flCloned.EndParam) - .0001);
                                        }
                                        else if (flClonedPoints[0] == flClonedPoints[flClonedPoints.Count - 1])
                                        {
                                            endPoint = flCloned.GetPointAtDist(flCloned.GetDistanceAtParameter(flCloned.EndParam) - .0001);
                                        }
                                    }

                                    Point2d p2dStartPoint = new Point2d(startPoint.X, startPoint.Y);
                                    Point2d p2dEndPoint = new Point2d(endPoint.X, endPoint.Y);

                                    // A segment counts as straight when its chord length and its
                                    // length measured along the anchor agree to two decimals; arcs
                                    // have an along-line length longer than their chord and so
                                    // fail this test.
                                    var segmentDistance = Math.Round(startPoint.DistanceTo(endPoint), 2);
                                    var distanceBetweenDaylights = Math.Round(anchorLine.GetDistAtPoint(endPoint) - anchorLine.GetDistAtPoint(startPoint), 2);

                                    if (segmentDistance == distanceBetweenDaylights)
                                    {
                                        // Example: a 25.00 straight segment with spacing 10 gives
                                        // 2 points, 25 / 3 = 8.33 apart, at start + 8.33 and start
                                        // + 16.67; a segment shorter than the spacing gives 0 and
                                        // gets nothing.
                                        int daylightPoints = (int)(segmentDistance / xRateSettings.LineDistanceValue);
                                        double increaseDist = (segmentDistance / (daylightPoints + 1));
                                        // Insert positions are measured as distances along the
                                        // anchor and converted to points on the anchor, and those
                                        // points are then inserted into the clone.
                                        double insertPointDist = anchorLine.GetDistAtPoint(startPoint) + increaseDist;

                                        for (int i = 0; i < daylightPoints; i++)
                                        {
                                            // Positions at or past the anchor's end are skipped so
                                            // GetPointAtDist is never asked for a point off the
                                            // line.
                                            if (insertPointDist < anchorLine.GetDistanceAtParameter(anchorLine.EndParam))
                                            {
                                                // If a single insert fails, that point is dropped
                                                // and the loop carries on with the next position.
                                                try
                                                {
                                                    Point3d insertPoint = anchorLine.GetPointAtDist(insertPointDist);
                                                    flCloned.InsertPIPoint(insertPoint);
                                                }
                                                catch
                                                {
                                                }
                                                // The step sits inside the range check, so once a
                                                // position passes the end, the remaining iterations
                                                // do nothing.
                                                insertPointDist += increaseDist;
                                            }
                                        }
                                    }
                                }
                            }
                            // This pass covers only segments that fail the straight test, so a
                            // segment is densified by the line spacing or by the curve spacing,
                            // never by both.
                            if (xRateSettings.InsertAlongCurve && xRateSettings.CurveDistanceValue > 0)
                            {
                                #region InsertAlongCurve
                                for (int n = 0; n < (flClonedPoints.Count - 1); n++)
                                {
                                    Point3d startPoint = flClonedPoints[n];
                                    Point3d endPoint = flClonedPoints[n + 1];

                                    // The same last-segment pullback as in the along-line pass
                                    // keeps station lookups off the seam of closed lines.
                                    if (n == flClonedPoints.Count - 2)  // allows for shorter insert daylight (by half frequency) for 3d lines that are closed
                                    {
                                        if (flCloned.Closed)
                                        {
                                            endPoint = flCloned.GetPointAtDist(flCloned.GetDistanceAtParameter(flCloned.EndParam) - .0001);
                                        }
                                        else if (flClonedPoints[0] == flClonedPoints[flClonedPoints.Count - 1])
                                        {
                                            endPoint = flCloned.GetPointAtDist(flCloned.GetDistanceAtParameter(flCloned.EndParam) - .0001);
                                        }
                                    }

                                    Point2d p2dStartPoint = new Point2d(startPoint.X, startPoint.Y);
                                    Point2d p2dEndPoint = new Point2d(endPoint.X, endPoint.Y);

                                    var segmentDistance = Math.Round(startPoint.DistanceTo(endPoint), 2);
                                    var distanceBetweenDaylights = Math.Round(anchorLine.GetDistAtPoint(endPoint) - anchorLine.GetDistAtPoint(startPoint), 2);
                                    // Only segments whose along-line length differs from the
                                    // chord, meaning arcs, are densified here.
                                    if (segmentDistance != distanceBetweenDaylights)
                                    {
                                        var startPointDist = anchorLine.GetDistAtPoint(startPoint);
                                        var endPointDist = anchorLine.GetDistAtPoint(endPoint);
                                        var curveDist = xRateSettings.CurveDistanceValue;
    
                                        // Curve spacing uses the arc length, not the chord.
                                        // Example: arc length 31.42 with curve spacing 10 gives 3
                                        // points spaced 31.42 / 4 = 7.855 along the arc.
                                        int daylightPoints = (int)(distanceBetweenDaylights / curveDist);
                                        double increaseDist = (distanceBetweenDaylights / (daylightPoints + 1));
                                        double insertPointDist = startPointDist + increaseDist;

                                        for (int i = 0; i < daylightPoints; i++)
                                        {
                                            // As on straights, out-of-range positions are skipped,
                                            // failed inserts are ignored and the distance still
                                            // advances.
                                            if (insertPointDist < anchorLine.GetDistanceAtParameter(anchorLine.EndParam))
                                            {
                                                try
                                                {
                                                    Point3d insertPoint = anchorLine.GetPointAtDist(insertPointDist);
                                                    flCloned.InsertPIPoint(insertPoint);
                                                }
                                                catch
                                                {
                                                }
                                                insertPointDist += increaseDist;
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }

                            // The surface is resolved again from the same handle, this time for
                            // the projection loop.
                            ObjectId tempSurfaceId = db.GetObjectId(false, childLineWrapper.SelectedSurface, 0);

                            using (var tempSurface = tempSurfaceId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface)
                            {
                                // flClonedPtsToBeChecked collects the daylight vertices in the
                                // order they are produced, and that order becomes the polyline's
                                // vertex order.
                                Point3dCollection flClonedPtsToBeChecked = new Point3dCollection();
                                // All points of the clone are projected. Without a split check,
                                // these stay in the order the clone returns them.
                                Point3dCollection ptsColOfBeingChecked = flCloned.GetPoints(FeatureLinePointType.AllPoints);

                                #region InsertAtSplit

                                // With split points on, points where other lines on the same site
                                // cross the anchor are added to the set to project, and the whole
                                // set is re-sorted by station.
                                if (childLineWrapper.DaylightFrequencySettings.InsertAtSplit)
                                {
                                    ObjectId fLineSiteID;

                                    // The parent line's site decides which sibling feature lines
                                    // and survey figures count as neighbours.
                                    using (FeatureLine fLineSite = parentLineId.GetObject(OpenMode.ForRead)
                                             as FeatureLine)
                                    {
                                        fLineSiteID = fLineSite.SiteId;
                                    }

                                    var xFeatureLineClass = RXObject.GetClass((typeof(Autodesk.Civil.DatabaseServices.FeatureLine)));
                                    var xSurveyFigClass = RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.SurveyFigure));
                                    // Candidates are every model space entity whose runtime class
                                    // is exactly FeatureLine or SurveyFigure.
                                    var poAllSiblings = btr.Cast<ObjectId>().Where(id => id.ObjectClass.Equals(xSurveyFigClass) || id.ObjectClass.Equals(xFeatureLineClass)).ToList();
                                    var poPOIs = new List<Point3d>();

                                    foreach (ObjectId poGetSiblingSites in poAllSiblings)
                                    {
                                        // The anchor and the parent themselves are excluded so
                                        // they do not add their own vertices as crossings.
                                        if (poGetSiblingSites == anchorLine.ObjectId || poGetSiblingSites == parentLineId) continue;

                                        Autodesk.AutoCAD.DatabaseServices.Entity siblingEntity;

                                        // Feature lines and survey figures on another site are
                                        // skipped; entities of both classes must share the
                                        // parent's site.
                                        if (poGetSiblingSites.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)))
                                        {
                                            using (FeatureLine xSiblingFLine = poGetSiblingSites.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                if (xSiblingFLine.SiteId != fLineSiteID)
                                                {
                                                    continue;
                                                }
                                            }
                                        }

                                        if (poGetSiblingSites.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.SurveyFigure)))
                                        {
                                            using (Autodesk.Civil.DatabaseServices.SurveyFigure xSiblingSurFigure = poGetSiblingSites.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.SurveyFigure)
                                            {
                                                if (xSiblingSurFigure.SiteId != fLineSiteID)
                                                {
                                                    continue;
                                                }
                                            }
                                        }

                                        // Siblings that pass the site test are opened through the
                                        // transaction for the intersection test.
                                        siblingEntity = transaction.GetObject(poGetSiblingSites, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;

                                        var ptsColCompleteCrossSection = new Point3dCollection();

                                        // OnBothOperands keeps only crossings that lie on both the
                                        // anchor and the sibling, not on their extensions.
                                        anchorLine.IntersectWith(siblingEntity, Intersect.OnBothOperands, ptsColCompleteCrossSection, IntPtr.Zero, IntPtr.Zero);

                                        foreach (Point3d p3dPOIs in ptsColCompleteCrossSection)
                                        {
                                            poPOIs.Add(p3dPOIs);
                                        }
                                    }

                                    // Crossings found on several siblings are merged into one
                                    // point by the comparer passed to Distinct.
                                    var poCompletePOIsWithMaxBuffer =
                                        poPOIs.Distinct(new Point3DComparer()).ToList();

                                    // The anchor's elevation points are gathered so that crossings
                                    // landing on them can be removed in the next step.
                                    Point3dCollection poAnchorLinePOIs = anchorLine.GetPoints(FeatureLinePointType.ElevationPoint);
                                    List<Point3d> poAnchorLinePOIList = new List<Point3d>();

                                    foreach (Point3d p3dleBasPOIs in poAnchorLinePOIs)
                                    {
                                        poAnchorLinePOIList.Add(p3dleBasPOIs);
                                    }

                                    // Crossings that the comparer matches to one of the anchor's
                                    // elevation points are dropped.
                                    poCompletePOIsWithMaxBuffer =
                                        poCompletePOIsWithMaxBuffer.Except(poAnchorLinePOIList, new Point3DComparer()).ToList();

                                    foreach (Point3d p3dleBasPOIs in poCompletePOIsWithMaxBuffer)
                                    {
                                        // Point3dCollection.Contains uses exact equality, so only
                                        // crossings not already present as clone vertices are
                                        // added.
                                        if (!ptsColOfBeingChecked.Contains(p3dleBasPOIs))
                                        {
                                            ptsColOfBeingChecked.Add(p3dleBasPOIs);
                                        }
                                    }

                                    // Sort the points to be checked by their distance along the anchor line

                                    Dictionary<Point3d, double> poiDistances = new Dictionary<Point3d, double>();

                                    foreach (Point3d poi in ptsColOfBeingChecked)
                                    {
                                        // Each point's station is its distance along the anchor,
                                        // and this is the sort key.
                                        double poiDistance = anchorLine.GetDistAtPoint(poi);

                                        // A point repeated in the collection keeps only its first
                                        // station entry.
                                        if (!poiDistances.Keys.Contains(poi))
                                        {
                                            poiDistances.Add(poi, poiDistance);
                                        }
                                    }

                                    // The dictionary is rebuilt in ascending station order and
                                    // then read back by position, which gives the projection loop
                                    // a start-to-end order.
                                    poiDistances = poiDistances.OrderBy(p => p.Value).ToDictionary(p => p.Key, p => p.Value);

                                    // The collection is emptied and refilled from the sorted keys,
                                    // so duplicates removed by the dictionary do not come back.
                                    ptsColOfBeingChecked.Clear();

                                    for (int n = 0; n < poiDistances.Count; n++)
                                    {
                                        ptsColOfBeingChecked.Add(poiDistances.Keys.ElementAt(n));
                                    }
                                }
                                #endregion

                                // Determine whether we are using inside or outside direction

                                bool isOutsideDirection = false;

                                // Right and Left map directly to the two sides of the line's
                                // direction of travel: Right keeps the perpendicular from the
                                // cross product, Left flips it.
                                if (childLineWrapper.SelectedSide == ChildSideSelectionEnum.Right)
                                {
                                    isOutsideDirection = true;
                                }
                                else if (childLineWrapper.SelectedSide == ChildSideSelectionEnum.Left)
                                {
                                    isOutsideDirection = false;
                                }
                                else
                                {
                                    var isInside = false;

                                    // Inwards and Outwards depend on DetermineCentroidSide run on
                                    // the parent, which is opened for write for this call.
                                    using (var fLineSite = parentLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                    {
                                        isInside = DetermineCentroidSide(fLineSite);
                                    }

                                    // Inwards uses the unflipped side when DetermineCentroidSide
                                    // returns true; Outwards uses it when it returns false; any
                                    // other result leaves the side flipped.
                                    if (childLineWrapper.SelectedSide == ChildSideSelectionEnum.Inwards)
                                    {
                                        if (isInside)
                                        {
                                            isOutsideDirection = true;
                                        }
                                    }
                                    else if (childLineWrapper.SelectedSide == ChildSideSelectionEnum.Outwards)
                                    {
                                        if (!isInside)
                                        {
                                            isOutsideDirection = true;
                                        }
                                    }
                                }

                                // this foreach loop iterates through pointsforcheck add half points if necessary on currentpoint
                                // this could have problems for shallow grade daylights

                                foreach (Point3d pointsForCheck in ptsColOfBeingChecked)
                                {
                                    // Vertices with stored bend points contribute those points,
                                    // each added once, instead of a projected ray; without the
                                    // bend option this branch is never taken.
                                    if (xRateSettings.InsertAtBend == true && xRateSettings.BendAngle > 0 && pointsDict.Keys.Contains(pointsForCheck) == true)
                                    {
                                        // The matching key is found by exact coordinate
                                        // comparison, so only a clone vertex identical to an
                                        // anchor vertex picks up bend points.
                                        for (int i = 0; i < pointsDict.Count; i++)
                                        {
                                            if (pointsDict.Keys.ElementAt(i) == pointsForCheck)
                                            {
                                                foreach (Point3d pointAtDictValue in pointsDict.Values.ElementAt(i))
                                                {
                                                    if (!flClonedPtsToBeChecked.Contains(pointAtDictValue))
                                                    {
                                                        flClonedPtsToBeChecked.Add(pointAtDictValue);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Begin Code for determining direction of daylight

                                        Vector3d vec2;

                                        // Transforms perpendicular vector to calculate outside direction

                                        if (pointsForCheck == ptsColOfBeingChecked[ptsColOfBeingChecked.Count - 1] && !anchorLine.Closed)
                                        {
                                            // For an open line whose last sorted point is its end,
                                            // the tangent is sampled 0.001 short of the end rather
                                            // than at the endpoint itself.
                                            if (!anchorLine.StartPoint.IsEqualTo(anchorLine.EndPoint, Tolerance.Global))
                                            {
                                                // If line is closed, check is skipped

                                                var pointNearEnd = anchorLine.GetPointAtDist(anchorLine.GetDistanceAtParameter(anchorLine.EndParam) - .001);
                                                // The tangent is normalized and crossed with the Z
                                                // axis, which gives a perpendicular with zero Z
                                                // pointing to the right of travel. Example: tangent
                                                // (1,0,0) gives (0,-1,0).
                                                vec2 = anchorLine.GetFirstDerivative(pointNearEnd);
                                                vec2 = vec2.GetNormal() * 1;
                                                vec2 = vec2.CrossProduct(Vector3d.ZAxis);
                                            }
                                            else
                                            {
                                                // When start and end coincide, the tangent is taken
                                                // at the point itself, as for interior points.
                                                vec2 = anchorLine.GetFirstDerivative(pointsForCheck);
                                                vec2 = vec2.GetNormal() * 1;
                                                vec2 = vec2.CrossProduct(Vector3d.ZAxis);
                                            }
                                        }
                                        else
                                        {
                                            vec2 = anchorLine.GetFirstDerivative(pointsForCheck);
                                            vec2 = vec2.GetNormal() * 1;
                                            vec2 = vec2.CrossProduct(Vector3d.ZAxis);
                                        }

                                        // separate variable for insert half daylight at bends that reverses inside direction

                                        if (!isOutsideDirection)
                                        {
                                            // Rotating by pi about Z reverses the perpendicular,
                                            // so the ray goes to the left of travel.
                                            vec2 = vec2.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                        }

                                        // The offset point sits one perpendicular vector away from
                                        // the vertex at the same elevation, and the grade is
                                        // applied to it next.
                                        var outsidePoint = pointsForCheck.Add(vec2);

                                        double tinSurfaceElev = double.NaN;

                                        try
                                        {
                                            // If the surface has no elevation here, for example
                                            // when the point is off the TIN, this point is
                                            // skipped and the loop goes on to the next one.
                                            tinSurfaceElev = tempSurface.FindElevationAtXY(pointsForCheck.X, pointsForCheck.Y);
                                        }
                                        catch
                                        {
                                            // After continue, the vertex gets no daylight point at
                                            // all, so the resulting line simply has one vertex
                                            // fewer there.
                                            continue;
                                        }

                                        // The wrapper's slope is treated as a percent and its sign
                                        // is ignored, because the up or down direction comes from
                                        // comparing ground and vertex. Example: -50 gives a drop
                                        // of 0.5 per unit offset.
                                        var surfaceSlopeConverted = Math.Abs(childLineWrapper.Slope) / 100;

                                        Point3d transformPointToTop;

                                        // A vertex above ground gets a ray sloping down toward the
                                        // surface; a vertex on or below ground gets a ray sloping
                                        // up.
                                        if (tinSurfaceElev < pointsForCheck.Z)
                                        {
                                            transformPointToTop = new Point3d(outsidePoint.X, outsidePoint.Y, outsidePoint.Z - surfaceSlopeConverted);
                                        }
                                        else
                                        {
                                            transformPointToTop = new Point3d(outsidePoint.X, outsidePoint.Y, outsidePoint.Z + surfaceSlopeConverted);
                                        }

                                        var projLineVec = pointsForCheck.GetVectorTo(transformPointToTop);

                                        // The direction is stretched 5000 times so the ray reaches
                                        // far-off ground. Example: a level offset (0,-1,-0.5)
                                        // becomes (0,-5000,-2500).
                                        projLineVec *= 5000;

                                        Point3d intersectPt;

                                        try
                                        {
                                            // If the ray finds no surface, the exception is turned
                                            // into Point3d.Origin, which then acts as the no-hit
                                            // marker.
                                            intersectPt = tempSurface.GetIntersectionPoint(pointsForCheck, projLineVec);
                                        }
                                        catch
                                        {
                                            intersectPt = Point3d.Origin;
                                        }

                                        // Because the origin is the no-hit marker, a hit that
                                        // lands exactly on the origin is also discarded.
                                        if (intersectPt != Point3d.Origin)
                                        {
                                            try
                                            {
                                                // A hit is kept only if its Z equals the surface
                                                // elevation at its XY to four decimals; if that
                                                // elevation lookup throws, the hit is dropped as
                                                // well.
                                                if (Math.Round(intersectPt.Z, 4) == Math.Round((tempSurface.FindElevationAtXY(intersectPt.X, intersectPt.Y)), 4))
                                                {
                                                    flClonedPtsToBeChecked.Add(intersectPt);
                                                }
                                            }
                                            catch

                                            {
                                            }
                                        }
                                    }
                                }

                                // Creates the daylight lines

                                bool boolDaylightClosed = false;

                                // The daylight line is closed when the anchor is flagged closed or
                                // its start and end points are equal.
                                if (anchorLine.Closed == true || anchorLine.StartPoint == anchorLine.EndPoint)
                                {
                                    boolDaylightClosed = true;
                                }

                                // A simple 3D polyline joins the daylight points in collection
                                // order, so any vertex whose ray failed is just left out of the
                                // line.
                                var daylightLine = new Polyline3d(Poly3dType.SimplePoly, flClonedPtsToBeChecked, boolDaylightClosed);

                                // Add that entity to the database
                                btr.AppendEntity(daylightLine);
                                // The polyline must be in the database and the transaction before
                                // FeatureLine.Create can take its ObjectId.
                                transaction.AddNewlyCreatedDBObject(daylightLine, true);

                                // The feature line is made from the polyline with an empty name
                                // string and ends up as the only lasting result; the polyline
                                // itself is erased right after.
                                FeatureLine.Create("", daylightLine.ObjectId);

                                // Erases the temporary entities

                                daylightLine.Erase();
                                // The method leaves from here, and the using blocks dispose the
                                // surface, the clone, the anchor, model space and the block table
                                // in that order.
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
}
