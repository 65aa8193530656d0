/*
 * Creates Civil 3D surface contour label groups and replaces any earlier ones, one per location
 * segment. FormattingDefinitions exposes a fixed set of static settings definitions. CreateLabels
 * parses the three style definitions, the layer and the layout-affix definition once, then walks
 * every segment. For each one it erases the segment's previous group, builds a short two-point
 * axis through the segment point, creates a new group on the segment's surface, and assigns its
 * styles and layer. GetLabelIds and DeleteLabels find and erase existing contour label groups in
 * model space, and the data contents are a single fixed name.
 */
#nullable enable
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using AcDbEntity = Autodesk.AutoCAD.DatabaseServices.Entity;
using AcDbDocument = Autodesk.AutoCAD.ApplicationServices.Document;
namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <inheritdoc cref="IAnchorTo{T}"/>
    /// <inheritdoc cref="ISourceFrom{T}"/>
    /// <inheritdoc cref="IRequire{T}"/>
    internal class SurfaceContourLabelProvider : LabelProvider, IAnchorTo<SurfaceContourDataProvider>, ISourceFrom<SurfaceContourDataProvider>, IRequire<SurfaceProvider>
    {
        #region Properties

        /// <inheritdoc/>
        public override string Name => $"Surface: Contour Labels";

        /// <inheritdoc/>
        public override bool SupportsXref => false;

        /// <inheritdoc/>
        public override DataContentsType DataContentsType => DataContentsType.None;

        #endregion

        #region Constructor

        /// <inheritdoc cref="LabelProvider(IList{DataSourceProvider},IList{DataSourceProvider},IList{RequiredSourceProvider})"/>     
        public SurfaceContourLabelProvider(IList<DataSourceProvider> anchorProviders, IList<DataSourceProvider> dataSourceProviders, IList<RequiredSourceProvider> requiredProviders)
            : base(anchorProviders, dataSourceProviders, requiredProviders)
        {
        }

        #endregion

        #region Required Values

        /// <inheritdoc/>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
        {
            // The settings argument is not read, so these nine definitions come back in this order
            // on every call; they are the same static instances that CreateLabels parses.
            yield return MajorStyleDef;
            yield return MinorStyleDef;
            yield return UserStyleDef;
            yield return LayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return RotationDef;
            yield return UseCentroidDef;
            yield return HorizOffsetDef;
            yield return VertOffsetDef;
        }
        /// <summary>
        /// The three style definitions differ only in display name and in which default id they
        /// read from the surface contour-labeling settings. Each one draws its choices from the
        /// document's contour label style collection.
        /// </summary>
        private static readonly SelectionFormattingDefinition MajorStyleDef = SelectionFormattingDefinition.Create(
            "Major Style",
            new LabelStyleTemplate("Contour label", s => s.SurfaceLabelStyles.ContourLabelStyles, s => s.GetSettings<SettingsSurface>().ContourLabeling.SurfaceContourLabelStyleIdMajor)
        );
        private static readonly SelectionFormattingDefinition MinorStyleDef = SelectionFormattingDefinition.Create(
            "Minor Style",
            new LabelStyleTemplate("Contour label", s => s.SurfaceLabelStyles.ContourLabelStyles, s => s.GetSettings<SettingsSurface>().ContourLabeling.SurfaceContourLabelStyleIdMinor)
        );
        private static readonly SelectionFormattingDefinition UserStyleDef = SelectionFormattingDefinition.Create(
            "User Style",
            new LabelStyleTemplate("Contour label", s => s.SurfaceLabelStyles.ContourLabelStyles, s => s.GetSettings<SettingsSurface>().ContourLabeling.SurfaceContourLabelStyleIdUserDefined)
        );
        private static readonly SelectionFormattingDefinition LayerDef = SelectionFormattingDefinition.Create(
            "Layer",
            new LayerTemplate()
        );
        /// <summary>
        /// Defaults to Prefix; CreateLabels treats the value All as the case that keeps the base
        /// layer unchanged.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix = EnumFormattingDefinition.Create("Unique Layout Layers", LayoutLayerNameAffix.Prefix);

        /// <inheritdoc/>
        public override AnchorPoint AnchorPoints => AnchorPoint.Vertices;

        /// <inheritdoc/>
        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
        {
            // Each id is opened for write and erased inside the caller's transaction, so nothing
            // is removed until that transaction commits.
            foreach (var id in toDelete)
            {
                using var label = trans.GetObject(id, OpenMode.ForWrite);
                label.Erase();
            }
        }

        /// <inheritdoc/>
        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            // Checks each model-space id by its runtime class without opening the entity, keeping
            // SurfaceContourLabelGroup and derived classes. processInfo and locations are not
            // consulted, so the groups of every surface in model space are returned.
            using var space = trans.GetModelSpaceBundle(db, OpenMode.ForRead);
            var type = RXObject.GetClass(typeof(SurfaceContourLabelGroup));
            return [.. space.ModelSpace.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(type))];
        }

        /// <inheritdoc/>
        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            // Contour labels depend on no other data contents.
            return new string[] { };
        }

        /// <inheritdoc/>
        internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
        {
            // A single fixed data-contents name, whatever the drawing or settings.
            return ["|Default|"];
        }

        /// <summary>
        /// Rotation defaults to 0, with bounds of -360 and 360 marked Exclusive.
        /// </summary>
        public static readonly NumberFormattingDefinition RotationDef = NumberFormattingDefinition.Create(
            "Grid Rotation",
            0,
            -360,
            360,
            Inclusivity.Exclusive
        );
        public static readonly EnumFormattingDefinition<GridStartLocation> UseCentroidDef = EnumFormattingDefinition.Create(
            "Grid Base Point",
            GridStartLocation.Centroid
        );
        /// <summary>
        /// The offsets default to 0 and span the whole double range.
        /// </summary>
        public static readonly NumberFormattingDefinition HorizOffsetDef = NumberFormattingDefinition.Create(
            "Horizontal Offset",
            0,
            double.MinValue,
            double.MaxValue,
            Inclusivity.Exclusive
        );
        public static readonly NumberFormattingDefinition VertOffsetDef = NumberFormattingDefinition.Create(
            "Vertical Offset",
            0,
            double.MinValue,
            double.MaxValue,
            Inclusivity.Exclusive
        );

        /// <inheritdoc/>
        public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            // The styles, layer and affix are resolved once before the loop, so every segment in
            // this run gets the same values.
            var settings = processInfo.LabelSettings;
            var majorStyleId = MajorStyleDef.Parse(db, settings);
            var minorStyleId = MinorStyleDef.Parse(db, settings);
            var userStyleId = UserStyleDef.Parse(db, settings);
            var layer = LayerDef.Parse(db, settings);
            var uniqueLayerConvention = UniqueLayoutLayerNamingAffix.Parse(settings);

            // A null layer means no explicit layer was chosen, so the layer is looked up for each
            // surface from the Surface object-layer setting. Otherwise every group gets the chosen
            // layer.
            Func<ObjectId, ObjectId> getLayer = layer.IsNull ? GetObjectLayerSetting(db, SettingsObjectLayerType.Surface, processInfo.RequiredProvider)
                : _ => layer;

            foreach (var segment in locations.Segments)
            {
                // Example: a segment rotation of 0 becomes π/2, so dir is (0,1). A point at (10,5)
                // then gives an axis from (10,6) to (10,4), two units long and centred on the
                // point.
                var rotation = segment.Rotation + (Math.PI / 2); // 0 defaults to 90 degrees (up) for grid
                var dir = Vector2d.XAxis.RotateBy(rotation);
                var axis = new Point2dCollection()
                {
                    {segment.Point.ToPoint2d()+dir},
                    {segment.Point.ToPoint2d()-dir},
                };

                // The group already linked to this segment is erased before the new one is
                // created, so repeated runs do not stack duplicate groups.
                if (!segment.LabelId.IsNull)
                {
                    using var oldGrid = trans.GetObject(segment.LabelId, OpenMode.ForWrite);
                    oldGrid.Erase();
                }
                // The group is created on the segment's required surface, and its new id is
                // written back to the segment so the next run can find and erase it.
                segment.LabelId = SurfaceContourLabelGroup.Create(segment.RequiredId, axis);

                // The new group must be reopened for write before its styles and layer can be set.
                using var newGrid = trans.Get<SurfaceContourLabelGroup>(segment.LabelId, OpenMode.ForWrite);
                newGrid.MajorContourLabelStyleId = majorStyleId;
                newGrid.MinorContourLabelStyleId = minorStyleId;
                newGrid.UserContourLabelStyleId = userStyleId;

                // Per-layout layer names are used only when labeling is not model-space only
                // and an affix is chosen; otherwise the base layer is applied directly.
                if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && uniqueLayerConvention != LayoutLayerNameAffix.All)
                {
                    // The layer name is derived from the resolved base layer, the segment's layout
                    // name and the chosen affix convention.
                    newGrid.LayerId = GetUniqueLayoutLayer(db, getLayer(segment.RequiredId), segment.LayoutName, uniqueLayerConvention);
                }
                else
                {
                    newGrid.LayerId = getLayer(segment.RequiredId);
                }
                // Progress is reported once for each group created.
                processInfo.OnLabelUpdated();
            }
        }

        #endregion
    }
}
