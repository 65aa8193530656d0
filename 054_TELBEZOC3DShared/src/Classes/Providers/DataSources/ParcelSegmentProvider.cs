using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    /// <summary>
    /// Lists parcel segments in model space and describes them by layer and description only.
    /// </summary>
    public class ParcelSegmentProvider : DataSourceProvider
    {
        public override string Name => "Parcel Segments";

        /// <summary>
        /// ObjectName and Site are advertised here, but GetFilterCriteria below sets only the layer
        /// fields and the description.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc |
                                                     FilterFields.ObjectName | FilterFields.ObjectDesc |
                                                     FilterFields.Site;

        /// <summary>
        /// The segment's name and site are not set on the returned criteria, so those fields keep
        /// whatever default FilterCriteria gives them.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            //get an instance of the parcel segment and get the layer of the parcel segment
            using (var parcelSegment = trans.GetObject(id, OpenMode.ForRead) as ParcelSegment)
            using (var layer = trans.GetObject(parcelSegment.LayerId, OpenMode.ForRead) as LayerTableRecord)
            {
                //return object of Filter Criteria
                return new FilterCriteria(layer)
                {
                    ObjectDesc = parcelSegment.Description
                };
            }
        }

        /// <summary>
        /// Get the entities with the selected handles
        /// </summary>
        /// <param name="selectedObjectHandles"></param>
        /// <returns></returns>
        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            //only get the obects with the handles provided that are of the entity type
            return GetEntitiesSelection(selectedObjectHandles, new[] {typeof(ParcelSegment)});
        }

        /// <summary>
        /// Let the user pick one specific object of the entity type
        /// </summary>
        /// <returns></returns>
        public override ObjectId GetSelection()
        {
            //only allow the selection of objects of the entity type
            return GetEntitySelection(new[] {typeof(ParcelSegment)});
        }

        /// <summary>
        /// Get all objects of the type Parcel Segment
        /// </summary>
        /// <param name="db"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            // Parcel segments are found by scanning model space, so segments in other layouts or
            // blocks are not listed.
            using (var blockTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (var blockTableRecord = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as
                BlockTableRecord)
            {
                //create a list of all objects in the model space
                var blockTableRecordIds = blockTableRecord.Cast<ObjectId>();
                // The class match is exact, so objects of classes derived from ParcelSegment are
                // left out.
                var rxClass = RXObject.GetClass(typeof(ParcelSegment));

                //filter only the parcel segments out of the list of all objects
                return blockTableRecordIds.Where(id => id.ObjectClass.Equals(rxClass)).ToList();
            }
        }
    }
}
