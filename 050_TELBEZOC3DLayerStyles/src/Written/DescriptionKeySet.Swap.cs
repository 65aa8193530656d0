using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.C3D.LayerStyles
{
    public partial class DescriptionKeySet
    {
        /// <summary>Points the description key at the replacement layer, when it names the layer being replaced.</summary>
        public override void SwapLayer(Document acadDocument, string oldLayer, string newLayer)
        {
            if (string.IsNullOrWhiteSpace(oldLayer) || string.IsNullOrWhiteSpace(newLayer) ||
                !string.Equals(Layer, oldLayer, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            using (acadDocument.LockDocument())
            using (Transaction tr = acadDocument.Database.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)tr.GetObject(acadDocument.Database.LayerTableId, OpenMode.ForRead);
                if (layers.Has(newLayer))
                {
                    var key = (PointDescriptionKey)tr.GetObject(Id, OpenMode.ForWrite);
                    key.LayerId = layers[newLayer];
                    Layer = ((LayerTableRecord)tr.GetObject(key.LayerId, OpenMode.ForRead)).Name;
                }
                tr.Commit();
            }
        }

        // A description key names a layer only: it has no linetype or plot style to swap.
        public override void SwapLineType(Document acadDocument, string oldLineType, string newLineType) { }

        public override void SwapPlotStyle(Document acadDocument, string oldPlotStyle, string newPlotStyle, bool isNamedBasedPlotStyle = true) { }
    }
}
