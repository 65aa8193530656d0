/*
 * Supplies a data source of lightweight polylines (Polyline) with positive length, for use with
 * layer-based filtering. GetObjectIds scans model space inside the caller's transaction.
 * GetManualObjectSelection narrows a handle selection to Polyline through the base class, then
 * reopens each entity in its own transaction on the current database to drop zero-length ones.
 * GetFilterCriteria reads only the entity's layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Runtime;

    using BlockTable = Autodesk.AutoCAD.DatabaseServices.BlockTable;
    using BlockTableRecord = Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
    using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
    using LayerTableRecord = Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
    using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
    using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
    using RXClass = Autodesk.AutoCAD.Runtime.RXClass;
    using RXObject = Autodesk.AutoCAD.Runtime.RXObject;

    public class PolylineProvider : DataSourceProvider
    {
        public override string Name => "Polyline";

        public override FilterFields FilterFields =>
            FilterFields.Layer
            | FilterFields.LayerDesc;

        /// <summary>
        /// The id must refer to a Polyline, since the cast result is used without a null check to
        /// reach its layer.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (Polyline _pl = trans.GetObject(id, OpenMode.ForRead) as Polyline)
            using (LayerTableRecord _ltr = trans.GetObject(_pl.LayerId, OpenMode.ForRead) as LayerTableRecord)
                return new FilterCriteria(_ltr);
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // The base class filters the incoming handles by type before they are checked for
            // length here.
            var filteredHandles = GetEntitiesSelection(selectedObjectHandles, typeof(Polyline));
            List<Handle> list = new List<Handle>();
            using (Transaction transaction = Common.GetCurrentDatabase().TransactionManager.StartTransaction())
            {
                foreach (Handle handle in filteredHandles)
                {
                    ObjectId objectId;
                    // The return value is ignored; an unresolved handle leaves ObjectId.Null,
                    // which the following check skips.
                    Common.GetCurrentDatabase().TryGetObjectId(handle, out objectId);
                    if (objectId != ObjectId.Null)
                    {
                        Polyline polyline = transaction.GetObject(objectId, OpenMode.ForRead) as Polyline;
                        // Only polylines with a positive length are kept; a zero-length one, e.g.
                        // a single point, is not returned.
                        if (polyline.Length > 0)
                        {
                            list.Add(handle);
                        }
                    }
                }
                // The transaction was used only for reading, so committing it just closes it.
                transaction.Commit();
            }
            return list;
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(typeof(Polyline));
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (BlockTable _bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (BlockTableRecord _btr = trans.GetObject(_bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                var allObjectIds = _btr.Cast<ObjectId>();
                var rxClass = RXObject.GetClass(typeof(Polyline));
                // Equals accepts only the exact Polyline class, so derived classes are excluded,
                // and each match is opened to read Length so that zero-length entities are
                // skipped.
                return allObjectIds.Where(id => id.ObjectClass.Equals(rxClass) && (id.GetObject(OpenMode.ForRead) as Polyline).Length > 0).ToList();
            }
        }
    }
}
