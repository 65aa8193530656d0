/*
 * Finds where the ends of other Civil 3D feature lines touch chosen parent feature lines, and
 * turns those meeting points into stations along each parent. Both methods first make a flat (Z =
 * 0) copy of each parent. They read per-vertex bulges from a clone, draw a polyline with the same
 * XY vertices and bulges, build a temporary feature line from it and erase the polyline. Another
 * line meets the parent when its start or end lies within the fuzz distance, in plan, of that flat
 * copy; the distance along the copy to that point is the station. FilterForStations turns these
 * stations into sorted station lists, optionally adds midpoints and can limit them to a range,
 * while FindParentIntersectingLinesData returns one record per meeting with the other line's site
 * name and elevation points. Each method opens its own transaction on the active drawing and
 * erases its flat copies before it returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.AutoGrader
{    
    internal partial class AutoGrader : TELBEZO.Wpf.Shared.ProgressReporter
    {
        /// <summary>
        /// Returns one new object for each entry in settings.ParentLineStationObjects, in the same
        /// order. Each result carries the parent's "name-style" display name, the entry's existing
        /// StationValues and, when any station is found, the sorted CalculatedStationValues. With
        /// both stations left as NaN every station is kept. A startStation below endStation keeps a
        /// closed range, and any other startStation keeps a range that wraps past the end of the
        /// line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<ParentLineStationObject> FilterForStations( StationOptionSettingsWrapper settings, double startStation = double.NaN, double endStation = double.NaN)
        {
            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database database = Application.DocumentManager.MdiActiveDocument.Database;
                string stationFormat = GetStationFormat();

                ObservableCollection<ParentLineStationObject> vSL_Stations = new ObservableCollection<ParentLineStationObject>();

                using( BlockTable blockTable = transaction.GetObject( database.BlockTableId, OpenMode.ForRead ) as BlockTable )
                {
                    using( BlockTableRecord blockTableRecord = transaction.GetObject( blockTable [ BlockTableRecord.ModelSpace ], OpenMode.ForWrite ) as BlockTableRecord )
                    {
                        // The hand-picked and filter-picked lists are joined without removing
                        // repeats, so a line in both lists is tested twice. Its second, equal
                        // station is kept out of the results by the Contains checks further down.
                        List<Handle> bsDK_FeatureLineHandles = settings.FilterSettings.ManuallySelectedFeatureLines.Concat( settings.FilterSettings.FilterSelectedFeatureLines ).ToList();
                        List<ObjectId> bsDK_FeatureLineIds = new List<ObjectId>();

                        foreach( Handle handle in bsDK_FeatureLineHandles )
                        {
                            ObjectId objectId = database.GetObjectId( false, handle, 0 );
                            bsDK_FeatureLineIds.Add( objectId );
                        }

                        // Largest plan distance, in drawing units, allowed between another line's
                        // start or end and the parent for that end to count as meeting it.
                        double fuzzFactor = settings.FuzzFactor;

                        foreach( ParentLineStationObject parentLineStationObject in settings.ParentLineStationObjects )
                        {
                            List<Tuple<ObjectId, double, Point3d>> tupleList = new List<Tuple<ObjectId, double, Point3d>>();
                            // The parent's stored handle is turned back into an object id in this
                            // drawing. This id is compared later so that the parent is not tested
                            // against itself.
                            ObjectId objectId1 = database.GetObjectId( false, parentLineStationObject.ParentLineHandle, 0 );

                            using( FeatureLine featureLine = objectId1.GetObject( OpenMode.ForWrite ) as FeatureLine )
                            {
                                string str = featureLine.Name + "-" + featureLine.StyleName;
                                ParentLineStationObject lineStationObject = new ParentLineStationObject()
                                {
                                    DisplayName = str,
                                    ParentLineHandle = parentLineStationObject.ParentLineHandle,
                                    ParentLineDisplayName = parentLineStationObject.ParentLineHandle.ToString() + objectId1.ToString(),
                                    StationFormat = stationFormat,
                                    StationValues = parentLineStationObject.StationValues
                                };

                                // Maps each vertex index to the bulge of the segment that starts
                                // at that vertex, as read from the clone.
                                Dictionary<int, double> dictionary = new Dictionary<int, double>();
                                // AllPoints takes every vertex, PI and elevation points alike, so
                                // the flat copy follows the parent vertex for vertex and its plan
                                // stations match the parent's.
                                Point3dCollection points2d = featureLine.GetPoints( FeatureLinePointType.AllPoints );
                                Polyline polyline;
                                ObjectId objectId2;
                                List<double> doubleList;

                                using( FeatureLine featureLineClone = featureLine.Clone() as FeatureLine )
                                {
                                    for( int index = 0; index < points2d.Count; ++index )
                                    {
                                        // On a closed line, or one whose start and end coincide,
                                        // the last vertex takes the bulge of segment 0. On an open
                                        // line the last vertex gets 0 because no segment starts
                                        // there. For example, an open line with 4 points stores
                                        // the bulges of segments 0, 1 and 2, then 0.0 for index 3.
                                        if( featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint )
                                        {
                                            if( index == points2d.Count - 1 )
                                            {
                                                dictionary.Add( index, featureLineClone.GetBulge( 0 ) );
                                                continue;
                                            }
                                        }

                                        if( index == points2d.Count - 1 )
                                            dictionary.Add( index, 0.0 );
                                        else
                                            dictionary.Add( index, featureLineClone.GetBulge( index ) );
                                    }
                                }

                                polyline = new Polyline();

                                // Only X and Y of each point are used, so the polyline lies at Z =
                                // 0 whatever the parent's elevations are.
                                for( int index = 0; index < points2d.Count; ++index )
                                {
                                    Point3d pole = points2d [ index ];

                                    if( featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint )
                                    {
                                        if( index == points2d.Count - 1 )
                                        {
                                            // For a closed line the last vertex reads the entry at
                                            // position 0. That is the same segment-0 bulge stored
                                            // for the last index above.
                                            polyline.AddVertexAt( index, new Point2d( pole.X, pole.Y ), dictionary.Values.ElementAt( 0 ), 0.0, 0.0 );
                                            continue;
                                        }
                                    }

                                    if( index == points2d.Count - 1 )
                                        polyline.AddVertexAt( index, new Point2d( pole.X, pole.Y ), 0.0, 0.0, 0.0 );
                                    else
                                        polyline.AddVertexAt( index, new Point2d( pole.X, pole.Y ), dictionary.Values.ElementAt( index ), 0.0, 0.0 );
                                }
                       
                                // The polyline has to be in model space and known to the
                                // transaction before FeatureLine.Create can build a feature line
                                // from its id. Once the copy exists the polyline is erased, so
                                // only the flat feature line remains.
                                blockTableRecord.AppendEntity( polyline );
                                transaction.AddNewlyCreatedDBObject( polyline, true );
                                objectId2 = FeatureLine.Create( "", polyline.ObjectId );
                                polyline.Erase();

                                using( FeatureLine bsDK_TempFeatureLine3 = objectId2.GetObject( OpenMode.ForWrite ) as FeatureLine )
                                {
                                    foreach( ObjectId bsDK_FeatureLineId in bsDK_FeatureLineIds )
                                    {
                                        // The parent itself may be among the selected lines; it is
                                        // skipped so it does not meet itself.
                                        if( bsDK_FeatureLineId != objectId1 )
                                        {
                                            using( FeatureLine featureLine1 = bsDK_FeatureLineId.GetObject( OpenMode.ForWrite ) as FeatureLine )
                                            {
                                                Point3d point3d1 = Point3d.Origin;
                                                Point3d point3d2 = Point3d.Origin;

                                                try
                                                {
                                                    // Both ends are dropped to Z = 0 so the search
                                                    // happens in plan against the flat copy. Passing
                                                    // false means no extension, so only points on the
                                                    // copy itself are returned.
                                                    point3d1 = bsDK_TempFeatureLine3.GetClosestPointTo( new Point3d( featureLine1.StartPoint.X, featureLine1.StartPoint.Y, 0.0 ), false );
                                                    point3d2 = bsDK_TempFeatureLine3.GetClosestPointTo( new Point3d( featureLine1.EndPoint.X, featureLine1.EndPoint.Y, 0.0 ), false );
                                                }
                                                catch
                                                {
                                                    // A failed search ends the loop for every remaining
                                                    // line of this parent, not only the current one.
                                                    // Tuples found before the failure are kept.
                                                    break;
                                                }

                                                Point2d point2d1 = new Point2d( featureLine1.StartPoint.X, featureLine1.StartPoint.Y );
                                                Point2d point2d2 = new Point2d( featureLine1.EndPoint.X, featureLine1.EndPoint.Y );
                                                Point2d point2d3 = new Point2d( point3d1.X, point3d1.Y );
                                                Point2d point2d4 = new Point2d( point3d2.X, point3d2.Y );

                                                double fuzzDistance1 = point2d3.GetDistanceTo( point2d1 );
                                                double fuzzDistance2 = point2d4.GetDistanceTo( point2d2 );

                                                // The start is checked first, so a line with both
                                                // ends within the fuzz distance gives only one
                                                // tuple, at its start. For example, with fuzzFactor
                                                // 0.1 and a start 0.05 away, the start is used and
                                                // the end is not looked at.
                                                if( fuzzDistance1 <= fuzzFactor )
                                                {
                                                    // This is the station of the meeting point along the
                                                    // flat copy of the parent line, on which the point
                                                    // was found. It becomes the tuple's sort key.
                                                    double num = bsDK_TempFeatureLine3.GetDistAtPoint( point3d1 );
                                                    tupleList.Add( new Tuple<ObjectId, double, Point3d>( featureLine1.ObjectId, num, featureLine1.StartPoint ) );
                                                }
                                                else if( fuzzDistance2 <= fuzzFactor )
                                                {
                                                    // Same as the start case but measured at the end's
                                                    // closest point. The end point itself is stored as
                                                    // Item3.
                                                    double distAtPoint = bsDK_TempFeatureLine3.GetDistAtPoint( point3d2 );
                                                    tupleList.Add( new Tuple<ObjectId, double, Point3d>( featureLine1.ObjectId, distAtPoint, featureLine1.EndPoint ) );
                                                }
                                            }
                                        }
                                    }

                                    // The flat copy is erased only after every selected line has
                                    // been tested against it.
                                    bsDK_TempFeatureLine3.Erase();
                                }

                                // Collects intersection stations and midpoints together; they are
                                // sorted and filtered by range below.
                                doubleList = new List<double>();

                                if( tupleList.Count > 0 )
                                {
                                    // Sorting by station makes consecutive tuples neighbours along
                                    // the parent. The midpoint step depends on this order.
                                    tupleList.Sort( ( x, y ) => x.Item2.CompareTo( y.Item2 ) );

                                    for( int index = 0 ; index < tupleList.Count ; ++index )
                                    {
                                        // Duplicates are found by exact double equality, so two
                                        // meeting points that differ by a tiny amount are both
                                        // kept.
                                        if( settings.AddStationsAtIntersections && !doubleList.Contains( tupleList [ index ].Item2 ) )
                                            doubleList.Add( tupleList [ index ].Item2 );

                                        // Adds a station halfway between each meeting point and
                                        // the next one along the line.
                                        if( settings.AddStationsBetweenLines )
                                        {
                                            // The last tuple has no next neighbour, so on a closed
                                            // line it is paired with the first tuple across the
                                            // line's end.
                                            if( index == tupleList.Count - 1 )
                                            {
                                                // When the caller gives a normal range where start <
                                                // end, the range cannot cross the line's end, so no
                                                // wrap-round midpoint is added. An open line has no
                                                // wrap-round gap either.
                                                if( startStation < endStation || !( featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint ) )
                                                    break;

                                                // Both stations being NaN makes startStation <
                                                // endStation false. A closed line with no range
                                                // given therefore still gets the wrap-round
                                                // midpoint.
                                                Point3d item3 = tupleList [ index ].Item3;
                                                Point3d endp = tupleList [ 0 ].Item3;
                                                double num1 = tupleList [ index ].Item2;
                                                double num2 = tupleList [ 0 ].Item2;
                                                // This is the gap across the end of the line. For
                                                // example, with Length2D 100, last station 80 and
                                                // first station 30, the gap is 100 - 80 + 30 = 50.
                                                double distance = featureLine.Length2D - num1 + num2;
                                                bool ignoreWhenExceeds = settings.IgnoreWhenExceeds;

                                                // When IgnoreWhenExceeds is set, a gap larger than
                                                // IgnoreDistance adds no midpoint. A gap equal to
                                                // IgnoreDistance still adds one.
                                                if( !ignoreWhenExceeds || ( ignoreWhenExceeds && distance <= settings.IgnoreDistance ) )
                                                {
                                                    double num3 = num1 + distance / 2.0;

                                                    // Continuing the example, the midpoint is 80 + 50 /
                                                    // 2 = 105. That is past 100, so it wraps to 5. A
                                                    // result of exactly 100 is left as it is.
                                                    if( num3 > featureLine.Length2D )
                                                        num3 -= featureLine.Length2D;

                                                    if( !doubleList.Contains( num3 ) )
                                                        doubleList.Add( num3 );
                                                }
                                            }
                                            else
                                            {
                                                Point3d item3 = tupleList [ index ].Item3;
                                                Point3d endp = tupleList [ index + 1 ].Item3;
                                                double num1 = tupleList [ index ].Item2;
                                                // Gap between neighbours. For example, stations 10
                                                // and 30 give a gap of 20 and a midpoint of 20.
                                                double distance = tupleList [ index + 1 ].Item2 - num1;
                                                bool ignoreWhenExceeds = settings.IgnoreWhenExceeds;

                                                if( !ignoreWhenExceeds || ( ignoreWhenExceeds && distance <= settings.IgnoreDistance ) )
                                                {
                                                    double num2 = num1 + distance / 2.0;

                                                    if( !doubleList.Contains( num2 ) )
                                                        doubleList.Add( num2 );
                                                }
                                            }
                                        }
                                    }
                                }

                                if( doubleList.Count > 0 )
                                {
                                    // Sorting again is needed because midpoints and intersection
                                    // stations were added in mixed order.
                                    doubleList.Sort();

                                    // CalculatedStationValues is only assigned when at least one
                                    // station exists. Otherwise it is left as the object
                                    // initializer left it.
                                    lineStationObject.CalculatedStationValues = new ObservableCollection<double>();

                                    // A NaN startStation keeps every station, whatever endStation
                                    // holds.
                                    if( double.IsNaN( startStation ) )
                                    {
                                        for( int index = 0; index < doubleList.Count; ++index )
                                            lineStationObject.CalculatedStationValues.Add( doubleList [ index ] );
                                    }
                                    else if( startStation < endStation )
                                    {
                                        // Both bounds are inclusive. For example, the range 20 to
                                        // 60 keeps 20 and 40 and drops 70.
                                        for( int index = 0; index < doubleList.Count; ++index )
                                        {
                                            if( doubleList [ index ] >= startStation && doubleList [ index ] <= endStation )
                                                lineStationObject.CalculatedStationValues.Add( doubleList [ index ] );
                                        }
                                    }
                                    else
                                    {
                                        // Wrap-round range for closed lines. For example, start 90
                                        // and end 10 on a line of length 100 keep 95 and 5 and
                                        // drop 50. If only endStation is NaN, the test against it
                                        // is always false, so just stations at or beyond
                                        // startStation are kept.
                                        for( int index = 0 ; index < doubleList.Count ; ++index )
                                        {
                                            if( doubleList [ index ] >= startStation || doubleList [ index ] <= endStation )
                                                lineStationObject.CalculatedStationValues.Add( doubleList [ index ] );
                                        }
                                    }
                                }

                                // Every parent gets an entry, even when no station was found for
                                // it.
                                vSL_Stations.Add( lineStationObject );
                            }
                        }
                    }
                }
                return vSL_Stations;
            }
        }


        /// <summary>
        /// Tests every feature line in model space against each line in objectsToCheck and returns
        /// one IntersectingLineData for each pair where the other line's start or end lies within
        /// fuzzFactor, in plan, of that parent. Each record holds the other line's site name, its
        /// elevation points, the parent's id and the station. A line touching several parents
        /// yields one record for each of them, and the list is empty when nothing meets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<IntersectingLineData> FindParentIntersectingLinesData(List<ObjectId> objectsToCheck, double fuzzFactor)
        {
            List<IntersectingLineData> autoGraderParentLineDataList = new List<IntersectingLineData>();

            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database database = Application.DocumentManager.MdiActiveDocument.Database;
     
                using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {

                        // Maps each parent id to the id of its flat copy. Dictionary.Add throws if
                        // objectsToCheck holds the same id twice.
                        Dictionary <ObjectId, ObjectId> featureLineDictionary = new Dictionary<ObjectId, ObjectId>();
                        
                        foreach (var objectId in objectsToCheck)
                        {
                            using (FeatureLine featureLine = objectId.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                // Same bulge rule as in FilterForStations: on closed lines the
                                // last vertex repeats segment 0's bulge, otherwise it gets 0.
                                Dictionary<int, double> featureLineBulgeDic = new Dictionary<int, double>();

                                Point3dCollection pointCollection = featureLine.GetPoints( FeatureLinePointType.AllPoints );

                                using (FeatureLine featureLineClone = featureLine.Clone() as FeatureLine)
                                {
                                    for( int i = 0 ; i < pointCollection.Count ; i++ )
                                    {
                                        if( featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint )
                                        {
                                            if( i == pointCollection.Count - 1 )
                                            {
                                                featureLineBulgeDic.Add( i, featureLineClone.GetBulge( 0 ) );
                                                continue;
                                            }
                                        }

                                        if( i == pointCollection.Count - 1 )
                                            featureLineBulgeDic.Add( i, 0.0 );
                                        else
                                            featureLineBulgeDic.Add( i, featureLineClone.GetBulge( i ) );
                                    }
                                }

                                Polyline polyline = new Polyline();

                                for( int pointIndex = 0 ; pointIndex < pointCollection.Count ; pointIndex++ )
                                {
                                    Point3d point = pointCollection [ pointIndex ];

                                    if( featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint )
                                    {
                                        if( pointIndex == pointCollection.Count - 1 )
                                        {
                                            polyline.AddVertexAt( pointIndex, new Point2d( point.X, point.Y ), featureLineBulgeDic.Values.ElementAt( 0 ), 0, 0);
                                            continue;
                                        }
                                    }

                                    if( pointIndex == pointCollection.Count - 1 )
                                        polyline.AddVertexAt( pointIndex, new Point2d( point.X, point.Y ), 0, 0, 0);
                                    else
                                        polyline.AddVertexAt( pointIndex, new Point2d( point.X, point.Y ), featureLineBulgeDic.Values.ElementAt( pointIndex ), 0, 0);
                                }
                                blockTableRecord.AppendEntity(polyline);
                                transaction.AddNewlyCreatedDBObject(polyline, true);
                                // The polyline has to be in model space and the transaction before
                                // FeatureLine.Create can use its id. It is erased once the flat
                                // feature line exists.
                                ObjectId tempFeatureLine2dPoly = FeatureLine.Create("", polyline.ObjectId );
                                polyline.Erase();
                                featureLineDictionary.Add(objectId, tempFeatureLine2dPoly);
                            }
                        }

                        double fuzzDistance = fuzzFactor;

                        List<ObjectId> fLids = new List<ObjectId>();
                        // Lines are found by DXF class name in model space only, so feature lines
                        // elsewhere are not tested. The flat copies just made also match this
                        // filter and are excluded below.
                        foreach (ObjectId fLine in blockTableRecord.Cast<ObjectId>().Where(x => x.ObjectClass.DxfName == "AECC_FEATURE_LINE"))
                        {
                            fLids.Add(fLine);
                        }

                        foreach (var otherFLine in fLids.ToList())
                        {
                            // Lines that are being checked, and their flat copies, are not
                            // treated as lines that meet others.
                            if (!objectsToCheck.Contains(otherFLine) && !featureLineDictionary.ContainsValue(otherFLine))
                            {
                                using (FeatureLine featureLine = otherFLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    // Keys and Values of an unmodified dictionary enumerate in the
                                    // same order, so ElementAt(i) on each refers to the same
                                    // parent and copy pair.
                                    for (int i = 0; i < featureLineDictionary.Count; i++)
                                    {
                                        ObjectId tempFLine = featureLineDictionary.Values.ElementAt(i);

                                        using (FeatureLine tempFeatureLine2dPoly = tempFLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            Point3d closestPoint1;
                                            Point3d closestPoint2;

                                            try
                                            {
                                                // Ends are dropped to Z = 0 so the search is in
                                                // plan. Passing false limits the closest point to
                                                // the copy itself.
                                                closestPoint1 = tempFeatureLine2dPoly.GetClosestPointTo(new Point3d(featureLine.StartPoint.X, featureLine.StartPoint.Y, 0), false);
                                                closestPoint2 = tempFeatureLine2dPoly.GetClosestPointTo(new Point3d(featureLine.EndPoint.X, featureLine.EndPoint.Y, 0), false);
                                            }
                                            catch
                                            {
                                                // A failed search stops testing this other line
                                                // against the remaining parents. The outer loop then
                                                // moves on to the next line.
                                                break;
                                            }

                                            Point2d p1 = new Point2d(featureLine.StartPoint.X, featureLine.StartPoint.Y);
                                            Point2d p2 = new Point2d(featureLine.EndPoint.X, featureLine.EndPoint.Y);
                                            Point2d cp1 = new Point2d(closestPoint1.X, closestPoint1.Y);
                                            Point2d cp2 = new Point2d(closestPoint2.X, closestPoint2.Y);

                                            double distance1 = cp1.GetDistanceTo(p1);
                                            double distance2 = cp2.GetDistanceTo(p2);

                                            // The start takes priority, so each pair yields at
                                            // most one record even when both ends are within the
                                            // fuzz distance.
                                            if (distance1 <= fuzzDistance)
                                            {
                                                string siteString = "";

                                                List<Point3d> siteLineRangeList = new List<Point3d>();

                                                // The record stores the parent's own id, taken from
                                                // the key, not the id of the temporary copy that is
                                                // erased later.
                                                ObjectId objectId = featureLineDictionary.Keys.ElementAt(i);

                                                double atPoint = tempFeatureLine2dPoly.GetDistAtPoint(closestPoint1);

                                                // A line with no site gets the localized
                                                // "unassigned" text in place of a site name.
                                                if (featureLine.SiteId == ObjectId.Null)
                                                {
                                                    siteString = Resources.AutoGrader_Unassigned;
                                                }
                                                else
                                                {
                                                    using( Site site = transaction.GetObject( featureLine.SiteId, OpenMode.ForRead ) as Site )
                                                        siteString = site.Name;
                                                }
                                                
                                                // Only the other line's elevation points are
                                                // collected, not its PI points.
                                                foreach (Point3d range in featureLine.GetPoints(FeatureLinePointType.ElevationPoint))
                                                    siteLineRangeList.Add(range);

                                                IntersectingLineData autoGraderIntersectingLineData = new IntersectingLineData(siteString, siteLineRangeList, objectId, atPoint);

                                                autoGraderParentLineDataList.Add(autoGraderIntersectingLineData);
                                            }
                                            else if (distance2 <= fuzzDistance)
                                            {
                                                string siteString = "";
                                                List<Point3d> siteLineRangeList = new List<Point3d>();
                                                ObjectId objectId = featureLineDictionary.Keys.ElementAt(i);
                                                // Station of the end's closest point along the flat
                                                // copy, measured in plan like the start case.
                                                double atPoint = tempFeatureLine2dPoly.GetDistAtPoint(closestPoint2);

                                                if (featureLine.SiteId == ObjectId.Null)
                                                {
                                                    siteString = Resources.AutoGrader_Unassigned;
                                                }
                                                else
                                                {
                                                    using( Site site = transaction.GetObject( featureLine.SiteId, OpenMode.ForRead ) as Site )
                                                        siteString = site.Name;
                                                }

                                                foreach (Point3d range in featureLine.GetPoints(FeatureLinePointType.ElevationPoint))
                                                    siteLineRangeList.Add(range);

                                                IntersectingLineData autoGraderIntersectingLineData = new IntersectingLineData(siteString, siteLineRangeList, objectId, atPoint);

                                                autoGraderParentLineDataList.Add(autoGraderIntersectingLineData);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The flat copies are erased only after all comparisons, because every
                        // other line is tested against each of them.
                        for (int i = 0; i < featureLineDictionary.Count; i++)
                        {
                            ObjectId tempFLine = featureLineDictionary.Values.ElementAt(i);

                            using (FeatureLine tempFeatureLine2dPoly = tempFLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                tempFeatureLine2dPoly.Erase();
                            }
                        }
                    }
                }
            }
            return autoGraderParentLineDataList;
        }
    }
}
