/*
 * Creates, updates and erases Civil 3D surface spot elevation labels at the points held in a
 * LocationsInfo. The static formatting definitions describe the options a user can set.
 * CreateSpotLabels reads those options once and then visits each location. For each location it
 * reuses the stored label if that label is still on the same surface, replaces it if the surface
 * differs, or creates a new one if there is none. It writes the resulting id back to the location
 * so a later run finds the label. GetLabelIds gathers the live spot elevation labels of every
 * surface in the drawing, and DeleteLabels erases a given set of them.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Enums;
using System.Collections.Generic;
using System.Linq;
using System;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;

/// <summary>
/// Requires a surface provider and may be anchored to and sourced from polylines, feature lines,
/// survey figures and 3D polylines; each label is built on the location's required object.
/// </summary>
internal sealed class SurfaceSpotElevationsOnGridProvider : LabelProvider, IRequire<SurfaceProvider>,
    IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>, IAnchorTo<FeatureLineProvider>,
    ISourceFrom<FeatureLineProvider>, IAnchorTo<SurveyFigureProvider>,
    ISourceFrom<SurveyFigureProvider>, IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>
{
    public SurfaceSpotElevationsOnGridProvider(
        IList<DataSourceProvider> anchorProviders, IList<DataSourceProvider> dataSourceProviders,
        IList<RequiredSourceProvider> requiredProviders) : base(anchorProviders, dataSourceProviders,
        requiredProviders)
    {
    }

    #region Naming

    public override string Name => "Surface: Spot Elevations On Grid";

    public override bool SupportsXref => true;

    #endregion

    #region Definitions

    /// <summary>
    /// The style list comes from the drawing's spot elevation label styles, and the default is the
    /// surface spot elevation style from the drawing settings.
    /// </summary>
    private static readonly SelectionFormattingDefinition StyleDef = SelectionFormattingDefinition.Create(
        "Style",
        new LabelStyleTemplate("Surface spot elevations on grid",
            s => s.SurfaceLabelStyles.SpotElevationLabelStyles,
            s => s.GetSettings<SettingsSurface>().Styles.SurfaceSpotElevationLabelStyleId));

    private static readonly SelectionFormattingDefinition MarkerStyleDef = SelectionFormattingDefinition.Create(
        "Marker Style", new MarkerStyleTemplate(s =>
            s.GetSettings<SettingsSurface>().Styles.Marker));

    private static readonly SelectionFormattingDefinition LayerDef = SelectionFormattingDefinition.Create("Layer",
        new LayerTemplate());

    /// <summary>
    /// The default is Prefix; choosing All turns off layout-unique layers in CreateSpotLabels.
    /// </summary>
    private static readonly EnumFormattingDefinition<LayoutLayerNameAffix>
        UniqueLayoutLayerNamingAffix = EnumFormattingDefinition.Create("Unique Layout Layers",
            LayoutLayerNameAffix.Prefix);

    /// <summary>
    /// Entered in degrees between -360 and 360, converted to radians in CreateSpotLabels and added
    /// to each location's own rotation.
    /// </summary>
    private static readonly NumberFormattingDefinition RotationDef =
        NumberFormattingDefinition.Create("Rotation", 0, -360, 360);

    private static readonly EnumFormattingDefinition<Orientation> OrientationDef =
        EnumFormattingDefinition.Create("Orientation", Orientation.View);

    private static readonly BoolFormattingDefinition MarkerRotateDef =
        BoolFormattingDefinition.Create("Rotate Marker", false);

    private static readonly NumberFormattingDefinition HorizOffsetDef =
        NumberFormattingDefinition.Create("X Offset", "Horizontal Offset", 0, double.MinValue, double.MaxValue);

    private static readonly NumberFormattingDefinition VertOffsetDef =
        NumberFormattingDefinition.Create("Y Offset", "Vertical Offset", 0, double.MinValue, double.MaxValue);

    private static readonly NumberFormattingDefinition GridSpacingDef =
        NumberFormattingDefinition.Create("GridSpacing", 5, -1);

    /// <summary>
    /// Every option that CreateSpotLabels parses comes from these same static definitions, so an
    /// option added here also needs a matching Parse there.
    /// </summary>
    public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
    {
        yield return StyleDef;
        yield return MarkerStyleDef;
        yield return LayerDef;
        yield return UniqueLayoutLayerNamingAffix;
        yield return RotationDef;
        yield return OrientationDef;
        yield return MarkerRotateDef;
        yield return HorizOffsetDef;
        yield return VertOffsetDef;
        yield return GridSpacingDef;
    }

    /// <summary>
    /// The label text is overridden per location through SetTextComponentOverrides, and the
    /// provider exposes no anchor points.
    /// </summary>
    public override DataContentsType DataContentsType => DataContentsType.OverriddenText;
    public override AnchorPoint AnchorPoints => AnchorPoint.None;

    /// <summary>
    /// Only the style is listed because the data content names are the text component names of the
    /// chosen style.
    /// </summary>
    internal override IEnumerable<string> GetDataContentsDependencies()
    {
        yield return StyleDef.SerializedName;
    }

    internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
    {
        return GetTextComponentNames(db, StyleDef, labelSettings);
    }

    #endregion

    #region Label Creation
    public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
    {
        CreateSpotLabels(db, trans, processInfo, locations);
    }

    private void CreateSpotLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
    {
        var settings = processInfo.LabelSettings;
        double rotationValue = RotationDef.Parse(settings).ToRadians();
        var rotateMarker = MarkerRotateDef.Parse(settings);
        double horizOffset = HorizOffsetDef.Parse(settings);
        double vertOffset = VertOffsetDef.Parse(settings);
        var style = StyleDef.Parse(db, settings);
        var markerStyle = MarkerStyleDef.Parse(db, settings);
        var layer = LayerDef.Parse(db, settings);
        var layoutNameAffix = UniqueLayoutLayerNamingAffix.Parse(settings);

        // With no explicit layer, the layer is resolved per required object from the spot
        // elevation object-layer setting; otherwise every label goes on the chosen layer.
        Func<ObjectId, ObjectId> labelLayerFunc;
        if (layer.IsNull)
            labelLayerFunc = GetObjectLayerSetting(db, SettingsObjectLayerType.SpotElevation, processInfo.RequiredProvider);
        else
            labelLayerFunc = _ => layer;

        var orientation = OrientationDef.Parse(settings);

        // The offset is added to LabelLocation only when a label is created, so later runs over a
        // reused label do not push it further each time.
        var labelMoveTranslation = new Vector3d(horizOffset, vertOffset, 0);
        foreach (var location in locations.AllLocations)
        {
            SurfaceElevationLabel spot;
            double rotation;

            //Create Label
            ObjectId labelId = location.LabelId;
            if (labelId.IsNull)
            {
                // Create Outside Transaction to avoid "Most recently added objects list is empty." error.
                using var tempTrans = db.TransactionManager.StartTransaction();
                // The label is placed on the required surface at the XY of the location point.
                var id = Autodesk.Civil.DatabaseServices.SurfaceElevationLabel.Create(location.RequiredId,
                    location.Point.ToPoint2d());
                spot = tempTrans.Get<Autodesk.Civil.DatabaseServices.SurfaceElevationLabel>(id, OpenMode.ForWrite);
                spot.LabelLocation += labelMoveTranslation;

                // Recording the id lets the next run take the reuse branch instead of creating a
                // duplicate.
                location.LabelId = id;
                tempTrans.Commit();
                spot = trans.Get<Autodesk.Civil.DatabaseServices.SurfaceElevationLabel>(id, OpenMode.ForWrite);
            }
            else
            {
                var existing = trans.Get<Autodesk.Civil.DatabaseServices.SurfaceElevationLabel>(labelId, OpenMode.ForWrite);
                // A matching FeatureId means the label still sits on this location's surface. If
                // the surface differs, a new label is created on the right surface, takes the old
                // label's properties through CopyFrom, and replaces the old one, which is then
                // erased.
                if (existing.FeatureId == location.RequiredId)
                {
                    spot = existing;
                }
                else
                {
                    var newId = Autodesk.Civil.DatabaseServices.SurfaceElevationLabel.Create(location.RequiredId, location.Point.ToPoint2d());
                    var newSpot = trans.Get<Autodesk.Civil.DatabaseServices.SurfaceElevationLabel>(newId, OpenMode.ForWrite);
                    newSpot.CopyFrom(existing);
                    spot = newSpot;

                    location.LabelId = newId;
                    // The old label must be write-enabled before Erase.
                    if (!existing.IsWriteEnabled)
                        existing.UpgradeOpen();
                    existing.Erase();
                    existing.Dispose();
                }
            }
            // Process Label
            location.GetTranslation(new Vector2d(0, 0), orientation, out _, out rotation);
            // For example, a location rotation of 0.5 rad and a Rotation setting of 90 give 0.5 +
            // 1.5708 = 2.0708 rad.
            rotation += rotationValue;

            // Disposing here closes the label on every branch, whether it was created, reused or
            // replaced.
            using (spot)
            {
                // Layout-unique layers are used only when labeling is not model-space only and when an
                // affix is chosen; otherwise the plain label layer is used.
                if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace
                    && layoutNameAffix != LayoutLayerNameAffix.All)
                {
                    // The layer name is derived from the base label layer plus the location's
                    // layout name, placed according to the affix.
                    spot.LayerId = GetUniqueLayoutLayer(db, labelLayerFunc(location.RequiredId), location.LayoutName, layoutNameAffix);
                }
                else
                {
                    spot.LayerId = labelLayerFunc(location.RequiredId);
                }
                spot.StyleId = style;
                spot.AnchorMarkerStyleId = markerStyle;
                // The anchor point is reset on every run, so a reused label follows its location
                // if the location moved.
                spot.Location = location.Point.ToPoint2d();
                // The marker turns with the label only when Rotate Marker is on; otherwise it
                // stays at 0.
                if (rotateMarker)
                    spot.AnchorMarkerRotationAngle = rotation;
                else
                    spot.AnchorMarkerRotationAngle = 0;
                // With a rotation of 2.0708 this stores about 8.35 rad.
                spot.RotationAngle =
                    2 * Math.PI + rotation; // Anything less than Math.PI will result in notes rendered with 180 rotation instead of forwards, even had to go further to avoid strange inclined translations

                // The text overrides are filled from this location's data.
                SetTextComponentOverrides(spot, processInfo, location);
            }

            // Progress is reported once per processed location.
            processInfo.OnLabelUpdated();
        }
    }
    #endregion

    #region Label Deletion
    /// <summary>
    /// Each id is opened for write and erased, and the using releases it right away; ids are
    /// assumed to be surface elevation labels.
    /// </summary>
    public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
    {
        foreach (var id in toDelete)
        {
            using var label = trans.Get<Autodesk.Civil.DatabaseServices.SurfaceElevationLabel>(id, OpenMode.ForWrite);
            label.Erase();
        }
    }
    #endregion

    /// <summary>
    /// Gathers the labels of every surface in the drawing, not only the surfaces named by the
    /// locations. Ids that are erased, effectively erased or invalid are dropped, and the Civil
    /// document handle is disposed once the list is built.
    /// </summary>
    protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
    {
        using var civilDoc = CivilDocument.GetCivilDocument(db);

        return civilDoc.GetSurfaceIds()
            .Cast<ObjectId>()
            .SelectMany(id => Autodesk.Civil.DatabaseServices.SurfaceElevationLabel
                .GetAvailableSurfaceElevationLabelIds(id).Cast<ObjectId>())
            .Where(id => !id.IsErased && !id.IsEffectivelyErased && id.IsValid)
            .ToList();
    }
}
