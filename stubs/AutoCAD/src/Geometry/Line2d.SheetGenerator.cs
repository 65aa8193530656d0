// Part of the stand-in for Autodesk.AutoCAD.Geometry.Line2d (members SheetGenerator calls): the line through two
// points, and crossing at the global tolerance.
namespace Autodesk.AutoCAD.Geometry
{
    public partial class Line2d
    {
        public Line2d(Point2d point1, Point2d point2) : this(point1, point2 - point1) { }

        public Point2d[] IntersectWith(Line2d other) => IntersectWith(other, Tolerance.Global);
    }
}
