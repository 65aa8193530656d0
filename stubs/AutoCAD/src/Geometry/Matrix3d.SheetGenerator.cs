// Part of the stand-in for Autodesk.AutoCAD.Geometry.Matrix3d (members SheetGenerator calls): the coordinate system
// the matrix maps the world's onto, and its scale (the length its X axis is given).
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Matrix3d
    {
        public CoordinateSystem3d CoordinateSystem3d =>
            new CoordinateSystem3d(Transform(Point3d.Origin), Transform(Vector3d.XAxis), Transform(Vector3d.YAxis));

        public double GetScale() => Transform(Vector3d.XAxis).Length;
    }
}
