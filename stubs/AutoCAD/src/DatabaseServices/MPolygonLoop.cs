// Stand-in for Autodesk.AutoCAD.DatabaseServices.MPolygonLoop: the vertices of one loop.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class MPolygonLoop : List<BulgeVertex>
    {
    }
}
