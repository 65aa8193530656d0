/*
 * Describes AutoCAD 3D polylines as a label data source. It registers the property fields labels
 * can show and declares which anchor, segment and vertex options apply. Filtering, object
 * enumeration and manual selection are forwarded to a shared 3D polyline provider. Location
 * building is handed to the database's GetPointsForSettings extension together with this provider.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using C3DPolyline3dProvider = TELBEZO.C3D.Shared.Classes.Providers.DataSources.Polyline3dProvider;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;

internal class Polyline3dProvider : DataSourceProvider
{
    /// <summary>
    /// Filter fields, criteria, object ids and manual selection all come from this one shared
    /// instance.
    /// </summary>
    private readonly C3DPolyline3dProvider _polyline3dProvider = new();

    /// <summary>
    /// Registers the label fields at construction, so every instance exposes the same list. Entries
    /// pass either one name or a display name followed by a second string, e.g. "Global Width" with
    /// "ConstantWidth". Some also add a trailing code after the customization definition.
    /// </summary>
    public Polyline3dProvider()
    {
        _FieldDefinitions.AddRange
        (
            new List<AcadFieldDefinition>()
            {
                OverridePartDefinition.CreateField(this, "Closed",
                    AcadFieldCustomizationDefinition.StandardText, "bl2"),

                OverridePartDefinition.CreateField(this, "Color", "TrueColor",
                    AcadFieldCustomizationDefinition.StandardText),

                OverridePartDefinition.CreateField(this, "Elevation",
                    AcadFieldCustomizationDefinition.StandardLength),

                OverridePartDefinition.CreateField(this, "Global Width", "ConstantWidth",
                    AcadFieldCustomizationDefinition.StandardLength),

                OverridePartDefinition.CreateField(this, "Layer", AcadFieldCustomizationDefinition.StandardText),

                OverridePartDefinition.CreateField(this, "Length",
                    AcadFieldCustomizationDefinition.StandardLength),

                OverridePartDefinition.CreateField(this, "Linetype", AcadFieldCustomizationDefinition.StandardText),

                OverridePartDefinition.CreateField(this, "Linetype Generation", "LinetypeGeneration",
                    AcadFieldCustomizationDefinition.StandardText, "bl4"),

                OverridePartDefinition.CreateField(this, "Linetype Scale", "LinetypeScale",
                    AcadFieldCustomizationDefinition.StandardLength),

                OverridePartDefinition.CreateField(this, "Lineweight",
                    AcadFieldCustomizationDefinition.StandardShortLength),

                OverridePartDefinition.CreateField(this, "Material",
                    AcadFieldCustomizationDefinition.StandardText),

                OverridePartDefinition.CreateField(this, "Plot Style", "PlotStyleName",
                    AcadFieldCustomizationDefinition.StandardText),

                OverridePartDefinition.CreateField(this, "Thickness",
                    AcadFieldCustomizationDefinition.StandardLength),

                OverridePartDefinition.CreateField(this, "Transparency", "EntityTransparency",
                    AcadFieldCustomizationDefinition.StandardText)
            }
        );
    }

    public override string Name => "3D Polylines";

    /// <summary>
    /// All anchor points are offered, unlike the pipe network provider, which anchors only at
    /// vertices.
    /// </summary>
    public override AnchorPoint AnchorPoints => AnchorPoint.All;

    public override SegmentOptions SegmentOptions => SegmentOptions.Line;

    /// <summary>
    /// Six vertex options are allowed together as one flag set: intersection points, through
    /// points, both ends, line midpoints and intervals.
    /// </summary>
    public override VertexOptions VertexOptions
        => VertexOptions.PointOfIntersection
           | VertexOptions.ThroughPoints
           | VertexOptions.BeginOfObject
           | VertexOptions.EndOfObject
           | VertexOptions.LineMidPoints
           | VertexOptions.Interval;

    public override FilterFields FilterFields => _polyline3dProvider.FilterFields;

    public override List<Type> ObjectTypes => new() { typeof(Polyline3d) };

    /// <summary>
    /// Declared for all view types, unlike the pipe network provider, which declares plan and
    /// profile only.
    /// </summary>
    public override ViewType ViewTypes => ViewType.All;

    public override FilterCriteria GetFilterCriteria(Database db,
        Transaction trans,
        ObjectId id)
    {
        return _polyline3dProvider.GetFilterCriteria(db, trans, id);
    }

    /// <summary>
    /// Requires an open transaction on the database, since it takes the top one; point generation
    /// is delegated entirely to GetPointsForSettings, which receives the label settings, the filter
    /// and this provider.
    /// </summary>
    internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
    {
        var trans = db.TransactionManager.TopTransaction;

        return db.GetPointsForSettings(trans, processInfo.LabelSettings, filter, this);
    }

    public override ObjectId GetSelection()
    {
        return GetEntitySelection(typeof(Polyline3d));
    }

    public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
    {
        return _polyline3dProvider.GetManualObjectSelection(selectedObjectHandles);
    }

    public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
    {
        return _polyline3dProvider.GetObjectIds(db, trans);
    }

    /// <summary>
    /// Nested picks, like GetSelection, accept only Polyline3d entities.
    /// </summary>
    public override ObjectId GetNestedSelection()
        => GetNestedEntitySelection(typeof(Polyline3d));
}
