/*
 * Removes self-crossing loops from a Civil 3D feature line and computes offset points for child
 * feature lines from a base point, a direction vector and the settings in a
 * ChildFeatureLineWrapper. The loop repair finds crossings in plan on a flat polyline copy of the
 * feature line. It then edits the feature line itself, inserting a PI at each crossing and
 * deleting the vertices of the loop. The point helpers share one parameter list and differ in how
 * they pick the run along the vector and the final elevation. Three of them look up surfaces or
 * feature lines by handle in the active document's database.
 */
using Autodesk.Civil.DatabaseServices;
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.Util.DebugTools;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Extension;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : Wpf.Shared.ProgressReporter
    {
        /// <summary>
        /// Finds pairs of segments that cross in plan and collapses the loop between them. Example:
        /// take vertices v0..v5 where segment v1–v2 crosses segment v4–v5 at X. With j at 1, the
        /// search starts at parameter 2 and matches X on segment 4. It records the vertices at
        /// parameters 2, 3 and 4 for deletion and X's point on the feature line as the new PI,
        /// which leaves v0, v1, X, v5.
        /// </summary>
        static void FixSelfIntersectingLoops(ObjectId featureLineId)
        {
            using (FeatureLine featureLine = featureLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
            {
                // Maps each PI to insert to the vertices of the loop it replaces. Nothing is
                // edited until the scan ends, so the feature line parameters read during the scan
                // keep matching the flat polyline.
                Dictionary<Point3d, List<Point3d>> points = new Dictionary<Point3d, List<Point3d>>();
                // The flat polyline gives 2D crossings, and its parameters index the same vertices
                // as the feature line, which lets parameters map back.
                using (Polyline po = featureLine.ConvertToFlatPoly(true))
                {
                    // Vertices are copied out so that each segment can be rebuilt by index.
                    var p3DCol = new Point3dCollection();
                    for (int i = 0; i < po.NumberOfVertices; i++)
                    {
                        var p3D = po.GetPoint3dAt(i);
                        p3DCol.Add(p3D);
                    }
                    // Each segment becomes a two-vertex polyline intersected with the whole flat
                    // polyline. Its endpoints always come back as hits against the neighbouring
                    // segments that share them.
                    for (int j = 0; j < p3DCol.Count - 1; j++)
                    {
                        var p3DStart = p3DCol[j];
                        var p3DEnd = p3DCol[j + 1];
                        Polyline linkCurve = new Polyline();
                        linkCurve.AddVertexAt(0, new Point2d(p3DStart.X, p3DStart.Y), 0.0, 0.0, 0.0);
                        linkCurve.AddVertexAt(1, new Point2d(p3DEnd.X, p3DEnd.Y), 0.0, 0.0, 0.0);
                        Point3dCollection intPoints = new Point3dCollection();
                        linkCurve.IntersectWith(po, Intersect.OnBothOperands, intPoints, IntPtr.Zero, IntPtr.Zero);

                        if (intPoints.Count > 0)
                        {
                            foreach (Point3d pin in intPoints)
                            {
                                // Skips the segment's own endpoints and any crossing already used
                                // as a key.
                                if (pin.IsEqualTo(linkCurve.StartPoint, Tolerance.Global) || pin.IsEqualTo(linkCurve.EndPoint, Tolerance.Global) || points.ContainsKey(pin))
                                {
                                    continue;
                                }
                                else
                                {
                                    // Searches forward from segment j's end vertex for the later
                                    // segment that passes through the same crossing. Earlier
                                    // segments are not searched, so a crossing is handled from its
                                    // first segment.
                                    for (int m = (int)po.GetParameterAtPoint(linkCurve.EndPoint); m < p3DCol.Count - 1; m++)
                                    {
                                        var p3DStartD = p3DCol[m];
                                        var p3DEndD = p3DCol[m + 1];
                                        Polyline linkCurveD = new Polyline();
                                        linkCurveD.AddVertexAt(0, new Point2d(p3DStartD.X, p3DStartD.Y), 0.0, 0.0, 0.0);
                                        linkCurveD.AddVertexAt(1, new Point2d(p3DEndD.X, p3DEndD.Y), 0.0, 0.0, 0.0);
                                        Point3dCollection intPointsSect = new Point3dCollection();
                                        linkCurveD.IntersectWith(po, Intersect.OnBothOperands, intPointsSect, IntPtr.Zero, IntPtr.Zero);
                                        foreach (Point3d pSec in intPointsSect)
                                        {
                                            // The later segment's shared endpoints are skipped in
                                            // the same way.
                                            if (pSec.IsEqualTo(linkCurveD.StartPoint, Tolerance.Global) || pSec.IsEqualTo(linkCurveD.EndPoint, Tolerance.Global))
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                // Only the crossing equal to pin counts; any other
                                                // crossing on segment m falls through to continue.
                                                if (pSec.IsEqualTo(pin, Tolerance.Global))
                                                {
                                                    List<Point3d> p3Ds = new List<Point3d>();
                                                    var startPt = linkCurve.StartPoint;
                                                    // Decides whether the loop wraps past the polyline's
                                                    // first vertex. For a closed polyline it is enough
                                                    // that segment j starts at the first vertex. For an
                                                    // open one, the first and last vertices must also
                                                    // coincide.
                                                    bool wrapsAround = startPt.IsEqualTo(po.StartPoint, Tolerance.Global);
                                                    if (wrapsAround && !po.Closed)
                                                    {
                                                        startPt = po.StartPoint;
                                                        wrapsAround = startPt.IsEqualTo(po.EndPoint, Tolerance.Global);
                                                    }
                                                    if (wrapsAround)
                                                    {
                                                        // In the wrapping case the feature line's start and
                                                        // end points are deleted. So are the vertices from
                                                        // segment m's end vertex up to, but not including,
                                                        // EndParam.
                                                        p3Ds.Add(featureLine.StartPoint);
                                                        p3Ds.Add(featureLine.EndPoint);
                                                        for (int k = (int)po.GetParameterAtPoint(linkCurveD.EndPoint); k < po.EndParam; k++)
                                                        {
                                                            var p3 = featureLine.GetPointAtParameter(k);
                                                            p3Ds.Add(p3);
                                                        }
                                                        // pSec's parameter is fractional, so the new PI
                                                        // lands between segment m's vertices at the
                                                        // crossing's elevation on the feature line.
                                                        var newLinkPoint = featureLine.GetPointAtParameter(po.GetParameterAtPoint(pSec));
                                                        if (p3Ds.Count > 0)
                                                        {
                                                            points.Add(newLinkPoint, p3Ds);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Collects the vertices inside the loop, from
                                                        // segment j's end vertex up to but not including
                                                        // segment m's end vertex.
                                                        for (int k = (int)po.GetParameterAtPoint(linkCurve.EndPoint); k < (int)po.GetParameterAtPoint(linkCurveD.EndPoint); k++)
                                                        {
                                                            var p3 = featureLine.GetPointAtParameter(k);
                                                            p3Ds.Add(p3);
                                                        }
                                                        var newLinkPoint = featureLine.GetPointAtParameter(po.GetParameterAtPoint(pSec));
                                                        if (p3Ds.Count > 0)
                                                        {
                                                            // Dictionary.Add throws on a key already present,
                                                            // which ends the method before any edit is made.
                                                            points.Add(newLinkPoint, p3Ds);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    continue;
                                                }
                                                // After the matching crossing is recorded, the rest
                                                // of segment m's crossings are skipped. Later
                                                // segments are still searched.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Keys and Values enumerate in the same order, so ElementAt pairs each PI with its
                // own loop. The PI is inserted before its loop vertices are deleted by position.
                // Any insert or delete the feature line rejects is ignored, and the remaining
                // edits still run.
                for (int k = 0; k < points.Count; k++)
                {
                    var key = points.Keys.ElementAt(k);
                    var values = points.Values.ElementAt(k);
                    try
                    {
                        featureLine.InsertPIPoint(key);
                    }
                    catch
                    {
                    }
                    foreach (var value in values)
                    {
                        try
                        {
                            featureLine.DeletePIPoint(value);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves Distance along v and raises the end by Slope percent of that distance. With Slope
        /// 2 and Distance 10, the end is 10 steps of v out and 0.2 higher. The run equals Distance
        /// only when v has unit length.
        /// </summary>
        static Point3d GetPointBySlopeAndDistance(Transaction tr, Point3d p, Vector3d v, ChildFeatureLineWrapper cfl)
        {
            double dist = cfl.Distance;
            double slope = cfl.Slope / 100 * dist;

            v *= dist;
            var endPos = p + v;
            return new Point3d(endPos.X, endPos.Y, endPos.Z + slope);
        }

        /// <summary>
        /// Elevation is added to the z reached after the move, so it acts as a relative change.
        /// </summary>
        static Point3d GetPointByDistanceAndElevationDifference(Transaction tr, Point3d p, Vector3d v, ChildFeatureLineWrapper cfl)
        {
            double dist = cfl.Distance;
            double elev = cfl.Elevation;
            v *= dist;
            var endPos = p + v;
            return new Point3d(endPos.X, endPos.Y, endPos.Z + elev);
        }

        /// <summary>
        /// Here Elevation replaces z outright, whatever the start point's elevation.
        /// </summary>
        static Point3d GetPointByDistanceAndElevation(Transaction tr, Point3d p, Vector3d v, ChildFeatureLineWrapper cfl)
        {
            double dist = cfl.Distance;
            double elev = cfl.Elevation;

            v *= dist;
            var endPos = p + v;
            return new Point3d(endPos.X, endPos.Y, elev);
        }

        /// <summary>
        /// Casts a ray from p that drops or rises at Slope percent toward the selected TIN surface
        /// and returns where the surface meets it.
        /// </summary>
        static Point3d GetPointBySlopeToSurface(Transaction tr, Point3d p, Vector3d v, ChildFeatureLineWrapper cfl)
        {
            var doc = Application.DocumentManager.MdiActiveDocument.Database;
            var surfaceId = doc.GetObjectId(false, cfl.SelectedSurface, 0);
            using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
            {
                // v3 is one unscaled step of v, so the slope is rise per length of v.
                var v3 = p.Add(v);
                double surfaceElevation = 0;

                try
                {
                    // The surface is sampled under p itself to choose the direction. Any exception
                    // here, including one from a null cast, returns Point3d.Origin.
                    surfaceElevation = surface.FindElevationAtXY(p.X, p.Y);
                }
                catch
                {
                    return Point3d.Origin;
                }

                var slope = (Math.Abs(cfl.Slope) / 100);

                Point3d newP;

                // A surface below p makes the ray descend, otherwise it rises. Slope 3 or -3 with
                // the surface below gives a drop of 0.03 per unit of v.
                if (surfaceElevation < p.Z)
                {
                    newP = new Point3d(v3.X, v3.Y, v3.Z - slope);
                }
                else
                {
                    newP = new Point3d(v3.X, v3.Y, v3.Z + slope);
                }

                var newV = p.GetVectorTo(newP);
                // Lengthening the direction 5000 times gives the intersection a long ray to search
                // along.
                newV *= 5000;

                Point3d intPoint;
                try
                {
                    intPoint = surface.GetIntersectionPoint(p, newV);
                }
                catch {
                    intPoint = Point3d.Origin;
                }
                return intPoint;
            }
        }

        /// <summary>
        /// Offsets Distance along v and drapes the result onto the selected surface. If the surface
        /// cannot be sampled at the offset point, Point3d.Origin is returned.
        /// </summary>
        static Point3d GetPointByDistanceToSurface(Transaction tr, Point3d p, Vector3d v, ChildFeatureLineWrapper cfl)
        {
            var doc = Application.DocumentManager.MdiActiveDocument.Database;
            var surfaceId = doc.GetObjectId(false, cfl.SelectedSurface, 0);
            using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
            {
                var dist = cfl.Distance;
                v *= dist;
                Point3d newP = p + v;
                double surfaceElevation = 0;

                try
                {
                    surfaceElevation = surface.FindElevationAtXY(newP.X, newP.Y);
                }
                catch {
                    return Point3d.Origin;
                }

                // The offset point gets the surface elevation sampled at the offset location.
                newP = new Point3d(newP.X, newP.Y, surfaceElevation);
                return newP;
            }
        }

        /// <summary>
        /// Elevation is a relative change here, and the run is that change divided by the slope.
        /// Example: Elevation -1 and Slope 2 give a run of 1 / 0.02 = 50, with the end 1 lower.
        /// Math.Abs drops the slope's sign, so the z direction comes only from Elevation. A Slope
        /// of 0 gives an infinite run, or NaN when Elevation is also 0.
        /// </summary>
        static Point3d GetPointBySlopeAndElevationDifference(Transaction tr, Point3d p, Vector3d v, ChildFeatureLineWrapper cfl)
        {
            double surfaceElevation = cfl.Elevation;
            double slope = cfl.Slope / 100;
            double dist = Math.Abs(surfaceElevation / slope);
            v *= dist;
            var endPos = p + v;
            return new Point3d(endPos.X, endPos.Y, endPos.Z + surfaceElevation);
        }

        /// <summary>
        /// Runs from p's elevation to the absolute Elevation at the given Slope, ending exactly at
        /// that elevation. Example: p.Z 105, Elevation 100 and Slope 4 give a run of 5 / 0.04 =
        /// 125. Rising and falling give the same run because both values are taken as absolute.
        /// </summary>
        static Point3d GetPointBySlopeToElevation(Transaction tr, Point3d p, Vector3d v, ChildFeatureLineWrapper cfl)
        {
            var surfaceElevation = cfl.Elevation;
            double yDist = (p.Z - surfaceElevation);
            var slope = Math.Abs(cfl.Slope) / 100;

            var dist = Math.Abs(yDist / slope);
            v *= dist;
            var newP = p + v;
            return new Point3d(newP.X, newP.Y, surfaceElevation);
        }

        /// <summary>
        /// Shoots a plan ray from p along v and returns the nearest point where it crosses any
        /// target feature line, writing that line's id into flId. When no line is crossed it
        /// returns Point3d.Origin and leaves flId unchanged.
        /// </summary>
        static Point3d GetPointOnTargetLine(Transaction tr, Point3d p, Vector3d v, ChildFeatureLineWrapper cfl, ref ObjectId flId)
        {
            var doc = Application.DocumentManager.MdiActiveDocument.Database;
            Point3d newPoint = Point3d.Origin;
            List<KeyValuePair<double, ObjectId>> flIds = new List<KeyValuePair<double, ObjectId>>();
            foreach (Handle h in cfl.TargetLines)
            {
                ObjectId id = doc.GetObjectId(false, h, 0);
                using (FeatureLine fl = id.GetObject(OpenMode.ForWrite) as FeatureLine)
                {
                    // This 3D closest distance is used only to order the lines.
                    var dist = fl.GetClosestPointTo(p, false).DistanceTo(p);
                    // Two target lines at exactly the same closest distance are both kept.
                    flIds.Add(new KeyValuePair<double, ObjectId>(dist, fl.ObjectId));
                }
            }
            // Sorting by key keeps the list in order for the loop below, so lines are tried
            // nearest first. The order only affects which of two equally
            // distant hits wins after the sort at the end.
            flIds = flIds.OrderBy(o => o.Key).ToList();
            List<Tuple<double, Point3d, ObjectId>> info = new List<Tuple<double, Point3d, ObjectId>>();
            for (int i = 0; i < flIds.Count; i++)
            {
                var v2 = flIds[i].Value;
                // Each line is reopened by id and disposed in the finally block, including when
                // continue skips it.
                var fl = v2.GetObject(OpenMode.ForWrite) as FeatureLine;
                try
                {
                    // Both the target line and the direction ray are projected onto the flat
                    // plane at zero elevation. Their crossing is where the ray meets the line in
                    // plan.
                    Curve tarCurve = fl.BaseCurve.GetOrthoProjectedCurve(new Plane(new Point3d(p.X, p.Y, 0), Vector3d.ZAxis));
                    Poly3dType poly3DType = new Poly3dType();
                    Point3dCollection p3dCol = new Point3dCollection();
                    p3dCol.Add(p);
                    // The ray runs 5000 times v from p.
                    p3dCol.Add(p + v * 5000);
                    Polyline3d polyline3d = new Polyline3d(poly3DType, p3dCol, false);
                    Curve dirLine = polyline3d.GetOrthoProjectedCurve(new Plane(new Point3d(p.X, p.Y, 0), Vector3d.ZAxis));
                    Point3dCollection intPoints = new Point3dCollection();
                    tarCurve.IntersectWith(dirLine, Intersect.OnBothOperands, intPoints, IntPtr.Zero, IntPtr.Zero);
                    if (intPoints.Count > 0)
                    {
                        foreach (Point3d pt in intPoints)
                        {
                            // A failure at one crossing drops only that crossing. A failure while
                            // projecting or intersecting leaves the method once the line is
                            // disposed.
                            try
                            {
                                // The crossing is projected back onto the feature line along the
                                // plane normal.
                                var buildPt = fl.GetClosestPointTo(pt, Vector3d.ZAxis, false);
                                // Candidates are ranked by plan distance from p, not 3D distance.
                                var distCal = new Point2d(p.X, p.Y).GetDistanceTo(new Point2d(buildPt.X, buildPt.Y));
                                info.Add(new Tuple<double, Point3d, ObjectId>(distCal, buildPt, fl.ObjectId));
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
                finally
                {
                    fl?.Dispose();
                }
            }

            if (info.Count > 0)
            {
                // Picks the candidate nearest to p in plan, and flId is written only here.
                info = info.OrderBy(o => o.Item1).ToList();
                newPoint = info.ElementAt(0).Item2;
                flId = info.ElementAt(0).Item3;
            }
            return newPoint;
        }
    }
}
