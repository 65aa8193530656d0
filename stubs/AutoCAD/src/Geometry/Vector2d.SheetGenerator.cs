// Part of the stand-in for Autodesk.AutoCAD.Geometry.Vector2d (members SheetGenerator calls).
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector2d
    {
        public double DotProduct(Vector2d vector) => X * vector.X + Y * vector.Y;
        public bool IsParallelTo(Vector2d vector) => IsParallelTo(vector, Tolerance.Global);
    }
}
