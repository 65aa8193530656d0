/*
 * Supplies alignments as a data source. It reports which filter fields an alignment offers and
 * builds filter criteria from one alignment and its layer. It gathers alignment ids three ways:
 * from a single pick, from a list of handles, or from model space. All three gathering paths keep
 * only alignments whose Length is above zero, so a zero-length alignment never reaches the caller.
 * Criteria building and model-space scanning use the caller's transaction, while the handle path
 * opens its own on the working database.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    public class AlignmentProvider : DataSourceProvider
    {
        public override string Name => "Alignment";

        /// <summary>
        /// The flags combined with | name the criteria fields this provider fills; Site is the one
        /// that only alignments add here.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer |
                                                     FilterFields.LayerDesc |
                                                     FilterFields.ObjectName |
                                                     FilterFields.ObjectDesc |
                                                     FilterFields.ObjectStyle |
                                                     FilterFields.Site;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (Alignment acEnt = (Alignment)trans.GetObject(id, OpenMode.ForRead))
            using (LayerTableRecord currLayer = (LayerTableRecord)trans.GetObject(acEnt.LayerId, OpenMode.ForRead))
            {
                return new FilterCriteria(currLayer)
                {
                    ObjectName = acEnt.Name,
                    ObjectDesc = acEnt.Description,
                    ObjectStyle = acEnt.StyleName,
                    Site = acEnt.SiteName == null ? string.Empty : acEnt.SiteName
                };
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // Starts from whatever GetEntitiesSelection returns for the Alignment type; the loop
            // below narrows it by length.
            List<Handle> preSelection = GetEntitiesSelection(selectedObjectHandles, new Type[] { typeof(Alignment) });
            List<Handle> acSpaceHandles = new List<Handle>();

            using (Transaction tempTrans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                foreach (Handle handle in preSelection)
                {
                    // The bool result is ignored. A handle with no object leaves id as
                    // ObjectId.Null, which the next test catches before the cast runs.
                    HostApplicationServices.WorkingDatabase.TryGetObjectId(handle, out ObjectId id);
                    if (id != ObjectId.Null && ((Alignment)tempTrans.GetObject(id, OpenMode.ForRead)).Length > 0)
                    {
                        acSpaceHandles.Add(handle);
                    }
                }
                // The transaction only opened objects for read; committing ends it so those
                // objects are closed before the list is returned.
                tempTrans.Commit();
            }

            return acSpaceHandles;
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(new Type[] { typeof(Alignment) });
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (BlockTable blockTable = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead))
            using (BlockTableRecord modSpace = (BlockTableRecord)trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead))
            {
                var rxClass = RXObject.GetClass(typeof(Alignment));
                return modSpace
                            .Cast<ObjectId>()
                            .Where(id => (id.ObjectClass.Equals(rxClass) && ((Alignment)id.GetObject(OpenMode.ForRead)).Length > 0))
                            .ToList();
            }
        }
    }
}
