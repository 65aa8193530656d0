/*
 * Creates and updates Civil 3D line, curve and spiral labels on polylines, feature lines,
 * alignments, lines and arcs, driven by a label-settings object. Each explicit CreateLabels reads
 * the style, layer and layer-affix choices from those settings and creates or reuses one label per
 * location. It then assigns styles and a layer and writes per-component text overrides through
 * SetTextOverrides, whose lookup keys match the "Line: ", "Curve: " and "Spiral: " names produced
 * by GetDataContentsNames. Flip and reversal choices are applied last by ApplyLabelSettings.
 * GetLabelIds and DeleteLabels find and erase existing labels. SetTextOverrides reads the
 * database's top transaction, so labeling must run inside an open transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using SelectionTemplates = TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;

#nullable enable

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    using Base;

    /// <summary>
    /// Implements IAnchorTo and ISourceFrom for five anchor providers. Each IAnchorTo.CreateLabels
    /// is implemented explicitly, so the caller reaches the right one through the interface for the
    /// anchor type.
    /// </summary>
    internal sealed class LineCurveLabelProvider : LabelProvider, IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>, IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>, IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>, IAnchorTo<LineProvider>, ISourceFrom<LineProvider>, IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>
    {
        public LineCurveLabelProvider(IList<DataSourceProvider> anchorProviders, IList<DataSourceProvider> dataSourceProviders, IList<RequiredSourceProvider> requiredProviders) : base(anchorProviders, dataSourceProviders, requiredProviders)
        {
        }

        public override string Name => "Line / Curve";

        /// <summary>
        /// The labels' data contents are text overrides, one per text component of the chosen
        /// styles, as listed by GetDataContentsNames and written by SetTextOverrides.
        /// </summary>
        public override DataContentsType DataContentsType => DataContentsType.OverriddenText;

        public override bool SupportsXref => false;

        /// <summary>
        /// Locations arrive in LocationsInfo.Segments, which every CreateLabels below iterates.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.Segments;

        /// <summary>
        /// Names the three style definitions that GetDataContentsNames reads, so the list of
        /// content names depends on their selected values.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            yield return LineStyleDef.SerializedName;
            yield return CurveStyleDef.SerializedName;
            yield return SpiralStyleDef.SerializedName;
        }

        /// <summary>
        /// Builds one entry per text component of the selected line and curve styles, plus the
        /// spiral style only when the anchor maps to an alignment. Each name is prefixed with the
        /// style kind, for example a curve style with a "Radius" component yields "Curve: Radius".
        /// SetTextOverrides later rebuilds the same key from a prefix and a component name to find
        /// the user's field, so the prefixes here and there must stay identical.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsNames(Database db, TELBEZO.CIM.LabelGenie.Classes.Settings.LabelSettings labelSettings)
        {
            var list = new List<string>();
            using (var trans = db.TransactionManager.StartTransaction())
            {
                using (var lineStyle = trans.Get<LabelStyle>(LineStyleDef.Parse(db, labelSettings)))
                {
                    foreach (var textCompId in lineStyle.GetComponents(LabelStyleComponentType.Text))
                    {
                        using (var textComp = trans.Get<LabelStyleTextComponent>(textCompId))
                        {
                            list.Add("Line: " + textComp.Name);
                        }
                    }
                }
                using (var curveStyle = trans.Get<LabelStyle>(CurveStyleDef.Parse(db, labelSettings)))
                {
                    foreach (var textCompId in curveStyle.GetComponents(LabelStyleComponentType.Text))
                    {
                        using (var textComp = trans.Get<LabelStyleTextComponent>(textCompId))
                        {
                            list.Add("Curve: " + textComp.Name);
                        }
                    }
                }
                // Spiral styles only apply to alignment entities, so the spiral names are added
                // only when the anchor name resolves to an AlignmentProvider.
                // FormattingDefinitions applies the same test.
                if (TELBEZO.CIM.LabelGenie.Classes.Providers.Core.ProviderMapper.GetDataSourceProvider(labelSettings.AnchorName) is TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.AlignmentProvider)
                {
                    using (var spiralStyle = trans.Get<LabelStyle>(SpiralStyleDef.Parse(db, labelSettings)))
                    {
                        foreach (var textCompId in spiralStyle.GetComponents(LabelStyleComponentType.Text))
                        {
                            using (var textComp = trans.Get<LabelStyleTextComponent>(textCompId))
                            {
                                list.Add("Spiral: " + textComp.Name);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Yields the settings the user can edit for this provider, in display order. The spiral
        /// style is included only for alignment anchors, which matches the condition in
        /// GetDataContentsNames.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(TELBEZO.CIM.LabelGenie.Classes.Settings.LabelSettings settings)
        {
            yield return LineStyleDef;
            yield return CurveStyleDef;
            if (TELBEZO.CIM.LabelGenie.Classes.Providers.Core.ProviderMapper.GetDataSourceProvider(settings.AnchorName) is TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources.AlignmentProvider)
            {
                yield return SpiralStyleDef;
            }
            yield return LayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return FlipStateDef;
            yield return ReversingDef;
        }

        /// <summary>
        /// Shared, static definitions. Each Parse call reads the stored choice from a
        /// LabelSettings, so one instance serves every run. Style and layer parses also take the
        /// database, because they resolve to ObjectIds.
        /// </summary>
        private static readonly SelectionFormattingDefinition LineStyleDef = SelectionFormattingDefinition.Create("Line Style", new SelectionTemplates.LineLabelStyleTemplate());
        private static readonly SelectionFormattingDefinition CurveStyleDef = SelectionFormattingDefinition.Create("Curve Style", new SelectionTemplates.CurveLabelStyleTemplate());
        private static readonly SelectionFormattingDefinition SpiralStyleDef = SelectionFormattingDefinition.Create("Spiral Style", new SelectionTemplates.SpiralLabelStyleTemplate());
        private static readonly SelectionFormattingDefinition LayerDef = SelectionFormattingDefinition.Create("Layer", new SelectionTemplates.LayerTemplate());
        /// <summary>
        /// Defaults to Prefix. Only the value All makes the CreateLabels methods skip
        /// GetUniqueLayoutLayer and use the anchor layer directly.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix = EnumFormattingDefinition.Create("Unique Layout Layers", LayoutLayerNameAffix.Prefix);
        private static readonly EnumFormattingDefinition<FlipState> FlipStateDef = EnumFormattingDefinition.Create("Flip State", FlipState.None);
        /// <summary>
        /// Defaults to false, so labels are not reversed unless the user enables it.
        /// </summary>
        private static readonly BoolFormattingDefinition ReversingDef = BoolFormattingDefinition.Create("Reversing", false);

        /// <summary>
        /// Applies the flip and reversal settings to labels that already exist and are positioned.
        /// It opens each label for write and changes only labels that allow the change. The curve
        /// is passed in because the centroid-based flip modes need its extents and tangent
        /// direction.
        /// </summary>
        private static void ApplyLabelSettings(Transaction trans, ProcessingInfo processInfo, Autodesk.AutoCAD.DatabaseServices.Curve curve, IEnumerable<ObjectId> labelIds)
        {
            var settings = processInfo.LabelSettings;

            FlipState flipStateSetting = FlipStateDef.Parse(settings);
            bool reversingSetting = ReversingDef.Parse(settings);
            foreach (var labelId in labelIds)
            {
                using (var label = trans.Get<Autodesk.Civil.DatabaseServices.Label>(labelId, OpenMode.ForWrite))
                {
                    // Labels that do not allow flipping keep their current state whatever the
                    // setting is.
                    if (label.AllowsFlipping)
                    {
                        switch (flipStateSetting)
                        {
                            case FlipState.None:
                                label.Flipped = false;
                                break;
                            case FlipState.All:
                                label.Flipped = true;
                                break;
                            // Both centroid modes share one computation. The sign of the angle
                            // decides which side of the curve the centroid lies on, and the
                            // AwayCentroid test inverts the result.
                            case FlipState.ToCentroid:
                            case FlipState.AwayCentroid:
                                {
                                    var toCentroid = label.LabelLocation.GetVectorTo(curve.GeometricExtents.GetCentroid());
                                    // GetAngleTo with the Z axis as reference returns a
                                    // counter-clockwise angle in [0, 2π) from the curve tangent at
                                    // the label to the vector pointing at the centre of the
                                    // curve's extents. A value above π means the centroid lies to
                                    // the clockwise side of the direction of travel.
                                    var angleToCentroid = curve.GetFirstDerivative(label.LabelLocation).GetAngleTo(toCentroid, new Vector3d(0, 0, 1));
                                    // Worked example: an angle of 3π/2 gives true. ToCentroid then
                                    // sets Flipped to true (true XOR false), and AwayCentroid sets
                                    // it to false (true XOR true). An angle of exactly π counts as
                                    // not above π.
                                    label.Flipped = (angleToCentroid > Math.PI) ^ (flipStateSetting == FlipState.AwayCentroid);
                                }
                                break;
                        }
                    }
                    if (label.AllowsReversing)
                    {
                        label.Reversed = reversingSetting;
                    }
                }
            }
        }

        /// <summary>
        /// Labels polyline segments with general segment labels. Locations are grouped by anchor,
        /// so each polyline is opened and patched once for all its labels.
        /// </summary>
        void IAnchorTo<PolylineProvider>.CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var settings = processInfo.LabelSettings;
            using (ModelSpaceBundle dbBundle = trans.GetModelSpaceBundle(db, OpenMode.ForWrite 
                                                                         , OpenMode.ForRead))
            {
                var lineStyle = LineStyleDef.Parse(db, settings);
                var curveStyle = CurveStyleDef.Parse(db, settings);
                var layer = LayerDef.Parse(db, settings);
                var namingAffix = UniqueLayoutLayerNamingAffix.Parse(settings);
                // When no layer is chosen, the layer comes from the drawing's general-segment
                // label layer setting for the anchor object. Otherwise every label goes on the
                // chosen layer and the lambda ignores its argument.
                var determineLayerAnchor = layer.IsNull
                    ? LabelProvider.GetObjectLayerSetting(db, Autodesk.Civil.Settings.SettingsObjectLayerType.LabelGeneralSegment, DefaultDataSourceProvider.Instance)
                    : (_) => layer;

                // Each group holds every location on one polyline. The group key is the polyline's
                // ObjectId.
                foreach (var depthMap in locations.Segments.GroupBy(ll => ll.AnchorId))
                {
                    using (var polyline = trans.Get<Polyline>(depthMap.Key, OpenMode.ForWrite))
                    {
                        // PolylinePatch changes closed polylines and some end vertices while
                        // labels are created and set. Disposal at the end of this block restores
                        // the geometry before ApplyLabelSettings reads it below.
                        using (PolylinePatch.Apply(polyline))
                        {
                            foreach (var loc in depthMap)
                            {
                                // Only locations without a label get a new one, created at ratio 0
                                // on the polyline with both styles. An existing label is reused
                                // and updated in place.
                                if (loc.LabelId.IsNull)
                                {
                                    loc.LabelId = GeneralSegmentLabel.Create(depthMap.Key, 0, lineStyle, curveStyle);
                                }
                                using (var glabel = trans.Get<GeneralSegmentLabel>(loc.LabelId, OpenMode.ForWrite))
                                {
                                    glabel.CurveLabelStyleId = curveStyle;
                                    glabel.LineLabelStyleId = lineStyle;
                                    // In layout labeling, unless the affix is All, each label gets
                                    // a layer derived from the anchor layer and the location's
                                    // layout name. In model space, or with All, it goes straight
                                    // on the anchor layer. The same rule is repeated in every
                                    // CreateLabels.
                                    if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && namingAffix != LayoutLayerNameAffix.All)
                                    {
                                        glabel.LayerId = GetUniqueLayoutLayer(db, determineLayerAnchor(loc.AnchorId), loc.LayoutName, namingAffix);
                                    }
                                    else
                                    {
                                        glabel.LayerId = determineLayerAnchor(loc.AnchorId);
                                    }
                                    // The location's parameter becomes the label's ratio along the
                                    // polyline, which moves both new and reused labels to the
                                    // requested position.
                                    glabel.Ratio = loc.Parameter;
                                    // The dictionary pairs each prefix used in
                                    // GetDataContentsNames with the style whose text components
                                    // should receive overrides.
                                    SetTextOverrides(glabel, processInfo, loc, new Dictionary<string, ObjectId>() { { "Curve", glabel.CurveLabelStyleId }, { "Line", glabel.LineLabelStyleId } });
                                }
                                // Counts one label per location, including reused ones.
                                processInfo.OnLabelUpdated();
                            }
                        }
                        // Runs once per polyline after all its labels are placed, using every
                        // label id in the group.
                        ApplyLabelSettings(trans, processInfo, polyline, depthMap.Select(l => l.LabelId));
                    }

                }
            }
        }

        /// <summary>
        /// Labels feature line segments in the same way as polylines, without the polyline patch.
        /// Locations past the feature line's end parameter are skipped and logged.
        /// </summary>
        void IAnchorTo<FeatureLineProvider>.CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var settings = processInfo.LabelSettings;
            var lineStyle = LineStyleDef.Parse(db, settings);
            var curveStyle = CurveStyleDef.Parse(db, settings);
            var layer = LayerDef.Parse(db, settings);
            var namingAffix = UniqueLayoutLayerNamingAffix.Parse(settings);
            var determineLayerAnchor = layer.IsNull
                ? LabelProvider.GetObjectLayerSetting(db, Autodesk.Civil.Settings.SettingsObjectLayerType.LabelGeneralSegment, DefaultDataSourceProvider.Instance)
                : (_) => layer;

            using (ModelSpaceBundle dbBundle = trans.GetModelSpaceBundle(db, OpenMode.ForWrite 
                                                                         , OpenMode.ForRead))
            {
                foreach (var depthMap in locations.Segments.GroupBy(ll => ll.AnchorId))
                {
                    using (FeatureLine featureLine = trans.Get<FeatureLine>(depthMap.Key, OpenMode.ForWrite))
                    {
                        // Locations whose parameter exceeds EndParam lie on the closing loop of
                        // the feature line. These get no label.
                        double eLoopAtParam = featureLine.EndParam;
                        foreach (TELBEZO.CIM.LabelGenie.Classes.Providers.Core.LinearLocation loc in depthMap)
                        {
                            // Skipped locations keep a null LabelId unless they already had one,
                            // which is why both the flip step and the cleanup below filter on null
                            // ids.
                            if (loc.Parameter > eLoopAtParam)
                            {
                                processInfo.DocumentLog.LogSkip("Cannot label the end loop of a feature line.");
                                continue;
                            }
                            if (loc.LabelId.IsNull)
                            {
                                // Uses ratio 0 at creation. Ratio is set from the location right
                                // after, as in the polyline case.
                                loc.LabelId = GeneralSegmentLabel.Create(featureLine.Id, 0, lineStyle, curveStyle);
                            }
                            using (var glabel = trans.Get<GeneralSegmentLabel>(loc.LabelId, OpenMode.ForWrite))
                            {
                                // Overrides use the parsed style ids directly rather than reading
                                // them back from the label.
                                SetTextOverrides(glabel, processInfo, loc, new Dictionary<string, ObjectId>() { { "Curve", curveStyle }, { "Line", lineStyle } });
                                glabel.Ratio = loc.Parameter;
                                if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && namingAffix != LayoutLayerNameAffix.All)
                                {
                                    glabel.LayerId = GetUniqueLayoutLayer(db, determineLayerAnchor(loc.AnchorId), loc.LayoutName, namingAffix);
                                }
                                else
                                {
                                    glabel.LayerId = determineLayerAnchor(loc.AnchorId);
                                }
                                glabel.LineLabelStyleId = lineStyle;
                                glabel.CurveLabelStyleId = curveStyle;
                            }
                            processInfo.OnLabelUpdated();
                        }
                        // Null ids are filtered out because skipped end-loop locations never got a
                        // label.
                        ApplyLabelSettings(trans, processInfo, featureLine, depthMap.Where(l => !l.LabelId.IsNull).Select(l => l.LabelId));
                    }
                }
                // Drops the locations that ended up without a label, so LocationsInfo keeps only
                // those that were labeled or already had a label.
                locations.Segments.RemoveAll(l => l.LabelId.IsNull);
            }
        }

        /// <summary>
        /// Labels alignment entities with tangent, curve or spiral labels chosen by the entity type
        /// at each location's station. Any label already recorded for a location is erased and
        /// replaced by a new one, so labels are never reused here.
        /// </summary>
        void IAnchorTo<AlignmentProvider>.CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var settings = processInfo.LabelSettings;
            var lineStyle = LineStyleDef.Parse(db, settings);
            var curveStyle = CurveStyleDef.Parse(db, settings);
            var spiralStyle = SpiralStyleDef.Parse(db, settings);
            var layer = LayerDef.Parse(db, settings);
            var namingAffix = UniqueLayoutLayerNamingAffix.Parse(settings);
            // The fallback layer comes from the alignment label layer setting, resolved through
            // the current anchor provider.
            var determineLayerAnchor = layer.IsNull
                ? LabelProvider.GetObjectLayerSetting(db, Autodesk.Civil.Settings.SettingsObjectLayerType.LabelAlignment, processInfo.AnchorProvider)
                : (_) => layer;

            foreach (var alignmentPair in locations.Segments.GroupBy(ll => ll.AnchorId))
            {
                using (Autodesk.Civil.DatabaseServices.Alignment aln = trans.Get<Autodesk.Civil.DatabaseServices.Alignment>(alignmentPair.Key, OpenMode.ForWrite))
                {
                    foreach (var pair in alignmentPair)
                    {
                        if (!pair.LabelId.IsNull)
                        {
                            // The old label is erased first because the entity under the location
                            // may have changed type. A tangent label cannot become a curve label,
                            // so a fresh one is created below.
                            using (var _ = trans.Get<FeatureLabel>(pair.LabelId, OpenMode.ForWrite))
                            {
                                _.Erase();
                            }
                        }
                        var point = pair.Point;
                        double station = Double.NaN, offset = Double.NaN;
                        // Projects the stored point onto the alignment to get its station. The
                        // offset is computed but not used afterwards.
                        aln.StationOffset(point.X, point.Y, ref station, ref offset);
                        // EntityAtStation returns the alignment entity covering the station. Its
                        // concrete type selects the label kind and the matching style.
                        var entity = aln.Entities.EntityAtStation(station);
                        switch (entity)
                        {
                            case AlignmentLine _:
                                pair.LabelId = AlignmentTangentLabel.Create((AlignmentLine)entity, lineStyle);
                                using (var label = (AlignmentTangentLabel)trans.Get<Label>(pair.LabelId, OpenMode.ForWrite))
                                {
                                    SetTextOverrides(label, processInfo, pair, new Dictionary<string, ObjectId>() { { "Line", label.StyleId } });
                                }
                                break;
                            case AlignmentArc _:
                                pair.LabelId = AlignmentCurveLabel.Create((AlignmentArc)entity, curveStyle);
                                using (var label = (AlignmentCurveLabel)trans.Get<Label>(pair.LabelId, OpenMode.ForWrite))
                                {
                                    SetTextOverrides(label, processInfo, pair, new Dictionary<string, ObjectId>() { { "Curve", label.StyleId } });
                                }
                                break;
                            case AlignmentSpiral _:
                                pair.LabelId = AlignmentSpiralLabel.Create((AlignmentSpiral)entity, spiralStyle);
                                using (var label = (AlignmentSpiralLabel)trans.Get<Label>(pair.LabelId, OpenMode.ForWrite))
                                {
                                    SetTextOverrides(label, processInfo, pair, new Dictionary<string, ObjectId>() { { "Spiral", label.StyleId } });
                                }
                                break;
                            // Any other entity type is treated as a group of sub-entities, and the
                            // one containing the station is labeled.
                            default:
                                {
                                    Autodesk.Civil.DatabaseServices.AlignmentSubEntity? s = null;
                                    // Searches from index 1 for a sub-entity with start < station
                                    // <= end. If none matches, index 0 is used. Example:
                                    // sub-entities 0 to 50 and 50 to 120. Station 80 matches index
                                    // 1. Station 30 and station 50 both fall back to index 0,
                                    // because 50 is not strictly greater than the start of index
                                    // 1.
                                    for (int i = 1; i < entity.SubEntityCount; i++)
                                    {
                                        var tempS = entity[i];
                                        if ((tempS.StartStation < station) && tempS.EndStation >= station)
                                        {
                                            s = tempS;
                                            break;
                                        }
                                    }
                                    s = s ?? entity[0];
                                    switch (s)
                                    {
                                        case AlignmentSubEntityLine _:
                                            pair.LabelId = AlignmentTangentLabel.Create((AlignmentSubEntityLine)s, lineStyle);
                                            using (var label = (AlignmentTangentLabel)trans.Get<Label>(pair.LabelId, OpenMode.ForWrite))
                                            {
                                                SetTextOverrides(label, processInfo, pair, new Dictionary<string, ObjectId>() { { "Line", label.StyleId } });
                                            }
                                            break;
                                        case AlignmentSubEntityArc _:
                                            pair.LabelId = AlignmentCurveLabel.Create((AlignmentSubEntityArc)s, curveStyle);
                                            using (var label = (AlignmentCurveLabel)trans.Get<Label>(pair.LabelId, OpenMode.ForWrite))
                                            {
                                                SetTextOverrides(label, processInfo, pair, new Dictionary<string, ObjectId>() { { "Curve", label.StyleId } });
                                            }
                                            break;
                                        case AlignmentSubEntitySpiral _:
                                            pair.LabelId = AlignmentSpiralLabel.Create((AlignmentSubEntitySpiral)s, spiralStyle);
                                            using (var label = (AlignmentSpiralLabel)trans.Get<Label>(pair.LabelId, OpenMode.ForWrite))
                                            {
                                                SetTextOverrides(label, processInfo, pair, new Dictionary<string, ObjectId>() { { "Spiral", label.StyleId } });
                                            }
                                            break;
                                        default:
                                            // A sub-entity that is not a line, arc or spiral
                                            // cannot be labeled, and the whole run stops with an
                                            // exception.
                                            throw new InvalidOperationException("Invalid entity");
                                    }
                                    break;
                                }
                        }
                        // Reopens the new label through the base Label type, so the layer rule
                        // runs once for all three label kinds.
                        using (var label = trans.Get<Label>(pair.LabelId, OpenMode.ForWrite))
                        {
                            if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && namingAffix != LayoutLayerNameAffix.All)
                            {
                                label.LayerId = GetUniqueLayoutLayer(db, determineLayerAnchor(pair.AnchorId), pair.LayoutName, namingAffix);
                            }
                            else
                            {
                                label.LayerId = determineLayerAnchor(pair.AnchorId);
                            }
                        }
                        processInfo.OnLabelUpdated();
                    }
                    // Runs after every location of this alignment has a new label. The alignment's
                    // own extents and tangent drive the centroid flip modes.
                    ApplyLabelSettings(trans, processInfo, aln, alignmentPair.Select(pair => pair.LabelId));
                }
            }
        }

        /// <summary>
        /// Returns every existing label of the kinds this provider makes for the current anchor
        /// type. For segment anchors that is all general segment labels in the drawing. For
        /// alignments it is all labels of every alignment. Any other anchor provider throws.
        /// </summary>
        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            if (processInfo.AnchorProvider is PolylineProvider || processInfo.AnchorProvider is FeatureLineProvider || processInfo.AnchorProvider is ArcProvider || processInfo.AnchorProvider is LineProvider)
            {
                using (var civilDoc = CivilDocument.GetCivilDocument(db))
                {
                    return civilDoc.GetGeneralSegmentLabelIds().Cast<ObjectId>().ToList();
                }
            }
            if (processInfo.AnchorProvider is AlignmentProvider)
            {
                using (var civilDoc = CivilDocument.GetCivilDocument(db))
                {
                    var result = new List<ObjectId>();
                    // Each alignment is opened through the current transaction only to read its
                    // label ids, which are collected into one flat list.
                    foreach (var alignmentId in civilDoc.GetAlignmentIds().Cast<ObjectId>())
                    {
                        using (var alignment = trans.Get<Autodesk.Civil.DatabaseServices.Alignment>(alignmentId))
                        {
                            result.AddRange(alignment.GetAlignmentLabelIds().Cast<ObjectId>());
                        }
                    }
                    return result;
                }
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Erases the listed labels, opened for write in the caller's transaction. Only general
        /// segment labels and the three alignment label kinds are accepted. Any other object
        /// throws, and labels erased earlier in the same loop stay erased.
        /// </summary>
        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
        {
            foreach (ObjectId labelId in toDelete)
            {
                using (var label = (DBObject)trans.GetObject(labelId, OpenMode.ForWrite))
                {
                    switch (label)
                    {
                        case GeneralSegmentLabel _:
                        case AlignmentTangentLabel _:
                        case AlignmentCurveLabel _:
                        case AlignmentSpiralLabel _:
                            label.Erase();
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }
            }
        }

        /// <summary>
        /// Temporarily changes a polyline while its segment labels are set. Apply makes the changes
        /// and records what it did, and Dispose undoes them in reverse order. It is meant to be
        /// used in a using block that encloses the label work.
        /// </summary>
        private class PolylinePatch : IDisposable
        {
            public static PolylinePatch Apply(Polyline polyline)
            {
                // A closed polyline is opened and given one extra vertex, offset by (1, 1) from
                // the last vertex and carrying that vertex's bulge with 0.5 start and end widths.
                // The polyline then has an explicit final segment in place of the implicit closing
                // one.
                bool WasClosed = false;
                if (polyline.Closed)
                {
                    WasClosed = true;
                    polyline.Closed = false;
                    polyline.AddVertexAt(polyline.NumberOfVertices, polyline.GetPoint2dAt(polyline.NumberOfVertices - 1) + new Vector2d(1, 1), polyline.GetBulgeAt(polyline.NumberOfVertices - 1), 0.5, 0.5);
                }

                // The last vertex is read after any extra vertex is added, so for a closed
                // polyline OldPoint is the position of the added vertex.
                bool WasVertexMoved = false;
                var oldPoint = polyline.GetPoint2dAt(polyline.NumberOfVertices - 1);
                // For an ordinary polyline, the parameter at vertex i equals i. Example: with five
                // vertices the last is at parameter 4. If the parameter found at the last vertex's
                // point differs, for example because that point also lies on an earlier vertex,
                // the last vertex is moved.
                if (polyline.GetParameterAtPoint(polyline.GetPoint3dAt(polyline.NumberOfVertices - 1)) != polyline.NumberOfVertices - 1)
                {
                    WasVertexMoved = true;
                    var extents = polyline.GeometricExtents.MaxPoint;
                    Point2d newPoint = new Point2d(extents.X, extents.Y);
                    // Moves the last vertex to (100, 100) beyond the top-right corner of the
                    // polyline's extents, a point the rest of the polyline cannot reach.
                    polyline.SetPointAt(polyline.NumberOfVertices - 1, newPoint + new Vector2d(100, 100));
                }
                return new PolylinePatch(polyline, WasClosed, WasVertexMoved, oldPoint);
            }

            private bool WasClosed { get; set; }
            private bool WasVertexMoved { get; set; }
            private Point2d OldPoint { get; set; }
            private Polyline Polyline { get; }

            private PolylinePatch(Polyline polyline, bool wasClosed, bool wasVertexMoved, Point2d oldPoint)
            {
                this.Polyline = polyline;
                this.WasClosed = wasClosed;
                this.WasVertexMoved = wasVertexMoved;
                this.OldPoint = oldPoint;
            }

            /// <summary>
            /// Undoes the changes in reverse order. The moved vertex is restored first, while the
            /// vertex count still includes any added vertex, so NumberOfVertices - 1 points at the
            /// same vertex that Apply moved. Resetting the flags makes a second Dispose do nothing.
            /// </summary>
            public void Dispose()
            {
                if (this.WasVertexMoved)
                {
                    this.Polyline.SetPointAt(this.Polyline.NumberOfVertices - 1, OldPoint);
                    this.WasVertexMoved = false;
                }
                if (this.WasClosed)
                {
                    // Closing again and removing the added vertex returns a closed polyline to its
                    // original vertex count.
                    this.Polyline.Closed = true;
                    this.Polyline.RemoveVertexAt(this.Polyline.NumberOfVertices - 1);
                    this.WasClosed = false;
                }
            }
        }


        /// <summary>
        /// Writes per-component text overrides on one label. Each prefix and style pair is looked
        /// up in the settings' data contents under the key "prefix: component name", the same form
        /// GetDataContentsNames produces. Components without an enabled field keep the style's own
        /// text.
        /// </summary>
        private static void SetTextOverrides(Label label, ProcessingInfo processInfo, Location location, IDictionary<string, ObjectId> prefixIdPairs)
        {
            // Clearing first means overrides from an earlier run do not remain on components whose
            // fields are now off or missing.
            label.ClearAllTextComponentOverrides();
            var db = label.Database;
            // Styles and components are read through the label database's top transaction, so a
            // transaction must be active when this is called.
            var trans = db.TransactionManager.TopTransaction;
            var settings = processInfo.LabelSettings;
            PartReferences tags = location.PartReferences;
            foreach (var prefixIdPair in prefixIdPairs)
            {
                using (var style = trans.Get<LabelStyle>(prefixIdPair.Value))
                {
                    foreach (var dataCompId in style.GetComponents(LabelStyleComponentType.Text))
                    {
                        using (var comp = trans.Get<LabelStyleTextComponent>(dataCompId))
                        {
                            if (settings.DataContents.TryGetValue(prefixIdPair.Key + ": " + comp.Name, out var field))
                            {
                                if (field.DoOverride)
                                {
                                    // The field text is built from the settings and the location's
                                    // part references, so different locations can get different
                                    // text from the same field.
                                    var overrideText = field.GetFieldText(db, processInfo, tags);
                                    switch (field.Mode)
                                    {
                                        case FieldOverrideMode.Append:
                                            // Append places the field text after the component's
                                            // own contents, and Prepend places it before. Replace,
                                            // and any other mode, uses the field text alone.
                                            overrideText = comp.Text.Contents.Value + overrideText;
                                            break;
                                        case FieldOverrideMode.Prepend:
                                            overrideText = overrideText + comp.Text.Contents.Value;
                                            break;
                                        case FieldOverrideMode.Replace:
                                        default:
                                            break;
                                    }
                                    try
                                    {
                                        // Any exception from setting one component's override is
                                        // swallowed, so the remaining components and labels are
                                        // still processed.
                                        label.SetTextComponentOverride(dataCompId, overrideText);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Labels single lines with one general segment label per location. A new label is placed
        /// at ratio 0.5, halfway along the line, and reused labels keep their ratio. Only the line
        /// style and the "Line" overrides are applied.
        /// </summary>
        void IAnchorTo<LineProvider>.CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var settings = processInfo.LabelSettings;
            ObjectId layer = LayerDef.Parse(db, settings);
            LayoutLayerNameAffix namingAffix = UniqueLayoutLayerNamingAffix.Parse(settings);
            ObjectId lineStyleId = LineStyleDef.Parse(db, settings);
            ObjectId curveStyleId = CurveStyleDef.Parse(db, settings);

            // The fallback layer comes from the alignment label layer setting resolved through the
            // current anchor provider, the same call used for alignments.
            Func<ObjectId, ObjectId> determineLayerAnchor = layer.IsNull
                ? LabelProvider.GetObjectLayerSetting(db, Autodesk.Civil.Settings.SettingsObjectLayerType.LabelAlignment, processInfo.AnchorProvider)
                : (_) => layer;

            foreach (TELBEZO.CIM.LabelGenie.Classes.Providers.Core.LinearLocation pair in locations.Segments)
            {
                if (pair.LabelId.IsNull)
                {
                    pair.LabelId = GeneralSegmentLabel.Create(pair.AnchorId, 0.5);
                }
                using (var label = trans.Get<GeneralSegmentLabel>(pair.LabelId, OpenMode.ForWrite))
                {
                    label.LineLabelStyleId = lineStyleId;
                    SetTextOverrides(label, processInfo, pair, new Dictionary<string, ObjectId>() { { "Line", label.LineLabelStyleId } });
                    if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && namingAffix != LayoutLayerNameAffix.All)
                    {
                        label.LayerId = GetUniqueLayoutLayer(db, determineLayerAnchor(pair.AnchorId), pair.LayoutName, namingAffix);
                    }
                    else
                    {
                        label.LayerId = determineLayerAnchor(pair.AnchorId);
                    }
                }
                // The line is opened again for each location so ApplyLabelSettings can measure
                // that single label against it.
                using (var line = trans.Get<Line>(pair.AnchorId))
                {
                    ApplyLabelSettings(trans, processInfo, line, new[] { pair.LabelId });
                }
                processInfo.OnLabelUpdated();
            }
        }

        /// <summary>
        /// Labels arcs the same way as lines. A new label goes at ratio 0.5 along the arc, and only
        /// the curve style and the "Curve" overrides are applied.
        /// </summary>
        void IAnchorTo<ArcProvider>.CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var settings = processInfo.LabelSettings;
            ObjectId layer = LayerDef.Parse(db, settings);
            LayoutLayerNameAffix namingAffix = UniqueLayoutLayerNamingAffix.Parse(settings);
            ObjectId lineStyleId = LineStyleDef.Parse(db, settings);
            ObjectId curveStyleId = CurveStyleDef.Parse(db, settings);

            Func<ObjectId, ObjectId> determineLayerAnchor = layer.IsNull
                ? LabelProvider.GetObjectLayerSetting(db, Autodesk.Civil.Settings.SettingsObjectLayerType.LabelAlignment, processInfo.AnchorProvider)
                : (_) => layer;

            foreach (TELBEZO.CIM.LabelGenie.Classes.Providers.Core.LinearLocation pair in locations.Segments)
            {
                if (pair.LabelId.IsNull)
                {
                    pair.LabelId = GeneralSegmentLabel.Create(pair.AnchorId, 0.5);
                }
                using (var label = trans.Get<GeneralSegmentLabel>(pair.LabelId, OpenMode.ForWrite))
                {
                    label.CurveLabelStyleId = curveStyleId;
                    SetTextOverrides(label, processInfo, pair, new Dictionary<string, ObjectId>() { { "Curve", label.CurveLabelStyleId } });
                    if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && namingAffix != LayoutLayerNameAffix.All)
                    {
                        label.LayerId = GetUniqueLayoutLayer(db, determineLayerAnchor(pair.AnchorId), pair.LayoutName, namingAffix);
                    }
                    else
                    {
                        label.LayerId = determineLayerAnchor(pair.AnchorId);
                    }
                }
                // Flip and reversal are applied per location, with the arc supplying the extents
                // and tangent for the centroid modes.
                using (var arc = trans.Get<Arc>(pair.AnchorId))
                {
                    ApplyLabelSettings(trans, processInfo, arc, new[] { pair.LabelId });
                }
                processInfo.OnLabelUpdated();
            }
        }
    }
}
