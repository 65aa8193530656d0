// Stand-in for Autodesk.AutoCAD.Geometry.Point2d: a point moved back by a vector.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point2d
    {
        public static Point2d operator -(Point2d a, Vector2d v) => new Point2d(a.X - v.X, a.Y - v.Y);
    }
}
