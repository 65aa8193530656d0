// Stand-in for Autodesk.AutoCAD.DatabaseServices.Viewport: freezing layers in the viewport (LabelGenie).
using System.Collections;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Viewport
    {
        public void FreezeLayersInViewport(IEnumerator layerIds)
        {
            Db?.Touch(this);
            while (layerIds.MoveNext())
                if (layerIds.Current is ObjectId id && !FrozenLayers.Contains(id)) FrozenLayers.Add(id);
        }
    }
}
