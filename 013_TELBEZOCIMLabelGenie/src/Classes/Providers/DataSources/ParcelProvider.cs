/*
 * Defines two data-source providers for Civil 3D parcels: one for Parcel objects and one, marked
 * IgnoreProvider, for ParcelSegment objects. Both hand filter fields, filter criteria, manual
 * selection and object id lookup to an instance of the shared-library ParcelProvider. Both compute
 * label positions by passing the top transaction, the label settings, the filter and themselves to
 * GeometryExtensions.GetPointsForSettings, rather than building locations per entity type. Only
 * the parcel provider registers label fields and declares its vertex and segment options.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
  internal class ParcelProvider : DataSourceProvider
  {
    private readonly TELBEZO.C3D.Shared.Classes.Providers.DataSources.ParcelProvider _parcelProvider;

    public ParcelProvider()
    {
      _parcelProvider = new C3D.Shared.Classes.Providers.DataSources.ParcelProvider();
      // "Color" and "True Color" are separate fields, with second names "color" and "TrueColor".
      // Here "Linetype scale" passes no second name, unlike in the line provider.
      _FieldDefinitions.AddRange(new List<AcadFieldDefinition>
      {
        OverridePartDefinition.CreateField(this, "Color", "color", AcadFieldCustomizationDefinition.StandardText),
        OverridePartDefinition.CreateField(this, "Layer", AcadFieldCustomizationDefinition.StandardText),
        OverridePartDefinition.CreateField(this, "Linetype", AcadFieldCustomizationDefinition.StandardText),
        OverridePartDefinition.CreateField(this, "Linetype scale", AcadFieldCustomizationDefinition.StandardLength),
        OverridePartDefinition.CreateField(this, "Lineweight", AcadFieldCustomizationDefinition.StandardShortLength),
        OverridePartDefinition.CreateField(this, "Plot style", "PlotStyleName", AcadFieldCustomizationDefinition.StandardText),
        OverridePartDefinition.CreateField(this, "True Color", "TrueColor", AcadFieldCustomizationDefinition.StandardText)
      });
    }

    public override string Name => "Parcels";

    public override AnchorPoint AnchorPoints => AnchorPoint.All;

    public override FilterFields FilterFields => _parcelProvider.FilterFields;

    public override List<Type> ObjectTypes => new List<Type> { typeof(Parcel) };

    /// <summary>
    /// Curve is offered alongside Line, and the vertex options below include curve-related kinds to
    /// match.
    /// </summary>
    public override SegmentOptions SegmentOptions => SegmentOptions.Line | SegmentOptions.Curve;

    public override VertexOptions VertexOptions => VertexOptions.PointOfIntersection | VertexOptions.ThroughPoints |
        VertexOptions.BeginOfObject | VertexOptions.EndOfObject | VertexOptions.PointOfCurvature | VertexOptions.PointOfTangency |
        VertexOptions.PointOfCompoundCurvature | VertexOptions.PointOfReverseCurvature |
        VertexOptions.CurveMidPoints | VertexOptions.LineMidPoints | VertexOptions.Interval;

    public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id) => _parcelProvider.GetFilterCriteria(db, trans, id);

    public override ObjectId GetSelection() => GetEntitySelection(typeof(Parcel));
    public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles) => _parcelProvider.GetManualObjectSelection(selectedObjectHandles);

    public override List<ObjectId> GetObjectIds(Database db, Transaction trans) => _parcelProvider.GetObjectIds(db, trans);

    /// <summary>
    /// Unlike the line provider, only LabelSettings is passed on. The vertex and segment options
    /// held in processInfo are not handed to the helper separately.
    /// </summary>
    internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
    {
      var settings = processInfo.LabelSettings;

      // Relies on a transaction the caller already has open.
      Transaction trans = db.TransactionManager.TopTransaction;
      return GeometryExtensions.GetPointsForSettings(db, trans, settings, filter, this);
    }

    public override ObjectId GetNestedSelection() => GetNestedEntitySelection(typeof(Parcel));
  }

  /// <summary>
  /// Labels ParcelSegment objects but reuses the shared ParcelProvider type for filtering and id
  /// lookup. It registers no label fields and does not override VertexOptions or SegmentOptions, so
  /// the base-class values apply.
  /// </summary>
  [IgnoreProvider]
  internal class ParcelSegmentProvider : DataSourceProvider
  {
    /// <summary>
    /// Created inline for each instance instead of in a constructor.
    /// </summary>
    private readonly TELBEZO.C3D.Shared.Classes.Providers.DataSources.ParcelProvider _parcelSegmentProvider = new C3D.Shared.Classes.Providers.DataSources.ParcelProvider();

    public override string Name => "Parcel Segments";

    public override AnchorPoint AnchorPoints => AnchorPoint.All;

    public override FilterFields FilterFields => _parcelSegmentProvider.FilterFields;

    public override List<Type> ObjectTypes => new List<Type> { typeof(ParcelSegment) };

    public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id) => _parcelSegmentProvider.GetFilterCriteria(db, trans, id);

    public override ObjectId GetSelection() => GetEntitySelection(typeof(ParcelSegment));
    public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles) => _parcelSegmentProvider.GetManualObjectSelection(selectedObjectHandles);

    public override List<ObjectId> GetObjectIds(Database db, Transaction trans) => _parcelSegmentProvider.GetObjectIds(db, trans);

    internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
    {
      Transaction trans = db.TransactionManager.TopTransaction;
      // Uses the same shared helper as ParcelProvider, passing this segment provider as the
      // source.
      return GeometryExtensions.GetPointsForSettings(db, trans, processInfo.LabelSettings, filter, this);
    }

    /// <summary>
    /// Nested picking is limited to ParcelSegment entities.
    /// </summary>
    public override ObjectId GetNestedSelection() => GetNestedEntitySelection(typeof(ParcelSegment));
  }
}
