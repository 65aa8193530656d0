// Stand-in for Autodesk.AutoCAD.DatabaseServices.Curve: the point at a parameter (the distance from the start, along
// the line from start to end; curve types with vertices give their own).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Curve
    {
        public Point3d GetPointAtParameter(double value) =>
            Length == 0 ? StartPoint : StartPoint + (EndPoint - StartPoint) * (value / Length);
    }
}
