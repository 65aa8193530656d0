// Stand-in for Autodesk.AutoCAD.DatabaseServices.HatchLoop: one boundary loop of a hatch, as polyline vertices.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class HatchLoop
    {
        internal HatchLoop(BulgeVertexCollection polyline) { Polyline = polyline; }

        public bool IsPolyline => true;
        public BulgeVertexCollection Polyline { get; }
    }
}
