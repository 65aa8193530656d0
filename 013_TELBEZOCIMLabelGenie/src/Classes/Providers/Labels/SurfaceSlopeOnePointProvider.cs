/*
 * Creates and updates one-point Civil 3D surface slope labels at the locations handed in by the
 * base label provider, and finds and erases existing ones. Five formatting settings (style, layer,
 * layout-layer affix and two offsets) are read once per run. Each location then gets a new label,
 * keeps its existing one, or has it replaced when it belongs to a different surface. Existing
 * labels are found by scanning every surface in the drawing and keeping only its one-point slope
 * labels.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;

internal class SurfaceSlopeOnePointProvider(
    IList<DataSourceProvider> anchorProviders,
    IList<DataSourceProvider> dataSourceProviders,
    IList<RequiredSourceProvider> requiredProviders
) : LabelProvider(anchorProviders, dataSourceProviders, requiredProviders),
    IRequire<SurfaceProvider>,
    IAnchorTo<AlignmentProvider>,
    ISourceFrom<AlignmentProvider>,
    IAnchorTo<FeatureLineProvider>,
    ISourceFrom<FeatureLineProvider>,
    IAnchorTo<HatchProvider>,
    ISourceFrom<HatchProvider>,
    IAnchorTo<PolylineProvider>,
    ISourceFrom<PolylineProvider>,
    IAnchorTo<Polyline3dProvider>,
    ISourceFrom<Polyline3dProvider>,
    IAnchorTo<AssemblyProvider>,
    ISourceFrom<AssemblyProvider>,
    IAnchorTo<BlockDataProvider>,
    ISourceFrom<BlockDataProvider>,
    IAnchorTo<ArcProvider>,
    ISourceFrom<ArcProvider>,
    IAnchorTo<LineProvider>,
    ISourceFrom<LineProvider>,
    IAnchorTo<ParcelProvider>,
    ISourceFrom<ParcelProvider>,
    IAnchorTo<CogoPointProvider>,
    ISourceFrom<CogoPointProvider>,
    IAnchorTo<SurveyPointProvider>,
    ISourceFrom<SurveyPointProvider>,
    IAnchorTo<SurveyFigureProvider>,
    ISourceFrom<SurveyFigureProvider>
{
    /// <summary>
    /// The template gets two lambdas: one reads the drawing's surface slope label style collection,
    /// the other the slope label style id stored in the drawing's surface settings.
    /// </summary>
    private static readonly SelectionFormattingDefinition StyleDef = SelectionFormattingDefinition.Create(
        "Style", new LabelStyleTemplate(
            "Surface slope",
            s => s.SurfaceLabelStyles.SlopeLabelStyles,
            s => s.GetSettings<SettingsSurface>().Styles.SurfaceSlopeLabelStyleId));

    private static readonly SelectionFormattingDefinition LayerDef = SelectionFormattingDefinition.Create(
        "Layer",
        new LayerTemplate());

    /// <summary>
    /// Defaults to Prefix; choosing All skips unique layout layers, so labels go straight onto the
    /// content layer (see the layer branch in CreateSurfaceSlopeLabels).
    /// </summary>
    private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix =
        EnumFormattingDefinition.Create<LayoutLayerNameAffix>("Unique Layout Layers", LayoutLayerNameAffix.Prefix);

    /// <summary>
    /// Both offsets default to 0 and accept any finite double, since the bounds are the extreme
    /// doubles, excluded.
    /// </summary>
    private static readonly NumberFormattingDefinition HorizOffsetDef =
        NumberFormattingDefinition.Create(
            "X Offset", "Horizontal Offset", 0.0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

    private static readonly NumberFormattingDefinition VertOffsetDef =
        NumberFormattingDefinition.Create(
            "Y Offset", "Vertical Offset", 0.0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

    public override string Name => "Surface: Slope (one point)";

    public override bool SupportsXref => true;

    public override DataContentsType DataContentsType => DataContentsType.OverriddenText;

    /// <summary>
    /// Only the style setting is listed, because the text component names below are read from the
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

    public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
    {
        yield return StyleDef;
        yield return LayerDef;
        yield return UniqueLayoutLayerNamingAffix;
        yield return HorizOffsetDef;
        yield return VertOffsetDef;
    }

    public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

    /// <summary>
    /// Each id is opened for write in the caller's transaction, erased, and the opened object
    /// disposed when the using block ends.
    /// </summary>
    public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
    {
        foreach (var toDeleteId in toDelete)
            using (var toDeleteLabel = trans.GetObject(toDeleteId, OpenMode.ForWrite))
                toDeleteLabel.Erase();
    }

    /// <summary>
    /// The processing and location arguments are not used; the result covers the whole drawing. For
    /// example, one surface carrying a one-point and a two-point slope label yields a list with
    /// only the one-point label's id.
    /// </summary>
    protected override List<ObjectId> GetLabelIds(
        Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
    {
        using var doc = CivilDocument.GetCivilDocument(db);
        return doc.GetSurfaceIds()
            .Cast<ObjectId>()
            .SelectMany(id => Autodesk.Civil.DatabaseServices.SurfaceSlopeLabel.GetAvailableSurfaceSlopeLabelIds(id)
                .Cast<ObjectId>())
            .Where(id =>
            {
                // Each candidate is opened read-only just to test its type, and is disposed before
                // the next one.
                using var label = trans.Get<SurfaceSlopeLabel>(id, OpenMode.ForRead);
                return label.SlopeLabelType == SurfaceSlopeLabelType.OnePoint;
            })
            .ToList();
    }

    private void CreateSurfaceSlopeLabels(
        Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
    {
        var labelSettings = processInfo.LabelSettings;

        // offset the contents by the requested amount
        var offset = new Vector3d(HorizOffsetDef.Parse(labelSettings), VertOffsetDef.Parse(labelSettings), 0);

        var styleId = StyleDef.Parse(db, labelSettings);
        var layer = LayerDef.Parse(db, labelSettings);
        var layoutLayerNameAffix = UniqueLayoutLayerNamingAffix.Parse(labelSettings);

        // With no layer chosen, the layer comes from the Civil annotation object-layer setting,
        // resolved per required object id; otherwise every label gets the chosen layer.
        var contentLayerGetter = layer.IsNull
            ? GetObjectLayerSetting(db, Autodesk.Civil.Settings.SettingsObjectLayerType.Annotation, processInfo.RequiredProvider)
            : _ => layer;

        foreach (var location in locations.AllLocations)
        {
            SurfaceSlopeLabel label;
            // The offset is added only when a label is created here, so existing labels are not
            // shifted again on a later run.
            if (location.LabelId.IsNull)
            {
                var labelId = SurfaceSlopeLabel.Create(location.RequiredId, location.Point.ToPoint2d());
                label = trans.Get<SurfaceSlopeLabel>(labelId, OpenMode.ForWrite);
                label.LabelLocation += offset;
                location.LabelId = labelId;
            }
            else
            {
                var existing = trans.Get<SurfaceSlopeLabel>(location.LabelId, OpenMode.ForWrite);
                // FeatureId is compared with the location's surface. On a mismatch a new label is
                // created on the required surface and the old label's properties are copied into
                // it. The old label is then erased.
                if (existing.FeatureId == location.RequiredId)
                {
                    label = existing;
                }
                else
                {
                    var labelId = SurfaceSlopeLabel.Create(location.RequiredId, location.Point.ToPoint2d());
                    var newlabel = trans.Get<SurfaceSlopeLabel>(labelId, OpenMode.ForWrite);
                    newlabel.CopyFrom(existing);
                    location.LabelId = labelId;
                    label = newlabel;

                    // Erase needs write access; existing is disposed here because nothing uses it
                    // after this point.
                    if (!existing.IsWriteEnabled)
                        existing.UpgradeOpen();
                    existing.Erase();
                    existing.Dispose();
                }
            }

            // Disposes whichever label this iteration ended with: new, reused or replacement.
            using (label)
            {
                // Reset on every run so that a moved location moves its label too.
                label.Location = location.Point.ToPoint2d();

                // For example, layout labeling with Prefix puts the label on a layer derived from
                // the content layer, the layout name and the affix; model space or All uses the
                // content layer as it is.
                if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace &&
                    layoutLayerNameAffix != LayoutLayerNameAffix.All)
                    label.LayerId = GetUniqueLayoutLayer(
                        db, contentLayerGetter(location.RequiredId), location.LayoutName, layoutLayerNameAffix);
                else
                    label.LayerId = contentLayerGetter(location.RequiredId);
                label.StyleId = styleId;
                // Runs after StyleId is assigned, so the overrides are applied to the label with
                // its final style.
                SetTextComponentOverrides(label, processInfo, location);
            }

            // Raised once per location, whether its label was created, reused or replaced.
            processInfo.OnLabelUpdated();
        }
    }

    /// <summary>
    /// Public entry point; all the work happens in CreateSurfaceSlopeLabels.
    /// </summary>
    public void CreateLabels(
        Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
    {
        CreateSurfaceSlopeLabels(db, trans, processInfo, locations);
    }
}
