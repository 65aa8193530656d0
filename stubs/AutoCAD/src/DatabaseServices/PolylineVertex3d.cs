// Stand-in for Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d (a vertex object of a Polyline3d).
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("VERTEX")]
    public class PolylineVertex3d : Entity
    {
        public PolylineVertex3d() { }
        public PolylineVertex3d(Point3d position) { Position = position; }

        public Point3d Position { get; set; }
    }
}
