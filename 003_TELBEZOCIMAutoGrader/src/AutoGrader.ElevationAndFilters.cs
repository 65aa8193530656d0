/*
 * Picks an elevation point for a child feature line from the lines that cross its parent feature
 * line and from the parent's own vertices, using the high, low or mean rule set on the child's
 * wrapper. The chosen point comes from one crossing on each side of the start station and the
 * parent vertices between them. The other static helpers stand alone and share no state: one reads
 * a feature line's name from a drawing handle, one builds a station format string from Civil 3D
 * grading settings and the user's precision setting, and two build OR selection filters from RX
 * types or DXF names.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using ACApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcCo = Autodesk.AutoCAD.Colors;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcEd = Autodesk.AutoCAD.EditorInput;
using AcGe = Autodesk.AutoCAD.Geometry;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcGs = Autodesk.AutoCAD.GraphicsSystem;
using AcRx = Autodesk.AutoCAD.Runtime;
using AcWnd = Autodesk.AutoCAD.Windows;
using AecLayout = Autodesk.Aec.Layout;
using AeccData = Autodesk.Aec.DatabaseServices;
using AeccPress = Autodesk.Aec.PropertyData.DatabaseServices;
using TelbezoCim = TELBEZO.CIM.AutoGrader;
using Civil = Autodesk.Civil;
using Db = Autodesk.AutoCAD.DatabaseServices;
using Ed = Autodesk.AutoCAD.EditorInput;
using Ge = Autodesk.AutoCAD.Geometry;
using Rx = Autodesk.AutoCAD.Runtime;
using Gi = Autodesk.AutoCAD.GraphicsInterface;
using Gs = Autodesk.AutoCAD.GraphicsSystem;
using Wnd = Autodesk.AutoCAD.Windows;
using Colors = Autodesk.AutoCAD.Colors;
using Layout = Autodesk.Aec.Layout;
using Press = Autodesk.Aec.PropertyData.DatabaseServices;
using Data = Autodesk.Aec.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Runtime.CompilerServices;
using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Returns a point whose Z is the chosen elevation. For high and low, X and Y belong to the
        /// picked source point. For mean, X and Y are zero. When no candidate exists, or the
        /// wrapper's enum is none of the three handled values, the result is the default Point3d at
        /// the origin. Stations are measured along parentLine, and start and end are expected to
        /// lie on it.
        /// </summary>
        private static Point3d CalculateMaxFeatureLineElevationPoint(ChildFeatureLineWrapper wrapper, FeatureLine parentLine, Point3d start, Point3d end, List<IntersectingLineData> lineData)
        {
            //Get Child/Parent Lines
            ChildFeatureLineWrapper childFeatureLineWrapper = wrapper;
            FeatureLine parentLine1 = parentLine;
            //Set up Return Value
            Point3d currentPoint = new Point3d();
            //Set up IntersectingLineData overrun
            List<IntersectingLineData> IntersectsAfter = new List<IntersectingLineData>();
            // With "Through", crossings exactly at the start or end station are dropped. Any other
            // value keeps them. For start at station 0 and end at 50, a crossing at 50 is kept
            // only in the inclusive case.
            if (childFeatureLineWrapper.ElevationSite == "Through")
            {
                IntersectsAfter = lineData.Where(x => x.ParentLineStation > (parentLine1.GetDistAtPoint(start)) && x.ParentLineStation < (parentLine1.GetDistAtPoint(end))).ToList();
            }
            else
            {
                IntersectsAfter = lineData.Where(x => x.ParentLineStation >= (parentLine1.GetDistAtPoint(start)) && x.ParentLineStation <= (parentLine1.GetDistAtPoint(end))).ToList();
            }
            // The neighbour search below walks the list by index and needs ascending stations.
            IntersectsAfter = IntersectsAfter.OrderBy(x => x.ParentLineStation).ToList();

            ////Select Point
            double start_station = parentLine1.GetDistAtPoint(start);
            // An empty Points list is the "not found" marker. Every later test checks
            // Points.Count, never the name, id or station, so a found crossing with no points
            // counts as missing.
            IntersectingLineData before_feature_line = new IntersectingLineData("", new List<Point3d>(), new ObjectId(), 0);
            IntersectingLineData after_feature_line = new IntersectingLineData("", new List<Point3d>(), new ObjectId(), 0);
            // Finds the first neighbouring pair with one station strictly below start_station and
            // the next strictly above. For stations 10, 25 and 40 with start 30, the pair is 25
            // and 40. When no station lies below start_station, the first one above it is the
            // after side and no before side is found. A crossing exactly at start_station is
            // neither before nor after.
            for (int i = 0; i < IntersectsAfter.Count; i++)
            {
                IntersectingLineData curr_feature_line = IntersectsAfter[i];
                if (curr_feature_line.ParentLineStation > start_station)
                {
                    after_feature_line = curr_feature_line;
                    break;
                }

                if (i == IntersectsAfter.Count - 1)
                {
                    if (curr_feature_line.ParentLineStation < start_station)
                    {
                        before_feature_line = curr_feature_line;
                    }
                    break;
                }

                IntersectingLineData next_feature_line = IntersectsAfter[i + 1];
                if (curr_feature_line.ParentLineStation < start_station && next_feature_line.ParentLineStation > start_station)
                {
                    before_feature_line = curr_feature_line;
                    after_feature_line = next_feature_line;
                    break;
                }
            }

            // The candidates on the parent line are its points at the bracketing crossing
            // stations, plus its vertices that fall in the stretch the crossings allow.
            List<Point3d> station_points = new List<Point3d>(); ;
            if (before_feature_line.Points.Count != 0)
            {
                station_points.Add(parentLine1.GetPointAtDist(before_feature_line.ParentLineStation));
            }
            if (after_feature_line.Points.Count != 0)
            {
                station_points.Add(parentLine1.GetPointAtDist(after_feature_line.ParentLineStation));
            }
            // Vertices are kept strictly between the two crossings when both exist. With only one
            // crossing, vertices are kept beyond it or before it. When neither crossing is found,
            // no vertex is added, and station_points stays empty.
            foreach (Point3d vertex in parentLine1.GetPoints(FeatureLinePointType.AllPoints))
            {
                if (before_feature_line.Points.Count != 0 && after_feature_line.Points.Count != 0)
                {
                    if ((parentLine1.GetDistAtPoint(vertex) > before_feature_line.ParentLineStation) && (parentLine1.GetDistAtPoint(vertex) < after_feature_line.ParentLineStation))
                    {
                        station_points.Add(vertex);
                    }
                }
                else if (before_feature_line.Points.Count != 0 && after_feature_line.Points.Count == 0)
                {
                    if (parentLine1.GetDistAtPoint(vertex) > before_feature_line.ParentLineStation)
                    {
                        station_points.Add(vertex);
                    }
                }
                else if (before_feature_line.Points.Count == 0 && after_feature_line.Points.Count != 0)
                {
                    if (parentLine1.GetDistAtPoint(vertex) < after_feature_line.ParentLineStation)
                    {
                        station_points.Add(vertex);
                    }
                }
            }

            // Three sources are scored separately: the before crossing's points, the after
            // crossing's points, and the parent candidates. Each source's score is its highest Z.
            // NegativeInfinity means the source is empty, so that source can never win a
            // comparison.
            if (childFeatureLineWrapper.SelectedCalculateElevationFromEnum == CalculateElevationFromEnum.HighPoint)
            {
                Point3d preLineElevation = new Point3d();
                Point3d postLineElevation = new Point3d();
                Point3d parentLineElevation = new Point3d();

                double preLineMaxZ = Double.NegativeInfinity;
                double postLineMaxZ = Double.NegativeInfinity;
                double parentLineMaxZ = Double.NegativeInfinity;

                double preXyDistanceMax = Double.NegativeInfinity;
                double postXyDistanceMax = Double.NegativeInfinity;
                double parentXyDistanceMax = Double.NegativeInfinity;

                if (before_feature_line.Points.Count != 0)
                {
                    // Sorting descending puts the peak first. Only points at exactly that Z are
                    // kept, and among them the one farthest from end in plan wins. For peaks at
                    // (0,0,5) and (8,6,5) with end at the origin, distances are 0 and 10, so
                    // (8,6,5) is chosen. On equal distances the first point in sorted order stays.
                    var points = before_feature_line.Points.OrderByDescending(pt => pt.Z).ToList();
                    preLineMaxZ = points[0].Z;

                    //filter by peak
                    points = (points.Where(e => e.Z == preLineMaxZ)).ToList();

                    foreach (var item in points)
                    {
                        var predictedXYDistance = new Point2d(item.X, item.Y);
                        var checkXyDistance = predictedXYDistance.GetDistanceTo(new Point2d(end.X, end.Y));
                        if (checkXyDistance > preXyDistanceMax)
                        {
                            preXyDistanceMax = checkXyDistance;
                            preLineElevation = item;
                        }
                    }
                }

                if (after_feature_line.Points.Count != 0)
                {
                    var points = after_feature_line.Points.OrderByDescending(pt => pt.Z).ToList();
                    postLineMaxZ = points[0].Z;

                    //filter by peak
                    points = (points.Where(e => e.Z == postLineMaxZ)).ToList();

                    foreach (var item in points)
                    {
                        var predictedXYDistance = new Point2d(item.X, item.Y);
                        var checkXyDistance = predictedXYDistance.GetDistanceTo(new Point2d(end.X, end.Y));
                        if (checkXyDistance > postXyDistanceMax)
                        {
                            postXyDistanceMax = checkXyDistance;
                            postLineElevation = item;
                        }
                    }
                }

                if (station_points.Count != 0)
                {
                    // This reorders and trims station_points in place. Only peak points survive,
                    // which is why the low and mean branches never see both filters.
                    station_points = station_points.OrderByDescending(pt => pt.Z).ToList();
                    parentLineMaxZ = station_points[0].Z;

                    //filter by peak
                    station_points = (station_points.Where(e => e.Z == parentLineMaxZ)).ToList();

                    foreach (var item in station_points)
                    {
                        var predictedXYDistance = new Point2d(item.X, item.Y);
                        var checkXyDistance = predictedXYDistance.GetDistanceTo(new Point2d(end.X, end.Y));
                        if (checkXyDistance > parentXyDistanceMax)
                        {
                            parentXyDistanceMax = checkXyDistance;
                            parentLineElevation = item;
                        }
                    }
                }


                // The three blocks run in order, and a later block overwrites an earlier one, so
                // on full ties the later source wins. With pre and post both at Z 5 and distance
                // 10 and no parent candidates, the pre block picks pre and the post block then
                // picks post. With pre 7, post 5 and parent 6, only the pre block assigns.
                if (!Double.IsNegativeInfinity(preLineMaxZ))
                {
                    if (preLineMaxZ > postLineMaxZ
                        && preLineMaxZ > parentLineMaxZ)
                    {
                        currentPoint = preLineElevation;
                    }
                    else if (preLineMaxZ == postLineMaxZ && preLineMaxZ > parentLineMaxZ && preXyDistanceMax >= postXyDistanceMax)
                    {
                        currentPoint = preLineElevation;
                    }
                    else if (preLineMaxZ == parentLineMaxZ && preLineMaxZ >= postLineMaxZ && preXyDistanceMax >= parentXyDistanceMax && (preLineMaxZ > postLineMaxZ || preXyDistanceMax >= postXyDistanceMax))
                    {
                        currentPoint = preLineElevation;
                    }
                }

                // This mirrors the pre block with post as the candidate. An equal distance against
                // pre lets post take over from an earlier pre assignment.
                if (!Double.IsNegativeInfinity(postLineMaxZ))
                {
                    if (postLineMaxZ > preLineMaxZ
                        && postLineMaxZ > parentLineMaxZ)
                    {
                        currentPoint = postLineElevation;
                    }
                    else if (postLineMaxZ == preLineMaxZ && postLineMaxZ > parentLineMaxZ && postXyDistanceMax >= preXyDistanceMax)
                    {
                        currentPoint = postLineElevation;
                    }
                    else if (postLineMaxZ == parentLineMaxZ && postLineMaxZ >= preLineMaxZ && postXyDistanceMax >= parentXyDistanceMax && (postLineMaxZ > preLineMaxZ || postXyDistanceMax >= preXyDistanceMax))
                    {
                        currentPoint = postLineElevation;
                    }
                }

                // The parent block runs last, so it wins any tie in Z and distance against either
                // crossing.
                if (!Double.IsNegativeInfinity(parentLineMaxZ))
                {
                    if (parentLineMaxZ > preLineMaxZ
                        && parentLineMaxZ > postLineMaxZ)
                    {
                        currentPoint = parentLineElevation;
                    }
                    else if (parentLineMaxZ == preLineMaxZ && parentLineMaxZ > postLineMaxZ && parentXyDistanceMax >= preXyDistanceMax)
                    {
                        currentPoint = parentLineElevation;
                    }
                    else if (parentLineMaxZ == postLineMaxZ && parentLineMaxZ >= preLineMaxZ && parentXyDistanceMax >= postXyDistanceMax && (parentLineMaxZ > preLineMaxZ || parentXyDistanceMax >= preXyDistanceMax))
                    {
                        currentPoint = parentLineElevation;
                    }
                }
            }
            else if (childFeatureLineWrapper.SelectedCalculateElevationFromEnum == CalculateElevationFromEnum.LowPoint)
            {
                // This mirrors the high branch with minimum Z. PositiveInfinity marks an empty
                // source, so an empty source is never the lowest.
                Point3d preLineElevation = new Point3d();
                Point3d postLineElevation = new Point3d();
                Point3d parentLineElevation = new Point3d();

                double preLineMinZ = Double.PositiveInfinity;
                double postLineMinZ = Double.PositiveInfinity;
                double parentLineMinZ = Double.PositiveInfinity;

                double preXyDistanceMax = Double.NegativeInfinity;
                double postXyDistanceMax = Double.NegativeInfinity;
                double parentXyDistanceMax = Double.NegativeInfinity;

                //find lowest point from child line and get its end closest xydistanct 
                if (before_feature_line.Points.Count != 0)
                {
                    // The lowest Z comes first after the ascending sort. Among points at that Z,
                    // the code keeps the one with the largest plan distance from end, not the
                    // smallest. For lows at (3,4,2) and (6,8,2) with end at the origin, distances
                    // are 5 and 10, so (6,8,2) is chosen.
                    var points = before_feature_line.Points.OrderBy(pt => pt.Z).ToList();
                    preLineMinZ = points[0].Z;

                    //filter by itslef
                    points = points.Where(e => e.Z == preLineMinZ).ToList();

                    foreach (Point3d item in points)
                    {
                        var predictedXYDistance = new Point2d(item.X, item.Y);
                        var checkXyDistance = predictedXYDistance.GetDistanceTo(new Point2d(end.X, end.Y));
                        if (checkXyDistance > preXyDistanceMax)
                        {
                            preXyDistanceMax = checkXyDistance;
                            preLineElevation = item;
                        }
                    }
                }

                if (after_feature_line.Points.Count != 0)
                {
                    var points = after_feature_line.Points.OrderBy(pt => pt.Z).ToList();
                    postLineMinZ = points[0].Z;

                    //filter by itslef
                    points = points.Where(e => e.Z == postLineMinZ).ToList();

                    foreach (var item in points)
                    {
                        var predictedXYDistance = new Point2d(item.X, item.Y);
                        var checkXyDistance = predictedXYDistance.GetDistanceTo(new Point2d(end.X, end.Y));
                        if (checkXyDistance > postXyDistanceMax)
                        {
                            postXyDistanceMax = checkXyDistance;
                            postLineElevation = item;
                        }
                    }
                }

                if (station_points.Count != 0)
                {
                    station_points = station_points.OrderBy(pt => pt.Z).ToList();
                    parentLineMinZ = station_points[0].Z;

                    //filter by itslef
                    station_points = station_points.Where(e => e.Z == parentLineMinZ).ToList();

                    foreach (var item in station_points)
                    {
                        var predictedXYDistance = new Point2d(item.X, item.Y);
                        var checkXyDistance = predictedXYDistance.GetDistanceTo(new Point2d(end.X, end.Y));
                        if (checkXyDistance > parentXyDistanceMax)
                        {
                            parentXyDistanceMax = checkXyDistance;
                            parentLineElevation = item;
                        }
                    }
                }


                // Resolution follows the same overwrite order as the high branch: pre, then post,
                // then parent, with the comparisons reversed. An equal Z still falls back to the
                // larger plan distance.
                if (!Double.IsPositiveInfinity(preLineMinZ))
                {
                    if (preLineMinZ < postLineMinZ
                        && preLineMinZ < parentLineMinZ)
                    {
                        currentPoint = preLineElevation;
                    }
                    else if (preLineMinZ == postLineMinZ && preLineMinZ < parentLineMinZ && preXyDistanceMax >= postXyDistanceMax)
                    {
                        currentPoint = preLineElevation;
                    }
                    else if (preLineMinZ == parentLineMinZ && preLineMinZ <= postLineMinZ && preXyDistanceMax >= parentXyDistanceMax && (preLineMinZ < postLineMinZ || preXyDistanceMax >= postXyDistanceMax))
                    {
                        currentPoint = preLineElevation;
                    }
                }

                if (!Double.IsPositiveInfinity(postLineMinZ))
                {
                    if (postLineMinZ < preLineMinZ
                        && postLineMinZ < parentLineMinZ)
                    {
                        currentPoint = postLineElevation;
                    }
                    else if (postLineMinZ == preLineMinZ && postLineMinZ < parentLineMinZ && postXyDistanceMax >= preXyDistanceMax)
                    {
                        currentPoint = postLineElevation;
                    }
                    else if (postLineMinZ == parentLineMinZ && postLineMinZ <= preLineMinZ && postXyDistanceMax >= parentXyDistanceMax && (postLineMinZ < preLineMinZ || postXyDistanceMax >= preXyDistanceMax))
                    {
                        currentPoint = postLineElevation;
                    }
                }

                if (!Double.IsPositiveInfinity(parentLineMinZ))
                {
                    if (parentLineMinZ < preLineMinZ
                        && parentLineMinZ < postLineMinZ)
                    {
                        currentPoint = parentLineElevation;
                    }
                    else if (parentLineMinZ == preLineMinZ && parentLineMinZ < postLineMinZ && parentXyDistanceMax >= preXyDistanceMax)
                    {
                        currentPoint = parentLineElevation;
                    }
                    else if (parentLineMinZ == postLineMinZ && parentLineMinZ <= preLineMinZ && parentXyDistanceMax >= postXyDistanceMax && (parentLineMinZ < preLineMinZ || parentXyDistanceMax >= preXyDistanceMax))
                    {
                        currentPoint = parentLineElevation;
                    }

                }
            }
            else if (childFeatureLineWrapper.SelectedCalculateElevationFromEnum == CalculateElevationFromEnum.MeanPoint)
            {
                // All Z values from both crossings and all parent candidates are pooled with equal
                // weight. A crossing with many points therefore pulls the mean harder than one
                // with few. For before Z values 2 and 4 and a single parent point at 6, the mean
                // is 4.
                List<double> elevations = new List<double>();
                if (before_feature_line.Points.Count != 0)
                {
                    foreach (Point3d item in before_feature_line.Points)
                    {
                        elevations.Add(item.Z);
                    }
                }
                if (after_feature_line.Points.Count != 0)
                {
                    foreach (Point3d item in after_feature_line.Points)
                    {

                        elevations.Add(item.Z);
                    }
                }
                if (station_points.Count != 0)
                {
                    foreach (Point3d item in station_points)
                    {
                        elevations.Add(item.Z);
                    }
                }

                if (elevations.Count != 0)
                {
                    double mean = elevations.Average();
                    // Only Z carries meaning here. X and Y are set to zero rather than taken from
                    // any source point.
                    Point3d modifiedPoint = new Point3d(0, 0, mean);
                    currentPoint = modifiedPoint;
                }
            }

            // The method never returns null. It returns the origin when no branch assigned a
            // point.
            return currentPoint;
        }

        /// <summary>
        /// Reads from the active document's database. The handle must resolve to a feature line
        /// there, because the result of the as-cast is dereferenced without a check.
        /// </summary>
        public static string GetFeatureLineNameFromHandle(Handle handle)
        {
            string sName = "";
            Document doc = ACApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            // The transaction only reads and is never committed. It exists so GetObject has an
            // open transaction to work in.
            using (doc.TransactionManager.StartTransaction())
            {
                // Passing false asks not to create an id when the handle is unknown in this
                // database.
                ObjectId featureLineId = db.GetObjectId(false, handle, 0);

                using (FeatureLine featureLine = featureLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    sName = featureLine.Name;
                }
            }
            return sName;
        }

        /// <summary>
        /// Builds a format string of the form "0." plus one zero per character left after the tenth
        /// in the delimiter enum name, then "+", then one zero per digit of precision. A
        /// 13-character name with precision 3 gives "0.000+000".
        /// </summary>
        internal static string GetOrdinatePrecision()
        {
            // An enum name shorter than 10 characters, such as None, leaves no characters, so no
            // "0" is added before the "+".
            string displayStationName = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Settings.GetSettings<SettingsGrading>().Station.StationDelimiterPosition.Value.ToString();
            // The first 10 characters of the enum name are dropped. Only the count of the
            // remaining characters matters, not their text.
            string displayStationType = displayStationName.Length >= 10 ? displayStationName.Substring(10) : "";
            int precision;
            // "Dynamic" takes the precision from GetDisplayPrecision. Any other value is parsed as
            // a number. Either path falls back to 2 when parsing fails.
            if (UserSettings.Default.Precision.Equals("Dynamic"))
            {
                if (!Int32.TryParse(GetDisplayPrecision(), out int precisionOut))
                {
                    precision = 2;
                }
                else
                {
                    precision = precisionOut;
                }
            }
            else
            {
                if (!Int32.TryParse(UserSettings.Default.Precision, out int precisionOut))
                {
                    precision = 2;
                }
                else
                {
                    precision = precisionOut;
                }
            }

            string formatString = "0.";
            foreach (char c in displayStationType)
            {
                formatString += "0";
            }
            formatString += "+";
            // A zero or negative precision adds no zeros, which leaves the string ending in "+".
            for (int i = 0; i < precision; i++)
            {
                formatString += "0";
            }

            return formatString;
        }

        /// <summary>
        /// Wraps one start-code entry per type between "&lt;or" and "or&gt;" markers, so an entity
        /// of any listed class passes the filter. Each type must map to a registered RX class for
        /// GetClass to yield a DXF name.
        /// </summary>
        private static Ed.SelectionFilter BuildSelectionFilter(params Type[] types)
        {
            // Create a TypedValue array to define the filter criteria
            List<TypedValue> acTypValAry = new List<TypedValue> { new TypedValue((int)DxfCode.Operator, "<or") };
            foreach (Type type in types)
            {
                // The filter matches on the class's DXF name, not on the managed type name.
                acTypValAry.Add(new TypedValue((int)DxfCode.Start, RXObject.GetClass(type).DxfName));
            }
            acTypValAry.Add(new TypedValue((int)DxfCode.Operator, "or>"));

            // Assign the filter criteria to a SelectionFilter object
            return new Ed.SelectionFilter(acTypValAry.ToArray());
        }
        /// <summary>
        /// Does the same as the Type overload, but takes DXF names directly as strings. This
        /// overload performs no class lookup, so the strings must already be DXF names.
        /// </summary>
        private static Ed.SelectionFilter BuildSelectionFilter(List<string> type)
        {
            // Create a TypedValue array to define the filter criteria
            List<TypedValue> acTypValAry = new List<TypedValue> { new TypedValue((int)DxfCode.Operator, "<or") };
            foreach (string typeString in type)
            {
                acTypValAry.Add(new TypedValue((int)DxfCode.Start, typeString));
            }
            acTypValAry.Add(new TypedValue((int)DxfCode.Operator, "or>"));

            // Assign the filter criteria to a SelectionFilter object
            return new Ed.SelectionFilter(acTypValAry.ToArray());
        }
    }
}
