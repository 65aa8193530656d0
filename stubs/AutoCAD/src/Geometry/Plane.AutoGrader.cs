// Part of the stand-in for Autodesk.AutoCAD.Geometry.Plane (members AutoGrader calls): the plane through three points.
namespace Autodesk.AutoCAD.Geometry
{
    public partial class Plane
    {
        public Plane(Point3d point1, Point3d point2, Point3d point3)
            : this(point1, (point2 - point1).CrossProduct(point3 - point1).GetNormal())
        {
        }
    }
}
