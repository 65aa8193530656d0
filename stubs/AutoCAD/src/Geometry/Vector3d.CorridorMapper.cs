// Part of the stand-in for Autodesk.AutoCAD.Geometry.Vector3d: scaling by a factor.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector3d
    {
        public Vector3d MultiplyBy(double value) => this * value;
    }
}
