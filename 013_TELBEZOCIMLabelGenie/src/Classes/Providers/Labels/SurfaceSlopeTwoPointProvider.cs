/*
 * Maintains Civil 3D two-point surface slope labels on segments of lines, arcs, polylines, feature
 * lines, alignments, parcels and survey figures, each measuring a surface supplied by a required
 * provider. Label style, layer, layout-layer affix and X/Y offsets are declared as formatting
 * definitions and parsed from the label settings when labels are processed. GetLabelIds gathers
 * the existing two-point slope labels of every surface in the drawing. CreateLabels walks segment
 * locations grouped by their anchor object, creating, rebuilding or updating one label per
 * location so its two points match the segment ends, then applies style, layer and text overrides.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Each supported anchor type is also listed as a data source, and the required surface
    /// provider's object id reaches each location as RequiredId, which is passed to
    /// SurfaceSlopeLabel.Create as the surface to label.
    /// </summary>
    internal class SurfaceSlopeTwoPointProvider : LabelProvider,
        IRequire<SurfaceProvider>,
        IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>,
        IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
        IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>,
        IAnchorTo<LineProvider>, ISourceFrom<LineProvider>,
        IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>,
        IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>,
        IAnchorTo<SurveyFigureProvider>, ISourceFrom<SurveyFigureProvider>
    {
        public SurfaceSlopeTwoPointProvider(IList<DataSourceProvider> anchorProviders, IList<DataSourceProvider> dataSourceProviders, IList<RequiredSourceProvider> requiredProviders) :
            base(anchorProviders, dataSourceProviders, requiredProviders) { }

        public override string Name => "Surface: Slope (two point)";
        public override bool SupportsXref => true;
        /// <summary>
        /// Label text is written as overridden text through SetTextComponentOverrides rather than
        /// left to the style's own text.
        /// </summary>
        public override DataContentsType DataContentsType => DataContentsType.OverriddenText;

        #region Formatting

        /// <summary>
        /// Choices come from the drawing's surface slope label styles, and the default is the slope
        /// label style id from the Civil surface settings.
        /// </summary>
        private static readonly SelectionFormattingDefinition StyleDef = SelectionFormattingDefinition.Create(
            "Style",
            new LabelStyleTemplate(
                "Surface slope",
                s => s.SurfaceLabelStyles.SlopeLabelStyles,
                s => s.GetSettings<SettingsSurface>().Styles.SurfaceSlopeLabelStyleId));

        private static readonly SelectionFormattingDefinition LayerDef = SelectionFormattingDefinition.Create(
            "Layer",
            new LayerTemplate());

        /// <summary>
        /// Defaults to a prefix affix; the All value switches layout-unique layers off during label
        /// creation.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix =
            EnumFormattingDefinition.Create(
                "Unique Layout Layers",
                LayoutLayerNameAffix.Prefix);

        /// <summary>
        /// Defaults to zero, with bounds spanning the double range, exclusive at both ends.
        /// </summary>
        private static readonly NumberFormattingDefinition HorizOffsetDef = NumberFormattingDefinition.Create(
            "X Offset", "Horizontal Offset", 0.0,
            double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        private static readonly NumberFormattingDefinition VertOffsetDef = NumberFormattingDefinition.Create(
            "Y Offset", "Vertical Offset", 0.0,
            double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        /// <summary>
        /// The settings argument is not read, so the same five definitions are yielded in this
        /// order every time.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
        {
            yield return StyleDef;
            yield return LayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return HorizOffsetDef;
            yield return VertOffsetDef;
        }

        /// <summary>
        /// The available data content names are the text component names of the chosen style, which
        /// is why the style definition is reported as the only dependency below.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings) =>
            GetTextComponentNames(db, StyleDef, labelSettings);

        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            yield return StyleDef.SerializedName;
        }

        #endregion Formatting

        public override AnchorPoint AnchorPoints => AnchorPoint.Segments;

        /// <summary>
        /// Each id is opened for write inside the caller's transaction and erased, so the erase
        /// commits or rolls back with that transaction.
        /// </summary>
        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
        {
            foreach (var id in toDelete)
                using (var l = trans.GetObject(id, OpenMode.ForWrite))
                {
                    l.Erase();
                }
        }

        /// <summary>
        /// Every surface is enumerated and all of its slope labels are collected, then each is
        /// opened for read to keep only two-point labels, leaving one-point slope labels untouched.
        /// </summary>
        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            using var civilDocument = CivilDocument.GetCivilDocument(db);

            return civilDocument
                .GetSurfaceIds()
                .Cast<ObjectId>()
                .SelectMany(id => SurfaceSlopeLabel.GetAvailableSurfaceSlopeLabelIds(id).Cast<ObjectId>())
                .Where(id =>
                {
                    using var l = trans.Get<SurfaceSlopeLabel>(id, OpenMode.ForRead);
                    return l.SlopeLabelType == SurfaceSlopeLabelType.TwoPoint;
                })
                .ToList();
        }

        private void CreateSurfaceSlopeLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var labelSettings = processInfo.LabelSettings;

            // The offset has no Z component and moves only a newly created label from its default
            // position.
            var offset = new Vector3d(
                HorizOffsetDef.Parse(labelSettings),
                VertOffsetDef.Parse(labelSettings),
                0.0);

            var styleId = StyleDef.Parse(db, labelSettings);

            var layer = LayerDef.Parse(db, labelSettings);
            var layoutNameAffix = UniqueLayoutLayerNamingAffix.Parse(labelSettings);

            // With no layer chosen, the layer is resolved per surface from the surface object
            // layer setting; otherwise a constant function returns the chosen layer for every
            // label.
            var getLayer = layer.IsNull ?
                GetObjectLayerSetting(db, SettingsObjectLayerType.Surface, processInfo.RequiredProvider) :
                _ => layer;

            // Grouping by anchor opens each anchor curve once for all of its segment locations.
            foreach (var byAlignment in locations.Segments.GroupBy(l => l.AnchorId))
            using (var alignment = trans.Get<Curve>(byAlignment.Key, OpenMode.ForRead))
                foreach (var location in byAlignment)
                {
                    SurfaceSlopeLabel label;

                    // A location without a label gets a new one spanning its segment ends; the
                    // offset is added only here, so labels that already exist keep their current
                    // placement.
                    if (location.LabelId.IsNull)
                    {
                        alignment.GetSegmentEnds(location.Parameter, out var pt1, out var pt2);
                        location.LabelId = SurfaceSlopeLabel.Create(location.RequiredId, pt1.ToPoint2d(), pt2.ToPoint2d());
                        label = trans.Get<SurfaceSlopeLabel>(location.LabelId, OpenMode.ForWrite);
                        label.LabelLocation += offset;
                    }
                    else
                    {
                        var curlabel = trans.Get<SurfaceSlopeLabel>(location.LabelId, OpenMode.ForWrite);
                        // The label points at a different surface than the location requires, so a
                        // replacement is created on the required surface, takes over the old
                        // label's properties through CopyFrom, and the old label is erased;
                        // location.LabelId now holds the replacement's id.
                        if (curlabel.FeatureId != location.RequiredId)
                        {
                            alignment.GetSegmentEnds(location.Parameter, out var pt1, out var pt2);
                            location.LabelId = SurfaceSlopeLabel.Create(location.RequiredId, pt1.ToPoint2d(), pt2.ToPoint2d());
                            var nextLabel = trans.Get<SurfaceSlopeLabel>(location.LabelId, OpenMode.ForWrite);
                            nextLabel.CopyFrom(curlabel);
                            label = nextLabel;

                            if (!curlabel.IsWriteEnabled)
                                curlabel.UpgradeOpen();
                            curlabel.Erase();
                            curlabel.Dispose();
                        }
                        else
                        {
                            label = curlabel;
                        }
                    }

                    // The label is disposed when this block ends, after its points are set again
                    // from the current segment ends, so an existing label follows edits to the
                    // anchor geometry even when it is not recreated.
                    using (label)
                    {
                        alignment.GetSegmentEnds(location.Parameter, out var pt1, out var pt2);
                        label.Location = pt1.ToPoint2d();
                        label.Location2 = pt2.ToPoint2d();
                        label.StyleId = styleId;

                        // Layout-unique layers apply only when labeling is not model-space only and an
                        // affix is chosen; otherwise every label goes on the same resolved layer.
                        if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && layoutNameAffix != LayoutLayerNameAffix.All)
                            label.LayerId = GetUniqueLayoutLayer(db, getLayer(location.RequiredId), location.LayoutName, layoutNameAffix);
                        else
                            label.LayerId = getLayer(location.RequiredId);

                        // Text overrides are applied last, after style and layer are set on the
                        // label.
                        SetTextComponentOverrides(label, processInfo, location);
                    }

                    // Reported once per processed location, whether the label was created,
                    // replaced or only updated.
                    processInfo.OnLabelUpdated();
                }
        }

        /// <summary>
        /// Runs all creation and update work in the caller's transaction, which must be committed
        /// for the changes to persist.
        /// </summary>
        public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            CreateSurfaceSlopeLabels(db, trans, processInfo, locations);
        }
    }
}
