using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.C3D.LayerStyles
{
    public partial class EntityOnLayer
    {
        /// <summary>Start of the names of colour-based plot styles, as Civil3DBlock reads them ("ACI Color 3" is colour 3).</summary>
        public const string ByPlotColorPrefix = "ACI Color ";

        /// <summary>Moves the entity from the current layer to the replacement, when it is on the current one.</summary>
        public override void SwapLayer(Document acadDocument, string currentLayer, string replacementLayer)
        {
            if (string.IsNullOrWhiteSpace(currentLayer) || string.IsNullOrWhiteSpace(replacementLayer) || currentLayer.Equals(replacementLayer))
            {
                return;
            }

            using (Transaction acTrans = acadDocument.Database.TransactionManager.StartTransaction())
            using (acadDocument.LockDocument())
            {
                var feature = acTrans.GetObject(this.Id, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Entity;
                if (string.Equals(feature.Layer, currentLayer, StringComparison.InvariantCultureIgnoreCase))
                {
                    feature.Layer = replacementLayer;
                    LayerName = replacementLayer;
                }
                acTrans.Commit();
            }
        }
    }
}
