// Part of the stand-in for Autodesk.AutoCAD.Geometry.Point2d (members SheetGenerator calls).
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point2d
    {
        public Point2d MultiplyBy(double value) => new Point2d(X * value, Y * value);
        public Point2d DivideBy(double value) => new Point2d(X / value, Y / value);
        public Point2d TransformBy(Matrix2d matrix) => matrix.Transform(this);
    }
}
