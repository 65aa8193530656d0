// Stand-in for Autodesk.AutoCAD.DatabaseServices.UcsTable and UcsTableRecord: the drawing's named user coordinate
// systems (origin and axes).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class UcsTable : SymbolTable { }

    public class UcsTableRecord : SymbolTableRecord
    {
        public Point3d Origin { get; set; }
        public Vector3d XAxis { get; set; } = Vector3d.XAxis;
        public Vector3d YAxis { get; set; } = Vector3d.YAxis;
    }
}
