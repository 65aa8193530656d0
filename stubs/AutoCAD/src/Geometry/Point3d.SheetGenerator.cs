// Part of the stand-in for Autodesk.AutoCAD.Geometry.Point3d (members SheetGenerator calls).
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point3d
    {
        public Point3d MultiplyBy(double value) => new Point3d(X * value, Y * value, Z * value);
        public Point3d DivideBy(double value) => new Point3d(X / value, Y / value, Z / value);
    }
}
