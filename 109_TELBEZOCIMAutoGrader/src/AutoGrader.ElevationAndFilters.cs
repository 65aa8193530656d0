/*
 * Picks an elevation for a child feature line's design check from nearby geometry, and also builds
 * number formats, reads feature line names and builds selection filters. getHighPointElevation
 * finds the intersecting line nearest the pre-line station on the side set by ElevationSite. It
 * gathers parent line points next to that line, then returns the highest, the lowest or the mean
 * elevation of the candidates, as the child wrapper asks. GetFormattedDouble builds an open format
 * string from the Civil station delimiter setting and the user precision setting. GetLineName
 * reads a feature line's name from a handle, and the two filter builders wrap DXF type names in an
 * OR group for editor selections.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.BoundaryRepresentation;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Settings;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TELBEZO.CIM.Utilities;
using TELBEZO.C3D.Shared;
using Autodesk.AutoCAD.Colors;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.LoggingTools.Loggers;
using TELBEZO.CIM.AutoGrader.Core;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.DatabaseServices.Filters;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Gets the high, low or mean elevation point for a design check elevation term of a child feature line, based on the intersecting lines around the pre line station and the parent line between them
        /// </summary>
        /// <param name="childFeatureLineWrapper"></param>
        /// <param name="parentLine"></param>
        /// <param name="preLine"></param>
        /// <param name="postLine"></param>
        /// <param name="intersectingLineData"></param>
        /// <returns></returns>
        private static Point3d getHighPointElevation(ChildFeatureLineWrapper childFeatureLineWrapper, FeatureLine parentLine, Point3d preLine, Point3d postLine, List<IntersectingLineData> intersectingLineData)
        {
            // Stays at the origin if no candidate is chosen, if no points are found, or if the
            // calculate-from setting matches none of the three branches below.
            Point3d elevationPoint = new Point3d();
            // NegativeInfinity marks a line or group with no points; the high point comparisons
            // below rely on it, because negative infinity never beats or ties a real peak.
            double preLineMaxZ = double.NegativeInfinity;
            double postLineMaxZ = double.NegativeInfinity;
            double parentLineMaxZ = double.NegativeInfinity;
            List<IntersectingLineData> preLines;

            // Keeps only intersecting lines on one side of the pre-line station: "Pre-Line" keeps
            // stations below it and any other value keeps stations above it. Because both tests
            // are strict, a line at exactly that station is dropped.
            if (childFeatureLineWrapper.ElevationSite == "Pre-Line")
            {
                preLines = intersectingLineData.Where(x => x.ParentLineStation < parentLine.GetDistAtPoint(preLine)).ToList();
            }
            else
            {
                preLines = intersectingLineData.Where(x => x.ParentLineStation > parentLine.GetDistAtPoint(preLine)).ToList();
            }

            // Sorts by ascending station so the loop below walks along the parent line in order.
            preLines = preLines.OrderBy(x => x.ParentLineStation).ToList();

            double parentLineStation = parentLine.GetDistAtPoint(preLine);

            // Empty placeholders; throughout the method an empty Points list means no line was
            // found on that side.
            IntersectingLineData preIntersectingLineData = new IntersectingLineData("", new List<Point3d>(), new ObjectId(), 0);
            IntersectingLineData postIntersectingLineData = new IntersectingLineData("", new List<Point3d>(), new ObjectId(), 0);

            // The filter above keeps only one side, so only two outcomes are possible. With
            // "Pre-Line", every station is below, so only the last entry (the nearest line below)
            // is taken as pre. Otherwise every station is above, and the first entry (the nearest
            // line above) is taken as post. Example: lines at 10, 40 and 70 with the pre-line at
            // 50 give pre = 40 for "Pre-Line" and post = 70 otherwise.
            for(int i = 0; i < preLines.Count; i++)
            {
                IntersectingLineData currentLine = preLines[i];

                // The first line already lies past the station, so it is the bracket's upper end
                // and nothing can lie before it.
                if (i == 0 && currentLine.ParentLineStation > parentLineStation)
                {
                    postIntersectingLineData = currentLine;
                    break;
                }

                // On the last line there is no next entry to compare, so only the lower bracket
                // can be set.
                if(i == preLines.Count - 1)
                {
                    //if last line
                    if(currentLine.ParentLineStation < parentLineStation)
                    {
                        //preLine
                        preIntersectingLineData = currentLine;
                    }
                }
                else
                {
                    IntersectingLineData nextLine = preLines[i + 1];

                    // Both neighbours straddle the station, so both bracket ends are set and the
                    // search stops.
                    if(currentLine.ParentLineStation < parentLineStation && nextLine.ParentLineStation > parentLineStation)
                    {
                        //in between lines
                        //these are the two lines a profile H point can come from
                        preIntersectingLineData = currentLine;
                        postIntersectingLineData = nextLine;

                        break;
                    }
                }
            }

            // Holds the parent line candidates: its own points at the found intersection stations,
            // plus its elevation points inside the window those stations bound.
            List <Point3d> parentPoints = new List<Point3d>();

            // Samples the parent line where the found intersecting line crosses it, so the
            // window's ends are candidates too.
            if(preIntersectingLineData.Points.Count != 0)
            {
                parentPoints.Add(parentLine.GetPointAtDist(preIntersectingLineData.ParentLineStation));
            }

            if(postIntersectingLineData.Points.Count != 0)
            {
                parentPoints.Add(parentLine.GetPointAtDist(postIntersectingLineData.ParentLineStation));
            }

            // When both ends are found, keeps elevation points strictly between them. With only
            // pre it keeps everything past pre's station, and with only post everything before
            // post's station. With neither it keeps nothing, so parentPoints stays empty.
            foreach(var point in parentLine.GetPoints(FeatureLinePointType.ElevationPoint))
            {
                if(preIntersectingLineData.Points.Count != 0 && postIntersectingLineData.Points.Count != 0)
                {
                    if(parentLine.GetDistAtPoint(point) > preIntersectingLineData.ParentLineStation && parentLine.GetDistAtPoint(point) < postIntersectingLineData.ParentLineStation)
                    {
                        parentPoints.Add(point);
                    }
                }
                else if(preIntersectingLineData.Points.Count != 0 && postIntersectingLineData.Points.Count == 0)
                {
                    if (parentLine.GetDistAtPoint(point) > preIntersectingLineData.ParentLineStation)
                    {
                        parentPoints.Add(point);
                    }
                }
                else if(preIntersectingLineData.Points.Count == 0 && postIntersectingLineData.Points.Count != 0)
                {
                    if(parentLine.GetDistAtPoint(point) < postIntersectingLineData.ParentLineStation)
                    {
                        parentPoints.Add(point);
                    }
                }
            }

            // For each of the three groups, finds its highest Z and, among points tied at that Z,
            // the one farthest in plan from postLine. The cascades below then compare the three
            // peaks.
            if(childFeatureLineWrapper.SelectedCalculateElevationFromEnum == CalculateElevationFromEnum.HighPoint)
            {
                //calculate elevation from high point

                //check the pre line
                //check the post line
                //check the parent line

                //get the highpoint for those 3 lines

                Point3d prelineValue = new Point3d();
                Point3d postLineValue = new Point3d();
                Point3d parentLineValue = new Point3d();

                // Starting at NegativeInfinity lets the first tied point always win the distance
                // test; later points replace it only if strictly farther.
                double maxDistanceToPreLineValue = double.NegativeInfinity;
                double maxDistanceToPostLineValue = double.NegativeInfinity;
                double maxDistanceToParentLineValue = double.NegativeInfinity;

                if (preIntersectingLineData.Points.Count != 0)
                {
                    // Descending sort puts the peak first; the Where then keeps every point
                    // sharing that exact Z, so ties can be broken by distance.
                    List<Point3d> preLinePoints = preIntersectingLineData.Points.OrderByDescending(x => x.Z).ToList();

                    preLineMaxZ = preLinePoints.First().Z;

                    preLinePoints = preLinePoints.Where(x => x.Z == preLineMaxZ).ToList();

                    foreach (var point in preLinePoints)
                    {
                        Point2d point2D = new Point2d(point.X, point.Y);

                        // Plan distance only: Z is dropped, so the tie-break is by horizontal
                        // separation from postLine.
                        double distanceToPoint = point2D.GetDistanceTo(new Point2d(postLine.X, postLine.Y));

                        if (distanceToPoint > maxDistanceToPreLineValue)
                        {
                            maxDistanceToPreLineValue = distanceToPoint;
                            prelineValue = point;
                        }
                    }
                }

                if (postIntersectingLineData.Points.Count != 0)
                {
                    List<Point3d> postLinePoints = postIntersectingLineData.Points.OrderByDescending(x => x.Z).ToList();

                    postLineMaxZ = postLinePoints.First().Z;

                    postLinePoints = postLinePoints.Where(x => x.Z == postLineMaxZ).ToList();

                    foreach (var point in postLinePoints)
                    {
                        Point2d point2D = new Point2d(point.X, point.Y);

                        double distanceToPoint = point2D.GetDistanceTo(new Point2d(postLine.X, postLine.Y));

                        if (distanceToPoint > maxDistanceToPostLineValue)
                        {
                            maxDistanceToPostLineValue = distanceToPoint;
                            postLineValue = point;
                        }
                    }
                }

                // The same peak search on the parent candidates; the filtered list replaces
                // parentPoints, which this branch does not use again.
                if (parentPoints.Count != 0)
                {
                    parentPoints = parentPoints.OrderByDescending(x => x.Z).ToList();

                    parentLineMaxZ = parentPoints.First().Z;

                    parentPoints = parentPoints.Where(x => x.Z == parentLineMaxZ).ToList();

                    foreach (Point3d point in parentPoints)
                    {
                        Point2d point2D = new Point2d(point.X, point.Y);

                        double distanceToPoint = point2D.GetDistanceTo(new Point2d(postLine.X, postLine.Y));

                        if (distanceToPoint > maxDistanceToParentLineValue)
                        {
                            maxDistanceToParentLineValue = distanceToPoint;
                            parentLineValue = point;
                        }
                    }
                }

                // The three blocks run in order, and a later assignment overrides an earlier one.
                // Example: pre and post both peak at 105.2 above a parent peak of 104.0, each 8.0
                // from postLine. The pre block sets pre because 8.0 >= 8.0, and the post block
                // then sets post for the same reason, so post wins an exact distance tie.
                if (!(double.IsNegativeInfinity(preLineMaxZ)))
                {
                    // If all three peaks are equal, the farthest of the three points is taken.
                    if(preLineMaxZ > postLineMaxZ && preLineMaxZ > parentLineMaxZ)
                    {
                        //preLine is highPoint
                        elevationPoint = prelineValue;
                    }
                    else if(preLineMaxZ == postLineMaxZ && preLineMaxZ > parentLineMaxZ)
                    {
                        //pick post or pre line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if(maxDistanceToPreLineValue >= maxDistanceToPostLineValue)
                        {
                            elevationPoint = prelineValue;
                        }
                    }
                    else if(preLineMaxZ == parentLineMaxZ && preLineMaxZ > postLineMaxZ)
                    {
                        //pick parent or pre line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if (maxDistanceToPreLineValue >= maxDistanceToParentLineValue)
                        {
                            elevationPoint = prelineValue;
                        }
                    }
                    else if (preLineMaxZ == postLineMaxZ && preLineMaxZ == parentLineMaxZ)
                    {
                        // Parent wins when its distance is at least both others, then post over
                        // pre, so equal distances favour parent, then post.
                        if (maxDistanceToParentLineValue >= maxDistanceToPreLineValue && maxDistanceToParentLineValue >= maxDistanceToPostLineValue)
                            elevationPoint = parentLineValue;
                        else if (maxDistanceToPostLineValue >= maxDistanceToPreLineValue)
                            elevationPoint = postLineValue;
                        else
                            elevationPoint = prelineValue;
                    }
                }

                // This block has no case for all three peaks equal, so the pre block's choice
                // stands then.
                if (!(double.IsNegativeInfinity(postLineMaxZ)))
                {
                    if(postLineMaxZ > preLineMaxZ && postLineMaxZ > parentLineMaxZ)
                    {
                        //postLine is highPoint
                        elevationPoint = postLineValue;
                    }
                    else if(postLineMaxZ == preLineMaxZ && postLineMaxZ > parentLineMaxZ)
                    {
                        //pick post or pre line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if (maxDistanceToPostLineValue >= maxDistanceToPreLineValue)
                        {
                            elevationPoint = postLineValue;
                        }
                    }
                    else if(postLineMaxZ == parentLineMaxZ && postLineMaxZ > preLineMaxZ)
                    {
                        //pick parent or post line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if (maxDistanceToPostLineValue >= maxDistanceToParentLineValue)
                        {
                            elevationPoint = postLineValue;
                        }
                    }
                }

                // Runs last, so a parent peak strictly above both others, or tied and at least as
                // far, sets the final result.
                if (!(double.IsNegativeInfinity(parentLineMaxZ)))
                {
                    if(parentLineMaxZ > preLineMaxZ && parentLineMaxZ > postLineMaxZ)
                    {
                        //parentLine is highPoint
                        elevationPoint = parentLineValue;
                    }
                    else if(parentLineMaxZ == preLineMaxZ && parentLineMaxZ > postLineMaxZ)
                    {
                        //pick parent or pre line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if (maxDistanceToParentLineValue >= maxDistanceToPreLineValue)
                        {
                            elevationPoint = parentLineValue;
                        }
                    }
                    else if(parentLineMaxZ == postLineMaxZ && parentLineMaxZ > preLineMaxZ)
                    {
                        //pick parent or post line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if (maxDistanceToParentLineValue >= maxDistanceToPostLineValue)
                        {
                            elevationPoint = parentLineValue;
                        }
                    }
                }
            }

            else if (childFeatureLineWrapper.SelectedCalculateElevationFromEnum == CalculateElevationFromEnum.LowPoint)
            {
                //calculate elevation from low point

                //check the pre line
                //check the post line
                //check the parent line

                //get the low point for those 3 lines

                Point3d prelineValue = new Point3d();
                Point3d postLineValue = new Point3d();
                Point3d parentLineValue = new Point3d();

                // Low point mode mirrors the high point mode, using PositiveInfinity as the
                // no-points marker and less-than comparisons. These minimums are local to this
                // branch.
                double preLineMinZ = double.PositiveInfinity;
                double postLineMinZ = double.PositiveInfinity;
                double parentLineMinZ = double.PositiveInfinity;

                // The tie-break still favours the farthest point from postLine, as in the high
                // point mode.
                double maxDistanceToPreLineValue = double.NegativeInfinity;
                double maxDistanceToPostLineValue = double.NegativeInfinity;
                double maxDistanceToParentLineValue = double.NegativeInfinity;

                if (preIntersectingLineData.Points.Count != 0)
                {
                    // Ascending sort puts the lowest Z first; the Where keeps all points tied at
                    // that minimum.
                    List<Point3d> preLinePoints = preIntersectingLineData.Points.OrderBy(x => x.Z).ToList();

                    preLineMinZ = preLinePoints.First().Z;

                    preLinePoints = preLinePoints.Where(x => x.Z == preLineMinZ).ToList();

                    foreach (var point in preLinePoints)
                    {
                        Point2d point2D = new Point2d(point.X, point.Y);

                        double distanceToPoint = point2D.GetDistanceTo(new Point2d(postLine.X, postLine.Y));

                        if (distanceToPoint > maxDistanceToPreLineValue)
                        {
                            maxDistanceToPreLineValue = distanceToPoint;
                            prelineValue = point;
                        }
                    }
                }

                if (postIntersectingLineData.Points.Count != 0)
                {
                    List<Point3d> postLinePoints = postIntersectingLineData.Points.OrderBy(x => x.Z).ToList();

                    postLineMinZ = postLinePoints.First().Z;

                    postLinePoints = postLinePoints.Where(x => x.Z == postLineMinZ).ToList();

                    foreach (var point in postLinePoints)
                    {
                        Point2d point2D = new Point2d(point.X, point.Y);

                        double distanceToPoint = point2D.GetDistanceTo(new Point2d(postLine.X, postLine.Y));

                        if (distanceToPoint > maxDistanceToPostLineValue)
                        {
                            maxDistanceToPostLineValue = distanceToPoint;
                            postLineValue = point;
                        }
                    }
                }

                if (parentPoints.Count != 0)
                {
                    parentPoints = parentPoints.OrderBy(x => x.Z).ToList();

                    parentLineMinZ = parentPoints.First().Z;

                    parentPoints = parentPoints.Where(x => x.Z == parentLineMinZ).ToList();

                    foreach (Point3d point in parentPoints)
                    {
                        Point2d point2D = new Point2d(point.X, point.Y);

                        double distanceToPoint = point2D.GetDistanceTo(new Point2d(postLine.X, postLine.Y));

                        if (distanceToPoint > maxDistanceToParentLineValue)
                        {
                            maxDistanceToParentLineValue = distanceToPoint;
                            parentLineValue = point;
                        }
                    }
                }

                // Same override order as the high point mode. Example: pre and parent both at 98.1
                // below post at 99.0, with pre 5.0 and parent 6.0 from postLine. The pre block
                // skips because 5.0 < 6.0, and the parent block sets parent.
                if (!(double.IsPositiveInfinity(preLineMinZ)))
                {
                    if (preLineMinZ < postLineMinZ && preLineMinZ < parentLineMinZ)
                    {
                        //preLine is lowPoint
                        elevationPoint = prelineValue;
                    }
                    else if (preLineMinZ == postLineMinZ && preLineMinZ < parentLineMinZ)
                    {
                        //pick post or pre line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if (maxDistanceToPreLineValue >= maxDistanceToPostLineValue)
                        {
                            elevationPoint = prelineValue;
                        }
                    }
                    else if (preLineMinZ == parentLineMinZ && preLineMinZ < postLineMinZ)
                    {
                        //pick parent or pre line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if (maxDistanceToPreLineValue >= maxDistanceToParentLineValue)
                        {
                            elevationPoint = prelineValue;
                        }
                    }
                    else if (preLineMinZ == postLineMinZ && preLineMinZ == parentLineMinZ)
                    {
                        if (maxDistanceToParentLineValue >= maxDistanceToPreLineValue && maxDistanceToParentLineValue >= maxDistanceToPostLineValue)
                            elevationPoint = parentLineValue;
                        else if (maxDistanceToPostLineValue >= maxDistanceToPreLineValue)
                            elevationPoint = postLineValue;
                        else
                            elevationPoint = prelineValue;
                    }
                }

                // Has no all-three-equal case, so the pre block's result is kept in that case.
                if (!(double.IsPositiveInfinity(postLineMinZ)))
                {
                    if (postLineMinZ < preLineMinZ && postLineMinZ < parentLineMinZ)
                    {
                        //postLine is lowPoint
                        elevationPoint = postLineValue;
                    }
                    else if (postLineMinZ == preLineMinZ && postLineMinZ < parentLineMinZ)
                    {
                        //pick post or pre line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if (maxDistanceToPostLineValue >= maxDistanceToPreLineValue)
                        {
                            elevationPoint = postLineValue;
                        }
                    }
                    else if (postLineMinZ == parentLineMinZ && postLineMinZ < preLineMinZ)
                    {
                        //pick parent or post line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if (maxDistanceToPostLineValue >= maxDistanceToParentLineValue)
                        {
                            elevationPoint = postLineValue;
                        }
                    }
                }

                // Evaluated last, so parent overrides the earlier blocks whenever its cases hold.
                if (!(double.IsPositiveInfinity(parentLineMinZ)))
                {
                    if (parentLineMinZ < preLineMinZ && parentLineMinZ < postLineMinZ)
                    {
                        //parentLine is lowPoint
                        elevationPoint = parentLineValue;
                    }
                    else if (parentLineMinZ == preLineMinZ && parentLineMinZ < postLineMinZ)
                    {
                        //pick parent or pre line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if (maxDistanceToParentLineValue >= maxDistanceToPreLineValue)
                        {
                            elevationPoint = parentLineValue;
                        }
                    }
                    else if (parentLineMinZ == postLineMinZ && parentLineMinZ < preLineMinZ)
                    {
                        //pick parent or post line, based on distances to post lien
                        //pick the one with the higher distance to the post line

                        if (maxDistanceToParentLineValue >= maxDistanceToPostLineValue)
                        {
                            elevationPoint = parentLineValue;
                        }
                    }
                }
            }
            else if (childFeatureLineWrapper.SelectedCalculateElevationFromEnum == CalculateElevationFromEnum.MeanPoint)
            {
                // Mean mode averages the Z of every point on both found intersecting lines plus
                // every parent candidate, not just their extremes. Example: pre Z 10 and 12, post
                // 14, parent 11 and 13 give 60 / 5 = 12.
                List<double> zValues = new List<double>();

                if (preIntersectingLineData.Points.Count != 0)
                {
                    foreach(Point3d point in preIntersectingLineData.Points)
                    {
                        zValues.Add(point.Z);
                    }
                }
                if (postIntersectingLineData.Points.Count != 0)
                {
                    foreach (Point3d point in postIntersectingLineData.Points)
                    {
                        zValues.Add(point.Z);
                    }
                }
                if (parentPoints.Count != 0)
                {
                    foreach (Point3d point in parentPoints)
                    {
                        zValues.Add(point.Z);
                    }
                }

                // LINQ Average throws on an empty sequence, so the result is left at the origin
                // when nothing was gathered.
                if(zValues.Count != 0)
                {
                    double meanZValue = zValues.Average();
                    // Only Z carries the result here; X and Y are zero.
                    elevationPoint = new Point3d(0, 0, meanZValue);
                }
            }

            return elevationPoint;
        }

        /// <summary>
        /// Builds a numeric format string for station values: "{0:0", one extra zero per character
        /// left after dropping the first ten of the delimiter-position enum name, a decimal point,
        /// then one zero per decimal place. The decimal places come from the user Precision
        /// setting, or from StationDecimalPrecision when that setting is "Unlimited", with 2 as the
        /// fallback if parsing fails.
        /// </summary>
        internal static string GetFormattedDouble()
        {
            // Reads the delimiter position from the active Civil document's grading settings, so a
            // document must be open.
            StationDelimiterPositionType stationFormation = CivilApplication.ActiveDocument.Settings.GetSettings<SettingsGrading>().Station.StationDelimiterPosition.Value;

            // Drops the first ten characters of the enum name. The remaining characters set how
            // many extra leading zeros are added; a shorter name, such as None, adds none.
            string stationFormationName = stationFormation.ToString();
            string stationDelimiter = stationFormationName.Length >= 10 ? stationFormationName.Substring(10) : "";

            int desiredPrecision;

            // "Unlimited" defers to the string returned by StationDecimalPrecision; any other
            // value is parsed directly.
            if (UserSettings.Default.Precision.Equals("Unlimited"))
            {
                if (int.TryParse(StationDecimalPrecision(), out int logPrecision))
                {
                    desiredPrecision = logPrecision;
                }
                else
                {
                    // A non-numeric result falls back to two decimal places.
                    desiredPrecision = 2;
                }
            }
            else
            {
                if (int.TryParse(UserSettings.Default.Precision, out int desiredPrecisionSetting))
                {
                    desiredPrecision = desiredPrecisionSetting;
                }
                else
                {
                    // Same fallback when the stored precision is not an integer.
                    desiredPrecision = 2;
                }
            }



            // Example: a 12-character enum name leaves 2 characters, so with precision 3 the
            // result is "{0:000.000". A zero or negative precision adds no decimal zeros and
            // leaves "{0:000.".
            string formattedElevation = "{0:0";

            foreach (char c in stationDelimiter)
            {
                formattedElevation += "0";
            }

            formattedElevation += ".";

            for (int i = 0; i < desiredPrecision; i++)
            {
                formattedElevation += "0";
            }

            // The string is returned without a closing brace.
            return formattedElevation;
        }

        /// <summary>
        /// Resolves a handle in the active drawing's database and returns that feature line's Name.
        /// </summary>
        public static string GetLineName(Handle handle)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            string featureLineFeatureLineName = "";

            // A read-only transaction; it is disposed without a commit, since nothing is changed.
            using (Transaction transaction = doc.TransactionManager.StartTransaction())
            {
                // Converts the handle to an ObjectId in the active database; the false argument
                // asks for an existing object only.
                ObjectId featureLineId = db.GetObjectId(false, handle, 0);

                // The handle must point to a feature line: the as cast gives null for any other
                // object, and reading Name then throws.
                using (FeatureLine featureLine = featureLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                {

                    featureLineFeatureLineName = featureLine.Name;
                }
            }

            return featureLineFeatureLineName;
        }

        /// <summary>
        /// Builds a selection filter that matches any of the given managed types, using each type's
        /// runtime class DXF name under group code 0, inside an OR group.
        /// </summary>
        private static SelectionFilter createTypedSelectionFilter( params Type[] types)
        {
            List<TypedValue> tvList = new List<TypedValue>();
            tvList.Add(new TypedValue((int)DxfCode.Operator, "<OR"));
            foreach (Type type in types)
            {
                var c = RXObject.GetClass(type);
                // DxfCode.Start is the entity type group, so each entry matches one object class
                // by its DXF name.
                tvList.Add(new TypedValue((int)DxfCode.Start, c.DxfName));
            }
            // Closes the OR group opened above; the opening and closing operators must pair, or
            // the filter is malformed.
            tvList.Add(new TypedValue((int)DxfCode.Operator, "OR>"));
            return new SelectionFilter(tvList.ToArray());
        }

        /// <summary>
        /// The same OR filter, but taking DXF type names directly instead of resolving them from
        /// managed types.
        /// </summary>
        private static SelectionFilter createTypedSelectionFilterStr(List<string> names)
        {
            List<TypedValue> tvList = new List<TypedValue>();
            tvList.Add(new TypedValue((int)DxfCode.Operator, "<OR"));
            foreach (string name in names)
            {                
                // Names are passed through as given, so each must match a DXF entity type name
                // exactly.
                tvList.Add(new TypedValue((int)DxfCode.Start, name));
            }
            tvList.Add(new TypedValue((int)DxfCode.Operator, "OR>"));
            return new SelectionFilter(tvList.ToArray());
        }
    }
}
