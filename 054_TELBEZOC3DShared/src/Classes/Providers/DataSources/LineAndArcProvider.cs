/*
 * Supplies lines and arcs together as one data source, filtered only by layer fields. Candidates
 * from a manual pick, the whole drawing or a single pick are limited to the Line and Arc types,
 * and the manual and whole-drawing paths also drop entities whose Length is zero. Each id is told
 * apart by its RX class, and anything not derived from Line is handled as an Arc.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared.Enums;
using System.Collections.Generic;
using System.Linq;


namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    internal class LineAndArcProvider
        : Base.DataSourceProvider
    {
        public override string Name => "Line+Arc";
        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            // The class check reads the id's metadata without opening it; ids that fail it fall
            // through to the arc branch below.
            if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
            {
                using (var line = trans.GetObject(id, OpenMode.ForRead) as Line)
                using (var layer = trans.GetObject(line.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    return new FilterCriteria(layer);
                }
            }

            using (var arc = trans.GetObject(id, OpenMode.ForRead) as Arc)
            using (var layer2 = trans.GetObject(arc.LayerId, OpenMode.ForRead) as LayerTableRecord)
            {
                return new FilterCriteria(layer2);
            }
        }
        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // The base selection is limited to Line and Arc handles, and result then keeps only
            // those with positive length; a line whose start and end points coincide has Length 0
            // and is left out.
            var handles = this.GetEntitiesSelection(selectedObjectHandles, new[] { typeof(Line), typeof(Arc) });
            var result = new List<Handle>();

            // This method receives no transaction, so it opens its own on the current database; it
            // only reads, and the commit ends it.
            using (var trans = Common.GetDatabase().TransactionManager.StartTransaction())
            {
                foreach (var handle in handles)
                {
                    ObjectId objectId;
                    Common.GetDatabase().TryGetObjectId(handle, out objectId);

                    // Handles that resolve to no object leave ObjectId.Null and are skipped rather
                    // than opened.
                    if (objectId != ObjectId.Null)
                    {
                        if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
                        {
                            var line = trans.GetObject(objectId, OpenMode.ForRead) as Line;
                            if (line.Length > 0)
                                result.Add(handle);
                        }
                        else
                        {
                            // Any resolved handle that is not a Line is opened as an Arc, relying
                            // on the type filter passed to the base selection above.
                            var arc = trans.GetObject(objectId, OpenMode.ForRead) as Arc;
                            if (arc.Length > 0)
                                result.Add(handle);
                        }
                    }

                }

                trans.Commit();
            }

            return result;
        }

        public override ObjectId GetSelection()
        {
            return this.GetEntitySelection(typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc));
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            var lines = GetObjectIdsOfType<Line>(trans, db).Where(id => ((Line)id.GetObject(OpenMode.ForRead)).Length > 0);
            var arcs = GetObjectIdsOfType<Arc>(trans, db).Where(id => ((Arc)id.GetObject(OpenMode.ForRead)).Length > 0);
            // Both Where filters are lazy, so each object is opened by GetObject when ToList
            // enumerates them, which needs the caller's transaction to be active; lines come first
            // in the list, then arcs.
            var result = lines.Concat(arcs).ToList();

            return result;
        }
    }
}
