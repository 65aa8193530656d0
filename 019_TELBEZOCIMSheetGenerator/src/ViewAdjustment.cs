/*
 * Defines the settings for adjusting Civil 3D profile views and the routine that applies them to
 * selected views, inside one document lock and one transaction. Validate checks the settings; the
 * ViewAdjustment constructor keeps the document and settings only when that check passes.
 * CanAdjustStations makes sure the selected profile views share one alignment and hands that
 * alignment on to Adjust. Adjust can match each view's station range to a plan viewshape on the
 * configured layer and widen it by station buffers. It can then set the elevation range by
 * centering on visible profiles and network parts, by fixed elevations, or by shifting the current
 * range.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Holds the user's choices as public get/set properties with defaults, so that an instance can
    /// be serialized; numeric values are kept as strings and parsed only when validated or used.
    /// </summary>
    [Serializable]
    public class ViewAdjustmentSettings
    {
        #region Settings

        /// <summary>
        /// Turns on widening of each profile view's station range by BufferAtStart and BufferAtEnd
        /// after any plan matching.
        /// </summary>
        public bool AddStationBuffer { get; set; } = false;
        /// <summary>
        /// Master switch for all elevation changes; the mode flags below have no effect unless it
        /// is set.
        /// </summary>
        public bool AdjustViewProfileHeights { get; set; } = false;
        /// <summary>
        /// Adjust tests the elevation modes in the order AdjustmentCentered, AdjustmentFixedHeight,
        /// AdjustmentMoveUpOrDown, so only the first one set is applied.
        /// </summary>
        public bool AdjustmentFixedHeight { get; set; } = false;
        public bool AdjustmentMoveUpOrDown { get; set; } = false;
        /// <summary>
        /// In centered mode these anchors are tested in the order Lowest, Median, Highest, so
        /// Lowest wins if more than one is set.
        /// </summary>
        public bool AdjustmentCenteredMedian { get; set; } = false;
        public bool AdjustmentCenteredLowest { get; set; } = false;

        #endregion

        /// <summary>
        /// Runs a chain of checks in which the first failure shows its single error (only if
        /// showMessages is true) and falls through to return false; true is returned only when
        /// every check passes.
        /// </summary>
        internal bool Validate(GeneralSettings generalSettings, bool showMessages)
        {
            // Plan matching cannot work without a viewshape layer, because Adjust filters
            // viewshapes by that layer.
            if (MatchPlanViewStations && string.IsNullOrWhiteSpace(generalSettings.PlanViewshapeLayer))
            { Common.ShowError("Plan view shapes layer has not been selected.", showMessages); }
            else if (AddStationBuffer && !SheetGenerator.TryGetStationDoubleValue(BufferAtStart, 10000, out double _))
            { Common.ShowError("The specified value for buffer at start is invalid.", showMessages); }
            else if (AddStationBuffer && !SheetGenerator.TryGetStationDoubleValue(BufferAtEnd, 10000, out double _))
            { Common.ShowError("The specified value for buffer at end is invalid.", showMessages); }
            else if (!SheetGenerator.TryParseLengthValue(StationOffsetForMatching, out double _))
            { Common.ShowError("The specified value for station offset for matching is invalid.", showMessages); }
            else if (AdjustViewProfileHeights && AdjustmentCentered && !string.IsNullOrWhiteSpace(AdjustmentCenteredProfileViewHeight) &&
                (!SheetGenerator.TryParseLengthValue(AdjustmentCenteredProfileViewHeight, out double profileViewHeightValue) || profileViewHeightValue <= 0))
            { Common.ShowError("The specified profile view height is invalid.", showMessages); }
            else if (AdjustViewProfileHeights && AdjustmentCentered && !string.IsNullOrWhiteSpace(AdjustmentCenteredUpOrDown) && !SheetGenerator.TryParseLengthValue(AdjustmentCenteredUpOrDown, out double _))
            { Common.ShowError("The specified up or down adjustment value is invalid.", showMessages); }
            else if (AdjustViewProfileHeights && AdjustmentFixedHeight && !SheetGenerator.TryParseLengthValue(AdjustmentFixedHeightUpperElevation, out double _))
            { Common.ShowError("The specified upper elevation value is invalid.", showMessages); }
            else if (AdjustViewProfileHeights && AdjustmentFixedHeight && !SheetGenerator.TryParseLengthValue(AdjustmentFixedHeightLowerElevation, out double _))
            { Common.ShowError("The specified lower elevation value is invalid.", showMessages); }
            else if (AdjustViewProfileHeights && AdjustmentFixedHeight && SheetGenerator.TryParseLengthValue(AdjustmentFixedHeightUpperElevation, out double heightFixedUpperElevation) && SheetGenerator.TryParseLengthValue(AdjustmentFixedHeightLowerElevation, out double heightFixedLowerElevation) && (heightFixedLowerElevation > heightFixedUpperElevation))
            { Common.ShowError("The specified upper elevation is smaller than the specified lower elevation.", showMessages); }
            else if (AdjustViewProfileHeights && AdjustmentMoveUpOrDown && !SheetGenerator.TryParseLengthValue(AdjustmentMoveUpOrDownAmount, out double _))
            { Common.ShowError("The specified up or down movement value is invalid.", showMessages); }
            else
            {
                return true;
            }
            // Reached only from one of the error branches above.
            return false;
        }

        #region Old Settings

        /// <summary>
        /// These remain live settings: Validate and ViewAdjustment read most of them.
        /// </summary>
        public bool MatchPlanViewStations { get; set; } = true;
        public bool AdjustmentCentered { get; set; } = true;
        /// <summary>
        /// Parsed by TryGetStationDoubleValue; Validate passes 10000 as its second argument, while
        /// Adjust passes the alignment's major station spacing.
        /// </summary>
        public string BufferAtStart { get; set; } = "0";
        public string BufferAtEnd { get; set; } = "0";
        /// <summary>
        /// Added to both ends of the first profile view's distance range when searching for the
        /// first matching viewshape, if none was selected.
        /// </summary>
        public string StationOffsetForMatching { get; set; } = "0";
        public bool AdjustmentRound { get; set; } = true;
        /// <summary>
        /// Used only when AdjustmentCenteredAutoHeight is off; it is parsed with double.Parse in
        /// Adjust, not with the length parser used in Validate.
        /// </summary>
        public string AdjustmentCenteredProfileViewHeight { get; set; } = "100";
        public string AdjustmentCenteredUpOrDown { get; set; } = "0";
        public string AdjustmentFixedHeightUpperElevation { get; set; } = "100";
        public string AdjustmentFixedHeightLowerElevation { get; set; } = "0";
        public string AdjustmentMoveUpOrDownAmount { get; set; } = "0";
        public bool AutoMatchFirstViewshape { get; set; } = true;
        /// <summary>
        /// Being true by default, centered mode anchors on the highest object elevation unless
        /// Lowest or Median is set.
        /// </summary>
        public bool AdjustmentCenteredHighest { get; set; } = true;
        public bool AdjustmentCenteredSurfaceProfiles { get; set; } = true;
        public bool AdjustmentCenteredLayoutProfiles { get; set; } = true;
        public bool AdjustmentCenteredPipeNetworks { get; set; } = true;
        public bool AdjustmentCenteredPressureNetworks { get; set; } = true;
        /// <summary>
        /// When on and any visible object range exists, the view height comes from the objects'
        /// spread and rounding keeps that height.
        /// </summary>
        public bool AdjustmentCenteredAutoHeight { get; set; } = true;

        #endregion
    }

    /// <summary>
    /// Applies a validated ViewAdjustmentSettings to profile views of the given document; every
    /// public step first checks IsValid.
    /// </summary>
    internal class ViewAdjustment
    {
        private readonly ViewAdjustmentSettings Settings;
        private readonly GeneralSettings GeneralSettings;
        private readonly Document Document;
        /// <summary>
        /// False whenever the constructor's validation failed, because the fields are then left
        /// null.
        /// </summary>
        internal bool IsValid { get { return Document != null && Settings != null; } }

        /// <summary>
        /// Validation shows its error message here; on failure the instance stays unusable rather
        /// than throwing.
        /// </summary>
        public ViewAdjustment(Document document, GeneralSettings generalSettings, ViewAdjustmentSettings settings)
        {
            if (settings.Validate(generalSettings, true))
            {
                Document = document; Settings = settings; GeneralSettings = generalSettings;
            }
        }

        /// <summary>
        /// Returns true with the shared alignment in civil3DAlignment, or false after showing an
        /// error. When IsValid is false or plan matching is off, nothing is checked, the initial
        /// true is returned and the alignment stays null.
        /// </summary>
        internal bool CanAdjustStations(List<ObjectId> profileViewIds, SheetGeneratorBaseDBObject selectedFirstViewshapeObject, out Civil3DAlignment civil3DAlignment)
        {
            bool selectionSuccess = true;
            civil3DAlignment = null;
            if (IsValid)
            {
                try
                {
                    if (Settings.MatchPlanViewStations)
                    {
                        // With no selection the null ObjectId's handle value is used, so the
                        // lookup below finds no viewshape.
                        var selectedViewshapeHandle = (selectedFirstViewshapeObject?.Id ?? ObjectId.Null).Handle.Value;
                        var firstPlanViewshape = SheetGenerator.GetSheetGeneratorPolylines(Document.Database, SheetGeneratorEntityType.PlanViewshape, ObjectHostStatus.All).FirstOrDefault(p => p.Id.Handle.Value == selectedViewshapeHandle);
                        // Only a missing selection with auto matching off is an error; with auto
                        // matching on, the first viewshape is found later in Adjust.
                        if (!Settings.AutoMatchFirstViewshape && firstPlanViewshape == null)
                        {
                            Common.ShowError("Nothing has been selected as the first viewshape.", true);
                            selectionSuccess = false;
                        }
                        else
                        {
                            // Loaded once and passed to every TrySetAlignmentInPlan call inside
                            // the loop.
                            var planPrintAreaBlockReferences = SheetGenerator.GetSheetGeneratorBlockReferences(Document.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All).ToList();
                            using (var transaction = Document.TransactionManager.StartTransaction())
                            {
                                foreach (var profileViewId in profileViewIds)
                                {
                                    using (var profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView)
                                    {
                                        // The first profile view fixes the alignment; every later
                                        // view must carry the same alignment id, e.g. views on
                                        // alignments A, A, B stop at the third with an error.
                                        if (civil3DAlignment == null)
                                        {
                                            civil3DAlignment = SheetGenerator.GetAlignment(Document.Database, profileView.AlignmentId.Handle.Value);
                                        }
                                        else if (!civil3DAlignment.Id.Equals(profileView.AlignmentId))
                                        {
                                            Common.ShowError("The selected profile views belong to multiple alignments.", true);
                                            selectionSuccess = false;
                                            break;
                                        }
                                        // check viewshape alignment (only when auto matching is off)
                                        if (!Settings.AutoMatchFirstViewshape && !firstPlanViewshape.TrySetAlignmentInPlan(Document.Database, civil3DAlignment, planPrintAreaBlockReferences))
                                        {
                                            Common.ShowError("One or more profile views do not correspond to the alignment of the selected first plan viewshape.", true);
                                            selectionSuccess = false;
                                            break;
                                        }
                                    }
                                }
                                // Committed even after a break; only read access was used.
                                transaction.Commit();
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any exception counts as a failed check, so the caller does not go on to
                    // Adjust.
                    Common.ShowException(exception, "checking adjustment settings");
                    selectionSuccess = false;
                }
            }
            // A break above leaves false here; otherwise the initial true is returned.
            return selectionSuccess;
        }

        /// <summary>
        /// Returns a ProcessResult whose Success starts false and is set true only when at least
        /// one view was matched or matching was off. The alignment passed in is the one found by
        /// CanAdjustStations; it drives plan matching.
        /// </summary>
        internal ProcessResult Adjust(List<ObjectId> profileViewIds, Civil3DAlignment overallCivil3DAlignment, SheetGeneratorBaseDBObject selectedFirstViewshape)
        {
            var result = new ProcessResult(false, Document?.Editor);
            if (IsValid)
            {
                try
                {
                    // The lock and the single transaction cover the whole run, so the commit at
                    // the end applies all view changes together and an exception disposes the
                    // transaction uncommitted.
                    using (Document.LockDocument())
                    {
                        using (var transaction = Document.TransactionManager.StartTransaction())
                        {
                            // Only viewshapes shown on the configured plan viewshape layer take
                            // part in matching.
                            var planViewshapes = SheetGenerator.GetSheetGeneratorPolylines(Document.Database, SheetGeneratorEntityType.PlanViewshape, ObjectHostStatus.All).Where(vp => vp.IsDisplayLayer(GeneralSettings.PlanViewshapeLayer)).ToList();
                            // A failed parse leaves the offset at zero.
                            SheetGenerator.TryParseLengthValue(Settings.StationOffsetForMatching, out double point3DAddition);
                            var unmatchedViewRanges = new List<ClosedRange>();
                            var profileViewRanges = new Dictionary<ObjectId, ClosedRange>();
                            if (Settings.MatchPlanViewStations)
                            {
                                var planPrintAreaBlockReferenceCandidates = SheetGenerator.GetSheetGeneratorBlockReferences(Document.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All).ToList();
                                // Viewshapes that cannot be tied to the alignment are dropped; the
                                // rest are ordered by where they start along it.
                                var sortedPlanViewshapes = planViewshapes.Where(vs => vs.TrySetAlignmentInPlan(Document.Database, overallCivil3DAlignment, planPrintAreaBlockReferenceCandidates)).OrderBy(vs => vs.DistanceRange.Min).ToList();
                                foreach (var profileViewId in profileViewIds)
                                {
                                    using (var profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView)
                                    {
                                        // Each view's station range is turned into a distance
                                        // range on the overall alignment so it can be compared
                                        // with the viewshapes' ranges.
                                        profileViewRanges.Add(profileView.Id, overallCivil3DAlignment.GetDistanceRange(new ClosedRange(profileView.StationStart, profileView.StationEnd)));
                                    }
                                }
                                // Re-sorting by start distance lets the loop below pair the n-th
                                // view along the alignment with the n-th viewshape from the start
                                // index.
                                profileViewRanges = profileViewRanges.OrderBy(kvp => kvp.Value.Min).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

                                int matchIndexStart = 0;
                                if (selectedFirstViewshape != null)
                                {
                                    // IndexOf gives -1 if the selected handle is not among the
                                    // sorted viewshapes, which leaves every view unmatched below.
                                    matchIndexStart = sortedPlanViewshapes.IndexOf(sortedPlanViewshapes.FirstOrDefault(vs => vs.Handle == selectedFirstViewshape.Handle));
                                }
                                else
                                {
                                    var firstProfileViewRange = profileViewRanges.First().Value;
                                    // Without a selection, the viewshape matching the first view's
                                    // range shifted by the offset sets the start; e.g. with offset
                                    // 5, a range 0–100 is looked up as 5–105.
                                    SheetGenerator.GetCorrespondingViewshapeAlignmentRange(new ClosedRange(firstProfileViewRange.Min + point3DAddition, firstProfileViewRange.Max + point3DAddition), sortedPlanViewshapes, RangeMatching.None, out SheetGeneratorPolyline firstMatchingViewshape);
                                    matchIndexStart = sortedPlanViewshapes.IndexOf(firstMatchingViewshape);
                                }
                                foreach (var profileViewId in profileViewRanges.Keys.ToList())
                                {
                                    // Pairing is sequential: with 3 sorted viewshapes, start index
                                    // 1 and 3 views, views 1 and 2 take viewshapes 1 and 2 and
                                    // view 3 runs out.
                                    if (matchIndexStart >= 0 && matchIndexStart < sortedPlanViewshapes.Count)
                                    {
                                        profileViewRanges[profileViewId] = sortedPlanViewshapes[matchIndexStart++].AlignmentDistanceRange;
                                    }
                                    else
                                    {
                                        // The view's own range is kept for the warning text, and
                                        // its entry is set to null so the update loop skips its
                                        // station change.
                                        unmatchedViewRanges.Add(profileViewRanges[profileViewId]);
                                        profileViewRanges[profileViewId] = null;
                                    }
                                }
                            }

                            // With plan matching off both collections stay empty, so no prompt is
                            // shown.
                            bool canUpdate = unmatchedViewRanges.Count <= 0;
                            if (!canUpdate)
                            {
                                var warningMessage = "One or more profile views could not be matched to plan viewshapes. Do you want to continue?";
                                foreach (var unmatchedViewRange in unmatchedViewRanges)
                                {
                                    warningMessage += Environment.NewLine + overallCivil3DAlignment.GetDistanceRangeDisplayString(unmatchedViewRange);
                                }
                                // Lists every unmatched range and proceeds only if the user
                                // answers Yes.
                                canUpdate = MessageBox.Show(warningMessage, "Adjust Views Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
                            }

                            if (!canUpdate)
                            {
                                // Nothing has been written at this point, so committing below
                                // changes nothing.
                                result.AddMessage(MessageType.Information, "Command was aborted.", 0);
                                result.Success = false;
                            }
                            else
                            {
                                foreach (var profileViewId in profileViewIds)
                                {
                                    // Each view is opened for write even if it ends up skipped, so
                                    // its location can be reassigned below.
                                    using (var profileView = transaction.GetObject(profileViewId, OpenMode.ForWrite) as ProfileView)
                                    {
                                        // Captures the view's location, elevation range and
                                        // interval before any change, so later steps work from the
                                        // original values.
                                        var pvProperties = new ProfileViewProperties(profileView, Document.Database.Cannoscale.Scale, Matrix3d.Identity);

                                        // Messages use each view's own alignment, while station
                                        // matching uses the overall alignment, which
                                        // CanAdjustStations made equal.
                                        var civil3DAlignment = SheetGenerator.GetAlignment(Document.Database, profileView.AlignmentId.Handle.Value);
                                        using (var alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment)
                                        {
                                            result.AddMessage(MessageType.Information, $"Processing profile view ranging from {civil3DAlignment.GetStationStringWithEquationsAtRawStation(profileView.StationStart)} to {civil3DAlignment.GetStationStringWithEquationsAtRawStation(profileView.StationEnd)}:", 0);

                                            bool updateThis = true;
                                            if (Settings.MatchPlanViewStations)
                                            {
                                                var profileViewRange = profileViewRanges[profileViewId];
                                                if ((profileViewRange != null) && profileViewRange.IsValid)
                                                {
                                                    result.AddMessage(MessageType.Information, $"Found corresponding plan viewshape ranging from {civil3DAlignment.GetStationStringWithEquationsAtDistance(profileViewRange.Min)} to {civil3DAlignment.GetStationStringWithEquationsAtDistance(profileViewRange.Max)}.", 1);
                                                    // Warns when the midpoint of the current station
                                                    // range lies outside the matched range, e.g. a view
                                                    // at 0–100 matched to 300–400.
                                                    if (!civil3DAlignment.GetRawStationRange(profileViewRange).Contains((profileView.StationStart + profileView.StationEnd) / 2))
                                                    {
                                                        result.AddMessage(MessageType.Warning, "The corrsponding plan view range is very different from the current profile view range.", 1);
                                                    }
                                                    // The matched distance range is converted back to
                                                    // raw stations before it is applied.
                                                    SetProfileViewStationRange(profileView, overallCivil3DAlignment.GetRawStationRange(profileViewRange));
                                                    result.AddMessage(MessageType.Information, $"The station range is set from {civil3DAlignment.GetStationStringWithEquationsAtRawStation(profileView.StationStart)} to {civil3DAlignment.GetStationStringWithEquationsAtRawStation(profileView.StationEnd)} to match the plan viewshape and alignment station range.", 1);
                                                }
                                                else
                                                {
                                                    result.AddMessage(MessageType.Warning, "Failed to find a valid plan viewshape range to adjust stations for this profile view. Will not update this profile view.", 1);
                                                    updateThis = false;
                                                }
                                            }
                                            // Buffers apply only to views that were updated or
                                            // when matching is off, and are added on top of the
                                            // stations just set.
                                            if (updateThis && Settings.AddStationBuffer)
                                            {
                                                SheetGenerator.TryGetStationDoubleValue(Settings.BufferAtStart, civil3DAlignment.MajorStationSpacing, out double bufferStart);
                                                SheetGenerator.TryGetStationDoubleValue(Settings.BufferAtEnd, civil3DAlignment.MajorStationSpacing, out double bufferEnd);
                                                // Start moves down by bufferStart and end up by
                                                // bufferEnd, e.g. 100–200 with buffers 10 and 20
                                                // gives 90–220.
                                                SetProfileViewStationRange(profileView, new ClosedRange(profileView.StationStart - bufferStart, profileView.StationEnd + bufferEnd));
                                                result.AddMessage(MessageType.Information, $"With station buffers, the resulting profile view range is from {civil3DAlignment.GetStationStringWithEquationsAtRawStation(profileView.StationStart)} to {civil3DAlignment.GetStationStringWithEquationsAtRawStation(profileView.StationEnd)}.", 1);
                                            }

                                            // Preserve location before height changes
                                            profileView.Location = pvProperties.LocationInWCS;

                                            if (updateThis && Settings.AdjustViewProfileHeights) // adjust profile elevation
                                            {
                                                if (Settings.AdjustmentCentered)
                                                {
                                                    // Gathers elevation ranges of the enabled object
                                                    // kinds that fall within this view's new station
                                                    // range.
                                                    var objectRanges = GetVisibleObjectRanges(transaction, profileView, civil3DAlignment, alignment);
                                                    // Defaults keep the current height and midpoint, so
                                                    // with no usable objects and no explicit height the
                                                    // view is only shifted and rounded.
                                                    double desiredPVHeight = pvProperties.ElevationRange.Length;
                                                    if (!Settings.AdjustmentCenteredAutoHeight && !string.IsNullOrWhiteSpace(Settings.AdjustmentCenteredProfileViewHeight))
                                                    {
                                                        desiredPVHeight = double.Parse(Settings.AdjustmentCenteredProfileViewHeight);
                                                    }
                                                    double desiredMidElevation = pvProperties.ElevationRange.Mid;
                                                    objectRanges = objectRanges.Where(r => r.IsValid).ToList();
                                                    if (objectRanges.Count > 0)
                                                    {
                                                        // Folds every valid range into one overall minimum
                                                        // and maximum elevation.
                                                        var elevationMinInPV = double.MaxValue;
                                                        var elevationMaxInPV = double.MinValue;
                                                        foreach (var objectRange in objectRanges)
                                                        {
                                                            if (elevationMaxInPV < objectRange.Max)
                                                            {
                                                                elevationMaxInPV = objectRange.Max;
                                                            }
                                                            if (elevationMinInPV > objectRange.Min)
                                                            {
                                                                elevationMinInPV = objectRange.Min;
                                                            }
                                                        }

                                                        // With auto height the view is as tall as the
                                                        // objects' spread; e.g. objects from 90 to 110 give
                                                        // height 20.
                                                        if (Settings.AdjustmentCenteredAutoHeight)
                                                        {
                                                            desiredPVHeight = elevationMaxInPV - elevationMinInPV;
                                                        }

                                                        // Anchoring on the lowest point doubles the auto
                                                        // height so the top still reaches the highest
                                                        // object: mid 90 and height 40 give 70–110.
                                                        if (Settings.AdjustmentCenteredLowest)
                                                        {
                                                            desiredMidElevation = elevationMinInPV;
                                                            if (Settings.AdjustmentCenteredAutoHeight)
                                                            {
                                                                desiredPVHeight *= 2;
                                                            }
                                                        }
                                                        else if (Settings.AdjustmentCenteredMedian)
                                                        {
                                                            desiredMidElevation = (elevationMinInPV + elevationMaxInPV) / 2;
                                                        }
                                                        else if (Settings.AdjustmentCenteredHighest)
                                                        {
                                                            // Mirror of the lowest case: mid 110 and height 40
                                                            // give 90–130, so the bottom still reaches the
                                                            // lowest object.
                                                            desiredMidElevation = elevationMaxInPV;
                                                            if (Settings.AdjustmentCenteredAutoHeight)
                                                            {
                                                                desiredPVHeight *= 2;
                                                            }
                                                        }
                                                    }

                                                    // Add up or down
                                                    if (!string.IsNullOrWhiteSpace(Settings.AdjustmentCenteredUpOrDown))
                                                    {
                                                        // The shift applies after anchoring and also when no
                                                        // objects were found.
                                                        desiredMidElevation += double.Parse(Settings.AdjustmentCenteredUpOrDown);
                                                    }

                                                    // KeepHeight rounding is used only when the height
                                                    // came from objects; otherwise rounding pushes both
                                                    // ends outward.
                                                    bool useHeightAutoRounding = Settings.AdjustmentCenteredAutoHeight && objectRanges.Count > 0;
                                                    var roundingMethod = (Settings.AdjustmentRound) ? useHeightAutoRounding ? (RangeRoundingMethod.Round | RangeRoundingMethod.KeepHeight) : RangeRoundingMethod.Round | RangeRoundingMethod.Outward : RangeRoundingMethod.NoRounding;
                                                    SetProfileViewElevationRange(transaction, profileView, desiredMidElevation - desiredPVHeight / 2, desiredMidElevation + desiredPVHeight / 2, pvProperties.Interval, roundingMethod);
                                                }
                                                else if (Settings.AdjustmentFixedHeight)
                                                {
                                                    // Fixed mode ignores the current range and objects;
                                                    // Validate ensured lower is not above upper.
                                                    var elevationMin = double.Parse(Settings.AdjustmentFixedHeightLowerElevation);
                                                    var elevationMax = double.Parse(Settings.AdjustmentFixedHeightUpperElevation);
                                                    SetProfileViewElevationRange(transaction, profileView, elevationMin, elevationMax, pvProperties.Interval, Settings.AdjustmentRound ? RangeRoundingMethod.Round : RangeRoundingMethod.NoRounding);
                                                }
                                                else if (Settings.AdjustmentMoveUpOrDown)
                                                {
                                                    // Shifts the original range, e.g. 50–150 with amount
                                                    // -10 becomes 40–140, before rounding.
                                                    var elevationAdjustment = double.Parse(Settings.AdjustmentMoveUpOrDownAmount);
                                                    SetProfileViewElevationRange(transaction, profileView, pvProperties.ElevationRange.Min + elevationAdjustment, pvProperties.ElevationRange.Max + elevationAdjustment, pvProperties.Interval, Settings.AdjustmentRound ? RangeRoundingMethod.Round : RangeRoundingMethod.NoRounding);
                                                }
                                                // Reports the elevations read back from the view
                                                // after rounding.
                                                result.AddMessage(MessageType.Information, $"After height adjustment, the profile view height ranges from {profileView.ElevationMin} to {profileView.ElevationMax}.", 1);
                                            }
                                        }
                                    }
                                }
                                // The counts cover only views not matched, not views skipped for
                                // other reasons.
                                if (unmatchedViewRanges.Count == 0)
                                {
                                    result.AddMessage(MessageType.Success, "Command completed successfully.", 0);
                                    result.Success = true;
                                }
                                else if (unmatchedViewRanges.Count < profileViewIds.Count)
                                {
                                    result.AddMessage(MessageType.Success, $"Command completed successfully, but with {unmatchedViewRanges.Count} warning(s).", 0);
                                    result.Success = true;
                                }
                                else
                                {
                                    // Every view was unmatched, so Success stays false from
                                    // construction.
                                    result.AddMessage(MessageType.Information, "None of the profile views could be updated.", 0);
                                    Common.ShowError("The selected layer does not contain valid plan viewshapes for updating the selected profile views. Please select a different layer and try again.", true);
                                }
                            }
                            // Committed in both the abort and the update branch.
                            transaction.Commit();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // IntentionalException carries a user-facing message, shown as a plain error
                    // instead of an exception report.
                    if (exception is IntentionalException)
                    {
                        Common.ShowError(exception.Message, true);
                    }
                    else
                    {
                        Common.ShowException(exception, "adjusting views");
                    }
                    result.AddMessage(MessageType.Error, "Failed to complete the command - " + exception.Message, 0);
                    result.Success = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one elevation range per enabled object kind item: existing-ground profiles, other
        /// profiles, pipe parts shown in this view, and pressure parts near this view.
        /// </summary>
        private List<ClosedRange> GetVisibleObjectRanges(Transaction transaction, ProfileView profileView, Civil3DAlignment civil3DAlignment, Alignment alignment)
        {
            var Ranges = new List<ClosedRange>();

            // The view's stations are converted to a distance range so part positions along the
            // alignment can be compared with it.
            var viewedStationRange = civil3DAlignment.GetDistanceRange(new ClosedRange(profileView.StationStart, profileView.StationEnd));
            // Surface profiles are those of type EG; the layout branch below takes every other
            // type, so with both on each profile on the alignment is sampled once.
            if (Settings.AdjustmentCenteredSurfaceProfiles)
            {
                foreach (var profileId in alignment.GetProfileIds())
                {
                    using (var profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile)
                    {
                        if (profile.ProfileType == ProfileType.EG)
                        {
                            Ranges.Add(GetProfileElevationRangeInProfileView(profileView, profile));
                        }
                    }
                }
            }
            if (Settings.AdjustmentCenteredLayoutProfiles)
            {
                foreach (var profileId in alignment.GetProfileIds())
                {
                    using (var profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile)
                    {
                        if (profile.ProfileType != ProfileType.EG)
                        {
                            Ranges.Add(GetProfileElevationRangeInProfileView(profileView, profile));
                        }
                    }
                }
            }
            if (Settings.AdjustmentCenteredPipeNetworks)
            {
                foreach (var profileViewPartId in SheetGenerator.GetProfileViewParts(Document.Database))
                {
                    using (var profileViewPart = transaction.GetObject(profileViewPartId, OpenMode.ForRead) as ProfileViewPart)
                    using (var part = transaction.GetObject(profileViewPart.ModelPartId, OpenMode.ForRead) as Part)
                    {
                        // A pipe part counts only if it is drawn in this very view and its extent
                        // along the alignment overlaps the viewed range.
                        if (part.GetProfileViewsDisplayingMe().Contains(profileView.Id))
                        {
                            var partRange = SheetGenerator.GetEntityDistanceRangeAlongCurve(alignment, part, out _);
                            if (viewedStationRange.Overlaps(partRange))
                            {
                                Ranges.Add(SheetGenerator.GetElevationRange(part));
                            }
                        }
                    }
                }
            }
            if (Settings.AdjustmentCenteredPressureNetworks)
            {
                // A quarter of the view's station length, e.g. 50 for a view from 100 to 300, used
                // as the limit on valueAtRangeCenter.
                var viewCenteringRange = (profileView.StationEnd - profileView.StationStart) / 4;
                foreach (var profileViewPartId in SheetGenerator.GetProfileViewPressureParts(Document.Database))
                {
                    using (var profileViewPart = transaction.GetObject(profileViewPartId, OpenMode.ForRead) as ProfileViewPressurePart)
                    using (var part = transaction.GetObject(profileViewPart.ModelPartId, OpenMode.ForRead) as PressurePart)
                    {
                        var partRange = SheetGenerator.GetEntityDistanceRangeAlongCurve(alignment, part, out var valueAtRangeCenter);
                        // Unlike pipe parts, pressure parts are not checked against the views that
                        // display them; they need an overlap and valueAtRangeCenter below the
                        // quarter-length limit.
                        if (viewedStationRange.Overlaps(partRange) && (valueAtRangeCenter < viewCenteringRange))
                        {
                            Ranges.Add(SheetGenerator.GetElevationRange(part));
                        }
                    }
                }
            }
            // May contain ranges that the caller later drops through IsValid.
            return Ranges;
        }

        /// <summary>
        /// Sets start and end in an order that never puts the start above the view's current end.
        /// Example: view 100–200 set to 250–350 first sets start to 200, then end to 350, then
        /// start to 250.
        /// </summary>
        private static void SetProfileViewStationRange(ProfileView profileView, ClosedRange stationRange)
        {
            profileView.StationStart = Math.Min(profileView.StationEnd, stationRange.Min);
            profileView.StationEnd = stationRange.Max;
            profileView.StationStart = stationRange.Min;
        }

        /// <summary>
        /// Optionally rounds the bounds to multiples of the interval, then writes them as a
        /// user-specified elevation range using the same ordering as the station setter.
        /// </summary>
        private static void SetProfileViewElevationRange(Transaction transaction, ProfileView profileView, double elevationMin, double elevationMax, double rouningInterval, RangeRoundingMethod roundingMethod)
        {
            if (roundingMethod.HasFlag(RangeRoundingMethod.Round))
            {
                double roundedElevationMin, roundedElevationMax;
                if (roundingMethod.HasFlag(RangeRoundingMethod.Outward))
                {
                    // Outward rounding can only grow the range, e.g. 72–113 with interval 5
                    // becomes 70–115.
                    roundedElevationMin = Math.Floor(elevationMin / rouningInterval) * rouningInterval;
                    roundedElevationMax = Math.Ceiling(elevationMax / rouningInterval) * rouningInterval;
                }
                else
                {
                    roundedElevationMin = SheetGenerator.GetRoundedValue(elevationMin, rouningInterval);
                    roundedElevationMax = SheetGenerator.GetRoundedValue(elevationMax, rouningInterval);
                }
                if (roundingMethod.HasFlag(RangeRoundingMethod.KeepHeight))
                {
                    // The height is the rounded span, never less than one interval; the bound that
                    // rounding moved further is then rebuilt from the other bound so the span
                    // stays at that height.
                    var height = Math.Max(SheetGenerator.GetRoundedValue(elevationMax - elevationMin, rouningInterval), rouningInterval);
                    if (Math.Abs(roundedElevationMin - elevationMin) > Math.Abs(roundedElevationMax - elevationMax))
                    {
                        roundedElevationMin = roundedElevationMax - height;
                    }
                    else
                    {
                        roundedElevationMax = roundedElevationMin + height;
                    }
                }
                else
                {
                    // Ensures at least one interval of height, e.g. min and max both at 100 with
                    // interval 1 give 100–101.
                    roundedElevationMax = Math.Max(roundedElevationMax, roundedElevationMin + rouningInterval);
                }
                elevationMin = roundedElevationMin; elevationMax = roundedElevationMax;
            }

            // Splitting is turned off while the elevations change and restored afterwards.
            var splitPV = profileView.SplitProfileView;
            profileView.SplitProfileView = false;
            profileView.ElevationRangeMode = ElevationRangeType.UserSpecified;
            // As with stations, min is first capped at the current max, then max is set, then the
            // real min.
            profileView.ElevationMin = Math.Min(profileView.ElevationMax, elevationMin);
            profileView.ElevationMax = elevationMax;
            profileView.ElevationMin = elevationMin;
            profileView.SplitProfileView = splitPV;
        }

        /// <summary>
        /// Samples the profile every precision units (default 1) from the view's start to end
        /// station and keeps the lowest and highest elevations.
        /// </summary>
        private static ClosedRange GetProfileElevationRangeInProfileView(ProfileView profileView, Profile profile, double precision = 1)
        {
            double elevationMin = double.MaxValue, elevationMax = double.MinValue;
            for (double station = profileView.StationStart; station <= profileView.StationEnd; station += precision)
            {
                try
                {
                    // Stations where ElevationAt throws are skipped without notice.
                    var elevation = profile.ElevationAt(station);
                    if (elevationMin > elevation)
                    {
                        elevationMin = elevation;
                    }
                    if (elevationMax < elevation)
                    {
                        elevationMax = elevation;
                    }
                }
                catch { }
            }
            // If no station could be sampled, the range comes back with Min at double.MaxValue and
            // Max at double.MinValue.
            return new ClosedRange(elevationMin, elevationMax);
        }
    }
}
