/*
 * A placeholder required source that can only be reached through its single static instance and is
 * marked IgnoreProvider. It reports None for anchor points and for segment, vertex and filter
 * options. It locates nothing and selects nothing, and it leaves filter criteria unchanged. Each
 * member mirrors the default data source, plus an empty ModifyFilterCriteria override.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Utilities;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    [IgnoreProvider]
    internal sealed class DefaultRequiredSourceProvider : RequiredSourceProvider
    {
        /// <summary>
        /// Built once, when the type is first used; the private constructor means this shared
        /// instance is the only one.
        /// </summary>
        private static readonly DefaultRequiredSourceProvider Instance = new DefaultRequiredSourceProvider();
        public static DefaultRequiredSourceProvider GetInstance => Instance;

        private DefaultRequiredSourceProvider()
        {
            OnConstruction();
        }
        public override string Name => SwitchIt.Resource1("TELBEZO.CIM.LabelGenie.Classes=Providers.DataSources.DefaultRequiredSourceProvider.Name");
        public override AnchorPoint AnchorPoints => AnchorPoint.None;
        public override SegmentOptions SegmentOptions => SegmentOptions.None;
        public override VertexOptions VertexOptions => VertexOptions.None;
        public override FilterFields FilterFields => FilterFields.None;

        internal override LocationsInfo GetLocations(Database db, ProcessingInfo info, FilterSettings filter)
        {
            return new LocationsInfo(new LinearLocation[0]);
        }
        /// <summary>
        /// The criteria come from a new layer record, not from db or trans, so neither the database
        /// nor selectedObjectId affects the result.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId selectedObjectId)
        {
            using (LayerTableRecord layer = new LayerTableRecord())
            {
                return new FilterCriteria(layer);
            }
        }
        /// <summary>
        /// Left empty, so the criteria and the locations passed in stay exactly as the caller
        /// supplied them.
        /// </summary>
        public override void ModifyFilterCriteria(Database db, ProcessingInfo info, LocationsInfo locations)
        {
        }
        public override ObjectId GetSelection()
        {
            return ObjectId.Null;
        }
        /// <summary>
        /// Returns null regardless of handlesToRestore, so a caller that enumerates it must test
        /// for null first.
        /// </summary>
        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> handlesToRestore)
        {
            return null;
        }
        /// <summary>
        /// An empty array, so any enumeration over this source's objects yields nothing.
        /// </summary>
        protected override IEnumerable<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            return new ObjectId[0];
        }
    }
}
