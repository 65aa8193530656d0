/*
 * Creates and updates single-line DBText labels in model space at the locations a LocationsInfo
 * supplies, styled by formatting definitions read from LabelSettings. FormattingTemplate exposes
 * those definitions in a fixed order, and the static constructor links the readability options so
 * they apply only when orientation is Object. UpdateLabels hands off to UpdateLabelsCore. That
 * method reads every setting once, then for each location either creates a DBText or reopens the
 * existing one, and writes its text, layer, formatting, position and rotation. GetLabels gathers
 * the model-space DBText ids, and ClearLabels erases the ids it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// A label provider that creates Single line AutoCAD text objects.
    /// </summary>
    internal class STextProvider : LabelProvider, IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>,
        IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>, IAnchorTo<HatchProvider>,
        ISourceFrom<HatchProvider>, IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>, IAnchorTo<Polyline3dProvider>,
        ISourceFrom<Polyline3dProvider>, IAnchorTo<AssemblyProvider>, ISourceFrom<AssemblyProvider>, IAnchorTo<BlockDataProvider>,
        ISourceFrom<BlockDataProvider>, IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>, IAnchorTo<LineProvider>,
        ISourceFrom<LineProvider>, IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>, IAnchorTo<CogoPointProvider>,
        ISourceFrom<CogoPointProvider>, IAnchorTo<SurveyPointProvider>, ISourceFrom<SurveyPointProvider>, IAnchorTo<SurveyFigureProvider>,
        ISourceFrom<SurveyFigureProvider>
    {
        #region FormattingDefinitions
        /// <summary>
        /// Resolved to an ObjectId against the drawing's database in UpdateLabelsCore and assigned
        /// to every label's TextStyleId.
        /// </summary>
        private static readonly SelectionFormattingDefinition TextStyleSelectionDefinition =
            SelectionFormattingDefinition.Initialize("Text Style", new TextStyleTemplate()
                // Intentionally left blank
                );
        /// <summary>
        /// The resolved layer id is used as is, or passed through LayerId together with the affix
        /// when the drawing's labeling type is not Standard.
        /// </summary>
        private static readonly SelectionFormattingDefinition DestinationLayerSelectionDefinition =
            SelectionFormattingDefinition.Initialize("Destination Layer", new LayerTemplate(false)
                // Intentionally left blank
                );
        /// <summary>
        /// Consulted only for non-Standard labeling types. The Off value makes labels fall back to
        /// the plain destination layer.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayoutLayerNameAffixDefinition =
            EnumFormattingDefinition<LayoutLayerNameAffix>.Initialize("Layer Name Affix", LayoutLayerNameAffix.Prefix
                // Intentionally left blank
                );
        private static readonly BoolFormattingDefinition IsAnnotativeDefinition =
            BoolFormattingDefinition.Initialize("Annotative", true
                // Intentionally left blank
                );
        private static readonly EnumFormattingDefinition<Justification> StaticJustificationDefinition =
            EnumFormattingDefinition<Justification>.Initialize("Justification of Static Labels", Justification.MiddleCenter
                // Intentionally left blank
                );
        private static readonly NumberFormattingDefinition TextHeightDefinition =
            NumberFormattingDefinition.Initialize("Text Height", "", 1, 0, double.MaxValue, Inclusivity.Exclusive
                // Intentionally left blank
                );
        private static readonly NumberFormattingDefinition WidthFactorDefinition =
            NumberFormattingDefinition.Initialize("Width Factor", 1, 0.001, 10000,
                // Intentionally left blank
                Inclusivity.FullInclusive
                // Intentionally left blank
                );
        /// <summary>
        /// Assigned to DBText.Oblique unchanged, unlike the orientation and flip offsets, which go
        /// through DegreesToRadians.
        /// </summary>
        private static readonly NumberFormattingDefinition ObliqueDefinition =
            NumberFormattingDefinition.Initialize("Oblique Angle", 0, -85, 85, Inclusivity.FullInclusive
                // Intentionally left blank
                );
        private static readonly EnumFormattingDefinition<Orientation> OrientationDefinition =
            EnumFormattingDefinition<Orientation>.Initialize("Orientation", Orientation.View
                // Intentionally left blank
                );
        /// <summary>
        /// Given in degrees, converted to radians, and added to the rotation each location reports.
        /// </summary>
        private static readonly NumberFormattingDefinition OrientationOffset =
            NumberFormattingDefinition.Initialize("Orientation Offset", 0, -360, 360, Inclusivity.Exclusive
                // Intentionally left blank
                );
        /// <summary>
        /// Together with Origin Y, forms the Vector2d that GetRotationAndOriginOffset turns into a
        /// per-location offset.
        /// </summary>
        private static readonly NumberFormattingDefinition TextOriginXDefinition =
            NumberFormattingDefinition.Initialize("Origin X", "", 0, minValue: -double.MaxValue, maxValue: double.MaxValue, inclusivity: Inclusivity.Exclusive
                // Intentionally left blank
                );
        private static readonly NumberFormattingDefinition TextOriginYDefinition =
            NumberFormattingDefinition.Initialize("Origin Y", "", 0, minValue: -double.MaxValue, maxValue: double.MaxValue, inclusivity: Inclusivity.Exclusive
                // Intentionally left blank
                );
        /// <summary>
        /// Has a requisite, set in the static constructor, that orientation is Object.
        /// </summary>
        private static readonly BoolFormattingDefinition ReadabilityEnabledDefinition =
            BoolFormattingDefinition.Initialize("Readability Enabled", false
                // Intentionally left blank
                );
        /// <summary>
        /// Given in degrees. In UpdateLabelsCore it is the threshold, measured after a quarter-turn
        /// shift, at or above which a label is turned by half a turn.
        /// </summary>
        private static readonly NumberFormattingDefinition FigureReadabilityOffset =
            NumberFormattingDefinition.Initialize("Figure Flip Offset", 180, 0, 360, Inclusivity.Exclusive
                // Intentionally left blank
                );
        #endregion

        public override string Name => "Single-Line Text";
        public override bool IsGeometric => true;
        public override bool SupportsFields => true;
        public override ViewType ViewTypes => ViewType.All;
        public override DataContentsType DataContentsType => DataContentsType.RequiredText;
        public override IEnumerable<FormattingDefinition> FormattingTemplate(LabelSettings settings)
        {
            yield return TextStyleSelectionDefinition;
            yield return DestinationLayerSelectionDefinition;
            yield return LayoutLayerNameAffixDefinition;
            yield return IsAnnotativeDefinition;
            yield return StaticJustificationDefinition;
            yield return TextHeightDefinition;
            yield return WidthFactorDefinition;
            yield return ObliqueDefinition;
            yield return OrientationDefinition;
            yield return OrientationOffset;
            yield return ReadabilityEnabledDefinition;
            yield return FigureReadabilityOffset;
            yield return TextOriginXDefinition;
            yield return TextOriginYDefinition;
        }

        /// <summary>
        /// Only the StaticLabel anchor point is offered.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

        /// <summary>
        /// Runs once before the type is first used. FigureReadabilityOffset requires both that
        /// Readability's own requisite holds and that its value is true, so it depends on
        /// orientation being Object as well.
        /// </summary>
        static STextProvider()
        {
            ReadabilityEnabledDefinition.AddRequisites(settings => OrientationDefinition.GetValue(settings) == Orientation.Object);
            FigureReadabilityOffset.AddRequisites(settings => ReadabilityEnabledDefinition.RequisitesMet(settings) && ReadabilityEnabledDefinition.GetValue(settings));
        }

        public STextProvider(
            IList<DataSourceProvider> sources,
            IList<DataSourceProvider> possibleSources,
            IList<RequiredSourceProvider> requiredSources
        )
            : base(sources, possibleSources, requiredSources)
        {
        }

        /// <summary>
        /// Each id is opened as DBText for write and erased inside the caller's transaction, so the
        /// erase lasts only if that transaction commits.
        /// </summary>
        public override void ClearLabels(
            Database db,
            Transaction t,
            IEnumerable<ObjectId> labelsToDelete)
        {
            foreach (var oid in labelsToDelete)
            {
                
                using (var o = t.GetEntity<DBText>(oid, OpenMode.ForWrite))
                {
                    o.Erase();
                }
            }
        }

        protected override List<ObjectId> GetLabels(
            Database db,
            Transaction t,
            ProcessingInfo info,
            LocationsInfo locationsInfo
        )
        {
            // Model space is opened read-only because this method only enumerates ids.
            using (var modelSpaceBundle = new ModelSpaceBundle(t, db, OpenMode.ForRead, OpenMode.ForRead))
            {
                var rxClass = RXObject.GetClass(typeof(DBText));

                // The id must match DBText's class exactly, so objects of derived classes are left
                // out. The List is filled inside the using block, before the bundle is disposed.
                return new List<ObjectId>(modelSpaceBundle.ModelSpace.Cast<ObjectId>().Where(id => id.ObjectClass.Equals(rxClass)));
            }
        }
        
        /// <summary>
        /// Supplies no definition variables.
        /// </summary>
        internal override IEnumerable<string> DefinitionVariables()
        {
            yield break;
        }

        internal override IEnumerable<string> CalloutVariables(Database db, LabelSettings settings)
        {
            // Yields a single empty string.
            yield return "";
        }

        private void UpdateLabelsCore(
            Database db,
            Transaction t,
            ProcessingInfo info,
            LocationsInfo locationsInfo
        )
        {
            // All settings are read once before the loop, so every label in one pass gets the same
            // formatting.
            var settings = info.LabelSettings;
            var textStyleId = TextStyleSelectionDefinition.GetValue(db, settings);
            var layerId = DestinationLayerSelectionDefinition.GetValue(db, settings);
            var affix = LayoutLayerNameAffixDefinition.GetValue(settings);
            var annotative = IsAnnotativeDefinition.GetValue(settings);
            var justification = StaticJustificationDefinition.GetValue(settings);
            var height = TextHeightDefinition.GetValue(settings);
            var widthFactor = WidthFactorDefinition.GetValue(settings);
            var oblique = ObliqueDefinition.GetValue(settings);
            var orientation = OrientationDefinition.GetValue(settings);
            var orientationOffset = OrientationOffset.GetValue(settings).DegreesToRadians();
            var xTextOrigin = TextOriginXDefinition.GetValue(settings);
            var yTextOrigin = TextOriginYDefinition.GetValue(settings);
            var readability = ReadabilityEnabledDefinition.GetValue(settings);
            var readabilityOffsetValue = FigureReadabilityOffset.GetValue(settings).DegreesToRadians();

            // Passed to each location, which derives the offset actually applied to its origin.
            var originOffset = new Vector2d(xTextOrigin, yTextOrigin);

            // Opened for write because new labels are appended to model space.
            using (var modelSpace = t.GetModelspace(db, OpenMode.ForWrite, OpenMode.ForRead))
            {
                foreach (var location in locationsInfo.GetLocations())
                {
                    DBText label;
                    // A null LabelId means this location has no label yet.
                    if (location.LabelId.IsNull)
                    {
                        // This is a new label
                        label = new DBText();
                        // The entity is appended and registered with the transaction before
                        // SetDatabaseDefaults runs, so the defaults come from db. Storing the new
                        // id on the location lets a later pass reopen this label instead of
                        // creating another.
                        modelSpace.ModelSpace.AppendEntity(label);
                        t.AddNewlyCreatedDBObject(label, true);
                        label.SetDatabaseDefaults(db);
                        location.SetLabelId(label.Id);
                    }
                    else
                    {
                        // Get the current label
                        label = t.GetEntity<DBText>(location.LabelId, OpenMode.ForWrite);
                    }

                    // Disposes the DBText whether it was newly created or reopened.
                    using (label)
                    {
                        var refs = location.GetReferences();

                        // Newlines become spaces because a DBText holds only one line.
                        label.TextString = info.UpdatedText(
                            db, refs).Replace(Environment.NewLine, @" ");
                        label.TextStyleId = textStyleId;

                        // The affix is applied only for non-Standard labeling types, and the layer
                        // is derived from the location's first source id.
                        if (info.DrawingSettings.LabelingType != LabelingType.Standard && affix != LayoutLayerNameAffix.Off)
                        {
                            label.LayerId = LayerId(db, layerId, location.GetFirstSourceId(), affix);
                        }
                        else
                        {
                            label.LayerId = layerId;
                        }

                        label.Annotative = annotative ? 
                            AnnotativeStates.True : 
                            AnnotativeStates.False;

                        // Justification is set before the points below, because both Position and
                        // AlignmentPoint are then set to the same point.
                        label.Justify = justification.ToAcDbJustification();
                        label.Height = height;
                        label.WidthFactor = widthFactor;
                        label.Oblique = oblique;

                        // The location reports both its own offset and its own rotation for the
                        // chosen orientation, and both are used below.
                        location.GetRotationAndOriginOffset(originOffset, orientation, out var byLocationOffset, out var byLocationRotation);
                        // In radians: the user offset plus the rotation the location reports.
                        var rotation = orientationOffset + byLocationRotation;

                        // Readability flip. The rotation is shifted by a quarter turn, wrapped
                        // into [0, 2π), turned back by π if it has reached the threshold, then
                        // shifted back. With the default 180° threshold, a 200° rotation becomes
                        // 290°, which is at or above 180°, so it drops to 110° and ends at 20°. A
                        // 30° rotation becomes 120°, stays, and ends at 30°. Final rotations
                        // therefore lie in [-90°, 90°).
                        if (orientation == Orientation.Object && readability)
                        {
                            var offset = Math.PI / 2;
                            rotation += offset;
                            // C# % keeps the sign of the dividend, so a negative rotation stays
                            // negative here and is corrected just below.
                            rotation %= (Math.PI * 2);

                            if (rotation < 0)
                            {
                                rotation += Math.PI * 2;
                            }

                            if (rotation >= readabilityOffsetValue)
                            {
                                rotation -= Math.PI;
                            }

                            rotation -= offset;
                        }

                        // Both points get the same value, so the label lands on the same spot
                        // whatever its justification.
                        label.Position = location.GetOrigin() + byLocationOffset;
                        label.AlignmentPoint = location.GetOrigin() + byLocationOffset;
                        label.Rotation = rotation;
                    }

                    // Counted for new and existing labels alike.
                    info.IncrementUpdateCount();
                }
            }
        }

        /// <summary>
        /// Public entry point that delegates directly to UpdateLabelsCore, using the caller's
        /// transaction.
        /// </summary>
        public void UpdateLabels(
            Database db,
            Transaction t,
            ProcessingInfo info,
            LocationsInfo locationsInfo
        )
        {
            UpdateLabelsCore(db, t, info, locationsInfo);
        }
    }
}
