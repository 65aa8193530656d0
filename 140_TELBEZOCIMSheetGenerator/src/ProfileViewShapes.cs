/*
 * Places a profile print area block and a closed viewshape polyline for each Civil 3D profile
 * view, and optionally a pair of masking blocks, all inside one locked-document transaction.
 * CreateProfileShapesInTopViewPrintArea only reads the drawing and warns when the plan viewshapes
 * needed for matchline alignment are missing or don't cover the profile views. CreateProfileViews
 * does the writing. For each view it reuses the nearest existing profile viewshape
 * (GetExistingProfileViewshape) or creates one, resets and scales the print area block, and moves
 * it by the chosen positioning mode plus XOffset/YOffset. It then retraces the viewshape from the
 * moved block with UpdatePrintAreaBlockReferenceVertices and tags the block and viewshape as a QA
 * pair; the paired id is how a later run matches an existing viewshape to its block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Util.DebugTools;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Instances hold no per-run state beyond the three readonly fields, so one instance can run
    /// CreateProfileViews repeatedly against the same document.
    /// </summary>
    internal class ProfileViewShapes
    {
        /// <summary>
        /// Stays null when settings validation fails in the constructor, which makes IsInitialized
        /// false and turns both public methods into no-ops.
        /// </summary>
        readonly ProfileViewShapesSettings settings;
        /// <summary>
        /// Supplies layer and block names shared with plan sheet generation; assigned together with
        /// settings, so it is null exactly when settings is.
        /// </summary>
        readonly GeneralSettings generalSettings;
        /// <summary>
        /// Used both for its database and for LockDocument; every write in this class happens under
        /// that lock.
        /// </summary>
        readonly Document thisDrawing;

        /// <summary>
        /// Both public methods check this first; it is false whenever the constructor's validation
        /// failed, because then no field is assigned.
        /// </summary>
        internal bool IsInitialized()
        {
            return this.thisDrawing != null && this.settings != null;
        }

        /// <summary>
        /// Construction never throws on invalid settings; it just leaves the object uninitialized,
        /// so callers must rely on IsInitialized or on the methods' false results.
        /// </summary>
        internal ProfileViewShapes(Document document, GeneralSettings generalSettings, ProfileViewShapesSettings settings)
        {
            // The validation result decides whether all three fields are set at once or none of
            // them are; the second argument is passed as true.
            if (settings.ValidateProcessSettings(generalSettings, true))
            {
                this.thisDrawing = document;
                this.settings = settings;
                this.generalSettings = generalSettings;
            }
        }

        /// <summary>
        /// Returns true when the object is initialized and there is at least one candidate,
        /// regardless of whether the warning below is shown; the checks run only when
        /// PositioningAlignWithPlanMatchline is set, and nothing is written to the drawing.
        /// </summary>
        internal bool CreateProfileShapesInTopViewPrintArea(List<SheetGeneratorBaseDBObject> profileViewCandidates)
        {
            bool includesProfileViews = this.IsInitialized() && profileViewCandidates.Count > 0;

            // handle requirements for rotating plan matchlines to align with profile views
            if (includesProfileViews && this.settings.PositioningAlignWithPlanMatchline)
            {
                // The match alignment named in settings is the reference that every profile view's
                // alignment is compared against below.
                Civil3DAlignment alignment = SheetGenerator.GetCivilAlignmentByName(this.thisDrawing.Database, this.settings.MatchAlignmentName);

                // get all print area blocks and existing viewshape polylines
                List<SheetGeneratorBlockReference> planPrintAreaBlockCandidates = SheetGenerator.GetBlockReferences(this.thisDrawing.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, this.generalSettings.PlanPrintAreaBlockName, "").ToList();
                // A plan viewshape counts only if it is on the plan viewshape layer, its
                // perpendiculars intersect the match alignment and a plan print area block, and
                // its entity type is PlanViewshape.
                List<SheetGeneratorPolyline> existingViewshapePolylines = SheetGenerator.GetPolylines(this.thisDrawing.Database, SheetGeneratorEntityType.PlanViewshape, ObjectHostStatus.All)
                    .Where((vp) => vp.IsOnLayer(this.generalSettings.PlanViewshapeLayer) && vp.PerpendicularsIntersect(this.thisDrawing.Database, alignment, planPrintAreaBlockCandidates) && vp.GetSheetGeneratorEntityType() == SheetGeneratorEntityType.PlanViewshape).ToList();

                // With no qualifying plan viewshapes at all, the user must generate plan sheets
                // first; the range check below then also fails for every view.
                bool newPlanViewshapesNeeded = existingViewshapePolylines.Count == 0;
                // Sticky flag: becomes true as soon as any one profile view sits on a different
                // alignment than the match alignment, and is never reset.
                bool matchAlignNotProcessed = false;
                // Sticky flag as well; once one view is found out of range, the range lookup is
                // skipped for the remaining views.
                bool outOfProfileViewTargetRange = false;
                // Opening profile views needs the document lock and a transaction even though this
                // pass only reads.
                using (thisDrawing.LockDocument())
                {
                    using (Transaction tr = this.thisDrawing.TransactionManager.StartTransaction())
                    {
                        foreach (SheetGeneratorBaseDBObject obj in profileViewCandidates)
                        {
                            using (ProfileView pv = tr.GetObject(obj.ObjectId, OpenMode.ForRead) as ProfileView)
                            {
                                // The OR keeps an earlier true result, so a single mismatching
                                // view is enough to trigger the alignment warning.
                                matchAlignNotProcessed = matchAlignNotProcessed || !pv.AlignmentId.Equals(alignment.ObjectId);

                                if (!outOfProfileViewTargetRange)
                                {
                                    // The view's left/right-of-center station range is looked up
                                    // among the plan viewshapes; an uninitialized result means no
                                    // matching target range was found for this view.
                                    outOfProfileViewTargetRange = !SheetGenerator.GetCenteredStationRangeWithinViewshapes(alignment.GetLeftRightOfCenterFromStation(pv), existingViewshapePolylines, RangeMatching.FoundCenterInTargetRange).IsInitialized();
                                }
                            }
                        }

                        // Only read operations happen inside this transaction, so committing it
                        // changes nothing in the drawing.
                        tr.Commit();
                    }
                }

                // One warning is built for all problems together; the base message comes first and
                // each detected problem adds its own line in a fixed order.
                if (newPlanViewshapesNeeded || matchAlignNotProcessed || outOfProfileViewTargetRange)
                {
                    string msg = Resources.PlanViewShapesMissingForProfileCreationMessage + Environment.NewLine;

                    if (matchAlignNotProcessed)
                        msg += Environment.NewLine + Resources.ProfileCreationAlignmentDoesNotMatchMessage;
                    if (outOfProfileViewTargetRange)
                        msg += Environment.NewLine + Resources.ProfileCreationTargetRangeOutOfExtentsMessage;
                    if (newPlanViewshapesNeeded)
                        msg += Environment.NewLine + Resources.GoToPlanViewSheetsAndGenerateMessage;

                    Common.ShowMessage(msg, Resources.WarningMessage, MessageBoxIcon.Exclamation);
                }
            }

            // The caller receives this even after the warning, so the warning informs the user but
            // does not block profile processing.
            return includesProfileViews;
        }

        /// <summary>
        /// Picks, among viewshapes whose perpendiculars intersect the alignment for this profile
        /// view and the print area blocks, the one whose station range is closest to the view's
        /// StationStart..StationEnd. Example: ranges at distance 5 and 2 give the second; ties keep
        /// the earlier one because the comparison is strict. Returns null when no viewshape
        /// qualifies or the list is empty.
        /// </summary>
        private SheetGeneratorPolyline GetExistingProfileViewshape(Civil3DAlignment alignment, List<SheetGeneratorPolyline> existingViewshapePolylines, ProfileView pv, List<SheetGeneratorBlockReference> printAreaBlocks)
        {
            SheetGeneratorPolyline output = null;
            // Starting at MaxValue lets the first qualifying viewshape always win the first
            // comparison.
            double currentOffsetRange = double.MaxValue;

            foreach (SheetGeneratorPolyline viewshape in existingViewshapePolylines)
            {
                if (viewshape.PerpendicularsIntersect(this.thisDrawing.Database, alignment, pv.ObjectId, printAreaBlocks))
                {
                    double range = alignment.GetStationRange(viewshape.GetVertexPoints()).GetDistanceTo(pv.StationStart, pv.StationEnd);
                    if (range < currentOffsetRange)
                    {
                        currentOffsetRange = range;
                        output = viewshape;
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Writes all profile print area blocks, viewshapes, QA tags and optional masking blocks in
        /// a single transaction; any exception skips the commit, so none of the changes from this
        /// call are kept and ProcessSucceeded stays false.
        /// </summary>
        internal ProcessResult CreateProfileViews(List<SheetGeneratorBaseDBObject> profileViewCandidates)
        {
            // Starts as failed and is marked successful only after the commit; when the object is
            // uninitialized it is returned unchanged with a null editor.
            ProcessResult result = new ProcessResult(false, this.thisDrawing?.Editor);
            // Ensures the alignment-mismatch message box appears at most once per call, while the
            // per-view warning is still logged for every view.
            bool showMatchLineRotationNotification = true;

            if (this.IsInitialized())
            {
                try
                {
                    using (this.thisDrawing.LockDocument())
                    {
                        using (Transaction tr = this.thisDrawing.TransactionManager.StartTransaction())
                        {
                            // Looked up by name from settings; only profile views on this
                            // alignment get plan matchline alignment.
                            Civil3DAlignment civil3DAlignmentForRangeMatching = SheetGenerator.GetCivilAlignmentByName(this.thisDrawing.Database, this.settings.MatchAlignmentName);
                            // Only directly hosted profile viewshapes on the profile viewshape
                            // layer are candidates for reuse.
                            List<SheetGeneratorPolyline> profileViewshapes = SheetGenerator.GetPolylines(this.thisDrawing.Database, SheetGeneratorEntityType.ProfileViewshape, ObjectHostStatus.Direct).Where((vp) => vp.IsOnLayer(this.generalSettings.ProfileViewshapeLayer)).ToList();
                            List<SheetGeneratorBlockReference> profilePrintAreaBlocks = SheetGenerator.GetBlockReferences(this.thisDrawing.Database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.Direct, this.generalSettings.ProfilePrintAreaBlockName, this.generalSettings.ProfilePrintAreaBlockLayer).ToList();
                            List<SheetGeneratorBlockReference> planPrintAreaBlocks = SheetGenerator.GetBlockReferences(this.thisDrawing.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, this.generalSettings.PlanPrintAreaBlockName, "").ToList();
                            // Same plan viewshape filter as the check method, minus its
                            // entity-type test, so both methods judge plan coverage nearly alike.
                            List<SheetGeneratorPolyline> planViewshapesForRangeMatching = SheetGenerator.GetPolylines(this.thisDrawing.Database, SheetGeneratorEntityType.PlanViewshape, ObjectHostStatus.All).Where((vp) => vp.IsOnLayer(this.generalSettings.PlanViewshapeLayer) && vp.PerpendicularsIntersect(this.thisDrawing.Database, civil3DAlignmentForRangeMatching, planPrintAreaBlocks)).ToList();
                            // Existing masking block references; they are tested later for
                            // containment in each view's print area.
                            IEnumerable<SheetGeneratorBlockReference> maskingBlockReferences = SheetGenerator.GetBlockReferences(this.thisDrawing.Database, SheetGeneratorEntityType.ProfileMaskingBlock, ObjectHostStatus.Direct, this.settings.MaskingBlockName, this.settings.MaskingBlockLayer);

                            List<AutoCADBlockDefinition> blockDefs = SheetGenerator.GetBlockDefinitions(this.thisDrawing.Database, ObjectHostStatus.Direct);
                            AutoCADBlockDefinition profilePrintAreaBlockDefinition = SheetGenerator.GetBlockDefinitionByName(blockDefs, this.generalSettings.ProfilePrintAreaBlockName);
                            BlockTableRecord currentSpace = SheetGenerator.GetCurrentSpaceForEditing(tr, this.thisDrawing.Database, OpenMode.ForWrite);
                            // double.Parse uses the current culture and throws on blank or
                            // non-numeric text; the catch below turns that into a failed result.
                            double scale = double.Parse(this.settings.ViewportScale);
                            // Print area size in drawing units: the block definition's scaled size
                            // times the viewport scale.
                            Point2d blockReferenceSize = profilePrintAreaBlockDefinition.GetScaledSize().MultiplyBy(scale);

                            // left station matching doesn't help since printarea extends beyond profile view
                            double printAreaBlockExtensionPastEdgeOfView = 0;
                            // Used for the buffer width below and for the masking block pair; it
                            // is looked up even when masking is off.
                            AutoCADBlockDefinition maskingBlockDefinition = SheetGenerator.GetBlockDefinitionByName(blockDefs, this.settings.MaskingBlockName);
                            // With masking on, the buffer equals the masking block's X width,
                            // measured on a temporary reference at the origin that is never added
                            // to the drawing and is disposed right away.
                            if (this.settings.MaskingOverBufferArea)
                            {
                                using (BlockReference maskingBlockReference = new BlockReference(Point3d.Origin, maskingBlockDefinition.ObjectId))
                                {
                                    printAreaBlockExtensionPastEdgeOfView = maskingBlockReference.GeometricExtents.MaxPoint.X - maskingBlockReference.GeometricExtents.MinPoint.X;
                                }
                            }

                            // A non-blank DistanceToAlign overrides the plan-range minimum as the
                            // match station: the match is then a fixed distance past the view's
                            // start station.
                            bool useExplicitViewshapePathIfPolylineNotFound = !string.IsNullOrWhiteSpace(this.settings.DistanceToAlign);
                            double distToMatch = useExplicitViewshapePathIfPolylineNotFound ? double.Parse(this.settings.DistanceToAlign) : 0;

                            foreach (SheetGeneratorBaseDBObject obj in profileViewCandidates)
                            {
                                using (ProfileView pv = tr.GetObject(obj.ObjectId, OpenMode.ForRead) as ProfileView)
                                {
                                    // elevBottom is used below as an X distance from pv.Location,
                                    // and viewXScale converts station lengths to drawing lengths
                                    // along the view.
                                    SheetGenerator.GetElevationMinMax(pv, this.thisDrawing.Database.Cannoscale.Scale, out double elevBottom, out double elevTop, out _, out double viewXScale, out _);
                                    Point3d profileViewLocation = pv.Location;
                                    // The view's location mapped through its host block transform,
                                    // giving the point where new print area blocks are inserted in
                                    // the current space.
                                    Point3d blockLocationInAcad = profileViewLocation.TransformBy(obj.DatabaseInfo.BlockTransform);
                                    SheetGeneratorBlockReference existingMaskingBlock = null;

                                    using (Alignment profileAlignment = tr.GetObject(pv.AlignmentId, OpenMode.ForRead) as Alignment)
                                    {
                                        ObjectId viewshapeId = ObjectId.Null;
                                        ObjectId printAreaBlockIdForQA = ObjectId.Null;

                                        // Civil3DAlignment wrapper for this view's own alignment,
                                        // found by handle; it supplies station display strings and
                                        // raw stations.
                                        Civil3DAlignment profileAlignmentMatch = SheetGenerator.GetCivilAlignmentByName(this.thisDrawing.Database, pv.AlignmentId.Handle.Value);
                                        result.SetMessage(MessageType.Information, String.Format(Resources.ViewshapeSearchDebugMessage, profileAlignmentMatch.GetStationNumberStringToDisplay(pv.StationStart), profileAlignmentMatch.GetStationNumberStringToDisplay(pv.StationEnd)), 0);

                                        // Reuses an existing profile viewshape when one matches;
                                        // otherwise a new block and viewshape pair is created
                                        // below.
                                        SheetGeneratorPolyline viewshapePolyline = GetExistingProfileViewshape(profileAlignmentMatch, profileViewshapes, pv, profilePrintAreaBlocks);
                                        // Stays null unless an already paired print area block is
                                        // reused; its pre-move vertices widen the masking
                                        // containment test later.
                                        List<Point2d> existingPrintAreaBlockPoints = null;
                                        if (viewshapePolyline == null) // add one
                                        {
                                            // did not find viewshape
                                            result.SetMessage(MessageType.Information, Resources.NotFoundExistingViewshapePolylineMessage, 1);
                                            // The new block is inserted at the view's location;
                                            // its final position is set later by the reset and
                                            // displacement steps.
                                            printAreaBlockIdForQA = AddPrintAreaBlockReference(tr, profilePrintAreaBlockDefinition, currentSpace, blockLocationInAcad);

                                            using (Polyline viewshapePath = new Polyline())
                                            {
                                                using (BlockReference printareaBlock = tr.GetObject(printAreaBlockIdForQA, OpenMode.ForWrite) as BlockReference)
                                                {
                                                    // Gives the new polyline its initial vertices so it
                                                    // is valid when appended; they are replaced after
                                                    // the block is moved.
                                                    UpdatePrintAreaBlockReferenceVertices(blockReferenceSize, printareaBlock, viewshapePath);
                                                }

                                                viewshapePath.Closed = true;
                                                currentSpace.AppendEntity(viewshapePath);
                                                tr.AddNewlyCreatedDBObject(viewshapePath, true);
                                                viewshapeId = viewshapePath.ObjectId;
                                            }
                                        }
                                        else
                                        {
                                            result.SetMessage(MessageType.Information, String.Format(Resources.FoundExistingViewshapePolylineMessage, viewshapePolyline.GetOrigin().X, viewshapePolyline.GetDestination().X), 1);

                                            // The block must both use the profile print area
                                            // definition and be the object paired with this
                                            // viewshape in its QA tag; a block from another
                                            // definition does not count.
                                            SheetGeneratorBlockReference existingPrintAreaBlock = profilePrintAreaBlocks.FirstOrDefault(pab => pab.GetBlockDefinitionId().Equals(profilePrintAreaBlockDefinition.ObjectId) && pab.ObjectId.Equals(viewshapePolyline.GetPairedObjectId()));

                                            // A viewshape without a paired block gets a fresh
                                            // block, and the viewshape is reused and retraced to
                                            // the new block.
                                            if (existingPrintAreaBlock == null)
                                            {
                                                // found viewshape but no viewport
                                                printAreaBlockIdForQA = AddPrintAreaBlockReference(tr, profilePrintAreaBlockDefinition, currentSpace, blockLocationInAcad);
                                            }
                                            else
                                            {
                                                printAreaBlockIdForQA = existingPrintAreaBlock.ObjectId;
                                                existingPrintAreaBlockPoints = existingPrintAreaBlock.GetVertexPoints2D();
                                            }

                                            viewshapeId = viewshapePolyline.ObjectId;
                                        }

                                        // From here on, new and reused blocks go through the same
                                        // reset, positioning and retrace steps.
                                        using (BlockReference printareaBlock = tr.GetObject(printAreaBlockIdForQA, OpenMode.ForWrite) as BlockReference)
                                        {
                                            printareaBlock.Layer = this.generalSettings.ProfilePrintAreaBlockLayer;

                                            // all viewport blocks need to face left to right in autocad coord system
                                            Matrix3d expectedBlockTransform = printareaBlock.BlockTransform;
                                            // Applying the inverse of the block's own transform
                                            // returns it to its definition geometry at the origin,
                                            // unrotated and unscaled, so earlier rotations or
                                            // moves are discarded.
                                            Matrix3d modelTransform = expectedBlockTransform.Inverse();
                                            // The viewport scale is then applied about the view
                                            // location; the absolute position is fixed by the
                                            // displacement computed from the block's bounds after
                                            // this step.
                                            modelTransform = modelTransform.PreMultiplyBy(Matrix3d.Scaling(scale, blockLocationInAcad));
                                            printareaBlock.TransformBy(modelTransform);

                                            // XOffset and YOffset are always parsed, so they must
                                            // hold numeric text even when zero is intended.
                                            double moveXPrintAreaBlock = double.Parse(this.settings.XOffset);
                                            double moveYPrintAreaBlock = double.Parse(this.settings.YOffset);

                                            Vector3d visibleInScreenCorrectionVector;

                                            // Three modes: centered, aligned to a plan matchline,
                                            // or the default of placing the block's lower-left
                                            // corner on the view location.
                                            if (this.settings.PositioningCentered)
                                            {
                                                // line up, center to center
                                                Point3d printareaBoundaryCenter = printareaBlock.Bounds.Value.MinPoint.Add(printareaBlock.Bounds.Value.MaxPoint.GetAsVector()).DivideBy(2);
                                                // The profile view center is taken in its host
                                                // coordinates and mapped through the host transform
                                                // before the vector is built.
                                                Point3d profileViewBoundaryCenter = pv.Bounds.Value.MinPoint.Add(pv.Bounds.Value.MaxPoint.GetAsVector()).DivideBy(2);
                                                visibleInScreenCorrectionVector = printareaBoundaryCenter.GetVectorTo(profileViewBoundaryCenter.TransformBy(obj.DatabaseInfo.BlockTransform));
                                            }
                                            else if (this.settings.PositioningAlignWithPlanMatchline)
                                            {
                                                // Default reference X when no plan range can be
                                                // matched: elevBottom plus the masking buffer width,
                                                // so the print area starts past the buffer.
                                                double plotStationStart = elevBottom + printAreaBlockExtensionPastEdgeOfView;

                                                ObjectId profileAlignmentId = profileAlignment.ObjectId;

                                                // Matchline alignment is only meaningful when this
                                                // view's alignment is the configured match
                                                // alignment; other views keep the default reference
                                                // X.
                                                if (profileAlignmentId.Equals(civil3DAlignmentForRangeMatching.ObjectId))
                                                {   // Target alignment is the one we should be matching to. Let's try to find the viewshape conflicting with instertion area for included profile view
                                                    SheetGeneratorPolyline viewshapeForRangeMatching = null;
                                                    ClosedRange targetRange = SheetGenerator.GetCenteredStationRangeWithinViewshapes(profileAlignmentMatch.GetLeftRightOfCenterFromStation(pv), planViewshapesForRangeMatching, RangeMatching.FoundCenterInTargetRange, out viewshapeForRangeMatching);

                                                    if (targetRange.IsInitialized())
                                                    {
                                                        double profileViewStationStart = profileAlignmentMatch.GetRawStation(pv.StationStart);
                                                        // Example: raw start station 1000 and target range
                                                        // minimum 1100 give match station 1100; with
                                                        // DistanceToAlign 50 it would be 1050 regardless of
                                                        // the range.
                                                        double matchStation = useExplicitViewshapePathIfPolylineNotFound ? profileViewStationStart + distToMatch : targetRange.Minimum;
                                                        // Converts the station gap to drawing X: with start
                                                        // 1000, match 1100 and viewXScale 2,
                                                        // plotStationStart is elevBottom + 200. This
                                                        // replaces the default, so the buffer width is no
                                                        // longer added.
                                                        plotStationStart = elevBottom + (matchStation - profileViewStationStart) * viewXScale;

                                                        // The plan print area block paired with the matched
                                                        // plan viewshape defines the plan matchline.
                                                        SheetGeneratorBlockReference existingPrintAreaBlock = planPrintAreaBlocks.FirstOrDefault(pab => pab.ObjectId.Equals(viewshapeForRangeMatching.GetPairedObjectId()));
                                                        if (existingPrintAreaBlock != null)
                                                        {
                                                            // matchline runs along the plan print area block's vertical axis
                                                            Point3d matchlineOrigin = existingPrintAreaBlock.GetInsertionPoint().TransformBy(existingPrintAreaBlock.DatabaseInfo.BlockTransform);
                                                            // The matchline runs through the plan block's
                                                            // insertion point along its rotated Y axis, so it
                                                            // follows the plan sheet's rotation.
                                                            Vector3d matchlineDirection = Vector3d.YAxis.TransformBy(existingPrintAreaBlock.GetRotationTransform());
                                                            Line3d matchline = new Line3d(matchlineOrigin, matchlineDirection.TransformBy(existingPrintAreaBlock.DatabaseInfo.BlockTransform));

                                                            Point3d matchStationPoint = SheetGenerator.GetPointAtStation(profileAlignment, matchStation);
                                                            // Perpendicular distance from the match station's
                                                            // plan point to the matchline; the point is mapped
                                                            // with the range-matching alignment's transform,
                                                            // which in this branch belongs to the same alignment
                                                            // as profileAlignment.
                                                            double displacement = matchline.GetDistanceTo(matchStationPoint.TransformBy(civil3DAlignmentForRangeMatching.DatabaseInfo.BlockTransform));
                                                            // Line3d.GetDistanceTo gives a non-negative
                                                            // distance, and it is subtracted here, so this step
                                                            // can only reduce the X offset.
                                                            moveXPrintAreaBlock = moveXPrintAreaBlock - displacement;

                                                            result.SetMessage(MessageType.Information,
                                                                    String.Format(Resources.ProfilePrintAreaBlockLocationCalcMessage,
                                                                    viewshapeForRangeMatching.GetOrigin().X, viewshapeForRangeMatching.GetDestination().X,
                                                                    SheetGenerator.FormatDistance(displacement)), 1);
                                                        }
                                                        else
                                                        {
                                                            result.SetMessage(MessageType.Warning, Resources.TargetRangeMatchingFailed, 1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        result.SetMessage(MessageType.Warning, Resources.TargetRangeMatchingFailed, 1);
                                                    }
                                                }
                                                else
                                                {
                                                    result.SetMessage(MessageType.Warning, Resources.TargetRangeMatchingInvalidAlignment, 1);
                                                    // The warning is logged for every mismatching view,
                                                    // but the message box is shown only for the first
                                                    // one.
                                                    if (showMatchLineRotationNotification)
                                                    {
                                                        showMatchLineRotationNotification = false;
                                                        Common.ShowMessage(Resources.TargetRangeMatchingInvalidAlignmentMessageBox);
                                                    }
                                                }

                                                //change ref point to something like left station of pv elevation view
                                                Point3d profileViewElevationLeftStationRefLocation = pv.Location.Add(Vector3d.XAxis.MultiplyBy(plotStationStart));
                                                // The reference point on the view lies
                                                // plotStationStart along X from the view location,
                                                // mapped into current-space coordinates.
                                                Point3d profileViewElevationLeftStationRefLocationInAcad = profileViewElevationLeftStationRefLocation.TransformBy(obj.DatabaseInfo.BlockTransform);

                                                //get vector from printarea block lower left corner to profile view left station location
                                                Vector3d centerOfInsertionTransform = printareaBlock.Bounds.Value.MinPoint.GetVectorTo(profileViewElevationLeftStationRefLocationInAcad);
                                                // Moving by this vector puts the block's lower-left
                                                // bounds corner on that reference point.
                                                visibleInScreenCorrectionVector = centerOfInsertionTransform;
                                            }
                                            else
                                            {
                                                // Default mode: the block's lower-left bounds corner
                                                // lands on the view's insertion location.
                                                visibleInScreenCorrectionVector = printareaBlock.Bounds.Value.MinPoint.GetVectorTo(blockLocationInAcad);
                                            }

                                            // generic move based on XY offsets and requirements above
                                            moveXPrintAreaBlock += visibleInScreenCorrectionVector.X;
                                            // The configured offsets are added to the
                                            // mode-specific vector, so they act as a final nudge
                                            // in every mode.
                                            moveYPrintAreaBlock += visibleInScreenCorrectionVector.Y;

                                            // A single displacement applies the combined move; the
                                            // bounds used above were read before this move.
                                            printareaBlock.TransformBy(Matrix3d.Displacement(new Vector3d(moveXPrintAreaBlock, moveYPrintAreaBlock, 0)));

                                            // trace vertices
                                            existingMaskingBlock = new SheetGeneratorBlockReference(new DatabaseInfo(this.thisDrawing.Database), printareaBlock, blockDefs);
                                            using (Polyline viewshapePath = tr.GetObject(viewshapeId, OpenMode.ForWrite) as Polyline)
                                            {
                                                // Retraces the viewshape from the block's final
                                                // position, replacing whatever vertices it had
                                                // before.
                                                UpdatePrintAreaBlockReferenceVertices(blockReferenceSize, printareaBlock, viewshapePath);
                                                viewshapePath.Closed = true;
                                                viewshapePath.Layer = this.generalSettings.ProfileViewshapeLayer;
                                            }
                                        }

                                        // save QA data to the xdata in QA file to use for remote QA.
                                        SheetGenerator.AppendPairedQATag(tr, SheetGeneratorEntityType.ProfilePrintAreaBlock, printAreaBlockIdForQA, pv.AlignmentId, pv.ObjectId, viewshapeId);
                                        SheetGenerator.AppendPairedQATag(tr, SheetGeneratorEntityType.ProfileViewshape, viewshapeId, pv.AlignmentId, pv.ObjectId, printAreaBlockIdForQA);

                                        // This is set for every view that gets this far, so the
                                        // masking step is controlled only by
                                        // MaskingOverBufferArea.
                                        if (existingMaskingBlock != null)
                                        {
                                            List<Point2d> viewshapeForMaskBlockPoints = existingMaskingBlock.GetVertexPoints2D();
                                            // Length of the view along X in drawing units; half of
                                            // it locates the mirror plane for the second masking
                                            // block.
                                            double viewshapeLength = (pv.StationEnd - pv.StationStart) * viewXScale;

                                            //only add block references to qa file if they are inside the print area
                                            if (this.settings.MaskingOverBufferArea)
                                            {
                                                foreach (SheetGeneratorBlockReference detailArea in maskingBlockReferences)
                                                {
                                                    // An existing masking block is recorded when it lies
                                                    // completely inside the new print area outline or
                                                    // inside the reused block's outline from before the
                                                    // move.
                                                    if (PolygonFunctions.CompletelyContains(viewshapeForMaskBlockPoints, detailArea.GetBounds().ToPolygonPoints()) || (existingPrintAreaBlockPoints != null && PolygonFunctions.CompletelyContains(existingPrintAreaBlockPoints, detailArea.GetBounds().ToPolygonPoints())))
                                                    {
                                                        SheetGenerator.AddObjectIdToQAData(this.thisDrawing.Database.CurrentSpaceId, tr, detailArea);
                                                    }
                                                }

                                                // A blank MaskingHorizontalOffset means zero; any
                                                // other text must parse as a number.
                                                double horizOffset = string.IsNullOrWhiteSpace(this.settings.MaskingHorizontalOffset) ? 0 : double.Parse(this.settings.MaskingHorizontalOffset);

                                                using (BlockReference initialMskingBlock = new BlockReference(blockLocationInAcad, maskingBlockDefinition.ObjectId))
                                                {
                                                    using (BlockReference mirroredMaskingBlock = new BlockReference(blockLocationInAcad, maskingBlockDefinition.ObjectId))
                                                    {
                                                        // start masking block at left side of buffer
                                                        Point3d portionOfMaskingBlockLeftExtentToAlignWithProfileViewLeftEdge = initialMskingBlock.GeometricExtents.MinPoint;
                                                        // The left masking block's minimum extent point is
                                                        // moved to elevBottom + horizOffset along X from the
                                                        // view location, in current-space coordinates.
                                                        Point3d profileViewLocationPlusMaskingHorizOffset = pv.Location.Add(Vector3d.XAxis.MultiplyBy(elevBottom + horizOffset));

                                                        Matrix3d transformation = Matrix3d.Displacement(portionOfMaskingBlockLeftExtentToAlignWithProfileViewLeftEdge.GetVectorTo(profileViewLocationPlusMaskingHorizOffset.TransformBy(obj.DatabaseInfo.BlockTransform)));
                                                        initialMskingBlock.TransformBy(transformation);

                                                        currentSpace.AppendEntity(initialMskingBlock);
                                                        tr.AddNewlyCreatedDBObject(initialMskingBlock, true);

                                                        Point3d profileViewCenterLocation = pv.Location.Add(Vector3d.XAxis.MultiplyBy(elevBottom + viewshapeLength / 2));
                                                        // A plane through the view center with X as its
                                                        // normal, so mirroring reflects left to right about
                                                        // the view's middle.
                                                        Plane planeOfXMirroring = new Plane(profileViewCenterLocation.TransformBy(obj.DatabaseInfo.BlockTransform), Vector3d.XAxis);

                                                        // PreMultiplyBy applies the displacement first and
                                                        // the mirror second. Example: view from X 0 to 400
                                                        // with a block of width w at 0..w gives a mirrored
                                                        // block at 400-w..400.
                                                        transformation = transformation.PreMultiplyBy(Matrix3d.Mirroring(planeOfXMirroring));

                                                        mirroredMaskingBlock.TransformBy(transformation);

                                                        currentSpace.AppendEntity(mirroredMaskingBlock);
                                                        tr.AddNewlyCreatedDBObject(mirroredMaskingBlock, true);

                                                        // Layers are set after appending; both blocks end on
                                                        // the configured masking layer.
                                                        initialMskingBlock.Layer = this.settings.MaskingBlockLayer;
                                                        mirroredMaskingBlock.Layer = this.settings.MaskingBlockLayer;

                                                        // add to specific QA data
                                                        SheetGenerator.AppendObjectIdToQAData(tr, maskingBlockDefinition.ObjectId, initialMskingBlock);
                                                        SheetGenerator.AppendObjectIdToQAData(tr, maskingBlockDefinition.ObjectId, mirroredMaskingBlock);

                                                        result.SetMessage(MessageType.Information, Resources.AddingMaskingBlocksReferencesMessage, 1);
                                                        // The reported stations shift the view start
                                                        // forward, and the view end back, by the buffer
                                                        // width plus horizOffset.
                                                        result.SetMessage(MessageType.Information, String.Format(Resources.MaskingStationStartDisplayMessage, profileAlignmentMatch.GetStationNumberStringToDisplay(pv.StationStart + printAreaBlockExtensionPastEdgeOfView + horizOffset)), 2);
                                                        result.SetMessage(MessageType.Information, String.Format(Resources.MaskingStationEndDisplayMessage, profileAlignmentMatch.GetStationNumberStringToDisplay(pv.StationEnd - printAreaBlockExtensionPastEdgeOfView - horizOffset)), 2);

                                                        // The two masking blocks are tagged as each other's
                                                        // pair, each also linked to the view and its
                                                        // alignment.
                                                        SheetGenerator.AppendPairedQATag(tr, SheetGeneratorEntityType.ProfileMaskingBlock, initialMskingBlock.ObjectId, pv.AlignmentId, pv.ObjectId, mirroredMaskingBlock.ObjectId);
                                                        SheetGenerator.AppendPairedQATag(tr, SheetGeneratorEntityType.ProfileMaskingBlock, mirroredMaskingBlock.ObjectId, pv.AlignmentId, pv.ObjectId, initialMskingBlock.ObjectId);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Commit happens only after every candidate succeeds, so one failing
                            // view leaves the drawing as it was before the call.
                            tr.Commit();
                            result.ProcessSucceeded = true;
                            result.SetMessage(MessageType.Success, Resources.disclaimerProject, 0);
                        }
                    }
                }
                catch (Exception e)
                {
                    // IntentionalException messages go straight to the user or debug console;
                    // other exceptions go through the general handler.
                    if (e is IntentionalException)
                    {
                        Common.DisplayMessageToUserOrDebugConsole(e.Message, true);
                    }
                    else
                    {
                        Common.HandleException(e, "Updating EndRampSection. Move cursor over items in types: EndRampSection breaks, EndRampSection gaps.", null);
                    }

                    result.ProcessSucceeded = false;
                    // The exception text is appended to the error message so the result explains
                    // the failure.
                    result.SetMessage(MessageType.Error, Resources.ErrorProcessingFileMessage + e.Message, 0);
                }
            }

            return result;
        }

        /// <summary>
        /// Creates a print area block at the given point in the current space and returns its id;
        /// after AddNewlyCreatedDBObject the transaction owns the object, so disposing the wrapper
        /// here does not remove it.
        /// </summary>
        private static ObjectId AddPrintAreaBlockReference(Autodesk.AutoCAD.DatabaseServices.Transaction tr, AutoCADBlockDefinition profilePrintAreaBlockDefinition, BlockTableRecord currentSpace, Point3d blockLocationInAcad)
        {
            ObjectId printAreaBlockIdForQA;
            using (BlockReference printAreaBlock = new BlockReference(blockLocationInAcad, profilePrintAreaBlockDefinition.ObjectId))
            {
                currentSpace.AppendEntity(printAreaBlock);
                tr.AddNewlyCreatedDBObject(printAreaBlock, true);
                printAreaBlockIdForQA = printAreaBlock.ObjectId;
            }

            return printAreaBlockIdForQA;
        }

        /// <summary>
        /// Rebuilds the polyline's vertices from the block's current bounds, so it must be called
        /// after the block has reached its final position.
        /// </summary>
        private static void UpdatePrintAreaBlockReferenceVertices(Point2d blockReferenceSize, BlockReference printareaBlock, Polyline viewshapePath)
        {
            // Captured before appending, so that exactly the old vertices are removed afterwards.
            int originalVertexCount = viewshapePath.NumberOfVertices;
            Point3d bounds = printareaBlock.Bounds.Value.MinPoint;
            double xDensity = 0;
            // Half of the block's bounds height; added to the minimum corner, it starts the
            // smoother at the middle of the block's left edge.
            double yDensity = (printareaBlock.Bounds.Value.MaxPoint.Y - printareaBlock.Bounds.Value.MinPoint.Y) / 2;

            foreach (Point2d point in SheetGenerator.BlockReferenceVertexSmoother(bounds.Add(new Vector3d(xDensity, yDensity, 0)), Vector3d.XAxis, blockReferenceSize))
            {
                // New vertices are appended at the end with zero bulge and width, so the old
                // vertices stay at the front.
                viewshapePath.AddVertexAt(viewshapePath.NumberOfVertices, point, 0, 0, 0);
            }

            // Removing index 0 originalVertexCount times deletes only the old vertices and leaves
            // the new ones in order; for a new polyline the count is 0 and nothing is removed.
            for (int j = 0; j < originalVertexCount; j++)
            {
                viewshapePath.RemoveVertexAt(0);
            }
        }
    }
}
