/*
 * Describes parcel segments as a label data source, with the same overridden members as the parcel
 * provider but without extra label fields or segment and vertex options. Candidate objects are
 * found by scanning model space for entities whose runtime class is exactly ParcelSegment, and
 * filter criteria hold only the layer and the segment description. Location search is delegated to
 * GeometryExtensions.FindLocations under the caller's top transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    [IgnoreProvider]
    internal class ParcelSegmentProvider : DataSourceProvider
    {
        public override string Name => nameof(ParcelSegment);

        public override AnchorPoint AnchorPoints => AnchorPoint.All;

        public override FilterFields FilterFields =>
            FilterFields.Layer | FilterFields.LayerDesc
            | FilterFields.ObjectName | FilterFields.ObjectDesc | FilterFields.Site;

        /// <summary>
        /// Only the layer and description are filled in here; the other criteria keep whatever
        /// FilterCriteria(layer) sets.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (var obj = trans.GetObject<ParcelSegment>(id))
            {
                using (var layer = trans.GetObject<LayerTableRecord>(obj.LayerId))
                {
                    return new FilterCriteria(layer)
                    {
                        ObjectDesc = obj.Description
                    };
                }
            }
        }

        public override ObjectId GetSelection()
        {
            return SelectEntity(typeof(ParcelSegment));
        }

        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> handles)
        {
            return FilterHandles(handles, typeof(ParcelSegment));
        }

        protected override IEnumerable<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            // The model-space bundle stays open only for this method, which is why the ids are
            // copied with ToList before it is disposed.
            using (var mspaceBundle = trans.OpenModelSpace(db))
            {
                IEnumerable<ObjectId> ids = mspaceBundle.ModelSpace.Cast<ObjectId>();

                var rxClass = RXObject.GetClass(typeof(ParcelSegment));
                    
                // ObjectClass is checked on the id, so entities are not opened. Equals matches the
                // exact class only, so classes derived from ParcelSegment are skipped.
                return ids.Where(id => id.ObjectClass.Equals(rxClass)).ToList();
            }
        }

        internal override LocationsInfo GetLocations(Database db, ProcessingInfo procInfo, FilterSettings opts)
        {
            // Depends on a transaction already being active on the database; FindLocations
            // receives it along with this provider.
            var trans = db.TransactionManager.TopTransaction;

            var foundObjs = GeometryExtensions.FindLocations(db, trans, procInfo.LabelSettings, opts, this);

            return foundObjs;
        }
    }
}
