// Stand-in for Autodesk.AutoCAD.Geometry.LineSegment3d: a bounded line between two points.
namespace Autodesk.AutoCAD.Geometry
{
    public class LineSegment3d
    {
        public LineSegment3d(Point3d startPoint, Point3d endPoint) { StartPoint = startPoint; EndPoint = endPoint; }

        public Point3d StartPoint { get; }
        public Point3d EndPoint { get; }
    }
}
