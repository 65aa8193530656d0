// Stand-in for Autodesk.AutoCAD.Geometry.Vector2d: scaling by a factor.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector2d
    {
        public Vector2d MultiplyBy(double factor) => new Vector2d(X * factor, Y * factor);
    }
}
