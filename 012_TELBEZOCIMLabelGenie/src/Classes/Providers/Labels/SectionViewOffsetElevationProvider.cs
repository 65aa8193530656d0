/*
 * Creates and updates Civil 3D section view offset/elevation labels at picked locations, and finds
 * or erases such labels in model space. Eight static formatting definitions describe the
 * user-adjustable settings, and GetFormattingDefinitions exposes them. CreateLabel reads every one
 * of them back from the label settings. It groups the locations by their section view, converts
 * each point into an offset and elevation, and then creates a label, reuses an existing one or
 * moves one to another view. It then applies layer, styles and rotation to the label and hands it
 * to ProcessLabel. GetLabelComponents lists every label of this class in model space, and
 * EraseLabelComponents erases the ids it is given.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Wrappers;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// This class provides the Section Offset Elevation functionality.
    /// </summary>
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.LabelProvider" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IRequire&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.SectionViewProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.HatchProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.HatchProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.PolylineProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.PolylineProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.Polyline3dProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.Polyline3dProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.BlockDataProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.BlockDataProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.ArcProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.ArcProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.LineProvider&gt;" />
    /// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom&lt;TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.LineProvider&gt;" />
    internal class SectionViewOffsetElevationProvider
        : LabelProvider
        , IRequire<SectionViewProvider>
        , IAnchorTo<HatchProvider>
        , ISourceFrom<HatchProvider>
        , IAnchorTo<PolylineProvider>
        , ISourceFrom<PolylineProvider>
        , IAnchorTo<Polyline3dProvider>
        , ISourceFrom<Polyline3dProvider>
        , IAnchorTo<BlockDataProvider>
        , ISourceFrom<BlockDataProvider>
        , IAnchorTo<ArcProvider>
        , ISourceFrom<ArcProvider>
        , IAnchorTo<LineProvider>
        , ISourceFrom<LineProvider>
    {
        /// <summary>
        /// The label style setting. Its template is pointed at the drawing's offset/elevation label
        /// style collection and at the style id stored in the section view settings; CreateLabel
        /// resolves it to an ObjectId through the database.
        /// </summary>
        private static readonly SelectionFormattingDefinition StyleFormattingDefinition =
            SelectionFormattingDefinition.Create
            (
                "Label Style",
                new LabelStyleTemplate
                (
                    "Section View Offset Elevation",
                    x => x.SectionViewLabelStyles.OffsetElevationLabelStyles,
                    x => x.GetSettings<SettingsSectionView>().Styles.SectionViewOffsetElevationLabelStyleId
                )
            );

        /// <summary>
        /// The anchor marker style, taken from the marker style held in the section view settings;
        /// CreateLabel assigns the resolved id to AnchorMarkerStyleId.
        /// </summary>
        private static readonly SelectionFormattingDefinition TextMarkerStyleFormattingDefinition =
            SelectionFormattingDefinition.Create
            (
                "Text Marker Style",
                new MarkerStyleTemplate
                (
                    x => x.GetSettings<SettingsSectionView>().Styles.Marker
                )
            );

        /// <summary>
        /// The target layer. When this resolves to a null ObjectId, CreateLabel falls back to a
        /// per-feature layer selector instead of a single fixed layer.
        /// </summary>
        private static readonly SelectionFormattingDefinition LayerFormattingDefinition =
            SelectionFormattingDefinition.Create
            (
                "Layer",
                new LayerTemplate()
            );

        /// <summary>
        /// Defaults to Prefix; the value None turns off the layout-name affix in CreateLabel, as
        /// does the SingleLayer labeling type.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayoutPrefixFormattingDefinition =
            EnumFormattingDefinition.Create<LayoutLayerNameAffix>
            (
                "Affix to Layer Name",
                LayoutLayerNameAffix.Prefix
            );

        /// <summary>
        /// Rotation in degrees, bounded by -360 and 360 with both ends excluded; CreateLabel
        /// converts it to radians before using it.
        /// </summary>
        private static readonly NumberFormattingDefinition RelativeRotationFormattingDefinition =
            NumberFormattingDefinition.Create
            (
                "Rotation",
                0,
                -360d,
                360d,
                Inclusivity.Exclusive
            );

        /// <summary>
        /// Defaults to false; when true, the anchor marker takes the same rotation as the label,
        /// otherwise its rotation is set to zero.
        /// </summary>
        private static readonly BoolFormattingDefinition AnchorOrientationFormattingDefinition = BoolFormattingDefinition.Create
        (
            "Anchor Marker Orientation",
            false
        );

        /// <summary>
        /// Horizontal part of the displacement vector that CreateLabel adds to the location of a
        /// newly created label.
        /// </summary>
        private static readonly NumberFormattingDefinition XOffsetFormattingDefinition =
            NumberFormattingDefinition.Create
            (
                "X Offset",
                "Horizontal offset of the label",
                0,
                double.MinValue,
                double.MaxValue,
                Inclusivity.Exclusive
            );

        /// <summary>
        /// Vertical part of the same displacement vector; labels that are reused or copied do not
        /// get it.
        /// </summary>
        private static readonly NumberFormattingDefinition YOffsetFormattingDefinition =
            NumberFormattingDefinition.Create
            (
                "Y Offset",
                "Vertical offset of the label",
                0,
                double.MinValue,
                double.MaxValue,
                Inclusivity.Exclusive
            );

        /// <summary>
        /// Initializes a new instance of the <see cref="SectionViewOffsetElevationProvider" /> class.
        /// </summary>
        /// <param name="UnpopulatedSources">The unpopulated data sources.</param>
        /// <param name="PopulatedSources">The populated data source.</param>
        /// <param name="PopulatedRequiredSources">The populated required sources.</param>
        public SectionViewOffsetElevationProvider
        (
            IList<DataSourceProvider> UnpopulatedSources,
            IList<DataSourceProvider> PopulatedSources,
            IList<RequiredSourceProvider> PopulatedRequiredSources
        )
            : base
                  (
                      UnpopulatedSources,
                      PopulatedSources,
                      PopulatedRequiredSources
                  )
        {
        }

        /// <summary>
        /// The label style name.
        /// </summary>
        /// <value>the style name</value>
        public override string Name =>
            "Section View Offset/Elevation";

        /// <summary>
        /// Gets a value indicating whether the associated contents of this instance are transient.
        /// </summary>
        /// <returns><c>true</c> if transient; otherwise, <c>false</c>.</returns>
        public override bool ContentsAreTransient() => false;

        /// <summary>
        /// Flags for when this instance is for Overridden Text, rather than Data Contents.
        /// </summary>
        /// <returns>The Data Contents Type.</returns>
        public override DataContentsType ContentsType() => DataContentsType.OverriddenText;

        /// <summary>
        /// Gets the anchor point for this instance
        /// </summary>
        /// <returns>The Anchor Point Type.</returns>
        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

        /// <summary>
        /// Gets the available initial data contents.
        /// </summary>
        /// <returns>The base date contents.</returns>
        internal override IEnumerable<string> GetDataContents()
        {
            // The only initial data content is the default label style value.
            yield return StyleFormattingDefinition.GetDefaultValue();
        }

        /// <summary>
        /// Gets all available local contents.
        /// </summary>
        /// <param name="Database">The database.</param>
        /// <param name="LastSettings">The last settings.</param>
        /// <returns>The local content flags.</returns>
        internal override IEnumerable<string> GetLocalContents
        (
            Database Database,
            LabelSettings LastSettings
        ) => GetValidStaticLabelStyles
        (
            Database,
            StyleFormattingDefinition,
            LastSettings
        );

        /// <summary>
        /// Gets available formatter definitions.
        /// </summary>
        /// <param name="LastSettings">The last settings.</param>
        /// <returns>The formatter definitions.</returns>
        public override IEnumerable<FormattingDefinition> GetFormattingDefinitions(LabelSettings LastSettings)
        {
            // These eight definitions match the eight values that CreateLabel reads back from the
            // label settings.
            yield return StyleFormattingDefinition;
            yield return TextMarkerStyleFormattingDefinition;
            yield return LayerFormattingDefinition;
            yield return LayoutPrefixFormattingDefinition;
            yield return RelativeRotationFormattingDefinition;
            yield return AnchorOrientationFormattingDefinition;
            yield return XOffsetFormattingDefinition;
            yield return YOffsetFormattingDefinition;
        }

        /// <summary>
        /// Erases all label components for this feature in model space.
        /// </summary>
        /// <param name="Database">The database.</param>
        /// <param name="Transaction">The transaction.</param>
        /// <param name="EmptyArgsIds">The empty arguments ids.</param>
        public override void EraseLabelComponents
        (
            Database Database,
            Transaction Transaction,
            IEnumerable<ObjectId> EmptyArgsIds
        )
        {
            // Each id is opened for write as an offset/elevation label, erased, and disposed when
            // its using block ends.
            foreach (ObjectId id in EmptyArgsIds)
                using (SectionViewOffsetElevationLabel label = Transaction.ToDBObject<SectionViewOffsetElevationLabel>(id, OpenMode.ForWrite))
                    label.Erase();
        }

        /// <summary>
        /// Gets all found label components for this feature in model space.
        /// </summary>
        /// <param name="Database">The database.</param>
        /// <param name="Transaction">The transaction.</param>
        /// <param name="ProcessingInfo">The processing information.</param>
        /// <param name="LocationsInfo">The locations information.</param>
        /// <returns>
        /// The found label object ids.
        /// </returns>
        protected override List<ObjectId> GetLabelComponents
        (
            Database Database,
            Transaction Transaction,
            ProcessingInfo ProcessingInfo,
            LocationsInfo LocationsInfo
        )
        {
            // Model space is only read here, so both the database objects in the bundle are opened
            // read-only.
            using (ModelSpaceBundle bundle = Transaction.ModelSpaceBundle(Database, OpenMode.ForRead, OpenMode.ForRead))
            {
                // IsDerivedFrom on the id's ObjectClass tests the runtime class without opening
                // each entity, and it also matches classes derived from the label class.
                var rxclass = RXObject.GetClass(typeof(SectionViewOffsetElevationLabel));
                bool isOffsetElevationLabel(ObjectId id) => id.ObjectClass.IsDerivedFrom(rxclass);

                // Every matching label in model space is returned, whether or not any current
                // location refers to it.
                return bundle.ModelSpace
                    .Cast<ObjectId>()
                    .Where(isOffsetElevationLabel)
                    .ToList();
            }
        }

        /// <summary>
        /// Creates the label for the given feature.
        /// </summary>
        /// <param name="Database">The database.</param>
        /// <param name="Transaction">The transaction.</param>
        /// <param name="ProcessingInfo">The processing information.</param>
        /// <param name="LocationsInfo">The locations information.</param>
        public void CreateLabel
        (
            Database Database,
            Transaction Transaction,
            ProcessingInfo ProcessingInfo,
            LocationsInfo LocationsInfo
        )
        {
            // All later setting lookups use this one LabelSettings instance.
            LabelSettings settings = ProcessingInfo.LabelSettings;

            // DegreesToRadians turns the setting into radians, so a setting of 90 gives π/2.
            double rotation =
                RelativeRotationFormattingDefinition.GetValue(settings).DegreesToRadians();

            bool anchorOrientation =
                AnchorOrientationFormattingDefinition.GetValue(settings);

            double xOffset =
                XOffsetFormattingDefinition.GetValue(settings);

            double yOffset =
                YOffsetFormattingDefinition.GetValue(settings);

            ObjectId styleId =
                StyleFormattingDefinition.GetValue
                (
                    Database,
                    settings
                );

            ObjectId markerStyleId =
                TextMarkerStyleFormattingDefinition.GetValue
                (
                    Database,
                    settings
                );

            ObjectId layerId =
                LayerFormattingDefinition.GetValue
                (
                    Database,
                    settings
                );

            LayoutLayerNameAffix layoutAffix =
                LayoutPrefixFormattingDefinition.GetValue(settings);

            // The selector maps a feature id to a layer id, so the layer choice can vary per
            // section view.
            Func<ObjectId, ObjectId> getLayer;

            // A null layer setting means the layer is chosen from the section view labeling layer
            // type in the current layer context.
            if (layerId.IsNull)
            {
                getLayer = GetLayerSelector
                (
                    Database,
                    SettingsObjectLayerType.SectionViewLabeling,
                    ProcessingInfo.GetLayerContext()
                );
            }
            else
            {
                // A fixed layer ignores the feature id and returns the chosen layer for every
                // label.
                getLayer = _ => layerId;
            }

            // The Z part is zero, so the displacement stays in the drawing plane.
            var labelOffset = new Vector3d
            (
                xOffset,
                yOffset,
                0
            );

            // Locations are grouped by feature id, which is used as the section view id, so each
            // section view is opened once for all its locations.
            foreach (IGrouping<ObjectId, Location> locationGroup in LocationsInfo.GetLocations().GroupBy(l => l.GetFeatureId()))
            {
                using (SectionView sectionView = Transaction.ToDBObject<SectionView>(locationGroup.Key, OpenMode.ForRead))
                {
                    foreach (Location location in locationGroup)
                    {
                        // Both values are filled in by reference in the call below; they start at
                        // zero.
                        double offset = 0;
                        double elevation = 0;

                        var view = sectionView;
                        SectionViewOffsetElevationLabel label;
                        // Only the X and Y of the picked point are used to find its offset and
                        // elevation within the section view.
                        view.FindOffsetAndElevationAtXY
                        (
                            location.GetPoint().X,
                            location.GetPoint().Y,
                            ref offset,
                            ref elevation
                        );

                        // A null label id means this location has no label yet, so a new one is
                        // created.
                        if (location.GetLabelId().IsNull)
                        {
                            // A new label is created and moved in its own transaction, which is
                            // committed at once. The label is then opened again in the outer
                            // transaction, so it stays usable in the shared block below.
                            using (Transaction innerTransaction = Database.TransactionManager.StartTransaction())
                            {
                                var newLabelId = SectionViewOffsetElevationLabel.Create
                                (
                                    sectionView.Id,
                                    offset,
                                    elevation
                                );

                                label =
                                    innerTransaction.ToDBObject<SectionViewOffsetElevationLabel>(newLabelId, OpenMode.ForWrite);

                                // The user X/Y displacement is added only at creation, so running
                                // again on a reused label does not shift it a second time.
                                label.LabelLocation += labelOffset;

                                // Storing the new id on the location lets a later run find and
                                // reuse this label.
                                location.SetLabelId
                                (
                                    newLabelId
                                );

                                innerTransaction.Commit();

                                label =
                                    Transaction.ToDBObject<SectionViewOffsetElevationLabel>(newLabelId, OpenMode.ForWrite);
                            }
                        }
                        else
                        {
                            var existingLabel =
                                Transaction.ToDBObject<SectionViewOffsetElevationLabel>
                                    (location.GetLabelId(), OpenMode.ForWrite);

                            // A label already tied to this location's section view is reused as it
                            // is, keeping its current placement.
                            if (existingLabel.FeatureId ==
                                location.GetFeatureId())
                            {
                                label =
                                    existingLabel;
                            }
                            else
                            {
                                // If the stored label belongs to another section view, a new label
                                // is created on this view and takes over from the old one.
                                var copyLabelId = SectionViewOffsetElevationLabel.Create
                                (
                                    sectionView.Id,
                                    offset,
                                    elevation
                                );

                                var copyLabel =
                                    Transaction.ToDBObject<SectionViewOffsetElevationLabel>
                                        (copyLabelId, OpenMode.ForWrite);

                                // The old label's properties are copied onto the new one; offset,
                                // elevation, styles, layer and rotation are then overwritten
                                // below.
                                copyLabel.CopyFrom
                                    (existingLabel);

                                label = copyLabel;

                                // The location now points at the replacement, so the old id is not
                                // used again.
                                location.SetLabelId
                                (
                                    copyLabelId
                                );

                                // Erase needs write access, so the old label is upgraded if it is
                                // not already open for write.
                                if (!existingLabel.IsWriteEnabled)
                                    existingLabel.UpgradeOpen();
                                existingLabel.Erase();
                                // The old label is disposed here because only the replacement
                                // flows into the using block below.
                                existingLabel.Dispose();
                            }
                        }

                        // This using disposes whichever object the branches above produced,
                        // including a reused existing label.
                        using (label)
                        {
                            // The layout-name affix applies only when the labeling type is not
                            // SingleLayer and an affix is chosen; the selected layer is then
                            // combined with the location's layout name.
                            if (ProcessingInfo.DrawingSettings.LabelingType != LabelingType.SingleLayer &&
                                layoutAffix != LayoutLayerNameAffix.None)
                            {
                                label.LayerId = LabelProvider.GetAffixedLayerId
                                (
                                    Database,
                                    getLayer(location.GetFeatureId()),
                                    location.GetLayoutName(),
                                    layoutAffix
                                );
                            }
                            else
                            {
                                label.LayerId = getLayer(location.GetFeatureId());
                            }

                            // Styles, offset and elevation are set on every run, so changed
                            // settings and newly picked points also update labels that are reused.
                            label.StyleId = styleId;
                            label.AnchorMarkerStyleId = markerStyleId;
                            label.Offset = offset;
                            label.Elevation = elevation;

                            // With anchor orientation off, the marker rotation is reset to zero
                            // even if the label was rotated before.
                            if (anchorOrientation)
                                label.AnchorMarkerRotationAngle = rotation;
                            else
                                label.AnchorMarkerRotationAngle = 0;

                            // Because the rotation lies strictly between -2π and 2π, the sum is
                            // always positive: a setting of -90 gives -π/2 and then 3π/2, and a
                            // setting of 0 gives 2π.
                            label.RotationAngle = 2 * Math.PI + rotation;

                            // Shared processing from the base provider runs on the label after all
                            // of its properties are set.
                            ProcessLabel
                            (
                                label,
                                ProcessingInfo,
                                location
                            );
                        }

                        // Progress moves on once per location, whether the label was created,
                        // reused or replaced.
                        ProcessingInfo.IncrementProgress();
                    }
                }
            }
        }
    }
}
