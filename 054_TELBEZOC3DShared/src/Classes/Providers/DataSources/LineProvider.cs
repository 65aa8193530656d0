/*
 * Supplies Line entities as a data source filtered by layer fields, under the display name
 * returned by Name. Manual picks and the whole-drawing list keep only lines with positive length,
 * while GetSelection asks for a single Line pick. GetFilterCriteria takes its criteria from the
 * line's layer alone.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared.Enums;
using System.Collections.Generic;
using System.Linq;


namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    public class LineProvider
        : Base.DataSourceProvider
    {
        public override string Name => "2D Polyline";
        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            // The id is opened as a Line; its layer record supplies the only criteria this
            // provider uses.
            using (var line = trans.GetObject(id, OpenMode.ForRead) as Line)
            using (var layer = trans.GetObject(line.LayerId, OpenMode.ForRead) as LayerTableRecord)
            {
                return new FilterCriteria(layer);
            }
        }
        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // Handles from the base selection are narrowed to the Line type, then each is opened
            // again below to check its length.
            var handles = this.GetEntitiesSelection(selectedObjectHandles, new[] { typeof(Line) });
            var result = new List<Handle>();

            // No transaction is passed in, so a separate one is started on the current database;
            // it only reads, and committing ends it without changes.
            using (var trans = Common.GetDatabase().TransactionManager.StartTransaction())
            {
                foreach (var handle in handles)
                {
                    ObjectId objectId;
                    Common.GetDatabase().TryGetObjectId(handle, out objectId);

                    // A handle that no longer resolves leaves objectId as ObjectId.Null and is
                    // dropped rather than opened.
                    if (objectId != ObjectId.Null)
                    {
                        var line = trans.GetObject(objectId, OpenMode.ForRead) as Line;
                        // A zero-length line, such as one drawn from a point to itself, is
                        // excluded.
                        if (line.Length > 0)
                            result.Add(handle);
                    }
                }

                trans.Commit();
            }

            return result;
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            // The Where clause is lazy; ToList forces each line to be opened through GetObject,
            // which relies on a transaction being active at that moment.
            var lines = GetObjectIdsOfType<Line>(trans, db).Where(id => ((Line)id.GetObject(OpenMode.ForRead)).Length > 0);
            return lines.ToList();
        }

        public override ObjectId GetSelection()
        {
            return this.GetEntitySelection(typeof(Autodesk.AutoCAD.DatabaseServices.Line));
        }
    }
}
