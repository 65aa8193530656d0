using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.LabelTextPlaceholders;
using TELBEZO.CIM.LabelGenie.Classes.Properties;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.FormatProperties;
using TELBEZO.CIM.LabelGenie.Classes.Settings.FormatProperties.Providers;
using TELBEZO.CIM.LabelGenie.Classes.Settings.FormatProperties.Style;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using MPolygon = Autodesk.AutoCAD.DatabaseServices.MPolygon;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Class representing the NoteLabel provider, holding logic for placing/modifying NoteLabels in the drawing.
    /// </summary>
    internal class GeneralNoteProvider :
        LabelProvider,
        // Anchor:
        IAnchorTo<AlignmentProvider>,
        IAnchorTo<ArcProvider>,
        IAnchorTo<AssemblyProvider>,
        IAnchorTo<BlockDataProvider>,
        IAnchorTo<FeatureLineProvider>,
        IAnchorTo<HatchProvider>,
        IAnchorTo<LineProvider>,
        IAnchorTo<ParcelProvider>,
        IAnchorTo<CogoPointProvider>,
        IAnchorTo<SurveyPointProvider>,
        IAnchorTo<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>,
        IAnchorTo<SurveyFigureProvider>,
        // Source:
        ISourceFrom<AlignmentProvider>,
        ISourceFrom<ArcProvider>,
        ISourceFrom<AssemblyProvider>,
        ISourceFrom<BlockDataProvider>,
        ISourceFrom<FeatureLineProvider>,
        ISourceFrom<HatchProvider>,
        ISourceFrom<LineProvider>,
        ISourceFrom<ParcelProvider>,
        ISourceFrom<CogoPointProvider>,
        ISourceFrom<SurveyPointProvider>,
        ISourceFrom<PolylineProvider>,
        ISourceFrom<Polyline3dProvider>,
        ISourceFrom<SurveyFigureProvider>
    {
        #region Formatting Definitions & Constructors

        /// <summary>
        /// Formatting options for this label type. The style and marker options fall back to
        /// defaults read from the add-note-label and surface settings.
        /// </summary>
        private static readonly SelectionFormattingDefinition _labelStyle = SelectionFormattingDefinition.Create(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11768), new LabelStyleTemplate(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13256),
            s => s.GeneralNoteLabelStyles,
            s => ((SettingsGeneral)s.GetSettings<SettingsCmdAddNoteLabel>()).Styles.NoteLabelStyleId));

        private static readonly SelectionFormattingDefinition _markerStyle =
            SelectionFormattingDefinition.Create(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13284), new MarkerStyleTemplate(s => s.GetSettings<SettingsSurface>().Styles.Marker));

        private static readonly SelectionFormattingDefinition _layer = SelectionFormattingDefinition.Create(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11294), new LayerTemplate());

        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> _layerAffix =
            EnumFormattingDefinition.Create<LayoutLayerNameAffix>(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8166), LayoutLayerNameAffix.Prefix);

        /// <summary>
        /// The angle is limited to the open range -360 to 360, with a default of 0.
        /// </summary>
        private static readonly NumberFormattingDefinition _angle = NumberFormattingDefinition.Create(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12990), 0.0, -360, 360, Inclusivity.Exclusive);

        private static readonly EnumFormattingDefinition<Orientation> _orientation =
            EnumFormattingDefinition.Create<Orientation>(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10446), Orientation.View);

        private static readonly BoolFormattingDefinition _anchorMarker = BoolFormattingDefinition.Create(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13312), false);

        /// <summary>
        /// The offsets accept any finite double and default to 0, leaving the label centred on the
        /// location point.
        /// </summary>
        private static readonly NumberFormattingDefinition _offsetX = NumberFormattingDefinition.Create(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13010), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13030), 0.0, System.Double.MinValue, System.Double.MaxValue, Inclusivity.Exclusive);
        private static readonly NumberFormattingDefinition _offsetY = NumberFormattingDefinition.Create(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13068), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13088), 0.0, System.Double.MinValue, System.Double.MaxValue, Inclusivity.Exclusive);

        /// <summary>
        /// Instantiates a <see cref="GeneralNoteProvider"/>.
        /// </summary>
        /// <param name="SourceList">The list of <see cref="DataSources.DataSource"/> provider to use as sources.</param>
        /// <param name="AnchorList">The list of <see cref="DataSources.DataSource"/> provider to use as anchors.</param>
        /// <param name="RequiredSourcesList">The list of required <see cref="DataSources.DataSource"/> provider to use as sources.</param>
        public GeneralNoteProvider(IList<DataSourceProvider> SourceList, IList<DataSourceProvider> AnchorList, IList<RequiredSourceProvider> RequiredSourcesList) : base(SourceList, AnchorList, RequiredSourcesList)
        {
        }

        #endregion Formatting Definitions & Constructors

        #region Public Constants

        /// <summary>
        /// The name of the label.
        /// </summary>
        public override string Name { get { return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13228); } }

        /// <summary>
        /// Returns <c>True</c> if this is a label that can have the XY value overridden.
        /// </summary>
        /// <returns><c>True</c> if allowed.</returns>
        public override bool AllowsXyOverride() { return true; }

        /// <summary>
        /// Get the type of data exposed to the <see cref="TextPlaceholderEvaluator"/>.
        /// </summary>
        /// <returns>The <see cref="DataContentsType"/> of this label.</returns>
        public override DataContentsType GetDataContentsType()
        {
            // This label exposes overridden text to the placeholder evaluator rather than object
            // data.
            return DataContentsType.OverriddenText;
        }

        /// <summary>
        /// Returns an enumeration of <see cref="FormattingDefinition"/> objects.
        /// </summary>
        /// <returns>An enumeration of <see cref="FormattingDefinition"/> objects.</returns>
        public override IEnumerable<FormattingDefinition> EnumerateFormattingDefinitions(LabelSettings Ls)
        {
            // This order is the order in which the formatting options are listed.
            yield return _labelStyle;
            yield return _markerStyle;
            yield return _layer;
            yield return _layerAffix;
            yield return _angle;
            yield return _orientation;
            yield return _anchorMarker;
            yield return _offsetX;
            yield return _offsetY;
        }

        /// <summary>
        /// Gets the anchor points this provider recognizes.
        /// </summary>
        public override AnchorPoint AnchorPoints { get { return AnchorPoint.StaticLabel; } }

        #endregion Public Constants

        #region DeleteLabels Methods

        /// <summary>
        /// Erases the given label entities.
        /// </summary>
        /// <param name="Db">Our current working database.</param>
        /// <param name="tr">Our transaction active in <paramref name="Db"/>.</param>
        /// <param name="Ids">The list of labels to delete.</param>
        public override void DeleteLabelsInternal(Database Db, Transaction tr, IEnumerable<ObjectId> Ids)
        {
            // Every id passed in must refer to a NoteLabel. Each one is opened for write inside
            // the caller's transaction and erased there, so the erase is undone if that
            // transaction is aborted.
            foreach (var id in Ids)
            {
                using var label = tr.GetObject<NoteLabel>(id, OpenMode.ForWrite);
                label.Erase();
            }
        }

        /// <summary>
        /// Finds all of the note labels in the model space of <paramref name="Db"/>.
        /// </summary>
        /// <param name="Db">Our current working database.</param>
        /// <param name="tr">Our transaction active in <paramref name="Db"/>.</param>
        /// <param name="Pi">The processing information for this label action.</param>
        /// <param name="Li">The location information we can use to move this label to a location or locations.</param>
        /// <returns>The ids of the found labels.</returns>
        protected override List<ObjectId> SearchForLabelsInternal(Database Db, Transaction tr, ProcessingInfo Pi, LocationsInfo Li)
        {
            // Model space is scanned on its own, so note labels that live in paper space or inside
            // blocks are not returned. The Pi and Li arguments play no part in the search.
            using var modelSpaceBundle = tr.GetModelSpaceBundle(Db, OpenMode.ForRead, OpenMode.ForRead);
            // IsDerivedFrom also matches classes derived from NoteLabel, and it checks the class
            // without opening each object.
            var type = RXObject.GetClass(typeof(NoteLabel));
            return modelSpaceBundle.ModelSpace.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(type)).ToList();
        }

        #endregion DeleteLabels Methods

        #region AddLabels Methods

        /// <summary>
        /// Returns an enumeration of block names the provider should inspect for style presence.
        /// </summary>
        /// <returns>An enumeration of clean block name strings.</returns>
        internal override IEnumerable<string> GetStyleSearchBlockNames()
        {
            // Only the label style option has a block to search for style presence.
            yield return _labelStyle.GetStyleSearchBlockName();
        }

        /// <summary>
        /// Gets a complete list of style names (all families, flattened) the provider recognizes.
        /// </summary>
        /// <param name="Db">Our current working database.</param>
        /// <param name="Ls">The label settings object with parameter values we can pull from.</param>
        /// <returns>An enumeration of <see cref="string"/> objects.</returns>
        internal override IEnumerable<string> GetStyleNamesInternal(Database Db, LabelSettings Ls)
        {
            // Style names come only from the label style option. The marker style is not included.
            return GetStylesFromFormattingDefinition(Db, _labelStyle, Ls);
        }

        /// <summary>
        /// Primary function for adding new NoteLabels.
        /// </summary>
        /// <param name="Db">Our current working database.</param>
        /// <param name="tr">Our transaction active in <paramref name="Db"/>.</param>
        /// <param name="Pi">The processing information for this label action.</param>
        /// <param name="Li">The location information we can use to move this label to a location or locations.</param>
        private void Create(Database Db, Transaction tr, ProcessingInfo Pi, LocationsInfo Li)
        {
            // First, read our label settings, in case of "LOCKED" layers/styles.
            Pi.LockAllLockableSettings();
            // The settings are read after locking, so any locked layer or style values take the
            // place of the user's choices.
            var ls = Pi.LabelSettings;

            // Get our various parameter values, so we can work with their objects.
            var styleId = _labelStyle.GetFormattingValue(Db, ls);
            // The values are read once for the whole run, so every location receives the same
            // style, marker and offsets.
            var anchorMarkerStyleId = _markerStyle.GetFormattingValue(Db, ls);
            var specifiedLayerId = _layer.GetFormattingValue(Db, ls);
            var layerNameSuffix = _layerAffix.GetFormattingValue(ls);

            // The layer is resolved per location through a function. With no layer chosen, the
            // settings layer for note labels is used. Otherwise every label goes to the one chosen
            // layer, whatever its source object.
            Func<ObjectId, ObjectId> layerProvider;
            // A null id means no layer was picked in the formatting options.
            if (specifiedLayerId.IsNull)
            {
                // We are using the default LayerId, ala label settings.
                layerProvider = GetSettingsLayer(Db, SettingsObjectLayerType.NoteLabel, DefaultDataSourceProvider.Selected());
            }
            else
            {
                // We are using our layer formatting definition.
                layerProvider = a => specifiedLayerId;
            }

            var angle = _angle.GetFormattingValue(ls).ToRadians();
            var orientation = _orientation.GetFormattingValue(ls);
            var anchorMarker = _anchorMarker.GetFormattingValue(ls);
            var offsetX = _offsetX.GetFormattingValue(ls);
            var offsetY = _offsetY.GetFormattingValue(ls);
            // The offset is in label terms, and the orientation step below turns it into a drawing
            // vector.
            var offset = new Vector2d(offsetX, offsetY);

            // Set up a list of layers deal with during the process.
            var workingLayerNames = new List<string>();

            // Next up, let's iterate over our location info.
            foreach (var location in Li.GetInputs())
            {
                // Create the base entity, if this is the first time around.
                if (location.AssociatedObjectId().IsNull)
                {
                    // A location with no associated object gets a new note label at its point. The
                    // id is stored on the location, so any later pass over the same location edits
                    // that label rather than creating a second one.
                    var temp = NoteLabel.Create(Db, location.LocationPoint());
                    location.SetAssociatedObjectId(temp);
                }

                // Now we're going to work on our label.
                using (var label = tr.GetObject<NoteLabel>(location.AssociatedObjectId(), OpenMode.ForWrite))
                {
                    // ... Set the basic label parameters first.
                    label.StyleId = styleId;
                    // The marker style is set whether or not the anchor marker option is on. The
                    // option only controls rotation.
                    label.AnchorMarkerStyleId = anchorMarkerStyleId;

                    // Now determine our layer.
                    if (Pi.DrawingSettings.LabelingType != LabelingType.StaticUsingReference && layerNameSuffix != LayoutLayerNameAffix.None)
                    {
                        // Set a layer that adds a suffix or prefix.
                        label.LayerId = GetAppendedLayer(Db, layerProvider(location.AlignmentId()), location.LayerName(), layerNameSuffix);
                        // Each source layer name is recorded once, so the cleanup further down
                        // keeps every appended layer that this run has assigned to any label so
                        // far.
                        if (!workingLayerNames.Contains(location.LayerName()))
                        {
                            workingLayerNames.Add(location.LayerName());
                        }
                    }
                    else
                    {
                        // Set the custom or same-as-object layer..
                        label.LayerId = layerProvider(location.AlignmentId());
                    }

                    // Turns the configured X/Y offset into a vector for the chosen orientation and
                    // returns the angle that orientation contributes. With an angle setting of 15
                    // and a resulting angle of 90, the label is rotated by 105.
                    location.GetSpecifiedOrientationAngleAndPoint(offset, orientation, out var offsetVector, out var resultingAngle);

                    // The configured angle is added to the orientation angle, not used in place of
                    // it, so zero keeps the pure orientation rotation.
                    label.RotationAngle = angle + resultingAngle;
                    if (anchorMarker)
                    {
                        label.AnchorMarkerRotationAngle = angle + resultingAngle;
                    }
                    else
                    {
                        // With the anchor marker option off, the marker stays unrotated even when
                        // the label is turned.
                        label.AnchorMarkerRotationAngle = 0.0; // This is the default.
                    }

                    // Reset back to center anchoring to more easily handle our offsets.
                    label.ResetLocation();

                    // Now this is interesting- we can't just move the label, because it's movable!  Geez.
                    var origLabelLocation = label.LabelLocation;
                    // The label location can be dragged independently of the label, so setting
                    // LabelLocation alone would not carry the whole label. Moving the entity by
                    // the vector from its centred location to the target point shifts label and
                    // anchor together, and only then is the oriented offset added to the text
                    // location.
                    var displacement = Matrix3d.Displacement(location.LocationPoint() - origLabelLocation);
                    label.TransformBy(displacement);
                    // The offset moves only the text location, so the anchor stays on the location
                    // point.
                    label.LabelLocation += offsetVector;

                    // Finalize the label.
                    SetBaseLabelParameters(label, Pi, location);
                }

                // This is a special case of cleanup for when using reference layers, and we're adding a suffix or prefix.
                if (Pi.DrawingSettings.LabelingType != LabelingType.StaticUsingReference && layerNameSuffix != LayoutLayerNameAffix.None)
                {
                    // Remove the appended layers that are no longer in use.
                    RemoveUnusedAppendedLayers(Db, layerProvider(location.AlignmentId()), workingLayerNames, layerNameSuffix);
                }

                // Each location counts as one label, whether it was newly created or reused.
                Pi.IncrementLabelCounter();
            }
        }

        /// <summary>
        /// The logic for Add.
        /// </summary>
        /// <param name="Db">Our current working database.</param>
        /// <param name="tr">Our transaction active in <paramref name="Db"/>.</param>
        /// <param name="Pi">The processing information for this label action.</param>
        /// <param name="Li">The location information we can use to move this label to a location or locations.</param>
        public void AddLabelInternal(Database Db, Transaction tr, ProcessingInfo Pi, LocationsInfo Li)
        {
            // Adding a label and creating one are the same operation here.
            Create(Db, tr, Pi, Li);
        }

        #endregion AddLabels Methods
    }
}
