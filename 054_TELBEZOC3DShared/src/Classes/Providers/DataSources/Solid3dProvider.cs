using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    /// <summary>
    /// Provider for the solid 3d type selection and filtering
    /// </summary>
    class Solid3dProvider : DataSourceProvider
    {
        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string Name { get { return "Solid 3d"; } }

        /// <summary>
        /// Gets the filter fields.
        /// </summary>
        public override FilterFields FilterFields { get { return FilterFields.Layer | FilterFields.LayerDesc; } }

        /// <summary>
        /// Gets the filter criteria.
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="trans">Transaction</param>
        /// <param name="id">Object ID</param>
        /// <returns>The filter criteria</returns>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            // A solid carries no name, description, style or site, so only the layer values are
            // filled in, matching FilterFields.
            using (var solid = trans.GetObject(id, OpenMode.ForRead) as Solid3d)
            {
                using (LayerTableRecord layer = trans.GetObject(solid.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    // The criteria hold only what the layer record supplies.
                    return new FilterCriteria(layer);
                }
            }
        }

        /// <summary>
        /// Gets manually-selected object IDs
        /// </summary>
        /// <param name="selectedObjectHandles">Handles of selected objects</param>
        /// <returns>A list containing the object ids</returns>
        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            return GetEntitiesSelection(selectedObjectHandles, new[] { typeof(Solid3d) });
        }

        /// <summary>
        /// Gets object ID using a user interactive selection.
        /// </summary>
        /// <returns>The object id</returns>
        public override ObjectId GetSelection()
        {
            // Interactive picking is limited to Solid3d entities.
            return GetEntitySelection(new[] { typeof(Solid3d) });
        }

        /// <summary>
        /// Gets the object IDs using a file selection.
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="trans">Transaction</param>
        /// <returns>A list containing the object ids</returns>
        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            // Only model space is scanned; solids inside block definitions or paper space are not
            // returned.
            using (BlockTable table = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                using (BlockTableRecord blockTableRecord = trans.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                {
                    IEnumerable<ObjectId> collection = blockTableRecord.Cast<ObjectId>();
                    RXClass rxClass = RXClass.GetClass(typeof(Solid3d));
                    // Equals matches the exact Solid3d class only, so entities of any class
                    // derived from Solid3d in model space are left out.
                    return collection.Where(id => id.ObjectClass.Equals(rxClass)).ToList();
                }
            }
        }
    }
}
