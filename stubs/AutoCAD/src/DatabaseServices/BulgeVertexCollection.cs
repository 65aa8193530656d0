// Stand-in for Autodesk.AutoCAD.DatabaseServices.BulgeVertexCollection: the vertices of a polyline loop.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BulgeVertexCollection : List<BulgeVertex>
    {
    }
}
