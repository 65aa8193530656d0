/*
 * Places and updates multiline text labels in model space, and adds extension methods that read
 * and write a multileader's scale through native calls. MTextProvider declares the formatting
 * settings it exposes, and CreateLabels hands each batch of locations to CreateMTexts.
 * CreateMTexts parses every setting once, resolves a layer, then creates or reopens one MText per
 * location and writes its position, contents, rotation, style and size. GetLabelIds reports the
 * MText ids already in model space, and DeleteLabels erases the ids it is given. The static
 * constructor ties the visibility of the plan-readable settings to the chosen orientation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using AcMgDatabaseServices = Autodesk.AutoCAD.DatabaseServices;
using AcMgApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Extension methods on MLeader that reach the native scale getter and setter, which these
    /// methods call directly through P/Invoke instead of going through the managed wrapper.
    /// </summary>
    public static class MLeaderExtensions
    {
        /// <summary>
        /// Native library that every import in the two nested classes binds to.
        /// </summary>
        private const string ACDBDLL = "acdb25.dll";

        /// <summary>
        /// Chooses the import set by pointer size: 4 bytes or less means a 32-bit process and uses
        /// AcDbMLeader, otherwise AcDbMLeader64. The managed object's UnmanagedObject pointer is
        /// passed as the native this pointer.
        /// </summary>
        public static double GetScale(this MLeader mldr)
        {
            if (IntPtr.Size <= 4)
            {
                return AcDbMLeader.scale(mldr.UnmanagedObject);
            }
            else
            {
                return AcDbMLeader64.scale(mldr.UnmanagedObject);
            }
        }

        /// <summary>
        /// Same pointer-size dispatch as GetScale, written with the test reversed, so 8-byte
        /// pointers go to AcDbMLeader64.
        /// </summary>
        public static void SetScale(this MLeader mldr, double scale)
        {
            if (IntPtr.Size > 4)
            {
                AcDbMLeader64.setScale(mldr.UnmanagedObject, scale);
            }
            else
            {
                AcDbMLeader.setScale(mldr.UnmanagedObject, scale);
            }
        }

        /// <summary>
        /// Imports for 32-bit processes. The functions are bound by exact exported symbol names
        /// with the ThisCall convention because they are native member functions.
        /// </summary>
        static class AcDbMLeader
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport(ACDBDLL, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?scale@AcDbMLeader@@QBENXZ")]
            public static extern double scale(IntPtr mleader);
            [DllImport(ACDBDLL, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?setScale@AcDbMLeader@@QAE?AW4ErrorStatus@Acad@@N@Z")]
            public static extern Autodesk.AutoCAD.Runtime.ErrorStatus setScale(IntPtr mleader, double scale);

        }

        /// <summary>
        /// Imports for 64-bit processes. They use the same native library as the 32-bit set, but
        /// their exported symbol names differ.
        /// </summary>
        static class AcDbMLeader64
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport(ACDBDLL, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?scale@AcDbMLeader@@QEBANXZ")]
            public static extern double scale(IntPtr mleader);
            [DllImport(ACDBDLL, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?setScale@AcDbMLeader@@QEAA?AW4ErrorStatus@Acad@@N@Z")]
            public static extern Autodesk.AutoCAD.Runtime.ErrorStatus setScale(IntPtr mleader, double scale);
        }

    }
}
namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    internal sealed class MTextProvider : LabelProvider, IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>, IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>, IAnchorTo<AssemblyProvider>, ISourceFrom<AssemblyProvider>, IAnchorTo<BlockDataProvider>, ISourceFrom<BlockDataProvider>, IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>, IAnchorTo<HatchProvider>, ISourceFrom<HatchProvider>, IAnchorTo<LineProvider>, ISourceFrom<LineProvider>, IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>, IAnchorTo<CogoPointProvider>, ISourceFrom<CogoPointProvider>, IAnchorTo<SurveyPointProvider>, ISourceFrom<SurveyPointProvider>, IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>, IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>, IAnchorTo<SurveyFigureProvider>, ISourceFrom<SurveyFigureProvider>
    {
        #region - FormattingDefinitions -

        /// <summary>
        /// Each definition below is created once for the type and shared by every MTextProvider
        /// instance. Its parsed value is read from the LabelSettings passed in at label creation
        /// time.
        /// </summary>
        private static readonly SelectionFormattingDefinition StyleDef = SelectionFormattingDefinition.Create(
          "Style",
          new TextStyleTemplate());
        private static readonly SelectionFormattingDefinition LayerDef = SelectionFormattingDefinition.Create(
            "Layer",
            new LayerTemplate());
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix = EnumFormattingDefinition.Create(
            "Unique Layout Layers",
            LayoutLayerNameAffix.Prefix);
        private static readonly BoolFormattingDefinition AnnotativeDef = BoolFormattingDefinition.Create(
          "Annotative",
          true);
        private static readonly EnumFormattingDefinition<Justification> JustifyDef = EnumFormattingDefinition.Create(
            "Justify",
            Justification.MiddleCenter);
        private static readonly NumberFormattingDefinition HeightDef = NumberFormattingDefinition.Create(
            "Display Height",
            "Height",
            1,
            0.0d,
            double.MaxValue,
            Inclusivity.Exclusive);
        private static readonly NumberFormattingDefinition WidthDef = NumberFormattingDefinition.Create(
            "Display Width",
            "Width",
            1,
            0.0d,
            double.MaxValue,
            Inclusivity.Exclusive);
        private static readonly EnumFormattingDefinition<Orientation> OrientationDef = EnumFormattingDefinition.Create(
            "Orientation",
            Orientation.View);
        /// <summary>
        /// Rotation is entered in degrees. A default of 0 adds nothing beyond the UCS angle and the
        /// per-location direction.
        /// </summary>
        private static readonly NumberFormattingDefinition RotationDef = NumberFormattingDefinition.Create(
            "Rotation",
            0,
            -360d,
            360d,
            Inclusivity.Exclusive);
        private static readonly NumberFormattingDefinition HorizOffsetDef = NumberFormattingDefinition.Create(
            "X Offset",
            "Horizontal Offset",
            0,
            double.MinValue,
            double.MaxValue,
            Inclusivity.Exclusive);
        private static readonly NumberFormattingDefinition VertOffsetDef = NumberFormattingDefinition.Create(
            "Y Offset",
            "Vertical Offset",
            0,
            double.MinValue,
            double.MaxValue,
            Inclusivity.Exclusive);
        /// <summary>
        /// Line spacing factor defaults to 1 and is bounded between 0.25 and 4, with both bounds
        /// fully inclusive.
        /// </summary>
        private static readonly NumberFormattingDefinition LineSpaceDef = NumberFormattingDefinition.Create(
            "Line Space Factor",
            1d,
            0.25d,
            4.0d,
            Inclusivity.FullInclusive);
        private static readonly BoolFormattingDefinition BackgroundMaskDef = BoolFormattingDefinition.Create(
          "Background Mask",
          true);
        private static readonly BoolFormattingDefinition TextFrameDef = BoolFormattingDefinition.Create(
          "Text Frame",
          false);
        private static readonly BoolFormattingDefinition DoPlanReadableDef = BoolFormattingDefinition.Create(
            "Plan-Readable",
            false);
        /// <summary>
        /// Threshold in degrees, default 180, converted to radians before it is compared in
        /// CreateMTexts.
        /// </summary>
        private static readonly NumberFormattingDefinition PlanReadableDef = NumberFormattingDefinition.Create(
            "Plan-Readable Threshold",
            180d,
            0.0d,
            360d,
            Inclusivity.Exclusive);

        /// <summary>
        /// Returns every definition declared above. The Parse calls in CreateMTexts read values
        /// back from settings keyed by these same instances.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
        {
            yield return StyleDef;
            yield return LayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return AnnotativeDef;
            yield return JustifyDef;
            yield return OrientationDef;
            yield return RotationDef;
            yield return DoPlanReadableDef;
            yield return PlanReadableDef;
            yield return HeightDef;
            yield return WidthDef;
            yield return HorizOffsetDef;
            yield return VertOffsetDef;
            yield return LineSpaceDef;
            yield return BackgroundMaskDef;
            yield return TextFrameDef;
        }

        /// <summary>
        /// The visibility selectors are assigned here because each lambda refers to other static
        /// definitions. The plan-readable toggle shows only for Object orientation, and its
        /// threshold shows only when the toggle is both visible and on.
        /// </summary>
        static MTextProvider()
        {
            DoPlanReadableDef.IsVisibleSelector = r => OrientationDef.Parse(r) == Orientation.Object;
            PlanReadableDef.IsVisibleSelector = r => DoPlanReadableDef.IsVisible(r) && DoPlanReadableDef.Parse(r);
        }

        #endregion

        /// <summary>
        /// Fixed capabilities reported to the base LabelProvider.
        /// </summary>
        public override string Name => "Multiline Text";
        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;
        public override bool SupportsXref => true;
        public override DataContentsType DataContentsType => DataContentsType.RequiredText;
        public override ViewType ViewTypes => ViewType.All;
        public override bool SupportsFields => true;

        /// <summary>
        /// Yields one data contents name for any database and settings.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
        {
            yield return "|Default|";
        }

        /// <summary>
        /// Empty sequence: this provider declares no data contents dependencies.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            yield break;
        }

        /// <summary>
        /// Passes the three provider lists to the base class unchanged.
        /// </summary>
        public MTextProvider(
             IList<DataSourceProvider> anchorProviders,
             IList<DataSourceProvider> dataSourceProviders,
             IList<RequiredSourceProvider> requiredProviders)
            : base(
                  anchorProviders: anchorProviders,
                  dataSourceProviders: dataSourceProviders,
                  requiredProviders: requiredProviders) { }

        /// <summary>
        /// Opens each id for write as MText and erases it, all inside the caller's transaction. The
        /// erase takes effect only when that transaction commits.
        /// </summary>
        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
        {
            foreach (var labelId in toDelete)
            {
                using (var label = trans.Get<MText>(labelId, OpenMode.ForWrite))
                {
                    label.Erase();
                }
            }
        }

        /// <summary>
        /// Opens model space read-only and keeps ids whose runtime class equals MText's class. All
        /// MText in model space is returned, whether or not this provider created it.
        /// </summary>
        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            using (ModelSpaceBundle mSpaceBundle = new ModelSpaceBundle(trans, db, OpenMode.ForRead, OpenMode.ForRead))
            {
                var mtextType = MText.GetClass(typeof(MText));

                return new List<ObjectId>(mSpaceBundle.ModelSpace.Cast<ObjectId>().Where(
                    id => id.ObjectClass.Equals(mtextType)));
            }
        }

        /// <summary>
        /// Every setting is parsed once before the loop, so all locations in one call share the
        /// same formatting.
        /// </summary>
        private static void CreateMTexts(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var labelSettings = processInfo.LabelSettings;

            var orientation = OrientationDef.Parse(labelSettings);
            double horizOffset = HorizOffsetDef.Parse(labelSettings);
            double vertOffset = VertOffsetDef.Parse(labelSettings);
            var attachmentPoint = JustifyDef.Parse(labelSettings).ToAttachmentPoint();
            double textHeight = HeightDef.Parse(labelSettings);
            double textWidth = WidthDef.Parse(labelSettings);
            bool doAnnotative = AnnotativeDef.Parse(labelSettings);
            // The user rotation is converted to radians and then added to the angle from world X
            // to the UCS X direction about Z. This turns a UCS-relative rotation into the world
            // angle that MText.Rotation stores.
            double mtextRotation = RotationDef.Parse(labelSettings).ToRadians() + Vector3d.XAxis.GetAngleTo(db.Ucsxdir, Vector3d.ZAxis);
            double lineSpaceFactor = LineSpaceDef.Parse(labelSettings);
            bool backgroundMask = BackgroundMaskDef.Parse(labelSettings);
            bool textFrame = TextFrameDef.Parse(labelSettings);

            var doPlanReadable = DoPlanReadableDef.Parse(labelSettings);
            var planReadableThreshold = PlanReadableDef.Parse(labelSettings).ToRadians();

            // Style and layer resolve against this database. A null layer id falls through to the
            // TEXTLAYER default below.
            var styleId = StyleDef.Parse(db, labelSettings);
            var layerId = LayerDef.Parse(db, labelSettings);
            var affix = UniqueLayoutLayerNamingAffix.Parse(labelSettings);

            if (layerId.IsNull)
            {
                layerId = GetDefaultMtextLayer(trans, db);
            }

            // Model space is opened for write so that new MText entities can be appended to it.
            using (BlockTable blockTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (var msTabRec = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
            {
                foreach (var location in locations.AllLocations)
                {
                    MText mtext;

                    // A location with no label yet gets a new MText with database defaults. The
                    // new id is stored back on the location, so a later run reopens and updates
                    // that entity instead of creating another.
                    if (location.LabelId.IsNull)
                    {
                        mtext = new MText();
                        mtext.SetDatabaseDefaults(db);
                        msTabRec.AppendEntity(mtext);
                        trans.AddNewlyCreatedDBObject(mtext, true);
                        location.LabelId = mtext.Id;
                    }
                    else
                    {
                        mtext = trans.Get<MText>(location.LabelId, OpenMode.ForWrite);
                    }

                    using (mtext)
                    {
                        var partRefs = location.PartReferences;
                        var text = processInfo.GetText(db, partRefs);

                        // Existing fields are removed before Contents is reassigned below.
                        if (mtext.HasFields)
                        {
                            mtext.RemoveField();
                        }

                        var offsetVector = new Vector2d(horizOffset, vertOffset);

                        // The location converts the user offset according to the orientation, and
                        // it also returns an extra rotation that is added on top of the UCS-based
                        // rotation.
                        location.GetTranslation(
                            offsetVector,
                            orientation,
                            out var translationVector,
                            out var directionalRotation
                        );

                        var actualRotation = mtextRotation + directionalRotation;

                        //Don't want text to appear upside down if using plan-readable from the object perspective, so take
                        //the previously computed actual rotation and if it is more than the user specified threshold, subtract
                        //180 degrees.
                        if (orientation == Orientation.Object && doPlanReadable)
                        {
                            // Shifting by 90° before the wrap and back by 90° afterwards flips
                            // text whose original angle, taken mod 360°, falls from 90° up to the
                            // threshold plus 90°. For example, 200° with a threshold of 180°
                            // becomes 290°, which is at least 180°, so it becomes 110°, then 20°.
                            // An angle of 45° becomes 135°, which is below the threshold, so it
                            // returns unchanged as 45°.
                            double halfPi = System.Math.PI / 2.0;

                            actualRotation += halfPi;
                            // In C# the % operator keeps the sign of the dividend, so a negative
                            // angle stays negative here. The next step moves it into the 0 to 2π
                            // range.
                            actualRotation %= 2 * System.Math.PI;

                            if (actualRotation < 0)
                            {
                                actualRotation += 2 * System.Math.PI;
                            }

                            if (actualRotation >= planReadableThreshold)
                            {
                                actualRotation -= System.Math.PI;
                            }

                            actualRotation -= halfPi;
                        }

                        // Layout-specific layers are used only when labeling is not model-space only and an
                        // affix is chosen. Every other combination puts the text on the one
                        // resolved layer.
                        if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && affix != LayoutLayerNameAffix.All)
                        {
                            mtext.LayerId = GetUniqueLayoutLayer(db, layerId, location.LayoutName, affix);
                        }
                        else
                        {
                            mtext.LayerId = layerId;
                        }

                        mtext.Location = location.Point + translationVector;
                        mtext.Contents = text;
                        mtext.TextStyleId = styleId;
                        mtext.Attachment = attachmentPoint;
                        mtext.Rotation = actualRotation;
                        mtext.LineSpacingFactor = lineSpaceFactor;
                        mtext.BackgroundFill = backgroundMask;
                        // The property is read back after it is set. When a mask is on, it uses
                        // the drawing background color with a border factor of 1.
                        if (mtext.BackgroundFill)
                        {
                            mtext.UseBackgroundColor = true;
                            mtext.BackgroundScaleFactor = 1;
                        }
                        mtext.ShowBorders = textFrame;

                        // Width and height are divided by the current annotation scale. For
                        // example, a width of 2 at a scale of 0.5 gives 4 drawing units. The width
                        // is set while the entity is marked annotative, the flag is then cleared,
                        // and the location's scale is added through AddAnnotationScale before the
                        // height is set.
                        if (doAnnotative)
                        {
                            mtext.Annotative = AnnotativeStates.True;
                            mtext.Width = textWidth / db.Cannoscale.Scale;
                            mtext.Annotative = AnnotativeStates.False;

                            // Add to Correct Scale
                            AddAnnotationScale(mtext, location);

                            mtext.TextHeight = textHeight / db.Cannoscale.Scale;
                        }
                        else
                        {
                            // In the non-annotative path the entity is marked not annotative.
                            // Width and height are used as given, with no division by the
                            // annotation scale.
                            mtext.Annotative = AnnotativeStates.False;
                            mtext.Width = textWidth;
                            mtext.TextHeight = textHeight;
                        }
                    }

                    // Reported once for each location, after the MText has been disposed, whether
                    // the label was created or updated.
                    processInfo.OnLabelUpdated();
                }
            }
        }

        /// <summary>
        /// Resolves the layer from the TEXTLAYER system variable. The value "." maps to the current
        /// layer, and a name that is not found is created as a new layer with default properties.
        /// </summary>
        private static ObjectId GetDefaultMtextLayer(Transaction trans, Database db)
        {
            ObjectId layerId;

            var textLayerName = AcMgApp.GetSystemVariable("textlayer").ToString();

            if (textLayerName == ".") //current
            {
                layerId = db.Clayer;
            }
            else
            {
                using (LayerTable layTbl = trans.Get<LayerTable>(db.LayerTableId, OpenMode.ForRead))
                {
                    if (layTbl.Has(textLayerName))
                    {
                        layerId = layTbl[textLayerName];
                    }
                    else
                    {
                        using (LayerTableRecord layerTblRec = new LayerTableRecord())
                        {
                            // Assign the layer a name
                            layerTblRec.Name = textLayerName;
                            // The layer table was opened for read, so it must be upgraded to write
                            // before Add can be called.
                            layTbl.UpgradeOpen();

                            layerId = layTbl.Add(layerTblRec);
                            trans.AddNewlyCreatedDBObject(layerTblRec, true);

                        }
                    }
                }

            };
            return layerId;
        }
        /// <summary>
        /// Public entry point that forwards everything to CreateMTexts within the caller's
        /// transaction.
        /// </summary>
        public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            CreateMTexts(db, trans, processInfo, locations);
        }
    }
}
