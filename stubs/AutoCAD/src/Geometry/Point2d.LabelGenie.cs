// Stand-in for Autodesk.AutoCAD.Geometry.Point2d: the point as a vector from the origin, moved by a vector, and
// divided by a number (LabelGenie).
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point2d
    {
        public Vector2d GetAsVector() => new Vector2d(X, Y);
        public Point2d Add(Vector2d vector) => this + vector;
        public static Point2d operator /(Point2d p, double divisor) => new Point2d(p.X / divisor, p.Y / divisor);
    }
}
