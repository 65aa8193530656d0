/*
 * Creates or updates Civil 3D note labels at a set of locations, applying settings for style,
 * marker style, layer, rotation, orientation and offset. The static formatting definitions are
 * listed by FormattingDefinitions and parsed once per run in CreateGeneralNotes, which
 * CreateLabels calls. Each location either reuses its stored label id or gets a new note, which is
 * then styled, placed on a layer, rotated, moved and given its text overrides. When labeling
 * outside model space, notes can go on per-layout layers, and layers no longer used are cleaned
 * up. GetLabelIds and DeleteLabels find and erase existing note labels.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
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

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    internal class GeneralNoteProvider : LabelProvider,
        IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>,
        IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
        IAnchorTo<AssemblyProvider>, ISourceFrom<AssemblyProvider>,
        IAnchorTo<BlockDataProvider>, ISourceFrom<BlockDataProvider>,
        IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>,
        IAnchorTo<HatchProvider>, ISourceFrom<HatchProvider>,
        IAnchorTo<LineProvider>, ISourceFrom<LineProvider>,
        IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>,
        IAnchorTo<CogoPointProvider>, ISourceFrom<CogoPointProvider>,
        IAnchorTo<SurveyPointProvider>, ISourceFrom<SurveyPointProvider>,
        IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>,
        IAnchorTo<SurveyFigureProvider>, ISourceFrom<SurveyFigureProvider>
    {
        #region Definitions

        /// <summary>
        /// When no style is chosen, the default comes from NoteLabelStyleId in the
        /// SettingsCmdAddNoteLabel settings. This definition is also the only data-contents
        /// dependency, and it supplies the text component names.
        /// </summary>
        private static readonly SelectionFormattingDefinition StyleDef = SelectionFormattingDefinition.Create
        (
            "Style",
            new LabelStyleTemplate
            (
                "General note",
                (s) => s.GeneralNoteLabelStyles,
                (s) => s.GetSettings<SettingsCmdAddNoteLabel>().Styles.NoteLabelStyleId
            )
        );

        private static readonly SelectionFormattingDefinition MarkerStyleDef = SelectionFormattingDefinition.Create
        (
            "Marker Style",
            new MarkerStyleTemplate((s) => s.GetSettings<SettingsSurface>().Styles.Marker)
        );

        private static readonly SelectionFormattingDefinition LayerDef = SelectionFormattingDefinition.Create
        (
            "Layer",
            new LayerTemplate()
        );

        /// <summary>
        /// Defaults to Prefix. The value All turns per-layout layers off, so every note goes on the
        /// plain layer from getLayerId.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix =
            EnumFormattingDefinition.Create<LayoutLayerNameAffix>
        (
            "Unique Layout Layers",
            LayoutLayerNameAffix.Prefix
        );

        /// <summary>
        /// Entered in degrees and converted to radians in CreateGeneralNotes. With exclusive
        /// bounds, only values strictly between -360 and 360 are in range.
        /// </summary>
        private static readonly NumberFormattingDefinition RotationDef = NumberFormattingDefinition.Create
        (
            name: "Rotation",
            defaultValue: 0,
            min: -360,
            max: 360,
            inclusivity: Inclusivity.Exclusive
        );

        private static readonly EnumFormattingDefinition<Orientation> OrientationDef =
            EnumFormattingDefinition.Create<Orientation>
        (
            "Orientation",
            Orientation.View
        );

        private static readonly BoolFormattingDefinition MarkerRotateDef = BoolFormattingDefinition.Create
        (
            "Rotate Marker",
            false
        );

        /// <summary>
        /// This offset and the Y offset below are combined into one 2D vector, which is converted
        /// per location in CreateGeneralNotes.
        /// </summary>
        private static readonly NumberFormattingDefinition HorizOffsetDef = NumberFormattingDefinition.Create
        (
            "X Offset",
            "Horizontal Offset",
            0.0,
            double.MinValue,
            double.MaxValue,
            Inclusivity.Exclusive
        );

        private static readonly NumberFormattingDefinition VertOffsetDef = NumberFormattingDefinition.Create
        (
            "Y Offset",
            "Vertical Offset",
            0.0,
            double.MinValue,
            double.MaxValue,
            Inclusivity.Exclusive
        );
        #endregion

        #region Constructor
        public GeneralNoteProvider(IList<DataSourceProvider> anchorProviders, 
            IList<DataSourceProvider> dataSourceProviders, 
            IList<RequiredSourceProvider> requiredProviders)
            : base(anchorProviders, dataSourceProviders, requiredProviders) { }

        #endregion

        #region Public Properties
        public override string Name => "General Note";

        public override bool SupportsXref => true;

        public override DataContentsType DataContentsType => DataContentsType.OverriddenText;

        /// <summary>
        /// The settings argument is not read, so the same nine definitions are returned in the same
        /// order on every call.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
        {
            yield return StyleDef;
            yield return MarkerStyleDef;
            yield return LayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return RotationDef;
            yield return OrientationDef;
            yield return MarkerRotateDef;
            yield return HorizOffsetDef;
            yield return VertOffsetDef;
        }

        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

        #endregion

        #region Public Methods

        /// <summary>
        /// Each id is opened for write and erased inside the caller's transaction, so the erase
        /// takes effect only when that transaction commits.
        /// </summary>
        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
        {
            foreach (ObjectId eId in toDelete)
            {
                using (NoteLabel label = trans.Get<NoteLabel>(eId, OpenMode.ForWrite))
                {
                    label.Erase();
                }
            }
        }

        public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            CreateGeneralNotes(db, trans, processInfo, locations);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Filters by class alone, so every note label in model space is returned, whoever created
        /// it. Notes in other spaces are not returned.
        /// </summary>
        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            using (ModelSpaceBundle bundle = trans.GetModelSpaceBundle(db))
            {
                RXClass generalNoteClass = RXObject.GetClass(typeof(NoteLabel));

                return bundle.ModelSpace
                    .Cast<ObjectId>()
                    .Where(id => id.ObjectClass.IsDerivedFrom(generalNoteClass))
                    .ToList();
            }
        }

        #endregion

        #region Internal Methods

        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            yield return StyleDef.SerializedName;
        }

        /// <summary>
        /// The names depend on which note style the settings select, which is why StyleDef is the
        /// only dependency.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
        {
            return GetTextComponentNames(db, StyleDef, labelSettings);
        }

        #endregion

        #region Private Methods

        private void CreateGeneralNotes(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            // Source providers
            DataSourceProvider anchorProvider = processInfo.AnchorProvider; // Generic DataSourceProvider. This label only uses the ObjectId.

            // Settings
            LabelSettings settings = processInfo.LabelSettings;

            // Parse settings
            ObjectId styleId = StyleDef.Parse(db, settings);
            ObjectId markerStyleId = MarkerStyleDef.Parse(db, settings);
            ObjectId layerId = LayerDef.Parse(db, settings);
            LayoutLayerNameAffix layerNameAffix = UniqueLayoutLayerNamingAffix.Parse(settings);

            // A null Layer setting means the layer is chosen per anchor object through the generic
            // note layer setting. Otherwise every note gets the chosen layer, whatever its anchor.
            System.Func<ObjectId, ObjectId> getLayerId;
            if (layerId.IsNull) getLayerId = GetObjectLayerSetting(db, SettingsObjectLayerType.GenericNote, DefaultDataSourceProvider.Instance);
            else getLayerId = (_) => layerId;
            
            double rotation = RotationDef.Parse(settings).ToRadians();
            Orientation orientation = OrientationDef.Parse(settings);
            bool markerRotate = MarkerRotateDef.Parse(settings);
            double offsetX = HorizOffsetDef.Parse(settings);
            double offsetY = VertOffsetDef.Parse(settings);

            Vector2d translation = new Vector2d(offsetX, offsetY);

            // Create GeneralNote labels
            List<string> usedLayouts = new List<string>();
            foreach (Location loc in locations.AllLocations)
            {

                // A location with a stored label id is updated in place. A new note is created at
                // the point, and its id is written back to the location so later runs reuse it.
                if (loc.LabelId.IsNull)
                {
                    ObjectId labelId = NoteLabel.Create(db, loc.Point);
                    loc.LabelId = labelId;
                }

                using (NoteLabel note = trans.Get<NoteLabel>(loc.LabelId, OpenMode.ForWrite))
                {
                    note.StyleId = styleId;
                    note.AnchorMarkerStyleId = markerStyleId;

                    // Per-layout layers apply only when labeling is not ModelSpace and the affix
                    // is not All. The same test guards the cleanup after the note is done.
                    if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace
                        && layerNameAffix != LayoutLayerNameAffix.All)
                    {
                        note.LayerId = GetUniqueLayoutLayer(db, getLayerId(loc.AnchorId), loc.LayoutName, layerNameAffix);
                        if (!usedLayouts.Contains(loc.LayoutName)) usedLayouts.Add(loc.LayoutName);
                    } 
                    else
                    {
                        note.LayerId = getLayerId(loc.AnchorId);
                    }

                    // Turns the X/Y offset and the orientation into a 3D move for the label text
                    // and an extra rotation, both specific to this location.
                    loc.GetTranslation(translation, orientation, out Vector3d moveTranslation, out double additionalRotation);

                    note.RotationAngle = rotation + additionalRotation;

                    // The marker turns with the label only when Rotate Marker is set. Otherwise it
                    // is reset to 0, so a value from an earlier run does not remain.
                    if (markerRotate) note.AnchorMarkerRotationAngle = rotation + additionalRotation;
                    else note.AnchorMarkerRotationAngle = 0;

                    // After ResetLocation, the whole note is displaced so that its label location
                    // matches loc.Point. For example, a label at (10,5,0) and a point at (12,5,0)
                    // give a move of (2,0,0).
                    note.ResetLocation();
                    Point3d cur = note.LabelLocation;

                    Matrix3d move = Matrix3d.Displacement(loc.Point - cur);
                    note.TransformBy(move);

                    // The offset is applied after the displacement and to the label location only,
                    // so it moves the text relative to the point.
                    note.LabelLocation = note.LabelLocation + moveTranslation;

                    // Set overrides
                    SetTextComponentOverrides(note, processInfo, loc);
                }

                if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace
                    && layerNameAffix != LayoutLayerNameAffix.All)
                {
                    // Runs once per location with the list collected so far, so a layout's layer
                    // counts as used only if it was added before this call.
                    DeleteUnusedUniqueLayoutLayers(db, getLayerId(loc.AnchorId), usedLayouts, layerNameAffix);
                }

                // Raised once per location, after the note is closed.
                processInfo.OnLabelUpdated();
            }
        }

        #endregion
    }
}
