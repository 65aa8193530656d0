// Part of the stand-in for Autodesk.AutoCAD.Geometry.Point2d: the distance to another point.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point2d
    {
        public double GetDistanceTo(Point2d point) => DistanceTo(point);
    }
}
