/*
 * Makes Civil 3D survey figures available as a label data source. The constructor registers the
 * label fields, and each one pairs a value type with a formatting customization. Filtering, manual
 * selection and object enumeration are handed to a shared survey figure provider, so both
 * providers apply the same rules. Locations are gathered by a database extension that gets this
 * instance, which lets it read the registered fields and the geometry options below.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using FilterFields = TELBEZO.C3D.Shared.Enums.FilterFields;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class SurveyFigureProvider : DataSourceProvider
    {
        /// <summary>
        /// Created once in the constructor and reused by every delegating member, so filter fields,
        /// criteria and object lists all come from the same instance.
        /// </summary>
        private readonly C3D.Shared.Classes.Providers.DataSources.SurveyFigureProvider _surveyFigureProvider;

        public SurveyFigureProvider()
        {
            _surveyFigureProvider = new C3D.Shared.Classes.Providers.DataSources.SurveyFigureProvider();

            // Each definition passes this provider as its owner. The customization controls how
            // the value is formatted. For example, Elevation uses Numeric, while Easting and
            // Northing use their own coordinate customizations. Description, DescriptionKey,
            // PointNumber and Number share the CgPointNumber customization.
            Fields.AddRange(new List<AcadFieldDefinition>
            {
                new OverridePartDefinition(this, TypedValueType.CgPointNumberSurveyFigure      , AcadFieldCustomizationDefinition.CgPointNumber)                 ,
                new OverridePartDefinition(this, TypedValueType.Description              , AcadFieldCustomizationDefinition.CgPointNumber)                 ,
                new OverridePartDefinition(this, TypedValueType.DescriptionKey           , AcadFieldCustomizationDefinition.CgPointNumber)                 ,
                new OverridePartDefinition(this, TypedValueType.Elevation                , AcadFieldCustomizationDefinition.Numeric)                       ,
                new OverridePartDefinition(this, TypedValueType.Easting                  , AcadFieldCustomizationDefinition.Easting)                       ,
                new OverridePartDefinition(this, TypedValueType.ElevationGeodetic        , AcadFieldCustomizationDefinition.Numeric)                       ,
                new OverridePartDefinition(this, TypedValueType.EastingGrid              , AcadFieldCustomizationDefinition.Easting)                       ,
                new OverridePartDefinition(this, TypedValueType.ElevationGrid            , AcadFieldCustomizationDefinition.Numeric)                       ,
                new OverridePartDefinition(this, TypedValueType.Name                     , AcadFieldCustomizationDefinition.CgPointName)                   ,
                new OverridePartDefinition(this, TypedValueType.Northing                 , AcadFieldCustomizationDefinition.Northing)                      ,
                new OverridePartDefinition(this, TypedValueType.NorthingGeodetic         , AcadFieldCustomizationDefinition.Northing)                      ,
                new OverridePartDefinition(this, TypedValueType.NorthingGrid             , AcadFieldCustomizationDefinition.Northing)                      ,
                new OverridePartDefinition(this, TypedValueType.PointNumber              , AcadFieldCustomizationDefinition.CgPointNumber)                 ,
                new OverridePartDefinition(this, TypedValueType.Number                   , AcadFieldCustomizationDefinition.CgPointNumber)                 ,
                new OverridePartDefinition(this, TypedValueType.XGeodetic                , AcadFieldCustomizationDefinition.Number)                        ,
                new OverridePartDefinition(this, TypedValueType.YGeodetic                , AcadFieldCustomizationDefinition.Number)                        ,
                new OverridePartDefinition(this, TypedValueType.XM                       , AcadFieldCustomizationDefinition.Number)                        ,
                new OverridePartDefinition(this, TypedValueType.YM                       , AcadFieldCustomizationDefinition.Number)                        ,
            });
        }

        /// <summary>
        /// Display name comes from the resource strings, so it follows the localized text.
        /// </summary>
        public override string Name => Resources.Strings.Figure;

        /// <summary>
        /// Labels may be anchored at any anchor position.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.All;

        /// <summary>
        /// Both straight and arc segments of a figure can be labeled; combined as flags so either
        /// kind matches.
        /// </summary>
        public override SegmentOptions SegmentOptions => SegmentOptions.Line | SegmentOptions.Curve;

        /// <summary>
        /// Every vertex option is offered.
        /// </summary>
        public override VertexOptions VertexOptions => VertexOptions.All;

        /// <summary>
        /// Taken from the shared provider so the offered filter fields match what GetFilterCriteria
        /// produces.
        /// </summary>
        public override FilterFields FilterFields => _surveyFigureProvider.FilterFields;

        /// <summary>
        /// A new list is built on each access, so callers can change it without affecting later
        /// reads.
        /// </summary>
        public override List<Type> ObjectTypes => new List<Type> { typeof(SurveyFigure) };

        public override FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId objectId)
        {
            return _surveyFigureProvider.GetFilterCriteria(database, transaction, objectId);
        }

        /// <summary>
        /// Interactive picking accepts only SurveyFigure entities, the same type listed in
        /// ObjectTypes.
        /// </summary>
        public override ObjectId GetSelection() => GetEntitySelection(new[] { typeof(SurveyFigure) });

        public override List<Handle> GetManualObjectSelection(List<Handle> handles)
        {
            return _surveyFigureProvider.GetManualObjectSelection(handles);
        }

        public override List<ObjectId> GetObjectIds(Database database, Transaction transaction)
        {
            return _surveyFigureProvider.GetObjectIds(database, transaction);
        }

        /// <summary>
        /// Passes the transaction manager's top transaction, so a transaction must already be open
        /// when this is called. The label settings come from the processing info.
        /// </summary>
        internal override LocationsInfo GetLocations(Database database, ProcessingInfo processingInfo, FilterSettings filterSettings)
        {
            return database.GetSurveyFigureLocations(database.TransactionManager.TopTransaction, processingInfo.LabelSettings, filterSettings, this);
        }

        /// <summary>
        /// Nested picks are limited to SurveyFigure, like the top-level selection.
        /// </summary>
        public override ObjectId GetNestedSelection() => GetNestedEntitySelection(new[] { typeof(SurveyFigure) });
    }
}
