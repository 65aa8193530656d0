/*
 * For each selected Civil 3D profile view, this code builds or updates a profile print-area block
 * reference and a closed rectangular viewshape polyline in model space, and can add a mirrored
 * pair of masking blocks. CheckSettings is meant to run before Create: it checks the selection
 * against the configured match alignment and the plan viewshapes, and shows a warning. Create does
 * all its work in one locked-document transaction. For each view it reuses the nearest existing
 * viewshape found by GetExistingViewshape, or creates a new block and polyline. It then scales and
 * positions the block, rebuilds the polyline from the block's bounds and writes cross-linked
 * entity data.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    class ProfileViewShapes
    {
        /// <summary>
        /// Stays null when the constructor's validation fails, which is what IsValid detects.
        /// </summary>
        private readonly ProfileViewShapesSettings Settings;
        /// <summary>
        /// Assigned in the same branch as Settings, so it is null exactly when Settings is null.
        /// </summary>
        private readonly GeneralSettings GeneralSettings;
        /// <summary>
        /// Also left null on failed validation; Create passes it through the null-conditional
        /// operator when building the result so an invalid instance still returns a result.
        /// </summary>
        private readonly Document Document;

        /// <summary>
        /// Gates both CheckSettings and Create; false when settings failed validation or the
        /// document passed in was null.
        /// </summary>
        internal bool IsValid { get { return Document != null && Settings != null; } }

        /// <summary>
        /// Fields are assigned only if settings.Validate(generalSettings) returns true; otherwise
        /// the instance stays invalid rather than throwing. A null settings argument is
        /// dereferenced directly and throws.
        /// </summary>
        internal ProfileViewShapes(Document document, GeneralSettings generalSettings, ProfileViewShapesSettings settings)
        {
            if (settings.Validate(generalSettings))
            {
                Document = document;
                Settings = settings;
                GeneralSettings = generalSettings;
            }
        }

        /// <summary>
        /// The return value depends only on IsValid and a non-empty selection. The alignment and
        /// station-range checks below only raise a message box and never turn the result false, so
        /// callers proceed even after the warning.
        /// </summary>
        internal bool CheckSettings(List<SheetGeneratorBaseDBObject> profileViews)
        {
            var settingsValid = IsValid && profileViews.Count > 0;
            if (settingsValid)
            {
                // The plan cross-checks only matter in match-line mode, because only that mode
                // positions profile blocks from plan viewshapes.
                if (Settings.PositioningAlignWithPlanMatchline)
                {
                    var civil3DAlignment = SheetGenerator.GetAlignment(Document.Database, Settings.MatchAlignmentName);
                    var planPrintAreaBlockReferenceCandidates = SheetGenerator.GetSheetGeneratorBlockReferences(Document.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, GeneralSettings.PlanPrintAreaBlockName).ToList();
                    // A plan viewshape is kept only if it is on the configured plan viewshape
                    // layer and TrySetAlignmentInPlan succeeds against the match alignment and the
                    // plan print-area blocks. Failing shapes are dropped, not reported
                    // individually.
                    var planViewshapes = SheetGenerator
                        .GetSheetGeneratorPolylines(Document.Database, SheetGeneratorEntityType.PlanViewshape)
                        .Where(vp => vp.IsDisplayLayer(GeneralSettings.PlanViewshapeLayer) && vp.TrySetAlignmentInPlan(Document.Database, civil3DAlignment, planPrintAreaBlockReferenceCandidates) && vp.Type == SheetGeneratorEntityType.PlanViewshape)
                        .ToList();
                    // An empty plan list is reported as its own condition, but the per-view range
                    // test below still runs and will also fail against the empty list.
                    var noValidPlanViewshapesFound = planViewshapes.Count == 0;
                    var someProfileViewDoesNotBelongToAlignment = false;
                    var someProfileViewDoesNotCorrespondToAnyPlanViewshape = false;
                    // The document lock and transaction are held only for reading the profile
                    // views; committing a read-only transaction changes nothing in the drawing.
                    using (Document.LockDocument())
                        using (var transaction = Document.TransactionManager.StartTransaction())
                        {
                            foreach (var sheetGeneratorBaseDBObject in profileViews)
                            {
                                // Selected objects that do not open as a ProfileView are skipped
                                // without affecting any flag.
                                if (transaction.GetObject(sheetGeneratorBaseDBObject.Id, OpenMode.ForRead) is ProfileView profileView)
                                {
                                    // The flags are OR-accumulated across the whole selection, so
                                    // a single mismatching view is enough to trigger that line of
                                    // the warning.
                                    someProfileViewDoesNotBelongToAlignment = someProfileViewDoesNotBelongToAlignment || !profileView.AlignmentId.Equals(civil3DAlignment.Id);
                                    // Once one view has failed the range test the flag cannot be
                                    // cleared, so further range lookups are skipped.
                                    if (!someProfileViewDoesNotCorrespondToAnyPlanViewshape)
                                    {
                                        // The distance range is measured on the match alignment
                                        // even when this view belongs to another alignment.
                                        var range = civil3DAlignment.GetDistanceRange(profileView);
                                        // The result is invalid when no plan viewshape satisfies
                                        // RangeMatching.FoundCenterInTargetRange for this view's
                                        // range.
                                        var correspondingViewshapeAlignmentRange = SheetGenerator.GetCorrespondingViewshapeAlignmentRange(range, planViewshapes, RangeMatching.FoundCenterInTargetRange);
                                        someProfileViewDoesNotCorrespondToAnyPlanViewshape = !correspondingViewshapeAlignmentRange.IsValid;
                                    }
                                }
                            }
                            transaction.Commit();
                        }
                    // The dialog lists only the conditions that occurred, each on its own indented
                    // line, and is shown at most once per call.
                    if (noValidPlanViewshapesFound || someProfileViewDoesNotBelongToAlignment || someProfileViewDoesNotCorrespondToAnyPlanViewshape)
                    {
                        var message = "The following condition(s) exist with the selected Profile View(s):" + Environment.NewLine;
                        if (someProfileViewDoesNotBelongToAlignment)
                        {
                            message += Environment.NewLine + "  - They belong to alignments other than the selected one.";
                        }

                        if (someProfileViewDoesNotCorrespondToAnyPlanViewshape)
                        {
                            message += Environment.NewLine + "  - The Plan Viewshape Station Ranges do not correlate with the Profile View Station Ranges.";
                        }

                        if (noValidPlanViewshapesFound)
                        {
                            message += Environment.NewLine + "  - No corresponding Plan Viewshapes exist on the selected layer.";
                        }

                        Common.ShowMessage(message, "Profile View Selection Notification", MessageBoxIcon.Exclamation);
                    }
                }
            }

            return settingsValid;
        }

        /// <summary>
        /// Returns the candidate viewshape whose station range scores lowest on EndpointDistance
        /// against this profile view's start and end stations. Only candidates for which
        /// TrySetAlignmentInProfile succeeds for this view are scored. The comparison is strict, so
        /// a later 3.0 does not replace an earlier 3.0, while a 3.0 does replace a 5.0. Returns
        /// null when no candidate qualifies, and Create then creates a new block and polyline.
        /// </summary>
        private SheetGeneratorPolyline GetExistingViewshape(Civil3DAlignment civil3DAlignment, List<SheetGeneratorPolyline> existingProfileViewshapes, ProfileView profileView, List<SheetGeneratorBlockReference> profileBlockReferenceCandidates)
        {
            SheetGeneratorPolyline existingViewshapePolyline = null;
            // Starting at double.MaxValue lets the first qualifying candidate with any smaller
            // score be taken.
            var minimumStationDistanceTotal = double.MaxValue;
            foreach (var existingProfileViewshape in existingProfileViewshapes)
            {
                if (existingProfileViewshape.TrySetAlignmentInProfile(Document.Database, civil3DAlignment, profileView.Id, profileBlockReferenceCandidates))
                {
                    // The viewshape's stored DistanceRange is converted to raw stations so it is
                    // compared in the same terms as StationStart and StationEnd.
                    var distanceRangeIndex = civil3DAlignment.GetRawStationRange(existingProfileViewshape.DistanceRange).EndpointDistance(profileView.StationStart, profileView.StationEnd);
                    if (distanceRangeIndex < minimumStationDistanceTotal)
                    {
                        minimumStationDistanceTotal = distanceRangeIndex;
                        existingViewshapePolyline = existingProfileViewshape;
                    }
                }
            }

            return existingViewshapePolyline;
        }

        /// <summary>
        /// Processes every selected profile view inside one transaction and returns a message log.
        /// Any exception aborts the whole run before Commit, so no partial set of blocks or
        /// viewshapes is left in the drawing.
        /// </summary>
        internal ProcessResult Create(List<SheetGeneratorBaseDBObject> profileViews)
        {
            // Starts as a failure; Success is set true only after the commit succeeds.
            var processResult = new ProcessResult(false, Document?.Editor);
            // Makes sure the alignment-mismatch dialog appears at most once per call, however many
            // views mismatch; the per-view warning is still logged each time.
            var showNoProfileViewWarning = true;
            if (IsValid)
            {
                try
                {
                    using (Document.LockDocument())
                        using (var transaction = Document.TransactionManager.StartTransaction())
                        {
                            // This is the configured match alignment; each view's own alignment is
                            // loaded separately inside the loop and compared against it.
                            var civil3DAlignmentForRangeMatching = SheetGenerator.GetAlignment(Document.Database, Settings.MatchAlignmentName);
                            // Reuse candidates are limited to directly hosted viewshapes on the
                            // profile viewshape layer, matching where the new ones are placed.
                            var existingProfileViewShapes = SheetGenerator.GetSheetGeneratorPolylines(Document.Database, SheetGeneratorEntityType.ProfileViewshape, ObjectHostStatus.Direct).Where(vp => vp.IsDisplayLayer(GeneralSettings.ProfileViewshapeLayer)).ToList();
                            // Existing print-area blocks, filtered by both name and layer, are
                            // searched when pairing a reused viewshape with its block.
                            var existingPalceholderViewportBlockReferences = SheetGenerator.GetSheetGeneratorBlockReferences(Document.Database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.Direct, GeneralSettings.ProfilePrintAreaBlockName, GeneralSettings.ProfilePrintAreaBlockLayer).ToList();
                            // Uses all host statuses, unlike the profile lists, and serves both to
                            // resolve plan viewshapes and later to find the plan print-area block
                            // paired with a matching plan viewshape.
                            var planPrintAreaBlocks = SheetGenerator.GetSheetGeneratorBlockReferences(Document.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, GeneralSettings.PlanPrintAreaBlockName).ToList();
                            var planViewshapes = SheetGenerator.GetSheetGeneratorPolylines(Document.Database, SheetGeneratorEntityType.PlanViewshape).Where(vp => vp.IsDisplayLayer(GeneralSettings.PlanViewshapeLayer) && vp.TrySetAlignmentInPlan(Document.Database, civil3DAlignmentForRangeMatching, planPrintAreaBlocks)).ToList();
                            // Existing masking block references, not definitions despite the name;
                            // those inside the new or previous print area are erased before new
                            // masks are inserted.
                            var maskingblockDefinitions = SheetGenerator.GetSheetGeneratorBlockReferences(Document.Database, SheetGeneratorEntityType.ProfileMaskingBlock, ObjectHostStatus.Direct, Settings.MaskingBlockName, Settings.MaskingBlockLayer);
                            var autoCADBlockDefinitions = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct);
                            var profilePrintAreaBlockDefinition = SheetGenerator.GetBlockDefinition(autoCADBlockDefinitions, GeneralSettings.ProfilePrintAreaBlockName);
                            var modelBlockTableRecord = SheetGenerator.GetModelSpaceBlockTableRecord(transaction, Document.Database, OpenMode.ForWrite);
                            // double.Parse throws on non-numeric text, which lands in the catch
                            // below and fails the whole run.
                            var viewportScale = double.Parse(Settings.ViewportScale);
                            // The print-area definition's extents scaled by the viewport scale
                            // give the rectangle size for the viewshape polyline; for example,
                            // extents 10 by 7 at scale 50 give 500 by 350.
                            var profileViewDimensionCorrection = profilePrintAreaBlockDefinition.Extents.MultiplyBy(viewportScale);
                            var maskingBlockBufferDistance = 0.0;
                            var maskingBlockDefinition = SheetGenerator.GetBlockDefinition(autoCADBlockDefinitions, Settings.MaskingBlockName);
                            // The buffer width is measured from a temporary reference at the
                            // origin that is never added to the database and is disposed at once.
                            // It is the masking block's X extent and shifts the default left edge
                            // in match-line mode.
                            if (Settings.MaskingOverBufferArea)
                            {
                                using (var maskingBlockReference = new BlockReference(Point3d.Origin, maskingBlockDefinition.Id))
                                {
                                    maskingBlockBufferDistance = maskingBlockReference.GeometricExtents.MaxPoint.X - maskingBlockReference.GeometricExtents.MinPoint.X;
                                }
                            }

                            // This flag comes from DistanceToAlign being non-blank and is separate
                            // from Settings.PositioningAlignWithPlanMatchline. It decides whether
                            // the align distance is a fixed offset from the view's start or the
                            // plan viewshape's range start.
                            var positionToAlignWithPlanMatchline = !string.IsNullOrWhiteSpace(Settings.DistanceToAlign);
                            var distanceToAlign = positionToAlignWithPlanMatchline ? double.Parse(Settings.DistanceToAlign) : 0.0;
                            foreach (var sheetGeneratorBaseDBObject in profileViews)
                            {
                                // Objects that are not profile views are skipped silently and get
                                // no blocks, viewshapes or entity data.
                                if (transaction.GetObject(sheetGeneratorBaseDBObject.Id, OpenMode.ForRead) is ProfileView profileView)
                                {
                                    // Margins and horizontal scale factor come from the view's
                                    // style at the drawing's current annotation scale; the two
                                    // discarded outputs are unused here.
                                    SheetGenerator.GetProfileViewStyleProperties(profileView, Document.Database.Cannoscale.Scale, out var leftMargin, out var _, out var rightMargin, out var horizontalScaleFactor, out var _);
                                    // The view's location is mapped through the object's
                                    // DatabaseInfo.Transform so it is in the same coordinates as
                                    // the blocks appended to this drawing's model space.
                                    var profileViewLocation = profileView.Location.TransformBy(sheetGeneratorBaseDBObject.DatabaseInfo.Transform);
                                    SheetGeneratorBlockReference existingPrintAreaBlockReference = null;
                                    // If the view's alignment cannot be opened as an Alignment,
                                    // the view is skipped entirely, including entity data and
                                    // masking.
                                    if (transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) is Alignment alignment)
                                    {
                                        var viewportObjectId = ObjectId.Null;
                                        var viewshapeObjectId = ObjectId.Null;
                                        var civil3DAlignment = SheetGenerator.GetAlignment(Document.Database, profileView.AlignmentId.Handle.Value);
                                        processResult.AddMessage(MessageType.Information, $"Processing profile view ranging from {civil3DAlignment.GetStationStringWithEquationsAtRawStation(profileView.StationStart)} to {civil3DAlignment.GetStationStringWithEquationsAtRawStation(profileView.StationEnd)}:");

                                        var existingViewshapePolyline = GetExistingViewshape(civil3DAlignment, existingProfileViewShapes, profileView, existingPalceholderViewportBlockReferences);
                                        List<Point2d> existingProfilePrintAreaPolygon = null;
                                        // When no viewshape is reused, a new print-area block is
                                        // inserted at the view's location and a new closed
                                        // polyline is added. Its first vertices come from the
                                        // unscaled block and are rebuilt after the block is scaled
                                        // and moved.
                                        if (existingViewshapePolyline == null)
                                        {
                                            processResult.AddMessage(MessageType.Information, $"No pre-existing viewshape was found -- creating new.", 1);
                                            viewportObjectId = CreateNewProfilePrintAreaBlock(transaction, profilePrintAreaBlockDefinition, modelBlockTableRecord, profileViewLocation);
                                            using (var polyline = new Polyline())
                                            {
                                                using (var blockReference = transaction.GetObject(viewportObjectId, OpenMode.ForWrite) as BlockReference)
                                                {
                                                    UpdateProfileViewshapePolylineVertices(profileViewDimensionCorrection, blockReference, polyline);
                                                }

                                                polyline.Closed = true;
                                                modelBlockTableRecord.AppendEntity(polyline);
                                                transaction.AddNewlyCreatedDBObject(polyline, true);
                                                viewshapeObjectId = polyline.Id;
                                            }
                                        }
                                        else
                                        {
                                            processResult.AddMessage(MessageType.Information, $"An existing profile viewshape was found ranging from {existingViewshapePolyline.StartStation.Label} to {existingViewshapePolyline.EndStation.Label} -- updating.", 1);
                                            // The existing block must use the current print-area
                                            // definition and be the one recorded in the
                                            // viewshape's RelatedEntityId; otherwise a fresh block
                                            // is created and the viewshape is relinked to it
                                            // through the entity data written below.
                                            var profilePrintAreaBlockReference = existingPalceholderViewportBlockReferences.FirstOrDefault(pab => pab.BlockTableRecordId.Equals(profilePrintAreaBlockDefinition.Id) && pab.Id.Equals(existingViewshapePolyline.RelatedEntityId));
                                            if (profilePrintAreaBlockReference == null)
                                            {
                                                viewportObjectId = CreateNewProfilePrintAreaBlock(transaction, profilePrintAreaBlockDefinition, modelBlockTableRecord, profileViewLocation);
                                            }
                                            else
                                            {
                                                viewportObjectId = profilePrintAreaBlockReference.Id;
                                                // This polygon is kept so masking blocks inside it
                                                // are erased as well as those inside the newly
                                                // placed print area.
                                                existingProfilePrintAreaPolygon = profilePrintAreaBlockReference.Polygon;
                                            }

                                            viewshapeObjectId = existingViewshapePolyline.Id;
                                        }

                                        // Any opened object that is not a BlockReference skips
                                        // scaling, positioning, polyline rebuild and masking, but
                                        // entity data is still written below.
                                        if (transaction.GetObject(viewportObjectId, OpenMode.ForWrite) is BlockReference profilePrintAreaBlock)
                                        {
                                            profilePrintAreaBlock.Layer = GeneralSettings.ProfilePrintAreaBlockLayer;
                                            //Applying the scale factor.
                                            var blockScalingMatrix = profilePrintAreaBlock.BlockTransform.Inverse();
                                            blockScalingMatrix = blockScalingMatrix.PreMultiplyBy(Matrix3d.Scaling(viewportScale, profileViewLocation));
                                            profilePrintAreaBlock.TransformBy(blockScalingMatrix);
                                            //Figuring out the correction vector based on the DistanceTo properties.
                                            var xOffsetCorrection = double.Parse(Settings.XOffset);
                                            var yOffsetCorrection = double.Parse(Settings.YOffset);
                                            Vector3d offsetCorrectionVector;
                                            // Centered mode moves the block so the midpoint of its
                                            // bounds coincides with the midpoint of the profile
                                            // view's bounds.
                                            if (Settings.PositioningCentered)
                                            {
                                                // The midpoint is formed as (min + max as a vector)
                                                // / 2 because Point3d + Point3d is not defined.
                                                var viewPortCenter = (profilePrintAreaBlock.Bounds.Value.MinPoint + profilePrintAreaBlock.Bounds.Value.MaxPoint.GetAsVector()).DivideBy(2.0);
                                                var profileViewCenter = (profileView.Bounds.Value.MinPoint + profileView.Bounds.Value.MaxPoint.GetAsVector()).DivideBy(2.0).TransformBy(sheetGeneratorBaseDBObject.DatabaseInfo.Transform);
                                                offsetCorrectionVector = viewPortCenter.GetVectorTo(profileViewCenter);
                                            }
                                            else if (Settings.PositioningAlignWithPlanMatchline)
                                            {
                                                var leftDistanceCorrection = leftMargin + maskingBlockBufferDistance;
                                                // Plan matching is only possible for views on the
                                                // match alignment, since plan viewshape ranges were
                                                // resolved against that alignment.
                                                if (alignment.ObjectId.Equals(civil3DAlignmentForRangeMatching.Id))
                                                {
                                                    var correspondingViewshapeAlignmentRange = SheetGenerator.GetCorrespondingViewshapeAlignmentRange(civil3DAlignment.GetDistanceRange(profileView), planViewshapes, RangeMatching.FoundCenterInTargetRange, out var correspondingPlanViewshapePolyline);
                                                    if (correspondingViewshapeAlignmentRange.IsValid)
                                                    {
                                                        var profileStationStartDistance = civil3DAlignment.GetDistance(profileView.StationStart);
                                                        // Example with start distance 1000, left margin 2
                                                        // and horizontal factor 10: DistanceToAlign 25 gives
                                                        // alignDistance 1025 and a correction of 2 + 25 × 10
                                                        // = 252; with DistanceToAlign blank and a plan range
                                                        // starting at 1040, the correction is 2 + 40 × 10 =
                                                        // 402.
                                                        var alignDistance = positionToAlignWithPlanMatchline ? profileStationStartDistance + distanceToAlign : correspondingViewshapeAlignmentRange.Min;
                                                        leftDistanceCorrection = leftMargin + (alignDistance - profileStationStartDistance) * horizontalScaleFactor;
                                                        // The plan print-area block is found through the
                                                        // plan viewshape's RelatedEntityId.
                                                        var correspondingPlanPrintAreaBlock = planPrintAreaBlocks.FirstOrDefault(pab => pab.Id.Equals(correspondingPlanViewshapePolyline.RelatedEntityId));
                                                        if (correspondingPlanPrintAreaBlock != null)
                                                        {
                                                            //We must get the relative position of the block reference on its respective defining viewport.
                                                            var correspondingPlanPrintAreaBlockAlignDistancePoint = correspondingPlanPrintAreaBlock.Position.TransformBy(correspondingPlanPrintAreaBlock.DatabaseInfo.Transform);
                                                            // The line runs through the plan block's insertion
                                                            // point along the block's transformed Y axis. Its
                                                            // perpendicular distance to the alignment point at
                                                            // alignDistance is how far the plan sheet's left
                                                            // reference sits from the align station.
                                                            var test = new Line3d(correspondingPlanPrintAreaBlockAlignDistancePoint, Vector3d.YAxis.TransformBy(correspondingPlanPrintAreaBlock.BlockTransform).TransformBy(correspondingPlanPrintAreaBlock.DatabaseInfo.Transform));
                                                            var alignPoint = SheetGenerator.GetPointAtDistance(alignment, alignDistance);
                                                            var correctionDistance = test.GetDistanceTo(alignPoint.TransformBy(civil3DAlignmentForRangeMatching.DatabaseInfo.Transform));
                                                            // GetDistanceTo gives a non-negative value, so this
                                                            // always shifts the profile block left by that
                                                            // distance, mirroring the plan sheet's offset.
                                                            xOffsetCorrection -= correctionDistance;
                                                            processResult.AddMessage(MessageType.Information, $"The corresponding plan viewshape ranges from {correspondingPlanViewshapePolyline.StartStation.Label} to {correspondingPlanViewshapePolyline.EndStation.Label}; the left offset of plan print area block from the station to align is found to be {SheetGenerator.GetDoubleDisplayString(correctionDistance)}.", 1);
                                                        }
                                                        else
                                                        {
                                                            processResult.AddMessage(MessageType.Warning, "No valid plan viewshape was found for aligning this profile view.", 1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        processResult.AddMessage(MessageType.Warning, "No valid plan viewshape was found for aligning this profile view.", 1);
                                                    }
                                                }
                                                else
                                                {
                                                    // The view is still placed using the default left
                                                    // correction; it just is not tied to a plan match
                                                    // line.
                                                    processResult.AddMessage(MessageType.Warning, "This profile view does not correspond to the selected alignment.", 1);
                                                    if (showNoProfileViewWarning)
                                                    {
                                                        showNoProfileViewWarning = false;
                                                        Common.ShowMessage("One or more of the selected profile views do not correspond to the selected Alignment. These Profile Views will not be matched to the plan Matchline.");
                                                    }
                                                }

                                                // The target point is built in the view's own
                                                // coordinates and then transformed, like the
                                                // location itself.
                                                var profilePrintAreaBlockProfileViewXVectorCorrection = profileView.Location.Add(Vector3d.XAxis.MultiplyBy(leftDistanceCorrection));
                                                var profileViewCorrectionPoint = profilePrintAreaBlockProfileViewXVectorCorrection.TransformBy(sheetGeneratorBaseDBObject.DatabaseInfo.Transform);
                                                var blockExtents = profilePrintAreaBlock.Bounds.Value;
                                                offsetCorrectionVector = blockExtents.MinPoint.GetVectorTo(profileViewCorrectionPoint);
                                            }
                                            else
                                            {
                                                // Default mode puts the block's lower-left bound
                                                // exactly on the view's location, plus the user
                                                // offsets.
                                                var blockExtents = profilePrintAreaBlock.Bounds.Value;
                                                offsetCorrectionVector = blockExtents.MinPoint.GetVectorTo(profileViewLocation);
                                            }

                                            // Both mode vector and user offsets are combined into
                                            // a single displacement; Z is left at 0 so the block
                                            // keeps its elevation.
                                            xOffsetCorrection += offsetCorrectionVector.X;
                                            yOffsetCorrection += offsetCorrectionVector.Y;
                                            profilePrintAreaBlock.TransformBy(Matrix3d.Displacement(new Vector3d(xOffsetCorrection, yOffsetCorrection, 0)));

                                            // Wrapped after the move, so the polygon used for
                                            // masking cleanup reflects the block's final
                                            // placement.
                                            existingPrintAreaBlockReference = new SheetGeneratorBlockReference(new DatabaseInfo(Document.Database), profilePrintAreaBlock, autoCADBlockDefinitions);

                                            if (transaction.GetObject(viewshapeObjectId, OpenMode.ForWrite) is Polyline profileViewshape)
                                            {
                                                // The viewshape is rebuilt from the final block
                                                // bounds, so new and reused polylines both end up
                                                // matching the placed block.
                                                UpdateProfileViewshapePolylineVertices(profileViewDimensionCorrection, profilePrintAreaBlock, profileViewshape);
                                                profileViewshape.Closed = true;
                                                profileViewshape.Layer = GeneralSettings.ProfileViewshapeLayer;
                                            }
                                        }

                                        // The block and the viewshape each record the other's id
                                        // plus the alignment and view ids. GetExistingViewshape
                                        // and the RelatedEntityId pairing depend on these links
                                        // when the command runs again.
                                        SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.ProfilePrintAreaBlock, viewportObjectId, profileView.AlignmentId, profileView.Id, viewshapeObjectId);
                                        SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.ProfileViewshape, viewshapeObjectId, profileView.AlignmentId, profileView.Id, viewportObjectId);

                                        if (existingPrintAreaBlockReference != null)
                                        {
                                            var profileViewshape = existingPrintAreaBlockReference.Polygon;
                                            // Station span times horizontal scale factor is the
                                            // view's drawn length; stations 1000 to 1400 with
                                            // factor 2 give 800, and half of that locates the
                                            // mirror plane.
                                            var profileViewengthScaled = (profileView.StationEnd - profileView.StationStart) * horizontalScaleFactor;
                                            if (Settings.MaskingOverBufferArea)
                                            {
                                                foreach (var maskingBlockReference in maskingblockDefinitions)
                                                {
                                                    // A previous mask is erased when its MinPoint lies
                                                    // inside either the new print area or the reused
                                                    // block's polygon, so rerunning does not stack
                                                    // duplicate masks.
                                                    if (PolygonFunctions.PolygonContains(profileViewshape, maskingBlockReference.MinPoint.ToPoint2d()) || existingProfilePrintAreaPolygon != null && PolygonFunctions.PolygonContains(existingProfilePrintAreaPolygon, maskingBlockReference.MinPoint.ToPoint2d()))
                                                    {
                                                        SheetGenerator.EraseEntityIfExists(Document.Database.CurrentSpaceId, transaction, maskingBlockReference);
                                                    }
                                                }
                                                // A blank horizontal offset means 0; non-numeric
                                                // text throws and fails the run.
                                                var maskingBlockHorizontalOffset = string.IsNullOrWhiteSpace(Settings.MaskingHorizontalOffset) ? 0.0 : double.Parse(Settings.MaskingHorizontalOffset);
                                                using (var leftMaskingBlockReference = new BlockReference(profileViewLocation, maskingBlockDefinition.Id))
                                                {
                                                    using (var rightMaskingBlockReference = new BlockReference(profileViewLocation, maskingBlockDefinition.Id))
                                                    {
                                                        // The left mask's lower-left extent at its
                                                        // provisional insertion is moved to the left margin
                                                        // plus the horizontal offset, measured from the
                                                        // view's location.
                                                        var profileViewMaskingTopLocation = leftMaskingBlockReference.GeometricExtents.MinPoint;
                                                        var profileViewMaskingTopCorrectionPoint = profileView.Location.Add(Vector3d.XAxis.MultiplyBy(leftMargin + maskingBlockHorizontalOffset));
                                                        var profileViewMaskingTopCorrectionVector = profileViewMaskingTopLocation.GetVectorTo(profileViewMaskingTopCorrectionPoint.TransformBy(sheetGeneratorBaseDBObject.DatabaseInfo.Transform));
                                                        var profileViewMaskingTopCorrectionAffineTransformation = Matrix3d.Displacement(profileViewMaskingTopCorrectionVector);
                                                        leftMaskingBlockReference.TransformBy(profileViewMaskingTopCorrectionAffineTransformation);
                                                        modelBlockTableRecord.AppendEntity(leftMaskingBlockReference);
                                                        transaction.AddNewlyCreatedDBObject(leftMaskingBlockReference, true);

                                                        var profileViewMaskingBottomLocation = profileView.Location.Add(Vector3d.XAxis.MultiplyBy(leftMargin + profileViewengthScaled / 2));
                                                        // The mirror plane passes through the middle of the
                                                        // drawn length with an X-axis normal, so it is
                                                        // vertical. Example with left margin 2, length 800
                                                        // and offset 5: the left mask edge sits at location
                                                        // + 7, and mirroring about location + 402 puts the
                                                        // right mask's edge at location + 797, facing
                                                        // inward.
                                                        Plane iBasedFlipAlongXPlane = new Plane(profileViewMaskingBottomLocation.TransformBy(sheetGeneratorBaseDBObject.DatabaseInfo.Transform), Vector3d.XAxis);
                                                        // Pre-multiplying means the displacement is applied
                                                        // first and the mirror second, so the right mask is
                                                        // the left mask reflected.
                                                        profileViewMaskingTopCorrectionAffineTransformation = profileViewMaskingTopCorrectionAffineTransformation.PreMultiplyBy(Matrix3d.Mirroring(iBasedFlipAlongXPlane));
                                                        rightMaskingBlockReference.TransformBy(profileViewMaskingTopCorrectionAffineTransformation);
                                                        modelBlockTableRecord.AppendEntity(rightMaskingBlockReference);
                                                        transaction.AddNewlyCreatedDBObject(rightMaskingBlockReference, true);

                                                        leftMaskingBlockReference.Layer = Settings.MaskingBlockLayer;
                                                        rightMaskingBlockReference.Layer = Settings.MaskingBlockLayer;
                                                        // Attributes are added after both references are in
                                                        // the database and on their layer.
                                                        SheetGenerator.AddAttributes(transaction, maskingBlockDefinition.Id, leftMaskingBlockReference);
                                                        SheetGenerator.AddAttributes(transaction, maskingBlockDefinition.Id, rightMaskingBlockReference);
                                                        processResult.AddMessage(MessageType.Information, $"Masking blocks were inserted:", 1);
                                                        // The logged stations add the buffer width and
                                                        // horizontal offset to the start station and
                                                        // subtract them from the end station.
                                                        processResult.AddMessage(MessageType.Information, $"Left masked to station: {civil3DAlignment.GetStationStringWithEquationsAtRawStation(profileView.StationStart + maskingBlockBufferDistance + maskingBlockHorizontalOffset)}.", 2);
                                                        processResult.AddMessage(MessageType.Information, $"Right masked from station: {civil3DAlignment.GetStationStringWithEquationsAtRawStation((profileView.StationEnd - maskingBlockBufferDistance) - maskingBlockHorizontalOffset)}.", 2);

                                                        // The two masks are linked to each other and tagged
                                                        // with the same alignment and view.
                                                        SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.ProfileMaskingBlock, leftMaskingBlockReference.Id, profileView.AlignmentId, profileView.Id, rightMaskingBlockReference.Id);
                                                        SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.ProfileMaskingBlock, rightMaskingBlockReference.Id, profileView.AlignmentId, profileView.Id, leftMaskingBlockReference.Id);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Commit happens only after every view is processed; an exception
                            // before this leaves the transaction uncommitted, and disposing it
                            // discards all changes of the run.
                            transaction.Commit();
                            processResult.Success = true;
                            processResult.AddMessage(MessageType.Success, "Command completed successfully.");
                        }
                }
                catch (System.Exception ex)
                {
                    // IntentionalException shows only its message, while other exceptions get the
                    // full exception dialog; both are logged as failures.
                    if (ex is IntentionalException)
                    {
                        Common.ShowError(ex.Message);
                    }
                    else
                    {
                        Common.ShowException(ex, "creating profile view shapes");
                    }

                    processResult.Success = false;
                    processResult.AddMessage(MessageType.Error, "Failed to complete the command - " + ex.Message);
                }
            }

            return processResult;
        }

        /// <summary>
        /// Inserts a print-area reference at the given point with default scale and rotation,
        /// appends it to model space and registers it with the transaction, then returns its id.
        /// The wrapper is disposed only after the object is database-resident.
        /// </summary>
        private static ObjectId CreateNewProfilePrintAreaBlock(Transaction transaction, AutoCADBlockDefinition profilePrintAreaAutoCADBlockDefinition, BlockTableRecord modelBlockTableRecord, Point3d profileViewLowerLeftPoint)
        {
            ObjectId viewportObjectId;
            using (var printAreaBlockReference = new BlockReference(profileViewLowerLeftPoint, profilePrintAreaAutoCADBlockDefinition.Id))
            {
                modelBlockTableRecord.AppendEntity(printAreaBlockReference);
                transaction.AddNewlyCreatedDBObject(printAreaBlockReference, true);
                viewportObjectId = printAreaBlockReference.Id;
            }

            return viewportObjectId;
        }

        /// <summary>
        /// Replaces all vertices of the polyline with a rectangle sized by blockDimensions. The
        /// anchor is the block's left bound at half its height, with passThroughPosition adding no
        /// horizontal shift. New vertices are appended first and the original count, captured
        /// beforehand, is then removed from index 0. With 4 old vertices the polyline grows to 8
        /// and the first 4 are removed; a new empty polyline loses nothing.
        /// </summary>
        private static void UpdateProfileViewshapePolylineVertices(Point2d blockDimensions, BlockReference printAreaBlockReference, Polyline polyline)
        {
            var numberOfVertices = polyline.NumberOfVertices;
            var blockPosition = printAreaBlockReference.Bounds.Value.MinPoint;
            var passThroughPosition = 0.0;
            var alignWithBlockVerticalCenter = printAreaBlockReference.Bounds.Value.MaxPoint.Y - printAreaBlockReference.Bounds.Value.MinPoint.Y;
            foreach (var newVertex in SheetGenerator.GetRectangularVertices(blockPosition.Add(new Vector3d(passThroughPosition, alignWithBlockVerticalCenter / 2.0, 0)), Vector3d.XAxis, blockDimensions))
            {
                polyline.AddVertexAt(polyline.NumberOfVertices, newVertex, 0, 0, 0);
            }

            for (int i = 0; i < numberOfVertices; i++)
            {
                polyline.RemoveVertexAt(0);
            }
        }
    }
}
