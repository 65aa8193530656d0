/*
 * Adapts Civil 3D Parcel objects to the label data-source model. The provider declares its
 * supported object type, segment kinds and vertex kinds, and its constructor registers field
 * override parts. Filter fields, filter criteria, manual selection and object ID enumeration are
 * all passed to a shared-library ParcelProvider held in _provider. Interactive picks use the base
 * class helpers with typeof(Parcel). Label locations come from
 * GeometryExtensions.GetGeometryLocations, run inside the database's current top transaction, so
 * the caller must already have started a transaction on db.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class ParcelProvider : DataSourceProvider
    {
        #region Private Fields

        /// <summary>
        /// Created once per instance in the constructor and never reassigned. Every filtering and
        /// lookup method below forwards to it.
        /// </summary>
        private readonly C3D.Shared.Classes.Providers.DataSources.ParcelProvider _provider;

        #endregion

        #region Constructors

        public ParcelProvider()
        {
            _provider = new C3D.Shared.Classes.Providers.DataSources.ParcelProvider();

            // Appends seven override part definitions to the inherited OverridePartDefinitions
            // list, each bound to this provider. The second argument is either a customization
            // kind (property, property with decimal places, square units) or another value from
            // the same accessor as the first argument.
            OverridePartDefinitions.AddRange(
                new List<AcadFieldDefinition>
                {
                    OverridePartDefinition.NewPartDefinition(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15936), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15950)),
                    OverridePartDefinition.NewPartDefinition(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13450), AcadFieldCustomizationDefinition.PropertyCustomization),
                    OverridePartDefinition.NewPartDefinition(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15964), AcadFieldCustomizationDefinition.PropertyCustomization),
                    OverridePartDefinition.NewPartDefinition(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16360), AcadFieldCustomizationDefinition.PropertyCustomizationWithDecimalPlaces),
                    OverridePartDefinition.NewPartDefinition(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16046), AcadFieldCustomizationDefinition.SquareUnits),
                    OverridePartDefinition.NewPartDefinition(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16412), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16094)),
                    OverridePartDefinition.NewPartDefinition(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16190), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16214))
                });
        }
        #endregion

        #region Public Properties

        public override string Name => fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17578);
        /// <summary>
        /// All anchor points are allowed for parcel labels.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.All;
        public override FilterFields FilterFields => _provider.FilterFields;
        /// <summary>
        /// Builds a new single-entry list on every access, so callers may change the result without
        /// affecting later reads.
        /// </summary>
        public override List<Type> ObjectTypes => new List<Type>
        {
            typeof(Parcel)
        };


        /// <summary>
        /// Flags combine with bitwise OR, so both straight and curved parcel segments are
        /// supported. Callers test a kind with bitwise AND.
        /// </summary>
        public override SegmentOptions SegmentOptions => SegmentOptions.Line | SegmentOptions.Curve;

        /// <summary>
        /// Every vertex kind named here is enabled, from object ends and curve points to midpoints
        /// and intervals.
        /// </summary>
        public override VertexOptions VertexOptions => VertexOptions.PointOfIntersection | VertexOptions.ThroughPoints |
                                                       VertexOptions.BeginOfObject | VertexOptions.EndOfObject | VertexOptions.PointOfCurvature |
                                                       VertexOptions.PointOfTangency | VertexOptions.PointOfCompoundCurvature | VertexOptions.PointOfReverseCurvature |
                                                       VertexOptions.CurveMidPoints | VertexOptions.LineMidPoints | VertexOptions.Interval;
        #endregion

        #region Public Methods

        public override FilterCriteria GetFilterCriteria(Database db, Transaction tr, ObjectId id)
        {
            return _provider.GetFilterCriteria(db, tr, id);
        }

        /// <summary>
        /// Restricts the interactive pick to Parcel entities.
        /// </summary>
        public override ObjectId GetSelection()
        {
            return GetEntitySelection(typeof(Parcel));
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedLeaders)
        {
            return _provider.GetManualObjectSelection(selectedLeaders);
        }
        public override List<ObjectId> GetObjectIds(Database db, Transaction tr)
        {
            return _provider.GetObjectIds(db, tr);
        }

        /// <summary>
        /// Reads the top transaction instead of starting one, so it relies on an open transaction.
        /// It passes this provider itself along with the label settings and filter to the geometry
        /// helper.
        /// </summary>
        internal override LocationsInfo GetLocations(Database db, ProcessingInfo info, FilterSettings filter)
        {
            var settings = info.LabelSettings;
            var tr = db.TransactionManager.TopTransaction;
            return GeometryExtensions.GetGeometryLocations(db, tr, settings, filter, this);
        }
        /// <summary>
        /// Nested pick limited to Parcel entities, which allows a parcel inside a nested selection
        /// to be chosen.
        /// </summary>
        public override ObjectId GetNestedSelection()
        {
            return GetNestedEntitySelection(typeof(Parcel));
        }
        #endregion

    }
}
