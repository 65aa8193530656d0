/*
 * Connects 3D polylines to the label data-source framework by declaring which anchor, segment,
 * vertex and view options apply to them and which coordinate override parts their labels offer.
 * Filter criteria, filter fields, manual selection and object enumeration are all handed to one
 * shared provider created in the constructor. Interactive and nested picking use base-class
 * helpers that are limited to Polyline3d. Label locations come from a database extension method
 * that works inside the caller's open transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using SharedPolyline3dProvider = TELBEZO.C3D.Shared.Classes.Providers.DataSources.Polyline3dProvider;
using Settings = TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Settings;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;

internal class Polyline3dProvider : DataSourceProvider
{
    /// <summary>
    /// Created once per instance and reused by every delegating member below, so all of them work
    /// through the same shared provider object.
    /// </summary>
    private readonly SharedPolyline3dProvider _polyline3dProvider;

    public Polyline3dProvider()
    {
        _polyline3dProvider = new SharedPolyline3dProvider();

        // Each entry passes one, two or three label keys to the factory, together with a WGS84 or
        // Latitude customization. The entries are appended to OverrideParts in the order written.
        OverrideParts.AddRange(new List<AcadFieldDefinition>
        {
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_START_POINT, AcadFieldCustomizationDefinition.WGS84, Settings.Labels.POLYLINE3D_END_POINT),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_TOP_POINT, Settings.Labels.POLYLINE3D_VERTEX_POINTS, AcadFieldCustomizationDefinition.WGS84, null),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_INTERVAL_POINTS, AcadFieldCustomizationDefinition.Latitude, null),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.SPATIAL_REFERENCE, Settings.Labels.POLYLINE3D_START_POINT_LATLON, AcadFieldCustomizationDefinition.Latitude, null),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_END_POINT_LATLON, AcadFieldCustomizationDefinition.WGS84, null),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_INTERVAL_POINTS_LATLON, AcadFieldCustomizationDefinition.Latitude, null),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_VERTEX_POINTS_LATLON, AcadFieldCustomizationDefinition.WGS84, null),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_START_POINT_LATLON_84, Settings.Labels.POLYLINE3D_END_POINT_LATLON_84, AcadFieldCustomizationDefinition.WGS84, Settings.Labels.POLYLINE3D_TOP_POINT_LATLON_84),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_INTERVAL_POINTS_LATLON_84, Settings.Labels.POLYLINE3D_VERTEX_POINTS_LATLON_84, AcadFieldCustomizationDefinition.Latitude, null),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_START_POINT_LATLON_DMS, AcadFieldCustomizationDefinition.Latitude, null),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_INTERVAL_POINTS_LATLON_DMS, AcadFieldCustomizationDefinition.WGS84, null),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_VERTEX_POINTS_LATLON_DMS, Settings.Labels.POLYLINE3D_START_POINT_LATLON_WEBMERCATOR, AcadFieldCustomizationDefinition.WGS84, null),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_END_POINT_LATLON_WEBMERCATOR, AcadFieldCustomizationDefinition.Latitude, null),
            OverridePartDefinition.CreateCoordinateOverrideDefinition(this, Settings.Labels.POLYLINE3D_INTERVAL_POINTS_LATLON_WEBMERCATOR, Settings.Labels.POLYLINE3D_VERTEX_POINTS_LATLON_WEBMERCATOR, AcadFieldCustomizationDefinition.WGS84, null),
        });
    }

    public override string Name => Settings.Objects.TYPE_POLYLINE3D;
    public override AnchorPoint AnchorPoints => AnchorPoint.All;
    public override SegmentOptions SegmentOptions => SegmentOptions.Line;

    /// <summary>
    /// The flags are combined with bitwise OR, so a 3D polyline accepts six vertex kinds: begin,
    /// end, intersection, through points, interval and line midpoints. Vertex options left out of
    /// this list are not offered for this object type.
    /// </summary>
    public override VertexOptions VertexOptions =>
        VertexOptions.BeginOfObject | VertexOptions.EndOfObject | VertexOptions.PointOfIntersection | VertexOptions.ThroughPoints | VertexOptions.Interval | VertexOptions.LineMidPoints;

    public override TELBEZO.C3D.Shared.Enums.FilterFields FilterFields => _polyline3dProvider.FilterFields;
    /// <summary>
    /// A new list is built on every access, so a caller that changes the returned list does not
    /// affect later callers.
    /// </summary>
    public override List<Type> ObjectTypes => new() { typeof(Polyline3d) };
    public override ViewType ViewTypes => ViewType.All;

    /// <summary>
    /// Passes the database, transaction and object id on to the shared provider unchanged and
    /// returns its result.
    /// </summary>
    public override FilterCriteria GetFilterCriteria(Database db, Transaction tx, ObjectId objectId) => _polyline3dProvider.GetFilterCriteria(db, tx, objectId);

    /// <summary>
    /// Reads the database's top transaction instead of starting one, so the caller must already
    /// have a transaction open on db. The label settings from info, the filter settings and this
    /// provider are passed to the extension method, and its result is returned unchanged.
    /// </summary>
    internal override LocationsInfo GetLocations(Database db, ProcessingInfo info, FilterSettings filterSettings)
    {
        var tx = db.TransactionManager.TopTransaction;

        var coords = db.GetPolyline3dCoords(tx, info.LabelSettings, filterSettings, this);

        return coords;
    }

    /// <summary>
    /// The base helper accepts only Polyline3d entities, matching ObjectTypes.
    /// </summary>
    public override ObjectId GetSelection() => GetEntitySelection(new[] { typeof(Polyline3d) });
    /// <summary>
    /// The list of objects that were persisted but not selected is passed through as given.
    /// </summary>
    public override List<Handle> GetManualObjectSelection(List<Handle> persistedNotSelectedObjects) => _polyline3dProvider.GetManualObjectSelection(persistedNotSelectedObjects);
    public override List<ObjectId> GetObjectIds(Database db, Transaction tx) => _polyline3dProvider.GetObjectIds(db, tx);
    /// <summary>
    /// Same type limit as GetSelection, applied to picking entities nested inside other objects.
    /// </summary>
    public override ObjectId GetNestedSelection() => GetNestedEntitySelection(new[] { typeof(Polyline3d) });
}
