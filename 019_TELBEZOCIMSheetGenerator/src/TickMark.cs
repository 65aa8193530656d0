/*
 * Models a tick mark as a location, a tangent pointing into the viewshape, and a normal line
 * through the location, used to classify points and to cut segments. The normal is Z crossed with
 * the tangent, which turns it a quarter-turn counterclockwise: a tangent of (1,0) gives (0,1).
 */
using Autodesk.AutoCAD.Geometry;
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class TickMark
    {
        internal Point2d Location;
        internal Vector2d InwardTangent;
        internal Vector2d ClockwiseNormal;
        internal bool BoundingViewShape;

        internal TickMark(Point3d location, Vector3d inwardTangent)
        {
            Location = location.ToPoint2d();
            InwardTangent = inwardTangent.ToVector2d();

            var vector = Vector3d.ZAxis.CrossProduct(inwardTangent);
            ClockwiseNormal = vector.ToVector2d();
            BoundingViewShape = true;
        }

        /// <summary>
        /// With the location at (0,0) and a tangent of (1,0), the point (-1,5) has a dot product of
        /// -1 and is outside. Points on the line, or within 1e-8 of it, count as inside. When
        /// BoundingViewShape is false, no point is outside.
        /// </summary>
        internal bool IsOutside(Point2d point)
        {
            if (BoundingViewShape)
            {
                var offset = Location.GetVectorTo(point);

                return offset.DotProduct(InwardTangent) < -1e-8;
            }

            return false;
        }

        internal bool IsInside(Point2d point)
        {
            return !IsOutside(point);
        }

        internal Point2d Intersect(Point2d point1, Point2d point2)
        {
            var line = new Line2d(point1, point2);
            return Intersect(line);
        }

        /// <summary>
        /// Both lines are unbounded. Parallel lines, or any result other than a single point, raise
        /// InvalidOperationException.
        /// </summary>
        internal Point2d Intersect(Line2d line)
        {
            var thisLine = GetLine();

            var intersection = line.IntersectWith(thisLine);

            if (intersection != null && intersection.Length == 1)
            {
                return intersection[0];
            }

            throw new InvalidOperationException();
        }

        internal Point2d Intersect(TickMark tickMark)
        {
            return Intersect(tickMark.GetLine());
        }

        internal Line2d GetLine()
        {
            return new Line2d(Location, Location.Add(ClockwiseNormal));
        }
    }
}
