/*
 * Supplies arcs as a data source with layer-only filtering. Criteria come from the arc's layer
 * alone. Every gathering path drops arcs whose Length is not above zero. The handle path opens its
 * own transaction on the working database, while GetObjectIds builds on GetObjectIdsOfType and the
 * caller's transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    public class ArcProvider : DataSourceProvider
    {
        public override string Name => "Arc";

        public override FilterFields FilterFields => FilterFields.Layer |
                                                     FilterFields.LayerDesc;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (Arc acEnt = (Arc)trans.GetObject(id, OpenMode.ForRead))
            using (LayerTableRecord currLayer = (LayerTableRecord)trans.GetObject(acEnt.LayerId, OpenMode.ForRead))
            {
                // No object fields are set, which matches FilterFields listing only Layer and
                // LayerDesc.
                return new FilterCriteria(currLayer);
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            List<Handle> preSelection = GetEntitiesSelection(selectedObjectHandles, new Type[] { typeof(Arc) });
            List<Handle> acSpaceHandles = new List<Handle>();

            using (Transaction tempTrans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                foreach (Handle handle in preSelection)
                {
                    // The result of TryGetObjectId is unused; a missing handle leaves id as Null
                    // and the check below skips it.
                    HostApplicationServices.WorkingDatabase.TryGetObjectId(handle, out ObjectId id);
                    if (id != ObjectId.Null && ((Arc)tempTrans.GetObject(id, OpenMode.ForRead)).Length > 0)
                    {
                        acSpaceHandles.Add(handle);
                    }
                }
                // Committing ends the read-only transaction so the arcs opened in the loop are
                // closed.
                tempTrans.Commit();
            }

            return acSpaceHandles;
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(new Type[] { typeof(Arc) });
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            // The Length test drops degenerate arcs: arc length is radius times swept angle, so a
            // radius of 0 or a sweep of 0 gives Length 0 and the arc is left out.
            return GetObjectIdsOfType<Arc>(trans, db).Where(i => ((Arc)i.GetObject(OpenMode.ForRead)).Length > 0).ToList();
        }
    }
}
