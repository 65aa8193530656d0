// Stand-in for Autodesk.AutoCAD.Geometry.Point2d (AutoCAD geometry library).
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point2d : IEquatable<Point2d>
    {
        public Point2d(double x, double y) { X = x; Y = y; }

        public double X { get; set; }
        public double Y { get; set; }

        public static Point2d Origin => new Point2d(0, 0);

        public double DistanceTo(Point2d p) => Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y));
        public Vector2d GetVectorTo(Point2d p) => new Vector2d(p.X - X, p.Y - Y);
        public Point3d Convert3d() => new Point3d(X, Y, 0);
        public bool IsEqualTo(Point2d p) => DistanceTo(p) <= Tolerance.Global.EqualPoint;

        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static Point2d operator +(Point2d a, Vector2d v) => new Point2d(a.X + v.X, a.Y + v.Y);
        public static bool operator ==(Point2d a, Point2d b) => a.Equals(b);
        public static bool operator !=(Point2d a, Point2d b) => !a.Equals(b);

        public bool Equals(Point2d o) => X == o.X && Y == o.Y;
        public override bool Equals(object obj) => obj is Point2d p && Equals(p);
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31);
        public override string ToString() => $"({X},{Y})";
    }
}
