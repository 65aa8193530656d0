using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.C3D.LayerStyles
{
    public sealed partial class CurrentLayer
    {
        /// <summary>Makes the replacement the drawing's current layer, when the current one is being replaced.</summary>
        public override void SwapLayer(Document acadDocument, string oldLayer, string newLayer)
        {
            if (string.IsNullOrWhiteSpace(oldLayer) || string.IsNullOrWhiteSpace(newLayer) ||
                !string.Equals(LayerName, oldLayer, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            using (acadDocument.LockDocument())
            using (Transaction tr = acadDocument.Database.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)tr.GetObject(acadDocument.Database.LayerTableId, OpenMode.ForRead);
                if (layers.Has(newLayer))
                {
                    acadDocument.Database.Clayer = layers[newLayer];
                    Id = acadDocument.Database.Clayer;
                    LayerName = ((LayerTableRecord)tr.GetObject(Id, OpenMode.ForRead)).Name;
                }
                tr.Commit();
            }
        }

        // The current-layer setting names a layer only: it has no linetype or plot style to swap.
        public override void SwapLineType(Document acadDocument, string oldLineType, string newLineType) { }

        public override void SwapPlotStyle(Document acadDocument, string oldPlotStyle, string newPlotStyle, bool isNamedBasedPlotStyle = true) { }
    }
}
