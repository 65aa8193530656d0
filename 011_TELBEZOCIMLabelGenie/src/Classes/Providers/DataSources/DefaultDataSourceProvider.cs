/*
 * A placeholder data source that can only be reached through its single static instance and is
 * marked IgnoreProvider. It advertises no anchor points, segment, vertex or filter options. Every
 * query gives back an empty or null result, so nothing is located or selected through it.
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
    internal sealed class DefaultDataSourceProvider : DataSourceProvider
    {
        /// <summary>
        /// Created once, when the type is first used, and the private constructor stops any other
        /// instance.
        /// </summary>
        private static readonly DefaultDataSourceProvider Instance = new DefaultDataSourceProvider();
        public static DefaultDataSourceProvider GetInstance => Instance;

        private DefaultDataSourceProvider()
        {
            OnConstruction();
        }
        public override string Name => SwitchIt.Resource1("TELBEZO.CIM.LabelGenie.Classes=Providers.DataSources.DefaultDataSourceProvider.Name");
        public override AnchorPoint AnchorPoints => AnchorPoint.None;
        public override SegmentOptions SegmentOptions => SegmentOptions.None;
        public override VertexOptions VertexOptions => VertexOptions.None;
        public override FilterFields FilterFields => FilterFields.None;

        /// <summary>
        /// Returns a LocationsInfo wrapping a zero-length LinearLocation array rather than null, so
        /// callers can enumerate it safely.
        /// </summary>
        internal override LocationsInfo GetLocations(Database db, ProcessingInfo info, FilterSettings filter)
        {
            return new LocationsInfo(new LinearLocation[0]);
        }
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId selectedObjectId)
        {
            // Builds the criteria from a new layer record made here, not one read through db or
            // trans, so selectedObjectId has no effect.
            using (LayerTableRecord layer = new LayerTableRecord())
            {
                return new FilterCriteria(layer);
            }
        }
        public override ObjectId GetSelection()
        {
            return ObjectId.Null;
        }
        /// <summary>
        /// Returns null, not an empty sequence, whatever handles are passed in, so callers must
        /// check for null.
        /// </summary>
        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> handlesToRestore)
        {
            return null;
        }
        protected override IEnumerable<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            return new ObjectId[0];
        }
    }
}
