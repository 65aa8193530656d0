/*
 * Turns each labelled location into an MText entity in model space, creating a new one or
 * rewriting the one already linked to that location. Sixteen static formatting definitions hold
 * the style, layer, justification, size, rotation, offset, spacing and background choices. A
 * static constructor makes two angle options depend on the orientation choice. DrawManyLabels
 * hands the caller's database, transaction and location set to DrawLabels. DrawLabels reads every
 * setting once, resolves the layer through GetCurrentLayer when none is chosen, then writes
 * position, text, rotation and size on each label and counts it in the running info.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    ///     Contains all <c>MText</c> information and drawing logic
    /// </summary>
    internal sealed class MTextProvider : LabelProvider,
        IAnchorTo<AlignmentProvider>,
        ISourceFrom<AlignmentProvider>,
        IAnchorTo<ArcProvider>,
        ISourceFrom<ArcProvider>,
        IAnchorTo<AssemblyProvider>,
        ISourceFrom<AssemblyProvider>,
        IAnchorTo<BlockDataProvider>,
        ISourceFrom<BlockDataProvider>,
        IAnchorTo<FeatureLineProvider>,
        ISourceFrom<FeatureLineProvider>,
        IAnchorTo<HatchProvider>,
        ISourceFrom<HatchProvider>,
        IAnchorTo<LineProvider>,
        ISourceFrom<LineProvider>,
        IAnchorTo<ParcelProvider>,
        ISourceFrom<ParcelProvider>,
        IAnchorTo<CogoPointProvider>,
        ISourceFrom<CogoPointProvider>,
        IAnchorTo<SurveyPointProvider>,
        ISourceFrom<SurveyPointProvider>,
        IAnchorTo<PolylineProvider>,
        ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>,
        ISourceFrom<Polyline3dProvider>,
        IAnchorTo<SurveyFigureProvider>,
        ISourceFrom<SurveyFigureProvider>
    {
        /// <summary>
        /// Full turn in radians, used to wrap the readable-side angle into the range zero to two
        /// pi.
        /// </summary>
        private const double TwoPI = 2.0 * Math.PI;

        #region Constructor

        /// <summary>
        /// Passes the three source provider lists to the base class unchanged and adds no state of
        /// its own.
        /// </summary>
        public MTextProvider(
            IList<DataSourceProvider> AllSourceProviders, 
            IList<DataSourceProvider> RecommendedSourceProviders, 
            IList<RequiredSourceProvider> RequiredSourceProviders
        ) : base(
            AllSourceProviders, 
            RecommendedSourceProviders,
            RequiredSourceProviders
        ) { }

        #endregion

        #region Styling Name

        /// <summary>
        /// nameof gives the literal "MText", so the styling name stays in step with the AutoCAD
        /// type name.
        /// </summary>
        public override string Name => nameof(MText);

        #endregion

        #region Formatting Definitions

        private static readonly SelectionFormattingDefinition TextStyleFormattingDefinition
            = SelectionFormattingDefinition.Make(
                nameof(MText.TextStyleId),
                new TextStyleTemplate());

        private static readonly SelectionFormattingDefinition LayerFormattingDefinition
            = SelectionFormattingDefinition.Make(
                nameof(MText.LayerId),
                new LayerTemplate());

        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayoutLayerNameAffixFormattingDefinition
            = EnumFormattingDefinition<LayoutLayerNameAffix>.Make(
                nameof(LayoutLayerNameAffix), LayoutLayerNameAffix.Prefix);

        private static readonly BoolFormattingDefinition AssignedAnnotativeClassFormattingDefinition =
            BoolFormattingDefinition.Make(
                nameof(MText.Annotative), true);

        private static readonly EnumFormattingDefinition<Justification> JustificationFormattingDefinition
            = EnumFormattingDefinition<Justification>.Make(
                nameof(MText.Attachment), Justification.MiddleCenter);

        /// <summary>
        /// Defaults to 1 with a lower bound of 0; DrawLabels divides this by the annotation scale
        /// only when the annotative option is on.
        /// </summary>
        private static readonly NumberFormattingDefinition TextHeightCentimeterFormattingDefinition
            = NumberFormattingDefinition.Make(
                nameof(MText.TextHeight),
                nameof(MText.TextHeight), 1, min: 0);

        private static readonly NumberFormattingDefinition WidthCentimeterFormattingDefinition
            = NumberFormattingDefinition.Make(
                nameof(MText.Width),
                nameof(MText.Width), 1, min: 0);

        private static readonly EnumFormattingDefinition<Orientation> OrientationFormattingDefinition
            = EnumFormattingDefinition<Orientation>.Make(
                "Orientation", Orientation.View);

        /// <summary>
        /// Degrees, bounded to one full turn either way; DrawLabels converts it to radians and adds
        /// the UCS X direction angle.
        /// </summary>
        private static readonly NumberFormattingDefinition RotationDegreeFormattingDefinition
            = NumberFormattingDefinition.Make(
                nameof(MText.Rotation), 0, min: -360, max: 360);

        /// <summary>
        /// The lower bound is double.MinValue and no upper bound is given, so negative offsets are
        /// accepted; together with OffsetY it forms the 2D offset passed to the location.
        /// </summary>
        private static readonly NumberFormattingDefinition OffsetXFormattingDefinition
            = NumberFormattingDefinition.Make(
                "OffsetX",
                "OffsetX", 0, min: double.MinValue);

        private static readonly NumberFormattingDefinition OffsetYFormattingDefinition
            = NumberFormattingDefinition.Make(
                "OffsetY",
                "OffsetY", 0, min: double.MinValue);

        /// <summary>
        /// Bounds 0.25 to 4 are both inclusive, and the value goes straight into
        /// MText.LineSpacingFactor.
        /// </summary>
        private static readonly NumberFormattingDefinition TextLineSpacingFormattingDefinition
            = NumberFormattingDefinition.Make(
                nameof(MText.LineSpacingFactor), 1, min: 0.25, max: 4, Inclusivity.FullInclusive);

        private static readonly BoolFormattingDefinition TextBackgroundFillFormattingDefinition
            = BoolFormattingDefinition.Make("DrawTextBackground", true);

        private static readonly BoolFormattingDefinition TextShowBordersFormattingDefinition
            = BoolFormattingDefinition.Make("DrawTextBorder", false);

        private static readonly BoolFormattingDefinition UseRelativeAngleFormattingDefinition
            = BoolFormattingDefinition.Make("UseRelativeAngle", false);

        /// <summary>
        /// Degrees from 0 to 360, default 180; DrawLabels flips the text by pi once the shifted
        /// angle reaches this value.
        /// </summary>
        private static readonly NumberFormattingDefinition RelativeTo3dLineOffsetAngleFormattingDefinition
            = NumberFormattingDefinition.Make("RelativeTo3dLineOffsetAngle", 180, min: 0, max: 360);

        /// <summary>
        /// The conditions chain: the relative-angle switch depends on Object orientation, and the
        /// offset-angle value depends on that switch being both enabled and true, so it is active
        /// only when orientation is Object and the switch is on.
        /// </summary>
        static MTextProvider()
        {
            // Object Orientation only
            UseRelativeAngleFormattingDefinition.AlsoEnableWhen(
                (settings) =>
                OrientationFormattingDefinition.GetValue(settings) == Orientation.Object);

            // Relative from Line and Object Orientation only
            RelativeTo3dLineOffsetAngleFormattingDefinition.AlsoEnableWhen(
                (settings) =>
                  UseRelativeAngleFormattingDefinition.IsEnabled(settings) &&
                  UseRelativeAngleFormattingDefinition.GetValue(settings));
        }

        /// <summary>
        /// The sequence does not depend on the settings argument; whether an entry is active is
        /// decided by the conditions added in the static constructor.
        /// </summary>
        public override IEnumerable<FormattingDefinition> LabelFormattingDefinitions(LabelSettings settings)
        {
            yield return TextStyleFormattingDefinition;
            yield return LayerFormattingDefinition;
            yield return LayoutLayerNameAffixFormattingDefinition;
            yield return AssignedAnnotativeClassFormattingDefinition;
            yield return JustificationFormattingDefinition;
            yield return OrientationFormattingDefinition;
            yield return RotationDegreeFormattingDefinition;
            yield return UseRelativeAngleFormattingDefinition;
            yield return RelativeTo3dLineOffsetAngleFormattingDefinition;

            yield return TextHeightCentimeterFormattingDefinition;
            yield return WidthCentimeterFormattingDefinition;
            yield return OffsetXFormattingDefinition;
            yield return OffsetYFormattingDefinition;
            yield return TextLineSpacingFormattingDefinition;
            yield return TextBackgroundFillFormattingDefinition;
            yield return TextShowBordersFormattingDefinition;
        }

        #endregion

        #region Properties

        public override bool IsTextLabel => true;

        public override bool SupportsFields => true;

        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

        public override DataContentsType DataContentsType => DataContentsType.RequiredText;

        public override ViewType ViewTypes => ViewType.All;

        internal override IEnumerable<string> GetDependencyNames(Database database, LabelSettings settings)
        {
            yield return "";
        }

        /// <summary>
        /// Yields nothing, so this provider adds no dependency names beyond those above.
        /// </summary>
        internal override IEnumerable<string> GetAdditionalDependencyNames()
        {
            yield break;
        }

        #endregion

        #region Overridden Public Drawing Methods

        /// <summary>
        /// Opens each id as MText for write and erases it; the using block disposes the wrapper
        /// after the erase, and the erase only takes effect when the caller's transaction commits.
        /// </summary>
        public override void ClearPreviousLabels(Database database, Transaction transaction, IEnumerable<ObjectId> previouslyDrawnLabels)
        {
            foreach (ObjectId previouslyDrawnObjectId in previouslyDrawnLabels)
            {
                using (MText mtextLabel = transaction.GetObject<MText>(previouslyDrawnObjectId, OpenMode.ForWrite))
                {
                    mtextLabel.Erase();
                }
            }
        }

        /// <summary>
        /// The result depends only on model space contents: every entity whose runtime class equals
        /// the MText class is returned, whether or not this provider drew it.
        /// </summary>
        protected override List<ObjectId> FindExistingLabels(
            Database database,
            Transaction transaction,
            ProcessingInfo runningInfo,
            LocationsInfo locationsInfo)
        {
            using (ModelSpaceBundle drawingsBundle = new ModelSpaceBundle(transaction, database, OpenMode.ForRead, OpenMode.ForRead))
            {
                // RXClass equality is an exact class match, so entities of classes derived from
                // MText are not counted.
                RXClass targetRxClass = RXObject.GetClass(typeof(MText));

                return new List<ObjectId>(
                    drawingsBundle.ModelSpace
                        .Cast<ObjectId>()
                        .Where(id => id.ObjectClass.Equals(targetRxClass)));
            }
        }

        /// <summary>
        /// All settings are read once before the loop, so every location in this run gets the same
        /// style, size, spacing and angle rules.
        /// </summary>
        private static void DrawLabels(
            Database database,
            Transaction transaction,
            ProcessingInfo runningInfo,
            LocationsInfo locationsInfo)
        {
            var settings = runningInfo.LabelSettings;
            var orientation = OrientationFormattingDefinition.GetValue(settings);
            var relative3dLineOffsetAngle = RelativeTo3dLineOffsetAngleFormattingDefinition.GetValue(settings);
            var offsetX = OffsetXFormattingDefinition.GetValue(settings);
            var offsetY = OffsetYFormattingDefinition.GetValue(settings);

            var width = WidthCentimeterFormattingDefinition.GetValue(settings);
            var height = TextHeightCentimeterFormattingDefinition.GetValue(settings);
            var attachment = JustificationFormattingDefinition.GetValue(settings).ToAttachmentPoint();

            var assignedAnnotativeClass = AssignedAnnotativeClassFormattingDefinition.GetValue(settings);

            // The user's rotation in degrees (between -360 and 360) plus the angle from the
            // world X axis to the current UCS X direction, measured about world Z. This makes a
            // rotation of 0 follow the UCS instead of world X.
            var rotationOffset = RotationDegreeFormattingDefinition.GetValue(settings).ToRadians() + Vector3d.XAxis.GetAngleTo(database.Ucsxdir, Vector3d.ZAxis);

            var lineSpacing = TextLineSpacingFormattingDefinition.GetValue(settings);
            var background = TextBackgroundFillFormattingDefinition.GetValue(settings);
            var borders = TextShowBordersFormattingDefinition.GetValue(settings);
            var useRelative = UseRelativeAngleFormattingDefinition.GetValue(settings);

            // Converted once here so the upside-down test inside the loop compares radians with
            // radians.
            var relative3dLineAngle = relative3dLineOffsetAngle.ToRadians();

            var textStyleId = TextStyleFormattingDefinition.GetValue(database, settings);
            var layerId = LayerFormattingDefinition.GetValue(database, settings);
            var layoutLayerNameAffix = LayoutLayerNameAffixFormattingDefinition.GetValue(settings);

            // A null layer id means no layer was chosen, and GetCurrentLayer picks or creates one
            // instead.
            if(layerId.IsNull)
            {
                layerId = GetCurrentLayer(transaction, database);
            }

            // Model space is opened for write because new labels are appended to it inside the
            // loop.
            using (BlockTable blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead))
            using (BlockTableRecord drawingsRecord = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
            {
                foreach (Location location in locationsInfo.AllLocations)
                {
                    MText label;
                    // A location with no linked label gets a new MText that is appended,
                    // registered with the transaction and saved back on the location, so a later
                    // run rewrites it instead of adding a duplicate.
                    if (location.CorrespondingLabelId.IsNull)
                    {
                        label = new MText();
                        label.SetDatabaseDefaults(database);

                        drawingsRecord.AppendEntity(label);
                        transaction.AddNewlyCreatedDBObject(label, add: true);

                        location.SaveCorrespondingLabelId(label.Id);
                    }
                    else
                    {
                        label = transaction.GetObject<MText>(location.CorrespondingLabelId, OpenMode.ForWrite);
                    }

                    using (label)
                    {
                        var partReferences = location.GetOverridingPartReferences();
                        // The label text is built from the running info's format codes using the
                        // part references that override this location.
                        string text = runningInfo.ReplaceFormatCodes(database, partReferences);

                        // Any field already on a reused label is removed before Contents is
                        // overwritten below.
                        if (label.HasFields)
                        {
                            label.RemoveField();
                        }

                        Vector2d desiredOffset = new Vector2d(offsetX, offsetY);

                        // Returns both a 3D offset added to the position and an angle added to the
                        // rotation; both depend on the orientation setting.
                        location.CalculateAlignmentOffsetFromSource(desiredOffset, orientation, out Vector3d offsetFromSourceViaAlignment, out double angleOffsetFromSourceViaAlignment);

                        double totalAngleOffsetFromSource = rotationOffset + angleOffsetFromSourceViaAlignment;

                        // Make label readable from right side
                        if (orientation == Orientation.Object && useRelative)
                        {
                            const double radians90 = Math.PI / 2.0;
                            totalAngleOffsetFromSource += radians90; // apply 90° CCW rotation to text angle

                            totalAngleOffsetFromSource %= TwoPI; // wrap to [0, TwoPI)
                            if (totalAngleOffsetFromSource < 0)
                                totalAngleOffsetFromSource += TwoPI; // ensure angle is positive

                            // If it's upside-down, flip it 180 degrees
                            if (totalAngleOffsetFromSource >= relative3dLineAngle)
                                totalAngleOffsetFromSource -= Math.PI;

                            // Remove offset angle given
                            totalAngleOffsetFromSource -= radians90;
                        }

                        // A per-layout layer is used only when labelling is not Overall and an
                        // affix is chosen; otherwise every label goes on the resolved layer.
                        if (runningInfo.DrawingSettings.LabelingType != LabelingType.Overall && layoutLayerNameAffix != LayoutLayerNameAffix.None)
                            label.LayerId = LabelProvider.GetCorrespondingLayoutLayer(
                                database, 
                                layerId, 
                                location.GetSegmentName(), 
                                layoutLayerNameAffix);
                        else
                            label.LayerId = layerId;

                        // The offset from the alignment calculation is added to the location's own
                        // offset position.
                        label.Location = location.GetOffsetPosition() + offsetFromSourceViaAlignment;
                        label.Contents = text;
                        label.TextStyleId = textStyleId;
                        label.Attachment = attachment;
                        label.Rotation = totalAngleOffsetFromSource;
                        label.LineSpacingFactor = lineSpacing;
                        label.BackgroundFill = background;
                        // Background colour and padding are set only when fill is on; with fill
                        // off these two properties are left as they were.
                        if (label.BackgroundFill)
                        {
                            label.UseBackgroundColor = true;
                            /* BackgroundScaleFactor is based on the object "Padding"
                             * This will set the padding to 100%
                             * of the given characters Large size */
                            label.BackgroundScaleFactor = 1.0;
                        }
                        label.ShowBorders = borders;

                        // Width is set while the label is annotative and height after it is turned
                        // off again, both divided by the current annotation scale; a scale value
                        // of 0.01 turns a width of 1 into 100. The offset stamp is written between
                        // these two steps.
                        if (assignedAnnotativeClass)
                        {
                            label.Annotative = AnnotativeStates.True;
                            label.Width = width / database.Cannoscale.Scale; // apply annotative adjustment
                            label.Annotative = AnnotativeStates.False;
                            
                            LabelProvider.StampOffsetFromSource(label, location);
                            
                            label.TextHeight = height / database.Cannoscale.Scale;
                        }
                        else
                        {
                            // In this branch the label is not annotative, and the width and height
                            // are written as entered, with no scale division.
                            label.Annotative = AnnotativeStates.False;
                            label.Width = width;
                            label.TextHeight = height;
                        }
                    }

                    // Counted once per location, whether its label was new or reused.
                    runningInfo.IncrementLabel();
                }
            }
        }

        /// <summary>
        /// Reads a name from a system variable: an empty result returns the current layer, an
        /// existing name returns that layer, and any other name adds a new layer.
        /// </summary>
        private static ObjectId GetCurrentLayer(Transaction transaction, Database database)
        {
            string layerName = Application.GetSystemVariable("").ToString();
            if (layerName == "")
            {
                return database.Clayer;
            }

            using (LayerTable layerTable = transaction.GetObject<LayerTable>(database.LayerTableId, OpenMode.ForRead))
            {
                if (layerTable.Has(layerName))
                {
                    return layerTable[layerName];
                }

                // The table is opened for write only when a layer must be added, and the new
                // record is registered with the caller's transaction so it is saved on commit.
                using (LayerTableRecord layer = new LayerTableRecord())
                {
                    layer.Name = layerName;
                    layerTable.UpgradeOpen();
                    ObjectId layerId = layerTable.Add(layer);
                    transaction.AddNewlyCreatedDBObject(layer, add: true);
                    return layerId;
                }
            }
        }
        
        /// <summary>
        /// Public entry point for drawing; the caller owns the transaction and commits it, since
        /// DrawLabels never does.
        /// </summary>
        public void DrawManyLabels(Database database, Transaction transaction, ProcessingInfo runningInfo, LocationsInfo locationsInfo) => 
            DrawLabels(database, transaction, runningInfo, locationsInfo);

        #endregion

    }
}
