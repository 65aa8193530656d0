/*
 * Supplies assemblies as a data source, filling name, description and style criteria alongside the
 * layer. Unlike the alignment and arc providers it applies no Length test. Manual selection
 * therefore returns what GetEntitiesSelection yields for the Assembly type unchanged and opens no
 * transaction of its own. GetObjectIds scans model space in the caller's transaction.
 */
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
    public class AssemblyProvider : DataSourceProvider
    {
        public override string Name => "Assembly";

        public override FilterFields FilterFields => FilterFields.Layer |
                                                     FilterFields.LayerDesc |
                                                     FilterFields.ObjectName |
                                                     FilterFields.ObjectDesc |
                                                     FilterFields.ObjectStyle;
        
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (Assembly acEnt = (Assembly)trans.GetObject(id, OpenMode.ForRead))
            using (LayerTableRecord currLayer = (LayerTableRecord)trans.GetObject(acEnt.LayerId, OpenMode.ForRead))
            {
                return new FilterCriteria(currLayer)
                {
                    ObjectName = acEnt.Name,
                    ObjectDesc = acEnt.Description,
                    ObjectStyle = acEnt.StyleName
                };
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // No further filtering is applied, so each handle GetEntitiesSelection accepts for
            // Assembly is passed straight back.
            return GetEntitiesSelection(selectedObjectHandles, new Type[] { typeof(Assembly) });
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(new Type[] { typeof(Assembly) });
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (BlockTable blockTable = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead))
            using (BlockTableRecord modSpace = (BlockTableRecord)trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead))
            {
                var rxClass = RXObject.GetClass(typeof(Assembly));
                // IsDerivedFrom accepts the Assembly class and any class derived from it, unlike
                // the exact class match used for alignments. ToList enumerates inside the using
                // block so modSpace is still open.
                return modSpace.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
            }
        }
    }
}
