// Part of the stand-in for Autodesk.AutoCAD.Geometry.Line2d (members SheetGenerator calls): crossing at the global tolerance.
namespace Autodesk.AutoCAD.Geometry
{
    public partial class Line2d
    {
        public Point2d[] IntersectWith(Line2d other) => IntersectWith(other, Tolerance.Global);
    }
}
