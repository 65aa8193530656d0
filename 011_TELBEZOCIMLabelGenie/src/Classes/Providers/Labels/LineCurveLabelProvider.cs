/*
 * Creates, restyles and positions Civil 3D segment labels on polylines, feature lines, alignments,
 * lines and arcs, with one explicit AnchorToSources implementation per anchor provider type. Each
 * implementation reads style, layer and affix values from the static formatting definitions,
 * creates a label where a location has none, applies text overrides through ProcessOverrides,
 * picks the label layer and calls NotifyUsage once per handled location. SetLabelParameter then
 * applies the flip and reverse settings, measured against the anchor curve. PrefillLabels and
 * ErasePreexistingLabels gather and erase existing labels, and the spiral style is offered only
 * when the anchor is an alignment. Polylines are wrapped in a PolylinePatch that temporarily
 * reshapes them while their labels are created and restores them on dispose.
 */
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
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
using System;
using System.Collections.Generic;
using Database = Autodesk.AutoCAD.DatabaseServices.Database;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Curve = Autodesk.AutoCAD.DatabaseServices.Curve;
using CivilDocument = Autodesk.Civil.ApplicationServices.CivilDocument;
using SettingsObjectLayerType = Autodesk.Civil.Settings.SettingsObjectLayerType;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    // ================================================================================

    /// <summary>
    /// Labels lines and curves.
    /// </summary>
    internal sealed class LineCurveLabelProvider : LabelProvider,
        IAnchorTo<PolylineProvider>,
        ISourceFrom<PolylineProvider>,
        IAnchorTo<FeatureLineProvider>,
        ISourceFrom<FeatureLineProvider>,
        IAnchorTo<AlignmentProvider>,
        ISourceFrom<AlignmentProvider>,
        IAnchorTo<LineProvider>,
        ISourceFrom<LineProvider>,
        IAnchorTo<ArcProvider>,
        ISourceFrom<ArcProvider>
    {
        #region Constructors
        // ---------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="LineCurveLabelProvider"/> class.
        /// </summary>
        public LineCurveLabelProvider(IList<DataSourceProvider> anchorProviders,
            IList<DataSourceProvider> sourceProviders, IList<RequiredSourceProvider> requiredSourceProviders) : base(
            anchorProviders, sourceProviders, requiredSourceProviders)
        {
            // do nothing
        }

        // ---------------------------------------------
        #endregion


        #region Instance Properties
        // ---------------------------------------------

        /// <summary>
        /// Gets the name of the provider.
        /// </summary>
        /// <remarks>
        /// See <see cref="LabelProvider.Name"/> for more information.
        /// </remarks>
        public override string Name => LabelGenieResources.LineAndCurveLabelProvider;

        /// <summary>
        /// Gets the data content type support for the provider.
        /// </summary>
        /// <remarks>
        /// See <see cref="LabelProvider.ContentsType"/> for more information.
        /// </remarks>
        public override DataContentsType
            ContentsType => DataContentsType.OverriddenText;

        /// <summary>
        /// Fixed to false, so inverted text reading is never offered for the labels this provider
        /// creates.
        /// </summary>
        public override bool SupportsInvertedTextReading => false;

        /// <summary>
        /// Gets the anchor point types supported by the label provider.
        /// </summary>
        /// <remarks>
        /// See <see cref="LabelProvider.AnchorPoints"/> for more information.
        /// </remarks>
        public override AnchorPoint AnchorPoints => AnchorPoint.Segments;

        // ---------------------------------------------
        #endregion


        #region Private Class: PolylinePatch
        // ---------------------------------------------

        private class PolylinePatch : IDisposable
        {
            #region Instance Variables
            // ---------------------------------------------

            private bool m_closeAfter;
            /// <summary>
            /// Set by Apply when the last vertex was moved; it tells Dispose to put that vertex
            /// back at m_currentLocation.
            /// </summary>
            private bool m_locationAfter;
            /// <summary>
            /// Position of the last vertex, read after Apply may have appended a vertex, so for a
            /// closed polyline this is the appended vertex's position.
            /// </summary>
            private Point2d m_currentLocation;

            /// <summary>
            /// Polyline being patched; the caller opens it for write and disposes it, and this
            /// class only edits its vertices.
            /// </summary>
            private readonly Polyline m_polyline;

            // ---------------------------------------------
            #endregion


            #region Constructors/Destructor
            // ---------------------------------------------

            public static PolylinePatch Apply(Polyline polyline)
            {
                // The whole patch works on the last vertex index, so it is re-read after every
                // change; Dispose relies on the same index to undo each step.
                var closeBefore = false;
                if (polyline.Closed)
                {
                    closeBefore = true;
                    polyline.Closed = false;
                    // A closed polyline is opened and given an extra trailing vertex offset by (1,
                    // 1) from the old last vertex, carrying that vertex's bulge and widths of 0.5;
                    // with the last vertex at (10, 20), the new vertex lands at (11, 21).
                    polyline.AddVertexAt(polyline.NumberOfVertices,
                        polyline.GetPoint2dAt(polyline.NumberOfVertices - 1) + new Vector2d(1, 1),
                        polyline.GetBulgeAt(polyline.NumberOfVertices - 1),
                        0.5, 0.5);
                }

                var locationBefore = false;
                // Captured before any move so Dispose can restore the exact original position of
                // the current last vertex.
                var currentLocation = polyline.GetPoint2dAt(polyline.NumberOfVertices - 1);
                // The parameter at a vertex normally equals its index, so a mismatch means the
                // last vertex is not found at its own parameter, for example when its point also
                // lies on an earlier part of the polyline.
                if (polyline.GetParameterAtPoint(polyline.GetPoint3dAt(polyline.NumberOfVertices - 1)) !=
                    polyline.NumberOfVertices - 1)
                {
                    locationBefore = true;
                    // Moves the last vertex outside the geometric extents; with an extents maximum
                    // of (50, 80), the vertex goes to (150, 180).
                    var p3d = polyline.GeometricExtents.MaxPoint;
                    var p2d = new Point2d(p3d.X, p3d.Y);
                    polyline.SetPointAt(polyline.NumberOfVertices - 1, p2d + new Vector2d(100, 100));
                }

                // The flags recording what Apply changed become the "after" flags that tell
                // Dispose what to undo.
                return new PolylinePatch(polyline, closeBefore, locationBefore, currentLocation);
            }

            private PolylinePatch(Polyline polyline, bool closeAfter, bool locationAfter, Point2d currentLocation)
            {
                m_polyline = polyline;

                m_closeAfter = closeAfter;
                m_locationAfter = locationAfter;
                m_currentLocation = currentLocation;
            }
            #endregion

            #region Instance Methods
            // ---------------------------------------------

            public void Dispose()
            {
                // The moved vertex is restored before reopening is undone, because in the closed
                // case that vertex is the appended one and is removed right after.
                if (m_locationAfter)
                {
                    m_polyline.SetPointAt(m_polyline.NumberOfVertices - 1, m_currentLocation);
                    m_locationAfter = false;
                }

                // Closing again and removing the appended vertex brings back the original vertex
                // count and closed state; clearing each flag makes a second Dispose do nothing.
                if (m_closeAfter)
                {
                    m_polyline.Closed = true;
                    m_polyline.RemoveVertexAt(m_polyline.NumberOfVertices - 1);
                    m_closeAfter = false;
                }
            }

            // ---------------------------------------------
            #endregion
        }

        // ---------------------------------------------
        #endregion


        #region Class Methods
        // ---------------------------------------------

        protected override List<ObjectId> PrefillLabels(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
        {
            // Polyline, feature line, arc and line anchors all share the drawing-wide list of
            // general segment labels, which is not filtered by anchor object.
            if (processingInfo.AnchorProvider is PolylineProvider ||
                processingInfo.AnchorProvider is FeatureLineProvider ||
                processingInfo.AnchorProvider is ArcProvider ||
                processingInfo.AnchorProvider is LineProvider)
            {
                using (var cd = CivilDocument.GetCivilDocument(database))
                {
                    return cd.GetGeneralSegmentLabelIds().Cast<ObjectId>().ToList();
                }
            }
            else if (processingInfo.AnchorProvider is AlignmentProvider)
            {
                // Alignment labels are owned by each alignment, so every alignment in the drawing
                // is opened read-only and its label ids are appended.
                using (var cd = CivilDocument.GetCivilDocument(database))
                {
                    var labelList = new List<ObjectId>();

                    foreach (var alignmentId in cd.GetAlignmentIds().Cast<ObjectId>())
                    {
                        using (var alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment)
                        {
                            labelList.AddRange(alignment.GetAlignmentLabelIds().Cast<ObjectId>());
                        }
                    }

                    return labelList;
                }
            }
            else
            {
                // Any other anchor provider type is not handled by this provider.
                throw new NotImplementedException();
            }
        }

        public override void ErasePreexistingLabels(Database database, Transaction transaction, IEnumerable<ObjectId> labelIds)
        {
            // Each label is opened for write; an id of an unhandled type throws partway through,
            // after the earlier labels were already erased in the same transaction.
            foreach (var labelId in labelIds)
            {
                using (var dbo = transaction.GetObject(labelId, OpenMode.ForWrite))
                {
                    switch (dbo)
                    {
                        // These four label classes are exactly the ones the AnchorToSources
                        // implementations create.
                        case GeneralSegmentLabel _:
                        case AlignmentTangentLabel _:
                        case AlignmentCurveLabel _:
                        case AlignmentSpiralLabel _:
                            dbo.Erase();
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }
            }
        }

        internal override IEnumerable<string> StyleOptions
        {
            get
            {
                // Static list of the three style prefixes, independent of the anchor type;
                // GetStyleOptions yields these prefixes combined with component names.
                yield return LineAndCurveLabelProviderResources.LineLabelStyle;
                yield return LineAndCurveLabelProviderResources.CurveLabelStyle;
                yield return LineAndCurveLabelProviderResources.SpiralLabelStyle;
            }
        }

        /// <summary>
        /// Returns the available style options based on the specified label provider and settings.
        /// </summary>
        internal override IEnumerable<string> GetStyleOptions(Database database,
            LabelSettings settings)
        {
            // Each option is a style prefix joined directly to a text component name of the
            // configured style, with no separator added; each text component of the line, curve
            // and (for alignments) spiral style adds one entry.
            var labelStyles = new List<String>();

            // Runs in its own transaction started on the given database, because no caller
            // transaction is passed in.
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                using (var labelStyle = transaction.GetObject(
                    LineLabelStyleId.GetFormattingValue(database, settings),
                    OpenMode.ForRead) as LabelStyle)
                {
                    // Only text components are listed, matching the components ProcessOverrides
                    // can override.
                    foreach (var componentId in labelStyle.GetComponents(LabelStyleComponentType.Text))
                    {
                        using (var component = transaction.GetObject(componentId,
                            OpenMode.ForRead) as LabelStyleTextComponent)
                        {
                            labelStyles.Add(LineAndCurveLabelProviderResources.LineLabelStyle + component.Name);
                        }
                    }
                }

                using (var labelStyle = transaction.GetObject(
                    CurveLabelStyleId.GetFormattingValue(database, settings),
                    OpenMode.ForRead) as LabelStyle)
                {
                    foreach (var componentId in labelStyle.GetComponents(LabelStyleComponentType.Text))
                    {
                        using (var component = transaction.GetObject(componentId,
                            OpenMode.ForRead) as LabelStyleTextComponent)
                        {
                            labelStyles.Add(LineAndCurveLabelProviderResources.CurveLabelStyle + component.Name);
                        }
                    }
                }

                // Spiral styles apply only to alignment labels, so the anchor provider named in
                // the settings decides whether spiral components are listed.
                var provider = ProviderMapper.GetInstance(settings.AnchorName);
                if (provider is AlignmentProvider)
                {
                    using (var labelStyle = transaction.GetObject(
                        SpiralLabelStyleId.GetFormattingValue(database, settings),
                        OpenMode.ForRead) as LabelStyle)
                    {
                        foreach (var componentId in labelStyle.GetComponents(LabelStyleComponentType.Text))
                        {
                            using (var component = transaction.GetObject(componentId,
                                OpenMode.ForRead) as LabelStyleTextComponent)
                            {
                                labelStyles.Add(LineAndCurveLabelProviderResources.SpiralLabelStyle + component.Name);
                            }
                        }
                    }
                }
            }

            // Order is all line components, then all curve components, then spiral components.
            return labelStyles;
        }

        /// <summary>
        /// Returns all the formatting definitions supported by the label provider.
        /// </summary>
        public override IEnumerable<FormattingDefinition> GetFormattingDefinitions(LabelSettings settings)
        {
            // Yielded lazily in a fixed order; the spiral style definition is included only for
            // alignment anchors, matching GetStyleOptions.
            yield return LineLabelStyleId;
            yield return CurveLabelStyleId;

            if (ProviderMapper.GetInstance(settings.AnchorName) is AlignmentProvider)
            {
                yield return SpiralLabelStyleId;
            }

            yield return SourceLayerId;
            yield return AffixType;
            yield return FlipState;
            yield return Reversed;
        }

        /// <summary>
        /// Applies the flip and reverse settings to the given labels placed along the curve.
        /// </summary>
        private static void SetLabelParameter(Transaction transaction, ProcessingInfo processingInfo, Curve curve,
            IEnumerable<ObjectId> labelIds)
        {
            // Flip and reverse settings are read once and applied to every label in the batch.
            var settings = processingInfo.LabelSettings;
            var flipState = FlipState.GetFormattingValue(settings);
            var reversed = Reversed.GetFormattingValue(settings);

            foreach (var labelId in labelIds)
            {
                using (var label = transaction.GetObject(labelId, OpenMode.ForWrite) as Label)
                {
                    // Labels that don't allow flipping keep their current flip state whatever the
                    // setting says.
                    if (label.AllowsFlipping)
                    {
                        switch (flipState)
                        {
                            // Enum members are fully qualified because inside this class the
                            // simple name FlipState refers to the static field.
                            case TELBEZO.CIM.LabelGenie.Enums.FlipState.None:
                                label.Flipped = false;
                                break;
                            case TELBEZO.CIM.LabelGenie.Enums.FlipState.All:
                                label.Flipped = true;
                                break;
                            case TELBEZO.CIM.LabelGenie.Enums.FlipState.ToCentroid:
                            case TELBEZO.CIM.LabelGenie.Enums.FlipState.AwayCentroid:
                                // The reference point is the center of the curve's bounding box,
                                // not a true centroid.
                                var toCentroid = label.LabelLocation.GetVectorTo(curve.GeometricExtents.GetCenter());
                                // Angle from the curve tangent at the label location to the
                                // direction of that center, measured about +Z, so it lies between
                                // 0 and 2π.
                                var angle = curve.GetFirstDerivative(label.LabelLocation)
                                    .GetAngleTo(toCentroid, new Vector3d(0, 0, 1));
                                // Parsed as (angle > π) XOR (state is AwayCentroid); with the
                                // tangent along +X and the center toward +Y, the angle is π/2, so
                                // ToCentroid leaves the label unflipped and AwayCentroid flips it.
                                label.Flipped = angle > Math.PI ^
                                                flipState == TELBEZO.CIM.LabelGenie.Enums.FlipState.AwayCentroid;
                                break;
                        }
                    }

                    // Reversing is set independently of flipping, but only where the label allows
                    // it.
                    if (label.AllowsReversing)
                    {
                        label.Reversed = reversed;
                    }
                }
            }
        }

        /// <summary>
        /// Parses out overrides provided in the mrd data and assigns those values to Autocad.
        /// </summary>
        private static void ProcessOverrides(Label label, ProcessingInfo processingInfo, Location location,
            IDictionary<string, ObjectId> referenceLabelStyleIds)
        {
            // Existing overrides are cleared first, so a component whose override was turned off
            // falls back to its style text.
            label.ClearAllTextComponentOverrides();

            var database = label.Database;
            // Uses the database's top transaction, so a transaction must already be active on the
            // label's database.
            var transaction = database.TransactionManager.TopTransaction;

            var settings = processingInfo.LabelSettings;
            var segmentParts = location.GetSegmentLocation();

            // Each dictionary key names the style role, and its value is the style whose text
            // components are examined.
            foreach (var kvp in referenceLabelStyleIds)
            {
                using (var referenceLabelStyle = transaction.GetObject(kvp.Value, OpenMode.ForRead) as LabelStyle)
                {
                    foreach (var id in referenceLabelStyle.GetComponents(LabelStyleComponentType.Text))
                    {
                        using (var component = transaction.GetObject(id, OpenMode.ForRead) as LabelStyleTextComponent)
                        {
                            // Overrides are looked up by role, " Layer: " and the component name,
                            // for example "LineLabelStyleId Layer: " followed by the component
                            // name, and only entries marked DoOverride are applied.
                            if (settings.DataContents.TryGetValue(kvp.Key + @" Layer: " + component.Name,
                                    out var item) && item.DoOverride)
                            {
                                // Field text is computed from the location's segment parts.
                                var text = item.GetFieldText(database, processingInfo, segmentParts);

                                // With style text "A" and field text "B", Append gives "AB",
                                // Prepend gives "BA" and Replace gives "B".
                                switch (item.Mode)
                                {
                                    case FieldOverrideMode.Append:
                                        text = component.Text.Contents.Value + text;
                                        break;
                                    case FieldOverrideMode.Prepend:
                                        text += component.Text.Contents.Value;
                                        break;
                                    case FieldOverrideMode.Replace:
                                        break;
                                }

                                // A failing override is swallowed, so that component keeps its
                                // style text and the remaining components are still processed.
                                try
                                {
                                    label.SetTextComponentOverride(id, text);
                                }
                                catch
                                {
                                    // ignored
                                }
                            }
                        }
                    }
                }
            }
        }

        // ---------------------------------------------
        #endregion


        #region IProviderSourceProvider Members

        void IAnchorTo<PolylineProvider>.AnchorToSources(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
        {
            var settings = processingInfo.LabelSettings;

            // A null source layer means no layer was chosen, and the layer is then derived per
            // anchor.
            var layer = SourceLayerId.GetFormattingValue(database, settings);
            var layerType = AffixType.GetFormattingValue(settings);

            var lineLabelStyleId = LineLabelStyleId.GetFormattingValue(database, settings);
            var curveLabelStyleId = CurveLabelStyleId.GetFormattingValue(database, settings);

            // Everything below runs inside the bundle returned by BundleAll, which is disposed
            // when the block ends.
            using (transaction.BundleAll(database, OpenMode.ForWrite, OpenMode.ForRead))
            {
                // The per-anchor lookup uses the source layer cache for the polyline layer type;
                // otherwise every label gets the chosen layer.
                var layerLookup = layer.IsNull
                    ? OutputTypeSourceLayerCache(database,
                        SettingsObjectLayerType.Polyline, DefaultDataSourceProvider.Instance)
                    : (Func<ObjectId,ObjectId>)(_ => layer);

                // Grouping by anchor id lets each polyline be opened and patched once for all of
                // its labels.
                var candidates = from pair in locationsInfo.Segments
                    group pair by pair.AnchorId;

                foreach (var candidate in candidates)
                {
                    using (var anchor = transaction.GetObject(candidate.Key, OpenMode.ForWrite) as Polyline)
                    {
                        // Labels are created and positioned while the polyline is patched; the
                        // patch is disposed before SetLabelParameter, so flipping is computed on
                        // the restored geometry.
                        using (PolylinePatch.Apply(anchor))
                        {
                            foreach (var laPair in candidate)
                            {
                                if (laPair.LabelId.IsNull)
                                {
                                    // New labels are created at ratio 0 with both styles; the real
                                    // position is set from Normal below.
                                    laPair.LabelId = GeneralSegmentLabel.Create(candidate.Key,
                                        0, lineLabelStyleId, curveLabelStyleId);
                                }

                                using (var label = transaction.GetObject(laPair.LabelId, OpenMode.ForWrite) as GeneralSegmentLabel)
                                {
                                    // Both styles are reassigned so existing labels pick up the
                                    // current settings too.
                                    label.CurveLabelStyleId = curveLabelStyleId;
                                    label.LineLabelStyleId = lineLabelStyleId;

                                    // Unless labeling is layered and an affix is requested, the
                                    // label goes straight onto the looked-up layer; otherwise a
                                    // layout-specific layer derived from it and the source layout
                                    // tab is found or created.
                                    if (processingInfo.DrawingSettings.LabelingType != LabelingType.Layered ||
                                        layerType == LayoutLayerNameAffix.NoAffix)
                                    {
                                        label.LayerId = layerLookup(laPair.AnchorId);
                                    }
                                    else
                                    {
                                        label.LayerId = FindOrCreateActiveLayoutLayerId(database,
                                            layerLookup(laPair.AnchorId), laPair.SourceLayoutTab, layerType);
                                    }

                                    // Normal is used directly as the label's position ratio along
                                    // the polyline.
                                    label.Ratio = laPair.Normal;
                                    // Overrides are read from the styles now assigned to the
                                    // label.
                                    ProcessOverrides(label, processingInfo, laPair,
                                        new Dictionary<string, ObjectId>
                                        {
                                            ["CurveLabelStyleId"] = label.CurveLabelStyleId,
                                            ["LineLabelStyleId"] = label.LineLabelStyleId
                                        });
                                }

                                // Counted once per location handled.
                                processingInfo.NotifyUsage();
                            }
                        }

                        // Flip and reverse are applied to every label of this polyline in one
                        // pass.
                        SetLabelParameter(transaction, processingInfo, anchor,
                            candidate.Select(l => l.LabelId));
                    }
                }
            }
        }

    void IAnchorTo<FeatureLineProvider>.AnchorToSources(Database database, Transaction transaction,
        ProcessingInfo processingInfo, LocationsInfo locationsInfo)
    {
        var settings = processingInfo.LabelSettings;

        var lineLabelStyleId = LineLabelStyleId.GetFormattingValue(database, settings);
        var curveLabelStyleId = CurveLabelStyleId.GetFormattingValue(database, settings);

        var layer = SourceLayerId.GetFormattingValue(database, settings);
        var layerType = AffixType.GetFormattingValue(settings);

        // Same lookup as for polylines, built before the bundle is opened.
        var layerLookup = layer.IsNull
            ? OutputTypeSourceLayerCache(database,
                SettingsObjectLayerType.Polyline, DefaultDataSourceProvider.Instance)
            : (Func<ObjectId, ObjectId>) (_ => layer);

        using (transaction.BundleAll(database, OpenMode.ForWrite, OpenMode.ForRead))
        {
            var candidates = from pair in locationsInfo.Segments
                             group pair by pair.AnchorId;

            foreach (var candidate in candidates)
            {
                using (var anchor = transaction.GetObject(candidate.Key, OpenMode.ForWrite) as FeatureLine)
                {
                    // The end parameter serves as the upper bound for a location's ratio.
                    var length = anchor.GetParameterAtPoint(anchor.EndPoint);
                    foreach (var sp in candidate)
                    {
                        // With an end parameter of 4, a Normal of 4.5 is logged and the location
                        // skipped, keeping whatever label id it already had.
                        if (sp.Normal > length)
                        {
                            processingInfo.ErrorLog.LogError("A segment label could not be created along a feature line because the specified ratio was beyond the length of the feature line.");
                            continue;
                        }

                        if (sp.LabelId.IsNull)
                        {
                            // New labels are created at ratio 0 with both styles and then
                            // repositioned.
                            sp.LabelId = GeneralSegmentLabel.Create(anchor.Id, 0, lineLabelStyleId, curveLabelStyleId);
                        }

                        using (var label = transaction.GetObject(sp.LabelId, OpenMode.ForWrite) as GeneralSegmentLabel)
                        {
                            // Overrides are applied before the styles are reassigned, using the
                            // style ids from the settings rather than those currently on the
                            // label.
                            ProcessOverrides(label, processingInfo, sp,
                                new Dictionary<string, ObjectId>
                                {
                                                ["CurveLabelStyleId"] = curveLabelStyleId,
                                                ["LineLabelStyleId"] = lineLabelStyleId
                                });

                            label.Ratio = sp.Normal;

                            if (processingInfo.DrawingSettings.LabelingType != LabelingType.Layered ||
                                layerType == LayoutLayerNameAffix.NoAffix)
                            {
                                label.LayerId = layerLookup(sp.AnchorId);
                            }
                            else
                            {
                                label.LayerId = FindOrCreateActiveLayoutLayerId(
                                    database, layerLookup(sp.AnchorId), sp.SourceLayoutTab,
                                    layerType);
                            }

                            label.LineLabelStyleId = lineLabelStyleId;
                            label.CurveLabelStyleId = curveLabelStyleId;
                        }

                        processingInfo.NotifyUsage();
                    }

                    // Skipped locations without a label are left out of flip and reverse
                    // processing.
                    SetLabelParameter(transaction, processingInfo, anchor,
                        candidate.Where(l => !l.LabelId.IsNull).Select(l => l.LabelId));
                }
            }

            // Locations that still have no label are removed, so later steps only see labels that
            // exist.
            locationsInfo.Segments.RemoveAll(l => l.LabelId.IsNull);
        }
    }

    void IAnchorTo<AlignmentProvider>.AnchorToSources(Database database, Transaction transaction,
        ProcessingInfo processingInfo, LocationsInfo locationsInfo)
    {
        var settings = processingInfo.LabelSettings;

        var lineLabelStyleId = LineLabelStyleId.GetFormattingValue(database, settings);
        var curveLabelStyleId = CurveLabelStyleId.GetFormattingValue(database, settings);
        var spiralLabelStyleId = SpiralLabelStyleId.GetFormattingValue(database, settings);

        var layer = SourceLayerId.GetFormattingValue(database, settings);
        var layerType = AffixType.GetFormattingValue(settings);

        // When no source layer is chosen, the lookup uses the alignment layer type and the current
        // anchor provider.
        var layerLookup = layer.IsNull
            ? OutputTypeSourceLayerCache(database, SettingsObjectLayerType.Alignment,
                processingInfo.AnchorProvider)
            : (Func<ObjectId,ObjectId>) (_ => layer);

        foreach (var candidate in from pair in locationsInfo.Segments
                         group pair by pair.AnchorId)
        {
            // Runs without BundleAll; each alignment is opened for write once per group of
            // locations.
            using (var alignment = transaction.GetObject(candidate.Key, OpenMode.ForWrite) as Alignment)
            {
                foreach (var location in candidate)
                {
                    var labelId = location.LabelId;

                    // A previous label is always erased and a new one created, because the
                    // sub-entity under the location decides the label class.
                    if (!labelId.IsNull)
                    {
                        using (var entity = transaction.GetObject(location.LabelId, OpenMode.ForWrite) as FeatureLabel)
                        {
                            entity.Erase();
                        }
                    }

                    var pos = location.SourcePosition;

                    double station = double.NaN, offset = double.NaN;
                    // Projects the source position onto the alignment; only the station is used to
                    // find the entity.
                    alignment.StationOffset(pos.X, pos.Y, ref station, ref offset);
                    var entityAtStation = alignment.Entities.EntityAtStation(station);

                    switch (entityAtStation)
                    {
                        // Simple tangent, curve and spiral entities get their label type directly;
                        // the override key matches the style role used.
                        case AlignmentLine line:
                            location.LabelId = AlignmentTangentLabel.Create(line, lineLabelStyleId);
                            using (var label = transaction.GetObject(location.LabelId, OpenMode.ForWrite) as Label)
                            {
                                ProcessOverrides(label, processingInfo, location,
                                    new Dictionary<string, ObjectId>
                                    {
                                        ["LineLabelStyleId"] = label.StyleId
                                    });
                            }

                            break;

                        case AlignmentArc arc:
                            location.LabelId = AlignmentCurveLabel.Create(arc, curveLabelStyleId);
                            using (var label = transaction.GetObject(location.LabelId, OpenMode.ForWrite) as Label)
                            {
                                ProcessOverrides(label, processingInfo, location,
                                    new Dictionary<string, ObjectId>
                                    {
                                        ["CurveLabelStyleId"] = label.StyleId
                                    });
                            }

                            break;

                        case AlignmentSpiral spiral:
                            location.LabelId = AlignmentSpiralLabel.Create(spiral, spiralLabelStyleId);
                            using (var label = transaction.GetObject(location.LabelId, OpenMode.ForWrite) as Label)
                            {
                                ProcessOverrides(label, processingInfo, location,
                                    new Dictionary<string, ObjectId>
                                    {
                                        ["SpiralLabelStyleId"] = label.StyleId
                                    });
                            }

                            break;

                        // Other entity types are searched through their sub-entities.
                        default:
                            var subEntity = null as AlignmentSubEntity;
                            // Search starts at index 1 and takes the first sub-entity with start <
                            // station <= end; with sub-entities 0–100, 100–150 and 150–200,
                            // station 120 picks index 1, while station 50 or 100 finds none.
                            for (var i = 1; i < entityAtStation.SubEntityCount; i++)
                            {
                                var tmpEntity = entityAtStation[i];
                                if (tmpEntity.StartStation >= station ||
                                    tmpEntity.EndStation < station) continue;
                                subEntity = tmpEntity;
                                break;
                            }

                            // When no later sub-entity matches, the first sub-entity is used.
                            subEntity = subEntity ?? entityAtStation[0];

                            switch (subEntity)
                            {
                                case AlignmentSubEntityLine subEntityLine:
                                    location.LabelId = AlignmentTangentLabel.Create(subEntityLine, lineLabelStyleId);
                                    using (var label = transaction.GetObject(location.LabelId, OpenMode.ForWrite) as Label)
                                    {
                                        ProcessOverrides(label, processingInfo, location,
                                            new Dictionary<string, ObjectId>
                                            {
                                                ["LineLabelStyleId"] = label.StyleId
                                            });
                                    }

                                    break;
                                case AlignmentSubEntityArc subEntityArc:
                                    location.LabelId = AlignmentCurveLabel.Create(subEntityArc, curveLabelStyleId);
                                    using (var label = transaction.GetObject(location.LabelId, OpenMode.ForWrite) as Label)
                                    {
                                        ProcessOverrides(label, processingInfo, location,
                                            new Dictionary<string, ObjectId>
                                            {
                                                ["CurveLabelStyleId"] = label.StyleId
                                            });
                                    }

                                    break;
                                case AlignmentSubEntitySpiral subEntitySpiral:
                                    location.LabelId =
                                        AlignmentSpiralLabel.Create(subEntitySpiral, spiralLabelStyleId);
                                    using (var label = transaction.GetObject(location.LabelId, OpenMode.ForWrite) as Label)
                                    {
                                        ProcessOverrides(label, processingInfo, location,
                                            new Dictionary<string, ObjectId>
                                            {
                                                ["SpiralLabelStyleId"] = label.StyleId
                                            });
                                    }

                                    break;
                                default:
                                    // A sub-entity of any other kind stops processing with an
                                    // exception.
                                    throw new InvalidOperationException(LabelGenieResources.UnhandledLabelTypeExceptionText);
                            }

                            break;
                    }

                    // The layer is set after creation, using the same layered or affix rule as the
                    // other anchors.
                    using (var entity = transaction.GetObject(location.LabelId, OpenMode.ForWrite) as Label)
                    {
                        if (processingInfo.DrawingSettings.LabelingType != LabelingType.Layered ||
                            layerType == LayoutLayerNameAffix.NoAffix)
                        {
                            entity.LayerId = layerLookup(location.AnchorId);
                        }
                        else
                        {
                            entity.LayerId = FindOrCreateActiveLayoutLayerId(database,
                                layerLookup(location.AnchorId), location.SourceLayoutTab, layerType);
                        }
                    }

                    processingInfo.NotifyUsage();
                }

                // Flip and reverse are computed against the whole alignment.
                SetLabelParameter(transaction, processingInfo, alignment, candidate.Select(l => l.LabelId));
            }
        }
    }

    void IAnchorTo<LineProvider>.AnchorToSources(Database database,
        Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
    {
        var settings = processingInfo.LabelSettings;
        
        var layer = SourceLayerId.GetFormattingValue(database, settings);
        var layerType = AffixType.GetFormattingValue(settings);

        var lineLabelStyleId = LineLabelStyleId.GetFormattingValue(database, settings);
        var curveLabelStyleId = CurveLabelStyleId.GetFormattingValue(database, settings);

        // The lookup is built with the alignment layer type and the current anchor provider.
        var layerLookup = layer.IsNull
            ? OutputTypeSourceLayerCache(database,
                SettingsObjectLayerType.Alignment, processingInfo.AnchorProvider)
            : (Func<ObjectId, ObjectId>) (_ => layer);

        // Locations are not grouped; each one is handled and its line opened on its own.
        foreach (var sp in locationsInfo.Segments)
        {
            if (sp.LabelId.IsNull)
            {
                // New line and arc labels are placed at the midpoint (ratio 0.5). Existing labels
                // keep their ratio.
                sp.LabelId = GeneralSegmentLabel.Create(sp.AnchorId, 0.5);
            }
            // Only the line style is set and used for overrides.
            using (var label = transaction.GetObject(sp.LabelId, OpenMode.ForWrite) as GeneralSegmentLabel)
            {
                label.LineLabelStyleId = lineLabelStyleId;
                ProcessOverrides(label, processingInfo, sp,
                    new Dictionary<string, ObjectId>
                    {
                        ["LineLabelStyleId"] = label.LineLabelStyleId
                    });
                if (processingInfo.DrawingSettings.LabelingType != LabelingType.Layered ||
                    layerType == LayoutLayerNameAffix.NoAffix)
                {
                    label.LayerId = layerLookup(sp.AnchorId);
                }
                else
                {
                    label.LayerId = FindOrCreateActiveLayoutLayerId(database,
                        layerLookup(sp.AnchorId), sp.SourceLayoutTab, layerType);
                }
            }

            // The line is opened read-only after the label is closed, and only to compute flip and
            // reverse for this label.
            using (var anchor = transaction.GetObject(sp.AnchorId, OpenMode.ForRead) as Line)
            {
                SetLabelParameter(transaction, processingInfo, anchor, new[] { sp.LabelId });
            }

            processingInfo.NotifyUsage();
        }
    }

    void IAnchorTo<ArcProvider>.AnchorToSources(Database database,
        Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
    {
        var settings = processingInfo.LabelSettings;
        
        var layer = SourceLayerId.GetFormattingValue(database, settings);
        var layerType = AffixType.GetFormattingValue(settings);

        var curveLabelStyleId = CurveLabelStyleId.GetFormattingValue(database, settings);
        var lineLabelStyleId = LineLabelStyleId.GetFormattingValue(database, settings);

        var layerLookup = layer.IsNull
            ? OutputTypeSourceLayerCache(database,
                SettingsObjectLayerType.Alignment, processingInfo.AnchorProvider)
            : (Func<ObjectId,ObjectId>) (_ => layer);

        foreach (var sp in locationsInfo.Segments)
        {
            // New arc labels are also placed at ratio 0.5, and existing labels keep their ratio.
            if (sp.LabelId.IsNull)
            {
                sp.LabelId = GeneralSegmentLabel.Create(sp.AnchorId, 0.5);
            }
            using (var label = transaction.GetObject(sp.LabelId, OpenMode.ForWrite) as GeneralSegmentLabel)
            {
                // Only the curve style is set and used for overrides.
                label.CurveLabelStyleId = curveLabelStyleId;
                ProcessOverrides(label, processingInfo, sp,
                    new Dictionary<string, ObjectId>
                    {
                        ["CurveLabelStyleId"] = label.CurveLabelStyleId
                    });

                if (processingInfo.DrawingSettings.LabelingType != LabelingType.Layered ||
                    layerType == LayoutLayerNameAffix.NoAffix)
                {
                    label.LayerId = layerLookup(sp.AnchorId);
                }
                else
                {
                    label.LayerId = FindOrCreateActiveLayoutLayerId(database,
                        layerLookup(sp.AnchorId), sp.SourceLayoutTab, layerType);
                }
            }

            // The arc serves as the curve for the flip direction of this label.
            using (var anchor = transaction.GetObject(sp.AnchorId, OpenMode.ForRead) as Arc)
            {
                SetLabelParameter(transaction, processingInfo, anchor, new[] { sp.LabelId });
            }

            processingInfo.NotifyUsage();
        }
    }

    // ---------------------------------------------
    #endregion

    #region Formatting Definitions

    private static readonly SelectionFormattingDefinition LineLabelStyleId =
        SelectionFormattingDefinition.Create(@"LineLabelStyleId", new LineLabelStyleTemplate());

    /// <summary>
    /// The curve style is used by polyline, feature line, alignment and arc labels.
    /// </summary>
    private static readonly SelectionFormattingDefinition CurveLabelStyleId =
        SelectionFormattingDefinition.Create(@"CurveLabelStyleId", new CurveLabelStyleTemplate());

    /// <summary>
    /// The spiral style is read only for alignment anchors.
    /// </summary>
    private static readonly SelectionFormattingDefinition SpiralLabelStyleId =
        SelectionFormattingDefinition.Create(@"SpiralLabelStyleId", new SpiralLabelStyleTemplate());

    /// <summary>
    /// A null selection means each label's layer is derived from its anchor through the layer
    /// cache.
    /// </summary>
    private static readonly SelectionFormattingDefinition SourceLayerId =
        SelectionFormattingDefinition.Create(@"SourceLayerId", new LayerTemplate());

    /// <summary>
    /// Defaults to Prefix; choosing NoAffix, or labeling that isn't layered, skips layout-specific
    /// layers.
    /// </summary>
    private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> AffixType =
        EnumFormattingDefinition.Create<LayoutLayerNameAffix>(@"AffixType", LayoutLayerNameAffix.Prefix);

    /// <summary>
    /// Defaults to None, which leaves labels unflipped wherever flipping is allowed.
    /// </summary>
    private static readonly EnumFormattingDefinition<FlipState> FlipState =
        EnumFormattingDefinition.Create<FlipState>(@"FlipState", TELBEZO.CIM.LabelGenie.Enums.FlipState.None);

    /// <summary>
    /// Defaults to false, so labels that allow reversing are left unreversed.
    /// </summary>
    private static readonly BoolFormattingDefinition Reversed =
        BoolFormattingDefinition.Create(@"Reversed", false);

    #endregion
}
}
