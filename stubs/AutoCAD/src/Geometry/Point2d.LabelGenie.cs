// Stand-in for Autodesk.AutoCAD.Geometry.Point2d: the point as a vector from the origin (LabelGenie).
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point2d
    {
        public Vector2d GetAsVector() => new Vector2d(X, Y);
    }
}
