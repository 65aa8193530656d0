using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
  /// <summary>
  /// Provides polyline specific functionality.
  /// </summary>
  /// <threadsafety static="true" instance="false"/>
  internal class PolylineProvider : DataSourceProvider
  {
    /// <summary>Initializes a new instance of the <see cref="PolylineProvider"/> class.</summary>
    public PolylineProvider()
    {
      // Set up the field overrides
      AcadFieldDefinitions.AddRange(new List<AcadFieldDefinition>
      {
        new OverridePartDefinition(this, Resources.Get(15608), AcadFieldCustomizationDefinition.StaticallyCustomizable),
        new OverridePartDefinition(this, Resources.Get(16978), AcadFieldCustomizationDefinition.ExposeAcadField, Resources.Get(16390)),
        new OverridePartDefinition(this, Resources.Get(15222), Resources.Get(15500), AcadFieldCustomizationDefinition.ExposeAcadField),
        new OverridePartDefinition(this, Resources.Get(16446), AcadFieldCustomizationDefinition.HideAcadField),
        new OverridePartDefinition(this, Resources.Get(16994), Resources.Get(17022), AcadFieldCustomizationDefinition.HideAcadField),
        new OverridePartDefinition(this, Resources.Get(11294), AcadFieldCustomizationDefinition.ExposeAcadField),
        new OverridePartDefinition(this, Resources.Get(16850), AcadFieldCustomizationDefinition.HideAcadField),
        new OverridePartDefinition(this, Resources.Get(15250), AcadFieldCustomizationDefinition.ExposeAcadField),
        new OverridePartDefinition(this, Resources.Get(17052), Resources.Get(17094), AcadFieldCustomizationDefinition.ExposeAcadField, Resources.Get(17134)),
        new OverridePartDefinition(this, Resources.Get(15270), Resources.Get(15302), AcadFieldCustomizationDefinition.HideAcadField),
        new OverridePartDefinition(this, Resources.Get(15332), AcadFieldCustomizationDefinition.DynamicallyCustomizable),
        new OverridePartDefinition(this, Resources.Get(15694), AcadFieldCustomizationDefinition.ExposeAcadField),
        new OverridePartDefinition(this, Resources.Get(15356), Resources.Get(15380), AcadFieldCustomizationDefinition.ExposeAcadField),
        new OverridePartDefinition(this, Resources.Get(15804), AcadFieldCustomizationDefinition.HideAcadField),
        new OverridePartDefinition(this, Resources.Get(15876), Resources.Get(16744), AcadFieldCustomizationDefinition.ExposeAcadField)
      });
    }

    /// <summary>Gets the name.</summary>
    /// <value>Name for this provider.</value>
    public override string Name { get { return Resources.Get(4766); } }

    #region Options

    /// <summary>
    /// Gets the anchor point options that are available for this DataSource.
    /// </summary>
    /// <value>The anchor point options.</value>
    public override AnchorPoint AnchorPoints { get { return AnchorPoint.All; } }

    /// <summary>Gets the segment options.</summary>
    /// <value>The segment options.</value>
    public override SegmentOptions SegmentOptions { get { return SegmentOptions.Line | SegmentOptions.Curve; } }

    /// <summary>Gets the vertex graphic options.</summary>
    /// <value>The vertex options.</value>
    public override VertexOptions VertexOptions
    {
      get
      {
        // Every vertex kind is offered, from intersections to interval points, because a polyline
        // can hold both line and arc segments. This matches the Line and Curve segment options
        // above.
        return VertexOptions.PointOfIntersection | VertexOptions.ThroughPoints
          | VertexOptions.BeginOfObject | VertexOptions.EndOfObject
          | VertexOptions.PointOfCurvature | VertexOptions.PointOfTangency
          | VertexOptions.PointOfCompoundCurvature | VertexOptions.PointOfReverseCurvature
          | VertexOptions.CurveMidPoints | VertexOptions.LineMidPoints | VertexOptions.Interval;
      }
    }

    /// <summary>Gets the filter fields.</summary>
    /// <value>The filter fields.</value>
    public override FilterFields FilterFields { get { return FilterFields.Layer | FilterFields.LayerDesc; } }

    /// <summary>Gets the view types.</summary>
    /// <value>The view types.</value>
    public override ViewType ViewTypes { get { return ViewType.All; } }

    /// <summary>Gets the filter criteria from the specified autoCAD object.</summary>
    /// <param name="database">The database.</param>
    /// <param name="transaction">The transaction.</param>
    /// <param name="id">The autoCAD object.</param>
    /// <returns>FilterCriteria object representing the specified autoCAD object.</returns>
    public override FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId id)
    {
      // The id must refer to a Polyline. The layer record is opened in the same transaction so the
      // filter can read the layer name and its description.
      using (var pLine = transaction.GetObject<Polyline>(id))
      using (var pLineLayerRefId = transaction.GetObject<LayerTableRecord>(pLine.LayerId))
      {
        return new FilterCriteria(pLineLayerRefId);
      }
    }
    #endregion options

    #region abstract method overrides
    /// <summary>
    /// Gets the locations for this DataSource.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="processingInfo">The processing information.</param>
    /// <param name="filterSettings">The filter settings.</param>
    /// <returns>All of the items locations.</returns>
    internal override LocationsInfo GetLocations(Database database, ProcessingInfo processingInfo, FilterSettings filterSettings)
    {
      // This uses the caller's open top transaction instead of starting a new one, so GetLocations
      // must be called while a transaction is active. Otherwise TopTransaction is null.
      var topTransaction = database.TransactionManager.TopTransaction;

      return database.GetLocationsInfo(topTransaction, processingInfo.LabelSettings, filterSettings, this);
    }

    /// <summary>Gets the selected object for this DataSource.</summary>
    /// <returns>The selected object id.</returns>
    public override ObjectId GetSelection()
    {
      // The interactive pick is limited to the Polyline type, so other kinds of curve cannot be
      // chosen for this provider.
      return GetSelection(typeof(Polyline));
    }

    /// <summary>
    /// Gets the manual object selection for this DataSource.
    /// </summary>
    /// <param name="handles">The collection of eligible handles to pick from.</param>
    /// <returns>The selected handles.</returns>
    public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> handles)
    {
      // The base call first narrows the handles to those of Polyline objects. The loop below then
      // applies the zero-length rule.
      var revisedHandles = BaseGetManualObjectSelection(handles, typeof(Polyline));
      var selectedObjectIds = new List<Handle>();

      // A separate transaction is started here because this runs outside the caller's transaction,
      // unlike GetObjectIds, which uses the one passed in.
      using (var transaction = DataSourceProvider.Database.TransactionManager.StartTransaction())
      {
        foreach (var handle in revisedHandles)
        {
          ObjectId objectId;
          // A handle that no longer resolves leaves objectId as ObjectId.Null, so that handle is
          // skipped and no exception is raised.
          DataSourceProvider.Database.TryGetObjectId(handle, out objectId);
          if (objectId != ObjectId.Null)
          {
            var polyline = transaction.GetObject<Polyline>(objectId);
            // Polylines with zero length are left out, because a label along a zero-length path
            // has no segment or vertex to sit on. Only handles that pass are returned, so the
            // result can be smaller than the input.
            if (polyline.Length > 0)
              selectedObjectIds.Add(handle);
          }
        }
        // The transaction only reads. It is committed instead of being left to abort on dispose,
        // which in AutoCAD is the cheaper way to end a read-only transaction.
        transaction.Commit();
      }

      return selectedObjectIds;
    }

    /// <summary>
    /// Gets the object ids for this DataSource.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="transaction">The transaction.</param>
    /// <returns>Collection of object ids.</returns>
    protected override IEnumerable<ObjectId> GetObjectIds(Database database, Transaction transaction)
    {
      using (var modelSpace = transaction.GetModelSpaceBundle(database))
      {
        var entities = modelSpace.ModelSpace.Cast<ObjectId>();
        var rxClass = RXObject.GetClass(typeof(Polyline));

        // Only objects whose runtime class is exactly Polyline match, because Equals on the
        // RXClass is an exact comparison, so subclasses are skipped. Zero-length polylines are
        // dropped, the same rule as manual selection. ToList runs the query before the model space
        // bundle is disposed; a lazy query would read the closed block table record later.
        return entities.Where(id => id.ObjectClass.Equals(rxClass) && (id.GetObject(OpenMode.ForRead) as Polyline).Length > 0).ToList();
      }
    }
    #endregion abstract method overrides
  }
}
