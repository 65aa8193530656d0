/*
 * Creates and updates Civil 3D one-point surface slope labels at the locations the processing
 * framework supplies. Style, layer, layout-layer affix and X/Y offset come from static formatting
 * definitions evaluated against the current label settings. Process is the entry point for the
 * required surface source and hands the work to CreateOnePointSlopeLabels. For each location, that
 * method creates a new label, reuses an existing label on the same surface, or replaces a label
 * whose surface changed by copying it to a new label and erasing the old one. GetExistingIds
 * gathers one-point slope labels from every surface in the drawing, and Erase deletes labels by
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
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
    /// Provides a way to label a surface slope by position on a surface as a point with a one-way slope label displayed.
    /// </summary>
    /// <seealso cref="LabelProvider"/>
    /// <seealso cref="IRequire{T}"/>
    /// <seealso cref="IAnchorTo{T}"/>
    /// <seealso cref="ISourceFrom{T}"/>
    internal class SurfaceSlopeOnePointProvider : LabelProvider,
        IRequire<SurfaceProvider>,
        IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>,
        IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>,
        IAnchorTo<HatchProvider>, ISourceFrom<HatchProvider>,
        IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>,
        IAnchorTo<AssemblyProvider>, ISourceFrom<AssemblyProvider>,
        IAnchorTo<BlockDataProvider>, ISourceFrom<BlockDataProvider>,
        IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
        IAnchorTo<LineProvider>, ISourceFrom<LineProvider>,
        IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>,
        IAnchorTo<CogoPointProvider>, ISourceFrom<CogoPointProvider>,
        IAnchorTo<SurveyPointProvider>, ISourceFrom<SurveyPointProvider>,
        IAnchorTo<SurveyFigureProvider>, ISourceFrom<SurveyFigureProvider>
    {
        #region --- FormattingDefinitions ---
        /// <summary>
        /// The first lambda lists the selectable styles from the surface slope label style
        /// collection. The second supplies the default slope label style id from the surface
        /// settings.
        /// </summary>
        private static readonly SelectionFormattingDefinition FP_LABELSTYLE = SelectionFormattingDefinition.Create(
            "Label Style",
            new LabelStyleTemplate(
                "LabelStyle",
                ls => ls.SurfaceLabelStyles.SlopeLabelStyles,
                s => s.GetSettings<SettingsSurface>().Styles.SurfaceSlopeLabelStyleId));

        /// <summary>
        /// A null result from this layer definition is not an error: CreateOnePointSlopeLabels then
        /// falls back to the surface object layer from the drawing settings.
        /// </summary>
        private static readonly SelectionFormattingDefinition FP_LAYER = SelectionFormattingDefinition.Create(
            "Layer",
            new LayerTemplate());

        /// <summary>
        /// Defaults to Prefix. Choosing None, or running with LabelingType.AllInOneLayer, skips the
        /// layout-specific layer and uses the plain layer.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> FP_LAYOUTLAYERNAMEAFFIX =
            EnumFormattingDefinition.Create<LayoutLayerNameAffix>(
                "Layout Layer Name Affix",
                LayoutLayerNameAffix.Prefix);

        /// <summary>
        /// Defaults to 0. Because the bounds are exclusive, every finite value except
        /// double.MinValue and double.MaxValue themselves is accepted. The offset only shifts the
        /// label location of newly created labels, not of reused ones.
        /// </summary>
        private static readonly NumberFormattingDefinition FP_OFFSETX = NumberFormattingDefinition.Create(
            "Left/Right Offset",
            "The horizontal distance from the survey figure to offset the label.",
            0.00,
            double.MinValue,
            double.MaxValue,
            Inclusivity.Exclusive);

        /// <summary>
        /// This offset becomes the Y component of the same offset vector. It is likewise applied
        /// only when a label is first created.
        /// </summary>
        private static readonly NumberFormattingDefinition FP_OFFSETY = NumberFormattingDefinition.Create(
            "Up/Down Offset",
            "The vertical distance from the survey figure to offset the label.",
            0.00,
            double.MinValue,
            double.MaxValue,
            Inclusivity.Exclusive);
        #endregion

        /// <inheritdoc cref="LabelProvider(IList{DataSourceProvider}, IList{DataSourceProvider}, IList{RequiredSourceProvider})"/>
        public SurfaceSlopeOnePointProvider(
            IList<DataSourceProvider> targetDataSourceProviders,
            IList<DataSourceProvider> sourceDataSourceProviders,
            IList<RequiredSourceProvider> requiredSourceProviders)
            : base(
                targetDataSourceProviders,
                sourceDataSourceProviders,
                requiredSourceProviders)
        {
        }

        /// <inheritdoc />
        public override string Name => LabelResources.TELBEZO_CIM_LabelGenie_Classes_Providers_Labels_SurfaceSlopeOnePointProvider_Name;

        /// <inheritdoc />
        public override bool HasStyleRule => true;

        /// <inheritdoc />
        public override DataContentsType DataContentsType => DataContentsType.OverriddenText;

        /// <inheritdoc />
        internal override IEnumerable<string> StyleRuleExportKeys
        {
            get
            {
                // Only the label style is exported as a style rule; layer, affix and offsets are
                // not part of it.
                yield return FP_LABELSTYLE.ExportKey;
            }
        }

        /// <inheritdoc cref="LabelProvider.IsReverseOrderExportSupported" />
        internal override IEnumerable<string> IsReverseOrderExportSupported(Database database, LabelSettings labelSettings)
        {
            // The result depends only on how the label style definition resolves the settings
            // against the database.
            return GetObjectIdsFromNamesOrAll(database, FP_LABELSTYLE, labelSettings);
        }

        /// <inheritdoc />
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings labelSettings)
        {
            // All five definitions yielded here are evaluated in CreateOnePointSlopeLabels.
            yield return FP_LABELSTYLE;
            yield return FP_LAYER;
            yield return FP_LAYOUTLAYERNAMEAFFIX;
            yield return FP_OFFSETX;
            yield return FP_OFFSETY;
        }

        /// <inheritdoc cref="LabelProvider.AnchorPoints" />
        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

        /// <inheritdoc cref="LabelProvider.Erase" />
        public override void Erase(Database database, Transaction transaction, IEnumerable<ObjectId> objectIds)
        {
            // Each id is opened for write within the caller's transaction, so the erase takes
            // effect only if that transaction commits.
            foreach (var objectId in objectIds)
            {
                using var entity = transaction.GetObject(objectId, OpenMode.ForWrite);
                entity.Erase();
            }
        }

        /// <inheritdoc cref="LabelProvider.GetExistingIds" />
        protected override List<ObjectId> GetExistingIds(
            Database database,
            Transaction transaction,
            ProcessingInfo processingInfo,
            LocationsInfo locationsInfo)
        {
            // Labels are gathered across all surfaces in the drawing, not only the surfaces being
            // processed in this run.
            using var document = Autodesk.Civil.ApplicationServices.CivilDocument.GetCivilDocument(database);
            return document.GetSurfaceIds()
                .Cast<ObjectId>()
                .SelectMany(id => SurfaceSlopeLabel.GetAvailableSurfaceSlopeLabelIds(id).Cast<ObjectId>())
                .Where(id =>
                {
                    // Each label is opened read-only just for the type test and disposed
                    // afterwards. The filter keeps this provider from claiming other kinds of
                    // slope labels as its own.
                    using var label = transaction.GetACadObject<SurfaceSlopeLabel>(id, OpenMode.ForRead);
                    return label.SlopeLabelType == SurfaceSlopeLabelType.OnePoint;
                })
                .ToList();
        }

        /// <summary>
        /// Create a label by position on a surface as a point with a one-way slope label.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="processingInfo">The processing information.</param>
        /// <param name="locationsInfo">Location information including the computed point, angle and distance tuples.</param>
        private void CreateOnePointSlopeLabels(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
        {
            var labelSettings = processingInfo.LabelSettings;
            // Z is fixed at 0, so the offset moves the label only in plan. For example, offsets 2
            // and -1 shift a new label's location by +2 in X and -1 in Y.
            var offset = new Vector3d(FP_OFFSETX.EvaluateValue(labelSettings), FP_OFFSETY.EvaluateValue(labelSettings), 0.0);
            var styleId = FP_LABELSTYLE.EvaluateValue(database, labelSettings);
            var layerId = FP_LAYER.EvaluateValue(database, labelSettings);
            var enumLayoutLayerNameAffix = FP_LAYOUTLAYERNAMEAFFIX.EvaluateValue(labelSettings);
            Func<ObjectId, ObjectId> layer;
            // With no explicit layer, the layer is looked up per parent surface from the object
            // layer settings. Otherwise, a constant function returns the chosen layer and ignores
            // the surface id.
            if (layerId.IsNull)
            {
                layer = GetObjectLayerId(database, SettingsObjectLayerType.Surface, processingInfo.GetSaveableSettingName());
            }
            else
            {
                layer = _ => layerId;
            }
            foreach (var location in locationsInfo.GetLocations())
            {
                SurfaceSlopeLabel label;
                // There are three cases: no existing label (create one), an existing label on the
                // same surface (reuse it), or an existing label on a different surface (replace
                // it).
                if (location.UpdateExistingLabelId.IsNull)
                {
                    var labelId = SurfaceSlopeLabel.Create(location.ParentId, location.Position.ToPoint3d());
                    label = transaction.GetACadObject<SurfaceSlopeLabel>(labelId, OpenMode.ForWrite);
                    label.LabelLocation += offset;
                    // The new id is stored on the location so later processing can track the
                    // created label.
                    location.StoreObjectId(labelId);
                }
                else
                {
                    var existingLabel = transaction.GetACadObject<SurfaceSlopeLabel>(location.UpdateExistingLabelId, OpenMode.ForWrite);
                    // Reusing a label on the same surface keeps any location the user dragged it
                    // to, since the offset is not applied again.
                    if (existingLabel.FeatureId == location.ParentId)
                    {
                        label = existingLabel;
                    }
                    else
                    {
                        // A slope label is created on a specific surface, so a changed parent
                        // surface needs a new label. CopyFrom carries the old label's properties
                        // over before the old label is erased.
                        var labelId = SurfaceSlopeLabel.Create(location.ParentId, location.Position.ToPoint3d());
                        var replacementLabel = transaction.GetACadObject<SurfaceSlopeLabel>(labelId, OpenMode.ForWrite);
                        replacementLabel.CopyFrom(existingLabel);
                        location.StoreObjectId(labelId);
                        label = replacementLabel;
                        // The existing label was opened for write above, so this check only
                        // upgrades the open when it is not already write-enabled.
                        if (!existingLabel.IsWriteEnabled)
                        {
                            existingLabel.UpgradeOpen();
                        }
                        existingLabel.Erase();
                        // The old label is disposed explicitly here because the using block below
                        // only disposes the label that was chosen.
                        existingLabel.Dispose();
                    }
                }

                // The using block disposes whichever label the branches above selected, whether
                // new, reused or replacement.
                using (label)
                {
                    // The anchor position is reset in all three cases, so a reused label follows
                    // the current location.
                    label.Location = location.Position.ToPoint3d();
                    // The layout-specific layer is used only when labeling is split by layout and
                    // an affix is chosen; otherwise the base layer is assigned directly.
                    if (processingInfo.DrawingSettings.LabelingType != LabelingType.AllInOneLayer &&
                        enumLayoutLayerNameAffix != LayoutLayerNameAffix.None)
                    {
                        label.LayerId = GetLayoutSpecificLayerId(
                            database,
                            layer(location.ParentId),
                            location.GetTargetLocationName(),
                            enumLayoutLayerNameAffix);
                    }
                    else
                    {
                        label.LayerId = layer(location.ParentId);
                    }
                    // Style and text override are applied on every run, so they overwrite any
                    // values copied by CopyFrom.
                    label.StyleId = styleId;
                    SetOverride(label, processingInfo, location);
                }

                // Progress advances once per location, whichever branch handled it.
                processingInfo.IncrementCompleted();
            }
        }

        #region --- IRequire<SurfaceProvider> ---
        /// <inheritdoc cref="IRequire{T}.Process"/>
        public void Process(
            Database database,
            Transaction transaction,
            ProcessingInfo processingInfo,
            LocationsInfo locationsInfo)
        {
            // All processing for the required surface source goes through this single call.
            CreateOnePointSlopeLabels(database, transaction, processingInfo, locationsInfo);
        }
        #endregion
    }
}
