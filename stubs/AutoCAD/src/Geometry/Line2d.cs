// Stand-in for Autodesk.AutoCAD.Geometry.Line2d: an unbounded line through a point along a direction.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class Line2d : IDisposable
    {
        public Line2d(Point2d point, Vector2d direction) { PointOnLine = point; Direction = direction; }

        public Point2d PointOnLine { get; }
        public Vector2d Direction { get; }

        /// <summary>The point where the lines cross; none when they are parallel.</summary>
        public Point2d[] IntersectWith(Line2d other, Tolerance tolerance)
        {
            double cross = Direction.X * other.Direction.Y - Direction.Y * other.Direction.X;
            if (Math.Abs(cross) < 1e-12) return new Point2d[0];
            var qp = other.PointOnLine - PointOnLine;
            double t = (qp.X * other.Direction.Y - qp.Y * other.Direction.X) / cross;
            return new[] { new Point2d(PointOnLine.X + Direction.X * t, PointOnLine.Y + Direction.Y * t) };
        }

        public PointOnCurve2d GetClosestPointTo(Point2d point)
        {
            double lengthSquared = Direction.X * Direction.X + Direction.Y * Direction.Y;
            double t = lengthSquared == 0 ? 0 : ((point.X - PointOnLine.X) * Direction.X + (point.Y - PointOnLine.Y) * Direction.Y) / lengthSquared;
            return new PointOnCurve2d(new Point2d(PointOnLine.X + Direction.X * t, PointOnLine.Y + Direction.Y * t), t);
        }

        public void Dispose() { }
    }
}
