/*
 * Finds the stations (distances along a parent feature line) where other feature lines end on or
 * near it. For each parent line, the code builds a temporary feature line from the parent's
 * plan-view vertices and segment bulges. It then checks which selected drainage lines have a start
 * or end point within the fuzz distance of that copy, and turns the touch stations into a sorted
 * list of junction stations and midpoints between neighbouring junctions, optionally clipped to a
 * station range. A second routine runs the same touch test for every other feature line in model
 * space except survey figures. It returns each touching line's site name and elevation points, the
 * parent id and the station. Both routines work inside a transaction on the active document's
 * database with model space open for write, because each temporary copy is made by appending a
 * polyline, creating a feature line from it, and erasing both afterwards.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ADB = Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : Wpf.Shared.ProgressReporter
    {
        /// <summary>
        /// Text recorded as the site name when a touching feature line's SiteId is ObjectId.Null.
        /// </summary>
        internal const string NONE = "<none>";

        /// <summary>
        /// Main method for finding the total points for each parent line based in the user options (Junctions, Drainage and Intervals)
        /// </summary>
        /// <param name="stationOptionSettings">Station options including the searchable distance from parent line and the parent lines to process</param>
        /// <param name="minRange">Lower bound of the station range</param>
        /// <param name="maxRange">Upper bound of the station range</param>
        public static ObservableCollection<ParentLineStationObject> CalculateStationPoints(StationOptionSettingsWrapper stationOptionSettings, double minRange = double.NaN, double maxRange = double.NaN)
        {
            // Every object opened below through ObjectId.GetObject belongs to this transaction.
            // The result collection is returned from inside the using block, so the transaction is
            // disposed on return.
            using (var transaction = ADB.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = ADB.Core.Application.DocumentManager.MdiActiveDocument.Database;
                // The same format string is copied onto every result object built below.
                string stationFormat = GetStationStringFormat();
                ObservableCollection<ParentLineStationObject> parentLineStationObjects = new ObservableCollection<ParentLineStationObject>();
                using (var bt = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    // Model space is opened for write because each parent line's temporary
                    // polyline is appended to it further down.
                    using (var btr = transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // Manually picked and filter-picked handles are concatenated without
                        // removing duplicates. A handle in both lists is tested twice and yields
                        // two touch entries with the same station.
                        List<Handle> drainageSelectedFeatureLines = stationOptionSettings.FilterSettings.ManuallySelectedFeatureLines.Concat(stationOptionSettings.FilterSettings.FilterSelectedFeatureLines).ToList();
                        // convert input handles to ObjectIds
                        List<ObjectId> drainageIds = new List<ObjectId>();
                        foreach (Handle h in drainageSelectedFeatureLines)
                        {
                            // createIfNotFound is false, so a handle is only looked up in this
                            // database, never added to it.
                            ObjectId foundId = db.GetObjectId(false, h, 0);
                            drainageIds.Add(foundId);
                        }

                        // Largest plan distance, in drawing units, allowed between a drainage
                        // line's end and the nearest point on the parent copy for the two to count
                        // as touching.
                        double userFuzzFactor = stationOptionSettings.FuzzFactor;
                        //Check if the lines are valid for their direction
                        foreach (ParentLineStationObject currentLine in stationOptionSettings.ParentLineStationObjects)
                        {
                            // get the slope information based off the input lines
                            List<Tuple<ObjectId, double, Point3d>> intersectingLines = new List<Tuple<ObjectId, double, Point3d>>();
                            ObjectId currentLineId = db.GetObjectId(false, currentLine.ParentLineHandle, 0);
                            // The handle must refer to a feature line. The as-cast gives null for
                            // any other object, and the first member access on fl then throws.
                            using (var fl = currentLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                // Label shown for the parent, made from its name and style name
                                // joined by " - ".
                                string parentLineDisplayName = fl.Name + " - " + fl.StyleName;
                                ParentLineStationObject tmpParentLine = new ParentLineStationObject
                                {
                                    DisplayName = parentLineDisplayName,
                                    ParentLineHandle = currentLine.ParentLineHandle,
                                    ParentLineDisplayName = currentLine.ParentLineHandle.ToString() + currentLineId.ToString(),
                                    StationFormat = stationFormat,
                                    StationValues = currentLine.StationValues
                                };
                                // Bulge per vertex index, read from a clone of the parent. A
                                // closed line, or one whose start and end points coincide, gets
                                // the bulge of segment 0 on its last vertex. On an open line the
                                // last vertex starts no segment, so it gets 0.
                                Dictionary<int, double> bulges = new Dictionary<int, double>();
                                Point3dCollection points = fl.GetPoints(FeatureLinePointType.AllPoints);
                                ObjectId filletId;
                                //Genernate a fillet id to remove bulges
                                using (FeatureLine tmpfl = fl.Clone() as FeatureLine)
                                {
                                    // The keys run 0 to points.Count - 1 in order, so position i
                                    // in bulges.Values below is the bulge for vertex i.
                                    for (int i = 0; i < points.Count; i++)
                                    {
                                        if ((fl.Closed || fl.StartPoint == fl.EndPoint)
                                            && i == points.Count - 1)
                                        {
                                            bulges.Add(i, tmpfl.GetBulge(0));
                                        }
                                        else if (i == points.Count - 1)
                                        {
                                            bulges.Add(i, 0.0);
                                        }
                                        else
                                        {
                                            bulges.Add(i, tmpfl.GetBulge(i));
                                        }
                                    }

                                }

                                // The temporary polyline takes only X and Y of each vertex plus
                                // the bulges above. The copy therefore follows the parent's plan
                                // shape, arcs included, but not its elevations.
                                Polyline filletPoly = new Polyline();
                                for (int i = 0; i < points.Count; i++)
                                {
                                    Point3d point = points[i];
                                    if ((fl.Closed || fl.StartPoint == fl.EndPoint) && i == points.Count - 1)
                                    {
                                        // For a closed parent, position 0 of the bulge values is
                                        // reused on the last vertex, matching what was stored for
                                        // that index.
                                        filletPoly.AddVertexAt(i, new Point2d(point.X, point.Y), bulges.Values.ElementAt(0), 0.0, 0.0);
                                    }
                                    else if (i == points.Count - 1)
                                    {
                                        filletPoly.AddVertexAt(i, new Point2d(point.X, point.Y), 0.0, 0.0, 0.0);
                                    }
                                    else
                                    {
                                        filletPoly.AddVertexAt(i, new Point2d(point.X, point.Y), bulges.Values.ElementAt(i), 0.0, 0.0);
                                    }
                                }

                                // The polyline has to be in the database before FeatureLine.Create
                                // can build a feature line from its ObjectId. That is why it is
                                // appended and registered with the transaction first.
                                btr.AppendEntity(filletPoly);
                                transaction.AddNewlyCreatedDBObject(filletPoly, true);
                                // The new feature line gets an empty name and becomes the
                                // measuring copy for this parent.
                                filletId = FeatureLine.Create("", filletPoly.ObjectId);
                                // The polyline was only the source for the copy, so it is erased
                                // as soon as the feature line exists.
                                filletPoly.Erase();

                                // Every touch test and station for this parent is measured on this
                                // flattened copy rather than on the parent itself.
                                using (FeatureLine filletFl = filletId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {

                                    // multiple lines will cause duplicates of the same intersection
                                    // drainage line selection also sends in parent line which will cause an infinite loop when using flags
                                    foreach (ObjectId line in drainageIds)
                                    {
                                        // The parent can also be in the drainage selection.
                                        // Skipping it stops the line from matching itself at its
                                        // own ends.
                                        if (line != currentLineId)
                                        {
                                            using (FeatureLine flOther = line.GetObject(OpenMode.ForWrite) as FeatureLine)
                                            {
                                                Point3d startPoint = Point3d.Origin;
                                                Point3d endPoint = Point3d.Origin;
                                                // Each drainage line end is dropped to Z = 0 and
                                                // snapped to the nearest point on the copy. The
                                                // extend flag is false, so points beyond the copy's
                                                // ends snap to those ends.
                                                try
                                                {
                                                    startPoint = filletFl.GetClosestPointTo(new Point3d(flOther.StartPoint.X, flOther.StartPoint.Y, 0.0), false);
                                                    endPoint = filletFl.GetClosestPointTo(new Point3d(flOther.EndPoint.X, flOther.EndPoint.Y, 0.0), false);
                                                }
                                                catch
                                                {
                                                    // If either query throws, the scan of the remaining
                                                    // drainage lines ends for this parent, and touches
                                                    // already found are kept.
                                                    break;
                                                }
                                                Point2d ozLineStart = new Point2d(flOther.StartPoint.X, flOther.StartPoint.Y);
                                                Point2d ozLineEnd = new Point2d(flOther.EndPoint.X, flOther.EndPoint.Y);

                                                Point2d a = new Point2d(startPoint.X, startPoint.Y);
                                                Point2d b = new Point2d(endPoint.X, endPoint.Y);

                                                // Plan distance from each end of the drainage line
                                                // to its snapped point. For example, an end at (10,
                                                // 5) whose nearest copy point is (10, 5.3) lies 0.3
                                                // away and touches when the fuzz factor is 0.5.
                                                double distCompareA = a.GetDistanceTo(ozLineStart);
                                                double distCompareB = b.GetDistanceTo(ozLineEnd);

                                                // Only one end is recorded per drainage line. The
                                                // start wins when both ends lie within the fuzz
                                                // factor, so a short line lying along the parent
                                                // counts once.
                                                if (distCompareA <= userFuzzFactor)
                                                {
                                                    // The station is measured along the rebuilt copy,
                                                    // on which the touch point was found.
                                                    double dist = filletFl.GetDistAtPoint(startPoint);
                                                    // The stored tuple holds the drainage line id, the
                                                    // station along the copy, and the drainage line's
                                                    // own start point rather than the snapped point.
                                                    intersectingLines.Add(new Tuple<ObjectId, double, Point3d>(flOther.ObjectId, dist, flOther.StartPoint));

                                                }
                                                else if (distCompareB <= userFuzzFactor)
                                                {
                                                    // The end-point touch is measured the same way,
                                                    // using the point snapped from the drainage line's
                                                    // end.
                                                    double dist = filletFl.GetDistAtPoint(endPoint);
                                                    intersectingLines.Add(new Tuple<ObjectId, double, Point3d>(flOther.ObjectId, dist, flOther.EndPoint));
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                    // The copy is erased before the next parent, so each parent
                                    // gets a fresh copy.
                                    filletFl.Erase();
                                }

                                // Collects junction stations and midpoint stations. Duplicates are
                                // filtered by exact double equality, so two values differing only
                                // in their last digits are both kept.
                                List<double> intersectingLineStationValues = new List<double>();
                                if (intersectingLines.Count > 0)
                                {
                                    // Sorting by station puts neighbouring junctions next to each
                                    // other, which the midpoint pass below relies on.
                                    intersectingLines.Sort((t1, t2) =>
                                    {
                                        return t1.Item2.CompareTo(t2.Item2);
                                    });

                                    for (int i = 0; i < intersectingLines.Count; i++)
                                    {
                                        if (stationOptionSettings.AddStationsAtIntersections)
                                        {
                                            // Two drainage lines touching at the same station
                                            // produce one junction value here.
                                            if (!intersectingLineStationValues.Contains(intersectingLines[i].Item2))
                                            {
                                                intersectingLineStationValues.Add(intersectingLines[i].Item2);
                                            }
                                        }
                                        // For each junction, the midpoint of the gap to the next
                                        // junction is added. When IgnoreWhenExceeds is set, gaps
                                        // longer than IgnoreDistance are skipped.
                                        if (stationOptionSettings.AddStationsBetweenLines)
                                        {
                                            //handle wrap around case
                                            if (i == intersectingLines.Count - 1)
                                            {
                                                // if the range is set, we don't want to process the last intersecting line (it will be 0)
                                                // An open line has no wrap-round gap either.
                                                if (minRange < maxRange || !(fl.Closed || fl.StartPoint == fl.EndPoint))
                                                {
                                                    // With no range given, both bounds are NaN, so
                                                    // minRange < maxRange is false and a closed line
                                                    // still gets its wrap-round midpoint.
                                                    break;
                                                }

                                                Point3d currentPoint = intersectingLines[i].Item3;
                                                Point3d firstPoint = intersectingLines[0].Item3;
                                                double first = intersectingLines[i].Item2;
                                                double second = intersectingLines[0].Item2;
                                                double max = fl.Length2D;
                                                // Wrap-round gap from the last junction past the
                                                // line's end to the first junction. For example,
                                                // Length2D 100 with junctions at 10 and 80 gives 100
                                                // - 80 + 10 = 30.
                                                double computed = max - first + second;
                                                if (stationOptionSettings.IgnoreWhenExceeds)
                                                {
                                                    if (computed > stationOptionSettings.IgnoreDistance)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                // The midpoint is measured forward from the last
                                                // junction: 80 + 30 / 2 = 95 in that example. With
                                                // junctions at 30 and 90 the gap is 40 and the
                                                // midpoint is 90 + 20 = 110, which the next step
                                                // brings back into range.
                                                double computedDist = first + (computed / 2.0);
                                                // A station past the end is wrapped back to the
                                                // start by subtracting the length: 110 - 100 = 10.
                                                if (computedDist > fl.Length2D)
                                                {
                                                    computedDist = computedDist - fl.Length2D;
                                                }
                                                // A midpoint equal to an existing junction or
                                                // midpoint is not added again. This can happen when
                                                // two junctions share a station and the gap is 0.
                                                if (!intersectingLineStationValues.Contains(computedDist))
                                                {
                                                    intersectingLineStationValues.Add(computedDist);
                                                }
                                            }
                                            else
                                            {
                                                Point3d currentPoint = intersectingLines[i].Item3;
                                                Point3d nextPoint = intersectingLines[i + 1].Item3;
                                                double first = intersectingLines[i].Item2;
                                                double second = intersectingLines[i + 1].Item2;
                                                // Gap between neighbouring junctions. For example,
                                                // stations 20 and 50 give a gap of 30 and a midpoint
                                                // of 35.
                                                double computed = second - first;
                                                if (stationOptionSettings.IgnoreWhenExceeds)
                                                {
                                                    if (computed > stationOptionSettings.IgnoreDistance)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                double computedDist = first + computed / 2.0;
                                                if (!intersectingLineStationValues.Contains(computedDist))
                                                {
                                                    intersectingLineStationValues.Add(computedDist);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Midpoints were appended after their junctions, and a wrapped
                                // midpoint can be small, so the list is sorted before filtering.
                                if (intersectingLineStationValues.Count > 0)
                                {
                                    intersectingLineStationValues.Sort();
                                    // CalculatedStationValues is assigned only when at least one
                                    // station was found. Otherwise it stays as the object
                                    // initializer left it.
                                    tmpParentLine.CalculatedStationValues = new ObservableCollection<double>();

                                    //No range values entered
                                    if (double.IsNaN(minRange))
                                    {
                                        // With no lower bound given, every station is kept,
                                        // whatever maxRange holds.
                                        foreach (double stationValue in intersectingLineStationValues)
                                        {
                                            tmpParentLine.CalculatedStationValues.Add(stationValue);
                                        }
                                    }
                                    else
                                    {
                                        //Range of feature line and bounded by min and max both cannot be 0
                                        if (minRange < maxRange)
                                        {
                                            // Ordinary range: stations from minRange to maxRange
                                            // inclusive are kept. For example, 20 to 60 keeps 35
                                            // but not 95.
                                            foreach (double stationValue in intersectingLineStationValues)
                                            {
                                                if (stationValue >= minRange && stationValue <= maxRange)
                                                {
                                                    tmpParentLine.CalculatedStationValues.Add(stationValue);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // When minRange is at or above maxRange, the range is
                                            // read as crossing the start of the line. Stations
                                            // from minRange onward or up to maxRange are kept, so
                                            // 90 and 10 keep 95 and 5 but drop 50. Equal bounds
                                            // keep every station, and a NaN maxRange keeps only
                                            // stations at or above minRange.
                                            foreach (double stationValue in intersectingLineStationValues)
                                            {
                                                if (stationValue >= minRange || stationValue <= maxRange)
                                                {
                                                    tmpParentLine.CalculatedStationValues.Add(stationValue);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Each parent in the input yields one result, in input order, even
                                // when nothing touched it.
                                parentLineStationObjects.Add(tmpParentLine);
                            }
                        }
                    }
                }
                return parentLineStationObjects;
            }
        }

        /// <summary>
        /// Method to find intersecting feature lines (used for drainage line option)
        /// </summary>
        /// <param name="parentFeatureLineIds">List of parent lines ids of which to use as intersect points</param>
        /// <param name="userFuzzFactor">Searchable distance of parent lines</param>
        /// <returns></returns>
        private static List<IntersectingLineData> FindAllIntersectingLines(List<ObjectId> parentFeatureLineIds, double userFuzzFactor)
        {
            // One entry is added per touch between a candidate line and a parent copy, so a
            // candidate touching two parents yields two entries.
            List<IntersectingLineData> intersectingLineDataList = new List<IntersectingLineData>();
            using (var transaction = ADB.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database db = ADB.Core.Application.DocumentManager.MdiActiveDocument.Database;
                using (var bt = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    // Model space is opened for write because each parent's copy is built from a
                    // polyline appended to it. Model space is also the set of candidate lines
                    // scanned below.
                    using (var btr = transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // we're going to remove the effect of the bulge, meaning we cannot use an ObjectId from the original line since that will alter the source

                        // FIND AND GET PARENT LINE POINT FEATURE LINE IDS WITHOUT BULGES
                        Dictionary<ObjectId, ObjectId> objectIdToFilletObjectIdMap = new Dictionary<ObjectId, ObjectId>();
                        // Each parent gets a flattened copy built the same way as in
                        // CalculateStationPoints. The map pairs the parent id with its copy id,
                        // and a parent id listed twice makes Dictionary.Add throw.
                        foreach (ObjectId fLO in parentFeatureLineIds)
                        {
                            using (var fl = fLO.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                Dictionary<int, double> bulges = new Dictionary<int, double>();
                                Point3dCollection points = fl.GetPoints(FeatureLinePointType.AllPoints);
                                ObjectId filletId;
                                //Genernate a fillet id to remove bulges
                                using (FeatureLine tmpfl = fl.Clone() as FeatureLine)
                                {
                                    for (int i = 0; i < points.Count; i++)
                                    {
                                        if ((fl.Closed || fl.StartPoint == fl.EndPoint)
                                            && i == points.Count - 1)
                                        {
                                            bulges.Add(i, tmpfl.GetBulge(0));
                                        }
                                        else if (i == points.Count - 1)
                                        {
                                            bulges.Add(i, 0.0);
                                        }
                                        else
                                        {
                                            bulges.Add(i, tmpfl.GetBulge(i));
                                        }
                                    }

                                }

                                // The polyline takes each vertex's X, Y and bulge, so the copy
                                // keeps the parent's plan shape without its elevations.
                                Polyline filletPoly = new Polyline();
                                for (int i = 0; i < points.Count; i++)
                                {
                                    Point3d point = points[i];
                                    if ((fl.Closed || fl.StartPoint == fl.EndPoint) && i == points.Count - 1)
                                    {
                                        filletPoly.AddVertexAt(i, new Point2d(point.X, point.Y), bulges.Values.ElementAt(0), 0.0, 0.0);
                                    }
                                    else if (i == points.Count - 1)
                                    {
                                        filletPoly.AddVertexAt(i, new Point2d(point.X, point.Y), 0.0, 0.0, 0.0);
                                    }
                                    else
                                    {
                                        filletPoly.AddVertexAt(i, new Point2d(point.X, point.Y), bulges.Values.ElementAt(i), 0.0, 0.0);
                                    }
                                }

                                btr.AppendEntity(filletPoly);
                                transaction.AddNewlyCreatedDBObject(filletPoly, true);
                                // The new feature line is created from the polyline's ObjectId,
                                // after which the polyline is no longer needed and is erased.
                                filletId = FeatureLine.Create("", filletPoly.ObjectId);
                                filletPoly.Erase();
                                objectIdToFilletObjectIdMap.Add(fLO, filletId);
                            }
                        }
                        double userFuzzFactorSqrd = userFuzzFactor;
                        // Candidates are all objects in model space whose class derives from
                        // FeatureLine, except those whose class name matches SurveyFigure's. The
                        // ids are collected into a list before the loop starts.
                        foreach (ObjectId currentFeatureLineId in (from ObjectId id in btr
                                                                   where id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine)))
                                                                   && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name
                                                                   select id).ToList())
                        {
                            // Parents themselves and their copies, which now also sit in model
                            // space, are not tested as candidates.
                            if (!parentFeatureLineIds.Contains(currentFeatureLineId)
                                && !objectIdToFilletObjectIdMap.ContainsValue(currentFeatureLineId))
                            {
                                // parentFl holds the candidate line being tested, while fl below
                                // holds a parent's flattened copy.
                                using (FeatureLine parentFl = currentFeatureLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    // Index i takes the same position from the map's Keys and
                                    // Values, whose enumeration orders match, so each copy is
                                    // paired with its parent id.
                                    for (int i = 0; i < objectIdToFilletObjectIdMap.Count; i++)
                                    {
                                        ObjectId currentFilletLineId = objectIdToFilletObjectIdMap.Values.ElementAt(i);
                                        using (FeatureLine fl = currentFilletLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            Point3d closestPointParentFlToLineStart = Point3d.Origin;
                                            Point3d closestPointParentFlToLineEnd = Point3d.Origin;
                                            try
                                            {
                                                closestPointParentFlToLineStart = fl.GetClosestPointTo(new Point3d(parentFl.StartPoint.X, parentFl.StartPoint.Y, 0.0), false);
                                                closestPointParentFlToLineEnd = fl.GetClosestPointTo(new Point3d(parentFl.EndPoint.X, parentFl.EndPoint.Y, 0.0), false);
                                            }
                                            catch
                                            {
                                                // If a query throws, this candidate's checks against
                                                // the remaining parents end, and the outer loop
                                                // moves on to the next candidate.
                                                break;
                                            }
                                            Point2d ozLineStart = new Point2d(parentFl.StartPoint.X, parentFl.StartPoint.Y);
                                            Point2d ozLineEnd = new Point2d(parentFl.EndPoint.X, parentFl.EndPoint.Y);

                                            Point2d a = new Point2d(closestPointParentFlToLineStart.X, closestPointParentFlToLineStart.Y);
                                            Point2d b = new Point2d(closestPointParentFlToLineEnd.X, closestPointParentFlToLineEnd.Y);

                                            // This is the same touch test as in
                                            // CalculateStationPoints: the plan distance from each
                                            // candidate end to its nearest point on the copy,
                                            // compared with the fuzz factor, with the start tested
                                            // first.
                                            double distCompareA = a.GetDistanceTo(ozLineStart);
                                            double distCompareB = b.GetDistanceTo(ozLineEnd);

                                            if (distCompareA <= userFuzzFactorSqrd)
                                            {
                                                string siteName = "";
                                                List<Point3d> intersectionPoints = new List<Point3d>();
                                                ObjectId keyId = objectIdToFilletObjectIdMap.Keys.ElementAt(i); ;
                                                // Station of the touch point, measured along the
                                                // parent's flattened copy.
                                                double distAtPoint = fl.GetDistAtPoint(closestPointParentFlToLineStart);
                                                // The site name comes from the candidate line's
                                                // site, or NONE when the candidate has no site.
                                                if (parentFl.SiteId == ObjectId.Null)
                                                {
                                                    siteName = NONE;
                                                }
                                                else
                                                {
                                                    using (Site site = transaction.GetObject(parentFl.SiteId, OpenMode.ForRead) as Site)
                                                    {
                                                        siteName = site.Name;
                                                    }
                                                }
                                                // Only the candidate's elevation points are
                                                // collected, not all of its vertex types.
                                                foreach (Point3d junctionPoint in parentFl.GetPoints(FeatureLinePointType.ElevationPoint))
                                                {
                                                    intersectionPoints.Add(junctionPoint);
                                                }
                                                // Each entry pairs the candidate's site name and
                                                // elevation points with the parent's original id
                                                // (not the copy's) and the station on the parent.
                                                IntersectingLineData tmpILD = new IntersectingLineData(siteName, intersectionPoints, keyId, distAtPoint);
                                                intersectingLineDataList.Add(tmpILD);
                                            }
                                            else if (distCompareB <= userFuzzFactorSqrd)
                                            {
                                                // The end-point branch builds the same data from the
                                                // snapped end point. Its name variable also holds
                                                // the site name.
                                                string parentLineName = "";
                                                List<Point3d> intersectionPoints = new List<Point3d>();
                                                ObjectId keyId = objectIdToFilletObjectIdMap.Keys.ElementAt(i);
                                                double distAtPoint = fl.GetDistAtPoint(closestPointParentFlToLineEnd);
                                                if (parentFl.SiteId == ObjectId.Null)
                                                {
                                                    parentLineName = NONE;
                                                }
                                                else
                                                {
                                                    using (Site site = transaction.GetObject(parentFl.SiteId, OpenMode.ForRead) as Site)
                                                    {
                                                        parentLineName = site.Name;
                                                    }
                                                }
                                                foreach (Point3d junctionPoint in parentFl.GetPoints(FeatureLinePointType.ElevationPoint))
                                                {
                                                    intersectionPoints.Add(junctionPoint);
                                                }
                                                IntersectingLineData tmpILD = new IntersectingLineData(parentLineName, intersectionPoints, keyId, distAtPoint);
                                                intersectingLineDataList.Add(tmpILD);
                                            }


                                        }
                                    }
                                }
                            }
                        }

                        // Once every candidate has been tested, all parent copies are erased so
                        // they do not stay in model space next to the parent lines.
                        for (int i = 0; i < objectIdToFilletObjectIdMap.Count; i++)
                        {
                            ObjectId copyId = objectIdToFilletObjectIdMap.Values.ElementAt(i);
                            using (FeatureLine fl = copyId.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                fl.Erase();
                            }
                        }
                    }
                }
            }
            // Entries are ordered by the model space scan, then by parent position in the map, not
            // by station.
            return intersectingLineDataList;
        }
    }
}
