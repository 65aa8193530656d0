/*
 * Supplies Civil 3D TIN surfaces as a data source: it lists them from model space, lets the user
 * pick them and reads their layer, name, description and style for filtering. GetObjectIds and
 * GetFilterCriteria work inside a transaction supplied by the caller, while
 * GetManualObjectSelection opens objects from the active document's database.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

using Exception = System.Exception;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    internal class TINSurfaceProvider : Base.DataSourceProvider
    {
        public override String Name => "TIN Surface";

        /// <summary>
        /// Flags combined with bitwise OR, so each field can be tested separately.
        /// </summary>
        public override Enums.FilterFields FilterFields => Enums.FilterFields.Layer
                                                         | Enums.FilterFields.LayerDesc
                                                         | Enums.FilterFields.ObjectName
                                                         | Enums.FilterFields.ObjectDesc
                                                         | Enums.FilterFields.ObjectStyle;

        public override FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId objectId)
        {
            using (TinSurface surface = transaction.GetObject(objectId, OpenMode.ForRead) as TinSurface)
            {
                // The as-cast yields null for an id that is not a TinSurface; that case returns an
                // empty FilterCriteria instead of throwing.
                if (surface != null)
                {
                    using (LayerTableRecord layer = transaction.GetObject(surface.LayerId, OpenMode.ForRead) as LayerTableRecord)
                    {
                        // The layer is opened in the same transaction; the surface supplies the
                        // name, description and style name.
                        return new FilterCriteria(layer) { ObjectName = surface.Name, ObjectDesc = surface.Description, ObjectStyle = surface.StyleName };
                    }
                }
                return new FilterCriteria();
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> handles)
        {
            List<Handle> selected = GetEntitiesSelection(handles, new [] { typeof(TinSurface) });
            Database database = Application.DocumentManager.MdiActiveDocument.Database;
            List<Handle> result = new List<Handle>();

            foreach (Handle handle in selected)
            {
                // Each handle is resolved in the active document's database and kept only if it
                // opens as a TinSurface, so the result keeps the selection's order.
                if ((database.GetObjectId(false, handle, 0).GetObject(OpenMode.ForRead) as TinSurface) != null)
                {
                    result.Add(handle);
                }
            }

            return result;
        }

        public override ObjectId GetSelection() => GetEntitySelection(new[] { typeof(TinSurface) });

        public override List<ObjectId> GetObjectIds(Database database, Transaction transaction)
        {
            using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                using (BlockTableRecord modelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                {
                    // Matching by RXClass avoids opening each entity, and subclasses of TinSurface
                    // also match.
                    RXClass rxClass = RXObject.GetClass(typeof(TinSurface));

                    // Only model space is scanned, so surfaces elsewhere are not returned.
                    return modelSpace.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
                }
            }
        }
    }
}
