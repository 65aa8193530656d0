// Stand-in for Autodesk.AutoCAD.Geometry.IntegerCollection.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public class IntegerCollection : List<int>
    {
    }
}
