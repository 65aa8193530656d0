/*
 * Collects label anchor locations for curves in model space, and adds helpers for angles, extents,
 * centroids and point containment. GetGeometryLocations asks the data source provider for object
 * ids and pairs each id with its draw-order sort handle, used as a rank. It then maps every pair
 * to origin, centroid, vertex or segment locations, as the label settings choose. Vertex and
 * segment locations rely on SegmentInfo, which splits a curve into one-parameter spans and marks
 * each span as straight or as turning one way. The remaining members convert points and test
 * whether a point lies in extents, a surface or a clipped viewport.
 */
namespace TELBEZO.CIM.LabelGenie.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.AutoCAD.BoundaryRepresentation;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
    using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
    using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
    using TELBEZO.CIM.LabelGenie.Classes.Settings;
    using TELBEZO.CIM.LabelGenie.Enums;
    using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

    internal static class GeometryExtensions
    {
        /// <summary>
        /// Adds the minimum corner as a vector to the maximum corner and halves the sum, giving the
        /// box centre. For min (0,0,0) and max (4,2,6) this gives (2,1,3).
        /// </summary>
        public static Point3d GetCentroid(this Extents3d extents)
        {
            return (extents.MaxPoint + extents.MinPoint.GetAsVector()) / 2;
        }

        public static Point2d GetCentroid(this Extents2d extents)
        {
            return (extents.MaxPoint + extents.MinPoint.GetAsVector()) / 2;
        }

        /// <summary>
        /// Scales by pi/180, so 180 becomes pi and 90 becomes pi/2.
        /// </summary>
        public static double ToRadians(this double degrees)
        {
            return (degrees * Math.PI) / 180.0;
        }

        /// <summary>
        /// The settings' anchor point picks the kind of location. Vertex and segment options are
        /// intersected with the provider's own options, so a kind is produced only when both the
        /// settings and the provider allow it. The id query is deferred, so sort handles are read
        /// while the chosen projection is enumerated. An anchor point value outside the four cases
        /// throws ArgumentException.
        /// </summary>
        public static LocationsInfo GetGeometryLocations(this Database database, Transaction trans, LabelSettings settings, FilterSettings filter, DataSourceProvider provider)
        {
            using (ModelSpaceBundle ms = new ModelSpaceBundle(trans, database, OpenMode.ForRead, OpenMode.ForRead))
            {
                // The draw order table is opened through the transaction and disposed in the
                // finally block, whichever branch returns or throws.
                DrawOrderTable drawOrderTable = trans.GetObject<DrawOrderTable>(ms.ModelSpace.DrawOrderTableId, OpenMode.ForRead);
                try
                {
                    ObjectId[] ids = provider.GetObjectIds(database, trans, filter);
                    // Item2 of each pair is the draw-order sort handle value. It travels into
                    // every Location as the object's rank.
                    IEnumerable<Tuple<ObjectId, long>> idWithRank = provider.GetLabeledIds(database, trans, ids, filter.ManuallySelectedObjects).Select(id => Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));
                    switch (settings.AnchorPoint)
                    {
                        case AnchorPoint.Origin:
                            return new LocationsInfo(idWithRank.Select(GetOrigin));

                        case AnchorPoint.Centroid:
                            return new LocationsInfo(idWithRank.Select(GetCentroid));

                        case AnchorPoint.Vertices:
                            // The flags are combined bitwise. If the settings ask for
                            // LineMidPoints and HighPoints but the provider allows only
                            // LineMidPoints, just LineMidPoints reaches GetVertex.
                            return new LocationsInfo(idWithRank.SelectMany(idWithRank2 => GetVertex(idWithRank2, settings.VertexOptions & provider.VertexOptions, settings.VertexInterval)));

                        case AnchorPoint.Segments:
                            return new LocationsInfo(idWithRank.SelectMany(idWithRank2 => GetSegment(idWithRank2, settings.SegmentOptions & provider.SegmentOptions)));
                    }

                    throw new ArgumentException("Unknown anchor point type.");
                }
                finally
                {
                    if (drawOrderTable != null)
                    {
                        drawOrderTable.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Places the location at parameter 0. The angle is taken from the first derivative there
        /// to the X axis, measured about Z, and negated.
        /// </summary>
        private static Location GetOrigin(Tuple<ObjectId, long> idWithRank)
        {
            using (Curve curve = idWithRank.Item1.GetObject(OpenMode.ForRead) as Curve)
            {
                return new Location(idWithRank.Item1, curve.GetPointAtParameter(0), idWithRank.Item2, AnchorPoint.Origin, -curve.GetFirstDerivative(0).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis));
            }
        }

        /// <summary>
        /// Computes the centroid with the shared entity extension, and gives it a fixed angle of
        /// zero.
        /// </summary>
        private static Location GetCentroid(Tuple<ObjectId, long> idWithRank)
        {
            using (Curve curve = idWithRank.Item1.GetObject(OpenMode.ForRead) as Curve)
            {
                return new Location(idWithRank.Item1, TELBEZO.C3D.Shared.Extension.EntityExtensions.GetTrueCentroid(curve, false), idWithRank.Item2, AnchorPoint.Centroid, 0);
            }
        }

        /// <summary>
        /// ToList forces the projection while the curve is still open. A lazy sequence would read
        /// the curve after the using block had disposed it.
        /// </summary>
        private static IEnumerable<LinearLocation> GetVertex(Tuple<ObjectId, long> idWithRank, VertexOptions vertexOptions, double interval)
        {
            using (Curve curve = idWithRank.Item1.GetObject(OpenMode.ForRead) as Curve)
            {
                return curve.GetVertices(vertexOptions, interval).Select(v =>
                {
                    Point3d location = v.Item1;
                    VertexOptions vertex = v.Item2;
                    double localAngle;
                    // The parameter of each vertex is stored with the location, so a label can be
                    // placed along the curve.
                    double parameter = curve.GetParameterAtPoint(location);
                    // At the end parameter, the tangent is sampled 0.01 parameter units earlier.
                    // The angle then comes from the last span instead of being evaluated exactly
                    // at the end.
                    if (parameter == curve.EndParam)
                    {
                        localAngle = -curve.GetFirstDerivative(parameter - 0.01).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);
                    }
                    else
                    {
                        localAngle = -curve.GetFirstDerivative(location).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);
                    }

                    return new LinearLocation(curve.Id, location, idWithRank.Item2, parameter, vertex, localAngle);
                }).ToList();
            }
        }

        /// <summary>
        /// Each span midpoint becomes a location with its parameter and segment kind. Its angle
        /// comes from the tangent at that midpoint. ToList runs before the curve is disposed.
        /// </summary>
        private static IEnumerable<LinearLocation> GetSegment(Tuple<ObjectId, long> idWithRank, SegmentOptions segmentOptions)
        {
            using (Curve polyline = idWithRank.Item1.GetObject(OpenMode.ForRead) as Curve)
            {
                return polyline.GetSegments(segmentOptions).Select(p => new LinearLocation(polyline.Id, p.Item1, idWithRank.Item2, polyline.GetParameterAtPoint(p.Item1), p.Item2, -polyline.GetFirstDerivative(p.Item1).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis))).ToList();
            }
        }

        /// <summary>
        /// Returns no points when no vertex kinds are requested or the curve has zero length. For
        /// every span it adds the span midpoint and classifies the junction at the span's start
        /// against the previous span. It then adds the end point and interval points. Duplicates
        /// are removed last.
        /// </summary>
        public static Tuple<Point3d, VertexOptions>[] GetVertices(this Curve curve, VertexOptions vertices, double interval)
        {
            if (vertices == VertexOptions.None || curve.GetDistanceAtParameter(curve.EndParam) == 0.0)
            {
                return new Tuple<Point3d, VertexOptions>[0];
            }

            List<Tuple<Point3d, VertexOptions>> positions = new List<Tuple<Point3d, VertexOptions>>();
            // segment starts as null, so previousSegment is null on the first pass only, and that
            // pass handles BeginOfObject.
            SegmentInfo previousSegment, segment = null;
            // Spans start at whole parameters. With StartParam 0 and EndParam 3, Range(0, 3)
            // yields spans 0, 1 and 2.
            SegmentInfo[] segments = Enumerable.Range((int)curve.StartParam, (int)(curve.EndParam - curve.StartParam)).Select(p => new SegmentInfo(curve, p)).ToArray();
            for (int k = 0; k < segments.Length; k++)
            {
                previousSegment = segment;
                segment = segments[k];
                if (segment.IsLinear)
                {
                    if (vertices.HasFlag(VertexOptions.LineMidPoints))
                    {
                        positions.Add(Tuple.Create(segment.Midpoint, VertexOptions.LineMidPoints));
                    }
                }
                else
                {
                    if (vertices.HasFlag(VertexOptions.CurveMidPoints))
                    {
                        positions.Add(Tuple.Create(segment.Midpoint, VertexOptions.CurveMidPoints));
                    }
                }

                // The first span has no junction before it, so only the start of the object can be
                // reported there.
                if (previousSegment == null)
                {
                    if (vertices.HasFlag(VertexOptions.BeginOfObject))
                    {
                        positions.Add(Tuple.Create(curve.StartPoint, VertexOptions.BeginOfObject));
                    }
                }
                else
                {
                    // Junction kinds are gathered into one flag set and ANDed with the requested
                    // kinds, so an unrequested kind adds nothing.
                    VertexOptions vertexOptions = VertexOptions.None;
                    if (segment.IsLinear)
                    {
                        if (previousSegment.IsLinear)
                        {
                            // Two straight spans with the same chord direction meet at a through
                            // point. A direction change makes the junction a point of
                            // intersection.
                            if (segment.Derivative.GetAngleTo(previousSegment.Derivative, Vector3d.ZAxis).PsuedoZero())
                            {
                                vertexOptions |= vertices & VertexOptions.ThroughPoints;
                            }
                            else
                            {
                                vertexOptions |= vertices & VertexOptions.PointOfIntersection;
                            }
                        }
                        else
                        {
                            // A straight span after a curved one starts at a point of tangency.
                            vertexOptions |= vertices & VertexOptions.PointOfTangency;
                        }
                    }
                    else
                    {
                        if (previousSegment.IsLinear)
                        {
                            // A curved span after a straight one starts at a point of curvature.
                            // Between two curves, the same turn direction means compound curvature
                            // and opposite directions mean reverse curvature.
                            vertexOptions |= vertices & VertexOptions.PointOfCurvature;
                        }
                        else
                        {
                            if (previousSegment.Direction == segment.Direction)
                            {
                                vertexOptions |= vertices & VertexOptions.PointOfCompoundCurvature;
                            }
                            else
                            {
                                vertexOptions |= vertices & VertexOptions.PointOfReverseCurvature;
                            }
                        }
                    }

                    // A junction is a high point when the span falls or stays level from its start
                    // and that start is above the previous span's start. A level span needs the
                    // forward scan to confirm it.
                    if (vertices.HasFlag(VertexOptions.HighPoints) && (segment.StartPoint.Z >= segment.EndPoint.Z && segment.StartPoint.Z > previousSegment.StartPoint.Z))
                    {
                        bool passed = true;
                        // The scan starts at this span and lets the first non-level span decide.
                        // For Z values 0, 5, 5, 2 the level 5 to 5 span is followed by a fall, so
                        // the point passes. For 0, 5, 5, 8 the rise rejects it. If every remaining
                        // span is level, it passes.
                        if (segment.StartPoint.Z == segment.EndPoint.Z)
                        {
                            for (int i = k; i < segments.Length; i++)
                            {
                                SegmentInfo nextSegment = segments[i];
                                if (nextSegment.StartPoint.Z < nextSegment.EndPoint.Z)
                                {
                                    passed = false;
                                    break;
                                }
                                else if (nextSegment.StartPoint.Z > nextSegment.EndPoint.Z)
                                {
                                    break;
                                }
                            }
                        }

                        if (passed)
                        {
                            vertexOptions |= vertices & VertexOptions.HighPoints;
                        }
                    }

                    // Mirrors the high point test. The span rises or stays level and starts below
                    // the previous span's start, and a level run is settled by the first span that
                    // leaves it.
                    if (vertices.HasFlag(VertexOptions.LowPoints) && (segment.StartPoint.Z <= segment.EndPoint.Z && segment.StartPoint.Z < previousSegment.StartPoint.Z))
                    {
                        bool passed = true;
                        if (segment.StartPoint.Z == segment.EndPoint.Z)
                        {
                            for (int i = k; i < segments.Length; i++)
                            {
                                SegmentInfo nextSegment = segments[i];
                                if (nextSegment.StartPoint.Z > nextSegment.EndPoint.Z)
                                {
                                    passed = false;
                                    break;
                                }
                                else if (nextSegment.StartPoint.Z < nextSegment.EndPoint.Z)
                                {
                                    break;
                                }
                            }
                        }

                        if (passed)
                        {
                            vertexOptions |= vertices & VertexOptions.LowPoints;
                        }
                    }

                    // Only junctions with at least one matching kind are recorded, as a single
                    // entry carrying all their flags.
                    if (vertexOptions != VertexOptions.None)
                    {
                        positions.Add(Tuple.Create(segment.StartPoint, vertexOptions));
                    }
                }
            }

            if (vertices.HasFlag(VertexOptions.EndOfObject))
            {
                positions.Add(Tuple.Create(curve.EndPoint, VertexOptions.EndOfObject));
            }

            // Interval points run from one interval onward and stop before the full length, so the
            // start and end are never repeated here. A length of 10 with an interval of 3 gives
            // distances 3, 6 and 9. An interval of zero or less adds none.
            if (vertices.HasFlag(VertexOptions.Interval))
            {
                // Interval points run from one interval onward and stop before the full length, so
                // the start and end are never repeated here. A length of 10 with an interval of 3
                // gives distances 3, 6 and 9. An interval of zero or less adds none.
                for (double i = curve.GetDistanceAtParameter(curve.EndParam), a = interval; interval > 0 && a < i; a += interval)
                {
                    positions.Add(Tuple.Create(curve.GetPointAtDist(a), VertexOptions.Interval));
                }
            }

            // Points that compare equal are grouped and the first entry kept, so kinds added
            // earlier win. On a closed curve whose end point equals its start, BeginOfObject
            // survives and EndOfObject is dropped.
            return positions.GroupBy(p => p.Item1).Select(g => g.First()).ToArray();
        }

        /// <summary>
        /// Describes the span from parameter p to p+1: its end points, its midpoint, the unit chord
        /// direction and its turn direction.
        /// </summary>
        private class SegmentInfo
        {
            private readonly Point3d startPoint;
            private readonly Point3d midPoint;
            private readonly Point3d endPoint;
            /// <summary>
            /// Unit vector from the span start to its midpoint. It is compared with the chord to
            /// detect curvature.
            /// </summary>
            private readonly Vector3d normalDirection;
            /// <summary>
            /// Unit chord from start to end, not a true tangent. It is compared between consecutive
            /// straight spans.
            /// </summary>
            private readonly Vector3d derivative;
            /// <summary>
            /// 0 for a straight span, 1 for a counterclockwise turn and -1 for a clockwise turn,
            /// seen from +Z.
            /// </summary>
            private readonly int direction;

            public SegmentInfo(Curve curve, double p)
            {
                // A span must start before the end parameter, because it reads the point at p+1.
                if (p == curve.EndParam)
                {
                    throw new ArgumentOutOfRangeException(nameof(p), "Can not use the end parameter");
                }

                // At the start parameter the curve's own StartPoint is used exactly.
                this.startPoint = p == curve.StartParam ? curve.StartPoint : curve.GetPointAtParameter(p);
                this.endPoint = curve.GetPointAtParameter(p + 1);

                // When the span's end points coincide, the point at p is used as the midpoint
                // instead of p+0.5.
                if (this.StartPoint.IsEqualTo(this.EndPoint, Tolerance.Global))
                {
                    this.midPoint = curve.GetPointAtParameter(p);
                }
                else
                {
                    this.midPoint = curve.GetPointAtParameter(p + 0.5);
                }

                this.normalDirection = this.StartPoint.GetVectorTo(this.Midpoint).GetNormal();
                this.derivative = this.StartPoint.GetVectorTo(this.EndPoint).GetNormal();
                // The angle runs from the start-to-midpoint vector to the chord, measured about Z.
                // A straight span has its midpoint on the chord, so the angle is near zero. On a
                // counterclockwise quarter circle from (1,0) to (0,1), the midpoint lies right of
                // the chord, the angle is small and positive, and Direction becomes 1.
                double angle = this.NormalDirection.GetAngleTo(this.Derivative, Vector3d.ZAxis);
                if (angle.PsuedoZero())
                {
                    this.direction = 0;
                }
                else if (angle > Math.PI)
                {
                    this.direction = -1;
                }
                else
                {
                    this.direction = 1;
                }
            }

            public Point3d StartPoint
            {
                get
                {
                    return this.startPoint;
                }
            }

            public Point3d Midpoint
            {
                get
                {
                    return this.midPoint;
                }
            }

            public Point3d EndPoint
            {
                get
                {
                    return this.endPoint;
                }
            }

            public Vector3d NormalDirection
            {
                get
                {
                    return this.normalDirection;
                }
            }

            public Vector3d Derivative
            {
                get
                {
                    return this.derivative;
                }
            }

            public int Direction
            {
                get
                {
                    return this.direction;
                }
            }

            public bool IsLinear
            {
                get
                {
                    return this.Direction == 0;
                }
            }
        }

        /// <summary>
        /// Returns one midpoint for each whole-parameter span, tagged Line or Curve when that kind
        /// is requested. It returns nothing when no kind is requested or the curve has zero length.
        /// </summary>
        public static Tuple<Point3d, SegmentOptions>[] GetSegments(this Curve curve, SegmentOptions segmentOptions)
        {
            if (segmentOptions == SegmentOptions.None || curve.GetDistanceAtParameter(curve.EndParam) == 0.0)
            {
                return new Tuple<Point3d, SegmentOptions>[0];
            }

            List<Tuple<Point3d, SegmentOptions>> points = new List<Tuple<Point3d, SegmentOptions>>();
            // The parameter steps by one from StartParam, so StartParam 0 and EndParam 2 visit
            // spans 0 and 1.
            for (double p = curve.StartParam; p < curve.EndParam; p++)
            {
                SegmentInfo segment = new SegmentInfo(curve, p);
                if (segment.IsLinear)
                {
                    if (segmentOptions.HasFlag(SegmentOptions.Line))
                    {
                        points.Add(Tuple.Create(segment.Midpoint, SegmentOptions.Line));
                    }
                }
                else
                {
                    if (segmentOptions.HasFlag(SegmentOptions.Curve))
                    {
                        points.Add(Tuple.Create(segment.Midpoint, SegmentOptions.Curve));
                    }
                }
            }

            return points.ToArray();
        }

        /// <summary>
        /// Reduces the angle modulo 2*pi and treats values within 1e-7 of 0 or 2*pi as zero, so
        /// 2*pi minus 5e-8 counts as zero. The remainder keeps the sign of a negative input, so any
        /// negative value also falls under the lower bound.
        /// </summary>
        public static bool PsuedoZero(this double angle)
        {
            angle = angle % (2 * Math.PI);
            return angle < 1e-7 || angle > (2 * Math.PI) - 1e-7;
        }

        /// <summary>
        /// Uses the same negated tangent-to-X-axis angle as the vertex and segment locations, at a
        /// given point on the curve.
        /// </summary>
        public static double GetAngle(this Curve curve, Point3d location)
        {
            return -curve.GetFirstDerivative(location).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);
        }

        public static Point2d To2d(this Point3d location)
        {
            return new Point2d(location.X, location.Y);
        }

        public static Point3d ToPoint3d(this Point2d location, double z = 0.0)
        {
            return new Point3d(location.X, location.Y, z);
        }

        /// <summary>
        /// All comparisons are strict, so a point lying exactly on a face of the box is outside.
        /// With ignoreHeight, Z is not checked.
        /// </summary>
        public static bool Contains(this Extents3d extents, Point3d location, bool ignoreHeight = false)
        {
            return extents.MaxPoint.X > location.X && extents.MaxPoint.Y > location.Y && (ignoreHeight || extents.MaxPoint.Z > location.Z) && extents.MinPoint.X < location.X && extents.MinPoint.Y < location.Y && (ignoreHeight || extents.MinPoint.Z < location.Z);
        }

        /// <summary>
        /// Tests only X and Y, strictly, so points on the box edges are outside.
        /// </summary>
        public static bool Contains(this Extents3d extents, Point2d location)
        {
            return extents.MaxPoint.X > location.X && extents.MaxPoint.Y > location.Y && extents.MinPoint.X < location.X && extents.MinPoint.Y < location.Y;
        }

        public static bool Contains(this Extents2d extents, Point2d location)
        {
            return extents.MaxPoint.X > location.X && extents.MaxPoint.Y > location.Y && extents.MinPoint.X < location.X && extents.MinPoint.Y < location.Y;
        }

        /// <summary>
        /// The extents test is a quick filter. The point is inside when the surface can report an
        /// elevation there. PointNotOnEntityException gives false, and any other exception
        /// propagates.
        /// </summary>
        public static bool Contains(this Autodesk.Civil.DatabaseServices.Surface surface, Point2d location)
        {
            if (surface.GeometricExtents.Contains(location))
            {
                try
                {
                    surface.FindElevationAtXY(location.X, location.Y);
                    return true;
                }
                catch (Autodesk.Civil.PointNotOnEntityException)
                {
                }
            }

            return false;
        }

        public static Point3d GetTrueCentroid(this Curve curve, double parameter)
        {
            Point3d start, end;
            return curve.GetTrueCentroid(parameter, out start, out end);
        }

        /// <summary>
        /// For an arc, this returns its centre and its own end points. For other curves, it takes
        /// the point at the parameter and the end points of the span around it. It returns the
        /// plan-view circumcentre of these three points, with Z averaged from the span ends. For
        /// start (0,0), point (1,1) and end (2,0), the perpendicular bisectors meet at (1,0).
        /// </summary>
        public static Point3d GetTrueCentroid(this Curve curve, double parameter, out Point3d start, out Point3d end)
        {
            if (curve is Arc arc)
            {
                start = arc.StartPoint;
                end = arc.EndPoint;
                return arc.Center;
            }

            Point3d centroid = curve.GetPointAtParameter(parameter);
            Point2d location = centroid.To2d();
            curve.GetEndpoints(parameter, out start, out end);
            Point2d start2d = start.To2d();
            Point2d end2d = end.To2d();
            // If the span ends coincide in plan, the result is halfway between the parameter point
            // and the start. When all three points are the same, that is the parameter point
            // itself.
            if (start2d == end2d)
            {
                return (centroid + (start - centroid) / 2.0);
            }

            Vector2d directionStart = (start2d - location);

            // The perpendicular of each chord, drawn through that chord's midpoint, is the chord's
            // perpendicular bisector. Their intersection is equally far from all three points.
            Vector2d normalStart = directionStart.GetPerpendicularVector();

            Point2d midStart = location + directionStart / 2.0;

            Vector2d directionEnd = (end2d - location);

            Vector2d normalEnd = directionEnd.GetPerpendicularVector();

            Point2d midEnd = location + directionEnd / 2.0;

            // Collinear points have no circumcenter; the midpoint of the span is returned.
            if (directionStart.IsZeroLength() || directionEnd.IsZeroLength() || directionStart.IsParallelTo(directionEnd))
            {
                return start + (end - start) / 2.0;
            }

            using (Line2d normalStartLine = new Line2d(midStart, normalStart))
            using (Line2d normalEndLine = new Line2d(midEnd, normalEnd))
            {
                // The two bisectors are not parallel here, so the first intersection is the
                // circumcentre. It is lifted to the mean Z of the span ends.
                return normalStartLine.IntersectWith(normalEndLine, Tolerance.Global)[0].ToPoint3d((start.Z + end.Z) / 2);
            }
        }

        /// <summary>
        /// Lines and arcs return their full end points. Other curves use the whole parameters
        /// around sequenceValue, so 2.3 gives the points at 2 and 3. A whole value such as 2 gives
        /// the same point for both ends.
        /// </summary>
        public static void GetEndpoints(this Curve curve, double sequenceValue, out Point3d sp, out Point3d ep)
        {
            if (curve is Line)
            {
                sp = curve.StartPoint;
                ep = curve.EndPoint;
                return;
            }
            else if (curve is Arc)
            {
                sp = curve.StartPoint;
                ep = curve.EndPoint;
                return;
            }

            double whole = Math.Floor(sequenceValue);
            double next = Math.Ceiling(sequenceValue);
            // Parameter 0 uses the exact StartPoint, and a next parameter equal to EndParam uses
            // the exact EndPoint.
            if (whole == 0)
            {
                sp = curve.StartPoint;
            }
            else
            {
                sp = curve.GetPointAtParameter(whole);
            }

            if (next == curve.EndParam)
            {
                ep = curve.EndPoint;
            }
            else
            {
                ep = curve.GetPointAtParameter(next);
            }
        }

        /// <summary>
        /// Perspective views throw NotSupportedException.
        /// </summary>
        public static Matrix3d GetViewportTransform(this Viewport vp)
        {
            if (vp.PerspectiveOn)
            {
                throw new NotSupportedException();
            }

            Point3d target = vp.ViewCenter.ToPoint3d(0);

            // The matrices apply from right to left. Model points are first mapped onto the view
            // plane through ViewTarget along ViewDirection. They are then rotated by the twist
            // angle about Z at the origin, scaled by CustomScale around the view centre, and moved
            // so the view centre lands on the viewport's paper space centre.
            return Matrix3d.Displacement(new Vector3d(vp.CenterPoint.X - target.X, vp.CenterPoint.Y - target.Y, 0)) * Matrix3d.Scaling(vp.CustomScale, target) * Matrix3d.Rotation(vp.TwistAngle, Vector3d.ZAxis, Point3d.Origin) * Matrix3d.WorldToPlane(new Plane(vp.ViewTarget, vp.ViewDirection));
        }

        /// <summary>
        /// Maps the model point into paper space first. The point is then tested against the
        /// non-rectangular clip entity when one is set, or otherwise against the viewport's extents
        /// without height.
        /// </summary>
        public static bool Contains(this Viewport vp, Point3d location)
        {
            location = location.TransformBy(vp.GetViewportTransform());

            if (vp.NonRectClipOn)
            {
                PointContainment containment = PointContainment.Outside;
                // The clip entity is read through a new transaction on the active document's
                // database. Any exception inside it is swallowed, which leaves containment Outside
                // and the result false.
                using (Transaction trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        if (trans.GetObject(vp.NonRectClipEntityId, OpenMode.ForRead) is Entity entity)
                        {
                            if (entity.GetRXClass().IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Polyline))))
                            {
                                Polyline clipPolyline = entity as Polyline;


                                // The polyline's vertices become bulge vertices of one MPolygon
                                // loop, skipping any bulge that is NaN. The loop is closed by
                                // repeating its first vertex, and a point reported inside one loop
                                // counts as contained.
                                Point3dCollection points = new Point3dCollection();
                                for (int i = 0; i < clipPolyline.NumberOfVertices; i++)
                                {
                                    points.Add(clipPolyline.GetPoint3dAt(i));
                                }
                                points.Add(clipPolyline.StartPoint);

                                MPolygonLoop polygonLoop = new MPolygonLoop();
                                for (int i = 0; i < points.Count - 1; i++)
                                {
                                    double bulge = clipPolyline.GetBulgeAt(i);
                                    if (!double.IsNaN(bulge))
                                    {
                                        polygonLoop.Add(new BulgeVertex(new Point2d(points[i].X, points[i].Y), bulge));
                                    }
                                }
                                polygonLoop.Add(polygonLoop[0]);
                                MPolygon polygon = new MPolygon();
                                polygon.AppendMPolygonLoop(polygonLoop, false, 0.0);
                                if (polygon.IsPointInsideMPolygon(new Point3d(location.X, location.Y, 0.0), Tolerance.Global.EqualPoint).Count == 1)
                                {
                                    containment = PointContainment.Inside;
                                }
                            }
                            else if (entity.GetRXClass().IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Ellipse))))
                            {
                                using (Ellipse clipEllipse = entity as Ellipse)
                                {
                                    Point3d center = clipEllipse.Center;
                                    double majorRadius = clipEllipse.MajorRadius;
                                    double minorRadius = clipEllipse.MinorRadius;
                                    // Tests the ellipse equation with the major radius along X and
                                    // the minor radius along Y, around the centre. The strict
                                    // inequality leaves points on the outline outside.
                                    if (Math.Pow((location.X - center.X), 2) / Math.Pow(majorRadius, 2) + Math.Pow((location.Y - center.Y), 2) / Math.Pow(minorRadius, 2) < 1)
                                    {
                                        containment = PointContainment.Inside;
                                    }
                                }
                            }
                            else if (entity.GetRXClass().IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Spline))))
                            {
                                // Spline clips are approximated by the viewport extents, with
                                // height ignored.
                                return vp.GeometricExtents.Contains(location, true);
                            }
                            else if (entity.GetRXClass().IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Region))))
                            {
                                using (Brep brep = new Brep(entity))
                                {
                                    // Region clips use the boundary representation's own
                                    // containment result, which can also be OnBoundary.
                                    brep.GetPointContainment(new Point3d(location.X, location.Y, 0.0), out containment);
                                }
                            }
                            else if (entity.GetRXClass().IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Circle))))
                            {
                                using (Circle clipCircle = entity as Circle)
                                {
                                    Point3d center = clipCircle.Center;
                                    double radius = clipCircle.Radius;
                                    // The squared distance is compared with the squared radius, so
                                    // points on the circle count as inside.
                                    if ((location.X - center.X) * (location.X - center.X) + (location.Y - center.Y) * (location.Y - center.Y) <= radius * radius)
                                    {
                                        containment = PointContainment.Inside;
                                    }
                                }
                            }
                            else
                            {
                                return vp.GeometricExtents.Contains(location, true);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // ignore
                    }
                    finally
                    {
                        // The transaction only read objects and is committed in every case,
                        // including after a swallowed exception.
                        trans.Commit();
                    }
                }

                // Points on the clip boundary count as inside.
                return containment == PointContainment.Inside || containment == PointContainment.OnBoundary;
            }

            return vp.GeometricExtents.Contains(location, true);
        }
    }
}
