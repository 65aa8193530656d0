// Part of the stand-in for Autodesk.AutoCAD.Geometry.Point2d (members AutoGrader calls): the distance to a point.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point2d
    {
        public double GetDistanceTo(Point2d point) => DistanceTo(point);
    }
}
