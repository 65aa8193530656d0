using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.C3D.LayerStyles.Extensions
{
    public static class LayerUtilities
    {
        /// <summary>The drawing's layers, by name.</summary>
        public static List<LayerTableRecord> GetAllLayers(Document acadDoc)
        {
            using (Transaction tr = acadDoc.Database.TransactionManager.StartTransaction())
            {
                var table = (LayerTable)tr.GetObject(acadDoc.Database.LayerTableId, OpenMode.ForRead);
                var layers = table.Cast<ObjectId>().Select(id => (LayerTableRecord)tr.GetObject(id, OpenMode.ForRead))
                                  .OrderBy(l => l.Name, StringComparer.OrdinalIgnoreCase).ToList();
                tr.Commit();
                return layers;
            }
        }

        /// <summary>
        /// Erases a layer. Layer 0, Defpoints, the current layer, a layer of an external reference and a layer that
        /// objects are drawn on can't be erased: false, and the drawing is left as it was.
        /// </summary>
        public static bool DeleteLayer(Document acadDoc, LayerTableRecord layer)
        {
            var db = acadDoc.Database;
            if (layer == null || layer.IsDependent || db.Clayer == layer.Id ||
                string.Equals(layer.Name, "0", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(layer.Name, "Defpoints", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            using (acadDoc.LockDocument())
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var ids = new ObjectIdCollection { layer.Id };
                db.Purge(ids);
                if (ids.Count == 0)
                {
                    return false;
                }
                tr.GetObject(layer.Id, OpenMode.ForWrite).Erase();
                tr.Commit();
                return true;
            }
        }
    }
}
