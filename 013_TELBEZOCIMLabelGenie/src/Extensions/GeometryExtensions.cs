/*
 * Extension methods that turn drawing entities into label anchor locations and answer geometric
 * questions about extents, surfaces, arcs and viewports. GetPointsForSettings is the entry point:
 * it collects filtered and manually selected object ids, ranks each by its draw-order sort handle,
 * and then hands every id to one of the anchor builders picked by the anchor point setting. Those
 * builders open each entity read-only and return locations carrying the object id, the point, the
 * rank and a rotation taken from the curve tangent. The two GetPoints overloads walk a curve one
 * unit of parameter at a time through the nested SegmentInfo helper, which classifies each span as
 * straight or bent. The later Contains overloads and the viewport transform serve to test whether
 * a point falls inside extents, a surface or a viewport's clipped area.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Math = System.Math;
using Autodesk.AutoCAD.BoundaryRepresentation;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Extension;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil;
using Autodesk.AutoCAD.Internal;
using AutoCADApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Tolerance = Autodesk.AutoCAD.Geometry.Tolerance;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Surface = Autodesk.Civil.DatabaseServices.Surface;

namespace TELBEZO.CIM.LabelGenie.Extensions
{
    internal static class GeometryExtensions
    {
        /// <summary>
        /// Returns the midpoint of the box diagonal, found by adding the min point as a vector to
        /// the max point and halving; for min (0,0,0) and max (4,2,0) the result is (2,1,0).
        /// </summary>
        public static Point3d GetCentroid(this Extents3d extents)
        {
            return (extents.MaxPoint + extents.MinPoint.GetAsVector()) / 2;
        }

        /// <summary>
        /// Same as the 3D overload but in the plane; min (0,0) and max (4,2) give (2,1).
        /// </summary>
        public static Point2d GetCentroid(this Extents2d extents)
        {
            return (extents.MaxPoint + extents.MinPoint.GetAsVector()) / 2;
        }

        /// <summary>
        /// Converts degrees to radians by multiplying by pi over 180, so 180 gives pi and 90 gives
        /// pi/2.
        /// </summary>
        public static double ToRadians(this double degrees)
        {
            return degrees * Math.PI / 180;
        }

        /// <summary>
        /// Builds every label anchor for the current settings inside the caller's transaction. The
        /// draw-order table is used only to read each object's sort handle, which becomes the rank
        /// stored on every location. Vertex and segment options are combined with the provider's
        /// options by bitwise AND, so a flag is used only when both the settings and the provider
        /// allow it.
        /// </summary>
        public static LocationsInfo GetPointsForSettings(this Database db, Transaction trans,
            LabelSettings settings, FilterSettings filter, DataSourceProvider provider)
        {
            bool deletePreviouslyCreatedLabelsOnUpdate = settings.DeletePreviouslyCreatedLabelsOnUpdate;
            using (ModelSpaceBundle ms = new ModelSpaceBundle(trans, db))
            using (DrawOrderTable drawOrderTable = trans.Get<DrawOrderTable>(ms.ModelSpace.DrawOrderTableId))
            {
                // Manual selections are merged with the filtered ids by the provider, then each id
                // is paired with its sort-handle value; the pairing is lazy, so the draw-order
                // table is read when the sequence is enumerated.
                IEnumerable<Tuple<ObjectId, long>> ids =
                    provider.AddManualSelectionIds(db, trans, provider.GetFilteredIds(db, trans, filter),
                            filter.ManuallySelectedObjects)
                        .Select(id => System.Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));

                switch (settings.AnchorPoint)
                {
                    case AnchorPoint.Origin:
                        return new LocationsInfo(ids.Select(GetOrigin));
                    case AnchorPoint.Centroid:
                        return new LocationsInfo(ids.Select(GetCentroid));
                    case AnchorPoint.Vertices:
                        return new LocationsInfo(ids.SelectMany(iwr => GetVerticies(iwr,
                            settings.VertexOptions & provider.VertexOptions,
                            settings.VertexInterval, deletePreviouslyCreatedLabelsOnUpdate)));
                    case AnchorPoint.Segments:
                        return new LocationsInfo(ids.SelectMany(iwr => GetSegments(iwr,
                            settings.SegmentOptions & provider.SegmentOptions)));
                    case AnchorPoint.BoundingBox:
                        // Grid spacing defaults to 5 drawing units unless a formatting property
                        // named exactly GridSpacing is present; its text is parsed with
                        // double.Parse, so a value that is not a number throws.
                        double gridSpacing = 5;
                        FormattingProperty FormattingProperty = settings.FormattingProperties.Where(fp => fp.Name.Equals("GridSpacing")).FirstOrDefault();
                        if (FormattingProperty != null)
                        {
                            gridSpacing = double.Parse(    FormattingProperty.Value);
                        }
                        return new LocationsInfo(ids.SelectMany(iwr => GetBoundingBoxGridPoints(db, iwr, gridSpacing, deletePreviouslyCreatedLabelsOnUpdate)));
                    default:
                        // Any anchor point value without a case here ends the call with an
                        // ArgumentException.
                        throw new ArgumentException("Invalid Anchor Point");
                }
            }
        }

        /// <summary>
        /// Lays a grid of candidate points over the entity's bounding box at elevation zero and
        /// keeps those that fall inside an MPolygon built from the entity's outline. Only
        /// polylines, feature lines, survey figures and 3D polylines get a polygon; for any other
        /// entity polygonA stays null and the result is empty.
        /// </summary>
        private static IEnumerable<BoundingBoxGridLocation> GetBoundingBoxGridPoints(Database db, Tuple<ObjectId, long> idWithRank, double gridSpacing,bool deletePreviouslyCreatedLabelsOnUpdate)
        {
            List<BoundingBoxGridLocation> locations = new List<BoundingBoxGridLocation>();
            using (var entity = idWithRank.Item1.GetObject(OpenMode.ForRead) as Entity)
            {

                Point3d minPoint = entity.Bounds.Value.MinPoint;
                Point3d maxPoint = entity.Bounds.Value.MaxPoint;
               
                double minX = minPoint.X;
                double maxX = maxPoint.X;
                double minY = minPoint.Y;
                double maxY = maxPoint.Y;
                List<Point3d> gridPoints = new List<Point3d>();
                // Grid rows and columns start at the min corner and stop before the max
                // coordinate, so no point lands on the right or top edge of the box.
                for (double x = minX ; x < maxX; x+=gridSpacing,x++)
                {
                    for (double y = minY; y < maxY; y+=gridSpacing,y++)
                    {
                        Point3d currentPoint = new Point3d(x, y, 0);
                        gridPoints.Add(currentPoint);
                    }
                }
                using (Transaction tr2 = db.TransactionManager.StartTransaction())
                {
                    MPolygon polygonA = null;
                    MPolygonUtility _mpUtil = new MPolygonUtility();
                    if (entity is Polyline polyline)
                    {
                       polygonA = _mpUtil.CreateMPolygon(polyline, true);
                    }
                    else if (entity is FeatureLine featureLine)
                    {
                        polygonA = _mpUtil.CreateMPolygon(featureLine);
                    }
                    else if (entity is SurveyFigure surveyFigure)
                    {
                        polygonA = _mpUtil.CreateMPolygon(surveyFigure);
                    }
                    else if (entity is Polyline3d polyline3d)
                    {
                        // A 3D polyline is first flattened to a 2D polyline so it can be turned
                        // into a planar MPolygon.
                        polygonA = _mpUtil.CreateMPolygon(polyline3d.ConvertToFlatPoly(false), true);
                    }
                    if (polygonA != null)
                    {
                        double tolerance = Tolerance.Global.EqualPoint;
                        int gridPointIndex = 0;
                        foreach (var point3d in gridPoints)
                        {

                            // IsPointInsideMPolygon returns the loops that contain the point;
                            // exactly one loop means the point is inside the outline, while zero
                            // means outside.
                            var points = polygonA.IsPointInsideMPolygon(point3d, tolerance);
                            if (points.Count==1)
                            {
                                locations.Add(new BoundingBoxGridLocation(entity.Id, new Point3d(point3d.X, point3d.Y, 0), idWithRank.Item2, gridPointIndex, 0));
                                // The index only advances for kept points, so grid indices on the
                                // returned locations run 0, 1, 2 with no gaps.
                                gridPointIndex++;
                            }
                            
                        }
                        
                    }
                    tr2.Commit();
                }
            }
            return locations;
        }

        /// <summary>
        /// Anchors the label at the curve point for parameter 0. The rotation is the negated angle
        /// from the tangent to the X axis measured about Z, which points the same way as the
        /// tangent: a tangent at 30 degrees gives 330 degrees from GetAngleTo, negated to -330,
        /// which equals 30.
        /// </summary>
        private static Location GetOrigin(Tuple<ObjectId, long> idWithRank)
        {
            using (var curve = idWithRank.Item1.GetObject(OpenMode.ForRead) as Curve)
                return new Location(idWithRank.Item1, curve.GetPointAtParameter(0),
                idWithRank.Item2,
                AnchorPoint.Origin,
                -curve.GetFirstDerivative(0).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis));
        }

        /// <summary>
        /// Anchors at the curve's true centroid with a fixed rotation of zero.
        /// </summary>
        private static Location GetCentroid(Tuple<ObjectId, long> idWithRank)
        {
            using (var curve = idWithRank.Item1.GetObject(OpenMode.ForRead) as Curve)
                return new Location(idWithRank.Item1, curve.GetTrueCentroid(false), idWithRank.Item2, AnchorPoint.Centroid, 0);
        }

        /// <summary>
        /// Produces one location per vertex point chosen by GetPoints, each with its parameter, the
        /// option flags that selected it and a tangent rotation.
        /// </summary>
        private static IEnumerable<LinearLocation> GetVerticies(Tuple<ObjectId, long> idWithRank,
            VertexOptions vertexOptions, double interval, bool deletePreviouslyCreatedLabelsOnUpdate)
        {
            using (var curve = idWithRank.Item1.GetObject(OpenMode.ForRead) as Curve)
            {

                var points = GetPoints(curve, vertexOptions, interval);

                List<LinearLocation> locations = new List<LinearLocation>();

                foreach (var point in points)
                {
                    var p = point.Item1;
                    var op = point.Item2;

                    // The parameter is stored on the location and also decides below whether the
                    // point sits at the end of the curve.
                    double param = curve.GetParameterAtPoint(p);

                    double angle;
                    //Prevent Rotations from being pointing to the wrong direction because those sg eventually
                    //hit the end.
                    if (param == curve.EndParam
                        || p.IsEqualTo(curve.EndPoint, Tolerance.Global) && param != curve.StartParam)
                        angle = -curve.GetFirstDerivative(param-0.01).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);
                    else
                        angle = -curve.GetFirstDerivative(p).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);

                    // Each location carries the option flags returned for that point, which can be
                    // several flags combined.
                    locations.Add(new LinearLocation(curve.Id, p, idWithRank.Item2, param, op, angle));
                }

                return locations;
            }
        }

        /// <summary>
        /// Places one location at the midpoint of each segment kept by the segment options, rotated
        /// along the tangent at that midpoint.
        /// </summary>
        private static IEnumerable<LinearLocation> GetSegments(Tuple<ObjectId, long> idWithRank,
            SegmentOptions segmentOptions)
        {
            using (var polyline = idWithRank.Item1.GetObject(OpenMode.ForRead) as Curve)
            {
                // ToList forces the projection to run while the curve is still open; a deferred
                // Select would read the curve after the using block has disposed it.
                return GetPoints(polyline, segmentOptions)
                    .Select(p => new LinearLocation(
                        polyline.Id,
                        p.Item1,
                        idWithRank.Item2,
                        polyline.GetParameterAtPoint(p.Item1),
                        p.Item2,
                        -polyline.GetFirstDerivative(p.Item1).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)))
                    .ToList();
            }
        }

        /// <summary>
        /// Returns segment midpoints tagged Line or Curve. An empty array comes back when no option
        /// is set or the curve has zero length.
        /// </summary>
        public static Tuple<Point3d, SegmentOptions>[] GetPoints(this Curve curve, SegmentOptions segments)
        {
            if (segments == SegmentOptions.None || curve.GetDistanceAtParameter(curve.EndParam) == 0)
                return new Tuple<Point3d, SegmentOptions>[0];

            var output = new List<Tuple<Point3d, SegmentOptions>>();

            // Each whole step of parameter is treated as one segment, so an open polyline with
            // three vertices (end parameter 2) yields spans at 0 and 1.
            for (double i = curve.StartParam; i < curve.EndParam; i++)
            {
                var segment = new SegmentInfo(curve, i);

                if (segment.IsLine)
                {
                    if (segments.HasFlag(SegmentOptions.Line))
                        output.Add(Tuple.Create(segment.MidPoint, SegmentOptions.Line));
                }
                else
                {
                    if (segments.HasFlag(SegmentOptions.Curve))
                        output.Add(Tuple.Create(segment.MidPoint, SegmentOptions.Curve));
                }
            }

            return output.ToArray();
        }

        /// <summary>
        /// Returns the vertex points of a curve, each tagged with the options that select it. It
        /// walks the spans from SegmentInfo, keeping the previous span in s1 and the current one in
        /// s2, and adds each span's midpoint, the start point, the vertex where s1 meets s2 with
        /// its geometric type and extreme-elevation flags, the end point and evenly spaced interval
        /// points. Zero length or no options gives an empty array.
        /// </summary>
        public static Tuple<Point3d, VertexOptions>[] GetPoints(this Curve curve, VertexOptions vertices, double interval)
        {
            if (vertices == VertexOptions.None || curve.GetDistanceAtParameter(curve.EndParam) == 0)
                return new Tuple<Point3d, VertexOptions>[0];

            var output = new List<Tuple<Point3d, VertexOptions>>();


            // s1 is null on the first pass, which marks the first span and triggers the
            // begin-of-object point instead of a vertex classification.
            SegmentInfo s1, s2 = null;
            // One SegmentInfo per whole parameter from the start parameter; the count is the
            // parameter range truncated to an integer.
            SegmentInfo[] ss = Enumerable.Range((int)curve.StartParam, (int)(curve.EndParam - curve.StartParam))
                .Select(p => new SegmentInfo(curve, p)).ToArray();
            for (int i = 0; i < ss.Length; i++)
            {
                s1 = s2;
                s2 = ss[i];

                if (s2.IsLine)
                {
                    if (vertices.HasFlag(VertexOptions.LineMidPoints))
                        output.Add(Tuple.Create(s2.MidPoint, VertexOptions.LineMidPoints));
                }
                else
                {
                    if (vertices.HasFlag(VertexOptions.CurveMidPoints))
                        output.Add(Tuple.Create(s2.MidPoint, VertexOptions.CurveMidPoints));
                }

                // The vertex at s2.Point is classified by the kinds of the spans on either side:
                // line-line gives through point or intersection, arc then line gives tangency,
                // line then arc gives curvature, and arc-arc gives compound or reverse curvature
                // depending on whether both bend the same way.
                if (s1 == null)
                {
                    if (vertices.HasFlag(VertexOptions.BeginOfObject))
                        output.Add(Tuple.Create(curve.StartPoint, VertexOptions.BeginOfObject));
                }
                else
                {
                    VertexOptions options = VertexOptions.None;
                    if (s2.IsLine)
                    {
                        if (s1.IsLine)
                        {
                            // Two straight spans with the same direction make the shared vertex a
                            // through point; any turn makes it a point of intersection.
                            if (s2.PointToNextAngle
                                .GetAngleTo(s1.PointToNextAngle, Vector3d.ZAxis).IsZeroRadians())
                                AddOption(VertexOptions.ThroughPoints, ref options);
                            else
                                AddOption(VertexOptions.PointOfIntersection, ref options);
                        }
                        else
                        {
                            AddOption(VertexOptions.PointOfTangency, ref options);
                        }
                    }
                    else
                    {
                        if (s1.IsLine)
                        {
                            AddOption(VertexOptions.PointOfCurvature, ref options);
                        }
                        else if (s1.CurveDirection == s2.CurveDirection)
                        {
                            AddOption(VertexOptions.PointOfCompoundCurvature, ref options);
                        }
                        else
                        {
                            AddOption(VertexOptions.PointOfReverseCurvature, ref options);
                        }
                    }

                    // A vertex is a high point when it is above the start of the previous span and
                    // not below the next point. On a level run the scan looks ahead: for Z values
                    // 1, 3, 3, 2 the run at 3 ends by falling, so it counts, while 1, 3, 3, 4 ends
                    // by rising and does not. A level run that reaches the last span still counts.
                    if (vertices.HasFlag(VertexOptions.HighPoints))
                    {
                        if (s2.Point.Z >= s2.NextPoint.Z)
                        {
                            if (s2.Point.Z > s1.Point.Z)
                            {
                                bool v = true;
                                if (s2.Point.Z == s2.NextPoint.Z)
                                {
                                    for (int j = i; j < ss.Length; j++)
                                    {
                                        SegmentInfo s = ss[j];
                                        if (s.Point.Z < s.NextPoint.Z)
                                        {
                                            v = false;
                                            break;
                                        }

                                        if (s.Point.Z > s.NextPoint.Z)
                                            break;
                                    }
                                }

                                if (v)
                                    AddOption(VertexOptions.HighPoints, ref options);
                            }
                        }
                    }

                    // Mirrors the high-point test with comparisons reversed: the vertex must be
                    // below the start of the previous span and not above the next point, and a
                    // level run must end by rising, or reach the last span, to count.
                    if (vertices.HasFlag(VertexOptions.LowPoints))
                    {
                        if (s2.Point.Z <= s2.NextPoint.Z)
                        {
                            if (s2.Point.Z < s1.Point.Z)
                            {
                                bool v = true;
                                if (s2.Point.Z == s2.NextPoint.Z)
                                {
                                    for (int j = i; j < ss.Length; j++)
                                    {
                                        SegmentInfo s = ss[j];
                                        if (s.Point.Z > s.NextPoint.Z)
                                        {
                                            v = false;
                                            break;
                                        }

                                        if (s.Point.Z < s.NextPoint.Z)
                                            break;
                                    }
                                }

                                if (v)
                                    AddOption(VertexOptions.LowPoints, ref options);
                            }
                        }
                    }

                    // A vertex is added only when at least one requested flag applied; all its
                    // flags are combined into one entry.
                    if (options != VertexOptions.None)
                        output.Add(Tuple.Create(s2.Point, options));
                }

                // Masks the flag with the requested options, so a classification nobody asked for
                // leaves the combined value unchanged.
                void AddOption(VertexOptions flag, ref VertexOptions o)
                {
                    o |= vertices & flag;
                }
            }

            if (vertices.HasFlag(VertexOptions.EndOfObject))
                output.Add(Tuple.Create(curve.EndPoint, VertexOptions.EndOfObject));


            if (vertices.HasFlag(VertexOptions.Interval))
            {
                double length = curve.GetDistanceAtParameter(curve.EndParam);
                // Interval points start one interval in and stop short of the total length, so
                // neither end gets one. For example, a length of 25 with an interval of 10 gives
                // points at 10 and 20. A zero or negative interval adds none.
                for (double i = interval; interval > 0 && i < length; i += interval)
                {
                    output.Add(Tuple.Create(curve.GetPointAtDist(i), VertexOptions.Interval));
                }
            }

            // Points that compare equal are collapsed to the first entry in output order, so only
            // that entry's flags survive; on a closed curve whose end equals its start, the
            // begin-of-object entry is kept and the end-of-object entry is dropped.
            return output.GroupBy(tpl => tpl.Item1).Select(g => g.First()).ToArray();
        }

        /// <summary>
        /// Treats an angle as zero when, after reduction modulo 2 pi, it lies within 1e-7 of 0 or
        /// of 2 pi; for example, 2 pi minus 1e-8 counts as zero.
        /// </summary>
        public static bool IsZeroRadians(this double angle)
        {
            angle = angle % (2 * Math.PI);

            return angle < 0.0000001 ||
                   angle > 2 * Math.PI - 0.0000001;
        }

        /// <summary>
        /// Describes the span between one whole parameter and the next: its start, midpoint, end,
        /// the unit directions from the start to the midpoint and to the end, and whether it bends.
        /// </summary>
        private class SegmentInfo
        {
            public SegmentInfo(Curve curve, double param)
            {
                // A span must have a following parameter, so the end parameter itself is rejected.
                if (param == curve.EndParam)
                    throw new ArgumentOutOfRangeException("param", "Cannot be the end parameter.");

                if (param == curve.StartParam)
                    this.Point = curve.StartPoint;
                else
                    this.Point = curve.GetPointAtParameter(param);

                this.NextPoint = curve.GetPointAtParameter(param + 1);

                // For a zero-length span the midpoint is taken at the span start rather than at
                // half a parameter.
                if (this.Point.IsEqualTo(this.NextPoint, Tolerance.Global))
                    this.MidPoint = curve.GetPointAtParameter(param);
                else
                    this.MidPoint = curve.GetPointAtParameter(param + 0.5);
                this.PointToMidAngle = this.Point.GetVectorTo(this.MidPoint).GetNormal();
                this.PointToNextAngle = this.Point.GetVectorTo(this.NextPoint).GetNormal();

                // On a straight span the midpoint lies on the chord, so both directions match and
                // the angle about Z is zero, making CurveDirection 0 and IsLine true; otherwise
                // the side of the chord the midpoint falls on sets the sign.
                double angle = this.PointToMidAngle.GetAngleTo(this.PointToNextAngle, Vector3d.ZAxis);

                if (angle.IsZeroRadians())
                {
                    this.CurveDirection = 0;
                }
                else if (angle > Math.PI)
                {
                    //Counter-Clockwise
                    this.CurveDirection = -1;
                }
                else
                {
                    //Clockwise
                    this.CurveDirection = 1;
                }
            }

            public Point3d Point { get; }
            public Point3d MidPoint { get; }

            public Point3d NextPoint { get; }
            public Vector3d PointToMidAngle { get; }
            public Vector3d PointToNextAngle { get; }

            public int CurveDirection { get; }

            public bool IsLine => this.CurveDirection == 0;
        }

        /// <summary>
        /// Uses the same convention as the location builders: the negated angle from the tangent to
        /// the X axis, which points along the tangent.
        /// </summary>
        public static double GetRotationAt(this Curve curve, Point3d point)
        {
            return -curve.GetFirstDerivative(point).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);
        }

        public static Point2d ToPoint2d(this Point3d point)
        {
            return new Point2d(point.X, point.Y);
        }

        public static Point3d ToPoint3d(this Point2d point, double z = 0)
        {
            return new Point3d(point.X, point.Y, z);
        }

        /// <summary>
        /// Uses strict comparisons, so a point on any face of the box counts as outside. With
        /// project set, Z is ignored and only the plan position is tested.
        /// </summary>
        public static bool Contains(this Extents3d extents, Point3d point, bool project = false)
        {
            if (extents.MaxPoint.X > point.X
                && extents.MaxPoint.Y > point.Y
                && (project || extents.MaxPoint.Z > point.Z)
                && extents.MinPoint.X < point.X
                && extents.MinPoint.Y < point.Y
                && (project || extents.MinPoint.Z < point.Z))
                return true;

            return false;
        }

        /// <summary>
        /// Plan-only test against 3D extents; boundary points count as outside.
        /// </summary>
        public static bool Contains(this Extents3d extents, Point2d point)
        {
            if (extents.MaxPoint.X > point.X
                && extents.MaxPoint.Y > point.Y
                && extents.MinPoint.X < point.X
                && extents.MinPoint.Y < point.Y)
                return true;

            return false;
        }

        /// <summary>
        /// Strict 2D test; a point exactly on an edge returns false.
        /// </summary>
        public static bool Contains(this Extents2d extents, Point2d point)
        {
            if (extents.MaxPoint.X > point.X
                && extents.MaxPoint.Y > point.Y
                && extents.MinPoint.X < point.X
                && extents.MinPoint.Y < point.Y)
                return true;

            return false;
        }

        /// <summary>
        /// The cheap extents check runs first; a point inside the extents is then confirmed by
        /// asking the surface for an elevation there, and a PointNotOnEntityException from that
        /// call means it is outside.
        /// </summary>
        public static bool Contains(this Surface surface, Point2d point)
        {
            if (surface.GeometricExtents.Contains(point))
            {
                try
                {
                    surface.FindElevationAtXY(point.X, point.Y);
                    return true;
                }
                catch (PointNotOnEntityException) { }
            }

            return false;
        }

        /// <summary>
        /// Convenience overload that discards the segment end points.
        /// </summary>
        public static Point3d GetArcCenter(this Curve curve, double parameter)
        {
            return curve.GetArcCenter(parameter, out Point3d a, out Point3d b);
        }


        /// <summary>
        /// For an Arc the center comes straight from the entity. Otherwise the center is found from
        /// three points: the point at the parameter and the two ends of its segment. Each chord
        /// from that point to an end gets a perpendicular bisector in the plan, and the bisectors
        /// cross at the center, whose Z is the average of the end elevations.
        /// </summary>
        public static Point3d GetArcCenter(this Curve curve, double parameter, out Point3d startPoint,
            out Point3d endPoint)
        {
            if (curve is Arc arc)
            {
                startPoint = arc.StartPoint;
                endPoint = arc.EndPoint;
                return arc.Center;
            }

            var p = curve.GetPointAtParameter(parameter);
            var p2 = p.ToPoint2d();

            GetSegmentEnds(curve, parameter, out startPoint, out endPoint);
            var s2 = startPoint.ToPoint2d();
            var e2 = endPoint.ToPoint2d();

            // When both ends coincide in plan, the bisector construction has no unique answer, so
            // the halfway point between the parameter point and the start is returned.
            if (s2 == e2)
            {
                return p + (startPoint - p) / 2.0;
            }

            var sDist = s2 - p2;
            var sPerp = sDist.GetPerpendicularVector();

            var sMid = p2 + sDist / 2.0;

            var eDist = e2 - p2;
            var ePerp = eDist.GetPerpendicularVector();

            var eMid = p2 + eDist / 2.0;

            using (var sLine = new Line2d(sMid, sPerp))
            using (var eLine = new Line2d(eMid, ePerp))
                return sLine.IntersectWith(eLine, Tolerance.Global)[0].ToPoint3d((startPoint.Z + endPoint.Z) / 2.0);
        }

        /// <summary>
        /// Lines and arcs report their own ends. For other curves the ends are the points at the
        /// whole parameters around the given one, so parameter 2.3 gives the points at 2 and 3.
        /// </summary>
        public static void GetSegmentEnds(this Curve curve, double parameter, out Point3d startPoint,
            out Point3d endPoint)
        {
            if (curve is Line line)
            {
                startPoint = line.StartPoint;
                endPoint = line.EndPoint;
                return;
            }

            if (curve is Arc arc)
            {
                startPoint = arc.StartPoint;
                endPoint = arc.EndPoint;
                return;
            }

            double start = Math.Floor(parameter);
            double end = Math.Ceiling(parameter);

            if (start == 0)
                startPoint = curve.StartPoint;
            else
                startPoint = curve.GetPointAtParameter(start);

            // At the last span the curve's end point is used directly instead of evaluating at the
            // end parameter.
            if (end == curve.EndParam)
            {
                endPoint = curve.EndPoint;
                return;
            }

            endPoint = curve.GetPointAtParameter(end);
        }

        /// <summary>
        /// Builds the model-to-paper matrix, read right to left: project onto the view plane
        /// through the target normal to the view direction, rotate by the twist angle, scale by the
        /// viewport scale about the view center, then shift the view center onto the viewport's
        /// center on the sheet. Perspective views throw NotSupportedException.
        /// </summary>
        public static Matrix3d GetModelToPaperTransform(this Viewport vp)
        {
            if (vp.PerspectiveOn)
            {
                throw new System.NotSupportedException();
            }

            var viewCenter = vp.ViewCenter.ToPoint3d();

            return Matrix3d.Displacement(
                    new Vector3d(vp.CenterPoint.X - viewCenter.X, vp.CenterPoint.Y - viewCenter.Y, 0))
                * Matrix3d.Scaling(vp.CustomScale, viewCenter)
                * Matrix3d.Rotation(vp.TwistAngle, Vector3d.ZAxis, Point3d.Origin)
                * Matrix3d.WorldToPlane(new Autodesk.AutoCAD.Geometry.Plane(vp.ViewTarget, vp.ViewDirection));
        }

        /// <summary>
        /// Maps the model point into paper space, then tests it against the viewport's clip
        /// boundary when it has a non-rectangular clip, or against its plan extents otherwise. The
        /// clip entity is read in a new transaction on the active document's database. Any
        /// exception while testing leaves the result Outside, so the method returns false.
        /// </summary>
        public static bool Contains(this Viewport vp, Point3d point)
        {
            point = point.TransformBy(vp.GetModelToPaperTransform());
            if (vp.NonRectClipOn)
            {
                PointContainment pc = PointContainment.Outside;

                using (var trans =
                       AutoCADApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        var clipEnt = trans.GetObject(vp.NonRectClipEntityId, OpenMode.ForRead) as Entity;
                        if (clipEnt.GetRXClass().IsDerivedFrom(Polyline.GetClass(typeof(Polyline))))
                        {
                            var polyline = clipEnt as Autodesk.AutoCAD.DatabaseServices.Polyline;
                            // The start point is appended after the vertices, but the bulge loop
                            // stops before that last entry, so each real vertex is visited once.
                            Point3dCollection points = new Point3dCollection();
                            for (int pl = 0; pl < polyline.NumberOfVertices; pl++)
                            {
                                points.Add(polyline.GetPoint3dAt(pl));
                            }
                            points.Add(polyline.StartPoint);
                            MPolygonLoop mPolygonLoop = new MPolygonLoop();
                            for (int pl = 0; pl < points.Count - 1; pl++)
                            {
                                double bulge = polyline.GetBulgeAt(pl);
                                // Vertices whose bulge comes back as NaN are left out of the loop
                                // rather than passed to BulgeVertex.
                                if (!double.IsNaN(bulge)) //I have no clue why NaN is being given in thess cases..
                                {
                                    mPolygonLoop.Add(new BulgeVertex(new Point2d(points[pl].X,points[pl].Y),bulge));
                                }
                            }
                            // Repeats the first vertex to close the loop; if every vertex was
                            // skipped, indexing the empty loop throws and the point is treated as
                            // outside.
                            mPolygonLoop.Add(mPolygonLoop[0]);

                            MPolygon mPolygon = new MPolygon();
                            mPolygon.AppendMPolygonLoop(mPolygonLoop, false,
                                0);
                            if (mPolygon.IsPointInsideMPolygon(new Point3d(point.X, point.Y, 0),
                                    Tolerance.Global.EqualPoint).Count == 1)
                            {
                                pc = PointContainment.Inside;
                            }
                        }
                        else if (clipEnt.GetRXClass().IsDerivedFrom(Ellipse.GetClass(typeof(Ellipse))))
                        {
                            using (var ell = clipEnt as Ellipse)
                            {
                                var ellPoint = ell.Center;
                                var majR = ell.MajorRadius;
                                var minR = ell.MinorRadius;
                                // Standard ellipse test with the major radius along X and the
                                // minor along Y; strict less-than, so boundary points are outside.
                                if ((Math.Pow((point.X - ellPoint.X), 2) / Math.Pow(majR, 2)) +
                                    (Math.Pow((point.Y - ellPoint.Y), 2) / Math.Pow(minR, 2)) < 1)
                                {
                                    pc = PointContainment.Inside;
                                }
                            }
                        }
                        else if (clipEnt.GetRXClass().IsDerivedFrom(Spline.GetClass(typeof(Spline))))
                        {
                            // Spline clips fall back to the viewport's plan extents.
                            return vp.GeometricExtents.Contains(point, true);
                        }
                        else if (clipEnt.GetRXClass().IsDerivedFrom(Region.GetClass(typeof(Region))))
                        {
                            // Region clips use boundary representation containment, which writes
                            // its answer into pc, including OnBoundary.
                            using (Brep brp = new Brep(clipEnt))
                            {
                                ((BrepEntity)brp).GetPointContainment(new Point3d(point.X, point.Y, 0),
                                    out pc);
                                brp.Dispose();
                            }
                        }
                        else if (clipEnt.GetRXClass().IsDerivedFrom(Circle.GetClass(typeof(Circle))))
                        {
                            using (var circ = clipEnt as Circle)
                            {
                                var ellPoint = circ.Center;
                                var rad = circ.Radius;
                                // Squared-distance test against the radius; unlike the ellipse
                                // branch, a point on the circle counts as inside.
                                if ((point.X - ellPoint.X) * (point.X - ellPoint.X) +
                                    (point.Y - ellPoint.Y) * (point.Y - ellPoint.Y) <= rad * rad)
                                {
                                    pc = PointContainment.Inside;
                                }
                            }
                        }
                        else
                        {
                            // Any other clip entity type falls back to the viewport's plan
                            // extents.
                            return vp.GeometricExtents.Contains(point, true);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    finally
                    {
                        trans.Commit();
                    }
                }

                // Both Inside and OnBoundary count as contained.
                return pc is PointContainment.Inside or PointContainment.OnBoundary;
            }

            // Without a non-rectangular clip, the viewport's extents are tested with Z ignored.
            return vp.GeometricExtents.Contains(point, true);
        }
    }
}
