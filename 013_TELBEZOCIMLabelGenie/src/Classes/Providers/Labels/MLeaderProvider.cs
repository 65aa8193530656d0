/*
 * Provides the MultiLeader label type: it declares the formatting settings a user can set, reports
 * which text fields a chosen multileader style needs, and creates, finds and erases MLeader
 * objects in a drawing. CreateLabels hands the work to CreateMLeaders, which reads every setting
 * once and then, for each location, creates or reopens a multileader and gives it one leader, a
 * layer, the chosen style, offset and rotated content filled from processInfo, and a scale. A
 * temporary copy of the chosen style sits in the style dictionary for the length of that loop and
 * is erased afterwards. The formatting definitions are static, so all instances share them, and
 * their visibility rules are wired once in the static constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

#pragma warning disable 618

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Label provider that can be anchored to, and take its data from, each of the listed data
    /// source providers.
    /// </summary>
    internal class MLeaderProvider : LabelProvider,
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
        public override string Name => "MultiLeader";
        public override bool SupportsXref => true;
        public override bool SupportsFields => true;

        /// <summary>
        /// Each definition is read back from LabelSettings through Parse; Style and Layer also need
        /// the Database to resolve an ObjectId.
        /// </summary>
        private static readonly SelectionFormattingDefinition StyleDef
            = SelectionFormattingDefinition.Create("Style", new MLeaderStyleTemplate());
        private static readonly SelectionFormattingDefinition LayerDef
            = SelectionFormattingDefinition.Create("Layer", new LayerTemplate(false));
        /// <summary>
        /// Defaults to Prefix. Any value other than All, when labeling is not in model space,
        /// routes the layer through GetUniqueLayoutLayer.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix
            = EnumFormattingDefinition.Create<LayoutLayerNameAffix>("Unique Layout Layers", LayoutLayerNameAffix.Prefix);
        private static readonly BoolFormattingDefinition AnnotativeDef
            = BoolFormattingDefinition.Create("Annotative", true);
        private static readonly EnumFormattingDefinition<Capitalization> CapitalizationDef
            = EnumFormattingDefinition.Create<Capitalization>("Capitalization", Capitalization.Uppercase);
        private static readonly EnumFormattingDefinition<Orientation> OrientationDef
            = EnumFormattingDefinition.Create<Orientation>("Orientation", Orientation.View);
        /// <summary>
        /// Rotation is entered in degrees, with both -360 and 360 excluded, and CreateMLeaders
        /// converts it to radians before use.
        /// </summary>
        private static readonly NumberFormattingDefinition RotationDef
            = NumberFormattingDefinition.Create("Rotation", default, -360, 360, Inclusivity.Exclusive);
        /// <summary>
        /// The X and Y offsets are bounded only by the double range and are handed to
        /// Location.GetTranslation with the orientation.
        /// </summary>
        private static readonly NumberFormattingDefinition HorizOffsetDef
            = NumberFormattingDefinition.Create("X Offset", "Horizontal Offset", default, double.MinValue, double.MaxValue, Inclusivity.Exclusive);
        private static readonly NumberFormattingDefinition VertOffsetDef
            = NumberFormattingDefinition.Create("Y Offset", "Vertical Offset", default, double.MinValue, double.MaxValue, Inclusivity.Exclusive);
        private static readonly BoolFormattingDefinition DoPlanReadableDef
            = BoolFormattingDefinition.Create("Plan-Readable", false);
        /// <summary>
        /// The plan-readable threshold defaults to 180 degrees, with both 0 and 360 excluded, and
        /// is compared in radians against the normalized rotation.
        /// </summary>
        private static readonly NumberFormattingDefinition PlanReadableDef
            = NumberFormattingDefinition.Create("Plan-Readable Threshold", 180, 0, 360, Inclusivity.Exclusive);

        /// <summary>
        /// Yields the same static definitions whatever settings it is given, since the settings
        /// argument is not read.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
        {
            yield return StyleDef;  // Style
            yield return LayerDef;  // Layer
            yield return UniqueLayoutLayerNamingAffix;  // Unique Layout Layername
            yield return AnnotativeDef; // Annotative
            yield return CapitalizationDef;  // Capitalization
            yield return OrientationDef;    // Orientation
            yield return RotationDef;   // Rotation
            yield return DoPlanReadableDef;   // Do Plan-Readable
            yield return PlanReadableDef;   // Plan-Readable Threshold
            yield return HorizOffsetDef;    // Horizontal Offset
            yield return VertOffsetDef;    // Vertical Offset
        }

        /// <summary>
        /// Chains visibility: the Plan-Readable toggle shows only when Orientation is Object, and
        /// its threshold shows only while that toggle is both visible and on.
        /// </summary>
        static MLeaderProvider()
        {
            DoPlanReadableDef.IsVisibleSelector =
                settings => OrientationDef.Parse(settings) == Orientation.Object;
            PlanReadableDef.IsVisibleSelector =
                settings => DoPlanReadableDef.IsVisible(settings) && DoPlanReadableDef.Parse(settings);
        }

        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;
        public override DataContentsType DataContentsType => DataContentsType.RequiredText;
        public override ViewType ViewTypes => ViewType.All;

        public MLeaderProvider(IList<DataSourceProvider> anchorProviders,
            IList<DataSourceProvider> dataSourceProviders, IList<RequiredSourceProvider> requiredProviders) :
            base(anchorProviders, dataSourceProviders, requiredProviders)
        {
        }

        /// <summary>
        /// The names from GetDataContentsNames come from the selected style, so the style setting
        /// is the only dependency.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            yield return StyleDef.SerializedName;
        }

        /// <summary>
        /// Opens the style chosen in the settings and lists the text fields it needs; for a content
        /// type other than block or MText the list is empty.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
        {
            List<string> names = new List<string>();
            using (var trans = db.TransactionManager.StartTransaction())
            {
                ObjectId styleId = StyleDef.Parse(db, labelSettings);
                using (MLeaderStyle style = trans.Get<MLeaderStyle>(styleId, OpenMode.ForRead))
                {
                    switch (style.ContentType)
                    {
                        case ContentType.BlockContent:
                            // For block content, every attribute definition in the style's block
                            // contributes its tag, except constant ones, which need no text.
                            using (BlockTableRecord block = trans.Get<BlockTableRecord>(style.BlockId, OpenMode.ForRead))
                                if (block.HasAttributeDefinitions)
                                    foreach (ObjectId attId in block.Cast<ObjectId>().Where(id => id.ObjectClass.Equals(RXObject.GetClass(typeof(AttributeDefinition)))))
                                        using (AttributeDefinition attDef = trans.Get<AttributeDefinition>(attId, OpenMode.ForRead))
                                            if (!attDef.Constant)
                                                names.Add(attDef.Tag);
                            break;
                        case ContentType.MTextContent:
                            // MText content needs one text value, reported under the single name
                            // "|Default|".
                            names.Add("|Default|");
                            break;
                        default:
                            break;
                    }
                    return names;
                }
            }
        }

        /// <summary>
        /// Creates a blank MLeader for each point or segment location that has no label yet and
        /// stores the new id on the location; it sets no style, layer or content.
        /// </summary>
        private static void UpdateMLeaders(Database db, Transaction trans,
            LocationsInfo locations, ProcessingInfo processInfo)
        {
            using ModelSpaceBundle bundle = trans.GetModelSpaceBundle(db);
            foreach (Location location in locations.Points.Concat(locations.Segments).Where(l => l.LabelId.IsNull))
            {
                using MLeader mld = new MLeader();
                mld.PostMLeaderToDb(db);
                trans.AddNewlyCreatedDBObject(mld, true);
                mld.SetDatabaseDefaults(db);
                location.LabelId = mld.Id;
            }
        }

        /// <summary>
        /// Reads all settings once, then for every location builds or refreshes one multileader and
        /// calls processInfo.OnLabelUpdated after each.
        /// </summary>
        private static void CreateMLeaders(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            LabelSettings labelSettings = processInfo.LabelSettings;
            ObjectId styleId = StyleDef.Parse(db, labelSettings);
            ObjectId layerId = LayerDef.Parse(db, labelSettings);
            LayoutLayerNameAffix layoutLayerNaming = UniqueLayoutLayerNamingAffix.Parse(labelSettings);
            double xOffset = HorizOffsetDef.Parse(labelSettings);
            double yOffset = VertOffsetDef.Parse(labelSettings);
            // The user rotation is added to the angle from the world X axis to the drawing's UCS X
            // direction, measured about Z, so a rotation of 0 follows the current UCS.
            double rotation = RotationDef.Parse(labelSettings).ToRadians() + Vector3d.XAxis.GetAngleTo(db.Ucsxdir, Vector3d.ZAxis);
            // A checked Annotative setting yields True here. False is what selects the
            // plain-scale branch further down.
            AnnotativeStates annot = AnnotativeDef.Parse(labelSettings) ? AnnotativeStates.True : AnnotativeStates.False;
            Orientation orientation = OrientationDef.Parse(labelSettings);
            bool doPlanReadable = DoPlanReadableDef.Parse(labelSettings);
            double planReadableThreshold = PlanReadableDef.Parse(labelSettings).ToRadians();
            using DBDictionary styleDict = trans.Get<DBDictionary>(LabelProvider.CurrentDatabase.MLeaderStyleDictionaryId, OpenMode.ForWrite);
            using MLeaderStyle style = trans.Get<MLeaderStyle>(styleId, OpenMode.ForRead);
            using MLeaderStyle curStyle = new MLeaderStyle(style);
            int dupNumber = 0;
            // The copy's name is the style name plus a counter starting at 0. For a style named
            // Std it tries Std0, then Std1, and so on until the dictionary holds no such entry.
            string curStyleName = style.Name + dupNumber;
            while (styleDict.Contains(curStyleName))
            {
                curStyleName = style.Name + ++dupNumber;
            }
            styleDict.SetAt(curStyleName, curStyle);
            trans.AddNewlyCreatedDBObject(curStyle, true);

            // Create the MLeaders
            foreach (Location location in locations.AllLocations)
            {
                MLeader mld;
                // A location without a label id gets a new multileader in the database, and the id
                // is stored back on the location; otherwise the existing label is reopened for
                // write.
                if (location.LabelId.IsNull)
                {
                    mld = new MLeader();
                    mld.PostMLeaderToDb(db);
                    trans.AddNewlyCreatedDBObject(mld, true);
                    mld.SetDatabaseDefaults(db);
                    location.LabelId = mld.Id;
                }
                else
                    mld = trans.Get<MLeader>(location.LabelId, OpenMode.ForWrite);

                using (mld)
                {
                    // Every existing leader is removed, so a reused label ends up with exactly one
                    // leader at the current location point.
                    foreach (int leaderIndex in mld.GetLeaderIndexes())
                        mld.RemoveLeader(leaderIndex);
                    mld.AddLeaderLine(location.Point);

                    // Layout labeling puts each label on a layer derived from the base layer and
                    // the location's layout name. Model space labeling, or the All affix, uses the
                    // base layer directly.
                    if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && layoutLayerNaming != LayoutLayerNameAffix.All)
                        mld.LayerId = GetUniqueLayoutLayer(db, layerId, location.LayoutName, layoutLayerNaming);
                    else
                        mld.LayerId = layerId;

                    mld.MLeaderStyle = styleId;    // reset the style after changing the layer
                    mld.SetFromStyle();
                    mld.Annotative = AnnotativeStates.True;  // Need this for the dimscale computation to act correctly
                    mld.Scale = 1;  // Test
                    mld.SetScale(1);    // Test
                    mld.Annotative = style.Annotative; // Put it back

                    // These four sizes are copied from the selected style after the style has been
                    // reapplied.
                    mld.ArrowSize = style.ArrowSize;
                    mld.LandingGap = style.LandingGap;
                    mld.TextHeight = style.TextHeight;
                    mld.DoglegLength = style.DoglegLength;

                    // GetTranslation yields an offset vector and a rotation adjustment for this
                    // location from the offsets and orientation, and the adjustment is added to
                    // the base rotation.
                    location.GetTranslation(xOffset, yOffset, orientation, out Vector3d offset, out double adjustment);
                    double curRotation = rotation + adjustment;
                    // Plan-readable flip: add 90 degrees, normalize, subtract 180 degrees when the
                    // threshold is reached, then take the 90 back off. With threshold 180, a
                    // rotation of 200 becomes 290, is flipped to 110 and ends at 20; a rotation of
                    // 30 becomes 120, is left alone and ends at 30.
                    if (orientation == Orientation.Object && doPlanReadable)
                    {
                        const double offset90deg = Math.PI / 2;
                        curRotation += offset90deg;
                        curRotation %= 2 * Math.PI;
                        // C# % keeps the sign of the dividend, so a negative remainder is shifted
                        // into the range 0 to 2π before the threshold test.
                        if (curRotation < 0)
                            curRotation += 2 * Math.PI;
                        if (curRotation >= planReadableThreshold)
                            curRotation -= Math.PI;
                        curRotation -= offset90deg;
                    }
                    PartReferences refs = location.PartReferences;
                    switch (mld.ContentType)
                    {
                        // Block content is placed at the point plus offset, rotated, and given one
                        // new attribute reference per attribute definition in its block, with text
                        // looked up by tag.
                        case ContentType.BlockContent:
                            mld.BlockPosition = location.Point + offset; // location needs to go through the struct
                            mld.BlockRotation = curRotation; // same with rotation
                            using (BlockTableRecord blkDef = trans.Get<BlockTableRecord>(mld.BlockContentId, OpenMode.ForRead))
                                if (blkDef.HasAttributeDefinitions)
                                    foreach (ObjectId attId in blkDef.Cast<ObjectId>().Where(id => id.ObjectClass.Equals(RXObject.GetClass(typeof(AttributeDefinition)))))
                                    using (AttributeDefinition attDef = trans.Get<AttributeDefinition>(attId, OpenMode.ForRead))
                                    using (AttributeReference attRef = new AttributeReference())
                                    {
                                        attRef.TextString = processInfo.GetText(attDef.Tag, db, refs); // Give the attref a string
                                        mld.SetBlockAttribute(attId, attRef);
                                    }
                            break;
                        case ContentType.MTextContent:
                            // The MText is read from the leader, edited, and assigned back through
                            // the MText property to apply the new contents and rotation.
                            MText mtext = mld.MText;
                            mtext.Contents = processInfo.GetText(db, refs);
                            mtext.Rotation = curRotation;
                            mld.MText = mtext;
                            mld.TextLocation = location.Point + offset; // Text node seems to be at upper right of text
                            break;
                    }
                    // Points the leader at the temporary copy, flips TextAlignAlwaysLeft on the
                    // copy twice so its value ends where it began, then points the leader back at
                    // the selected style; only the copy is edited.
                    mld.MLeaderStyle = curStyle.Id;
                    curStyle.TextAlignAlwaysLeft = !curStyle.TextAlignAlwaysLeft;
                    curStyle.TextAlignAlwaysLeft = !curStyle.TextAlignAlwaysLeft;
                    mld.MLeaderStyle = style.Id;

                    mld.Annotative = AnnotativeStates.True;  // Need this for the dimscale computation to act correctly
                    // The scale is read while the label is annotative, as the earlier step
                    // requires, and is then squared or kept.
                    double labelScale = mld.GetScale();
                    // When annot is True, which means the Annotative setting is on, the scale is
                    // squared. For example, a label scale of 4 becomes 16. Otherwise the scale is
                    // used unchanged.
                    if (annot != AnnotativeStates.False)
                        mld.Scale = Math.Pow(labelScale, 2);
                    else
                        mld.Scale = labelScale;
                    // The chosen annotative state is applied only after the scale is set, followed
                    // by SetScale(1).
                    mld.Annotative = annot;
                    mld.SetScale(1);

                    // The text attachment type is copied from the selected style after all the
                    // style switching above.
                    mld.TextAttachmentType = style.TextAttachmentType;

                    // Adds an annotation scale to the label for this location, using the base
                    // class's handling.
                    AddAnnotationScale(mld, location);
                }
                processInfo.OnLabelUpdated();
            }

            // The style copy is erased only after every location is done, since each label
            // switches to it during the loop.
            curStyle.Erase();
        }

        /// <summary>
        /// Public entry point, which passes straight through to CreateMLeaders.
        /// </summary>
        public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            CreateMLeaders(db, trans, processInfo, locations);
        }

        /// <summary>
        /// Returns the id of every MLeader in model space, however many locations there are;
        /// processInfo and locations are not read.
        /// </summary>
        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            using ModelSpaceBundle bundle = trans.GetModelSpaceBundle(db, OpenMode.ForRead);
            var filter = RXObject.GetClass(typeof(MLeader));
            List<ObjectId> labelIds = bundle.ModelSpace.Cast<ObjectId>().Where(id => id.ObjectClass.Equals(filter)).ToList();
            return labelIds;
        }

        /// <summary>
        /// Opens each given id for write as an MLeader and erases it, one at a time.
        /// </summary>
        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
        {
            foreach (ObjectId id in toDelete)
            {
                using MLeader mld = trans.Get<MLeader>(id, OpenMode.ForWrite);
                mld.Erase();
            }
        }
    }
}
