// Part of the stand-in for Autodesk.AutoCAD.Geometry.Point3d (members AutoGrader calls): projection onto a plane.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point3d
    {
        /// <summary>The point moved along the direction onto the plane.</summary>
        public Point3d Project(Plane plane, Vector3d projectDirection) =>
            plane.PointOnPlane + (this - plane.PointOnPlane).ProjectTo(plane.Normal, projectDirection);
    }
}
