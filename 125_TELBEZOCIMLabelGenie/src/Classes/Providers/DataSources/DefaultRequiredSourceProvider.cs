/*
 * Provides an inert required-source provider that serves as one shared placeholder. It offers no
 * anchor points, segments, vertices, filter fields or object types, and its queries return empty,
 * null or ObjectId.Null results. The static constructor creates Instance once, and the private
 * constructor prevents any other instance.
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
    internal sealed class DefaultRequiredSourceProvider : RequiredSourceProvider
    {
        #region Singleton Implementation
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static DefaultRequiredSourceProvider Instance { get; }

        /// <summary>
        /// Static constructor for the default provider.
        /// </summary>
        static DefaultRequiredSourceProvider()
        {
            // Type initialization runs this exactly once, so Instance is set before its first use.
            Instance = new DefaultRequiredSourceProvider();
        }

        /// <summary>
        /// Fake private constructor for the default provider.
        /// </summary>
        private DefaultRequiredSourceProvider() { }
        #endregion

        #region Properties
        public override string Name => Language.LGProvider_DefaultRequiredProvider;

        public override AnchorPoint AnchorPoints => AnchorPoint.None;

        public override SegmentOptions SegmentOptions => SegmentOptions.None;

        public override VertexOptions VertexOptions => VertexOptions.None;

        public override TELBEZO.C3D.Shared.Enums.FilterFields FilterFields => TELBEZO.C3D.Shared.Enums.FilterFields.None;

        public override List<Type> ObjectTypes => new List<Type>();
        #endregion

        #region Methods
        /// <summary>
        /// Wraps an empty location array, so no positions are reported regardless of the database,
        /// processing info or filters.
        /// </summary>
        internal override LocationsInfo GetLocations(Database database, ProcessingInfo processingInfo, FilterSettings filterSettings) => new LocationsInfo(new LinearLocation[] { });

        public override FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId selectedObjectId)
        {
            // The layer record is disposed on leaving the using block, after FilterCriteria has
            // been built from it.
            using (var defaultVal = new LayerTableRecord())
                return new FilterCriteria(defaultVal);
        }

        /// <summary>
        /// Does nothing, leaving both the database and the given locations untouched.
        /// </summary>
        public override void MatchExistingLabels(Database database, ProcessingInfo pi, LocationsInfo locationsInfo) { }

        public override ObjectId GetSelection() => ObjectId.Null;

        /// <summary>
        /// Returns null rather than an empty list, so callers need a null check.
        /// </summary>
        public override List<Handle> GetManualObjectSelection(List<Handle> previouslyAddedHandles) => null;

        public override List<ObjectId> GetObjectIds(Database database, Transaction transaction) => new List<ObjectId>();

        public override ObjectId GetNestedSelection() => ObjectId.Null;
        #endregion
    }
}
