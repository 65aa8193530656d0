// Stand-in for Autodesk.AutoCAD.Geometry.Plane (AutoCAD geometry library).
namespace Autodesk.AutoCAD.Geometry
{
    public partial class Plane
    {
        public Plane() : this(Point3d.Origin, Vector3d.ZAxis) { }
        public Plane(Point3d origin, Vector3d normal) { PointOnPlane = origin; Normal = normal; }

        public Point3d PointOnPlane { get; }
        public Vector3d Normal { get; }
    }
}
