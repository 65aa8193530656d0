// Part of the stand-in for Autodesk.AutoCAD.Geometry.Matrix3d (SheetGenerator): the reflection in a plane.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Matrix3d
    {
        public static Matrix3d Mirroring(Plane plane)
        {
            var n = plane.Normal.GetNormal();
            var p = plane.PointOnPlane;
            double d = n.X * p.X + n.Y * p.Y + n.Z * p.Z;
            return new Matrix3d(new[]
            {
                1 - 2 * n.X * n.X, -2 * n.X * n.Y, -2 * n.X * n.Z, 2 * d * n.X,
                -2 * n.Y * n.X, 1 - 2 * n.Y * n.Y, -2 * n.Y * n.Z, 2 * d * n.Y,
                -2 * n.Z * n.X, -2 * n.Z * n.Y, 1 - 2 * n.Z * n.Z, 2 * d * n.Z,
                0, 0, 0, 1
            });
        }
    }
}
