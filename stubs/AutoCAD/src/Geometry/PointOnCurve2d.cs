// Stand-in for Autodesk.AutoCAD.Geometry.PointOnCurve2d: a point of a curve and its parameter.
namespace Autodesk.AutoCAD.Geometry
{
    public class PointOnCurve2d
    {
        internal PointOnCurve2d(Point2d point, double parameter) { Point = point; Parameter = parameter; }

        public Point2d Point { get; }
        public double Parameter { get; }
    }
}
