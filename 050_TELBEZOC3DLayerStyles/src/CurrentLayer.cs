/*
 * Captures the drawing's current layer as a LayerResidentObject holding its ObjectId, its name and
 * the fixed type label "CurrentLayer".
 */
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.C3D.LayerStyles
{
    public sealed partial class CurrentLayer : LayerResidentObject
    {
        public string LayerName;

        protected override string ReferenceName => "CurrentLayer";

        public CurrentLayer(LayerTableRecord currentLayer, string layerName, string typeName = null)
        {
            LayerName = layerName;
            TypeName = typeName;
            Id = currentLayer.Id;
        }

        /// <summary>
        /// Follows Database.Clayer to the current LayerTableRecord, reads it inside a short
        /// transaction, and copies its name and id into a new wrapper.
        /// </summary>
        public static CurrentLayer GetCurrentLayer(Document acadDoc, CivilDocument civilDoc)
        {
            CurrentLayer res = null;
            using (Transaction tr = acadDoc.Database.TransactionManager.StartTransaction())
            {
                ObjectId Id = acadDoc.Database.Clayer;
                var layer = tr.GetObject(Id, OpenMode.ForRead) as LayerTableRecord;
                res = new CurrentLayer(layer, layer.Name, "CurrentLayer");
                // Abort ends the read-only transaction without committing. The wrapper keeps only
                // a name string and an ObjectId value, so it stays usable afterwards.
                tr.Abort();
            }
            return res;
        }

        public override string ToString()
        {
            // Returns the same text for every instance, whatever the layer is called.
            return $"CurrentLayer";
        }
    }
}
