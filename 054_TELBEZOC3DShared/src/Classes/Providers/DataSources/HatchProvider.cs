/*
 * Supplies hatch entities as a data source: it collects the hatches in model space, lets the user
 * pick hatches, and builds filter criteria from a hatch's layer plus its pattern name. The three
 * advertised filter fields match what GetFilterCriteria fills in, with the layer fields coming
 * from the FilterCriteria constructor.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared.Enums;
using System.Collections.Generic;
using System.Linq;


namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    public class HatchProvider
        : Base.DataSourceProvider
    {
        public override string Name => "Hatch";
        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc | FilterFields.HatchPattern;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (var hatch = trans.GetObject(id, OpenMode.ForRead) as Hatch)
            using (var layer = trans.GetObject(hatch.LayerId, OpenMode.ForRead) as LayerTableRecord)
            {
                // The layer record seeds the layer-based fields; the pattern name is set
                // afterwards so HatchPattern filtering has a value to compare.
                var criteria = new FilterCriteria(layer);
                criteria.HatchPattern = hatch.PatternName;

                return criteria;
            }
        }
        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // No entity types are passed here, so the result is whatever the base selection
            // returns for these handles, with no length check as in the line providers.
            var handles = this.GetEntitiesSelection(selectedObjectHandles);
            return handles;
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (var bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (var btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                var rxClass = RXObject.GetClass(typeof(Hatch));
                // IsDerivedFrom tests each id's RX class without opening the object, so only
                // hatches and derived classes in model space are returned; other block records are
                // not scanned.
                var objectIds = btr.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();

                return objectIds;
            }
        }

        public override ObjectId GetSelection()
        {
            return this.GetEntitySelection(typeof(Autodesk.AutoCAD.DatabaseServices.Hatch));
        }
    }
}
