/*
 * Places Civil 3D surface contour labels, one label group for each linear location a run supplies.
 * The static definitions hold the three contour label styles, a layer, a layout layer affix, a
 * rotation, a grid perimeter start and two strike lengths, and Generatable hands them out as the
 * provider's settings. Process reads the styles, layer and affix from the label settings once and
 * then goes through every segment location. For each one it erases that location's previous group,
 * creates a new group on a short cut line, and sets the new group's styles and layer.
 * GetExistingLabelIds finds every contour label group in model space, and Erase deletes groups by
 * id.
 */
namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.Civil.DatabaseServices;
    using ACadHelpers.Bundles;
    using Base;
    using Core;
    using Core.FormattingDefinitions;
    using Core.FormattingDefinitions.SelectionTemplates;
    using DataSources;
    using Enums;
    using Extensions;
    using Properties;
    using Settings;
    using States;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Civil.DatabaseServices.Styles;
    using Autodesk.Civil.Settings;

    internal class SurfaceContourLabelProvider
        : LabelProvider,
          IAnchorTo<SurfaceContourDataProvider>,
          ISourceFrom<SurfaceContourDataProvider>,
          IRequire<SurfaceProvider>
    {
        /// <summary>
        /// The three style definitions share the "Contour Label Styles" template and its lookup.
        /// They differ only in which SettingsSurface contour labeling style id (major, minor or
        /// user-defined) supplies the default.
        /// </summary>
        private static readonly SelectionFormattingDefinition MajorContourSFD =
            SelectionFormattingDefinition.Create(
                "Contour Label Style (Major)", // FID: 14852
                new LabelStyleTemplate(
                    "Contour Label Styles", // FID: 14878
                    x => x.SurfaceLabelStyles.ContourLabelStyles,
                    y => y.GetSettings<SettingsSurface>().ContourLabeling.SurfaceContourLabelStyleIdMajor));

        private static readonly SelectionFormattingDefinition MinorContourSFD =
            SelectionFormattingDefinition.Create(
                "Contour Label Style (Minor)", // FID: 14908
                new LabelStyleTemplate(
                    "Contour Label Styles", // FID: 14878
                    x => x.SurfaceLabelStyles.ContourLabelStyles,
                    y => y.GetSettings<SettingsSurface>().ContourLabeling.SurfaceContourLabelStyleIdMinor));

        private static readonly SelectionFormattingDefinition UserDefinedContourSFD =
            SelectionFormattingDefinition.Create(
                "Contour Label Style (User-defined)", // FID: 14934
                new LabelStyleTemplate(
                    "Contour Label Styles", // FID: 14878
                    x => x.SurfaceLabelStyles.ContourLabelStyles,
                    y => y.GetSettings<SettingsSurface>().ContourLabeling.SurfaceContourLabelStyleIdUserDefined));

        /// <summary>
        /// Process treats a null layer from this definition as "no layer chosen" and then falls
        /// back to the surface contour label layer from the drawing settings.
        /// </summary>
        private static readonly SelectionFormattingDefinition SurfaceLayerSFD =
            SelectionFormattingDefinition.Create(
                "Layer", // FID: 11294
                new LayerTemplate());

        public static readonly EnumFormattingDefinition<GridStartLocation> GridPerimeterStartEFD =
            EnumFormattingDefinition.Create<GridStartLocation>(
                "Grid Perimeter Start", // FID: 14958
                GridStartLocation.Centroid);

        /// <summary>
        /// Defaults to 0 and is limited to -360 through 360 exclusive, so the bounds themselves are
        /// not allowed.
        /// </summary>
        public static readonly NumberFormattingDefinition MinimumRotationNFD =
            NumberFormattingDefinition.Create(
                "Minimum Rotation", // FID: 14992
                0d,
                -360d,
                360d,
                Inclusivity.Exclusive);

        /// <summary>
        /// Both strike length definitions default to 0 and accept the whole double range except its
        /// exclusive ends.
        /// </summary>
        public static readonly NumberFormattingDefinition MinimumStrikeLengthNFD =
            NumberFormattingDefinition.Create(
                "Minimum Strike Length", // FID: 13030
                0d,
                double.MinValue,
                double.MaxValue,
                Inclusivity.Exclusive);

        public static readonly NumberFormattingDefinition MaximumStrikeLengthNFD =
            NumberFormattingDefinition.Create(
                "Maximum Strike Length", // FID: 13088
                0d,
                double.MinValue,
                double.MaxValue,
                Inclusivity.Exclusive);

        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayoutLayerNameAffixEFD =
            EnumFormattingDefinition.Create<LayoutLayerNameAffix>(
                "Layout Layer Name Affix", // FID: 8166
                LayoutLayerNameAffix.Prefix);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SurfaceContourLabelProvider(
            IList<DataSourceProvider> targets,
            IList<DataSourceProvider> sources,
            IList<RequiredSourceProvider> requirements)
            : base(targets, sources, requirements) { }

        public override string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return "3DSurfaceContourLabelProvider.cs"; }
        }

        public override bool Used
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // This property returns false for every instance.
                return false;
            }
        }

        /// <inheritdoc/>
        public override DataContentsType FamilyContents
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return DataContentsType.None; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <inheritdoc/>
        public override IEnumerable<FormattingDefinition> Generatable(LabelSettings selectableTypeSettings)
        {
            yield return MajorContourSFD;
            yield return MinorContourSFD;
            yield return UserDefinedContourSFD;
            yield return SurfaceLayerSFD;
            yield return LayoutLayerNameAffixEFD;
            yield return MinimumRotationNFD;
            yield return GridPerimeterStartEFD;
            yield return MinimumStrikeLengthNFD;
            yield return MaximumStrikeLengthNFD;
        }

        public override AnchorPoint AnchorPoints
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return AnchorPoint.Vertices; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <inheritdoc/>
        public override void Erase(
            Database database,
            Transaction transaction,
            IEnumerable<ObjectId> existingLabelIds)
        {
            foreach (ObjectId id in existingLabelIds)
            {
                using (DBObject dbObject = transaction.GetObject(id, OpenMode.ForWrite))
                {
                    dbObject.Erase();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <inheritdoc/>
        protected override List<ObjectId> GetExistingLabelIds(
            Database database,
            Transaction transaction,
            ProcessingInfo processingInfo,
            LocationsInfo locationsInfo)
        {
            using (ModelSpaceBundle modelSpaceBundle = transaction.GetModelSpaceBundle(database, OpenMode.ForRead, OpenMode.ForRead))
            {
                RXClass rxClass = RXObject.GetClass(typeof(SurfaceContourLabelGroup));
                // ToList runs the query while the model space bundle is still open. A deferred
                // Where would be enumerated only after the using block had disposed it.
                return modelSpaceBundle.ModelSpace
                    .Cast<ObjectId>()
                    .Where(id => id.ObjectClass.IsDerivedFrom(rxClass))
                    .ToList();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override IEnumerable<string> ScriptLines()
        {
            return new string[0];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override IEnumerable<string> ScriptCommandLines(Database database, LabelSettings labelSettings)
        {
            // Returns a single command line, whatever database and settings are passed in.
            return new[] {"LABELGENIE-CURVE"};
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <inheritdoc/>
        public void Process(
            Database database,
            Transaction transaction,
            ProcessingInfo processingInfo,
            LocationsInfo locationsInfo)
        {
            LabelSettings labelSettings = processingInfo.LabelSettings;
            ObjectId majorContourLabelStyleId = MajorContourSFD.GetValue(database, labelSettings);
            ObjectId minorContourLabelStyleId = MinorContourSFD.GetValue(database, labelSettings);
            ObjectId userDefinedContourLabelStyleId = UserDefinedContourSFD.GetValue(database, labelSettings);

            ObjectId layer = SurfaceLayerSFD.GetValue(database, labelSettings);
            LayoutLayerNameAffix layoutLayerNameAffix = LayoutLayerNameAffixEFD.GetValue(labelSettings);
            // Maps a surface id to a layer id. It is built once here so that each location only
            // has to call it.
            Func<ObjectId, ObjectId> layerRetriever;
            if (layer.IsNull)
            {
                layerRetriever = LabelProvider.In3dGetLayer(
                    database,
                    SettingsObjectLayerType.SurfaceContourLabel,
                    processingInfo.LayerTransaction);
            }
            else
            {
                // An explicitly chosen layer is used for every surface, and the surface id passed
                // in is ignored.
                layerRetriever = x => layer;
            }

            // Loop this way because the next location could be outside of the segments that surround it and we still
            // want to mark it as processed
            foreach (LinearLocation location in locationsInfo.Segments)
            {
                // Adds a quarter turn so the cut line crosses the segment instead of running along
                // it. For example, a rotation of 0 gives π/2 and a unit vector of (0, 1). The cut
                // line then runs from Location + (0, 1) to Location − (0, 1), two drawing units
                // long and centred on the location.
                double rotation = location.Rotation + (Math.PI / 2);
                Vector2d horizontalRotation = Vector2d.XAxis.RotateBy(rotation);
                // AsFlatPoint2D drops the location's Z value, so the cut line is defined in plan.
                Point2dCollection cutLine = new Point2dCollection
                {
                    location.Location.AsFlatPoint2D() + horizontalRotation,
                    location.Location.AsFlatPoint2D() - horizontalRotation
                };

                // Delete previous
                if (!location.ExistingId.IsNull)
                {
                    // Erasing before creating the new group keeps one group per location when a
                    // run is repeated.
                    using (DBObject existingEntity = transaction.GetObject(location.ExistingId, OpenMode.ForWrite))
                    {
                        existingEntity.Erase();
                    }
                }

                // The group is reopened right after this through location.ExistingId, so the code
                // relies on SetObjectId having stored the new group's id there.
                location.SetObjectId(SurfaceContourLabelGroup.Create(location.Surface, cutLine));

                using (SurfaceContourLabelGroup surfaceContourLabelGroup =
                    transaction.GetObject<SurfaceContourLabelGroup>(location.ExistingId, OpenMode.ForWrite))
                {
                    // These three ids come from the settings read before the loop, so every group
                    // in this run gets the same styles.
                    surfaceContourLabelGroup.MajorContourLabelStyleId = majorContourLabelStyleId;
                    surfaceContourLabelGroup.MinorContourLabelStyleId = minorContourLabelStyleId;
                    surfaceContourLabelGroup.UserContourLabelStyleId = userDefinedContourLabelStyleId;

                    // A layout-specific layer is used only when the labeling type is not All and
                    // an affix is chosen. In all other cases the base layer is used unchanged.
                    if (processingInfo.DrawingSettings.LabelingType != LabelingType.All
                        && layoutLayerNameAffix != LayoutLayerNameAffix.None)
                    {
                        // The base layer for this surface, the location's layout tab name and the
                        // affix are combined into one layer for that layout.
                        surfaceContourLabelGroup.LayerId = LabelProvider.In3dLayoutGetLayer(
                            database,
                            layerRetriever(location.Surface),
                            location.LayoutTabName,
                            layoutLayerNameAffix);
                    }
                    else
                    {
                        surfaceContourLabelGroup.LayerId = layerRetriever(location.Surface);
                    }
                }
                // This counts the segment even when its location has no group of its own, which
                // the loop comment above relies on.
                processingInfo.IncrementProcessedCount();
            }
        }
    }
}
