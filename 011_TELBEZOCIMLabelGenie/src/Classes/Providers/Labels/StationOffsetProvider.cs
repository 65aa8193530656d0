/*
 * Creates, reuses or replaces Civil 3D station-offset labels for located features, and erases such
 * labels when an area is cleaned. Static formatting definitions describe the user-set options.
 * FormattingDefinitions exposes them, validation checks the label-style selection against the work
 * file, and RouteLinework hands off to RouteStationOffsets, which reads their values from the
 * label settings before walking each location to create. Cleaning takes two steps:
 * GetBlockIdsToClean collects station-offset labels from the alignments the Civil document
 * reports, and CleanWorkFile erases the ids it is given. All object access goes through the
 * caller's open transaction.
 */
#region Namespaces

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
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
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Labels the station and offset of features relative to an alignment.
    /// </summary>
    internal class StationOffsetProvider : LabelProvider,
        IRequire<AlignmentProvider>,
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
        #region Defintion Helpers

        /// <summary>
        /// Shared by every instance; its value is a station-offset label style id, taken from the
        /// alignment style settings when nothing else is chosen, and later used as the label's
        /// StyleId.
        /// </summary>
        private static readonly SelectionFormattingDefinition AlignmentSelectionDefinition =
           SelectionFormattingDefinition.Create
               (Application.StringResources.AlignmentWithTrailingColon,
                new LabelStyleTemplate(Application.StringResources.StationOffset,
                                       (styles) => styles.AlignmentLabelStyles.StationOffsetLabelStyles,
                                       (settings) => settings.GetSettings<SettingsAlignment>().StyleSettings.StationOffsetLabelStyleId));

        /// <summary>
        /// The marker style comes from the alignment style settings and is applied as the label's
        /// anchor marker style.
        /// </summary>
        private static readonly SelectionFormattingDefinition AnchorMarkerSelectionDefinition =
            SelectionFormattingDefinition.Create
               (Application.StringResources.AnchorMarkerWithTrailingColon,
                new MarkerStyleTemplate((settings) => settings.GetSettings<SettingsAlignment>().StyleSettings.MarkerStyle));

        /// <summary>
        /// A null value from this selection makes routing fall back to a per-feature layer filter
        /// instead of one fixed layer.
        /// </summary>
        private static readonly SelectionFormattingDefinition LayerSelectionDefinition =
            SelectionFormattingDefinition.Create(Application.StringResources.LayerWithTrailingColon,
                new LayerTemplate());

        /// <summary>
        /// Defaults to Prefix; with None, or with no labeling type, labels go straight onto the
        /// base layer rather than a layout layer.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayoutLayerNameAffixDefinition =
            EnumFormattingDefinition.Create<LayoutLayerNameAffix>(Application.StringResources.LayoutLayerNameAffix,
                LayoutLayerNameAffix.Prefix);

        /// <summary>
        /// Degrees in the open range (-360, 360) with a default of 0; converted to radians before
        /// use.
        /// </summary>
        private static readonly NumberFormattingDefinition RotateToConnectionInDegreesDefinition =
            NumberFormattingDefinition.Create(Application.StringResources.RotateToConnectionInDegrees,
                default(double), -360, 360, Inclusivity.Exclusive);

        /// <summary>
        /// Any double strictly between the extremes, default 0; added only to the position of newly
        /// created labels.
        /// </summary>
        private static readonly NumberFormattingDefinition HorizontalLocationOffsetInDrawingUnitsDefinition =
            NumberFormattingDefinition.Create(Application.StringResources.HorizontalLocationOffsetInDrawingUnits,
                Application.StringResources.HorizontalLocationOffsetInDrawingUnitsDescription,
                default(double), Double.MinValue, Double.MaxValue, Inclusivity.Exclusive);

        /// <summary>
        /// Same range and default as the horizontal offset; becomes the Y part of the displacement
        /// vector.
        /// </summary>
        private static readonly NumberFormattingDefinition VerticalLocationOffsetInDrawingUnitsDefinition =
            NumberFormattingDefinition.Create(Application.StringResources.VerticalLocationOffsetInDrawingUnits,
                Application.StringResources.VerticalLocationOffsetInDrawingUnitsDescription,
                default(double), Double.MinValue, Double.MaxValue, Inclusivity.Exclusive);

        #endregion

        /// <summary>
        /// Constructs a <see cref="StationOffsetProvider"/> to use to draw labels.
        /// </summary>
        public StationOffsetProvider(IList<DataSourceProvider> AnchorTo, IList<DataSourceProvider> SourceFrom, IList<RequiredSourceProvider> Require)
            : base(AnchorTo, SourceFrom, Require)
        {

        }

        #region Properties

        /// <summary>
        /// Name used as the label in the UI.
        /// </summary>
        public override String Name =>
            Application.StringResources.StationOffset;

        /// <summary>
        /// Whether this provider provides linework.
        /// </summary>
        public override Boolean ProvidesLinework =>
            true;

        #endregion

        /// <summary>
        /// Gets the Formatting Definitions.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings LabelSettings)
        {
            // Yields the seven static definitions in a fixed order; RouteStationOffsets reads
            // values back through these same instances.
            yield return AlignmentSelectionDefinition;
            yield return AnchorMarkerSelectionDefinition;
            yield return LayerSelectionDefinition;
            yield return LayoutLayerNameAffixDefinition;
            yield return RotateToConnectionInDegreesDefinition;
            yield return HorizontalLocationOffsetInDrawingUnitsDefinition;
            yield return VerticalLocationOffsetInDrawingUnitsDefinition;
        }

        /// <summary>
        /// Gets the reason that headers are not valid.
        /// </summary>
        internal override IEnumerable<String> ValidateHeaders()
        {
            // Only the label-style selection contributes a string here; the other definitions add
            // nothing.
            yield return AlignmentSelectionDefinition.ValueAsText;
            yield break;
        }

        /// <summary>
        /// Gets the reason that WorkFile and Settings are not valid.
        /// </summary>
        internal override IEnumerable<String> ValidateWorkFileAndSettings(Database WorkFile, LabelSettings Settings)
        {
            // Only the label-style selection is checked against the work file; marker and layer
            // selections are not validated here.
            return LabelProvider.ValidateSelections(WorkFile,
                                                    AlignmentSelectionDefinition,
                                                    Settings);
        }

        /// <summary>
        /// Gets the anchor points provided by a this provider.
        /// </summary>
        public override AnchorPoint AnchorPoints =>
            AnchorPoint.StaticLabel;

        /// <summary>
        /// Type of contents the labels hold.
        /// </summary>
        public override DataContentsType DataContentsType
        {
            // Always reports overridden text, whatever the settings.
            get
            {
                return DataContentsType.OverriddenText;
            }
        }

        /// <summary>
        /// Cleans an area in the WorkFile.
        /// </summary>
        public override void CleanWorkFile(Database WorkFile, Transaction OpenTransaction, IEnumerable<ObjectId> BlockIdsToClean)
        {
            // Each id is opened as a StationOffsetLabel, so the ids passed in must refer to
            // station-offset labels.
            foreach (var ActionObjectIdToClean in BlockIdsToClean)
            {
                // Opened for write because Erase needs write access; the using block disposes the
                // handle after erasing.
                using (var Action = OpenTransaction.GetObject<StationOffsetLabel>(ActionObjectIdToClean, OpenMode.ForWrite))
                {
                    Action.Erase();
                }
            }
        }

        /// <summary>
        /// Gets the ids of everything created by the label provider.
        /// </summary>
        protected override List<ObjectId> GetBlockIdsToClean(Database WorkFile,
                                           Transaction OpenTransaction,
                                           ProcessingInfo ProcessingInfo,
                                           LocationsInfo LocationsInfo)
        {
            // The runtime class is used to pick station-offset labels out of each alignment's
            // mixed label ids.
            var OwnerClass = RXObject.GetClass(typeof(StationOffsetLabel));
            var BlocksToClean = new List<ObjectId>();
            using (var Document = CivilDocument.GetCivilDocument(WorkFile))
            {
                foreach (var AlignmentId in Document.GetAlignmentIds())
                {
                    using (var Alignment = OpenTransaction.GetObject<Alignment>(AlignmentId, OpenMode.ForRead))
                    {
                        // Only labels whose runtime class equals StationOffsetLabel are kept, so
                        // other alignment labels are left alone.
                        BlocksToClean.AddRange(Alignment.GetAlignmentLabelIds().Cast<ObjectId>().Where((i) => OwnerClass.Equals(i.ObjectClass)));
                    }
                }
            }
            // An empty list is returned when the work file has no alignments or none of them carry
            // station-offset labels.
            return BlocksToClean;
        }

        /// <summary>
        /// Opens existing objects and reroutes them.
        /// </summary>
        private void RouteStationOffsets(Database WorkFile,
                       Transaction OpenTransaction,
                       ProcessingInfo ProcessingInfo,
                       LocationsInfo LocationsInfo)
        {
            // Every option below is read once, before the loop, so all locations in this pass
            // share the same style, layer and offsets.
            LabelSettings Settings = ProcessingInfo.LabelSettings;

            var AlignmentId = AlignmentSelectionDefinition.GetValue(WorkFile, Settings);
            var AnchorId = AnchorMarkerSelectionDefinition.GetValue(WorkFile, Settings);
            var LayerId = LayerSelectionDefinition.GetValue(WorkFile, Settings);
            var LayoutLayerNameAffix = LayoutLayerNameAffixDefinition.GetValue(Settings);
            Func<ObjectId, ObjectId> LayerIdFilter;
            // With no fixed layer chosen, the filter picks a layer for each feature from the
            // alignment-labeling layer settings.
            if (LayerId.IsNull)
            {
                LayerIdFilter = GetLayerIdFilter(WorkFile, SettingsObjectLayerType.AlignmentLabeling, ProcessingInfo.GetObjectEnabler());
            }
            else
            {
                // The closure ignores the feature id and always returns the chosen layer.
                LayerIdFilter = (i) => LayerId;
            }
            // For example, 90 degrees becomes about 1.5708 radians.
            var RotateOn = RotateToConnectionInDegreesDefinition.GetValue(Settings).ToRadians();
            var LocationHorizontalOffset = HorizontalLocationOffsetInDrawingUnitsDefinition.GetValue(Settings);
            var LocationVerticalOffset = VerticalLocationOffsetInDrawingUnitsDefinition.GetValue(Settings);

            // Each location ends in one of three cases: a new label, a replacement label or a
            // reused label.
            foreach (var Location in LocationsInfo.GetToCreateIterable())
            {
                StationOffsetLabel Action;
                // No label is linked yet, so one is created and its id recorded on the location.
                if (Location.TargetedLabelId.IsNull)
                {
                    Location.SetTargetedLabelId(StationOffsetLabel.Create(Location.FeatureId, AlignmentId, AnchorId, Location.Location.ToPoint3d()));
                    Action = OpenTransaction.GetObject<StationOffsetLabel>(Location.TargetedLabelId, OpenMode.ForWrite);
                    // Location adjustments apply only here, so existing labels keep any label
                    // position they already had.
                    Action.ResetLocation();
                    // For example, offsets of 2 and -1 move the new label 2 units right and 1 unit
                    // down from its reset position.
                    Action.LabelLocation += new Vector3d(LocationHorizontalOffset, LocationVerticalOffset, 0);
                }
                else
                {
                    var ActionInvalid = OpenTransaction.GetObject<StationOffsetLabel>(Location.TargetedLabelId, OpenMode.ForRead);
                    // The linked label belongs to a different feature, so a new label is made for
                    // this feature and the old one is replaced.
                    if (ActionInvalid.FeatureId != Location.FeatureId)
                    {
                        // We have a label for the wrong one, so clone it and erase the other
                        var NewLineAndCurveLabelId = StationOffsetLabel.Create(Location.FeatureId, AlignmentId, AnchorId, Location.Location.ToPoint3d());
                        Location.SetTargetedLabelId(NewLineAndCurveLabelId);
                        Action = OpenTransaction.GetObject<StationOffsetLabel>(NewLineAndCurveLabelId, OpenMode.ForWrite);
                        // Copying must happen before the erase below, while the old label is still
                        // open and readable.
                        Action.CopyFrom(ActionInvalid);
                        // The old label was opened for read, so it has to be upgraded before it
                        // can be erased.
                        ActionInvalid.UpgradeOpen();
                        ActionInvalid.Erase();
                        // Disposed by hand because this handle sits outside the using block that
                        // covers the new label.
                        ActionInvalid.Dispose();
                    }
                    else
                    {
                        // Same feature: the existing label is reused and upgraded so the
                        // properties below can be written.
                        Action = ActionInvalid;
                        Action.UpgradeOpen();
                    }
                }

                // The using block disposes whichever label handle came out of the three cases once
                // its properties are set.
                using (Action)
                {
                    // A layout layer is derived only when a labeling type is active and an affix
                    // is chosen; otherwise the base layer is used.
                    if (ProcessingInfo.DrawingSettings.LabelingType != LabelingType.None && LayoutLayerNameAffix != LayoutLayerNameAffix.None)
                    {
                        Action.LayerId = BaseLayerIdToLayoutLayerId(WorkFile, LayerIdFilter(Location.FeatureId), Location.GetWorkFileLocation(), LayoutLayerNameAffix);
                    }
                    else
                    {
                        Action.LayerId = LayerIdFilter(Location.FeatureId);
                    }
                    // Set for every case, so reused labels are also moved to the current location.
                    Action.Location = Location.Location.ToPoint3d();
                    // The value from the label-style selection is applied as the style.
                    Action.StyleId = AlignmentId;
                    Action.AnchorMarkerStyleId = AnchorId;
                    // Adding 2π keeps the direction but makes the value positive: the input range
                    // gives (-2π, 2π), so the result lies in (0, 4π); for example, 90 degrees
                    // gives about 7.854 radians.
                    Action.RotationAngle = RotateOn + Math.PI * 2;
                    // Runs after the base rotation is set, so route-based rotation works on the
                    // configured value.
                    ApplyRouteRotation(Action, ProcessingInfo, Location);
                }
                // Counted once per location, whichever of the three cases applied.
                ProcessingInfo.IncrementRoutedObjectCount();
            }
        }

        /// <summary>
        /// Performs the task this provider was meant to do.
        /// </summary>
        public void RouteLinework(Database WorkFile,
                                  Transaction OpenTransaction,
                                  ProcessingInfo ProcessingInfo,
                                  LocationsInfo LocationsInfo)
        {
            // All the work is delegated; this public entry point only forwards its arguments.
            RouteStationOffsets(WorkFile, OpenTransaction, ProcessingInfo, LocationsInfo);
        }
    }
}
