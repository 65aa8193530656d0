/*
 * Exposes the 3D polylines in model space as a data source that can only be filtered by layer and
 * layer description. Both the full listing and the manual handle selection leave out polylines
 * whose length is zero. GetObjectIds works inside the caller's transaction, while
 * GetManualObjectSelection opens its own transaction on the active database.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    public class Polyline3dProvider : DataSourceProvider
    {
        public override string Name => "3DPolylines";

        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            // The layer record is what FilterCriteria is built from, since no object name,
            // description or style is offered for this type.
            using (var polyline3dEntity = trans.GetObject(id, OpenMode.ForRead) as Polyline3d)
            using (var layer = trans.GetObject(polyline3dEntity.LayerId, OpenMode.ForRead) as LayerTableRecord)
            {
                return new FilterCriteria(layer);
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            //only get the obects with the handles provided that are of the entity type
            var entitiesSelection = GetEntitiesSelection(selectedObjectHandles, new[] {typeof(Polyline3d)});
            var entitiesSelectionReducedByEmptyPolylines = new List<Handle>();

            // A transaction is needed here because this method gets no transaction from its
            // caller.
            using (var trans = Common.GetActiveDatabase().TransactionManager.StartTransaction())
            {
                foreach (var handle in entitiesSelection)
                {
                    // The returned bool is ignored; handles that do not resolve are skipped by the
                    // Null check below.
                    Common.GetActiveDatabase().TryGetObjectId(handle, out var id);
                    // A polyline whose vertices all lie on one point has Length 0, so it is
                    // dropped.
                    if (id != ObjectId.Null &&
                        (trans.GetObject(id, OpenMode.ForRead) as Polyline3d).Length > 0)
                    {
                        entitiesSelectionReducedByEmptyPolylines.Add(handle);
                    }
                }

                trans.Commit();
            }

            return entitiesSelectionReducedByEmptyPolylines;
        }

        public override ObjectId GetSelection()
        {
            //only allow the selection of objects of the entity type
            return GetEntitySelection(new[] {typeof(Polyline3d)});
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (var blockTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (var blockTableRecord = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as
                BlockTableRecord)
            {
                //create a list of all objects in the model space
                var blockTableRecordIds = blockTableRecord.Cast<ObjectId>();
                // Comparing ObjectClass checks each id's type without opening it. Thanks to the
                // short-circuit, only matching ids are opened to read their Length.
                var rxClass = RXObject.GetClass(typeof(Polyline3d));

                //filter only the 3Dpolylines out of the list of all objects
                return blockTableRecordIds.Where(id =>
                    id.ObjectClass.Equals(rxClass) &&
                    (id.GetObject(OpenMode.ForRead) as Polyline3d).Length > 0).ToList();
            }
        }
    }
}
