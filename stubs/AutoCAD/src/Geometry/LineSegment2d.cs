// Stand-in for Autodesk.AutoCAD.Geometry.LineSegment2d: a straight segment in the plane, its crossing with another
// segment and the part two collinear segments share.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class LineSegment2d : Curve2d
    {
        public LineSegment2d(Point2d startPoint, Point2d endPoint) : base(startPoint, endPoint)
        {
        }

        /// <summary>The point where the two segments cross (the shared end when they touch), or null when they don't.</summary>
        public Point2d[] IntersectWith(LineSegment2d other)
        {
            Vector2d r = EndPoint - StartPoint, s = other.EndPoint - other.StartPoint, qp = other.StartPoint - StartPoint;
            double cross = r.X * s.Y - r.Y * s.X;
            double eps = Tolerance.Global.EqualPoint;
            if (Math.Abs(cross) < 1e-12)
            {
                // Parallel: a single shared end is their intersection; an overlap has no single point.
                foreach (var p in new[] { StartPoint, EndPoint })
                    foreach (var q in new[] { other.StartPoint, other.EndPoint })
                        if (p.IsEqualTo(q) && Overlap(other) == null) return new[] { p };
                return null;
            }

            double t = (qp.X * s.Y - qp.Y * s.X) / cross;
            double u = (qp.X * r.Y - qp.Y * r.X) / cross;
            if (t < -eps || t > 1 + eps || u < -eps || u > 1 + eps) return null;
            return new[] { new Point2d(StartPoint.X + r.X * t, StartPoint.Y + r.Y * t) };
        }

        /// <summary>The part of the segment that lies on the other, when the two are collinear and share more than a point.</summary>
        public LineSegment2d Overlap(LineSegment2d other)
        {
            Vector2d r = EndPoint - StartPoint;
            double length = r.Length;
            if (length == 0) return null;
            var dir = new Vector2d(r.X / length, r.Y / length);
            double Along(Point2d p) => (p.X - StartPoint.X) * dir.X + (p.Y - StartPoint.Y) * dir.Y;
            double Off(Point2d p) => Math.Abs((p.X - StartPoint.X) * dir.Y - (p.Y - StartPoint.Y) * dir.X);
            if (Off(other.StartPoint) > Tolerance.Global.EqualPoint || Off(other.EndPoint) > Tolerance.Global.EqualPoint) return null;
            double a = Math.Max(0, Math.Min(Along(other.StartPoint), Along(other.EndPoint)));
            double b = Math.Min(length, Math.Max(Along(other.StartPoint), Along(other.EndPoint)));
            if (b - a <= Tolerance.Global.EqualPoint) return null;
            return new LineSegment2d(StartPoint + new Vector2d(dir.X * a, dir.Y * a), StartPoint + new Vector2d(dir.X * b, dir.Y * b));
        }
    }
}
