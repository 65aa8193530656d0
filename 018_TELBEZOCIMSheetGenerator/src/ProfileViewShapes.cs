/*
 * Positions profile print area blocks (PPABs) and their closed viewshape polylines over Civil 3D
 * profile views, and can add a mirrored pair of masking blocks for each view. The constructor
 * keeps the settings only when they validate, and HasRequiredObjects gates both public entry
 * points. ShowMatchlineWarnings runs a read-only pass that gathers alignment and matchline
 * problems into one dialog. LoadProcess then does all the work in a single locked transaction: it
 * reuses or inserts a PPAB, rescales and moves it, rebuilds the polyline from the block's bounds
 * and links the two objects to each other. Any exception discards the whole batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class ProfileViewShapes
    {
		/// <summary>
		/// These three fields stay null when the settings fail validation in the constructor, so
		/// every later step checks HasRequiredObjects before using them.
		/// </summary>
		private readonly ProfileViewShapesSettings settings;
		private readonly GeneralSettings generalSettings;
		private readonly Document document;

		/// <summary>
		/// Only the document and settings fields are tested, because the constructor assigns all
		/// three fields together or none of them.
		/// </summary>
		internal bool HasRequiredObjects()
		{
			return document != null && this.settings != null;
		}

		/// <summary>
		/// When Validate returns false nothing is stored, and the object is left inert rather than
		/// throwing.
		/// </summary>
		internal ProfileViewShapes(Document document, GeneralSettings generalSettings, ProfileViewShapesSettings settings)
		{
			if (settings.Validate(generalSettings, true))
			{
				this.document = document;
				this.settings = settings;
				this.generalSettings = generalSettings;
			}
		}
	
		/// <summary>
		/// Returns true whenever the object is usable and the list is not empty, even when the
		/// dialog is skipped because the positioning mode is not align-with-matchline.
		/// </summary>
		internal bool ShowMatchlineWarnings(List<SheetGeneratorBaseDBObject> matchLineSheetGeneratorBaseDBObjects)
		{
			bool shouldShowOccasionalWarnings = HasRequiredObjects() && matchLineSheetGeneratorBaseDBObjects.Count > 0;

			if ( shouldShowOccasionalWarnings && settings.PositioningAlignWithPlanMatchline )
            {
				// The plan print area blocks and plan viewshapes are gathered here the same way
				// LoadProcess gathers them, so the warnings describe the same matchline candidates
				// that positioning will later use.
				Civil3DAlignment civil3DAlignment = SheetGenerator.FindAlignmentByName(document.Database, settings.MatchAlignmentName);
				List<SheetGeneratorBlockReference> planPrintAreaBlockReferenceCandidates = SheetGenerator.GetSheetGeneratorBlockReferences(document.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, generalSettings.PlanPrintAreaBlockName, "").ToList();
				List<SheetGeneratorPolyline> planViewshapePolylinesForWarning = SheetGenerator.GetViewshapesPolylines(document.Database, SheetGeneratorEntityType.PlanViewshape, ObjectHostStatus.All).Where(vp => vp.IsOnCorrectLayer(generalSettings.PlanViewshapeLayer) &&
					vp.IsMatchLineForAlignment(document.Database, civil3DAlignment, planPrintAreaBlockReferenceCandidates) && vp.GetEntityType() == SheetGeneratorEntityType.PlanViewshape).ToList();
				// An empty candidate list means no profile view can be auto-placed over a plan
				// matchline, so this case triggers a warning on its own.
				bool noPlanViewshapes = planViewshapePolylinesForWarning.Count == 0;

				bool differentAlignment = false;
				bool somePPABsHaveParentViewshapesNotOnMatchAlignment = false;
				using (this.document.LockDocument())
				using (Transaction tr = document.TransactionManager.StartTransaction())
				{
					// Each profile view is opened read-only, and the transaction is committed only
					// to close it, because nothing is modified here.
					foreach (var matchLineSheetGeneratorBaseDBObject in matchLineSheetGeneratorBaseDBObjects)
						using (ProfileView profileView = tr.GetObject(matchLineSheetGeneratorBaseDBObject.ObjectId, OpenMode.ForRead) as ProfileView)
                        {
							// The flags accumulate with OR, so one profile view on another
							// alignment is enough to raise the warning.
							differentAlignment = differentAlignment || !profileView.AlignmentId.Equals(civil3DAlignment.ObjectId);

							// The range match runs only until the first failure, because one
							// profile view whose station range has no matching plan viewshape
							// centre already sets the flag.
							if (!somePPABsHaveParentViewshapesNotOnMatchAlignment)
								somePPABsHaveParentViewshapesNotOnMatchAlignment = !SheetGenerator.FindMatchingPlanViewshapeRange(civil3DAlignment.GetStationRange(profileView), planViewshapePolylinesForWarning, RangeMatching.FoundCenterInTargetRange).HasRequiredObjects();
                        }

					tr.Commit();
				}

				if (noPlanViewshapes || differentAlignment || somePPABsHaveParentViewshapesNotOnMatchAlignment)
                {
					// The message begins with a general note, and then one line is added for each
					// condition that fired, in a fixed order.
					var warning = Strings.MatchlineMightMatchAnyway + Environment.NewLine;
					
					if (differentAlignment)
						warning += Environment.NewLine + Strings.ProfileWasOnDifferentAlignment;

					if (somePPABsHaveParentViewshapesNotOnMatchAlignment)
						warning += Environment.NewLine + Strings.ProfilePPABHadParentViewshapesNotOnMatchAlignment;

					if (noPlanViewshapes)
						warning += Environment.NewLine + Strings.NoPlanViewshapesForConditionINAlignment;

					Common.ShowMessage(warning, Strings.WarningAsTitle, System.Windows.Forms.MessageBoxIcon.Warning);
                }
			}

			return shouldShowOccasionalWarnings;
		}

		/// <summary>
		/// Returns the candidate polyline whose station value from IsSectionInsideRange is
		/// smallest, or null when no polyline counts as a matchline for this alignment and profile
		/// view.
		/// </summary>
		private SheetGeneratorPolyline FindClosestAlignmentPolyline(Civil3DAlignment civil3DAlignment, List<SheetGeneratorPolyline> planViewshapePolylines, ProfileView profileView, List<SheetGeneratorBlockReference> planPrintAreaBlockReferences)
        {
			SheetGeneratorPolyline foundPlanViewshapePolyline = null;

			// Starting at double.MaxValue lets any qualifying polyline win the first comparison;
			// on a tie the strict less-than keeps the earlier polyline.
			double distanceFromProfilePositionToMatchline = double.MaxValue;
			foreach (var planViewshapePolyline in planViewshapePolylines)
            {
				if (planViewshapePolyline.IsMatchLineForAlignmentAndProfileView(this.document.Database, civil3DAlignment, profileView.ObjectId, planPrintAreaBlockReferences))
                {
					// The station is taken at the polyline's start point on the alignment, and
					// IsSectionInsideRange turns it into a distance measured against the profile
					// view's station span.
					double distanceStationToMatchline = civil3DAlignment.FindStation(planViewshapePolyline.GetStartPointAtCurve()).IsSectionInsideRange(profileView.StationStart, profileView.StationEnd);
					if (distanceStationToMatchline < distanceFromProfilePositionToMatchline)
                    {
						distanceFromProfilePositionToMatchline = distanceStationToMatchline;
						foundPlanViewshapePolyline = planViewshapePolyline;
					}
				}
            }

			return foundPlanViewshapePolyline;
		}

		/// <summary>
		/// For each profile view in the list, finds or creates a PPAB and its viewshape polyline,
		/// scales and places the block, rebuilds the polyline from it and adds masking blocks if
		/// enabled. Messages are collected in the returned ProcessResult.
		/// </summary>
		internal ProcessResult LoadProcess(List<SheetGeneratorBaseDBObject> matchLineSheetGeneratorBaseDBObjects)
		{
			// The result starts out unsuccessful, so an object without its required data returns
			// it unchanged and without messages.
			var result = new ProcessResult(false, this.document?.Editor);
			// This flag limits the alignment-mismatch dialog to one showing per call, while every
			// affected view still gets a warning line in the result.
			bool shouldShowOccasionalWarnings = true;

			if (this.HasRequiredObjects())
			{
				try
				{
					using (this.document.LockDocument())
					using (Transaction tr = document.TransactionManager.StartTransaction())
					{
                        // The match alignment is looked up once and compared by ObjectId with each
                        // profile view's own alignment further down.
                        var civil3DAlignmentForRangeMatching = SheetGenerator.FindAlignmentByName(document.Database, settings.MatchAlignmentName);

                        // Only profile viewshapes on the configured profile viewshape layer are
                        // candidates for reuse.
                        var existingViewshapePolylines = SheetGenerator.GetViewshapesPolylines(document.Database, SheetGeneratorEntityType.ProfileViewshape, ObjectHostStatus.Direct).Where(IsOnCorrectLayer).ToList();

						var profilePrintAreaBlocks = SheetGenerator.GetSheetGeneratorBlockReferences(document.Database,
							SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.Direct, this.generalSettings.ProfilePrintAreaBlockName, this.generalSettings.ProfilePrintAreaBlockLayer).ToList();

						// we use this to determine whether a profile view can be auto-positioned along its alignments matchline
						var planPrintAreaBlocks = SheetGenerator.GetSheetGeneratorBlockReferences(document.Database,
							SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, generalSettings.PlanPrintAreaBlockName, "").ToList(); 
						
						// We use the plan viewshapes to determine whether auto-centering is possible
						var planViewshapePolylines = SheetGenerator.GetViewshapesPolylines(document.Database, SheetGeneratorEntityType.PlanViewshape, ObjectHostStatus.All).Where(vp => vp.IsOnCorrectLayer(this.generalSettings.PlanViewshapeLayer) &&
						vp.IsMatchLineForAlignment(document.Database, civil3DAlignmentForRangeMatching, planPrintAreaBlocks)).ToList();

						// The masking blocks found here are the existing ones that may be erased
						// when a new PPAB covers them.
						var profileMaskingBlockReferences = SheetGenerator.GetSheetGeneratorBlockReferences(document.Database, SheetGeneratorEntityType.ProfileMaskingBlock, ObjectHostStatus.Direct,
							this.settings.MaskingBlockName, this.settings.MaskingBlockLayer);

						var autoCADBlockDefinitions = SheetGenerator.FetchAutoCADBlockDefinitions(document.Database, ObjectHostStatus.Direct);
						AutoCADBlockDefinition profilePrintAreaBlockDefinition = SheetGenerator.FindBlockDefinitionWithName(autoCADBlockDefinitions, this.generalSettings.ProfilePrintAreaBlockName);

						// Current space is opened for write because new PPABs, polylines and
						// masking blocks are appended to it.
						var currentSpace = SheetGenerator.OpenCurrentSpace(tr, document.Database, OpenMode.ForWrite);
						// This is the scale that will be applied to the PPAB
						var viewportScale = double.Parse(this.settings.ViewportScale);
						// Set up the dimensions that will be used for an undistorted PPAB
						Point2d undistortedSize = profilePrintAreaBlockDefinition.GetDefinitionSize().MultiplyBy(viewportScale);
						// width of a masking block, used when masking over the buffer area
						double profileMaskingOffset = 0;

						var maskingBlockDefinition =
							SheetGenerator.FindBlockDefinitionWithName(autoCADBlockDefinitions, this.settings.MaskingBlockName);

						// A temporary reference that is never added to the database is used only
						// to measure the masking block's width; if its extents run from X 0 to 12,
						// the offset becomes 12.
						if (this.settings.MaskingOverBufferArea)
						{
							using (var exampleBlockReference = new BlockReference(Point3d.Origin, maskingBlockDefinition.ObjectId))
								profileMaskingOffset = exampleBlockReference.GeometricExtents.MaxPoint.X - exampleBlockReference.GeometricExtents.MinPoint.X;
						}

						// A blank DistanceToAlign turns off auto-centering, and the station chosen
						// by range matching is used instead.
						bool shouldTryAutoCentering = !string.IsNullOrWhiteSpace(this.settings.DistanceToAlign);
						double distanceToCenterAligmentAt = shouldTryAutoCentering ? double.Parse(this.settings.DistanceToAlign) : 0;
						// go through each profile view
						foreach (var matchLineSheetGeneratorBaseDBObject in matchLineSheetGeneratorBaseDBObjects)
						{
							using (var profileView = tr.GetObject(matchLineSheetGeneratorBaseDBObject.ObjectId, OpenMode.ForRead) as ProfileView)
							{
								// These out values convert between profile-view stations and
								// drawing distances, and the undistorted left edge is the
								// reference for every horizontal position below.
								SheetGenerator.GetElevationCorrectionParameters(profileView, document.Database.Cannoscale.Scale, out var undistortedLeft,
									out var undistortedBottom, out var distortedHeight, out var pvHorizontalUndistortToDistortConversion, out var pvHeightDistortedToScaledConversion);

								var currentProfileUndistortedBuildStation = undistortedLeft;

								// The profile view's location is stored in its object coordinate
								// system, so it is moved into world coordinates before blocks are
								// inserted or scaled there.
								var profileLocationPoint = profileView.Location.TransformBy(matchLineSheetGeneratorBaseDBObject.CoordinateSystem.OCS2WCS);

								SheetGeneratorBlockReference matchingProfilePrintAreaBlockReference = null;
								using (var alignment = tr.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment)
								{
									ObjectId viewshapePolyline = ObjectId.Null;
									ObjectId matchingProfilePrintAreaBlockReferenceId = ObjectId.Null;
									// The Civil3DAlignment wrapper is found by the numeric handle
									// of the profile view's own alignment, which may differ from
									// the match alignment.
									Civil3DAlignment civil3DAlignment = SheetGenerator.FindAlignmentByName(document.Database, profileView.AlignmentId.Handle.Value);
									List<Point2d> existingPpabPoints = null;

                                    result.AddMessage(MessageType.Information, $"The outline of the viewshape for {civil3DAlignment.ConvertStationValueToUserFriendlyString(profileView.StationStart)}-{civil3DAlignment.ConvertStationValueToUserFriendlyString(profileView.StationEnd)} has not been created. A PPAB with the correct location will be created.", 0);

									// Existing profile viewshapes are searched against the profile
									// print area blocks, not the plan ones.
									SheetGeneratorPolyline existingViewshapePolyline = FindClosestAlignmentPolyline(civil3DAlignment, existingViewshapePolylines, profileView, profilePrintAreaBlocks);

									// With no reusable viewshape, a new PPAB is inserted at the
									// profile location, and a new closed polyline is built around
									// it before both are linked further down.
									if (existingViewshapePolyline == null)
									{
										result.AddMessage(MessageType.Information, $"No matching PPAB found for this profile view.", 1);
										matchingProfilePrintAreaBlockReferenceId = AddBlockReference(tr, profilePrintAreaBlockDefinition, currentSpace, profileLocationPoint);

										// create viewshape object
										using (var singleViewshapePolyline = new Autodesk.AutoCAD.DatabaseServices.Polyline())
										{
											using (var matchingPpab = tr.GetObject(matchingProfilePrintAreaBlockReferenceId, OpenMode.ForWrite) as BlockReference)
												AlignPPABToPLViewshape(undistortedSize, matchingPpab, singleViewshapePolyline);

											singleViewshapePolyline.Closed = true;
											currentSpace.AppendEntity(singleViewshapePolyline);
											tr.AddNewlyCreatedDBObject(singleViewshapePolyline, true);
											viewshapePolyline = singleViewshapePolyline.ObjectId;
										}
									}
									else
                                    {
										result.AddMessage(MessageType.Information, $"Found matching PPAB {existingViewshapePolyline.GetSheetNumber().Value} - {existingViewshapePolyline.GetSheetNumberTitle().Value}", 1);
										// A reused PPAB must have the configured definition and
										// must be the object linked to the found viewshape;
										// otherwise a fresh PPAB is inserted while the existing
										// polyline is kept.
										var existingProfilePrintAreaBlockReference = profilePrintAreaBlocks.FirstOrDefault(pab => pab.GetBlockDefinitionId().Equals(profilePrintAreaBlockDefinition.ObjectId) && pab.ObjectId.Equals(existingViewshapePolyline.GetLinkedObjectId()));

										if (existingProfilePrintAreaBlockReference == null)
                                        {
											matchingProfilePrintAreaBlockReferenceId = AddBlockReference(tr, profilePrintAreaBlockDefinition, currentSpace, profileLocationPoint);
										}
										else
                                        {
											matchingProfilePrintAreaBlockReferenceId = existingProfilePrintAreaBlockReference.ObjectId;
											// The old PPAB's outline is recorded before the block
											// moves, so masking blocks inside either the old or
											// the new footprint are erased later.
											existingPpabPoints = existingProfilePrintAreaBlockReference.GetBoundingExtentsPoints();
										}

										viewshapePolyline = existingViewshapePolyline.ObjectId;
									}

									using (var matchingBlockReference = tr.GetObject(matchingProfilePrintAreaBlockReferenceId, OpenMode.ForWrite) as BlockReference)
									{
										// make sure the PPAB has the correct layer
										matchingBlockReference.Layer = generalSettings.ProfilePrintAreaBlockLayer;

										//Correct for profile blocks that are added on a different scale
										var currentScale = matchingBlockReference.BlockTransform;
										// PreMultiplyBy gives Scaling times the inverse of
										// BlockTransform, so applying it leaves the block with
										// only a uniform scale of viewportScale about the profile
										// location; any earlier rotation, scale or position is
										// dropped.
										var scaleTransform = currentScale.Inverse().PreMultiplyBy(Matrix3d.Scaling(viewportScale, profileLocationPoint));
										matchingBlockReference.TransformBy(scaleTransform);

										//find correct location of "align with matchline" profile views
										var xOffset = double.Parse(settings.XOffset);
										var yOffset = double.Parse(settings.YOffset);

										Vector3d pvToNewVpVector;

										// Three placements are possible: centred on the profile
										// view, aligned with a plan matchline, or with the bounds'
										// minimum corner on the profile location. Each yields one
										// vector, and the configured offsets are added to it.
										if (this.settings.PositioningCentered)
										{
											// Each centre is the midpoint of the bounds' min and
											// max points, and only the profile view's centre is
											// converted to world coordinates.
											var viewportCentre = (matchingBlockReference.Bounds.Value.MinPoint + matchingBlockReference.Bounds.Value.MaxPoint.GetAsVector()).DivideBy(2);
											var pvCentre = (profileView.Bounds.Value.MinPoint + profileView.Bounds.Value.MaxPoint.GetAsVector()).DivideBy(2);
											pvToNewVpVector = viewportCentre.GetVectorTo(pvCentre.TransformBy(matchLineSheetGeneratorBaseDBObject.CoordinateSystem.OCS2WCS));
										}
										else if (this.settings.PositioningAlignWithPlanMatchline)
										{
											// The default horizontal position is the undistorted
											// left edge plus the masking width, so the print area
											// starts after the left masking block.
											var profileViewLocation = currentProfileUndistortedBuildStation + profileMaskingOffset;

											// Matchline alignment is attempted only when the
											// profile view belongs to the configured match
											// alignment; otherwise the default position above is
											// kept and a warning is recorded.
											if (alignment.ObjectId.Equals(civil3DAlignmentForRangeMatching.ObjectId))
											{
												var foundMatchline = SheetGenerator.FindMatchingPlanViewshapeRange(civil3DAlignment.GetStationRange(profileView), planViewshapePolylines, RangeMatching.FoundCenterInTargetRange, out SheetGeneratorPolyline planViewshapePolyline);
												if (foundMatchline.HasRequiredObjects())
												{
													double stationOfDesiredMatchline = civil3DAlignment.GetProfileViewDistanceAlongAlignment(profileView.StationStart);
													double stationToCenterChosenPPABAt = shouldTryAutoCentering ? stationOfDesiredMatchline + distanceToCenterAligmentAt : foundMatchline.CenteredStationShouldBePlaced;
													// For example, with the start at distance 1000,
													// DistanceToAlign 50, conversion 0.5 and left edge
													// 10, the target is 1050 and the location is 10 + 50
													// × 0.5 = 35.
													profileViewLocation = currentProfileUndistortedBuildStation + (stationToCenterChosenPPABAt - stationOfDesiredMatchline) * pvHorizontalUndistortToDistortConversion;

													var foundPpab = planPrintAreaBlocks.FirstOrDefault(pab => pab.ObjectId.Equals(planViewshapePolyline.GetLinkedObjectId()));
													if (foundPpab != null)
                                                    {
														// A line is built through the plan PPAB's point
														// along its rotated Y axis, and the distance from it
														// to the alignment point at the target station is
														// subtracted from the X offset.
														var OCSvector = foundPpab.GetOCSVector();
														var OCSpoint = OCSvector.TransformBy(foundPpab.CoordinateSystem.OCS2WCS);
														var vector = Vector3d.YAxis;
														vector = vector.TransformBy(foundPpab.GetRotation());

														var timePing = new Line3d(OCSpoint, vector.TransformBy(foundPpab.CoordinateSystem.OCS2WCS));
														var newLocation = SheetGenerator.GetPointAtStation(alignment, stationToCenterChosenPPABAt);
														var distanceFromParentPoint = timePing.GetDistanceTo(newLocation.TransformBy(civil3DAlignmentForRangeMatching.CoordinateSystem.OCS2WCS));
														xOffset -= distanceFromParentPoint;

														result.AddMessage(MessageType.Information, $"Placing over matchline with {planViewshapePolyline.GetSheetNumber().Value} - {planViewshapePolyline.GetSheetNumberTitle().Value} which is {SheetGenerator.ConvertUnitsToMetric(distanceFromParentPoint)} metres away.", 1);
                                                    }
													else
													    result.AddMessage(MessageType.Warning, "No plan viewshape matches this profile view.", 1);
												}
												else
													result.AddMessage(MessageType.Warning, "No plan viewshape matches this profile view.", 1);
											}
											else
											{
												result.AddMessage(MessageType.Warning, "Civil 3D alignment for range-matching is not the same as the one the profile view is part of.", 1);

												if (shouldShowOccasionalWarnings)
												{
													shouldShowOccasionalWarnings = false;
													Common.ShowMessage(Strings.Civil3DAlignmentForRangeMatchingNotEqual);
												}
											}

											Point3d profileViewLocationPoint = profileView.Location;
											var xOffsetVector = Vector3d.XAxis;
											// The new origin lies profileViewLocation units along
											// X from the profile view's location and is converted
											// to world coordinates, and the block's minimum corner
											// is then moved onto it.
											var newOriginForViewshapeInDistorted = profileViewLocationPoint.Add(xOffsetVector.MultiplyBy(profileViewLocation));
											var newOriginForViewshapeInDistortedWCS = newOriginForViewshapeInDistorted.TransformBy(matchLineSheetGeneratorBaseDBObject.CoordinateSystem.OCS2WCS);
											var currentOrigin = matchingBlockReference.Bounds.Value.MinPoint;

											pvToNewVpVector = currentOrigin.GetVectorTo(newOriginForViewshapeInDistortedWCS);
										}
										else
											pvToNewVpVector = matchingBlockReference.Bounds.Value.MinPoint.GetVectorTo(profileLocationPoint);

										// The configured offsets are added to the placement vector
										// so that a single displacement applies both.
										xOffset += pvToNewVpVector.X;
										yOffset += pvToNewVpVector.Y;

										matchingBlockReference.TransformBy(Matrix3d.Displacement(new Vector3d(
											xOffset,
											yOffset, 0)));

										// The wrapper is built after the move, so its extents
										// describe the block's final footprint for the masking
										// checks below.
										matchingProfilePrintAreaBlockReference = new SheetGeneratorBlockReference(new DatabaseInfo(document.Database), matchingBlockReference, autoCADBlockDefinitions);

										using (var polyline = tr.GetObject(viewshapePolyline, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline)
										{
											// The polyline's vertices are replaced with a
											// rectangle taken from the moved block, so the
											// viewshape follows the PPAB whether it was reused or
											// newly created.
											AlignPPABToPLViewshape(undistortedSize, matchingBlockReference, polyline);
											polyline.Closed = true;
											polyline.Layer = generalSettings.ProfileViewshapeLayer;
										}
									}

									// The two calls link the PPAB and the viewshape polyline to
									// each other, and both record the alignment and the profile
									// view, so later runs can find the pair through
									// GetLinkedObjectId.
									SheetGenerator.MarkBlockReferenceCreatedBySheetGenerator(tr, SheetGeneratorEntityType.ProfilePrintAreaBlock, 
										matchingProfilePrintAreaBlockReferenceId,
										profileView.AlignmentId,
										profileView.ObjectId,
										viewshapePolyline);

									SheetGenerator.MarkBlockReferenceCreatedBySheetGenerator(tr, SheetGeneratorEntityType.ProfileViewshape,
										viewshapePolyline,
										profileView.AlignmentId, 
										profileView.ObjectId,
										matchingProfilePrintAreaBlockReferenceId);

									if (matchingProfilePrintAreaBlockReference != null)
									{
										var ppabPoints = matchingProfilePrintAreaBlockReference.GetBoundingExtentsPoints();

										// The station span times the conversion factor; for
										// example stations 0 to 200 at 0.5 give 100, which puts
										// the mirror plane 50 units to the right of the left edge.
										var heightDistorted = (profileView.StationEnd - profileView.StationStart) * pvHorizontalUndistortToDistortConversion;

										if (this.settings.MaskingOverBufferArea)
										{
											foreach (var profileMaskingBlockReference in profileMaskingBlockReferences)
	                                        {
												// A masking block is erased when its extents lie
												// inside the new PPAB outline or inside the outline
												// recorded before the move, so earlier masking
												// blocks for this area are removed before two new
												// ones are added.
												if (PolygonFunctions.PolygonContainsOtherToIntPoints(ppabPoints, AutoCADObjectExtensions.ToIntPoints(profileMaskingBlockReference.GetExtentsPoints())) || (existingPpabPoints != null && PolygonFunctions.PolygonContainsOtherToIntPoints(existingPpabPoints, AutoCADObjectExtensions.ToIntPoints(profileMaskingBlockReference.GetExtentsPoints()))))
	                                            {
													SheetGenerator.EraseBlockReferenceWithId(this.document.Database.CurrentSpaceId, tr, profileMaskingBlockReference);
	                                            }
											}

											// A blank horizontal offset counts as zero instead of
											// being parsed.
											var maskingHorizontalOffset = string.IsNullOrWhiteSpace(settings.MaskingHorizontalOffset) ? 0: double.Parse(this.settings.MaskingHorizontalOffset);

											using (var maskingBlockReferenceAtStart = new BlockReference(profileLocationPoint, maskingBlockDefinition.ObjectId))
											using (var maskingBlockReferenceAtEnd = new BlockReference(profileLocationPoint, maskingBlockDefinition.ObjectId))
											{
												// The start block is moved so that its extents'
												// minimum corner lands on the left edge plus the
												// horizontal offset, measured along the profile
												// view's X axis.
												var proxyExtentsMinPoint = maskingBlockReferenceAtStart.GeometricExtents.MinPoint;
												var leftMaskingBlockConsiderLeftBuffer = profileView.Location.Add(Vector3d.XAxis.MultiplyBy(currentProfileUndistortedBuildStation + maskingHorizontalOffset));
												var moveToSuitStartStationMatrix = Matrix3d.Displacement(proxyExtentsMinPoint.GetVectorTo(leftMaskingBlockConsiderLeftBuffer.TransformBy(matchLineSheetGeneratorBaseDBObject.CoordinateSystem.OCS2WCS)));

												maskingBlockReferenceAtStart.TransformBy(moveToSuitStartStationMatrix); //mover left masking block into position
												
												currentSpace.AppendEntity(maskingBlockReferenceAtStart);
												tr.AddNewlyCreatedDBObject(maskingBlockReferenceAtStart, true);

												var rightMaskingBlockConsiderPlotArea = profileView.Location.Add(Vector3d.XAxis.MultiplyBy(currentProfileUndistortedBuildStation + heightDistorted / 2));
												var mirrorMaskingBlockInlineWithPlot = new Plane(rightMaskingBlockConsiderPlotArea.TransformBy(matchLineSheetGeneratorBaseDBObject.CoordinateSystem.OCS2WCS), Vector3d.XAxis);
												// PreMultiplyBy applies the mirror after the same
												// displacement, so the end block is the start block
												// reflected across the plane at x = m; a start at x
												// = a ends at 2m − a, reversed.
												moveToSuitStartStationMatrix = moveToSuitStartStationMatrix.PreMultiplyBy(Matrix3d.Mirroring(mirrorMaskingBlockInlineWithPlot));

												maskingBlockReferenceAtEnd.TransformBy(moveToSuitStartStationMatrix);
												
												currentSpace.AppendEntity(maskingBlockReferenceAtEnd);
												tr.AddNewlyCreatedDBObject(maskingBlockReferenceAtEnd, true);

												maskingBlockReferenceAtStart.Layer = settings.MaskingBlockLayer;
												maskingBlockReferenceAtEnd.Layer = settings.MaskingBlockLayer;

												// Both blocks are appended and added to the
												// transaction before this processing, so they
												// already have database ids.
												SheetGenerator.DataProcessingLoadForMaskingBlocksInPPAB(tr, maskingBlockDefinition.ObjectId, maskingBlockReferenceAtStart);
												SheetGenerator.DataProcessingLoadForMaskingBlocksInPPAB(tr, maskingBlockDefinition.ObjectId, maskingBlockReferenceAtEnd);

												result.AddMessage(MessageType.Information, "Masking Blocks: The masking blocks have been created and sized to match.", 1);
												result.AddMessage(MessageType.Information, $"The left masking block starts at civil 3d {civil3DAlignment.ConvertStationValueToUserFriendlyString(profileView.StationStart + profileMaskingOffset + maskingHorizontalOffset)}", 2);
												result.AddMessage(MessageType.Information, $"The right masking block ends at {civil3DAlignment.ConvertStationValueToUserFriendlyString(profileView.StationEnd - profileMaskingOffset - maskingHorizontalOffset)}", 2);
																																																											
												// Each masking block is linked to its partner, which
												// keeps the pair tied to this profile view and
												// alignment.
												SheetGenerator.MarkBlockReferenceCreatedBySheetGenerator(tr, SheetGeneratorEntityType.ProfileMaskingBlock, 
													maskingBlockReferenceAtStart.ObjectId, 
													profileView.AlignmentId, 
													profileView.ObjectId, 
													maskingBlockReferenceAtEnd.ObjectId);

												SheetGenerator.MarkBlockReferenceCreatedBySheetGenerator(tr, SheetGeneratorEntityType.ProfileMaskingBlock, 
													maskingBlockReferenceAtEnd.ObjectId, 
													profileView.AlignmentId,
													profileView.ObjectId, 
													maskingBlockReferenceAtStart.ObjectId);
											}
										}
									}
								}
							}
						}

						// The commit happens only after every profile view succeeds; an exception
						// in any view skips it, and disposing the transaction without a commit
						// discards all changes.
						tr.Commit();
						result.WasSuccessful = true;
						result.AddMessage(MessageType.Success, "Created and resized viewshapes.", 0);
					}
				}
				catch (Exception exception)
				{
					// Exceptions of type IntentionalException get an informational notice, and any
					// other exception gets the unexpected-error dialog; in both cases the result
					// is marked failed and the message is recorded.
					if ((exception is IntentionalException))
					{
						Common.TellUserSomethingInformationalMayNotBeCompletelyRight(exception.Message, true);
					}
					else
					{
						Common.ShowUnexpectedErrorMessage(exception, "Profile's View Shape had an unexpected issue and will not resize.", null);
					}

					result.WasSuccessful = false;
					result.AddMessage(MessageType.Error, "Error encountered: " + exception.Message, 0);
				}
			}

			return result;
		}

		/// <summary>
		/// Appends a new reference to the given space, registers it with the transaction and
		/// returns its id, which callers reopen for write through the transaction.
		/// </summary>
		private static ObjectId AddBlockReference(Transaction tr, AutoCADBlockDefinition blockDefinition, BlockTableRecord space, Point3d position)
		{
			using (var matchingProfilePrintAreaBlockReference = new BlockReference(position, blockDefinition.ObjectId))
			{
				space.AppendEntity(matchingProfilePrintAreaBlockReference);
				tr.AddNewlyCreatedDBObject(matchingProfilePrintAreaBlockReference, true);
				return matchingProfilePrintAreaBlockReference.ObjectId;
			}
		}

		/// <summary>
		/// Rebuilds the polyline as a rectangle of the given size that starts at the block bounds'
		/// left edge and is centred vertically in them. The new vertices are appended first and the
		/// old ones removed afterwards.
		/// </summary>
		private static void AlignPPABToPLViewshape(Point2d size, BlockReference blockReference, Autodesk.AutoCAD.DatabaseServices.Polyline polyline)
		{
			// The old vertex count is saved first so that exactly that many leading vertices are
			// removed; for example, four old points plus four appended gives eight, and four
			// removals at index 0 leave only the new ones.
			var numberOfVertices = polyline.NumberOfVertices;
			var ppabBounds = blockReference.Bounds.Value;
			var boundOnPPABX = ppabBounds.MinPoint;
			var moveToUnitBoundingBoxStartStation = 0d;
			var ppabY = ppabBounds.MaxPoint.Y;
			foreach (var point2d in SheetGenerator.RectangularBoundingPoints(boundOnPPABX.Add(new Vector3d(moveToUnitBoundingBoxStartStation, (ppabY - ppabBounds.MinPoint.Y) / 2, 0)), Vector3d.XAxis, size))
				polyline.AddVertexAt(polyline.NumberOfVertices, point2d, 0, 0, 0);

			for (int pointIndexToDelete = 0; pointIndexToDelete < numberOfVertices; pointIndexToDelete++)
				//Assumes that additional points were all added to the end of the polyline
				polyline.RemoveVertexAt(0);
		}

		private bool IsOnCorrectLayer(SheetGeneratorPolyline vp)
        {
			return vp.IsOnCorrectLayer(generalSettings.ProfileViewshapeLayer);
		}
	}
}
