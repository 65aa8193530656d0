/*
 * Exposes Civil 3D ParcelSegment objects as a label data source, and the class carries the
 * IgnoreProvider attribute. Filter fields, filter criteria, manual selection and object IDs are
 * forwarded to the same shared ParcelProvider type that the parcel data source uses. Picks and
 * label locations work as they do there, but with ParcelSegment as the type. Unlike the parcel
 * provider, this one registers no override parts and leaves segment and vertex options at their
 * inherited values.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    [IgnoreProvider]
    internal class ParcelSegmentProvider : DataSourceProvider
    {
        #region Private Fields

        /// <summary>
        /// Shared-library parcel provider. This class has no segment-specific shared provider, so
        /// it delegates to this one.
        /// </summary>
        private readonly C3D.Shared.Classes.Providers.DataSources.ParcelProvider _provider;

        #endregion

        #region Constructors

        public ParcelSegmentProvider()
        {
            _provider = new C3D.Shared.Classes.Providers.DataSources.ParcelProvider();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Reads a different index than the parcel provider, which gives this provider its own
        /// name.
        /// </summary>
        public override string Name => fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17596);
        public override AnchorPoint AnchorPoints => AnchorPoint.All;
        public override FilterFields FilterFields => _provider.FilterFields;
        /// <summary>
        /// Only ParcelSegment is listed, yet the forwarded ID and filter calls go through the
        /// parcel-level shared provider.
        /// </summary>
        public override List<Type> ObjectTypes => new List<Type>
        {
            typeof(ParcelSegment)
        };
        #endregion

        #region Public Methods

        public override FilterCriteria GetFilterCriteria(Database db, Transaction tr, ObjectId id)
        {
            return _provider.GetFilterCriteria(db, tr, id);
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(typeof(ParcelSegment));
        }
        public override List<Handle> GetManualObjectSelection(List<Handle> selectedLeaders)
        {
            return _provider.GetManualObjectSelection(selectedLeaders);
        }
        public override List<ObjectId> GetObjectIds(Database db, Transaction tr)
        {
            return _provider.GetObjectIds(db, tr);
        }

        internal override LocationsInfo GetLocations(Database db, ProcessingInfo info, FilterSettings filter)
        {
            // Same location path as the parcel provider. It needs an open top transaction on db.
            return GeometryExtensions.GetGeometryLocations(db, db.TransactionManager.TopTransaction, info.LabelSettings, filter, this);
        }

        public override ObjectId GetNestedSelection()
        {
            return GetNestedEntitySelection(typeof(ParcelSegment));
        }
        #endregion
    }
}
