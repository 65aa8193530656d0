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
    /// Provider for the surface type selection and filtering
    /// </summary>
    public class SurfaceProvider : DataSourceProvider
    {
        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string Name { get { return "Surfaces"; } }

        /// <summary>
        /// Gets the filter fields.
        /// </summary>
        public override FilterFields FilterFields { get { return FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName | FilterFields.ObjectDesc | FilterFields.ObjectStyle; } }

        /// <summary>
        /// Gets the filter criteria.
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="trans">Transaction</param>
        /// <param name="id">Object ID</param>
        /// <returns>The filter criteria</returns>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            // The base Surface type covers both TIN and grid surfaces, so one path reads name,
            // description and style for either.
            using (var surface = trans.GetObject(id, OpenMode.ForRead) as Surface)
            {
                using (LayerTableRecord layer = trans.GetObject(surface.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    // No site is set, as FilterFields leaves out Site for surfaces.
                    return new FilterCriteria(layer)
                    {
                        ObjectName = surface.Name,
                        ObjectDesc = surface.Description,
                        ObjectStyle = surface.StyleName
                    };
                }
            }
        }

        /// <summary>
        /// Gets the object IDs using a file selection.
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="trans">Transaction</param>
        /// <returns>A list containing the object ids</returns>
        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (BlockTable table = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                using (BlockTableRecord blockTableRecord = trans.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                {
                    IEnumerable<ObjectId> collection = blockTableRecord.Cast<ObjectId>();
                    RXClass rxClass = RXClass.GetClass(typeof(Surface));
                    // IsDerivedFrom is needed here because drawing objects are concrete surface
                    // subclasses, never the abstract Surface class itself.
                    return collection.Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
                }
            }
        }

        /// <summary>
        /// Gets object ID using a user interactive selection.
        /// </summary>
        /// <returns>The object id</returns>
        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            return GetEntitiesSelection(selectedObjectHandles, new[] { typeof(TinSurface), typeof(GridSurface) });
        }

        public override ObjectId GetSelection()
        {
            // Interactive picking accepts only TIN and grid surfaces, which is narrower than the
            // derived-class scan in GetObjectIds.
            return GetEntitySelection(new[] { typeof(TinSurface), typeof(GridSurface) });
        }
    }
}
