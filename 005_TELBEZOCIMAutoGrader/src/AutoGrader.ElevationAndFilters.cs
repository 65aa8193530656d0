/*
 * Picks an elevation for a point placed along a child feature line, using the lines that cross its
 * parent feature line. It also provides helpers for station text, feature line names and selection
 * filters. CalculateInsertionPointZValue keeps only the crossing data for the parent line and the
 * chosen site, and finds the nearest crossing on each side of the anchor station. It then gathers
 * the parent-line points between those crossings and returns the highest, lowest or mean elevation
 * across the three sets, as the child wrapper's mode asks. GetStationStringFormat turns the Civil
 * 3D grading station settings and the user precision into a numeric format string. The two filter
 * builders wrap type names or DXF names in an OR group for editor selection.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Returns a Point3d whose meaning depends on the mode. For HighPoint and LowPoint it is
        /// the chosen point itself, with that point's own X and Y. For MeanPoint only Z is set, and
        /// X and Y are zero. If no crossing lines remain, or the mode matches none of the three
        /// branches, the default Point3d at the origin is returned.
        /// </summary>
        private static Point3d CalculateInsertionPointZValue(ChildFeatureLineWrapper childFeatureLineWrapper, FeatureLine parentLine, Point3d anchorPoint, Point3d insertionPoint, List<IntersectingLineData> allIntersectingLines)
        {
            var result = new Point3d();

            var intersectingLines = new List<IntersectingLineData>();
            // The comparison is an exact string match. Any other value is used as a site name and
            // must equal SiteName exactly for a line to be kept.
            if (childFeatureLineWrapper.ElevationSite == "All sites")
            {
                intersectingLines = allIntersectingLines.Where(l => l.ParentLineId == parentLine.ObjectId).ToList();
            }
            else
            {
                intersectingLines = allIntersectingLines.Where(l => l.ParentLineId == parentLine.ObjectId && l.SiteName == childFeatureLineWrapper.ElevationSite).ToList();
            }
            // Sorting by station lets the loop below treat neighbouring entries as the nearest
            // crossings on each side of the anchor.
            intersectingLines = intersectingLines.OrderBy(l => l.ParentLineStation).ToList();
            // The anchor's station along the parent line divides the crossings into those before
            // it and those after it.
            var anchorPointStation = parentLine.GetDistAtPoint(anchorPoint);
            // A crossing line exactly at the anchor station is never chosen; left in, it would sit
            // between the lines before and after the anchor and hide them from the loop below.
            intersectingLines.RemoveAll(l => l.ParentLineStation == anchorPointStation);

            // An empty Points list marks a side with no crossing line. Every later step tests
            // Points.Count rather than the other fields to decide whether a side was found.
            var preLine = new IntersectingLineData("", new List<Point3d>(), new ObjectId(), 0);
            var postLine = new IntersectingLineData("", new List<Point3d>(), new ObjectId(), 0);
            // Traced with stations 10, 30 and 50. With anchor 40, index 0 fails both tests, and
            // index 1 finds 30 < 40 < 50, so pre is 30 and post is 50. With anchor 60, no pair
            // matches and the last index sets pre to 50 with no post. With anchor 5, index 0 sets
            // post to 10 with no pre.
            for (int i = 0; i < intersectingLines.Count; i++)
            {
                var intersectingLine = intersectingLines[i];
                if (i == 0 && intersectingLine.ParentLineStation > anchorPointStation)
                {
                    postLine = intersectingLine;
                    break;
                }
                // The last entry has no neighbour, so it can only serve as the line before the
                // anchor. Continue ends the loop because i is already the last index. A single
                // entry also ends up here when its station is below the anchor.
                if (i == intersectingLines.Count - 1)
                {
                    if (intersectingLine.ParentLineStation < anchorPointStation)
                    {
                        preLine = intersectingLine;

                    }
                    continue;
                }

                var nextintersectingLine = intersectingLines[i + 1];

                // A pair is needed to set both sides.
                if (intersectingLine.ParentLineStation < anchorPointStation && nextintersectingLine.ParentLineStation > anchorPointStation)
                {
                    preLine = intersectingLine;
                    postLine = nextintersectingLine;
                    break;
                }
            }
            // Collects parent-line points for the span between the chosen crossings. First comes
            // the parent point at each found crossing station, then the parent's elevation points
            // inside the span. With only one side found, the span is open toward the other end of
            // the line. With neither side found, the list stays empty.
            var allParentLinePoints = new List<Point3d>();
            if (preLine.Points.Count != 0)
            {
                allParentLinePoints.Add(parentLine.GetPointAtDist(preLine.ParentLineStation));
            }
            if (postLine.Points.Count != 0)
            {
                allParentLinePoints.Add(parentLine.GetPointAtDist(postLine.ParentLineStation));
            }

            var pgPoints = parentLine.GetPoints(FeatureLinePointType.ElevationPoint);
            foreach (Point3d gp in pgPoints)
            {
                // The bounds are strict, so an elevation point lying exactly at a crossing station
                // is not added a second time beside the point already taken with GetPointAtDist.
                if (preLine.Points.Count != 0 && postLine.Points.Count != 0)
                {
                    if (parentLine.GetDistAtPoint(gp) > preLine.ParentLineStation && parentLine.GetDistAtPoint(gp) < postLine.ParentLineStation)
                    {
                        allParentLinePoints.Add(gp);
                    }
                }
                else if (preLine.Points.Count != 0 && postLine.Points.Count == 0)
                {
                    if (parentLine.GetDistAtPoint(gp) > preLine.ParentLineStation)
                    {
                        allParentLinePoints.Add(gp);
                    }
                }
                else if (preLine.Points.Count == 0 && postLine.Points.Count != 0)
                {
                    if (parentLine.GetDistAtPoint(gp) < postLine.ParentLineStation)
                    {
                        allParentLinePoints.Add(gp);
                    }
                }
            }

            // For each of the three sets, this finds the highest Z. Among points sharing that Z,
            // it keeps the one farthest from the insertion point in plan, using X and Y only,
            // together with that distance. An empty set keeps negative infinity as its maximum, so
            // it loses every comparison below.
            if (childFeatureLineWrapper.SelectedCalculateElevationFromEnum == CalculateElevationFromEnum.HighPoint)
            {
                Point3d preHighPoint = new Point3d();
                Point3d postHighPoint = new Point3d();
                Point3d parentLineHighPoint = new Point3d();
                double preHighPointDistToPoint = double.NegativeInfinity;
                double postHighPointDistToPoint = double.NegativeInfinity;
                double parentLineHighPointDistToPoint = double.NegativeInfinity;

                var preLineMaxZ = double.NegativeInfinity;
                var postLineMaxZ = double.NegativeInfinity;
                var parentLineMaxZ = double.NegativeInfinity;

                if (preLine.Points.Count != 0)
                {
                    // The descending sort puts the top Z first, and the Where keeps only exact
                    // ties with it. The strict greater-than keeps the first of several equally
                    // distant ties.
                    var maxItems = preLine.Points.OrderByDescending(p => p.Z).ToList();
                    var maxItem = maxItems[0];

                    preLineMaxZ = maxItem.Z;
                    maxItems = maxItems.Where(p => p.Z == preLineMaxZ).ToList();
                    foreach (var item in maxItems)
                    {
                        var insertionPointTemporary = new Point2d(item.X, item.Y);
                        var distance = insertionPointTemporary.GetDistanceTo(new Point2d(insertionPoint.X, insertionPoint.Y));
                        if (distance > preHighPointDistToPoint)
                        {
                            preHighPointDistToPoint = distance;
                            preHighPoint = item;
                        }
                    }
                }
                if (postLine.Points.Count != 0)
                {
                    var maxItems = postLine.Points.OrderByDescending(p => p.Z).ToList();
                    var maxItem = maxItems[0];
                    postLineMaxZ = maxItem.Z;
                    maxItems = maxItems.Where(p => p.Z == postLineMaxZ).ToList();
                    foreach (var item in maxItems)
                    {
                        var insertionPointTemporary = new Point2d(item.X, item.Y);
                        var distance = insertionPointTemporary.GetDistanceTo(new Point2d(insertionPoint.X, insertionPoint.Y));
                        if (distance > postHighPointDistToPoint)
                        {
                            postHighPointDistToPoint = distance;
                            postHighPoint = item;
                        }
                    }
                }
                if (allParentLinePoints.Count != 0)
                {
                    var maxItems = allParentLinePoints.OrderByDescending(p => p.Z).ToList();
                    var maxItem = maxItems[0];
                    parentLineMaxZ = maxItem.Z;

                    maxItems = maxItems.Where(p => p.Z == parentLineMaxZ).ToList();
                    foreach (var item in maxItems)
                    {
                        var insertionPointTemporary = new Point2d(item.X, item.Y);
                        var distance = insertionPointTemporary.GetDistanceTo(new Point2d(insertionPoint.X, insertionPoint.Y));
                        if (distance > parentLineHighPointDistToPoint)
                        {
                            parentLineHighPointDistToPoint = distance;
                            parentLineHighPoint = item;
                        }
                    }
                }

                // The three blocks run in turn, and a later block may overwrite result. So when Z
                // and distance are both equal, the later source wins: a pre and post tie gives
                // post, a pre and parent tie gives parent, and a post and parent tie gives parent.
                // Example: pre maximum 10, post maximum 12 at distance 5, parent maximum 12 at
                // distance 8. The post block's tie test fails (5 < 8), and the parent block sets
                // the parent point.
                if(!double.IsNegativeInfinity(preLineMaxZ))
                {
                    // When all three maxima are equal the farthest of the three points is taken.
                    if (preLineMaxZ > postLineMaxZ && preLineMaxZ > parentLineMaxZ)
                    {
                        result = preHighPoint;
                    }
                    else if(preLineMaxZ == postLineMaxZ && preLineMaxZ > parentLineMaxZ)
                    {
                        if (preHighPointDistToPoint >= postHighPointDistToPoint)
                        {
                            result = preHighPoint;
                        }
                    }
                    else if (preLineMaxZ == parentLineMaxZ && preLineMaxZ > postLineMaxZ)
                    {
                        if (preHighPointDistToPoint >= parentLineHighPointDistToPoint)
                        {
                            result = preHighPoint;
                        }
                    }
                    else if (preLineMaxZ == postLineMaxZ && preLineMaxZ == parentLineMaxZ)
                    {
                        // On equal distances, the order of these tests prefers the parent point,
                        // then post, then pre. The later blocks have no all-equal branch, so the
                        // choice made here stands.
                        if (parentLineHighPointDistToPoint >= preHighPointDistToPoint && parentLineHighPointDistToPoint >= postHighPointDistToPoint)
                            result = parentLineHighPoint;
                        else if (postHighPointDistToPoint >= preHighPointDistToPoint)
                            result = postHighPoint;
                        else
                            result = preHighPoint;
                    }
                } 
                // An absent pre side counts as negative infinity. A post maximum that beats the
                // parent's is therefore enough to take the post point, and a post maximum equal to
                // the parent's goes to the distance test.
                if (!double.IsNegativeInfinity(postLineMaxZ))
                {
                    if (postLineMaxZ > preLineMaxZ && postLineMaxZ > parentLineMaxZ)
                    {
                        result = postHighPoint;
                    }
                    else if (postLineMaxZ == preLineMaxZ && postLineMaxZ > parentLineMaxZ)
                    {
                        if (postHighPointDistToPoint >= preHighPointDistToPoint)
                        {
                            result = postHighPoint;
                        }
                    }
                    else if (postLineMaxZ == parentLineMaxZ && postLineMaxZ > preLineMaxZ)
                    {
                        if (postHighPointDistToPoint >= parentLineHighPointDistToPoint)
                        {
                            result = postHighPoint;
                        }
                    }
                } 
                // The parent-line block runs last, so its equal-distance ties win over both
                // crossing lines.
                if (!double.IsNegativeInfinity(parentLineMaxZ))
                {
                    if (parentLineMaxZ > preLineMaxZ && parentLineMaxZ > postLineMaxZ)
                    {
                        result = parentLineHighPoint;
                    }
                    else if (parentLineMaxZ == preLineMaxZ && parentLineMaxZ > postLineMaxZ)
                    {
                        if (parentLineHighPointDistToPoint >= preHighPointDistToPoint)
                        {
                            result = parentLineHighPoint;
                        }
                    }
                    else if (parentLineMaxZ == postLineMaxZ && parentLineMaxZ > preLineMaxZ)
                    {
                        if (parentLineHighPointDistToPoint >= postHighPointDistToPoint)
                        {
                            result = parentLineHighPoint;
                        }
                    }
                }
            }
            else if (childFeatureLineWrapper.SelectedCalculateElevationFromEnum == CalculateElevationFromEnum.LowPoint)
            {
                // Mirrors the high-point mode using minima. An empty set keeps positive infinity,
                // so it never wins. Ties in Z still go to the point farthest from the insertion
                // point in plan, and the later blocks again win equal-distance ties.
                Point3d preLowPoint = new Point3d();
                Point3d postLowPoint = new Point3d();
                Point3d parentLineLowPoint = new Point3d();
                double preLowPointDistToPoint = double.NegativeInfinity;
                double postLowPointDistToPoint = double.NegativeInfinity;
                double parentLineLowPointDistToPoint = double.NegativeInfinity;

                var preLineMinZ = double.PositiveInfinity;
                var postLineMinZ = double.PositiveInfinity;
                var parentLineMinZ = double.PositiveInfinity;

                if (preLine.Points.Count != 0)
                {
                    // Here maxItems holds points in ascending Z order, so its first entry is the
                    // minimum and the Where keeps all points sharing it.
                    var maxItems = preLine.Points.OrderBy(p => p.Z).ToList();
                    var maxItem = maxItems[0];

                    preLineMinZ = maxItem.Z;
                    maxItems = maxItems.Where(p => p.Z == preLineMinZ).ToList();
                    foreach (var item in maxItems)
                    {
                        var insertionPointTemporary = new Point2d(item.X, item.Y);
                        var distance = insertionPointTemporary.GetDistanceTo(new Point2d(insertionPoint.X, insertionPoint.Y));
                        if (distance > preLowPointDistToPoint)
                        {
                            preLowPointDistToPoint = distance;
                            preLowPoint = item;
                        }
                    }
                }
                if (postLine.Points.Count != 0)
                {
                    var maxItems = postLine.Points.OrderBy(p => p.Z).ToList();
                    var maxItem = maxItems[0];

                    postLineMinZ = maxItem.Z;

                    maxItems = maxItems.Where(p => p.Z == postLineMinZ).ToList();
                    foreach (var item in maxItems)
                    {
                        var insertionPointTemporary = new Point2d(item.X, item.Y);
                        var distance = insertionPointTemporary.GetDistanceTo(new Point2d(insertionPoint.X, insertionPoint.Y));
                        if (distance > postLowPointDistToPoint)
                        {
                            postLowPointDistToPoint = distance;
                            postLowPoint = item;
                        }
                    }
                }
                if (allParentLinePoints.Count != 0)
                {
                    var maxItems = allParentLinePoints.OrderBy(p => p.Z).ToList();
                    var maxItem = maxItems[0];

                    parentLineMinZ = maxItem.Z;

                    maxItems = maxItems.Where(p => p.Z == parentLineMinZ).ToList();
                    foreach (var item in maxItems)
                    {
                        var insertionPointTemporary = new Point2d(item.X, item.Y);
                        var distance = insertionPointTemporary.GetDistanceTo(new Point2d(insertionPoint.X, insertionPoint.Y));
                        if (distance > parentLineLowPointDistToPoint)
                        {
                            parentLineLowPointDistToPoint = distance;
                            parentLineLowPoint = item;
                        }
                    }
                }

                // Example: pre minimum 4 at distance 3, post minimum 4 at distance 3, parent
                // minimum 6. This block sets pre because 3 >= 3, then the post block also passes
                // its test and replaces it with post.
                if (!double.IsPositiveInfinity(preLineMinZ))
                {
                    if (preLineMinZ < postLineMinZ && preLineMinZ < parentLineMinZ)
                    {
                        result = preLowPoint;
                    }
                    else if (preLineMinZ == postLineMinZ && preLineMinZ < parentLineMinZ)
                    {
                        if (preLowPointDistToPoint >= postLowPointDistToPoint)
                        {
                            result = preLowPoint;
                        }
                    }
                    else if (preLineMinZ == parentLineMinZ && preLineMinZ < postLineMinZ)
                    {
                        if (preLowPointDistToPoint >= parentLineLowPointDistToPoint)
                        {
                            result = preLowPoint;
                        }
                    }
                    else if (preLineMinZ == postLineMinZ && preLineMinZ == parentLineMinZ)
                    {
                        // All three minima are equal: the farthest point wins, with parent, then
                        // post, then pre preferred when distances are equal.
                        if (parentLineLowPointDistToPoint >= preLowPointDistToPoint && parentLineLowPointDistToPoint >= postLowPointDistToPoint)
                            result = parentLineLowPoint;
                        else if (postLowPointDistToPoint >= preLowPointDistToPoint)
                            result = postLowPoint;
                        else
                            result = preLowPoint;
                    }
                }
                if (!double.IsPositiveInfinity(postLineMinZ))
                {
                    if (postLineMinZ < preLineMinZ && postLineMinZ < parentLineMinZ)
                    {
                        result = postLowPoint;
                    }
                    else if (postLineMinZ == preLineMinZ && postLineMinZ < parentLineMinZ)
                    {
                        if (postLowPointDistToPoint >= preLowPointDistToPoint)
                        {
                            result = postLowPoint;
                        }
                    }
                    else if (postLineMinZ == parentLineMinZ && postLineMinZ < preLineMinZ)
                    {
                        if (postLowPointDistToPoint >= parentLineLowPointDistToPoint)
                        {
                            result = postLowPoint;
                        }
                    }
                }
                // The parent block runs last in this mode too, so it settles the ties it takes
                // part in.
                if (!double.IsPositiveInfinity(parentLineMinZ))
                {
                    if (parentLineMinZ < preLineMinZ && parentLineMinZ < postLineMinZ)
                    {
                        result = parentLineLowPoint;
                    }
                    else if (parentLineMinZ == preLineMinZ && parentLineMinZ < postLineMinZ)
                    {
                        if (parentLineLowPointDistToPoint >= preLowPointDistToPoint)
                        {
                            result = parentLineLowPoint;
                        }
                    }
                    else if (parentLineMinZ == postLineMinZ && parentLineMinZ < preLineMinZ)
                    {
                        if (parentLineLowPointDistToPoint >= postLowPointDistToPoint)
                        {
                            result = parentLineLowPoint;
                        }
                    }
                }
            }
            else if (childFeatureLineWrapper.SelectedCalculateElevationFromEnum == CalculateElevationFromEnum.MeanPoint)
            {
                // Every point counts once, so a set with more points weighs more in the average.
                // Example: pre Z values 10 and 12, post Z 14, and parent points 11 and 13 give
                // (10+12+14+11+13)/5 = 12.
                var allZPoints = new List<double>();
                if (preLine.Points.Count != 0)
                {
                    foreach (var item in preLine.Points)
                    {
                        allZPoints.Add(item.Z);
                    }
                }
                if (postLine.Points.Count != 0)
                {
                    foreach (var item in postLine.Points)
                    {
                        allZPoints.Add(item.Z);
                    }
                }
                if (allParentLinePoints.Count != 0)
                {
                    foreach (var item in allParentLinePoints)
                    {
                        allZPoints.Add(item.Z);
                    }
                }
                if (allZPoints.Count != 0)
                {
                    var meanZ = allZPoints.Average();
                    result = new Point3d(0, 0, meanZ); 
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a custom numeric format such as 0+00.00. It is made of a literal plus, one zero
        /// per character of the delimiter suffix, a decimal point, then one zero per rounding
        /// place. Formatting 1234.5 with 0+00.00 gives 12+34.50, since the plus sits as a literal
        /// between digit placeholders.
        /// </summary>
        internal static string GetStationStringFormat()
        {
            var stationDelimeter = CivilApplication.ActiveDocument.Settings.GetSettings<SettingsGrading>().Station.StationDelimiterPosition.Value;
            // What is left of the enum name after its first ten characters sets the digits after
            // the plus; a shorter name, such as None, leaves none.
            var stationDelimeterName = stationDelimeter.ToString();
            var stationDelimeterStringValue = stationDelimeterName.Length >= 10 ? stationDelimeterName.Substring(10) : "";

            int fineroundingPlaces;
            int roundingPlaces;

            // The user setting either selects drawing precision or holds a digit count as text. A
            // value that does not parse as an integer falls back to two places.
            if (UserSettings.Default.Precision.Equals("Use Drawing Precision"))
            {
                roundingPlaces = int.TryParse(DrawingPrecision, out fineroundingPlaces)
                    ? fineroundingPlaces
                    : 2;
            }
            else
                roundingPlaces = int.TryParse(UserSettings.Default.Precision, out fineroundingPlaces)
                    ? fineroundingPlaces
                    : 2;
            var formatString = "0+";
            // Only the number of characters in the suffix matters, not their values. A
            // two-character suffix with precision 3 yields 0+00.000.
            foreach (var item in stationDelimeterStringValue)
            {
                formatString = formatString + "0";
            }
            formatString = formatString + ".";
            // A zero or negative place count adds no zeros here, so the string ends at the decimal
            // point.
            for (int i = 0; i < roundingPlaces; i++)
            {
                formatString = formatString + "0";
            }

            return formatString;
        }
        
        /// <summary>
        /// Looks up the handle in the active document's database and reads the feature line's name
        /// inside a transaction. The transaction is never committed, so it is discarded when
        /// disposed. Only Name is read from the object.
        /// </summary>
        public static string GetFeatureLineName(Handle featureLineHandle)
        {
            Document doc = AcApp.DocumentManager.MdiActiveDocument;
            string name;

            Database db = doc.Database;
            using (doc.TransactionManager.StartTransaction())
            {
                // False tells GetObjectId not to create an id when the handle is not already known
                // to the database.
                ObjectId objectId = db.GetObjectId(false, featureLineHandle, 0);
                using (FeatureLine line = objectId.GetObject(OpenMode.ForWrite) as FeatureLine)
                {
                    name = line.Name;
                }
            }
            return name;
        }

        /// <summary>
        /// Places one DXF start-code entry per type between the opening and closing OR markers, so
        /// the filter matches an entity of any listed type. RXObject.GetClass supplies the DXF name
        /// for each managed type.
        /// </summary>
        private static SelectionFilter CreateSelectionFilter(params Type[] types)
        {
            // The operator entries must bracket the type entries in this order for the OR group to
            // be read as one condition.
            var filterList = new List<TypedValue> { new TypedValue((int)DxfCode.Operator, "<OR") };
            foreach (var type in types)
            {
                filterList.Add(new TypedValue((int)DxfCode.Start, RXObject.GetClass(type).DxfName));
            }
            filterList.Add(new TypedValue((int)DxfCode.Operator, "OR>"));

            return new SelectionFilter(filterList.ToArray());
        }


        /// <summary>
        /// Builds the same OR group as CreateSelectionFilter, but the caller passes DXF names
        /// directly as strings, so no managed type is needed. The names are used as given for the
        /// start-code match.
        /// </summary>
        private static SelectionFilter CreateSelectionFilterByName(List<string> typeNames)
        {
            var filterList = new List<TypedValue> { new TypedValue((int)DxfCode.Operator, "<OR") };
            foreach (var type in typeNames)
            {
                filterList.Add(new TypedValue((int)DxfCode.Start, type));
            }
            filterList.Add(new TypedValue((int)DxfCode.Operator, "OR>"));

            return new SelectionFilter(filterList.ToArray());
        }
    }
}
