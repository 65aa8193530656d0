/*
 * Creates, updates, finds and erases Civil 3D station offset labels, each placed at a location and
 * tied to that location's required object. The LabelProvider base calls in: FormattingDefinitions
 * lists the settings, GetLabelIds gathers existing labels from every alignment, and CreateLabels
 * walks each location. For each location it reuses the recorded label if that label still refers
 * to the same object, or rebuilds it on the new object. It then applies layer, position, styles,
 * rotation and text overrides parsed from the settings. The definitions are static, so every
 * instance shares them.
 */
namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.Civil;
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
    using TELBEZO.CIM.LabelGenie.Enums;
    using TELBEZO.CIM.LabelGenie.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// AlignmentProvider is the only type in IRequire; every other provider appears only in
    /// IAnchorTo and ISourceFrom pairs.
    /// </summary>
    internal class StationOffsetProvider :
        LabelProvider,
        IRequire<AlignmentProvider>,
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
        public StationOffsetProvider(IList<DataSourceProvider> anchorProviders, IList<DataSourceProvider> dataSourceProviders, IList<RequiredSourceProvider> requiredProviders) :
            base(anchorProviders, dataSourceProviders, requiredProviders)
        { }

        public override string Name => "Alignment: Station Offset";

        public override bool SupportsXref => true;

        /// <summary>
        /// These are the seven definitions that CreateOffsetLabels parses, and StyleDef also feeds
        /// the data contents below.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
        {
            yield return StyleDef;
            yield return MarkerStyleDef;
            yield return LayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return RotationDef;
            yield return HorizOffsetDef;
            yield return VertOffsetDef;
        }

        /// <summary>
        /// Only the style is reported because GetDataContentsNames reads its text component names
        /// from the selected style.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            yield return StyleDef.SerializedName;
        }

        internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
        {
            return GetTextComponentNames(db, StyleDef, labelSettings);
        }

        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

        public override DataContentsType DataContentsType => DataContentsType.OverriddenText;

        /// <summary>
        /// Each id is opened for write and erased within the caller's transaction, so an aborted
        /// transaction restores the labels.
        /// </summary>
        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
        {
            foreach (var id in toDelete)
            {
                using (var label = trans.Get<StationOffsetLabel>(id, OpenMode.ForWrite))
                {
                    label.Erase();
                }
            }
        }

        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var foundIds = new List<ObjectId>();
            // Comparing the runtime class of each id keeps only station offset labels from the
            // alignment's label list without opening any of them.
            var desiredRXClass = RXObject.GetClass(typeof(StationOffsetLabel));

            // Only labels listed by an alignment in this drawing are found; processInfo and
            // locations do not narrow the search.
            using (var civilDoc = CivilDocument.GetCivilDocument(db))
                foreach (var alignmentId in civilDoc.GetAlignmentIds())
                    using (var align = trans.Get<Alignment>(alignmentId))
                        foundIds.AddRange(align.GetAlignmentLabelIds().Cast<ObjectId>().Where(i => desiredRXClass.Equals(i.ObjectClass)));

            return foundIds;
        }

        private void CreateOffsetLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var settings = processInfo.LabelSettings;

            var styleId = StyleDef.Parse(db, settings);
            var markerStyleId = MarkerStyleDef.Parse(db, settings);

            var layerId = LayerDef.Parse(db, settings);
            var prefNewLayoutsLayerAffix = UniqueLayoutLayerNamingAffix.Parse(settings);

            // An explicit layer setting is used for every label; when it is null, the layer comes
            // per required object from the Alignment object layer setting, resolved through the
            // required provider.
            Func<ObjectId /*requiredId*/, ObjectId> getLayer;
            if (layerId.IsNull)
            {
                getLayer = GetObjectLayerSetting(db, SettingsObjectLayerType.Alignment, processInfo.RequiredProvider);
            }
            else
            {
                getLayer = _ => layerId;
            }

            var horizOffset = HorizOffsetDef.Parse(settings);
            var vertOffset = VertOffsetDef.Parse(settings);
            // Rotation is limited to the open range of -360 to 360 degrees before conversion to
            // radians.
            var orientation = RotationDef.Parse(settings).ToRadians();

            foreach (var location in locations.AllLocations)
            {
                StationOffsetLabel label;

                if (location.LabelId.IsNull)
                {
                    // A new label is created at the point, and ResetLocation puts its text in the
                    // default place. The offset is then added from there, so X 2 and Y -1 move the
                    // text 2 units right and 1 unit down of that default.
                    location.LabelId = StationOffsetLabel.Create(location.RequiredId, styleId, markerStyleId, location.Point.ToPoint2d());
                    label = trans.Get<StationOffsetLabel>(location.LabelId, OpenMode.ForWrite);
                    label.ResetLocation();

                    label.LabelLocation += new Vector3d(horizOffset, vertOffset, 0);
                }
                else
                {
                    var originalLabel = trans.Get<StationOffsetLabel>(location.LabelId, OpenMode.ForWrite);

                    // A recorded label is reused only while it is still attached to this
                    // location's required object. Otherwise a new label is created on that object,
                    // given the old label's properties and written back to location.LabelId, and
                    // the old label is erased.
                    if (originalLabel.FeatureId == location.RequiredId)
                    {
                        label = originalLabel;
                    }
                    else
                    {
                        // Create a copy and erase
                        var id = StationOffsetLabel.Create(location.RequiredId, styleId, markerStyleId, location.Point.ToPoint2d());
                        location.LabelId = id;

                        label = trans.Get<StationOffsetLabel>(id, OpenMode.ForWrite);

                        label.CopyFrom(originalLabel);

                        // Erase needs write access. The old label is disposed here because the
                        // using block below covers only the new label.
                        if (!originalLabel.IsWriteEnabled)
                            originalLabel.UpgradeOpen();
                        originalLabel.Erase();
                        originalLabel.Dispose();
                    }
                }

                // The using block disposes the label whether it was created, rebuilt or reused.
                using (label)
                {
                    // Outside model space labeling, a layer per layout is derived from the base
                    // layer and layout name, unless the affix setting is All.
                    if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && prefNewLayoutsLayerAffix != LayoutLayerNameAffix.All)
                    {
                        label.LayerId = GetUniqueLayoutLayer(db, getLayer(location.RequiredId), location.LayoutName, prefNewLayoutsLayerAffix);
                    }
                    else
                    {
                        label.LayerId = getLayer(location.RequiredId);
                    }

                    // Location is set on reused labels too, so a moved location moves an existing
                    // label's anchor.
                    label.Location = location.Point.ToPoint2d();

                    label.StyleId = styleId;
                    label.AnchorMarkerStyleId = markerStyleId;

                    // Adding a full turn leaves the direction unchanged but makes negative input
                    // positive. For example, -90 degrees gives -π/2 + 2π = 3π/2, and 90 degrees
                    // gives 5π/2, which points the same way as π/2.
                    label.RotationAngle = orientation + Math.PI * 2;

                    SetTextComponentOverrides(label, processInfo, location);
                }

                // Progress is reported once per location, after the label has been disposed.
                processInfo.OnLabelUpdated();
            }
        }

        /// <summary>
        /// This is the public entry point, and it delegates directly to CreateOffsetLabels.
        /// </summary>
        public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            CreateOffsetLabels(db, trans, processInfo, locations);
        }

        /// <summary>
        /// Offered styles come from the station offset label style collection, and the default
        /// comes from the alignment style settings.
        /// </summary>
        private static readonly SelectionFormattingDefinition StyleDef = SelectionFormattingDefinition.Create("Style", new LabelStyleTemplate("Station offset", s => s.AlignmentLabelStyles.StationOffsetLabelStyles, s => s.GetSettings<SettingsAlignment>().StyleSettings.StationOffsetLabelStyleId));
        /// <summary>
        /// The default marker style is read from the alignment style settings.
        /// </summary>
        private static readonly SelectionFormattingDefinition MarkerStyleDef = SelectionFormattingDefinition.Create("Marker Style", new MarkerStyleTemplate(s => s.GetSettings<SettingsAlignment>().StyleSettings.MarkerStyle));
        private static readonly SelectionFormattingDefinition LayerDef = SelectionFormattingDefinition.Create("Layer", new LayerTemplate());
        /// <summary>
        /// The default is Prefix, which sends non-model-space labeling through
        /// GetUniqueLayoutLayer.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix = EnumFormattingDefinition.Create("Unique Layout Layers", LayoutLayerNameAffix.Prefix);
        private static readonly NumberFormattingDefinition RotationDef = NumberFormattingDefinition.Create("Rotation", 0, -360, 360, Inclusivity.Exclusive);
        /// <summary>
        /// Offsets default to 0 and are bounded only by the double range; they are added to the
        /// reset text position of new labels only.
        /// </summary>
        private static readonly NumberFormattingDefinition HorizOffsetDef = NumberFormattingDefinition.Create("X Offset", "Horizontal Offset", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);
        private static readonly NumberFormattingDefinition VertOffsetDef = NumberFormattingDefinition.Create("Y Offset", "Vertical Offset", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);
    }
}
