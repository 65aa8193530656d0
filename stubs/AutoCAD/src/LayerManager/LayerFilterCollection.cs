// Stand-in for Autodesk.AutoCAD.LayerManager.LayerFilterCollection: the filters nested in a filter.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.LayerManager
{
    public class LayerFilterCollection : List<LayerFilter>
    {
    }
}
