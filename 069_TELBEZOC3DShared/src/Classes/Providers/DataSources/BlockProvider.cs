/*
 * Lists the block references in model space and builds filter values from the layer and the block
 * name. The name is the block definition's name with anything up to the last '|' removed.
 * GetDynamicBlockCriteria gives the dynamic block's own definition name instead of that of the
 * record the reference points to. It returns null for a plain block, so a caller can fall back to
 * GetFilterCriteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    internal class BlockProvider : DataSourceProvider
    {
        #region Base method overrides

        public override string Name => Strings.Blocks;

        /// <summary>
        /// Blocks are filtered only by layer, layer description and block name.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer
                                                     | FilterFields.LayerDesc
                                                     | FilterFields.ObjectName;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (BlockReference br = trans.GetObject(id, OpenMode.ForRead) as BlockReference)
            using (LayerTableRecord l = trans.GetObject(br.LayerId, OpenMode.ForRead) as LayerTableRecord)
            using (BlockTableRecord btr = trans.GetObject(br.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
            {
                // Split on '|' keeps the text after the last pipe, so "Site|Tree" gives "Tree"; a
                // name with no pipe stays whole.
                return new FilterCriteria(l)
                {
                    ObjectName = btr.Name.Split('|').Last()
                };
            }
        }

        /// <summary>
        /// Reads the name from DynamicBlockTableRecord, the dynamic definition, rather than from
        /// BlockTableRecord; a reference that isn't dynamic yields null.
        /// </summary>
        internal FilterCriteria GetDynamicBlockCriteria(Transaction trans, ObjectId id)
        {
            using (BlockReference br = trans.GetObject(id, OpenMode.ForRead) as BlockReference)
            using (LayerTableRecord l = trans.GetObject(br.LayerId, OpenMode.ForRead) as LayerTableRecord)
            {
                if (br.IsDynamicBlock)
                {
                    using (BlockTableRecord btr = trans.GetObject(br.DynamicBlockTableRecord, OpenMode.ForRead) as
                        BlockTableRecord)
                    {
                        return new FilterCriteria(l) {ObjectName = btr.Name.Split('|').Last()};
                    }
                }

                return null;
            }
        }

        
        public override List<Handle> GetManualObjectSelection(List<Handle> selection)
        {
            // Any BlockReference handle in the selection passes; no model-space or table check is
            // applied here.
            return FilterSelection(selection, new[] {typeof(BlockReference)});
        }

        public override ObjectId GetSelection()
        {
            return ChooseSingleObject(new[] {typeof(BlockReference)});
        }

        protected override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (BlockTableRecord ms =
                trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                // Blockreferences have no common abstract class in the objectarx API with tables so
                // we need to go through the entities in the model space and check them
                var rxClass = Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(BlockReference));
                // IsDerivedFrom also accepts subclasses of BlockReference, so tables are removed
                // by this exact-class comparison.
                var tableRxClass = Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Table));
                return ms
                    .Cast<ObjectId>()
                    .Where(id => id.ObjectClass.IsDerivedFrom(rxClass) && !id.ObjectClass.Equals(tableRxClass))
                    .ToList();
            }
        }

        #endregion
    }
}
