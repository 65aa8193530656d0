/*
 * Creates and updates AutoCAD dimension entities as labels on the line and curve segments of
 * anchor curves. CreateLabels passes control to CreateDimensions, which reads every formatting
 * setting once and then walks the segment locations grouped by anchor. Line segments get a rotated
 * dimension; curve segments get an arc-length, diametric or radial dimension, chosen by a setting.
 * Each Update method reuses the dimension that the location's LabelId points to when it has the
 * right type, otherwise erases it and appends a new one, writing the new id back to the location.
 * CreateDimensions then sets text, style, annotation scale and layer on the result.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates; using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels {
    /// <summary>
    /// Lists the IAnchorTo and ISourceFrom pair for eight provider types, from alignments to survey
    /// figures.
    /// </summary>
    internal class DimensionLabelProvider : LabelProvider,
        IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>,
        IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
        IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>,
        IAnchorTo<LineProvider>, ISourceFrom<LineProvider>,
        IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>,
        IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>,
        IAnchorTo<SurveyFigureProvider>, ISourceFrom<SurveyFigureProvider> {
        #region Static Fields

        /// <summary>
        /// Parsed to a dimension style ObjectId in CreateDimensions. New dimensions are built with
        /// a null style, so this assignment is what gives them their style.
        /// </summary>
        private static readonly SelectionFormattingDefinition StyleDef = SelectionFormattingDefinition.Create("Style",
            new DimensionStyleTemplate());
        private static readonly SelectionFormattingDefinition LayerDef = SelectionFormattingDefinition.Create("Layer",
            new LayerTemplate(false));
        /// <summary>
        /// Defaults to Prefix. It only matters when labeling is not in model space and the value is
        /// not All; then each dimension goes on a per-layout layer built from the chosen layer.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix>
            UniqueLayoutLayerNamingAffix = EnumFormattingDefinition.Create<LayoutLayerNameAffix>(
            "Unique Layout Layers", LayoutLayerNameAffix.Prefix);
        /// <summary>
        /// Picks which of the three curved update methods handles a curve segment. The default is
        /// ArcLength.
        /// </summary>
        private static readonly EnumFormattingDefinition<CurvedDimensionType>
            CurveTypeDef = EnumFormattingDefinition.Create<CurvedDimensionType>(
            "Curve Dimension Type", CurvedDimensionType.ArcLength);
        private static readonly BoolFormattingDefinition AnnotativeDef = BoolFormattingDefinition.Create(
            "Annotative", true);
        private static readonly EnumFormattingDefinition<Orientation> OrientationDef
            = EnumFormattingDefinition.Create<Orientation>("Orientation", Orientation.View);
        /// <summary>
        /// Degrees, with both bounds exclusive. CreateDimensions turns it into radians, and each
        /// update method adds it to the text rotation in its own way.
        /// </summary>
        private static readonly NumberFormattingDefinition RotationDef =
            NumberFormattingDefinition.Create("Rotation", 0.0, -360.0, 360.0, Inclusivity.Exclusive);
        /// <summary>
        /// Combined with the Y offset into one Vector2d, which is passed to every update method.
        /// </summary>
        private static readonly NumberFormattingDefinition HorizOffsetDef = NumberFormattingDefinition.Create(
            "X Offset", "Horizontal Offset", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);
        private static readonly NumberFormattingDefinition VertOffsetDef = NumberFormattingDefinition.Create(
            "Y Offset", "Vertical Offset", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        #endregion Static Fields

        #region Constructors

        /// <summary>
        /// Creates new <see cref="DimensionLabelProvider"/>.
        /// </summary>
        public DimensionLabelProvider(IList<DataSourceProvider> anchorProviders, IList<DataSourceProvider> dataSourceProviders,
            IList<RequiredSourceProvider> requiredProviders)
            : base(anchorProviders, dataSourceProviders, requiredProviders) { }

        #endregion Constructors

        #region Properties

        public override string Name { get { return "Dimensions"; } }

        public override bool SupportsXref { get { return true; } }

        /// <summary>
        /// The text starts as "&lt;&gt;", AutoCAD's placeholder for the measured value, and the
        /// Text data contents can override it.
        /// </summary>
        public override DataContentsType DataContentsType { get { return DataContentsType.OverriddenText; } }

        public override bool SupportsFields => true;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Ignores the settings argument and always yields the same nine definitions.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings) {
            yield return StyleDef;
            yield return LayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return CurveTypeDef;
            yield return AnnotativeDef;
            yield return OrientationDef;
            yield return RotationDef;
            yield return HorizOffsetDef;
            yield return VertOffsetDef;
        }

        public override AnchorPoint AnchorPoints { get { return AnchorPoint.Segments; } }

        /// <summary>
        /// These two flags match the only two segment types that CreateDimensions accepts.
        /// </summary>
        public override SegmentOptions SegmentOptions {
            get { return SegmentOptions.Line | SegmentOptions.Curve; }
        }

        /// <summary>
        /// Opens each id for write and erases it. An id that does not refer to a Dimension would
        /// make the typed Get fail.
        /// </summary>
        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete) {
            foreach (var id in toDelete) {
                using (var dimension = trans.Get<Dimension>(id, OpenMode.ForWrite)) {
                    dimension.Erase();
                }
            }
        }

        /// <summary>
        /// Ignores processInfo and locations. It returns every model-space entity whose class
        /// derives from Dimension, including dimensions this provider did not create.
        /// </summary>
        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo,
            LocationsInfo locations) {
            using (var modelSpace = trans.GetModelSpaceBundle(db, OpenMode.ForRead)) {
                // Checking ObjectId.ObjectClass against the runtime class filters entities without
                // opening each one.
                var dimensionClass = RXObject.GetClass(typeof(Dimension));
                return modelSpace.ModelSpace.Cast<ObjectId>()
                    .Where(id => id.ObjectClass.IsDerivedFrom(dimensionClass))
                    .ToList();
            }
        }

        /// <summary>
        /// Text content depends on no other data content, so nothing is yielded.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsDependencies() {
            yield break;
        }

        /// <summary>
        /// The only content name. CreateDimensions looks it up by this exact key.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings) {
            yield return "Text";
        }

        /// <summary>
        /// Every setting is parsed once, before the loop, so all segments in one run share the same
        /// formatting.
        /// </summary>
        private void CreateDimensions(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations) {
            var labelSettings = processInfo.LabelSettings;
            var styleId = StyleDef.Parse(db, labelSettings);
            var dimLayerId = LayerDef.Parse(db, labelSettings);
            var uniqueNameAffix = UniqueLayoutLayerNamingAffix.Parse(labelSettings);
            var curvedDimType = CurveTypeDef.Parse(labelSettings);
            var annotative = AnnotativeDef.Parse(labelSettings);
            var orientation = OrientationDef.Parse(labelSettings);
            // The setting is stored in degrees, but the text rotations below are set in radians.
            var rotation = RotationDef.Parse(labelSettings).ToRadians();
            var horizOffset = HorizOffsetDef.Parse(labelSettings);
            var vertOffset = VertOffsetDef.Parse(labelSettings);
            var offsets = new Vector2d(horizOffset, vertOffset);

            // Grouping by AnchorId keeps each anchor curve open for read while its segments are
            // handled. The update methods still open the same curve again for each segment.
            foreach (var anchorSegments in locations.Segments.GroupBy(l => l.AnchorId)) {
                using (trans.Get<Curve>(anchorSegments.Key, OpenMode.ForRead)) {
                    foreach (var segment in anchorSegments) {
                        Dimension dim;
                        // SegmentTypes must be exactly Line or Curve. A combined or empty flag
                        // value throws ArgumentException.
                        switch (segment.SegmentTypes) {
                            case SegmentOptions.Line:
                                dim = UpdateRotatedDimension(db, trans, segment, orientation, offsets, rotation);
                                break;
                            case SegmentOptions.Curve:
                                switch (curvedDimType) {
                                    case CurvedDimensionType.Diametric:
                                        dim = UpdateDiametricDimension(db, trans, segment, orientation, offsets, rotation);
                                        break;
                                    case CurvedDimensionType.ArcLength:
                                        dim = UpdateArcDimension(db, trans, segment, orientation, offsets, rotation);
                                        break;
                                    case CurvedDimensionType.Radial:
                                        dim = UpdateRadialDimension(db, trans, segment, orientation, offsets, rotation);
                                        break;
                                    default:
                                        throw new ArgumentException();
                                }
                                break;
                            default:
                                throw new ArgumentException();
                        }
                        // Disposing here ends this method's use of the dimension. It has already
                        // been added to the transaction, or opened through it, by the update
                        // method.
                        using (dim) {
                            PartReferences references = segment.PartReferences;
                            // "<>" keeps the measured value. For example, Append with " TYP" gives
                            // "<> TYP", Prepend with "L=" gives "L=<>", and Replace drops the
                            // measurement. With no Text entry, or DoOverride false, the text stays
                            // "<>".
                            string text = "<>";
                            if (processInfo.LabelSettings.DataContents.TryGetValue("Text", out var contents) && contents.DoOverride) {
                                var newText = contents.GetFieldText(db, processInfo, references);
                                switch (contents.Mode) {
                                    case FieldOverrideMode.Replace:
                                        text = newText;
                                        break;
                                    case FieldOverrideMode.Append:
                                        text += newText;
                                        break;
                                    case FieldOverrideMode.Prepend:
                                        text = newText + text;
                                        break;
                                    default: break;
                                }
                            }
                            dim.DimensionText = text;
                            dim.DimensionStyle = styleId;
                            dim.Annotative = annotative ? AnnotativeStates.True : AnnotativeStates.False;

                            // In layout labeling, an affix other than All sends the dimension to a
                            // layer derived from the segment's layout name. Model-space labeling
                            // always uses the chosen layer.
                            if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace &&
                                uniqueNameAffix != LayoutLayerNameAffix.All) {
                                dim.LayerId = GetUniqueLayoutLayer(db, dimLayerId, segment.LayoutName, uniqueNameAffix);
                            } else {
                                dim.LayerId = dimLayerId;
                            }
                        }

                        // Raised once per segment, after its dimension is fully set.
                        processInfo.OnLabelUpdated();
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same reuse-or-replace pattern as the other three update methods. The text
        /// rotation here uses only the user rotation; the location's own rotation is not applied.
        /// </summary>
        private RadialDimension UpdateRadialDimension(Database db, Transaction trans, LinearLocation location,
            Orientation orientation, Vector2d offset, double rotation) {
            RadialDimension dim = null;
            // An existing label of another type, such as one left over after the curve type
            // setting changed, is erased. A fresh dimension of the right type is then built below.
            if (!location.LabelId.IsNull) {
                var existingDim = trans.Get<Dimension>(location.LabelId, OpenMode.ForWrite);
                if (existingDim is RadialDimension match) {
                    dim = match;
                } else {
                    existingDim.Erase();
                    existingDim.Dispose();
                }
            }
            Point3d center;
            using (var curve = trans.Get<Curve>(location.AnchorId, OpenMode.ForRead)) {
                // The center of the arc segment at the location's parameter is used as the radial
                // dimension's center.
                center = curve.GetArcCenter(location.Parameter);
            }
            if (dim == null) {
                using (var modelSpace = trans.GetModelSpaceBundle(db)) {
                    // Leader length 1, text "<>" and a null style are placeholders.
                    // CreateDimensions overwrites the text and style afterward.
                    dim = new RadialDimension(center, location.Point, 1, "<>", ObjectId.Null);
                    modelSpace.ModelSpace.AppendEntity(dim);
                    trans.AddNewlyCreatedDBObject(dim, true);
                    // Storing the new id on the location lets a later run find and reuse this
                    // dimension.
                    location.LabelId = dim.Id;
                }
            } else {
                dim.Center = center;
                dim.ChordPoint = location.Point;
            }
            // The rotation output is discarded; only the offset translation positions the text.
            location.GetTranslation(offset, orientation, out var translate, out var rot);
            dim.TextPosition = location.Point + translate;
            dim.TextRotation = rotation;
            return dim;
        }

        private ArcDimension UpdateArcDimension(Database db, Transaction trans, LinearLocation location,
            Orientation orientation, Vector2d offset, double rotation) {
            ArcDimension dim = null;
            if (!location.LabelId.IsNull) {
                var existingDim = trans.Get<Dimension>(location.LabelId, OpenMode.ForWrite);
                if (existingDim is ArcDimension match) {
                    dim = match;
                } else {
                    existingDim.Erase();
                    existingDim.Dispose();
                }
            }
            Point3d xline1, xline2, center;
            using (var curve = trans.Get<Curve>(location.AnchorId, OpenMode.ForRead)) {
                // This overload also returns the two extension-line points that the arc dimension
                // spans.
                center = curve.GetArcCenter(location.Parameter, out xline1, out xline2);
            }
            if (dim == null) {
                using (var modelSpace = trans.GetModelSpaceBundle(db)) {
                    dim = new ArcDimension(center, xline1, xline2, location.Point, "<>", ObjectId.Null);
                    modelSpace.ModelSpace.AppendEntity(dim);
                    trans.AddNewlyCreatedDBObject(dim, true);
                    location.LabelId = dim.Id;
                }
            } else {
                dim.CenterPoint = center;
                dim.XLine1Point = xline1;
                dim.XLine2Point = xline2;
                dim.ArcPoint = location.Point;
            }
            location.GetTranslation(offset, orientation, out var translate, out var rot);
            dim.TextPosition = location.Point + translate;
            // Arc text follows the location's rotation, with the user rotation added on top.
            dim.TextRotation = rot + rotation;
            return dim;
        }

        private DiametricDimension UpdateDiametricDimension(Database db, Transaction trans, LinearLocation location,
            Orientation orientation, Vector2d offset, double rotation) {
            DiametricDimension dim = null;
            if (!location.LabelId.IsNull) {
                var existingDim = trans.Get<Dimension>(location.LabelId, OpenMode.ForWrite);
                if (existingDim is DiametricDimension match) {
                    dim = match;
                } else {
                    existingDim.Erase();
                    existingDim.Dispose();
                }
            }
            Point3d center, chord;
            using (var curve = trans.Get<Curve>(location.AnchorId, OpenMode.ForRead)) {
                center = curve.GetArcCenter(location.Parameter);
            }
            chord = location.Point;
            // Reflects the chord point through the center to the opposite side of the circle. For
            // example, center (0,0) and chord (5,0) give farchord (5,0) + 2·(-5,0) = (-5,0).
            var farchord = chord + 2 * (center - chord);
            if (dim == null) {
                using (var modelSpace = trans.GetModelSpaceBundle(db)) {
                    dim = new DiametricDimension(chord, farchord, 1, "<>", ObjectId.Null);
                    modelSpace.ModelSpace.AppendEntity(dim);
                    trans.AddNewlyCreatedDBObject(dim, true);
                    location.LabelId = dim.Id;
                }
            } else {
                dim.ChordPoint = chord;
                dim.FarChordPoint = farchord;
            }
            location.GetTranslation(offset, orientation, out var translate, out var rot);
            dim.TextPosition = location.Point + translate;
            dim.TextRotation = rotation;
            return dim;
        }

        /// <summary>
        /// Places a linear dimension between the segment's two ends, with its dimension line
        /// snapped to a multiple of 90 degrees unless the orientation is WCS.
        /// </summary>
        private RotatedDimension UpdateRotatedDimension(Database db, Transaction trans, LinearLocation location,
            Orientation orientation, Vector2d offset, double rotation) {
            RotatedDimension dim = null;
            if (!location.LabelId.IsNull) {
                var existingDim = trans.Get<Dimension>(location.LabelId, OpenMode.ForWrite);
                if (existingDim is RotatedDimension match) {
                    dim = match;
                } else {
                    existingDim.Erase();
                    existingDim.Dispose();
                }
            }
            Point3d linearP1, linearP2;
            using (var curve = trans.Get<Curve>(location.AnchorId, OpenMode.ForRead)) {
                // Gets the start and end points of the straight segment at the location's
                // parameter, which become the two extension-line origins.
                curve.GetSegmentEnds(location.Parameter, out linearP1, out linearP2);
            }
            double rot, textRot;
            Point3d dimP;
            // In WCS mode the dimension line is simply offset from the location point. The base
            // text rotation is zero and rot comes from GetTranslation.
            if (orientation == Orientation.WCS) {
                location.GetTranslation(offset.X, offset.Y, orientation, out var translate, out rot);
                dimP = location.Point + translate;
                textRot = 0;
            } else {
                // Snaps the location rotation to the nearest quarter turn. For example, 1.2 rad /
                // (π/2) ≈ 0.76, which rounds to 1 and gives π/2.
                rot = Math.Round(location.Rotation / (Math.PI / 2)) * (Math.PI / 2);
                // Rotating both end vectors by -rot moves them into the snapped frame, so their Y
                // values measure distance across the dimension direction.
                var toP1 = (linearP1 - location.Point).RotateBy(-rot, Vector3d.ZAxis);
                var toP2 = (linearP2 - location.Point).RotateBy(-rot, Vector3d.ZAxis);
                // After this swap, toP1 is always the end with the larger local Y.
                if (toP1.Y < toP2.Y) {
                    (toP1, toP2) = (toP2, toP1);
                }
                var targetY = offset.Y >= 0 ? toP1.Y : toP2.Y;
                var translate = new Vector3d(offset.X, offset.Y + targetY, 0).RotateBy(rot, Vector3d.ZAxis);
                dimP = location.Point + translate;
                // View orientation turns the text to the view rotation, or 0 when none is known.
                // Other orientations use 0 before the user rotation is added.
                textRot = orientation == Orientation.View ? location.ViewRotation ?? 0 : 0;
            }
            textRot += rotation;
            if (dim == null) {
                using (var modelSpace = trans.GetModelSpaceBundle(db)) {
                    dim = new RotatedDimension(rot, linearP1, linearP2, dimP, "<>", ObjectId.Null);
                    modelSpace.ModelSpace.AppendEntity(dim);
                    trans.AddNewlyCreatedDBObject(dim, true);
                    location.LabelId = dim.Id;
                }
            } else {
                dim.Rotation = rot;
                dim.XLine1Point = linearP1;
                dim.XLine2Point = linearP2;
                dim.DimLinePoint = dimP;
            }
            // The text sits at the dimension-line point, so the offsets move the text and the line
            // together.
            dim.TextPosition = dimP;
            dim.TextRotation = textRot;
            return dim;
        }

        /// <summary>
        /// Public entry point. All the work happens in CreateDimensions.
        /// </summary>
        public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations) {
            CreateDimensions(db, trans, processInfo, locations);
        }

        #endregion Methods
    }
}
