/*
 * Wraps one Civil 3D style so that its layer usage can be listed and rewritten, and lists every
 * style in a drawing. GetAllStyles walks the ordered collections yielded by GetObjectIdLists and
 * builds one instance per style id, copying only the id, the name and a type name. For any
 * instance, GetLayerResidentObjects maps the concrete style type to named display style sets, band
 * label styles or a base label. ProcessStyle walks that map, either collecting layer names into
 * the cached _layers list or renaming one layer to another. The Document overloads lock the
 * document, open their own transaction and commit; SwapLayer(Document) and Purge reset the layer
 * cache, while other edits need ClearLayer before GetLayers is trusted again.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Collections.Generic;

namespace TELBEZO.C3D.LayerStyles
{
    /// <summary>
    /// Holds only identity (Id, Name and TypeName, set through the base class) plus a lazily built
    /// layer list. No database object is kept open between calls: every operation reopens the style
    /// by Id through a transaction, so an instance can outlive the transaction that created it.
    /// </summary>
    public class Civil3DStyle : LayerResidentObject
    {
        /// <summary>
        /// Cache of distinct layer names in first-seen order; null means the list has not been
        /// built. GetLayers fills it, and SwapLayer(Document), Purge and ClearLayer set it back to
        /// null. Duplicates are checked with List.Contains, which is case-sensitive, so "A" and "a"
        /// are kept as two separate entries.
        /// </summary>
        private List<string> _layers;
        /// <summary>
        /// Fixed name reported to the base class for this kind of layer-resident object.
        /// </summary>
        protected override string ReferenceName
        {
            get
            {
                return "Style";
            }
        }

        /// <summary>
        /// Returns all the layer names used
        /// </summary>
        public List<string> GetLayers(Transaction tr)
        {
            // The list is built once per cache lifetime. The first call opens the style read-only
            // in the caller's transaction and runs ProcessStyle in collect mode, with no current
            // or replacement layer. Later calls return the same list instance without reading the
            // database, so layer changes made elsewhere stay invisible until the cache is cleared.
            // The list is created before ProcessStyle runs because the collect branches add to it
            // directly.
            if (_layers == null)
            {
                _layers = new List<string>();
                using (StyleBase style = GetStyle(tr))
                {
                    ProcessStyle(style, null, null);
                }
            }
            return _layers;
        }
        /// <summary>
        /// Only the id and name are copied out of the open style, so the object stays usable after
        /// the transaction that opened it ends. An explicit typeName wins; label and table style
        /// collections pass one, and top-level collections pass null so the base class derives the
        /// name from the style. _layers starts null so layers are read only when GetLayers is first
        /// called.
        /// </summary>
        public Civil3DStyle(StyleBase style, string typeName = null)
        {
            Id = style.Id;
            Name = style.Name;
            TypeName = typeName ?? GetDefaultACADTypeName(style);
            _layers = null;
        }
        /// <summary>
        /// Leaves every member at its default; with _layers null, GetLayers builds the list on its
        /// first call.
        /// </summary>
        public Civil3DStyle()
        {

        }
        #region Private methods
        /// <summary>
        /// Appends a layer name unless an identical one (ordinal, case-sensitive) is already
        /// present, so the cache holds no exact duplicates and keeps first-seen order.
        /// </summary>
        private void AddLayer(string layer)
        {
            if (!_layers.Contains(layer))
            {
                _layers.Add(layer);
            }
        }
        /// <summary>
        /// Replaces the layer of a display style, or collects it when no replacement is given.
        /// Returns false when the display style is null or cannot be read.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private bool TryToReplaceLayer(DisplayStyle ds, string currentLayer = null, string replacementLayer = null)
        {
            // The attribute above lets this catch block also receive corrupted-state exceptions,
            // such as access violations, which .NET Framework would otherwise let end the process.
            // A failure while reading or writing one display style's layer therefore turns into a
            // false result, and ProcessStyle goes on to the remaining entries.
            bool success = true;
            try
            {
                if (ds == null)
                {
                    success = false;
                    return success;
                }
                string layer = ds.Layer;
                // Replace mode needs both names to be non-empty; if either is missing, the call
                // falls through to collect mode. Matching is case-insensitive: with the layer
                // "c-road", currentLayer "C-ROAD" and replacement "C-ROAD-NEW", the display style
                // ends up on "C-ROAD-NEW". Non-matching layers are left alone, and replace mode
                // records nothing in _layers.
                if (!string.IsNullOrEmpty(currentLayer) && !string.IsNullOrEmpty(replacementLayer))
                {
                    if (string.Equals(layer, currentLayer, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The write needs the owning style to be open for write, which
                        // SwapLayer(Transaction) arranges by fetching it with OpenMode.ForWrite.
                        ds.Layer = replacementLayer;
                    }
                }
                else if (!_layers.Contains(layer))
                {
                    // Collect mode adds straight to _layers, so the list must already exist;
                    // GetLayers creates it before calling ProcessStyle.
                    _layers.Add(layer);
                }
            }
            catch
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Has the same two modes as the display style overload, but acts on the label component of
        /// a label style, whose layer sits in label.Layer.Value. Unlike that overload it has no
        /// catch block and no result, so any exception reaches ProcessStyle's caller. A null label
        /// is skipped silently, which covers every style type that has no base label.
        /// </summary>
        private void TryToReplaceLayer(LabelStyleBase.BaseLabel label, string currentLayer = null, string replacementLayer = null)
        {
            if (label != null)
            {
                string layer = label.Layer.Value;

                if (!string.IsNullOrEmpty(currentLayer) && !string.IsNullOrEmpty(replacementLayer))
                {
                    if (string.Equals(layer, currentLayer, StringComparison.InvariantCultureIgnoreCase))
                    {
                        label.Layer.Value = replacementLayer;
                    }
                }
                else if (!_layers.Contains(layer))
                {
                    // Goes through AddLayer, which repeats the Contains check; the result is the
                    // same as the direct add used for display styles.
                    AddLayer(layer);
                }
            }
        }

        /// <summary>
        /// Yields every declared member of the enum in the order Enum.GetValues returns them, which
        /// is sorted by underlying value. GetLayerResidentObjects uses it to ask a style for the
        /// display style of each component type and keys each entry by the member's name.
        /// </summary>
        private static IEnumerable<T> GetEnumFlags<T>() where T : Enum
        {
            return ((T[])Enum.GetValues(typeof(T))).Cast<T>();
        }
        #endregion

        public override void SwapLayer(Document acadDocument, string currentLayer, string replacementLayer)
        {
            // Rejects whitespace-only names as well as empty ones. Without this guard an empty
            // name would send ProcessStyle into collect mode instead of replace mode, and nothing
            // would be renamed.
            if (string.IsNullOrWhiteSpace(currentLayer) || string.IsNullOrWhiteSpace(replacementLayer))
            {
                return;
            }

            // The document lock is needed to modify the drawing database when the call does not
            // come from a command running in that document. The transaction commits only if
            // SwapLayer(Transaction) returns normally; if it throws, disposing the uncommitted
            // transaction rolls the changes back.
            using (acadDocument.LockDocument())
            {
                using (Transaction tr = acadDocument.TransactionManager.StartTransaction())
                {
                    SwapLayer(tr, currentLayer, replacementLayer);
                    tr.Commit();
                }
            }
            // Cleared only after the commit, so the next GetLayers call reads the renamed layers.
            // If the swap throws, this line is skipped and the old cache remains.
            _layers = null;
        }

        /// <summary>
        /// Renames layers inside a transaction owned by the caller and leaves committing to the
        /// caller. This overload does not reset _layers, so a caller using it directly should call
        /// ClearLayer afterwards. Opening the style for write is what allows ProcessStyle to change
        /// display style layers and the base label.
        /// </summary>
        public void SwapLayer(Transaction transaction, string currentLayer, string replacementLayer)
        {
            using (StyleBase style = GetStyle(transaction, OpenMode.ForWrite))
            {
                ProcessStyle(style, currentLayer, replacementLayer);
            }
        }

        #region Styles
        /// <summary>
        /// Opens this object's Id in the given transaction; the as-cast yields null when the object
        /// is not a StyleBase. Read mode is enough for listing layers, and renaming, purging and
        /// assigning upgrade the style or pass ForWrite.
        /// </summary>
        public Autodesk.Civil.DatabaseServices.Styles.StyleBase GetStyle(Transaction transaction, OpenMode openMode = OpenMode.ForRead)
        {
            return transaction.GetObject(Id, openMode) as StyleBase;
        }

        /// <summary>
        /// One walk serves both listing and renaming: collect mode when either name is null or
        /// empty, replace mode when both are given. It visits every display style in every set,
        /// then every band detail label style, then the base label, so the cached layer list
        /// follows that order.
        /// </summary>
        private void ProcessStyle(StyleBase style, string currentLayer = null, string replacementLayer = null)
        {
            // The map is built fresh on each call, and building it opens any band label styles
            // read-only through the top transaction.
            StyleLayerResidentObjects layerResidentObjects = GetLayerResidentObjects(style);

            foreach (DisplayStyleSet dStyleSet in layerResidentObjects.DisplayStyleSets)
            {
                foreach (DisplayStyle ds in dStyleSet.DisplayStyles.Values)
                {
                    TryToReplaceLayer(ds, currentLayer, replacementLayer);
                }
            }

            // GetLayerResidentObjects assigns this set only for band styles and never for any
            // other type, hence the null check.
            var bandDetailsStyleSets = layerResidentObjects.BandDetailsStyleSets;
            if (bandDetailsStyleSets != null)
            {
                foreach (LabelStyle ls in bandDetailsStyleSets.LabelStyles.Values)
                {
                    // Band label styles are separate database objects opened ForRead in
                    // GetLayerResidentObjects, so writing their label needs UpgradeOpen first. In
                    // collect mode, with no replacement, they stay read-only.
                    if (!string.IsNullOrEmpty(replacementLayer) && !ls.IsWriteEnabled) ls.UpgradeOpen();
                    TryToReplaceLayer(ls.Properties.Label, currentLayer, replacementLayer);
                }
            }

            // For label styles BaseLabel is the style's own label. Other types do not set it, and
            // the null check in the label overload skips it.
            TryToReplaceLayer(layerResidentObjects.BaseLabel, currentLayer, replacementLayer);
        }
        #endregion
        #region Methods to delete/assign style
        /// <summary>
        /// Erases the style from the drawing unless Civil 3D reports it as in use, and returns
        /// whether the erase took place.
        /// </summary>
        public bool Purge(Document acadDocument)
        {
            using (acadDocument.LockDocument())
            {
                using (Transaction tr = acadDocument.TransactionManager.StartTransaction())
                {
                    ObjectIdCollection erase = new ObjectIdCollection();
                    erase.Add(Id);

                    using (StyleBase style = GetStyle(tr, OpenMode.ForRead))
                    {
                        // A style that is still in use is left alone: the transaction is aborted
                        // and false is returned, so the style, Id and cache are unchanged.
                        if (erase.Count == 0 || style.IsUsed)
                        {
                            tr.Abort();
                            return false;
                        }

                        // The style was opened ForRead for the IsUsed check, so it has to be
                        // upgraded before Erase can be called.
                        style.UpgradeOpen();
                        style.Erase();
                        tr.Commit();
                        // After a successful erase this object no longer points at a database
                        // style. Id becomes ObjectId.Null and the cache is dropped, so later calls
                        // that open Id will not find the erased style.
                        Id = ObjectId.Null;
                        _layers = null;
                        return true;
                    }
                }
            }
        }
        /// <summary>
        /// Sets one chosen layer-resident part of the style to layerName. If either a display style
        /// set name or a display style name is given, the pair selects a single display style; if
        /// neither is given, the base label of a label style is targeted. The transaction commits
        /// even when nothing matched, and _layers is not reset, so call ClearLayer before relying
        /// on GetLayers again.
        /// </summary>
        public void AssignLayer(Document acadDoc, string layerName, string displayStyleSetName = null, string displayStyleName = null)
        {
            using (acadDoc.LockDocument())
            {
                using (Transaction tr = acadDoc.TransactionManager.StartTransaction())
                {
                    using (StyleBase style = GetStyle(tr, OpenMode.ForWrite))
                    {
                        StyleLayerResidentObjects layerResidentObjects = GetLayerResidentObjects(style);

                        if (!string.IsNullOrEmpty(displayStyleSetName) || !string.IsNullOrEmpty(displayStyleName))
                        {
                            DisplayStyle ds = null;
                            // Set names are compared with ordinal, case-sensitive string.Equals.
                            // The loop stops at the first set whose name matches, whether or not
                            // that set holds displayStyleName, so only that one set is searched.
                            // Passing only displayStyleName leaves displayStyleSetName null, which
                            // matches no set with a non-null name, and nothing changes.
                            foreach (DisplayStyleSet dStyleSet in layerResidentObjects.DisplayStyleSets)
                            {
                                if (!string.Equals(dStyleSet.Name, displayStyleSetName)) continue;
                                foreach (var kvp in dStyleSet.DisplayStyles)
                                {
                                    // Keys are the enum member names or Constants keys chosen in
                                    // GetLayerResidentObjects, so callers must pass exactly the
                                    // same spelling and case.
                                    if (!string.Equals(kvp.Key, displayStyleName)) continue;
                                    ds = kvp.Value;
                                    break;
                                }
                                break;
                            }
                            if (ds != null)
                            {
                                ds.Layer = layerName;
                            }
                        }
                        else if (layerResidentObjects.BaseLabel != null)
                        {
                            // Reached only when both names are null or empty. For a style that is
                            // not a label style, BaseLabel is not set and nothing changes.
                            layerResidentObjects.BaseLabel.Layer.Value = layerName; 
                        }
                    }
                    tr.Commit();
                }
            }
        }
        /// <summary>
        /// Sets the label layer of one band detail label style, selected by the key it was stored
        /// under in BandDetailsStyleSets.LabelStyles by GetLayerResidentObjects. Nothing changes
        /// when isBandDetailsStyle is false, the name is empty, the style is not a band style or no
        /// key matches, but the transaction is still committed. _layers is not reset here either.
        /// </summary>
        public void AssignLayer(Document acadDoc, string layerName, string bandDetailsStyleName, bool isBandDetailsStyle = true)
        {
            using (acadDoc.LockDocument())
            {
                using (Transaction tr = acadDoc.TransactionManager.StartTransaction())
                {
                    using (StyleBase style = GetStyle(tr, OpenMode.ForWrite))
                    {
                        StyleLayerResidentObjects residentObjects = GetLayerResidentObjects(style);

                        if (isBandDetailsStyle && !string.IsNullOrEmpty(bandDetailsStyleName))
                        {
                            LabelStyle bandDetailsStyle = null;
                            if (residentObjects.BandDetailsStyleSets != null)
                            {
                                foreach (var kvp in residentObjects.BandDetailsStyleSets.LabelStyles)
                                {
                                    // The key comparison is ordinal and case-sensitive, and the
                                    // first matching key ends the search.
                                    if (!string.Equals(kvp.Key, bandDetailsStyleName)) continue;
                                    bandDetailsStyle = kvp.Value;
                                    break;
                                }
                            }
                            if (bandDetailsStyle != null)
                            {
                                // The label style came from GetObject(OpenMode.ForRead), so it is
                                // upgraded before its label layer is written; opening the parent
                                // band style ForWrite does not cover it.
                                if (!bandDetailsStyle.IsWriteEnabled) bandDetailsStyle.UpgradeOpen();
                                bandDetailsStyle.Properties.Label.Layer.Value = layerName;
                            }
                        }
                    }
                    tr.Commit();
                }
            }
        }
        #endregion

        #region static methods
        /// <summary>
        /// Lazy iterator over every style collection handled here, each paired with a type name.
        /// Top-level object style collections carry null, so the constructor falls back to the
        /// default type name. Label and table collections carry a Constants name that records which
        /// collection a style came from. Because the body runs only as GetAllStyles enumerates it,
        /// each Styles property is read at that moment, and the yield order becomes the order of
        /// the returned list.
        /// </summary>
        private static IEnumerable<Tuple<IEnumerable<ObjectId>, string>> GetObjectIdLists(CivilDocument civilDoc)
        {
            var alignmentStyles = civilDoc.Styles.AlignmentStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(alignmentStyles, null);

            var assemblyStyles = civilDoc.Styles.AssemblyStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(assemblyStyles, null);

            // Band styles are split by band kind, and each sub-collection is yielded on its own
            // with no type name, leaving the name to the constructor's default.
            var bandStyles = civilDoc.Styles.BandStyles;

            var profileViewHorizontalGeometryBandStyles = bandStyles.ProfileViewHorizontalGeometryBandStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(profileViewHorizontalGeometryBandStyles, null);

            var profileViewPipeNetworkBandStyles = bandStyles.ProfileViewPipeNetworkBandStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(profileViewPipeNetworkBandStyles, null);

            var profileViewProfileDataBandStyles = bandStyles.ProfileViewProfileDataBandStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(profileViewProfileDataBandStyles, null);

            var profileViewSectionalDataBandStyles = bandStyles.ProfileViewSectionalDataBandStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(profileViewSectionalDataBandStyles, null);

            var profileViewSuperElevationBandStyles = bandStyles.ProfileViewSuperElevationBandStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(profileViewSuperElevationBandStyles, null);

            var profileViewVerticalGeometryBandStyles = bandStyles.ProfileViewVerticalGeometryBandStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(profileViewVerticalGeometryBandStyles, null);

            var sectionViewSectionDataBandStyles = bandStyles.SectionViewSectionDataBandStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(sectionViewSectionDataBandStyles, null);

            var sectionViewSegmentsBandStyles = bandStyles.SectionViewSegmentsBandStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(sectionViewSegmentsBandStyles, null);

            var buildingSiteStyles = civilDoc.Styles.BuildingSiteStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(buildingSiteStyles, null);

            var cantViewStyles = civilDoc.Styles.CantViewStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(cantViewStyles, null);

            var catchmentStyles = civilDoc.Styles.CatchmentStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(catchmentStyles, null);

            var corridorStyles = civilDoc.Styles.CorridorStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(corridorStyles, null);

            var featureLineStyles = civilDoc.Styles.FeatureLineStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(featureLineStyles, null);

            var gradingStyles = civilDoc.Styles.GradingStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(gradingStyles, null);

            var groupPlotStyles = civilDoc.Styles.GroupPlotStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(groupPlotStyles, null);

            var interferenceStyles = civilDoc.Styles.InterferenceStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(interferenceStyles, null);

            var intersectionStyles = civilDoc.Styles.IntersectionStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(intersectionStyles, null);

            // Label styles are nested two levels deep, for example alignment and then curve
            // labels. Only the inner collections are yielded, each tagged with its own Constants
            // name so that styles from different families can be told apart later.
            var labelStyles = civilDoc.Styles.LabelStyles;

            var alignmentLabelStyles = labelStyles.AlignmentLabelStyles;

            var cantCriticalPointsLabelStyles = alignmentLabelStyles.CantCriticalPointsLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(cantCriticalPointsLabelStyles, Constants.AlignmentCantCriticalPoints);

            var curveLabelStyles = alignmentLabelStyles.CurveLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(curveLabelStyles, Constants.AlignmentCurve);

            var designSpeedLabelStyles = alignmentLabelStyles.DesignSpeedLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(designSpeedLabelStyles, Constants.AlignmentDesignSpeed);

            var geometryPointLabelStyles = alignmentLabelStyles.GeometryPointLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(geometryPointLabelStyles, Constants.AlignmentGeometryPoints);

            var lineLabelStyles = alignmentLabelStyles.LineLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(lineLabelStyles, Constants.AlignmentLine);

            var majorStationLabelStyles = alignmentLabelStyles.MajorStationLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(majorStationLabelStyles, Constants.AlignmentMajorStation);

            var minorStationLabelStyles = alignmentLabelStyles.MinorStationLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(minorStationLabelStyles, Constants.AlignmentMinorStation);

            var pointOfIntersectionLabelStyles = alignmentLabelStyles.PointOfIntersectionLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(pointOfIntersectionLabelStyles, Constants.AlignmentPOI);

            var spiralLabelStyles = alignmentLabelStyles.SpiralLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(spiralLabelStyles, Constants.AlignmentSpiral);

            var stationEquationLabelStyles = alignmentLabelStyles.StationEquationLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(stationEquationLabelStyles, Constants.AlignmentStationEquation);

            var stationOffsetLabelStyles = alignmentLabelStyles.StationOffsetLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(stationOffsetLabelStyles, Constants.AlignmentStationOffset);

            var superelevationCriticalPointsLabelStyles = alignmentLabelStyles.SuperelevationCriticalPointsLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(superelevationCriticalPointsLabelStyles, Constants.AlignmentSuperelevationCriticalPoints);

            var tangentIntersectionLabelStyles = alignmentLabelStyles.TangentIntersectionLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(tangentIntersectionLabelStyles, Constants.AlignmentTangent);

            var verticalGeometryPointLabelStyles = alignmentLabelStyles.VerticalGeometryPointLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(verticalGeometryPointLabelStyles, Constants.AlignmentVerticalPoints);

            // Catchment labels follow the same two-level pattern, with area and flow segment
            // collections yielded separately.
            var catchmentLabelStyles = labelStyles.CatchmentLabelStyles;

            var areaLabelStyles = catchmentLabelStyles.AreaLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(areaLabelStyles, Constants.CatchmentArea);

            var flowSegmentLabelStyles = catchmentLabelStyles.FlowSegmentLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(flowSegmentLabelStyles, Constants.CatchmentFlowSegment);

            // The general label collections hang directly off the label style root, so each is
            // yielded without an intermediate family object.
            var generalCurveLabelStyles = labelStyles.GeneralCurveLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(generalCurveLabelStyles, Constants.GeneralCurve);

            var generalLineLabelStyles = labelStyles.GeneralLineLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(generalLineLabelStyles, Constants.GeneralLine);

            var generalLinkLabelStyles = labelStyles.GeneralLinkLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(generalLinkLabelStyles, Constants.GeneralLink);

            var generalMarkerLabelStyles = labelStyles.GeneralMarkerLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(generalMarkerLabelStyles, Constants.GeneralMarker);

            var generalNoteLabelStyles = labelStyles.GeneralNoteLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(generalNoteLabelStyles, Constants.GeneralNote);

            var generalShapeLabelStyles = labelStyles.GeneralShapeLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(generalShapeLabelStyles, Constants.GeneralShape);

            var intersectionLabelStyles = labelStyles.IntersectionLabelStyles;

            var locationLabelStyles = intersectionLabelStyles.LocationLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(locationLabelStyles, Constants.IntersectionLocation);

            var matchLineLabelStyles = labelStyles.MatchLineLabelStyles;

            var leftLabelStyles = matchLineLabelStyles.LeftLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(leftLabelStyles, Constants.MatchLineLeft);

            var rightLabelStyles = matchLineLabelStyles.RightLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(rightLabelStyles, Constants.MatchLineRight);

            var parcelLabelStyles = labelStyles.ParcelLabelStyles;

            // The 2, 3 and 4 suffixes only keep local variable names apart where several families
            // expose a property with the same name, such as AreaLabelStyles under both catchment
            // and parcel labels.
            var areaLabelStyles2 = parcelLabelStyles.AreaLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(areaLabelStyles2, Constants.ParcelArea);

            var curveLabelStyles2 = parcelLabelStyles.CurveLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(curveLabelStyles2, Constants.ParcelCurve);

            var lineLabelStyles2 = parcelLabelStyles.LineLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(lineLabelStyles2, Constants.ParcelLine);

            var pipeLabelStyles = labelStyles.PipeLabelStyles;

            var crossSectionLabelStyles = pipeLabelStyles.CrossSectionLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(crossSectionLabelStyles, Constants.PipeCrossSection);

            var crossProfileLabelStyles = pipeLabelStyles.CrossProfileLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(crossProfileLabelStyles, Constants.PipeCrossProfile);

            var planProfileLabelStyles = pipeLabelStyles.PlanProfileLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(planProfileLabelStyles, Constants.PipePlanProfile);

            // Point, sample line, structure and view frame families each expose a single
            // LabelStyles collection, yielded with that family's type name.
            var pointLabelStyles = labelStyles.PointLabelStyles;

            var labelStyles2 = pointLabelStyles.LabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(labelStyles2, Constants.PointLabelStyle);

            var profileLabelStyles = labelStyles.ProfileLabelStyles;

            var curveLabelStyles3 = profileLabelStyles.CurveLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(curveLabelStyles3, Constants.ProfileCurve);

            var gradeBreakLabelStyles = profileLabelStyles.GradeBreakLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(gradeBreakLabelStyles, Constants.ProfileGradeBreak);

            var horizontalGeometryPointLabelStyles = profileLabelStyles.HorizontalGeometryPointLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(horizontalGeometryPointLabelStyles, Constants.ProfileHGPoint);

            var lineLabelStyles3 = profileLabelStyles.LineLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(lineLabelStyles3, Constants.ProfileLine);

            var majorStationLabelStyles2 = profileLabelStyles.MajorStationLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(majorStationLabelStyles2, Constants.ProfileMajorStation);

            var minorStationLabelStyles2 = profileLabelStyles.MinorStationLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(minorStationLabelStyles2, Constants.ProfileMinorStation);

            var profileViewLabelStyles = labelStyles.ProfileViewLabelStyles;

            var depthLabelStyles = profileViewLabelStyles.DepthLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(depthLabelStyles, Constants.ProfileViewDepthLabel);

            var stationElevationLabelStyles = profileViewLabelStyles.StationElevationLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(stationElevationLabelStyles, Constants.ProfileViewStationElevation);

            var projectionLabelStyles = labelStyles.ProjectionLabelStyles;

            var profileViewProjectionLabelStyles = projectionLabelStyles.ProfileViewProjectionLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(profileViewProjectionLabelStyles, Constants.ProjectionProfileView);

            var sectionViewProjectionLabelStyles = projectionLabelStyles.SectionViewProjectionLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(sectionViewProjectionLabelStyles, Constants.ProjectionSectionView);

            var sampleLineLabelStyles = labelStyles.SampleLineLabelStyles;

            var labelStyles3 = sampleLineLabelStyles.LabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(labelStyles3, Constants.SampleLineLabel);

            var sectionLabelStyles = labelStyles.SectionLabelStyles;

            var gradeBreakLabelStyles2 = sectionLabelStyles.GradeBreakLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(gradeBreakLabelStyles2, Constants.SectionGradeBreak);

            var majorOffsetLabelStyles = sectionLabelStyles.MajorOffsetLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(majorOffsetLabelStyles, Constants.SectionMajorOffset);

            var minorOffsetLabelStyles = sectionLabelStyles.MinorOffsetLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(minorOffsetLabelStyles, Constants.SectionMinorOffset);

            var segmentLabelStyles = sectionLabelStyles.SegmentLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(segmentLabelStyles, Constants.SectionSegment);

            var sectionViewLabelStyles = labelStyles.SectionViewLabelStyles;

            var gradeLabelStyles = sectionViewLabelStyles.GradeLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(gradeLabelStyles, Constants.SectionViewGrade);

            var offsetElevationLabelStyles = sectionViewLabelStyles.OffsetElevationLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(offsetElevationLabelStyles, Constants.SectionViewOffsetElevation);

            var structureLabelStyles = labelStyles.StructureLabelStyles;

            var labelStyles4 = structureLabelStyles.LabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(labelStyles4, Constants.StructureLabelStyle);

            var surfaceLabelStyles = labelStyles.SurfaceLabelStyles;

            var contourLabelStyles = surfaceLabelStyles.ContourLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(contourLabelStyles, Constants.SurfaceContour);

            var slopeLabelStyles = surfaceLabelStyles.SlopeLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(slopeLabelStyles, Constants.SurfaceSlope);

            var spotElevationLabelStyles = surfaceLabelStyles.SpotElevationLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(spotElevationLabelStyles, Constants.SurfaceSpotElevation);

            var watershedLabelStyles = surfaceLabelStyles.WatershedLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(watershedLabelStyles, Constants.SurfaceWatershed);

            var viewFrameLabelStyles = labelStyles.ViewFrameLabelStyles;

            var labelStyles5 = viewFrameLabelStyles.LabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(labelStyles5, Constants.ViewFrameLabel);

            // The survey and pressure network label families are reached through Get methods
            // instead of properties, but their inner collections are then yielded the same way.
            var surveyLabelStyles = labelStyles.GetSurveyLabelStyles();

            var lineLabelStyles4 = surveyLabelStyles.LineLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(lineLabelStyles4, Constants.SurveyLine);

            var figureLabelStyles = surveyLabelStyles.FigureLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(figureLabelStyles, Constants.SurveyFigure);

            var curveLabelStyles4 = surveyLabelStyles.CurveLabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(curveLabelStyles4, Constants.SurveyCurve);

            var pressurePipeLabelStyles = labelStyles.GetPressurePipeLabelStyles();

            var pressurePipeLabelStyles2 = pressurePipeLabelStyles.LabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(pressurePipeLabelStyles2, Constants.PressurePipe);

            var pressureFittingLabelStyles = labelStyles.GetPressureFittingLabelStyles();

            var pressureFittingLabelStyles2 = pressureFittingLabelStyles.LabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(pressureFittingLabelStyles2, Constants.PressureFitting);

            var pressureAppurtenanceLabelStyles = labelStyles.GetPressureAppurtenanceLabelStyles();

            var pressureAppurtenanceLabelStyles2 = pressureAppurtenanceLabelStyles.LabelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(pressureAppurtenanceLabelStyles2, Constants.PressureAppurtenance);

            // From here the top-level object style collections resume, again with no type name.
            var linkStyles = civilDoc.Styles.LinkStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(linkStyles, null);

            var markerStyles = civilDoc.Styles.MarkerStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(markerStyles, null);

            var massHaulLineStyles = civilDoc.Styles.MassHaulLineStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(massHaulLineStyles, null);

            var massHaulViewStyles = civilDoc.Styles.MassHaulViewStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(massHaulViewStyles, null);

            var matchLineStyles = civilDoc.Styles.MatchLineStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(matchLineStyles, null);

            var parcelStyles = civilDoc.Styles.ParcelStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(parcelStyles, null);

            var pipeStyles = civilDoc.Styles.PipeStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(pipeStyles, null);

            // Point cloud styles are yielded only if reading and listing them succeeds.
            // TryGetService returns null when that throws, so the collection is skipped instead of
            // the exception ending the whole iterator. The probe enumerates the collection once,
            // and the property is read again for the yield.
            if (TryGetService(() => civilDoc.Styles.PointCloudStyles.ToList()) != null)
            {
                var pointCloudStyles = civilDoc.Styles.PointCloudStyles;
                yield return new Tuple<IEnumerable<ObjectId>, string>(pointCloudStyles, null);
            }

            var pointStyles = civilDoc.Styles.PointStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(pointStyles, null);

            var profileStyles = civilDoc.Styles.ProfileStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(profileStyles, null);

            var profileViewStyles = civilDoc.Styles.ProfileViewStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(profileViewStyles, null);

            var projectionStyles = civilDoc.Styles.ProjectionStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(projectionStyles, null);

            var sampleLineStyles = civilDoc.Styles.SampleLineStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(sampleLineStyles, null);

            var sectionStyles = civilDoc.Styles.SectionStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(sectionStyles, null);

            var sectionViewStyles = civilDoc.Styles.SectionViewStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(sectionViewStyles, null);

            var shapeStyles = civilDoc.Styles.ShapeStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(shapeStyles, null);

            var structureStyles = civilDoc.Styles.StructureStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(structureStyles, null);

            // Pressure network object styles also come from Get methods, and like the other
            // top-level collections they have no type name.
            var pressurePipeStyles = civilDoc.Styles.GetPressurePipeStyles();
            yield return new Tuple<IEnumerable<ObjectId>, string>(pressurePipeStyles, null);

            var pressureFittingStyles = civilDoc.Styles.GetPressureFittingStyles();
            yield return new Tuple<IEnumerable<ObjectId>, string>(pressureFittingStyles, null);

            var pressureAppurtenanceStyles = civilDoc.Styles.GetPressureAppurtenanceStyles();
            yield return new Tuple<IEnumerable<ObjectId>, string>(pressureAppurtenanceStyles, null);

            var viewFrameStyles = civilDoc.Styles.ViewFrameStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(viewFrameStyles, null);

            var superelevationViewStyles = civilDoc.Styles.SuperelevationViewStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(superelevationViewStyles, null);

            var surfaceStyles = civilDoc.Styles.SurfaceStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(surfaceStyles, null);

            var surveyFigureStyles = civilDoc.Styles.SurveyFigureStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(surveyFigureStyles, null);

            var surveyNetworkStyles = civilDoc.Styles.SurveyNetworkStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(surveyNetworkStyles, null);

            // Table styles are grouped by table kind, and each group gets its own Constants type
            // name. Their styles are later mapped through the TableStyle branch of
            // GetLayerResidentObjects.
            var tableStyles = civilDoc.Styles.TableStyles;

            var alignmentCurveTableStyles = tableStyles.AlignmentCurveTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(alignmentCurveTableStyles, Constants.TableAlignmentCurve);

            var alignmentLineTableStyles = tableStyles.AlignmentLineTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(alignmentLineTableStyles, Constants.TableAlignmentLine);

            var alignmentSegmentTableStyles = tableStyles.AlignmentSegmentTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(alignmentSegmentTableStyles, Constants.TableAlignmentSegment);

            var alignmentSpiralTableStyles = tableStyles.AlignmentSpiralTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(alignmentSpiralTableStyles, Constants.TableAlignmentSpiral);

            var parcelAreaTableStyles = tableStyles.ParcelAreaTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(parcelAreaTableStyles, Constants.TableParcelArea);

            var parcelCurveTableStyles = tableStyles.ParcelCurveTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(parcelCurveTableStyles, Constants.TableParcelCurve);

            var parcelLineTableStyles = tableStyles.ParcelLineTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(parcelLineTableStyles, Constants.TableParcelLine);

            var parcelSegmentTableStyles = tableStyles.ParcelSegmentTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(parcelSegmentTableStyles, Constants.TableParcelSegment);

            var pipeTableStyles = tableStyles.PipeTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(pipeTableStyles, Constants.TablePipe);

            var pointTableStyles = tableStyles.PointTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(pointTableStyles, Constants.TablePoint);

            var quantityTakeoffMaterialTableStyles = tableStyles.QuantityTakeoffMaterialTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(quantityTakeoffMaterialTableStyles, Constants.TableQuantityTakeoffMaterial);

            var quantityTakeoffTotalVolumeTableStyles = tableStyles.QuantityTakeoffTotalVolumeTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(quantityTakeoffTotalVolumeTableStyles, Constants.TableQuantityTakeoffTotalVolume);

            var sectionViewMaterialTableStyles = tableStyles.SectionViewMaterialTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(sectionViewMaterialTableStyles, Constants.TableSectionViewMaterial);

            var sectionViewTotalVolumeTableStyles = tableStyles.SectionViewTotalVolumeTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(sectionViewTotalVolumeTableStyles, Constants.TableSectionViewTotalVolume);

            var structureTableStyles = tableStyles.StructureTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(structureTableStyles, Constants.TableStructure);

            var surfaceContourTableStyles = tableStyles.SurfaceContourTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(surfaceContourTableStyles, Constants.TableSurfaceContour);

            var surfaceDirectionTableStyles = tableStyles.SurfaceDirectionTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(surfaceDirectionTableStyles, Constants.TableSurfaceDirection);

            var surfaceElevationTableStyles = tableStyles.SurfaceElevationTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(surfaceElevationTableStyles, Constants.TableSurfaceElevation);

            var surfaceSlopeArrowContourTableStyles = tableStyles.SurfaceSlopeArrowContourTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(surfaceSlopeArrowContourTableStyles, Constants.TableSurfaceSlopeArrow);

            var surfaceSlopeTableStyles = tableStyles.SurfaceSlopeTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(surfaceSlopeTableStyles, Constants.TableSurfaceSlope);

            var surfaceUserDefinedContourTableStyles = tableStyles.SurfaceUserDefinedContourTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(surfaceUserDefinedContourTableStyles, Constants.TableSurfaceUserDefinedContour);

            var surfaceWatershedTableStyles = tableStyles.SurfaceWatershedTableStyles;
            yield return new Tuple<IEnumerable<ObjectId>, string>(surfaceWatershedTableStyles, Constants.TableSurfaceWatershed);

            yield break;
        }

        /// <summary>
        /// Runs the delegate and returns its result, or null (the default for a reference type) if
        /// it throws any exception. A delegate that returns null looks the same as one that failed,
        /// and GetObjectIdLists treats both as unavailable.
        /// </summary>
        private static T TryGetService<T>(Func<T> getService) where T : class
        {
            try
            {
                return getService();
            }
            catch
            {
                return default(T);
            }
        }
        /// <summary>
        /// Wrapper that locks the document and supplies its own transaction. The returned objects
        /// hold only copied ids and names, so they stay usable after this transaction is committed
        /// and disposed.
        /// </summary>
        public static List<Civil3DStyle> GetAllStyles(Document acadDoc, CivilDocument civilDoc)
        {
            using (acadDoc.LockDocument())
            {
                using (Transaction tr = acadDoc.TransactionManager.StartTransaction())
                {
                    List<Civil3DStyle> styles = GetAllStyles(tr, civilDoc);
                    tr.Commit();
                    return styles;
                }
            }
        }

        /// <summary>
        /// Flattens all collections into one list in GetObjectIdLists order. A collection whose
        /// object is not a StyleCollectionBase, or whose Count cannot be read, is skipped without
        /// adding anything. Exceptions raised while opening an individual style, or by a Styles
        /// property read inside the iterator, are not caught here and end the whole call.
        /// </summary>
        public static List<Civil3DStyle> GetAllStyles(Transaction transaction, CivilDocument civilDoc)
        {
            List<Civil3DStyle> allStyles = new List<Civil3DStyle>();

            foreach (var tuple in GetObjectIdLists(civilDoc))
            {
                if (!(tuple.Item1 is StyleCollectionBase styleCollection)) continue;

                try
                {
                    styleCollection.Count.ToString();  // This will throw an exception on some Collections so we basically filter these out
                }
                catch
                {
                    continue;
                }

                // Every id in the collection becomes one Civil3DStyle carrying that collection's
                // type name, or null for top-level collections.
                foreach (var styleCollectionId in tuple.Item1)
                {
                    AddStyle(allStyles, transaction, styleCollectionId, tuple.Item2);
                }
            }
            return allStyles;
        }
        /// <summary>
        /// Opens the id read-only just long enough for the constructor to copy the id, name and
        /// type name; the list receives the new wrapper, not the database object.
        /// </summary>
        private static void AddStyle(List<Civil3DStyle> lst, Transaction tr, ObjectId objID, string typeName = null)
        {
            using (StyleBase style = tr.GetObject(objID, OpenMode.ForRead) as StyleBase)
            {
                lst.Add(new Civil3DStyle(style, typeName));
            }
        }
        #endregion
        /// <summary>
        /// Builds a description of every place this style stores a layer: named display style sets
        /// whose display styles are keyed by component name, band detail label styles for band
        /// styles, and the base label for label styles. The concrete type is tested in a fixed
        /// order and the first match wins, so a subtype must be tested before any base type it
        /// derives from. Band label styles are opened with ObjectId.GetObject, which uses the top
        /// transaction, so one must be active.
        /// </summary>
        public StyleLayerResidentObjects GetLayerResidentObjects(StyleBase thisStyle)
        {
            StyleLayerResidentObjects layerResidentObjects = new StyleLayerResidentObjects();

            // This if stands apart from the else-if chain below, so it runs for every band style,
            // including the band kinds matched further down. It creates BandDetailsStyleSets,
            // which those branches add to without creating it themselves.
            if (thisStyle is BandStyle bandStyle)
            {
                layerResidentObjects.BandDetailsStyleSets = new BandDetailsStyleSet(Constants.BandDetailsStyleSet);
                // A null id means no title label style is set, so no entry is added and no object
                // is opened.
                if (bandStyle.TitleTextLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.TitleTextLabelStyle, (bandStyle.TitleTextLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
            }
            // Set order matters: the indexes used below (0, 1, 2) refer to the sets in the order
            // they are added here, so adding or reordering a set means updating every index in the
            // branch.
            if (thisStyle is AlignmentStyle alignmentStyle)
            {
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));

                // For each enum member two entries get the same key: the model display style goes
                // to the base set and the plan display style to the plan set. With n members, the
                // base and plan sets each end up with n entries, and the section set gets exactly
                // one entry.
                foreach (AlignmentDisplayStyleType displayStyle in GetEnumFlags<AlignmentDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), alignmentStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), alignmentStyle.GetDisplayStylePlan(displayStyle));
                }
                layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(Constants.AlignmentSectionBase, alignmentStyle.GetDisplayStyleSection());
            }
            else if (thisStyle is AssemblyStyle assemblyStyle)
            {
                // Follows the alignment pattern with base and plan sets only, and no section set.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));

                foreach (AssemblyDisplayStyleType displayStyle in GetEnumFlags<AssemblyDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), assemblyStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), assemblyStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is HorizontalGeometryBandStyle horizontalGeometryBandStyle)
            {
                // Band styles expose only plan display styles, so DisplayStyleSets[0] here is the
                // plan set.
                IEnumerable<HorizontalGeometryDisplayStyleType> displayStyleTypes = GetEnumFlags<HorizontalGeometryDisplayStyleType>();
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));

                foreach (var displayStyle in displayStyleTypes)
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), horizontalGeometryBandStyle.GetDisplayStylePlan(displayStyle));
                }
                // Each optional band label style is added only when its id is set, under a fixed
                // Constants key that the band overload of AssignLayer uses to find it. The four
                // checks are independent, so any subset of the four may be present.
                if (horizontalGeometryBandStyle.TangentLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.HGBandTangentLabelStyle, (horizontalGeometryBandStyle.TangentLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (horizontalGeometryBandStyle.CurveLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.HGBandCurveLabelStyle, (horizontalGeometryBandStyle.CurveLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (horizontalGeometryBandStyle.SpiralLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.HGBandSpiralLabelStyle, (horizontalGeometryBandStyle.SpiralLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (horizontalGeometryBandStyle.PointOfIntersectionLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.HGBandPOILabelStyle, (horizontalGeometryBandStyle.PointOfIntersectionLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
            }
            else if (thisStyle is PipeNetworkBandStyle pipeNetworkBandStyle)
            {
                // Same shape as the horizontal geometry band: plan display styles per enum member,
                // then up to two optional label styles for structures and pipes.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (PipeNetworkDisplayStyleType displayStyle in GetEnumFlags<PipeNetworkDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), pipeNetworkBandStyle.GetDisplayStylePlan(displayStyle));
                }
                if (pipeNetworkBandStyle.StructureLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.PipeNetworkBandStructureLabelStyle, (pipeNetworkBandStyle.StructureLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (pipeNetworkBandStyle.PipeLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.PipeNetworkBandPipeLabelStyle, (pipeNetworkBandStyle.PipeLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
            }
            else if (thisStyle is ProfileDataBandStyle profileDataBandStyle)
            {
                // Profile data bands can contribute up to six label styles, each under its own
                // key; a missing id simply leaves its key out.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (ProfileDataDisplayStyleType displayStyle in GetEnumFlags<ProfileDataDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), profileDataBandStyle.GetDisplayStylePlan(displayStyle));
                }
                if (profileDataBandStyle.MajorIncrementLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.ProfileDataBandMajorIncrementLabelStyle, (profileDataBandStyle.MajorIncrementLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (profileDataBandStyle.MinorIncrementLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.ProfileDataBandMinorIncrementLabelStyle, (profileDataBandStyle.MinorIncrementLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (profileDataBandStyle.HGPLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.ProfileDataBandHGPLabelStyle, (profileDataBandStyle.HGPLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (profileDataBandStyle.VGPLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.ProfileDataBandVGPLabelStyle, (profileDataBandStyle.VGPLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (profileDataBandStyle.StationEquationLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.ProfileDataBandStationEquationLabelStyle, (profileDataBandStyle.StationEquationLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (profileDataBandStyle.IncrementalDistanceLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.ProfileDataBandIncrementalDistanceLabelStyle, (profileDataBandStyle.IncrementalDistanceLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
            }
            else if (thisStyle is SectionalDataBandStyle sectionalDataBandStyle)
            {
                // Sectional data bands have plan display styles and up to two label styles.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));

                foreach (SectionalDataDisplayStyleType displayStyle in GetEnumFlags<SectionalDataDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), sectionalDataBandStyle.GetDisplayStylePlan(displayStyle));
                }
                if (sectionalDataBandStyle.SampleLineStationLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SectionalDataBandSampleLineStationLabelStyle, (sectionalDataBandStyle.SampleLineStationLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (sectionalDataBandStyle.IncrementalSectionDataLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SectionalDataBandIncrementalSectionDataLabelStyle, (sectionalDataBandStyle.IncrementalSectionDataLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
            }
            else if (thisStyle is SuperelevationDataBandStyle superelevationDataBandStyle)
            {
                // Superelevation data bands can contribute up to six label styles, one for each
                // crown state, critical point or transition entry set on the band.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (SuperelevationDataDisplayStyleType displayStyle in GetEnumFlags<SuperelevationDataDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), superelevationDataBandStyle.GetDisplayStylePlan(displayStyle));
                }
                if (superelevationDataBandStyle.NormalCrownLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SuperelevationDataBandNormalCrownLabelStyle, (superelevationDataBandStyle.NormalCrownLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (superelevationDataBandStyle.LevelCrownLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SuperelevationDataBandLevelCrownLabelStyle, (superelevationDataBandStyle.LevelCrownLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (superelevationDataBandStyle.ReverseCrownLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SuperelevationDataBandReverseCrownLabelStyle, (superelevationDataBandStyle.ReverseCrownLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (superelevationDataBandStyle.FullSuperLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SuperelevationDataBandFullSuperLabelStyle, (superelevationDataBandStyle.FullSuperLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (superelevationDataBandStyle.ShoulderCriticalPointsLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SuperelevationDataBandShoulderCriticalPointLabelStyle, (superelevationDataBandStyle.ShoulderCriticalPointsLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (superelevationDataBandStyle.SlopeTransitionRegionLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SuperelevationDataBandSlopeTransitionRegionLabelStyle, (superelevationDataBandStyle.SlopeTransitionRegionLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
            }
            else if (thisStyle is VerticalGeometryBandStyle verticalGeometryBandStyle)
            {
                // Vertical geometry bands can add up to four label styles for tangents and curves,
                // again only for ids that are set.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (VerticalGeometryDisplayStyleType displayStyle in GetEnumFlags<VerticalGeometryDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), verticalGeometryBandStyle.GetDisplayStylePlan(displayStyle));
                }
                if (verticalGeometryBandStyle.UphillTangentLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.VerticalGeometryBandUphillTangentLabelStyle, (verticalGeometryBandStyle.UphillTangentLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (verticalGeometryBandStyle.DownhillTangentLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.VerticalGeometryBandDownhillTangentLabelStyle, (verticalGeometryBandStyle.DownhillTangentLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (verticalGeometryBandStyle.CrestCurveLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.VerticalGeometryBandCrestCurveLabelStyle, (verticalGeometryBandStyle.CrestCurveLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (verticalGeometryBandStyle.SagCurveLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.VerticalGeometryBandSagCurveLabelStyle, (verticalGeometryBandStyle.SagCurveLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
            }
            else if (thisStyle is SectionDataBandStyle sectionDataBandStyle)
            {
                // Section data bands can contribute up to six label styles, following the same
                // optional-id pattern.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (SectionDataDisplayStyleType displayStyle in GetEnumFlags<SectionDataDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), sectionDataBandStyle.GetDisplayStylePlan(displayStyle));
                }
                if (sectionDataBandStyle.MajorIncrementLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SectionDataBandMajorIncrementLabelStyle, (sectionDataBandStyle.MajorIncrementLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (sectionDataBandStyle.MinorIncrementLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SectionDataBandMinorIncrementLabelStyle, (sectionDataBandStyle.MinorIncrementLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (sectionDataBandStyle.CenterlineLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SectionDataBandCenterlineLabelStyle, (sectionDataBandStyle.CenterlineLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (sectionDataBandStyle.SampleLineVerticesLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SectionDataBandSampleLineVerticesLabelStyle, (sectionDataBandStyle.SampleLineVerticesLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (sectionDataBandStyle.GradeBreaksLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SectionDataBandGradeBreaksLabelStyle, (sectionDataBandStyle.GradeBreaksLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
                if (sectionDataBandStyle.IncrementalDistanceLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SectionDataBandIncrementalDistanceLabelStyle, (sectionDataBandStyle.IncrementalDistanceLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
            }
            else if (thisStyle is SectionSegmentBandStyle sectionSegmentBandStyle)
            {
                // Segment bands have a single optional label style.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (SectionSegmentDisplayStyleType displayStyle in GetEnumFlags<SectionSegmentDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), sectionSegmentBandStyle.GetDisplayStylePlan(displayStyle));
                }
                if (sectionSegmentBandStyle.SegmentsLabelStyleId != ObjectId.Null)
                {
                    layerResidentObjects.BandDetailsStyleSets.LabelStyles.Add(Constants.SectionSegmentBandSegmentsLabelStyle, (sectionSegmentBandStyle.SegmentsLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle));
                }
            }
            else if (thisStyle is BuildingSiteStyle buildingSiteStyle)
            {
                // Building site styles use the base-plus-plan pattern, with one entry per enum
                // member in each set.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (BuildingSiteDisplayStyleType displayStyle in GetEnumFlags<BuildingSiteDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), buildingSiteStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), buildingSiteStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is CantViewStyle cantViewStyle)
            {
                // Cant view styles have only a plan set.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (CantViewDisplayStyleType displayStyle in GetEnumFlags<CantViewDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), cantViewStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is CatchmentStyle catchmentStyle)
            {
                // Catchment styles use a plan-specific enum type, so only a plan set is built.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (CatchmentDisplayStylePlanType displayStyle in GetEnumFlags<CatchmentDisplayStylePlanType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), catchmentStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is CorridorStyle corridorStyle)
            {
                // Corridor styles pair model and plan display styles per enum member, like
                // alignments but without a section set.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (CorridorDisplayStyleType displayStyle in GetEnumFlags<CorridorDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), corridorStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), corridorStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is FeatureLineStyle featureLineStyle)
            {
                // The profile set is added first here, so index 0 is the profile set and the base,
                // plan and section sets are 1, 2 and 3, unlike most branches, where 0 is base.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                foreach (FeatureLineDisplayStyleProfileType displayStyle in GetEnumFlags<FeatureLineDisplayStyleProfileType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), featureLineStyle.GetDisplayStyleProfile(displayStyle));
                }
                // The base, plan and section sets each hold one display style under a fixed
                // Constants key instead of an enum name.
                layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(Constants.FeatureLineBaseDisplayStyle, featureLineStyle.GetFeatureLineDisplayStyleModel());
                layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(Constants.FeatureLinePlanDisplayStyle, featureLineStyle.GetFeatureLineDisplayStylePlan());
                layerResidentObjects.DisplayStyleSets[3].DisplayStyles.Add(Constants.FeatureLineSectionDisplayStyle, featureLineStyle.GetSectionMarkerDisplayStyleSection());
            }
            else if (thisStyle is GradingStyle gradingStyle)
            {
                // Grading styles pair model and plan display styles per enum member.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (GradingDisplayStyleType displayStyle in GetEnumFlags<GradingDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), gradingStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), gradingStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is GroupPlotStyle groupPlotStyle)
            {
                // Group plot styles have only plan display styles, read through GetDisplayPlan.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (GroupPlotDisplayStyleType displayStyle in GetEnumFlags<GroupPlotDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), groupPlotStyle.GetDisplayPlan(displayStyle));
                }
            }
            else if (thisStyle is InterferenceStyle interferenceStyle)
            {
                // Interference styles add three entries per enum member, one each to the base,
                // plan and section sets, all under the same key.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                foreach (InterferenceDisplayStyleType displayStyle in GetEnumFlags<InterferenceDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), interferenceStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), interferenceStyle.GetDisplayStylePlan(displayStyle));
                    layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(displayStyle.ToString(), interferenceStyle.GetDisplayStyleSection(displayStyle));
                }
            }
            else if (thisStyle is IntersectionStyle intersectionStyle)
            {
                // Intersection styles have no component enum; one display style each goes to the
                // base and plan sets under fixed keys.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.IntersectionBaseDisplayStyle, intersectionStyle.GetDisplayStyleModel());
                layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(Constants.IntersectionPlanDisplayStyle, intersectionStyle.GetDisplayStylePlan());
            }
            else if (thisStyle is LabelStyle labelStyle)
            {
                // Label styles have no display style sets; only their label component is exposed,
                // and ProcessStyle and AssignLayer reach it through BaseLabel. No separate object
                // is opened for it, so opening the style ForWrite is what allows it to be changed.
                layerResidentObjects.BaseLabel = labelStyle.Properties.Label;
            }
            else if (thisStyle is LinkStyle linkStyle)
            {
                // Link styles get five sets with one entry each; the profile and XY sets use the
                // link-specific model and plan getters.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.LinkProfileDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.LinkXYDisplayStyleSet));

                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.LinkBaseDisplayStyle, linkStyle.GetDisplayStyleModel());
                layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(Constants.LinkPlanDisplayStyle, linkStyle.GetDisplayStylePlan());
                layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(Constants.LinkSectionDisplayStyle, linkStyle.GetDisplayStyleSection());
                layerResidentObjects.DisplayStyleSets[3].DisplayStyles.Add(Constants.LinkProfileDisplayStyle, linkStyle.GetLinkDisplayStyleModel());
                layerResidentObjects.DisplayStyleSets[4].DisplayStyles.Add(Constants.LinkXYDisplayStyle, linkStyle.GetLinkDisplayStylePlan());

            }
            else if (thisStyle is MarkerStyle markerStyle)
            {
                // Marker styles get four sets, each with one marker display style under a fixed
                // key.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.MarkerProfileDisplayStyleSet));

                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.MarkerBaseDisplayStyle, markerStyle.GetMarkerDisplayStyleModel());
                layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(Constants.MarkerPlanDisplayStyle, markerStyle.GetMarkerDisplayStylePlan());
                layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(Constants.MarkerSectionDisplayStyle, markerStyle.GetMarkerDisplayStyleSection());
                layerResidentObjects.DisplayStyleSets[3].DisplayStyles.Add(Constants.MarkerProfileDisplayStyle, markerStyle.GetMarkerDisplayStyleProfile());
            }
            else if (thisStyle is MassHaulLineStyle massHaulLineStyle)
            {
                // Mass haul line styles expose only profile display styles, so their single set is
                // the profile set.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                foreach (MassHaulLineDisplayStyleType displayStyle in GetEnumFlags<MassHaulLineDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), massHaulLineStyle.GetDisplayStyleProfile(displayStyle));
                }
            }
            else if (thisStyle is MassHaulViewStyle massHaulViewStyle)
            {
                // Mass haul view styles have only plan display styles.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (MassHaulViewDisplayStyleType displayStyle in GetEnumFlags<MassHaulViewDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), massHaulViewStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is MatchLineStyle matchLineStyle)
            {
                // Match line styles hold two entries in one plan set: the lines and the mask.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.MatchLinePlanDisplayStyle, matchLineStyle.GetLinesDisplayStylePlan());
                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.MatchLinePlanMaskDisplayStyle, matchLineStyle.GetMatchLineMaskDisplayStylePlan());
            }
            else if (thisStyle is ParcelStyle parcelStyle)
            {
                // Parcel styles pair model and plan display styles per enum member, plus one
                // section display style under a fixed key.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                foreach (ParcelDisplayStyleType displayStyle in GetEnumFlags<ParcelDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), parcelStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), parcelStyle.GetDisplayStylePlan(displayStyle));
                }
                layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(Constants.ParcelSectionDisplayStyle, parcelStyle.GetDisplayStyleSection());
            }
            else if (thisStyle is PipeStyle pipeStyle)
            {
                // The base set holds one display style, while the plan, section and profile sets
                // each iterate a separate enum type, so their key sets differ from one another.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.PipeBaseDisplayStyle, pipeStyle.GetDisplayStyleModel());
                foreach (PipeDisplayStylePlanType displayStyle in GetEnumFlags<PipeDisplayStylePlanType>())
                {
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), pipeStyle.GetDisplayStylePlan(displayStyle));
                }
                foreach (PipeDisplayStyleSectionType displayStyle in GetEnumFlags<PipeDisplayStyleSectionType>())
                {
                    layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(displayStyle.ToString(), pipeStyle.GetDisplayStyleSection(displayStyle));
                }
                foreach (PipeDisplayStyleProfileType displayStyle in GetEnumFlags<PipeDisplayStyleProfileType>())
                {
                    layerResidentObjects.DisplayStyleSets[3].DisplayStyles.Add(displayStyle.ToString(), pipeStyle.GetDisplayStyleProfile(displayStyle));
                }
            }
            else if (thisStyle is PointCloudStyle pointCloudStyle)
            {
                // Point cloud styles pair model and plan display styles per enum member.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (PointCloudDisplayStyleType displayStyle in GetEnumFlags<PointCloudDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), pointCloudStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), pointCloudStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is PointStyle pointStyle)
            {
                // Point styles pair model and plan display styles per enum member and add one
                // fixed-key entry each to the section and profile sets.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                foreach (PointDisplayStyleType displayStyle in GetEnumFlags<PointDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), pointStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), pointStyle.GetDisplayStylePlan(displayStyle));
                }
                layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(Constants.PointSectionDisplayStyle, pointStyle.GetDisplayStyleSection());
                layerResidentObjects.DisplayStyleSets[3].DisplayStyles.Add(Constants.PointProfileDisplayStyle, pointStyle.GetDisplayStyleProfile());
            }
            else if (thisStyle is ProfileStyle profileStyle)
            {
                // Here index 1 is the profile set and index 2 the section set; the base set holds
                // the single 3D chain display style.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.ProfileBaseDisplayStyle, profileStyle.GetChain3DDisplayStyleModel());
                foreach (ProfileDisplayStyleProfileType displayStyle in GetEnumFlags<ProfileDisplayStyleProfileType>())
                {
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), profileStyle.GetDisplayStyleProfile(displayStyle));
                }
                layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(Constants.ProfileSectionDisplayStyle, profileStyle.GetProfileMarkerDisplayStyleSection());
            }
            else if (thisStyle is ProfileViewStyle profileViewStyle)
            {
                // Profile view styles have only plan display styles.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (ProfileViewDisplayStyleType displayStyle in GetEnumFlags<ProfileViewDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), profileViewStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is ProjectionStyle projectionStyle)
            {
                // Projection styles have no base set: index 0 is profile and index 1 is section,
                // each filled from its own enum type.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                foreach (ProjectionDisplayStyleProfileType displayStyle in GetEnumFlags<ProjectionDisplayStyleProfileType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), projectionStyle.GetDisplayStyleProfile(displayStyle));
                }
                foreach (ProjectionDisplayStyleSectionType displayStyle in GetEnumFlags<ProjectionDisplayStyleSectionType>())
                {
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), projectionStyle.GetDisplayStyleSection(displayStyle));
                }
            }
            else if (thisStyle is SampleLineStyle sampleLineStyle)
            {
                // Sample line styles pair model and plan display styles per enum member.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (SampleLineDisplayStyleType displayStyle in GetEnumFlags<SampleLineDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), sampleLineStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), sampleLineStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is SectionStyle sectionStyle)
            {
                // Section styles expose only section display styles, so index 0 is the section
                // set.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                foreach (SectionDisplayStyleSectionType displayStyle in GetEnumFlags<SectionDisplayStyleSectionType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), sectionStyle.GetDisplayStyleSection(displayStyle));
                }
            }
            else if (thisStyle is SectionViewStyle sectionViewStyle)
            {
                // Section view styles have only plan display styles.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (SectionViewDisplayStyleType displayStyle in GetEnumFlags<SectionViewDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), sectionViewStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is ShapeStyle shapeStyle)
            {
                // Shape styles add four entries per enum member, one to each of the base, plan,
                // section and profile sets, all under the same key.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                foreach (ShapeDisplayStyleType displayStyle in GetEnumFlags<ShapeDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), shapeStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), shapeStyle.GetDisplayStylePlan(displayStyle));
                    layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(displayStyle.ToString(), shapeStyle.GetDisplayStyleSection(displayStyle));
                    layerResidentObjects.DisplayStyleSets[3].DisplayStyles.Add(displayStyle.ToString(), shapeStyle.GetDisplayStyleProfile(displayStyle));
                }
            }
            else if (thisStyle is StructureStyle structureStyle)
            {
                // Same layout as pipe styles: one base display style, then plan, section and
                // profile sets filled from three separate enum types.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.StructureBaseDisplayStyle, structureStyle.GetDisplayStyleModel());
                foreach (StructureDisplayStylePlanType displayStyle in GetEnumFlags<StructureDisplayStylePlanType>())
                {
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), structureStyle.GetDisplayStylePlan(displayStyle));
                }
                foreach (StructureDisplayStyleSectionType displayStyle in GetEnumFlags<StructureDisplayStyleSectionType>())
                {
                    layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(displayStyle.ToString(), structureStyle.GetDisplayStyleSection(displayStyle));
                }
                foreach (StructureDisplayStyleProfileType displayStyle in GetEnumFlags<StructureDisplayStyleProfileType>())
                {
                    layerResidentObjects.DisplayStyleSets[3].DisplayStyles.Add(displayStyle.ToString(), structureStyle.GetDisplayStyleProfile(displayStyle));
                }
            }
            else if (thisStyle is PressurePipeStyle pressurePipeStyle)
            {
                // Pressure pipe styles have base, plan and profile sets but no section set, so
                // index 2 is the profile set here.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.PressurePipeBaseDisplayStyle, pressurePipeStyle.GetDisplayStyleModel());
                foreach (PressurePipeDisplayStylePlanType displayStyle in GetEnumFlags<PressurePipeDisplayStylePlanType>())
                {
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), pressurePipeStyle.GetDisplayStylePlan(displayStyle));
                }
                foreach (PressurePipeDisplayStyleProfileType displayStyle in GetEnumFlags<PressurePipeDisplayStyleProfileType>())
                {
                    layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(displayStyle.ToString(), pressurePipeStyle.GetDisplayStyleProfile(displayStyle));
                }
            }
            else if (thisStyle is PressureFittingStyle pressureFittingStyle)
            {
                // Pressure fitting styles get one fixed-key display style in each of the base,
                // plan and profile sets.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.PressureFittingBaseDisplayStyle, pressureFittingStyle.GetDisplayStyleModel());
                layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(Constants.PressureFittingPlanDisplayStyle, pressureFittingStyle.GetDisplayStylePlan());
                layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(Constants.PressureFittingProfileDisplayStyle, pressureFittingStyle.GetDisplayStyleProfile());
            }
            else if (thisStyle is PressureAppurtenanceStyle pressureAppurtenanceStyle)
            {
                // Pressure appurtenance styles mirror the pressure fitting layout.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.PressureAppurtenanceBaseDisplayStyle, pressureAppurtenanceStyle.GetDisplayStyleModel());
                layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(Constants.PressureAppurtenancePlanDisplayStyle, pressureAppurtenanceStyle.GetDisplayStylePlan());
                layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(Constants.PressureAppurtenanceProfileDisplayStyle, pressureAppurtenanceStyle.GetDisplayStyleProfile());
            }
            else if (thisStyle is ViewFrameStyle viewFrameStyle)
            {
                // View frame styles contribute only the boundary's plan display style.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(Constants.ViewFramePlanDisplayStyle, viewFrameStyle.GetViewFrameBoundaryDisplayStylePlan());
            }
            else if (thisStyle is SuperelevationViewStyle superelevationViewStyle)
            {
                // Superelevation view styles have only plan display styles.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (SuperElevationViewDisplayStyleType displayStyle in GetEnumFlags<SuperElevationViewDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), superelevationViewStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is SurfaceStyle surfaceStyle)
            {
                // Surface styles pair model and plan display styles per enum member, plus one
                // section display style under a fixed key.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                foreach (SurfaceDisplayStyleType displayStyle in GetEnumFlags<SurfaceDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), surfaceStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), surfaceStyle.GetDisplayStylePlan(displayStyle));
                }
                layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(Constants.SurfaceSectionDisplayStyle, surfaceStyle.GetDisplayStyleSection());
            }
            else if (thisStyle is SurveyFigureStyle surveyFigureStyle)
            {
                // Survey figure styles share one enum for model and plan, then fill the section
                // and profile sets from their own enum types.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.SectionDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.ProfileDisplayStyleSet));
                foreach (SurveyFigureDisplayType displayStyle in GetEnumFlags<SurveyFigureDisplayType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), surveyFigureStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), surveyFigureStyle.GetDisplayStylePlan(displayStyle));
                }
                foreach (SurveyFigureSectionDisplayType displayStyle in GetEnumFlags<SurveyFigureSectionDisplayType>())
                {
                    layerResidentObjects.DisplayStyleSets[2].DisplayStyles.Add(displayStyle.ToString(), surveyFigureStyle.GetDisplayStyleSection(displayStyle));
                }
                foreach (SurveyFigureProfileDisplayType displayStyle in GetEnumFlags<SurveyFigureProfileDisplayType>())
                {
                    layerResidentObjects.DisplayStyleSets[3].DisplayStyles.Add(displayStyle.ToString(), surveyFigureStyle.GetDisplayStyleProfile(displayStyle));
                }
            }
            else if (thisStyle is SurveyNetworkStyle surveyNetworkStyle)
            {
                // Survey network styles pair model and plan display styles per enum member.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (SurveyNetworkDisplayStyleType displayStyle in GetEnumFlags<SurveyNetworkDisplayStyleType>())
                {
                    layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), surveyNetworkStyle.GetDisplayStyleModel(displayStyle));
                    layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), surveyNetworkStyle.GetDisplayStylePlan(displayStyle));
                }
            }
            else if (thisStyle is Autodesk.Civil.DatabaseServices.Styles.TableStyle tableStyle)
            {
                // The full name is needed because the AutoCAD DatabaseServices namespace imported
                // above also has a TableStyle type.
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.BaseDisplayStyleSet));
                layerResidentObjects.DisplayStyleSets.Add(new DisplayStyleSet(Constants.PlanDisplayStyleSet));
                foreach (TableDisplayStyleType displayStyle in GetEnumFlags<TableDisplayStyleType>())
                {
                    try
                    {
                        // Each getter is tried separately; one that throws leaves just that key
                        // out of that set while the loop goes on, so the base and plan sets can
                        // end up with different keys.
                        layerResidentObjects.DisplayStyleSets[0].DisplayStyles.Add(displayStyle.ToString(), tableStyle.GetDisplayStyleModel(displayStyle));
                    }
                    catch { }
                    try
                    {
                        layerResidentObjects.DisplayStyleSets[1].DisplayStyles.Add(displayStyle.ToString(), tableStyle.GetDisplayStylePlan(displayStyle));
                    }
                    catch { }
                }
            }
            // Style types matched by no branch, and band styles of no listed kind, return with no
            // display style sets added, so ProcessStyle finds only what this method filled in.
            return layerResidentObjects;
        }

        /// <summary>
        /// Drops the cached layer list so the next GetLayers call reads the style again. Use it
        /// after AssignLayer or SwapLayer(Transaction), which do not reset the cache themselves.
        /// </summary>
        public void ClearLayer()
        {
            _layers = null;
        }
    }
}
