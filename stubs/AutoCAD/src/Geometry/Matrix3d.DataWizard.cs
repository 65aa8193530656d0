// Stand-in for Autodesk.AutoCAD.Geometry.Matrix3d: scaling by separate factors along X, Y and Z.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Matrix3d
    {
        internal static Matrix3d Scaling(Scale3d s) =>
            new Matrix3d(new double[] { s.X, 0, 0, 0, 0, s.Y, 0, 0, 0, 0, s.Z, 0, 0, 0, 0, 1 });
    }
}
