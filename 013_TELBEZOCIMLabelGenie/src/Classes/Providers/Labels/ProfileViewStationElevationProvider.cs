/*
 * Creates, updates and deletes station-elevation labels in Civil 3D profile views at points
 * supplied by the anchor providers. CreateLabels parses every formatting setting once. It groups
 * the locations by their required profile view and turns each point into a station and elevation
 * in that view. It then makes a new label, reuses the existing one, or swaps it for a copy on the
 * current view, and finally applies the layer, styles, position, rotation and text overrides.
 * GetLabelIds lists the existing labels in model space, and DeleteLabels erases the ids it is
 * given. The static definitions offered by FormattingDefinitions are the same ones CreateLabels
 * parses.
 */
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Enums;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Needs a profile view from ProfileViewProvider, and can take its anchor points and source
    /// data from hatches, 2D and 3D polylines, blocks, arcs or lines.
    /// </summary>
    internal class ProfileViewStationElevationProvider : LabelProvider,
        IRequire<ProfileViewProvider>,
        IAnchorTo<HatchProvider>, ISourceFrom<HatchProvider>,
        IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>,
        IAnchorTo<BlockDataProvider>, ISourceFrom<BlockDataProvider>,
        IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
        IAnchorTo<LineProvider>, ISourceFrom<LineProvider>
    {
        /// <summary>
        /// The three provider lists go to the base LabelProvider unchanged.
        /// </summary>
        public ProfileViewStationElevationProvider(IList<DataSourceProvider> anchorProviders, IList<DataSourceProvider> dataSourceProviders,
            IList<RequiredSourceProvider> requiredProviders)
            : base(anchorProviders, dataSourceProviders, requiredProviders)
        {
        }

        //--------------------------------------------------------------------------------------------------------------
        public override string Name => "Profile Views: Station Elevation";

        //--------------------------------------------------------------------------------------------------------------
        public override bool SupportsXref => false;

        //--------------------------------------------------------------------------------------------------------------
        public override DataContentsType DataContentsType => DataContentsType.OverriddenText;

        //--------------------------------------------------------------------------------------------------------------
        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

        //--------------------------------------------------------------------------------------------------------------
        private static readonly SelectionFormattingDefinition StyleDef =
            SelectionFormattingDefinition.Create("Style",
                new LabelStyleTemplate("Station elevation", l => l.ProfileViewLabelStyles.StationElevationLabelStyles,
                    s => s.GetSettings<SettingsProfileView>().Styles.ProfileStationAndElevationLabelStyleId));

        //--------------------------------------------------------------------------------------------------------------
        private static readonly SelectionFormattingDefinition MarkerStyleDef =
            SelectionFormattingDefinition.Create("Marker Style",
                new MarkerStyleTemplate(s => s.GetSettings<SettingsProfileView>().Styles.MarkerStyle));

        //--------------------------------------------------------------------------------------------------------------
        private static readonly SelectionFormattingDefinition LayerDef =
            SelectionFormattingDefinition.Create("Layer", new LayerTemplate());

        //--------------------------------------------------------------------------------------------------------------
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix =
            EnumFormattingDefinition.Create("Unique Layout Layers",
                LayoutLayerNameAffix.Prefix);

        //--------------------------------------------------------------------------------------------------------------
        private static readonly NumberFormattingDefinition RotationDef = 
            NumberFormattingDefinition.Create("Rotation", 0,
                -360, 360, Inclusivity.Exclusive);

        //--------------------------------------------------------------------------------------------------------------
        private static readonly BoolFormattingDefinition MarkerRotateDef =
            BoolFormattingDefinition.Create("Rotate Marker", false);

        //--------------------------------------------------------------------------------------------------------------
        private static readonly NumberFormattingDefinition HorizOffsetDef =
            NumberFormattingDefinition.Create("X Offset", "Horizontal Offset", 0,
                double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        //--------------------------------------------------------------------------------------------------------------
        private static readonly NumberFormattingDefinition VertOffsetDef =
            NumberFormattingDefinition.Create("Y Offset", "Vertical Offset", 0,
                double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        //--------------------------------------------------------------------------------------------------------------
        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            // Only the chosen label style affects which data contents exist, because their names
            // come from that style's text components.
            yield return StyleDef.SerializedName;
        }

        //--------------------------------------------------------------------------------------------------------------
        internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
        {
            // The names are read from the text components of the label style selected through
            // StyleDef.
            return GetTextComponentNames(db, StyleDef, labelSettings);
        }

        //--------------------------------------------------------------------------------------------------------------
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
        {
            // Yields the same eight definitions that CreateLabels parses, including the layer and
            // unique-layout-layer settings.
            yield return StyleDef;
            yield return MarkerStyleDef;
            yield return LayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return RotationDef;
            yield return MarkerRotateDef;
            yield return HorizOffsetDef;
            yield return VertOffsetDef;
        }

        //--------------------------------------------------------------------------------------------------------------
        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
        {
            // delete existing labels that are in the drawing
            foreach (var stationId in toDelete)
            {
                // Open for write since we modify it.
                using (var label = trans.Get<StationElevationLabel>(stationId, OpenMode.ForWrite))
                    label.Erase();
            }
        }

        //--------------------------------------------------------------------------------------------------------------
        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            // The model space bundle is disposed once the ids have been collected into a list.
            using (var msb = trans.GetModelSpaceBundle(db))
            {
                var rxClass = RXObject.GetClass(typeof(StationElevationLabel));
                // IsDerivedFrom also matches subclasses, so every station elevation label in model
                // space is returned, not only those tied to the current locations.
                return msb.ModelSpace.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
            }
        }

        //--------------------------------------------------------------------------------------------------------------
        public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var settings = processInfo.LabelSettings;

            // The rotation is kept within -360 to 360, both ends excluded, and is converted to
            // radians before it is used further down.
            var rotation = RotationDef.Parse(settings).ToRadians();
            var rotateMarker = MarkerRotateDef.Parse(settings);
            var xOffset = HorizOffsetDef.Parse(settings);
            var yOffset = VertOffsetDef.Parse(settings);

            var labelId = StyleDef.Parse(db, settings);
            var markerId = MarkerStyleDef.Parse(db, settings);
            var layerId = LayerDef.Parse(db, settings);
            var unique = UniqueLayoutLayerNamingAffix.Parse(settings);

            // position maps a required profile view id to a layer id. If no layer was chosen, the
            // object layer setting for elevation labels is used, resolved through the required
            // provider. Otherwise the chosen layer is returned for every view.
            var position = layerId.IsNull
                ? GetObjectLayerSetting(db, SettingsObjectLayerType.ElevationLabel, processInfo.RequiredProvider)
                : _ => layerId;

            // This offset is added only to labels created in this run, so running again on
            // existing labels does not add the offset twice.
            var TRANSLATION_DISPLACEMENT = new Vector3d(xOffset, yOffset, 0);

            //create label
            foreach (var group in locations.AllLocations.GroupBy(l => l.RequiredId))
            {
                // All locations in a group share one profile view, so the view is opened once for
                // read per group.
                using (var view = trans.Get<ProfileView>(group.Key, OpenMode.ForRead))
                {
                    foreach (var location in group)
                    {
                        double station = 0;
                        double elevation = 0;
                        // Converts the anchor point's drawing X and Y into station and elevation
                        // along this view. The results are written into the two variables passed
                        // by ref.
                        view.FindStationAndElevationAtXY(location.Point.X, location.Point.Y, ref station, ref elevation);

                        StationElevationLabel label;
                        // A null LabelId means this location has no label yet.
                        if (location.LabelId.IsNull)
                        {
                            // The label is created and offset in its own transaction, which
                            // commits before the outer transaction opens the same object again
                            // for the label variable below.
                            using (var createTrans = db.TransactionManager.StartTransaction())
                            {
                                var newId = StationElevationLabel.Create(view.Id, labelId, markerId, station, elevation);

                                label = createTrans.Get<StationElevationLabel>(newId, OpenMode.ForWrite);
                                // The X and Y offsets are added to the label location before the
                                // label is reopened below.
                                label.LabelLocation += TRANSLATION_DISPLACEMENT;
                                // The new id is stored on the location, so later runs take the
                                // update branch for this location.
                                location.LabelId = newId;
                                createTrans.Commit();
                                // After the commit the label is opened again in the outer
                                // transaction, which then owns it until the using block below.
                                label = trans.Get<StationElevationLabel>(newId, OpenMode.ForWrite);
                            }
                        }
                        else // Update Existing
                        {
                            var existing = trans.Get<StationElevationLabel>(location.LabelId, OpenMode.ForWrite);
                            label = existing;
                            // A FeatureId that differs from the required view id means the label
                            // belongs to another profile view. A label created on the current view
                            // takes over its properties, and the old label is erased.
                            if (existing.FeatureId != location.RequiredId)
                            {
                                var newIds = StationElevationLabel.Create(view.Id, labelId, markerId, station, elevation);
                                var newLabel = trans.Get<StationElevationLabel>(newIds, OpenMode.ForWrite);
                                newLabel.CopyFrom(existing);
                                label = newLabel;
                                location.LabelId = newIds;

                                // The label was opened ForWrite above, so this upgrade runs only
                                // if it somehow is not write-enabled when Erase is called.
                                if (!existing.IsWriteEnabled)
                                    existing.UpgradeOpen();
                                existing.Erase();
                                // The old object is disposed here because the using block below
                                // disposes only the new label.
                                existing.Dispose();
                            }
                        }
                        // Disposes whichever label object was chosen above once the properties are
                        // set.
                        using (label)
                        {
                            // Per-layout layers are used only when labeling is not model-space only and an
                            // affix is chosen. Otherwise every label goes on the resolved layer as
                            // is.
                            if ((processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace) && (unique != LayoutLayerNameAffix.All))
                                label.LayerId = GetUniqueLayoutLayer(db, position(location.RequiredId), location.LayoutName, unique);
                            else
                                label.LayerId = position(location.RequiredId);

                            label.StyleId = labelId;
                            label.AnchorMarkerStyleId = markerId;

                            // Moves the label from the point of its current station and elevation
                            // to the point of the newly found one. A new label was created at
                            // these values, so its displacement is zero. An existing label on the
                            // same view moves to the new anchor point.
                            var displacement = GetTranslation(view, label.Station, label.Elevation, station, elevation);
                            label.TransformBy(displacement);
                            // The marker turns with the label only when Rotate Marker is on;
                            // otherwise its angle is reset to 0.
                            if (rotateMarker)
                                label.AnchorMarkerRotationAngle = rotation;
                            else
                                label.AnchorMarkerRotationAngle = 0;
                            // Adding 2π keeps the angle positive, because the rotation is always
                            // above -2π. For example, -90° is -π/2, which gives 3π/2.
                            label.RotationAngle = 2 * System.Math.PI + rotation;

                            // Writes the overridden text component values for this location into
                            // the label.
                            SetTextComponentOverrides(label, processInfo, location);
                        }

                        // Reported once per location, whether the label was created, replaced or
                        // updated.
                        processInfo.OnLabelUpdated();
                    }
                }
            }
        }

        //--------------------------------------------------------------------------------------------------------------
        private static Matrix3d GetTranslation(ProfileView view, double oldStation, double oldElevation, double newStation, double newElevation)
        {
            // Both variables are filled first with the old point and then reused for the new one.
            double oldXY = 0, oldXY2 = 0;
            view.FindXYAtStationAndElevation(oldStation, oldElevation, ref oldXY, ref oldXY2);
            var oldLoc = new Point3d(oldXY, oldXY2, 0);

            view.FindXYAtStationAndElevation(newStation, newElevation, ref oldXY, ref oldXY2);
            // Example: if the old station and elevation map to (10, 20) and the new ones map to
            // (15, 22), the displacement is the vector (5, 2, 0).
            return Matrix3d.Displacement(new Point3d(oldXY, oldXY2, 0) - oldLoc);
        }

        //--------------------------------------------------------------------------------------------------------------
    }
}
