// Stand-in for Autodesk.AutoCAD.DatabaseServices.Circle: made from its centre, normal and radius.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Circle
    {
        public Circle() { }
        public Circle(Point3d center, Vector3d normal, double radius) { Center = center; Radius = radius; }
    }
}
