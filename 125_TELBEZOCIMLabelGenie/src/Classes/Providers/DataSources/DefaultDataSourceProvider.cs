/*
 * Provides an inert data source that serves as a single shared placeholder. It offers no anchor
 * points, segments, vertices, filter fields or object types, and every query returns an empty or
 * null result. The static constructor builds the one instance, which is reached through Instance,
 * and the private constructor prevents any other construction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources.Filters;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Resources;
using System;
using System.Collections.Generic;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    [IgnoreProvider]
    internal sealed class DefaultDataSourceProvider : DataSourceProvider
    {
        #region Singleton Implementation
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static DefaultDataSourceProvider Instance { get; }

        /// <summary>
        /// Static constructor for the default provider.
        /// </summary>
        static DefaultDataSourceProvider()
        {
            // Runs once per type before Instance is first read, so every caller shares this one
            // object.
            Instance = new DefaultDataSourceProvider();
        }

        /// <summary>
        /// Fake private constructor for the default provider.
        /// </summary>
        private DefaultDataSourceProvider() { }
        #endregion

        #region Properties
        public override string Name => Language.LGProvider_DefaultProvider;

        public override AnchorPoint AnchorPoints => AnchorPoint.None;

        public override SegmentOptions SegmentOptions => SegmentOptions.None;

        public override VertexOptions VertexOptions => VertexOptions.None;

        public override TELBEZO.C3D.Shared.Enums.FilterFields FilterFields => TELBEZO.C3D.Shared.Enums.FilterFields.None;

        /// <summary>
        /// Builds a new empty list on each read, so a caller that modifies it does not affect later
        /// reads.
        /// </summary>
        public override List<Type> ObjectTypes => new List<Type>();
        #endregion

        #region Methods
        internal override LocationsInfo GetLocations(Database database, ProcessingInfo processingInfo, FilterSettings filterSettings) => new LocationsInfo(new LinearLocation[] { });

        public override FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId selectedObjectId)
        {
            // The temporary layer record is disposed when the using block exits, which happens
            // after FilterCriteria has been constructed from it.
            using (var defaultVal = new LayerTableRecord())
                return new FilterCriteria(defaultVal);
        }

        public override ObjectId GetSelection() => ObjectId.Null;

        /// <summary>
        /// Returns null rather than an empty list, so callers must check for null before iterating.
        /// </summary>
        public override List<Handle> GetManualObjectSelection(List<Handle> previouslyAddedHandles) => null;

        public override List<ObjectId> GetObjectIds(Database database, Transaction transaction) => new List<ObjectId>();

        public override ObjectId GetNestedSelection() => ObjectId.Null;
        #endregion
    }
}
