// Part of the stand-in for Autodesk.AutoCAD.Geometry.Matrix3d: from world coordinates to a plane's (plan planes).
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Matrix3d
    {
        public static Matrix3d WorldToPlane(Plane plane) => WorldToPlane(plane.Normal) * Displacement(Point3d.Origin - plane.PointOnPlane);
    }
}
