// Stand-in for Autodesk.AutoCAD.DatabaseServices.Hatch: its boundary as one polyline loop (LabelGenie).
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Hatch
    {
        public int NumberOfLoops => Boundary.Count == 0 ? 0 : 1;

        public HatchLoop GetLoopAt(int index)
        {
            var vertices = new BulgeVertexCollection();
            vertices.AddRange(Boundary.Select(p => new BulgeVertex(new Point2d(p.X, p.Y), 0)));
            return new HatchLoop(vertices);
        }
    }
}
