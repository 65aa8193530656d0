/*
 * Supplies block references in model space as a data source. GetObjectIds collects the ids whose
 * runtime class derives from BlockReference. GetFilterCriteria turns one such id into filter
 * values built from its layer record and the name of its block definition. Single and manual
 * selection pass BlockReference to the base class selection helpers.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    public class BlockProvider
        : DataSourceProvider
    {
        public override string Name => "Block";

        /// <summary>
        /// These three flags match the values GetFilterCriteria fills: layer data from the
        /// LayerTableRecord, plus ObjectName.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName;

        public bool FindDynamicBlocks = false;

        /// <summary>
        /// The id must refer to a BlockReference, since br.LayerId is read straight after the `as`
        /// cast. Splitting on '|' keeps only the last segment, so a definition named "A|Door"
        /// yields "Door", and a name without '|' stays whole.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (var br = trans.GetObject(id, OpenMode.ForRead) as BlockReference)
            using (var ltr = trans.GetObject(br.LayerId, OpenMode.ForRead) as LayerTableRecord)
            using (var btr = trans.GetObject(br.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                return new FilterCriteria(ltr)
                {
                    ObjectName = btr.Name.Split('|').Last(),
                };
        }

        /// <summary>
        /// Builds the same criteria as GetFilterCriteria, but only for references whose
        /// IsDynamicBlock is true. Every other reference gets null.
        /// </summary>
        internal FilterCriteria GetDynamicFilterCriteria(Transaction trans, ObjectId id)
        {
            using (var br = trans.GetObject(id, OpenMode.ForRead) as BlockReference)
            using (var ltr = trans.GetObject(br.LayerId, OpenMode.ForRead) as LayerTableRecord)
            {
                if (br.IsDynamicBlock)
                {
                    using (var btr = trans.GetObject(br.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                        return new FilterCriteria(ltr)
                        {
                            ObjectName = btr.Name.Split('|').Last(),
                        };
                }
            }
            return null;
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            return GetEntitiesSelection(selectedObjectHandles, typeof(BlockReference));
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(typeof(BlockReference));
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (var bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (var btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                var rxClass = RXObject.GetClass(typeof(BlockReference));

                // Testing ObjectClass lets the filter run from the ids alone, without opening each
                // entity. IsDerivedFrom also admits classes that derive from BlockReference.
                return btr.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
            }
        }
    }
}
