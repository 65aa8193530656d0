/*
 * Builds AutoCAD multileader labels from a selected multileader style and a set of label
 * locations, and reports which data fields a label can fill. Static formatting definitions hold
 * the user's choices; CreateOrReuseMLeaders reads them from the label settings, then creates or
 * reopens one multileader per location and sets its layer, leader line, scale, text rotation and
 * content. A temporary copy of the chosen style is added to the style dictionary for the run,
 * briefly assigned to each leader, and erased at the end. All database work goes through the
 * caller's transaction, except the read-only field listing, which opens its own.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Formatter.Formatting.AnchorTo;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Formatter.Formatting.SourceFrom;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.WpfViews.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Classes.View;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.ViewModels.WpfContent.Shared.DataLabelingWindow;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Leader label provider, declared as able to anchor to and source from each of thirteen
    /// provider types, from alignments to survey figures.
    /// </summary>
    internal class MLeaderProvider :
        LabelProvider,
        IAnchorTo<AlignmentProvider>,  ISourceFrom<AlignmentProvider>,
        IAnchorTo<ArcProvider>,        ISourceFrom<ArcProvider>,
        IAnchorTo<AssemblyProvider>,   ISourceFrom<AssemblyProvider>,
        IAnchorTo<BlockDataProvider>,  ISourceFrom<BlockDataProvider>,
        IAnchorTo<FeatureLineProvider>,ISourceFrom<FeatureLineProvider>,
        IAnchorTo<HatchProvider>,      ISourceFrom<HatchProvider>,
        IAnchorTo<LineProvider>,       ISourceFrom<LineProvider>,
        IAnchorTo<ParcelProvider>,     ISourceFrom<ParcelProvider>,
        IAnchorTo<CogoPointProvider>,  ISourceFrom<CogoPointProvider>,
        IAnchorTo<SurveyPointProvider>,ISourceFrom<SurveyPointProvider>,
        IAnchorTo<PolylineProvider>,   ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>,
        IAnchorTo<SurveyFigureProvider>,ISourceFrom<SurveyFigureProvider>
    {
        #region Formatting Definitions
        /// <summary>
        /// Picks the multileader style; its object id drives both the field list and the leaders
        /// that are created.
        /// </summary>
        private static readonly SelectionFormattingDefinition MLeaderStyleFormatting =
            SelectionFormattingDefinition.Create("MLeader Style", new MLeaderStyleTemplate());

        private static readonly SelectionFormattingDefinition LayerFormatting =
            SelectionFormattingDefinition.Create("Layer", new LayerTemplate(false));

        /// <summary>
        /// Chooses whether a layout-specific layer name gets the layout as prefix or suffix, or no
        /// affix; defaults to Prefix.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayerNameAffixFormatting =
            EnumFormattingDefinition.Create<LayoutLayerNameAffix>("Prefix/Suffix",
                                                                   LayoutLayerNameAffix.Prefix);

        /// <summary>
        /// Defaults to true; CreateOrReuseMLeaders maps true to AnnotativeStates.NotApplicable and
        /// false to AnnotativeStates.True.
        /// </summary>
        private static readonly BoolFormattingDefinition UseStyleAnnotationScaleFormatting =
            BoolFormattingDefinition.Create("Use Obj. Scale", true);

        private static readonly EnumFormattingDefinition<Capitalization> TextCapitalizationFormatting =
            EnumFormattingDefinition.Create("Text Capitalization", Capitalization.Uppercase);

        private static readonly EnumFormattingDefinition<Orientation> TextRotationFormatting =
            EnumFormattingDefinition.Create("Text Rotation", Orientation.View);

        /// <summary>
        /// Extra rotation in degrees, limited to the exclusive range -360 to 360 and converted to
        /// radians before use.
        /// </summary>
        private static readonly NumberFormattingDefinition TextRotationOffsetFormatting =
            NumberFormattingDefinition.Create("Text Rotation Offset", 0.0, -360.0, 360.0, Inclusivity.Exclusive);

        private static readonly NumberFormattingDefinition XOffsetFormatting =
            NumberFormattingDefinition.Create("X Offset", "Offset along the X axis", 0.0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        private static readonly NumberFormattingDefinition YOffsetFormatting =
            NumberFormattingDefinition.Create("Y Offset", "Offset along the Y axis", 0.0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        private static readonly BoolFormattingDefinition FlipOutTextWhenPossibleFormatting =
            BoolFormattingDefinition.Create("Flip Text When Possible", false);

        /// <summary>
        /// Angle in degrees, default 180, that splits flipped object-oriented text into kept and
        /// turned halves.
        /// </summary>
        private static readonly NumberFormattingDefinition ObjectStartingAngleFormatting =
            NumberFormattingDefinition.Create("Obj. Starting Angle", 180.0, 0.0, 360.0, Inclusivity.Exclusive);

        /// <summary>
        /// Wires up when dependent settings are enabled, so the flip option only applies to object
        /// orientation.
        /// </summary>
        static MLeaderProvider()
        {
            FlipOutTextWhenPossibleFormatting.AddEnableWhen(settings => TextRotationFormatting.GetValue(settings) == Orientation.Object);
            // The starting angle is enabled only when the flip option is itself enabled and
            // switched on, i.e. orientation is Object and flip is true.
            ObjectStartingAngleFormatting.AddEnableWhen(settings => FlipOutTextWhenPossibleFormatting.IsEnabled(settings) &&
                FlipOutTextWhenPossibleFormatting.GetValue(settings));
        }
        #endregion

        #region Properties (Overrides)
        public override string Name => "Leader";

        public override bool IsTextFormatted => true;

        public override bool SupportsFields => true;

        /// <summary>
        /// Yields the same eleven definitions whatever label is passed in.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings label)
        {
            yield return MLeaderStyleFormatting;
            yield return LayerFormatting;
            yield return LayerNameAffixFormatting;
            yield return UseStyleAnnotationScaleFormatting;
            yield return TextCapitalizationFormatting;
            yield return TextRotationFormatting;
            yield return TextRotationOffsetFormatting;
            yield return FlipOutTextWhenPossibleFormatting;
            yield return ObjectStartingAngleFormatting;
            yield return XOffsetFormatting;
            yield return YOffsetFormatting;
        }

        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;
        public override DataContentsType DataContentsType => DataContentsType.RequiredText;
        public override ViewType ViewTypes => ViewType.All;
        #endregion

        #region ISourceFrom<T> and IAnchorFrom<T> Providers

        public MLeaderProvider(IList<DataSourceProvider> anchorProviders,
                                IList<DataSourceProvider> isSourceForProviders,
                                IList<RequiredSourceProvider> sourceProviders)
            : base(anchorProviders, isSourceForProviders, sourceProviders)
        {
        }

        #endregion

        #region Overridable Methods

        /// <summary>
        /// The data-source value for this provider is the name of the selected multileader style.
        /// </summary>
        internal override IEnumerable<string> GetDatasourceDataFieldValues()
        {
            yield return MLeaderStyleFormatting.GetSelectedDefinitionName();
        }

        /// <summary>
        /// Lists the field names a label can fill: the tag of each non-constant attribute
        /// definition when the style uses block content, the single field "Text" for MText content,
        /// and an empty list for any other content type. The transaction only reads, so it is
        /// disposed without a commit.
        /// </summary>
        internal override IEnumerable<string> GetLabelDataFieldValues(Database database, LabelSettings settings)
        {
            var result = new List<string>();
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var mLeaderStyleId = MLeaderStyleFormatting.GetDefinitionId(database, settings);
                using (var mLeaderStyle = transaction.GetObject<MLeaderStyle>(mLeaderStyleId, OpenMode.ForRead))
                {
                    switch (mLeaderStyle.ContentType)
                    {
                        case ContentType.BlockContent:
                            using (var blockTableRecord = transaction.GetObject<BlockTableRecord>(mLeaderStyle.BlockId, OpenMode.ForRead))
                            {
                                if (blockTableRecord.HasAttributeDefinitions)
                                {
                                    // Filters block entities by runtime class so only attribute
                                    // definitions are opened.
                                    var attributeDefinitionIds = blockTableRecord.Cast<ObjectId>()
                                        .Where(id => id.ObjectClass.Equals(RXObject.GetClass(typeof(AttributeDefinition))));

                                    foreach (var attributeDefinitionId in attributeDefinitionIds)
                                        using (var attributeDefinition = transaction.GetObject<AttributeDefinition>(attributeDefinitionId, OpenMode.ForRead))
                                            if (!attributeDefinition.Constant)
                                                result.Add(attributeDefinition.Tag);
                                }
                            }
                            break;

                        case ContentType.MTextContent:
                            result.Add("Text");
                            break;
                        default:
                            break;
                    }
                    return result;
                }
            }
        }

        #region Mleaders
        /// <summary>
        /// Creates a new default multileader for each point or segment location that has no
        /// existing object id yet and stores the new id on the location, so later steps treat it as
        /// an existing leader.
        /// </summary>
        private static void DeleteMLeaders(Database database, Transaction transaction,
            LocationsInfo locations, ProcessingInfo processingInfo)
        {
            using (var bundle = transaction.GetModelSpaceBundle(database, OpenMode.ForWrite, OpenMode.ForRead))
            {
                foreach (var location in locations.PointLocations.Concat(locations.Segments).Where(l => l.ExistingObjectId.IsNull))
                {
                    using (var mleader = new MLeader())
                    {
                        // The leader is posted to the database before being registered with the
                        // transaction and given the database defaults.
                        mleader.PostMLeaderToDb(database);
                        transaction.AddNewlyCreatedDBObject(mleader, true);
                        mleader.SetDatabaseDefaults(database);
                        location.SetExistingObjectId(mleader.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Main labeling pass: reads every setting once, then walks all locations, creating a
        /// leader where a location has none and otherwise reopening the stored one for write, and
        /// configures each in place.
        /// </summary>
        private static void CreateOrReuseMLeaders(Database database, Transaction transaction,
            ProcessingInfo processingInfo, LocationsInfo locations)
        {
            LabelSettings labelSettings = processingInfo.LabelSettings;
            ObjectId mLeaderStyleId = MLeaderStyleFormatting.GetDefinitionId(database, labelSettings);
            ObjectId layerId = LayerFormatting.GetDefinitionId(database, labelSettings);
            LayoutLayerNameAffix layoutNameAffixType = LayerNameAffixFormatting.GetValue(labelSettings);
            double xOffset = XOffsetFormatting.GetValue(labelSettings);
            double yOffset = YOffsetFormatting.GetValue(labelSettings);
            // Combines the user offset with the angle from world X to the current UCS X about Z;
            // for example a 10 degree offset in a UCS turned 90 degrees gives 100 degrees, in
            // radians.
            double textRotationOffset = TextRotationOffsetFormatting.GetValue(labelSettings).ConvertDegreesToRadians()
                + Vector3d.XAxis.GetAngleTo(database.Ucsxdir, Vector3d.ZAxis);
            AnnotativeStates useStyleAnnotationScale = UseStyleAnnotationScaleFormatting.GetValue(labelSettings)
                ? AnnotativeStates.NotApplicable : AnnotativeStates.True;
            Orientation orientationType = TextRotationFormatting.GetValue(labelSettings);
            bool flipObjectAngle = FlipOutTextWhenPossibleFormatting.GetValue(labelSettings);
            double objectStartingAngle = ObjectStartingAngleFormatting.GetValue(labelSettings).ConvertDegreesToRadians();
            // The dictionary is opened for write because a temporary style copy is added to it
            // below.
            using (var mLeaderStyleDictionary = transaction.GetObject<DBDictionary>(
                LabelProvider.GetLabelStyleManager().MLeaderStyleDictionaryId, OpenMode.ForWrite))
            using (var mLeaderStyle = transaction.GetObject<MLeaderStyle>(mLeaderStyleId, OpenMode.ForRead))
            using (var newMLeaderStyle = new MLeaderStyle(mLeaderStyle))
            {

                // Finds a free name by appending a counter to the source style name, trying 0,
                // then 1, and so on until the dictionary does not contain it.
                var unique = 0;
                var mLeaderStyleName = mLeaderStyle.Name + unique;
                while (mLeaderStyleDictionary.Contains(mLeaderStyleName)) mLeaderStyleName = mLeaderStyle.Name + ++unique;
                mLeaderStyleDictionary[mLeaderStyleName] = newMLeaderStyle;
                transaction.AddNewlyCreatedDBObject(newMLeaderStyle, true);

                // Uses AllLocations, so every location is labeled whether or not it already had a
                // leader.
                foreach (var location in locations.AllLocations)
                {
                    MLeader mleader;
                    if (location.ExistingObjectId.IsNull)
                    {
                        mleader = new MLeader();
                        mleader.PostMLeaderToDb(database);
                        transaction.AddNewlyCreatedDBObject(mleader, true);
                        mleader.SetDatabaseDefaults(database); //resets any potential overrides
                        location.SetExistingObjectId(mleader.Id);
                    }
                    else mleader = transaction.GetObject<MLeader>(location.ExistingObjectId, OpenMode.ForWrite);

                    using (mleader)
                    {
                        // Removing every existing leader and then adding one at the start point
                        // leaves each reused leader with exactly one leader line.
                        foreach (int leaderIndex in mleader.GetLeaderIndexes()) //clears the LeaderLine Points
                            mleader.RemoveLeader(leaderIndex);
                        mleader.AddLeaderLine(location.StartPoint);

                        // Layout-specific layers are used only outside layout-based naming and
                        // when an affix is chosen; otherwise the configured layer is applied
                        // directly.
                        if ((processingInfo.DrawingSettings.LabelingType != LabelingType.LayoutBasedNaming) && layoutNameAffixType != LayoutLayerNameAffix.None)
                            mleader.LayerId = LabelProvider.GetOrCreateLayoutLayerId(database, layerId, location.PlacementLayoutName,
                                layoutNameAffixType);
                        else mleader.LayerId = layerId;

                        // Applies the style, forces annotative with unit scale, then copies the
                        // style's annotative state, arrow size, landing gap, text height and
                        // dogleg length back onto the leader.
                        mleader.MLeaderStyle = mLeaderStyleId;
                        mleader.SetFromStyle();
                        mleader.Annotative = AnnotativeStates.True;
                        mleader.Scale = 1.0;
                        mleader.SetScale(1.0);
                        mleader.Annotative = mLeaderStyle.Annotative;
                        mleader.ArrowSize = mLeaderStyle.ArrowSize;
                        mleader.LandingGap = mLeaderStyle.LandingGap;
                        mleader.TextHeight = mLeaderStyle.TextHeight;
                        mleader.DoglegLength = mLeaderStyle.DoglegLength;

                        // The location supplies the offset from its start point and a base angle
                        // for the chosen orientation; the final rotation adds the combined offset
                        // from above.
                        location.GetTextInfo(xOffset, yOffset, orientationType,
                            out var partOffset, out var angle);
                        var textRotation = textRotationOffset + angle;
                        // When object orientation is flipped, the angle is shifted 90 degrees,
                        // wrapped into 0 to 2 pi, turned half a circle if it is at or past the
                        // starting angle, and shifted back. With the default 180: 120 degrees
                        // becomes 210, is turned to 30 and ends at -60, while 30 becomes 120,
                        // stays, and ends at 30.
                        if (orientationType == Orientation.Object & flipObjectAngle)
                        {
                            var angle90 = 90.0.ConvertDegreesToRadians();
                            textRotation += angle90;
            
                            // Normalize between 0 and 2*pi
                            textRotation %= 2 * Math.PI;
                            if (textRotation < 0)
                                textRotation += 2 * Math.PI;

                            if (textRotation >= objectStartingAngle) // If not on the starting side of the road
                                textRotation -= Math.PI;

                            textRotation -= angle90; // This is because rep-owned text doesn't care the whole way around, only within +/- 90
                        }
                        // References from the location feed the text formatter for both content
                        // types.
                        var references = location.GetReferences();
                        switch (mleader.ContentType)
                        {
                            // Block content gets its position and rotation, then each attribute
                            // definition of the block receives a new attribute reference whose
                            // text is the formatted value for that tag.
                            case ContentType.BlockContent:
                                mleader.BlockPosition = location.StartPoint + partOffset;
                                mleader.BlockRotation = textRotation;
                                using (var blockTableRecord = transaction.GetObject<BlockTableRecord>(mleader.BlockContentId, OpenMode.ForRead))
                                {
                                    if (blockTableRecord.HasAttributeDefinitions)
                                    {
                                        var attributeDefinitionIds = blockTableRecord.Cast<ObjectId>()
                                            .Where(id => id.ObjectClass.Equals(RXObject.GetClass(typeof(AttributeDefinition))));

                                        foreach (var attributeDefinitionId in attributeDefinitionIds)
                                            using (var attributeDefinition = transaction.GetObject<AttributeDefinition>(attributeDefinitionId, OpenMode.ForRead))
                                            using (var attributeReference = new AttributeReference())
                                            {
                                                attributeReference.TextString = processingInfo.GetFormattedText(attributeDefinition.Tag, database, references);
                                                mleader.SetBlockAttribute(attributeDefinitionId, attributeReference);
                                            }
                                    }
                                }
                                break;
                            
                            // MText content is filled with the formatted text for the references,
                            // rotated, written back to the leader and placed at the offset start
                            // point.
                            case ContentType.MTextContent:
                                MText mText = mleader.MText;
                                mText.Contents = processingInfo.GetFormattedText(database, references);
                                mText.Rotation = textRotation;
                                mleader.MText = mText;
                                mleader.TextLocation = location.StartPoint + partOffset;
                                break;
                            default:
                                break;
                        }
                        
                        //resets the style back to the style, which causes the mtext to be parsed as the display version
                        //i.e. Checkboxes are displayed as checkboxes, not stringy bits
                        mleader.MLeaderStyle = newMLeaderStyle.Id;
                        // Toggling twice leaves the temporary style's value unchanged.
                        newMLeaderStyle.TextAlignAlwaysLeft = !newMLeaderStyle.TextAlignAlwaysLeft;
                        newMLeaderStyle.TextAlignAlwaysLeft = !newMLeaderStyle.TextAlignAlwaysLeft;
                        // The leader ends on the user's chosen style, not the temporary copy.
                        mleader.MLeaderStyle = mLeaderStyle.Id;
                        mleader.Annotative = AnnotativeStates.True; //force the annotation to be switched to Annotative
                        // Reads the scale the leader gets once it is forced annotative.
                        var scale = mleader.GetScale();
                        
                        // When the setting is off, the scale is squared, so 0.5 becomes 0.25; when
                        // it is on the read scale is kept as is.
                        if ( useStyleAnnotationScale != AnnotativeStates.NotApplicable)
                            mleader.Scale = Math.Pow(scale, 2) ; //scale 2 times as was intened, because acad only shows Normalized
                        else mleader.Scale = scale;
                        mleader.Annotative = useStyleAnnotationScale;
                        mleader.SetScale(1.0);//resets BLOCKSCALE to 1 

                        mleader.TextAttachmentType = mLeaderStyle.TextAttachmentType;//forces mleader to use the mleaderstyle atachment type

                        // Metadata links the finished leader to its location.
                        SetMetaData(mleader, location);
                    }
                    // Counts one label per location, whether the leader was new or reused.
                    processingInfo.IncrementLabels();
                }
                // The temporary style is erased once every leader has been switched back to the
                // chosen style.
                newMLeaderStyle.Erase();
            }
        }

        /// <summary>
        /// Adds labels by running the create-or-reuse pass for the given locations.
        /// </summary>
        public void ProcessorAddLabelsToDatabase(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locations)
        {
            CreateOrReuseMLeaders(database, transaction, processingInfo, locations);
        }

        /// <summary>
        /// Returns every multileader in model space, matched by runtime class, regardless of the
        /// locations passed in.
        /// </summary>
        protected override List<ObjectId> ProcessorGetLabelsForLocations(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locations)
        {
            using (var bundle = transaction.GetModelSpaceBundle(database, OpenMode.ForRead, OpenMode.ForRead))
            {
                var rxClass = RXObject.GetClass(typeof(MLeader));

                return bundle.ModelSpace.Cast<ObjectId>().Where(id => id.ObjectClass.Equals(rxClass)).ToList();
            }
        }

        /// <summary>
        /// Opens each given label for write and erases it; every id is expected to refer to a
        /// multileader.
        /// </summary>
        public override void ProcessorEraseLabels(Database database, Transaction transaction, IEnumerable<ObjectId> previousLabels)
        {
            foreach (var id in previousLabels)
                using (var mLeader = transaction.GetObject<MLeader>(id, OpenMode.ForWrite))
                    mLeader.Erase();
        }
        #endregion


        #endregion
    }
}
