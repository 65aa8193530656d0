/*
 * Places and maintains Civil 3D section view offset-elevation labels in model space, one per label
 * location. CreateLabels reads every formatting setting once per call, then groups the locations
 * by the section view they require, so each view is opened once for all of its points. Each point
 * is turned into an offset and elevation in that view, and the label is then created new, reused
 * as it is, or rebuilt on the correct view when it is attached to another one. GetLabelIds finds
 * existing labels by runtime class, and DeleteLabels erases the ids it is given.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Requires a section view for every label and accepts hatches, polylines, 3D polylines, block
    /// data, arcs and lines as anchor and data sources.
    /// </summary>
    internal class SectionViewOffsetElevationProvider 
        : LabelProvider
        , IRequire<DataSources.SectionViewProvider>
        , IAnchorTo<DataSources.HatchProvider>
        , ISourceFrom<DataSources.HatchProvider>
        , IAnchorTo<DataSources.PolylineProvider>
        , ISourceFrom<DataSources.PolylineProvider>
        , IAnchorTo<DataSources.Polyline3dProvider>
        , ISourceFrom<DataSources.Polyline3dProvider>
        , IAnchorTo<DataSources.BlockDataProvider>
        , ISourceFrom<DataSources.BlockDataProvider>
        , IAnchorTo<DataSources.ArcProvider>
        , ISourceFrom<DataSources.ArcProvider>
        , IAnchorTo<DataSources.LineProvider>
        , ISourceFrom<DataSources.LineProvider>
    {
        public SectionViewOffsetElevationProvider(IList<DataSourceProvider> anchorProviders,
            IList<DataSourceProvider> dataSourceProviders, IList<RequiredSourceProvider> requiredProviders)
            : base(anchorProviders, dataSourceProviders, requiredProviders)
        {
        }

        public override string Name => "Section Views: Offset Elevation";

        public override bool SupportsXref => false;

        /// <summary>
        /// Overridden text means each label's text components are filled per location by
        /// SetTextComponentOverrides rather than left to the style alone.
        /// </summary>
        public override Enums.DataContentsType DataContentsType => Enums.DataContentsType.OverriddenText;

        public override Enums.AnchorPoint AnchorPoints => Enums.AnchorPoint.StaticLabel;

        /// <summary>
        /// The available text component names depend on which style is selected, so the style
        /// setting is declared as the dependency.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            yield return StyleDef.SerializedName;
        }

        /// <summary>
        /// Names are read from the text components of the label style chosen in these settings.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsNames(Autodesk.AutoCAD.DatabaseServices.Database db, Settings.LabelSettings labelSettings)
        {
            return GetTextComponentNames(db, StyleDef, labelSettings);
        }

            /// <summary>
            /// Yields the eight static definitions, all of which CreateLabels parses from the same
            /// settings.
            /// </summary>
            public override IEnumerable<FormattingDefinition> FormattingDefinitions(Settings.LabelSettings settings)
        {
            yield return StyleDef;
            yield return MarkerStyleDef;
            yield return LayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return RotationDef;
            yield return MarkerRotateDef;
            yield return HorizOffsetDef;
            yield return VertOffsetDef;
        }

        /// <summary>
        /// Each id is opened for write as an offset-elevation label and erased, and the using
        /// statement disposes it before the next id.
        /// </summary>
        public override void DeleteLabels(Autodesk.AutoCAD.DatabaseServices.Database db, Autodesk.AutoCAD.DatabaseServices.Transaction trans, IEnumerable<Autodesk.AutoCAD.DatabaseServices.ObjectId> toDelete)
        {
            foreach (var id in toDelete)
            {
                using var label = trans.Get<Autodesk.Civil.DatabaseServices.SectionViewOffsetElevationLabel>(id, OpenMode.ForWrite);

                label.Erase();
            }
        }

        /// <summary>
        /// Checking each id's ObjectClass picks out labels of this class, or classes derived from
        /// it, without opening every model space object.
        /// </summary>
        protected override List<Autodesk.AutoCAD.DatabaseServices.ObjectId> GetLabelIds(Autodesk.AutoCAD.DatabaseServices.Database db, Autodesk.AutoCAD.DatabaseServices.Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            using var modelSpace = trans.GetModelSpaceBundle(db, OpenMode.ForRead, OpenMode.ForRead);

            var cl = RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.SectionViewOffsetElevationLabel));

            return modelSpace.ModelSpace
                             .Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>()
                             .Where(id => id.ObjectClass.IsDerivedFrom(cl))
                             .ToList();
        }

        public void CreateLabels(Autodesk.AutoCAD.DatabaseServices.Database db, Autodesk.AutoCAD.DatabaseServices.Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var ls = processInfo.LabelSettings;

            // Rotation is entered in degrees within the exclusive range -360 to 360 and is
            // converted to radians here.
            var rotate = RotationDef.Parse(ls).ToRadians();
            var flipMarker = MarkerRotateDef.Parse(ls);
            var horizOffset = HorizOffsetDef.Parse(ls);
            var vertOffset = VertOffsetDef.Parse(ls);
            var labelStyle = StyleDef.Parse(db, ls);
            var markerStyle = MarkerStyleDef.Parse(db, ls);
            var layer = LayerDef.Parse(db, ls);
            var layerNaming = UniqueLayoutLayerNamingAffix.Parse(ls);

            // With no layer chosen, the layer comes from the Civil section view label object-layer
            // setting, resolved from each section view id; otherwise every label goes on the
            // chosen layer.
            var layerSelector = layer.IsNull
                ? GetObjectLayerSetting(db, Autodesk.Civil.Settings.SettingsObjectLayerType.SectionViewLabel, processInfo.RequiredProvider)
                : new Func<Autodesk.AutoCAD.DatabaseServices.ObjectId, Autodesk.AutoCAD.DatabaseServices.ObjectId>(_ => layer);

            // Applied only to newly created labels; for example an X offset of 2 and a Y offset of
            // -1 moves the new label's location by (2, -1, 0) from its anchor.
            var markerOffset = new Autodesk.AutoCAD.Geometry.Vector3d(horizOffset, vertOffset, 0);

            foreach (var group in locations.AllLocations.GroupBy(l => l.RequiredId))
            {
                using var view = trans.Get<Autodesk.Civil.DatabaseServices.SectionView>(group.Key, OpenMode.ForRead);

                foreach (var location in group)
                {
                    double offset = default, elevation = default;
                    // Converts the drawing X and Y of the point into the view's offset and
                    // elevation; the point's Z is not used.
                    view.FindOffsetAndElevationAtXY(location.Point.X, location.Point.Y, ref offset, ref elevation);

                    Autodesk.Civil.DatabaseServices.SectionViewOffsetElevationLabel lbl;

                    // A null id means no label exists yet for this location, so a new one is
                    // created on the view.
                    if (location.LabelId.IsNull)
                    {
                        // A separate transaction is committed here so the new label exists in the
                        // database before the outer transaction continues; the label is then
                        // reopened in the outer transaction and disposed by the using block below.
                        using var tmpTrans = db.TransactionManager.StartTransaction();

                        var tmpId = Autodesk.Civil.DatabaseServices.SectionViewOffsetElevationLabel.Create(view.Id, offset, elevation);

                        var tmpLbl = tmpTrans.Get<Autodesk.Civil.DatabaseServices.SectionViewOffsetElevationLabel>(tmpId, OpenMode.ForWrite);

                        // Shifts only the text location by the marker offset; the anchor stays at
                        // the computed offset and elevation.
                        tmpLbl.LabelLocation += markerOffset;

                        // Storing the new id on the location lets later runs find and reuse this
                        // label.
                        location.LabelId = tmpId;

                        tmpTrans.Commit();

                        lbl = trans.Get<Autodesk.Civil.DatabaseServices.SectionViewOffsetElevationLabel>(tmpId, OpenMode.ForWrite);
                    }
                    else
                    {
                        var existing = trans.Get<Autodesk.Civil.DatabaseServices.SectionViewOffsetElevationLabel>(location.LabelId, OpenMode.ForWrite);

                        // The label is attached to a different section view than the one this
                        // location now requires, so it is replaced by a label on the correct view.
                        if (existing.FeatureId != location.RequiredId)
                        {
                            var tmpId = Autodesk.Civil.DatabaseServices.SectionViewOffsetElevationLabel.Create(view.Id, offset, elevation);

                            var tmpLbl = trans.Get<Autodesk.Civil.DatabaseServices.SectionViewOffsetElevationLabel>(tmpId, OpenMode.ForWrite);

                            // Copying first carries over the old label's properties; the
                            // assignments below then overwrite style, layer, offset, elevation and
                            // rotation.
                            tmpLbl.CopyFrom(existing);

                            lbl = tmpLbl;

                            location.LabelId = tmpId;

                            if (!existing.IsWriteEnabled)
                                existing.UpgradeOpen();

                            existing.Erase();

                            // Disposed here because only the replacement label is covered by the
                            // using block below.
                            existing.Dispose();
                        }
                        else
                        {
                            lbl = existing;
                        }
                    }

                    // Disposes whichever label object the branches above selected, once its
                    // properties are set.
                    using (lbl)
                    {
                        // Layout-unique layers apply only when labeling is not model-space only
                        // and an affix is chosen; otherwise the label goes on the plain selected
                        // layer.
                        if (processInfo.DrawingSettings.LabelingType != Enums.LabelingType.ModelSpace
                            && layerNaming != Enums.LayoutLayerNameAffix.All)
                        {
                            lbl.LayerId = GetUniqueLayoutLayer(db, layerSelector(location.RequiredId), location.LayoutName, layerNaming);
                        }
                        else
                        {
                            lbl.LayerId = layerSelector(location.RequiredId);
                        }

                        lbl.StyleId = labelStyle;
                        lbl.AnchorMarkerStyleId = markerStyle;
                        // Set again for reused labels too, so an existing label's anchor follows
                        // the current point.
                        lbl.Offset = offset;
                        lbl.Elevation = elevation;

                        // The marker turns with the label only when Rotate Marker is on; otherwise
                        // it stays at zero.
                        if (flipMarker)
                            lbl.AnchorMarkerRotationAngle = rotate;
                        else
                            lbl.AnchorMarkerRotationAngle = 0;

                        // Since rotation lies strictly between -2π and 2π, the stored angle lies
                        // between 0 and 4π; for example -90° becomes -π/2 + 2π = 3π/2.
                        lbl.RotationAngle = rotate + 2 * Math.PI;

                        // Fills the overridden text components for this location, in line with the
                        // OverriddenText contents type.
                        SetTextComponentOverrides(lbl, processInfo, location);
                    }

                    // Update progress bar on every new label
                    processInfo.OnLabelUpdated();
                }
            }
        }

        /// <summary>
        /// Offers the drawing's section view offset-elevation label styles, with the default taken
        /// from the section view settings.
        /// </summary>
        static readonly Core.FormattingDefinitions.SelectionFormattingDefinition StyleDef = Core.FormattingDefinitions.SelectionFormattingDefinition.Create("Style", new Core.FormattingDefinitions.SelectionTemplates.LabelStyleTemplate("Offset elevation",
                    l => l.SectionViewLabelStyles.OffsetElevationLabelStyles,
                    s => s.GetSettings<Autodesk.Civil.Settings.SettingsSectionView>().Styles.SectionViewOffsetElevationLabelStyleId));

        /// <summary>
        /// Offers marker styles, defaulting to the marker set in the section view settings.
        /// </summary>
        static readonly Core.FormattingDefinitions.SelectionFormattingDefinition MarkerStyleDef = Core.FormattingDefinitions.SelectionFormattingDefinition.Create("Marker Style", new Core.FormattingDefinitions.SelectionTemplates.MarkerStyleTemplate(
                    s => s.GetSettings<Autodesk.Civil.Settings.SettingsSectionView>().Styles.Marker));

        static readonly Core.FormattingDefinitions.SelectionFormattingDefinition LayerDef = Core.FormattingDefinitions.SelectionFormattingDefinition.Create("Layer", new Core.FormattingDefinitions.SelectionTemplates.LayerTemplate());

        /// <summary>
        /// Defaults to Prefix; only values other than All cause a layout-unique layer to be created
        /// in CreateLabels.
        /// </summary>
        static readonly Core.FormattingDefinitions.EnumFormattingDefinition<Enums.LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix = Core.FormattingDefinitions.EnumFormattingDefinition.Create("Unique Layout Layers", Enums.LayoutLayerNameAffix.Prefix);

        /// <summary>
        /// Rotation in degrees, default 0, limited to the open range -360 to 360.
        /// </summary>
        static readonly Core.FormattingDefinitions.NumberFormattingDefinition RotationDef = Core.FormattingDefinitions.NumberFormattingDefinition.Create("Rotation", 0, -360, 360, Enums.Inclusivity.Exclusive);

        /// <summary>
        /// Off by default, which leaves the anchor marker rotation at zero.
        /// </summary>
        static readonly Core.FormattingDefinitions.BoolFormattingDefinition MarkerRotateDef = Core.FormattingDefinitions.BoolFormattingDefinition.Create("Rotate Marker", false);

        /// <summary>
        /// Horizontal text offset from the anchor, default 0, with no practical bound.
        /// </summary>
        static readonly Core.FormattingDefinitions.NumberFormattingDefinition HorizOffsetDef = Core.FormattingDefinitions.NumberFormattingDefinition.Create("X Offset", "Horizontal Offset", 0, double.MinValue, double.MaxValue, Enums.Inclusivity.Exclusive);

        /// <summary>
        /// Vertical text offset from the anchor, default 0, with no practical bound.
        /// </summary>
        static readonly Core.FormattingDefinitions.NumberFormattingDefinition VertOffsetDef = Core.FormattingDefinitions.NumberFormattingDefinition.Create("Y Offset", "Vertical Offset", 0, double.MinValue, double.MaxValue, Enums.Inclusivity.Exclusive);
    }
}
