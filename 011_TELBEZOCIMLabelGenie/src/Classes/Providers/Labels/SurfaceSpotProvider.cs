/*
 * Creates and maintains Civil 3D surface spot elevation labels. Static formatting definitions hold
 * the style, marker, layer, rotation and offset choices, and each placement run reads them from
 * the LabelSettings. GetLocationData gathers the ids of existing surface elevation labels from
 * every surface the Civil document reports. Both AnchorLabels methods hand off to PlaceLabels,
 * which creates, reuses or replaces one label for each location, then sets its layer, styles,
 * anchor point and rotation. Delete erases labels by id within the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Declares that this provider needs a surface source and lists the provider kinds it can
    /// anchor labels to and take data from.
    /// </summary>
    internal sealed class SurfaceSpotProvider : LabelProvider, IRequire<SurfaceProvider>, IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>, IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>, IAnchorTo<HatchProvider>, ISourceFrom<HatchProvider>, IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>, IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>, IAnchorTo<AssemblyProvider>, ISourceFrom<AssemblyProvider>, IAnchorTo<BlockDataProvider>, ISourceFrom<BlockDataProvider>, IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>, IAnchorTo<LineProvider>, ISourceFrom<LineProvider>, IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>, IAnchorTo<CogoPointProvider>, ISourceFrom<CogoPointProvider>, IAnchorTo<SurveyPointProvider>, ISourceFrom<SurveyPointProvider>, IAnchorTo<SurveyFigureProvider>, ISourceFrom<SurveyFigureProvider>
    {
        #region +++++ NAME FORMATTING DEFINITIONS +++++

        /// <summary>
        /// Style picker over the drawing's spot elevation label styles, defaulting to the surface
        /// settings' spot label style. Its template name is also the only accepted text type.
        /// </summary>
        private static readonly SelectionFormattingDefinition NameDefinition = SelectionFormattingDefinition.Create(
            "Style",
            new LabelStyleTemplate(
                "Surface Spot",
                s => s.SurfaceLabelStyles.SpotElevationLabelStyles,
                s => s.GetSettings<SettingsSurface>().Styles.SurfaceSpotElevationLabelStyleId
            )
        );
        /// <summary>
        /// Anchor marker style, defaulting to the marker in the surface settings' styles.
        /// </summary>
        private static readonly SelectionFormattingDefinition AnchorMarkerDefinition = SelectionFormattingDefinition.Create(
            "Anchor Marker Style",
            new MarkerStyleTemplate(
                s => s.GetSettings<SettingsSurface>().Styles.Marker
            )
        );
        private static readonly SelectionFormattingDefinition LayerDefinition = SelectionFormattingDefinition.Create(
            "Layer",
            new LayerTemplate()
        );
        /// <summary>
        /// Sets where the layout name is attached to the layer name; PlaceLabels skips layout
        /// layers when this is None.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayoutAffixDefinitionDefinition = EnumFormattingDefinition.Create<LayoutLayerNameAffix>(
            "Affix Position (Layout only)",
            LayoutLayerNameAffix.Prefix
        );
        /// <summary>
        /// User rotation in degrees, default 0, bounded by -360 and 360 with the bounds marked
        /// exclusive. PlaceLabels converts it to radians and adds it to the placement rotation.
        /// </summary>
        private static readonly NumberFormattingDefinition RotationAngleDefinition = NumberFormattingDefinition.Create(
            "Rotation", 0, -360, 360, Inclusivity.Exclusive
        );
        private static readonly EnumFormattingDefinition<Orientation> RotationOrientationDefinition = EnumFormattingDefinition.Create<Orientation>(
            "Rotation Style",
            Orientation.View
        );
        /// <summary>
        /// When true, the anchor marker takes the label's computed rotation; when false, the marker
        /// angle is set to 0.
        /// </summary>
        private static readonly BoolFormattingDefinition TextRotatesWithAnchorMarkerDefinition = BoolFormattingDefinition.Create(
            "Label marker rotation aligns with text",
            false
        );
        /// <summary>
        /// X and Y offsets form a vector added to a new label's text location. PlaceLabels applies
        /// it only when a location has no label id yet, so existing labels keep their text
        /// position.
        /// </summary>
        private static readonly NumberFormattingDefinition XOffsetDefinition = NumberFormattingDefinition.Create(
            "Label X Offset", "", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive
        );
        private static readonly NumberFormattingDefinition YOffsetDefinition = NumberFormattingDefinition.Create(
            "Label Y Offset", "", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive
        );

        #endregion --------------------------------
        #region +++++ CONSTRUCTION AND SETUP +++++

        public SurfaceSpotProvider(IList<DataSourceProvider> SelectedSources, IList<DataSourceProvider> TargetedSources, IList<RequiredSourceProvider> RequiredSources
        ) : base(SelectedSources, TargetedSources, RequiredSources
        ) { }

        public override string Name { get { return "Surface Spot"; } }

        #endregion --------------------------------

         #region +++++ REQUIREMENTS +++++

        /// <summary>
        /// No extra requirement is checked here, so this provider always reports itself ready.
        /// </summary>
        public override bool AreRequirementsSatisfied() { return true; }
        public override DataContentsType GetRequiredDataType() { return DataContentsType.OverriddenText; }
        internal override IEnumerable<string> GetAcceptableTextTypes()
        {
            yield return NameDefinition.GetTemplateName();
        }
        /// <summary>
        /// Returns the value of the style definition for these settings, resolved against the
        /// drawing.
        /// </summary>
        internal override IEnumerable<string> GetUnnacceptableBlockTypes(Database dwg, LabelSettings settings)
        {
            return GetDefinitionValue(dwg, NameDefinition, settings);
        }

        #endregion --------------------------------
        #region +++++ FORMATTING DEFINITIONS AND SETTINGS +++++

        /// <summary>
        /// The order here is the order in which the definitions are listed to the caller.
        /// </summary>
        public override IEnumerable<FormattingDefinition> GetFormattingDefinitions(LabelSettings settings)
        {
            yield return NameDefinition;
            yield return AnchorMarkerDefinition;
            yield return LayerDefinition;
            yield return LayoutAffixDefinitionDefinition;
            yield return RotationAngleDefinition;
            yield return RotationOrientationDefinition;
            yield return TextRotatesWithAnchorMarkerDefinition;
            yield return XOffsetDefinition;
            yield return YOffsetDefinition;
        }

        public override AnchorPoint AnchorPoints { get { return AnchorPoint.StaticLabel; } }

        #endregion --------------------------------
        #region +++++ CLEANUP +++++

        /// <summary>
        /// Each label is opened for write in the caller's transaction and erased. The erase takes
        /// effect when that transaction commits.
        /// </summary>
        public override void Delete(Database dwg, Transaction trx, IEnumerable<ObjectId> objectIds)
        {
            foreach (ObjectId id in objectIds) using (var label = trx.GetObject<SurfaceElevationLabel>(id, OpenMode.ForWrite)) label.Erase();
        }

        #endregion --------------------------------
        #region +++++ LABEL GENERATION +++++

        /// <summary>
        /// Ignores the processing and location info and collects labels from all surfaces. Ids that
        /// are erased, effectively erased or invalid are dropped.
        /// </summary>
        protected override List<ObjectId> GetLocationData(Database dwg, Transaction trx, ProcessingInfo pInfo, LocationsInfo lInfo)
        {
            using (CivilDocument civilDoc = CivilDocument.GetCivilDocument(dwg))
            {
                List<ObjectId> output = civilDoc
                    .GetSurfaceIds()
                    .Cast<ObjectId>()
                    .SelectMany(id => SurfaceElevationLabel.GetAvailableSurfaceElevationLabelIds(id).Cast<ObjectId>())
                    .Where(id => !id.IsErased && !id.IsEffectivelyErased && id.IsValid)
                    .ToList();
                return output;
            }
        }

        /// <summary>
        /// Explicit implementation for polyline anchors; it does the same work as the public
        /// AnchorLabels.
        /// </summary>
        void IAnchorTo<PolylineProvider>.AnchorLabels(Database dwg, Transaction trx, ProcessingInfo pInfo, LocationsInfo lInfo)
        {
            PlaceLabels(dwg, trx, pInfo, lInfo);
        }

        public void AnchorLabels(Database dwg, Transaction trx, ProcessingInfo pInfo, LocationsInfo lInfo)
        {
            PlaceLabels(dwg, trx, pInfo, lInfo);
        }

        private void PlaceLabels(Database dwg, Transaction trx, ProcessingInfo pInfo, LocationsInfo lInfo)
        {
            LabelSettings settings = pInfo.LabelSettings;
            // Degrees to radians, e.g. a Rotation of 30 gives about 0.5236.
            double offset = RotationAngleDefinition.GetValue(settings).ToRadians();
            bool rotateWithAnchorMarker = TextRotatesWithAnchorMarkerDefinition.GetValue(settings);
            double xOffset = XOffsetDefinition.GetValue(settings);
            double yOffset = YOffsetDefinition.GetValue(settings);
            ObjectId style = NameDefinition.GetValue(dwg, settings);
            ObjectId markerStyle = AnchorMarkerDefinition.GetValue(dwg, settings);
            ObjectId layer = LayerDefinition.GetValue(dwg, settings);
            LayoutLayerNameAffix layoutLayerNameAffix = LayoutAffixDefinitionDefinition.GetValue(settings);
            // With no fixed layer chosen, the layer is resolved for each feature from the surface
            // labeling layer settings and the layer sources. Otherwise every label goes on the
            // selected layer.
            Func<ObjectId, ObjectId> idChooser = layer.IsNull ? GetIdChooser(dwg, SettingsObjectLayerType.SurfaceLabeling, pInfo.GetLayerSources()) : id => layer;
            Orientation style_Orientation = RotationOrientationDefinition.GetValue(settings);
            Vector3d static_label_offset = new Vector3d(xOffset, yOffset, 0);
            foreach (Location location in lInfo.GetLocations())
            {
                SurfaceElevationLabel newLabel;
                if (location.GetLabelId() == ObjectId.Null)
                {
                    // New labels are created and committed in their own nested transaction so the
                    // label id exists before the location records it. The label is then opened
                    // again in the outer transaction and styled below.
                    using (Transaction temporaryTransaction = dwg.TransactionManager.StartTransaction())
                    {
                        // The label is created on the location's feature id, which is the surface,
                        // at the location point.
                        ObjectId temporaryId = SurfaceElevationLabel.Create(location.GetFeatureId(), location.GetPoint().ToLabelPoint());
                        SurfaceElevationLabel temporaryLabel = temporaryTransaction.GetObject<SurfaceElevationLabel>(
                            temporaryId
                            , OpenMode.ForWrite);
                        // Moves the label text away from its default position by the X/Y offset
                        // while the anchor stays in place.
                        temporaryLabel.LabelLocation = temporaryLabel.LabelLocation + static_label_offset;
                        location.SetLabelId(temporaryId);
                        temporaryTransaction.Commit();
                        // Once the nested transaction has committed, the label is opened again in
                        // the outer transaction for the styling steps below.
                        newLabel = trx.GetObject<SurfaceElevationLabel>(temporaryId, OpenMode.ForWrite);
                    }
                }
                else
                {
                    SurfaceElevationLabel label = trx.GetObject<SurfaceElevationLabel>(location.GetLabelId(), OpenMode.ForWrite);
                    // A label is reused only if it still belongs to the location's surface.
                    // Otherwise a new label is created on the correct surface, takes the old
                    // label's properties, replaces it in the location, and the old one is erased.
                    if (label.FeatureId == location.GetFeatureId())
                    {
                        newLabel = label;
                    }
                    else
                    {
                        ObjectId newId = SurfaceElevationLabel.Create(location.GetFeatureId(), location.GetPoint().ToLabelPoint());
                        newLabel = trx.GetObject<SurfaceElevationLabel>(newId, OpenMode.ForWrite);
                        newLabel.CopyFrom(label);
                        location.SetLabelId(newId);
                        // Erasing the old label needs write access. UpgradeOpen is called before
                        // Erase only when the label is not already open for write.
                        if (!label.IsWriteEnabled) label.UpgradeOpen();
                        label.Erase();
                        // The old label is not in a using block, so it is disposed here by hand
                        // after being erased.
                        label.Dispose();
                    }
                }
                Vector3d MMinPoint; double rotationInRadians;
                // Only the rotation from the placement is used; the zero vector asks for no extra
                // displacement. For example, a placement rotation of π/2 plus a Rotation setting
                // of 30 degrees gives 2π/3.
                location.GetPlacement(new Vector2d(0, 0), style_Orientation, out MMinPoint, out rotationInRadians);
                rotationInRadians += offset;
                // Disposes the label after the updates, whether it was newly created, replaced or
                // reused.
                using (newLabel)
                {
                    // When the labeling type is not Combined and an affix is set, the label goes
                    // on a child layer named from the chosen layer and the layout. Otherwise it
                    // uses the chosen layer directly.
                    newLabel.LayerId = pInfo.DrawingSettings.LabelingType != LabelingLayerType.Combined && layoutLayerNameAffix != LayoutLayerNameAffix.None ?
                        GetChildLayerId(dwg, idChooser(location.GetFeatureId()), location.GetLayoutName(), layoutLayerNameAffix) :
                        idChooser(location.GetFeatureId());
                    newLabel.StyleId = style;
                    newLabel.AnchorMarkerStyleId = markerStyle;
                    // The anchor is reset to the location point on every run, so the label follows
                    // a moved feature.
                    newLabel.Location = location.GetPoint().ToLabelPoint();
                    if (rotateWithAnchorMarker)
                    {
                        newLabel.AnchorMarkerRotationAngle = rotationInRadians;
                    }
                    else
                    {
                        newLabel.AnchorMarkerRotationAngle = 0;
                    }
                    // Adding a full turn gives the same direction. For example, -0.5 radians is
                    // stored as about 5.783.
                    newLabel.RotationAngle = (Math.PI * 2) + rotationInRadians;
                    // The base class then sets the properties shared by all label kinds.
                    base.ApplyCommonProperties(newLabel, pInfo, location);
                }
                // Progress advances once for each location handled.
                pInfo.IncrementProgress();
            }
        }
        #endregion --------------------------------
    }
}
