/*
 * Creates or updates AutoCAD dimension entities that label line and arc segments picked from
 * alignments, arcs, feature lines, lines, parcels, polylines, 3D polylines and survey figures.
 * AddReferences reads every formatting setting once, groups the segments by their source curve and
 * sends each segment to a builder chosen by its segment kind and, for curves, by the curved
 * dimension type. Each builder reuses the dimension already linked to the segment when its type
 * still matches, or erases it and appends a new one to model space. The caller then sets the text,
 * style, annotative state and layer, and advances progress.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Classes.Validation;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Utility.Messaging;
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.CIM.LabelGenie.Extensions.Ucs;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

#endregion

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Dimension label provider that can anchor to and take its source from each listed curve
    /// provider, and that builds a dimension per labelled segment.
    /// </summary>
    [SuppressMessage("ReSharper", "SpecifyACultureInStringConversionExplicitly")]
    internal class DimensionLabelProvider : LabelProvider,
                                          IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>,
                                          IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
                                          IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>,
                                          IAnchorTo<LineProvider>, ISourceFrom<LineProvider>,
                                          IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>,
                                          IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
                                          IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>,
                                          IAnchorTo<SurveyFigureProvider>, ISourceFrom<SurveyFigureProvider>
    {
        #region Static and Constant Fields

        /// <summary>
        /// Dimension style applied to every dimension this provider creates or updates, resolved to
        /// an ObjectId per database.
        /// </summary>
        private static readonly SelectionFormattingDefinition DimStyleDef =
            SelectionFormattingDefinition.Create(Strings.DimStyle, new DimensionStyleTemplate());
        /// <summary>
        /// Base layer for the dimensions; outside model-space labelling it can be changed by the
        /// layout name affix.
        /// </summary>
        private static readonly SelectionFormattingDefinition DimLayerDef =
            SelectionFormattingDefinition.Create(Strings.DimLayer, new LayerTemplate(false));
        /// <summary>
        /// How the layout name is joined to the dimension layer name; NoChange keeps the base layer
        /// as it is.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayoutNameAffixDef =
            EnumFormattingDefinition.Create(Strings.LayoutNameAffix, LayoutLayerNameAffix.Prefix);
        /// <summary>
        /// Picks the builder for curved segments: arc length by default, or diametric or radial.
        /// </summary>
        private static readonly EnumFormattingDefinition<CurvedDimensionType> CurvedTypeDef =
            EnumFormattingDefinition.Create(Strings.CurvedTypeProperty, CurvedDimensionType.ArcLength);
        private static readonly BoolFormattingDefinition FieldAnnotativeDef =
            BoolFormattingDefinition.Create(Strings.FieldAnnotative, true);
        /// <summary>
        /// Controls how the dimension is laid out and how its text is turned. Aligned follows the
        /// segment; View follows the view angle. Any other value gives linear text a rotation of
        /// zero.
        /// </summary>
        private static readonly EnumFormattingDefinition<Orientation> OrientationDef =
            EnumFormattingDefinition.Create(Strings.OrientationProperty, Orientation.View);
        /// <summary>
        /// Extra text rotation in degrees. It must lie strictly between -360 and 360 and is
        /// converted to radians before use.
        /// </summary>
        private static readonly NumberFormattingDefinition OrientationAngleDef =
            NumberFormattingDefinition.Create(Strings.OrientationAngle, 0, -360, 360, Inclusivity.Exclusive);
        /// <summary>
        /// Offset of the dimension line or text from the segment's start point, in the segment's
        /// local X direction. Together with DimLineOffsetY it forms one Vector2d.
        /// </summary>
        private static readonly NumberFormattingDefinition DimLineOffsetXDef =
            NumberFormattingDefinition.Create(Strings.DimLineOffsetX, Strings.DimLineOffsetXDesc, 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);
        private static readonly NumberFormattingDefinition DimLineOffsetYDef =
            NumberFormattingDefinition.Create(Strings.DimLineOffsetY, Strings.DimLineOffsetYDesc, 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        #endregion
        
        public DimensionLabelProvider(IList<DataSourceProvider> pointProviders, IList<DataSourceProvider> lineProviders, IList<RequiredSourceProvider> requiredSources) : base(pointProviders, lineProviders, requiredSources)
        {
        }

        #region Low-Level Overrides and Methods

        public override string Name => Strings.DimensionLabelProviderName;

        public override bool IsEntityLabeler => true;

        public override DataContentsType SpecialContentsType => DataContentsType.OverriddenText;

        public override bool SupportsFields => true;

        /// <summary>
        /// Yields the formatting definitions in a fixed order, whatever the settings.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
        {
            yield return DimStyleDef;
            yield return DimLayerDef;
            yield return LayoutNameAffixDef;
            yield return CurvedTypeDef;
            yield return FieldAnnotativeDef;
            yield return OrientationDef;
            yield return OrientationAngleDef;
            yield return DimLineOffsetXDef;
            yield return DimLineOffsetYDef;
        }
        
        /// <summary>
        /// Only segments can be anchored, either straight or curved; AddReferences rejects any
        /// other segment kind.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.Segments;
        public override SegmentOptions SegmentOptions => SegmentOptions.Line | SegmentOptions.Curve;

        /// <summary>
        /// Erases every given dimension. An id that is not a Dimension fails when the transaction
        /// opens it.
        /// </summary>
        public override void DeleteEntities(Database database, Transaction transaction, IEnumerable<ObjectId> entityIds)
        {
            foreach (var id in entityIds)
            {
                // Each id is expected to be a Dimension. It is opened for write and then erased.
                using (var dim = transaction.GetObject<Dimension>(id, OpenMode.ForWrite))
                {
                    dim.Erase();
                }
            }
        }
        
        /// <summary>
        /// Gets the dimensions in model space.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="processingInfo">The processing information.</param>
        /// <param name="locationsInfo"></param>
        /// <returns></returns>
        [SuppressMessage("ReSharper", "TooWideLocalVariableScope")]
        protected override List<ObjectId> CreateEntities(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
        {
            // Model space is opened for read only, because the method lists entities and changes
            // nothing.
            using (var bundle = transaction.ModelSpaceBundle(database, OpenMode.ForRead, OpenMode.ForRead))
            {
                // The RXClass test uses each ObjectId's class without opening the object. Any
                // entity derived from Dimension matches, whoever created it.
                var rxClass = RXObject.GetClass(typeof(Dimension));
                return bundle.ModelSpace.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
            }
        }

        /// <summary>
        /// Dimensions use the dimension style definition rather than named label styles, so this
        /// yields no style names.
        /// </summary>
        internal override IEnumerable<string> ReferencedStyles()
        {
            yield break;
        }

        /// <summary>
        /// The only data content is the overridden text that becomes the dimension text.
        /// </summary>
        internal override IEnumerable<string> UsedDataContents(Database database, LabelSettings settings)
        {
            yield return Resources.OverriddenText;
        }


        #endregion

        #region Other Processing

        /// <summary>
        /// Builds or updates a diametric dimension across the arc that holds the segment. The chord
        /// point is the segment start, and the far chord point is that start reflected through the
        /// arc centre. With start (10,0) and centre (0,0), the far point is (-10,0).
        /// </summary>
        private Dimension CreateDiameter(Database database, Transaction transaction, LinearLocation linearLocation, Orientation viewOrOut, Vector2d offset, double angleOffset)
        {
            DiametricDimension dim = null;
            Point3d center, chordPoint, farChordPoint;
            // A linked dimension of another type, left from a change of curved type, is erased and
            // replaced. Only a DiametricDimension is kept and updated in place.
            if (!linearLocation.ExistingEntity.IsNull)
            {
                var dimEntity = transaction.GetObject<Dimension>(linearLocation.ExistingEntity, OpenMode.ForWrite);
                if (dimEntity is DiametricDimension dd)
                {
                    dim = dd;
                }
                else
                {
                    dimEntity.Erase();
                    dimEntity.Dispose();
                }
            }
            using (var curve = transaction.GetObject<Curve>(linearLocation.Location, OpenMode.ForRead))
            {
                // PartialArcPoints returns the centre of the arc section at this position along
                // the curve.
                center = curve.PartialArcPoints(linearLocation.LocationAlongEntity);
            }
            chordPoint = linearLocation.Start;
            farChordPoint = chordPoint + 2 * (center - chordPoint);

            if (null == dim)
            {
                //Create New
                using (var bundle = transaction.ModelSpaceBundle(database, OpenMode.ForWrite, OpenMode.ForRead))
                {
                    // The leader length of 1 applies only to a new dimension; an updated one keeps
                    // its leader.
                    dim = new DiametricDimension(chordPoint, farChordPoint, 1, Strings.Dimension, ObjectId.Null);
                    bundle.ModelSpace.AppendEntity(dim);
                    transaction.AddNewlyCreatedDBObject(dim, true);
                    // Links the new dimension to the segment, so the next run finds it through
                    // ExistingEntity and updates it instead of adding a duplicate.
                    linearLocation.SetOverriddenText(dim.Id);
                }
            }
            else
            {
                //Update
                dim.ChordPoint = chordPoint;
                dim.FarChordPoint = farChordPoint;
            }
            // Text sits at the segment start plus the configured offset. The offset is turned by
            // GetOffsetDirAndRot for the chosen orientation.
            linearLocation.GetOffsetDirAndRot(offset, viewOrOut, out var dimLineOffset, out var rotation);
            dim.TextPosition = linearLocation.Start + dimLineOffset;
            dim.TextRotation = angleOffset;
            return dim;
        }

        /// <summary>
        /// Builds or updates an arc-length dimension. PartialArcPoints supplies the centre and both
        /// ends of the arc section, which become the extension line points. The arc point is the
        /// segment start.
        /// </summary>
        private Dimension CreateArcLength(Database database, Transaction transaction, LinearLocation linearLocation, Orientation viewOrOut, Vector2d offset, double angleOffset)
        {
            ArcDimension dim = null;
            Point3d diameterCenter, xLine2;
            if (!linearLocation.ExistingEntity.IsNull)
            {
                var dimEntity = transaction.GetObject<Dimension>(linearLocation.ExistingEntity, OpenMode.ForWrite);
                // Only an existing ArcDimension is reused; a linked dimension of another type is
                // erased first.
                if (dimEntity is ArcDimension rd)
                {
                    dim = rd;
                }
                else
                {
                    dimEntity.Erase();
                    dimEntity.Dispose();
                }
            }
            Point3d xLine1;
            using (var curve = transaction.GetObject<Curve>(linearLocation.Location, OpenMode.ForRead))
            {
                diameterCenter = curve.PartialArcPoints(linearLocation.LocationAlongEntity, out xLine1, out xLine2);
            }

            if (null == dim)
            {
                //Create New
                using (var bundle = transaction.ModelSpaceBundle(database, OpenMode.ForWrite, OpenMode.ForRead))
                {
                    dim = new ArcDimension(diameterCenter, xLine1, xLine2, linearLocation.Start, Strings.Dimension, ObjectId.Null);
                    bundle.ModelSpace.AppendEntity(dim);
                    transaction.AddNewlyCreatedDBObject(dim, true);
                    linearLocation.SetOverriddenText(dim.Id);
                }
            }
            else
            {
                //Update
                dim.CenterPoint = diameterCenter;
                dim.XLine1Point = xLine1;
                dim.XLine2Point = xLine2;
                dim.ArcPoint = linearLocation.Start;
            }
            linearLocation.GetOffsetDirAndRot(offset, viewOrOut, out var dimLineOffset, out var rotation);
            dim.TextPosition = linearLocation.Start + dimLineOffset;
            // Unlike the diametric and radial builders, arc-length text follows the rotation from
            // the segment's orientation, with the configured angle added.
            dim.TextRotation = rotation + angleOffset;
            return dim;
        }

        /// <summary>
        /// Builds or updates a radial dimension from the arc centre to the segment start, with a
        /// leader length of 1 when newly created.
        /// </summary>
        private Dimension CreateRadial(Database database, Transaction transaction, LinearLocation linearLocation, Orientation viewOrOut, Vector2d offset, double angleOffset)
        {
            RadialDimension dim = null;
            Point3d center;
            if (!linearLocation.ExistingEntity.IsNull)
            {
                var dimEntity = transaction.GetObject<Dimension>(linearLocation.ExistingEntity, OpenMode.ForWrite);
                // A linked dimension that is not radial is erased, and a new one is appended
                // below.
                if (dimEntity is RadialDimension rd)
                {
                    dim = rd;
                }
                else
                {
                    dimEntity.Erase();
                    dimEntity.Dispose();
                }
            }
            using (var curve = transaction.GetObject<Curve>(linearLocation.Location, OpenMode.ForRead))
            {
                center = curve.PartialArcPoints(linearLocation.LocationAlongEntity);
            }
            
            var start = linearLocation.Start;
            if (null == dim)
            {
                //Create New
                using (var bundle = transaction.ModelSpaceBundle(database, OpenMode.ForWrite, OpenMode.ForRead))
                {
                    dim = new RadialDimension(center, start, 1, Strings.Dimension, ObjectId.Null);
                    bundle.ModelSpace.AppendEntity(dim);
                    transaction.AddNewlyCreatedDBObject(dim, true);
                    linearLocation.SetOverriddenText(dim.Id);
                }
            }
            else
            {
                //Update
                dim.Center = center;
                dim.ChordPoint = start;
            }
            linearLocation.GetOffsetDirAndRot(offset, viewOrOut, out var dimLineOffset, out var rotation);
            dim.TextPosition = start + dimLineOffset;
            // Radial text rotation is only the configured angle offset; the orientation rotation
            // is not used here.
            dim.TextRotation = angleOffset;
            return dim;
        }

        /// <summary>
        /// Builds or updates a rotated (linear) dimension between the segment's end points. It
        /// works out where the dimension line goes, then its rotation and the text rotation, from
        /// the orientation setting.
        /// </summary>
        private Dimension CreateLinear(Database database, Transaction transaction, LinearLocation linearLocation, Orientation viewOrOut, Vector2d offset, double angleOffset)
        {
            RotatedDimension dim = null;
            Point3d xLine1, xLine2;
            double rotation, textRotation;
            if (!linearLocation.ExistingEntity.IsNull)
            {
                var dimEntity = transaction.GetObject<Dimension>(linearLocation.ExistingEntity, OpenMode.ForWrite);
                if (dimEntity is RotatedDimension rd)
                {
                    dim = rd;
                }
                else
                {
                    dimEntity.Erase();
                    dimEntity.Dispose();
                }
            }
            using (var curve = transaction.GetObject<Curve>(linearLocation.Location, OpenMode.ForRead))
            {
                // PartialEndPoints gives the two ends of the straight section, which become the
                // extension line origins.
                curve.PartialEndPoints(linearLocation.LocationAlongEntity, out xLine1, out xLine2);
            }
            Point3d dimLinePoint;
            // Aligned keeps the segment's own rotation and offset, so the dimension line runs
            // parallel to the segment and its text is not turned.
            if (viewOrOut == Orientation.Aligned)
            {
                linearLocation.GetOffsetDirAndRot(offset.X, offset.Y, viewOrOut, out var dimLineOffset, out rotation);
                dimLinePoint = linearLocation.Start + dimLineOffset;
                textRotation = 0;
            }
            else
            {
                // Snaps the segment rotation to the nearest multiple of 90 degrees, so the
                // dimension is horizontal or vertical. For example, 1.2 rad / (π/2) ≈ 0.76 rounds
                // to 1, giving π/2.
                rotation = Math.Round(linearLocation.Rotation / (Math.PI / 2)) * (Math.PI / 2);
                // Moves both extension points into a frame that starts at the segment start and is
                // turned back by the snapped rotation. There, Y measures the distance across the
                // dimension line.
                var newXLine1 = (xLine1 - linearLocation.Start).RotateBy(-rotation, Vector3d.ZAxis);
                var newXLine2 = (xLine2 - linearLocation.Start).RotateBy(-rotation, Vector3d.ZAxis);
                // Sorts the two points so newXLine1 has the larger local Y.
                if (newXLine1.Y < newXLine2.Y)
                {
                    var temp = newXLine1;
                    newXLine1 = newXLine2;
                    newXLine2 = temp;
                }
                // A positive or zero Y offset is measured from the upper extension point, and a
                // negative one from the lower point. This keeps the dimension line clear of the
                // segment on that side. For example, offset.Y 2 with upper Y 3 puts the line at
                // local Y 5.
                var extraOffsetY = offset.Y >= 0 ? newXLine1.Y : newXLine2.Y;
                // Rotates the local offset back by the snapped rotation to get the model-space
                // vector from the segment start.
                var newDimLinePoint = new Vector3d(offset.X, offset.Y + extraOffsetY, 0).RotateBy(rotation, Vector3d.ZAxis);
                dimLinePoint = linearLocation.Start + newDimLinePoint;
                if (viewOrOut == Orientation.View)
                {
                    // View orientation turns the text by the view angle, using 0 when none is
                    // available.
                    textRotation = linearLocation.GetViewAngle().GetValueOrDefault();
                }
                else
                {
                    textRotation = 0;
                }
            }

            // The configured angle offset is added in every orientation.
            textRotation += angleOffset;

            if (null == dim)
            {
                //Create New
                using (var bundle = transaction.ModelSpaceBundle(database, OpenMode.ForWrite, OpenMode.ForRead))
                {
                    dim = new RotatedDimension(rotation, xLine1, xLine2, dimLinePoint, Strings.Dimension, ObjectId.Null);
                    bundle.ModelSpace.AppendEntity(dim);
                    transaction.AddNewlyCreatedDBObject(dim, true);
                    linearLocation.SetOverriddenText(dim.Id);
                }
            }
            else
            {
                //Update
                dim.Rotation = rotation;
                dim.XLine1Point = xLine1;
                dim.XLine2Point = xLine2;
                dim.DimLinePoint = dimLinePoint;
            }
            // Linear text is placed on the dimension line point itself, not offset from the
            // segment start.
            dim.TextPosition = dimLinePoint;
            dim.TextRotation = textRotation;
            return dim;
        }


        /// <inheritdoc />
        public void AddReferences(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationInfo)
        {
            // Runs the whole labelling pass directly on the caller's thread within the given
            // transaction.
            AddReferencesAsync(database, transaction, processingInfo, locationInfo);
        }

        [SuppressMessage("ReSharper", "TooWideLocalVariableScope")]
        private void AddReferencesAsync(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationInfo)
        {
            // All formatting values are read once before the loop, so every dimension in this pass
            // shares the same settings.
            var settings = processingInfo.LabelSettings;
            var dimStyle = DimStyleDef.GetId(database, settings);
            var dimLayer = DimLayerDef.GetId(database, settings);
            var layoutLayerStyle = LayoutNameAffixDef.GetValue(settings);
            var curvedType = CurvedTypeDef.GetValue(settings);
            var annotative = FieldAnnotativeDef.GetValue(settings);
            var orientation = OrientationDef.GetValue(settings);
            var angleOffset = OrientationAngleDef.GetValue(settings).ToRadians();
            var offsetX = DimLineOffsetXDef.GetValue(settings);
            var offsetY = DimLineOffsetYDef.GetValue(settings);
            var offset = new Vector2d(offsetX, offsetY);
            // Segments are grouped by their source curve, so each curve is opened once for all its
            // segments. The builders still open the curve again for their own geometry.
            foreach (var grouping in locationInfo.Segments.GroupBy(l => l.Location))
            {
                using (transaction.GetObject<Curve>(grouping.Key, OpenMode.ForRead))
                {
                    foreach (var linearLocation in grouping)
                    {
                        Dimension dim;
                        var segOption = linearLocation.GetSegmentOption();
                        // Straight segments always get a linear dimension. Curved segments use the
                        // configured curved type. Any other segment kind, or an unknown curved
                        // type, throws ArgumentException and stops the pass.
                        switch (segOption)
                        {
                            case SegmentOptions.Line:
                                dim = CreateLinear(database, transaction, linearLocation, orientation, offset, angleOffset);
                                break;
                            case SegmentOptions.Curve:
                                switch (curvedType)
                                {
                                    case CurvedDimensionType.Diametric:
                                        dim = CreateDiameter(database, transaction, linearLocation, orientation, offset, angleOffset);
                                        break;
                                    case CurvedDimensionType.ArcLength:
                                        dim = CreateArcLength(database, transaction, linearLocation, orientation, offset, angleOffset);
                                        break;
                                    case CurvedDimensionType.Radial:
                                        dim = CreateRadial(database, transaction, linearLocation, orientation, offset, angleOffset);
                                        break;
                                    default:
                                        throw new ArgumentException();
                                }
                                break;
                            default:
                                throw new ArgumentException();
                        }
                        // Disposing here releases the dimension object once its properties are
                        // set; the transaction still commits the changes.
                        using (dim)
                        {
                            var parts = linearLocation.GetPartRefs();
                            // The text starts as Strings.Space, so Append and Prepend add to that
                            // space. Replace discards it. With no enabled override, the space
                            // stays as the dimension text.
                            var text = Strings.Space;
                            // Overridden text applies only when that data content exists and has
                            // overriding turned on. GetFieldText builds it from the segment's part
                            // references.
                            if (processingInfo.LabelSettings.DataContents.TryGetValue(Resources.OverriddenText, out var dataDef) && dataDef.DoOverride)
                            {
                                var newText = dataDef.GetFieldText(database, processingInfo, parts);
                                switch (dataDef.Mode)
                                {
                                    case FieldOverrideMode.Replace:
                                        text = newText;
                                        break;
                                    case FieldOverrideMode.Append:
                                        text +=  newText;
                                        break;
                                    case FieldOverrideMode.Prepend:
                                        text = newText + text;
                                        break;
                                }
                            }
                            dim.DimensionText = text;
                            dim.DimensionStyle = dimStyle;
                            // The setting maps straight to the annotative state on both new and
                            // reused dimensions.
                            dim.Annotative = annotative ? AnnotativeStates.True : AnnotativeStates.False;
                            // Outside model-space labelling, GetLayerInfo builds a layer from the
                            // base layer, the segment's references and the affix rule. Otherwise,
                            // or when the affix is NoChange, the base dimension layer is used.
                            if (processingInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && layoutLayerStyle != LayoutLayerNameAffix.NoChange)
                            {
                                dim.LayerId = GetLayerInfo(database, dimLayer, linearLocation.GetReferences(), layoutLayerStyle);
                            }
                            else
                            {
                                dim.LayerId = dimLayer;
                            }
                        }
                        // Progress moves once per segment, after its dimension is fully
                        // configured.
                        processingInfo.IncrementProgress();
                    }
                }
            }
        }
        #endregion
    }
}
