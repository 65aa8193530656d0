/*
 * Registers the Civil 3D add-in's sheet-generator commands and sets up its shared runtime on load.
 * Each command follows the same path. It runs the reference-file check, gathers the active
 * document, and stops with a message when the drawing lacks the views it needs. Otherwise it hands
 * off to a form, or, for the move and update commands, edits objects inside one transaction. The
 * layout commands first pass through ValidateSave, which may save the drawing. Profile-view
 * selection, network selection and label copying are shared helpers. Initialize builds the
 * CivilAddIn object kept in a static property for the lifetime of the loaded assembly.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.SheetGenerator.Forms;
using TELBEZO.Licensing.Client2;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Exception = System.Exception;
using Label = Autodesk.Civil.DatabaseServices.Label;

namespace TELBEZO.CIM.SheetGenerator
{
	/// <summary>
	/// Implementing IExtensionApplication makes AutoCAD call Initialize when the assembly loads and
	/// Terminate when it unloads. The public methods marked with CommandMethod become typed
	/// commands.
	/// </summary>
	public class Commands : IExtensionApplication
	{
		#region Global Variables + Properties
		/// <summary>
		/// Static backing field, so the add-in built once in Initialize is seen by every instance
		/// of this class; it stays null until Initialize has run.
		/// </summary>
		private static CivilAddIn civilAddIn;
		internal static CivilAddIn AddIn
		{
			get
			{
				return civilAddIn;
			}
			private set
			{
				civilAddIn = value;
			}
		}
		#endregion

		#region VIEWSHAPES

		/// <summary>
		/// Opens the view-shapes form only after two drawing checks pass: GetAllViews with All must
		/// be non-empty and GetViews with Direct must be non-empty. Each failing check shows its
		/// own message and returns.
		/// </summary>
		[CommandMethod("VIEWSHAPES")]
		public void CreateViewShapes()
		{
			try
			{
				// Any exception from the reference-file check is reported and ends the command
				// before the document is touched.
				Common.CheckForReferenceFile();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, Common.GetErrorNum(60), null);
				return;
			}

			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

			if (doc.Database.GetAllViews(ObjectHostStatus.All).Count == 0)
			{
				Common.ShowMessage("There are currently no pipe networks in this drawing. In order to create graph layouts, there must be at least one pipe network in the drawing.");
				return;
			}

			if (doc.Database.GetViews(ObjectHostStatus.Direct).Count == 0)
			{
				Common.ShowMessage("There are currently no profile views that were created using the Graph Wizard.");
				return;
			}

			try
			{
				Common.ShowForm(new ViewShapesForm(doc), false);
			}
			catch (Exception ex)
			{
				// Exceptions whose message contains "cancelled by user." are treated as a user
				// cancel and dropped silently; all others go to the shared handler.
				if (!ex.Message.Contains("cancelled by user."))
				{
					Common.HandleException(ex, Common.GetErrorNum(490), null);
				}
			}
		}

		#endregion

		#region SITEVIEWSHAPES

		/// <summary>
		/// Unlike VIEWSHAPES, only the GetViews Direct check guards this form; GetAllViews is not
		/// consulted.
		/// </summary>
		[CommandMethod("SITEVIEWSHAPES")]
		public void CreateGridViewShapes()
		{
			try
			{
				Common.CheckForReferenceFile();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, Common.GetErrorNum(60), null);
				return;
			}

			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

			if (doc.Database.GetViews(ObjectHostStatus.Direct).Count == 0)
			{
				Common.ShowMessage("There are currently no profile views that were created using the Graph Wizard.");
				return;
			}

			try
			{
				Common.ShowForm(new GridViewShapesForm(doc), false);
			}
			catch (Exception ex)
			{
				if (!ex.Message.Contains("cancelled by user."))
				{
					Common.HandleException(ex, Common.GetErrorNum(534), null);
				}
			}
		}

		#endregion

		#region ADJUSTVIEWS

		/// <summary>
		/// UsePickSet lets objects selected before the command is typed reach
		/// GetAdjustableProfileViews through SelectImplied.
		/// </summary>
		[CommandMethod("ADJUSTVIEWS", CommandFlags.UsePickSet | CommandFlags.Redraw)]
		public void AdjustViews()
		{
			try
			{
				Common.CheckForReferenceFile();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, Common.GetErrorNum(60), null);
				return;
			}

			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

			if (doc.Database.GetAllViews(ObjectHostStatus.All).Count == 0)
			{
				Common.ShowMessage("There are currently no pipe networks in this drawing. In order to create graph layouts, there must be at least one pipe network in the drawing.");
				return;
			}

			// Requires at least one directly hosted profile view, since the list passed to the
			// form is built from that same host status below.
			if (doc.Database.GetProfileViews(ObjectHostStatus.Direct).Count == 0)
			{
				Common.ShowMessage("There are currently no existing graph scene objects - profile/depth labels or existing pipe network parts - in this drawing, which can be updated to fit new window sizes.");
				return;
			}

			// Uses the pre-selected profile views if any, otherwise prompts through SelectViews;
			// the form receives whatever list results, which may be empty if the user picks
			// nothing.
			List<SheetGeneratorBaseDBObject> profileViews = GetAdjustableProfileViews(doc, true, ObjectHostStatus.Direct);
			try
			{
				Common.ShowForm(new AdjustViewsForm(doc, profileViews), false);
			}
			catch (Exception ex)
			{
				if (!ex.Message.Contains("cancelled by user."))
				{
					Common.HandleException(ex, Common.GetErrorNum(792), null);
				}
			}
		}

		#endregion

		#region PROFILEVIEWSHAPES

		/// <summary>
		/// Runs three checks in order (all views, profile views, and views, each with host status
		/// All), then passes the pre-selected or prompted profile views to the form.
		/// </summary>
		[CommandMethod("PROFILEVIEWSHAPES", CommandFlags.UsePickSet | CommandFlags.Redraw)]
		public void ProfileViewshapes()
		{
			try
			{
				Common.CheckForReferenceFile();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, Common.GetErrorNum(60), null);
				return;
			}

			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

			if (doc.Database.GetAllViews(ObjectHostStatus.All).Count == 0)
			{
				Common.ShowMessage("There are currently no pipe networks in this drawing. In order to create graph layouts, there must be at least one pipe network in the drawing.");
				return;
			}

			if (doc.Database.GetProfileViews(ObjectHostStatus.All).Count == 0)
			{
				Common.ShowMessage("There are currently no pipe networks in this drawing. In order to adjust profile views, there must be at least one pipe network in the drawing.");
				return;
			}

			if (doc.Database.GetViews(ObjectHostStatus.All).Count == 0)
			{
				Common.ShowMessage("There are currently no profile views that were created using the Graph Wizard.");
				return;
			}

			List<SheetGeneratorBaseDBObject> profileViews = GetAdjustableProfileViews(doc, true, ObjectHostStatus.All);

			// No try block surrounds this call, so an exception here, including a cancel,
			// propagates out of the command.
			Common.ShowForm(new ProfileViewShapesForm(doc, profileViews), false);
		}

		#endregion

		#region MOVEONPROFILEVIEWS

		/// <summary>
		/// Throws when the license check does not validate, so callers inside a try block abort the
		/// command through their catch. On success the manager that ValidateLicense filled in is
		/// disposed.
		/// </summary>
		private void ValidateMap3DLicense()
		{
			bool licenseValidated = false;
			LicenseManager licenseManager = null;
			Common.ValidateLicense(ref licenseManager, ref licenseValidated, null);
			if (!licenseValidated)
			{
				throw new Exception("This command requires an Autodesk® MAP 3D license.");
			}

			licenseManager.Dispose();
			licenseManager = null;
		}

		/// <summary>
		/// Move everything.
		/// </summary>
		[CommandMethod("MOVEONPROFILEVIEWS", CommandFlags.UsePickSet | CommandFlags.Redraw)]
		public void MoveProfileViewObjects()
		{
			// Both the reference-file check and the license check share one catch, so either
			// failure is reported under the same error number.
			try
			{
				Common.CheckForReferenceFile();
				ValidateMap3DLicense();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, Common.GetErrorNum(60), null);
				return;
			}

			try
			{
				Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

				List<SheetGeneratorBaseDBObject> profileDBObjects = activeDoc.Database.GetProfileViews(ObjectHostStatus.All);

				if (profileDBObjects.Count == 0)
				{
					Common.ShowMessage("There are currently no profile views that were created using the Graph Wizard.");
					return;
				}

				//Ask for objects to move.
				PromptSelectionResult prSelRes = activeDoc.Editor.SelectImplied();

				PromptSelectionOptions prSelNullOpt;
				if (prSelRes == null || prSelRes.Status != PromptStatus.OK || prSelRes.Value.Count == 0)
				{
					prSelNullOpt = new PromptSelectionOptions() { MessageForAdding = "Select graph scene parts to move." };
					prSelRes = activeDoc.Editor.GetSelection(prSelNullOpt);
				}

				// distX is a station offset and distY an elevation offset, both added in
				// profile-view units rather than drawing units. For example, a label at station
				// 100 and elevation 20 with distX 50 and distY -5 targets station 150, elevation
				// 15.
				double distX;
				double distY;

				// The move happens only if the selection is non-empty and both values are entered.
				// Because of short-circuiting, the second value is not asked for when the first
				// prompt fails.
				if (prSelRes.Status == PromptStatus.OK && prSelRes.Value.Count > 0
					&& SheetGenerator.GetDoubleFromUser(activeDoc.Editor, "Pick first profile view location.", true, true, true, 0d, out distX)
					&& SheetGenerator.GetDoubleFromUser(activeDoc.Editor, "Pick second profile view location.", true, true, true, 0d, out distY))
				{
					// Collects every selected object that could not be placed; only its count is
					// reported after the transaction commits.
					List<ObjectId> missedObjects = new List<ObjectId>();

					// All moves, label re-creations and erasures share this one transaction. An
					// exception that escapes the per-object try blocks reaches the outer catch
					// before Commit, so every change made so far is discarded.
					using (Transaction activeTransaction = activeDoc.TransactionManager.StartTransaction())
					{
						// Views whose properties fail AreValid are dropped, so labels or parts
						// belonging to them cannot find a parent below and are counted as missed.
						List<ProfileViewProperties> pvps = profileDBObjects
							.Select(pv => new ProfileViewProperties(activeTransaction, activeDoc.Database.Cannoscale.Scale, pv))
							.Where(pvp => pvp.AreValid())
							.ToList();

						foreach (SelectedObject selObj in prSelRes.Value)
						{
							using (Entity ent = activeTransaction.GetObject(selObj.ObjectId, OpenMode.ForRead) as Entity)
							{
								// Objects with no bounds cannot be located in any view and are
								// recorded as missed.
								if (ent == null || !ent.Bounds.HasValue)
								{
									missedObjects.Add(selObj.ObjectId);
									continue;
								}

								// Profile views themselves are skipped without being counted as
								// missed; only objects placed on them are moved.
								if (ent is ProfileView)
								{
									continue;
								}

								StationElevationLabel stationElevationLabel = ent as StationElevationLabel;
								if (stationElevationLabel != null)
								{
									// A station-elevation label is tied to its view through
									// FeatureId. If that view is not among the valid ones, the
									// label is missed.
									ProfileViewProperties parentPvp = pvps.FirstOrDefault(pvp => pvp.ObjectId.Equals(stationElevationLabel.FeatureId));
									if (parentPvp == null)
									{
										missedObjects.Add(ent.Id); continue;
									}

									double elevLabelNewStation = stationElevationLabel.Station + distX;
									double elevLabelNewElevation = stationElevationLabel.Elevation + distY;
									// The label's current drawing position, computed from its old
									// station and elevation in its own view; it is the start of
									// the displacement below.
									Point3d elevLabelPos = parentPvp.GetPoint3d(stationElevationLabel.Station, stationElevationLabel.Elevation);

									// Finds which valid view contains the shifted station and
									// elevation. A null result means the target lies outside every
									// view, so the label stays and is counted as missed.
									ProfileViewProperties newLocationPVP = SheetGenerator.GetPVPFromPoints(pvps,
										elevLabelNewStation, elevLabelNewElevation);
									if (newLocationPVP == null)
									{
										missedObjects.Add(ent.Id);
										continue;
									}
									else
									{
										try
										{
											// If the target falls in the same view, the label is
											// simply displaced. Otherwise a replacement is created
											// in the target view with the same style and marker,
											// and the original is erased.
											if (newLocationPVP.ObjectId.Equals(stationElevationLabel.FeatureId))
											{
												MoveTitleAndPart(stationElevationLabel, Matrix3d.Displacement(elevLabelPos.GetVectorTo(newLocationPVP.GetPoint3d(elevLabelNewStation, elevLabelNewElevation))));
											}
											else
											{
												using (StationElevationLabel newLabel = activeTransaction.GetObject(StationElevationLabel.Create(
													newLocationPVP.ObjectId, stationElevationLabel.StyleId,
													stationElevationLabel.AnchorMarkerStyleId,
													elevLabelNewStation, elevLabelNewElevation),
													OpenMode.ForWrite) as StationElevationLabel)
												{
													newLabel.LeaderAttachment = stationElevationLabel.LeaderAttachment;
													CopyLabelProperties(stationElevationLabel, elevLabelPos, newLabel, newLocationPVP.GetPoint3d(elevLabelNewStation, elevLabelNewElevation));
												}

												// The source was opened for read, so it must be
												// upgraded to write before Erase. The erase runs
												// only after the new label was created and filled,
												// so a failure before this point leaves the original
												// in place.
												ent.UpgradeOpen();
												ent.Erase();
											}
										}
										catch
										{
											missedObjects.Add(ent.Id);
										}
									}

									continue;
								}

								ProfileViewDepthLabel depthLabel = ent as ProfileViewDepthLabel;
								if (depthLabel != null)
								{
									ProfileViewProperties parentPvp = pvps.FirstOrDefault(pvp => pvp.ObjectId.Equals(depthLabel.FeatureId));

									if (parentPvp == null)
									{
										missedObjects.Add(ent.Id);
										continue;
									}

									// Depth labels carry no station or elevation, so both are
									// derived from the start point through the parent view's
									// conversion before the offsets are added.
									double depthLabelNewStation = parentPvp.GetStation(depthLabel.StartPoint.X) + distX;
									double depthLabelNewElevation = parentPvp.GetElevation(depthLabel.StartPoint.Y) + distY;

									ProfileViewProperties newLocationPVP = SheetGenerator.GetPVPFromPoints(pvps,
										depthLabelNewStation, depthLabelNewElevation);
									if (newLocationPVP == null)
									{
										missedObjects.Add(ent.Id);
										continue;
									}
									else
									{
										try
										{
											Point2d depthLabelNewStartPos = newLocationPVP.GetPoint3d(depthLabelNewStation, depthLabelNewElevation).ToPoint2d();
											// The displacement moves the start point to its new
											// drawing position; applied as a transform, it shifts
											// the end point by the same amount.
											Matrix3d depthLabelMove = Matrix3d.Displacement(depthLabel.StartPoint.GetVectorTo(depthLabelNewStartPos).ToVector3d());

											if (newLocationPVP.ObjectId.Equals(depthLabel.FeatureId))
											{
												MoveTitleAndPart(depthLabel, depthLabelMove);
											}
											else
											{
												// The re-created label keeps the original
												// start-to-end vector, so its length and direction
												// stay the same in the new view.
												using (ProfileViewDepthLabel newLabel = activeTransaction.GetObject(ProfileViewDepthLabel.Create(
													newLocationPVP.ObjectId, depthLabel.StyleId,
													depthLabelNewStartPos,
													depthLabelNewStartPos.Add(depthLabel.StartPoint.GetVectorTo(depthLabel.EndPoint))),
													OpenMode.ForWrite) as ProfileViewDepthLabel)
												{
													CopyLabelProperties(depthLabel, depthLabel.StartPoint.ToPoint3d(), newLabel, depthLabelNewStartPos.ToPoint3d());
												}

												ent.UpgradeOpen();
												ent.Erase();
											}
										}
										catch
										{
											missedObjects.Add(ent.Id);
										}
									}

									continue;
								}

								// Projection labels are never moved by this command; each one
								// selected adds to the missed count.
								if (ent is ProfileProjectionLabel)
								{
									missedObjects.Add(ent.Id);
									continue;
								}

								//This is moved down because it's relatively expensive.
								//We don't want to waste time checking extents if it's not a part.
								Extents3d extentsOfThis = ent.GeometricExtents;

								ObjectHandle foundHandle = null;
								// The first view whose CheckContainsExtents returns a handle wins.
								// Later views are not checked even if they also contain the
								// extents.
								foreach (var pvp in pvps)
								{
									ObjectHandle bounds = pvp.CheckContainsExtents(extentsOfThis);
									if (bounds != null)
									{
										foundHandle = bounds;
										break;
									}
								}

								if (foundHandle == null)
								{
									missedObjects.Add(selObj.ObjectId);
									continue;
								}

								// Only the handle's minimum corner is shifted by the offsets.
								// GetPVPFromPoints then resolves the target view and returns the
								// matrix used to move the entity.
								foundHandle.MinX += distX;
								foundHandle.MinY += distY;

								if (SheetGenerator.GetPVPFromPoints(pvps, foundHandle, out Matrix3d mat3d) != null)
								{
									try
									{
										MoveTitleAndPart(ent, mat3d);
									}
									catch
									{
										missedObjects.Add(ent.Id);
									}
								}
								else
								{
									missedObjects.Add(selObj.ObjectId);
								}
							}
						}
						activeTransaction.Commit();
					}
					if (missedObjects.Count > 0)
					{
						// The {1} placeholder is used twice, so both nouns become plural together.
						// A count of 1 prints "1 object couldn't be moved to the selected profile
						// view.", and a count of 3 prints "3 objects ... profile views."
						activeDoc.Editor.WriteMessage(string.Format("\n{0} object{1} couldn't be moved to the selected profile view{1}.",
							missedObjects.Count, missedObjects.Count > 1 ? "s" : string.Empty));
					}
				}
			}
			catch (Exception ex)
			{
				if (!ex.Message.Contains("cancelled by user."))
				{
					Common.HandleException(ex, Common.GetErrorNum(1330), null);
				}
			}
		}

		#endregion

		#region Utility Functions

		/// <summary>
		/// Callers open entities for read. The object is upgraded only for the transform and
		/// downgraded afterwards, so the caller's later checks still see it open for read.
		/// </summary>
		private static void MoveTitleAndPart(Entity ent, Matrix3d mat3d)
		{
			ent.UpgradeOpen();
			ent.TransformBy(mat3d);
			ent.DowngradeOpen();
		}

		/// <summary>
		/// Copy label properties from one profile view label to another.
		/// </summary>
		private static void CopyLabelProperties(FeatureLabel oldLabel, Point3d oldPosition, FeatureLabel newLabel, Point3d newPosition)
		{
			// The new label gets the old label's layer. Its label location keeps the same offset
			// from the anchor that the old label had: with old anchor (100,50) and old location
			// (110,60), the offset is (10,10), so new anchor (300,80) gives (310,90).
			newLabel.Layer = oldLabel.Layer;

			//copy text components
			((Label)newLabel).LabelLocation = newPosition.Add(oldPosition.GetVectorTo(((Label)oldLabel).LabelLocation));
			// Only components that are overridden on the old label are copied, with their text and
			// justification. The component ids read from the old label are applied to the new one,
			// which was created with the same style.
			foreach (ObjectId taxtCompId in ((Label)oldLabel).GetTextComponentIds())
			{
				if (((Label)oldLabel).IsTextComponentOverriden(taxtCompId))
				{
					((Label)newLabel).SetTextComponentOverride(taxtCompId,
						((Label)oldLabel).GetTextComponentOverride(taxtCompId),
						((Label)oldLabel).GetTextComponentJustificationOverride(taxtCompId));
				}
			}
		}

		#endregion

		#region UPDATEPROFILEVIEWPARTS

		/// <summary>
		/// Update all profile view parts.
		/// </summary>
		[CommandMethod("UPDATEPROFILEVIEWPARTS", CommandFlags.UsePickSet | CommandFlags.Redraw)]
		public void UpdateProfileViewParts()
		{
			// Shares the startup checks with MOVEONPROFILEVIEWS: a failure of either the
			// reference-file check or the license check ends the command.
			try
			{
				Common.CheckForReferenceFile();
				ValidateMap3DLicense();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, Common.GetErrorNum(60), null);
				return;
			}

			try
			{
				Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

				// When no profile view is selected or picked, the count is zero and the command
				// ends without any message.
				List<SheetGeneratorBaseDBObject> profileDBObjects = GetAdjustableProfileViews(activeDoc, true, ObjectHostStatus.Direct);

				if (profileDBObjects.Count > 0)
				{
					// Returns an empty list if the network dialog is not confirmed. In that case
					// the loops below do nothing, but the offset setting is still saved and the
					// transaction committed.
					List<NamedDBObject> networks = GetNetworksFromUser(activeDoc);

					double maxOffset;
					// The prompt defaults to the last saved maximum offset, which is written back
					// to the user settings after processing.
					if (SheetGenerator.GetDoubleFromUser(activeDoc.Editor, "Specify the maximum cardinal distance between a profile view's profile line and a part's alignment.",
						true, false, true, UserSettings.GetUserSettings().PipeNetworkMaxDistanceToAlignment, out maxOffset))
					{
						using (Transaction activeTransaction = activeDoc.TransactionManager.StartTransaction())
						{
							List<ProfileViewProperties> pvps = profileDBObjects
								.Select(pv => new ProfileViewProperties(activeTransaction, activeDoc.Database.Cannoscale.Scale, pv))
								.Where(pvp => pvp.AreValid())
								.ToList();

							foreach (NamedDBObject network in networks)
							{
								//Simple pipe network
								if (network.ObjectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Network))))
								{
									using (Network civilNetwork = activeTransaction.GetObject(network.ObjectId, OpenMode.ForRead) as Network)
									{
										// The collection returned for the pipes is reused, with
										// the structure ids appended to it, so one list holds
										// every part to test.
										ObjectIdCollection networkData = civilNetwork.GetPipeIds();
										foreach (ObjectId structureId in civilNetwork.GetStructureIds())
										{
											networkData.Add(structureId);
										}

										//Process
										foreach (ProfileViewProperties pvp in pvps)
										{
											using (ProfileView profileView = activeTransaction.GetObject(pvp.ObjectId, OpenMode.ForWrite) as ProfileView)
											{
												using (Alignment assocAlignment = activeTransaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment)
												{
													foreach (ObjectId partId in networkData)
													{
														using (Part part = activeTransaction.GetObject(partId, OpenMode.ForWrite) as Part)
														{
															// GetStationRange also reports the part's offset
															// from the view's alignment. The range is shifted by
															// the alignment's starting station before it is
															// compared with the view's station range.
															ClosedRange range = SheetGenerator.GetStationRange(assocAlignment, part, out double offset);

															// A part is shown in a view only when all three
															// tests pass. Otherwise it is removed if currently
															// shown. For example, with a maximum offset of 10, a
															// part 12 away is removed even when its stations and
															// elevations overlap the view.
															if (offset <= maxOffset
																&& range.Shift(assocAlignment.StartingStation).Overlaps(pvp.StationRange)
																&& SheetGenerator.GetElevationRange(part).Overlaps(pvp.ElevationRange))
															{
																// Checking membership first keeps the add and remove
																// calls from running when the part's display state
																// already matches.
																if (!part.GetProfileViewsDisplayingMe().Contains(pvp.ObjectId))
																{
																	part.AddToProfileView(profileView.Id);
																}
															}
															else
															{
																if (part.GetProfileViewsDisplayingMe().Contains(pvp.ObjectId))
																{
																	part.RemoveFromProfileView(profileView.Id);
																}
															}
														}
													}
												}
											}
										}
									}
								}

								//Pressure pipe network
								else if (network.ObjectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PressurePipeNetwork))))
								{
									// Same add and remove rule as for gravity networks, applied to
									// pressure parts.
									using (PressurePipeNetwork ppn = activeTransaction.GetObject(network.ObjectId, OpenMode.ForRead) as PressurePipeNetwork)
									{
										ObjectIdCollection networkData = ppn.GetPipeIds();
										foreach (ObjectId fittingId in ppn.GetFittingIds())
										{
											networkData.Add(fittingId);
										}
										foreach (ObjectId appurtenanceID in ppn.GetAppurtenanceIds())
										{
											networkData.Add(appurtenanceID);
										}

										//Process
										foreach (ProfileViewProperties pvp in pvps)
										{
											using (ProfileView profileView = activeTransaction.GetObject(pvp.ObjectId, OpenMode.ForWrite) as ProfileView)
											{
												using (Alignment assocAlignment = activeTransaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment)
												{
													foreach (ObjectId partId in networkData)
													{
														using (PressurePart pressurePart = activeTransaction.GetObject(partId, OpenMode.ForWrite) as PressurePart)
														{
															ClosedRange range = SheetGenerator.GetStationRange(assocAlignment, pressurePart, out double offset);

															if (offset <= maxOffset
																&& range.Shift(assocAlignment.StartingStation).Overlaps(pvp.StationRange)
																&& SheetGenerator.GetElevationRange(pressurePart).Overlaps(pvp.ElevationRange))
															{
																if (!pressurePart.GetProfileViewsDisplayingMe().Contains(pvp.ObjectId))
																{
																	pressurePart.AddToProfileView(profileView.Id);
																}
															}
															else
															{
																if (pressurePart.GetProfileViewsDisplayingMe().Contains(pvp.ObjectId))
																{
																	pressurePart.RemoveFromProfileView(profileView.Id);
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}

							//Save user offset as default
							UserSettings.GetUserSettings().PipeNetworkMaxDistanceToAlignment = maxOffset;
							// Settings are saved before Commit, so the new default persists even
							// if the commit itself fails.
							UserSettings.GetUserSettings().Save();
							activeTransaction.Commit();
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (!ex.Message.Contains("cancelled by user."))
				{
					Common.HandleException(ex, Common.GetErrorNum(1500), null);
				}
			}
		}

		#endregion

		#region CREATELAYOUTS

		/// <summary>
		/// Session flag: the command runs in the application context rather than inside one
		/// document's command, and the layout form is shown from there.
		/// </summary>
		[CommandMethod("CREATELAYOUTS", CommandFlags.Session)]
		public void CreateLayouts()
		{
			try
			{
				Common.CheckForReferenceFile();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, Common.GetErrorNum(60), null);
				return;
			}

			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

			// Continues only if the drawing counts as secure or the user saved it in ValidateSave.
			if (ValidateSave(doc))
			{
				// Re-reads the active document after a possible save, so the checks below use
				// whichever document is active at that point.
				doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

				if (doc.Database.GetAllViews(ObjectHostStatus.All).Count == 0)
				{
					Common.ShowMessage("There are currently no pipe networks in this drawing. In order to create graph layouts, there must be at least one pipe network in the drawing.");
					return;
				}

				CivilDocument civilDoc = CivilApplication.ActiveDocument;

				// Gathers the ids of alignments, pipe networks, surfaces, pressure networks,
				// corridors and directly hosted networks. These are then checked for whether each
				// is a reference object.
				List<ObjectId> allCivilObjIds = new List<ObjectId>();
				foreach (ObjectId id in civilDoc.GetAlignmentIds())
				{
					allCivilObjIds.Add(id);
				}
				foreach (ObjectId id in civilDoc.GetPipeNetworkIds())
				{
					allCivilObjIds.Add(id);
				}
				foreach (ObjectId id in civilDoc.GetSurfaceIds())
				{
					allCivilObjIds.Add(id);
				}
				foreach (ObjectId id in civilDoc.GetPressurePipeNetworkIds())
				{
					allCivilObjIds.Add(id);
				}
				foreach (ObjectId id in civilDoc.CorridorCollection)
				{
					allCivilObjIds.Add(id);
				}
				foreach (ObjectId id in doc.Database.GetNetworks(ObjectHostStatus.Direct)
					.Select(p => p.ObjectId)) //FLOW networks
				{
					allCivilObjIds.Add(id);
				}

				bool needsWarning = false;
				using (Transaction tr = doc.TransactionManager.StartTransaction())
				{
					foreach (ObjectId objId in allCivilObjIds)
					{
						// Any object opened here that is not a reference object sets the warning
						// flag, and the scan stops at the first one found.
						using (Autodesk.Civil.DatabaseServices.Entity objEnt = tr.GetObject(objId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity)
						{
							if (!objEnt.IsReferenceObject)
							{
								needsWarning = true;
								break;
							}
						}
					}
				}

				// The form opens either when every gathered object is a reference, or when the
				// user answers Yes to both warning dialogs. A No to either dialog ends the
				// command.
				if (!needsWarning
					|| (MessageBox.Show("One or more drawing objects is not referenced. This will cause your Autodesk® Civil 3D session to crash. Do you want to save this drawing under a new name?", Statics.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
						&& MessageBox.Show(
							"IMPORTANT NOTE: BEFORE CONTINUING, YOU MUST *EXIT* C3D FIRST!" + Environment.NewLine + Environment.NewLine +
							"Please press yes to exit, save, attempt to re-open the drawing, and then re-run this command.",
							Statics.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
				{
					try
					{
						Common.ShowForm(new CreateLayoutsForm(doc), true);
					}
					catch (Exception ex)
					{
						Common.HandleException(ex, Common.GetErrorNum(2284), null);
					}
				}
			}
		}

		#endregion

		#region CREATESITELAYOUTS

		/// <summary>
		/// Same flow as CREATELAYOUTS, but it requires at least one site layout plan group instead
		/// of views, and it hands the plan list to the grid form.
		/// </summary>
		[CommandMethod("CREATESITELAYOUTS", CommandFlags.Session)]
		public void CreateSiteLayouts()
		{
			try
			{
				Common.CheckForReferenceFile();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, Common.GetErrorNum(60), null);
				return;
			}

			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

			if (ValidateSave(doc))
			{
				doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

				List<PlanGroup> planList = doc.Database.GetAllSiteLayout();

				// A null or empty plan list both count as having no site layouts.
				if (planList == null || planList.Count == 0)
				{
					Common.ShowMessage("There are no site layout views in this drawing. In order to create site layouts, there must be at least one site layout view in the drawing.");
					return;
				}

				CivilDocument civilDoc = CivilApplication.ActiveDocument;

				List<ObjectId> allCivilObjIds = new List<ObjectId>();
				foreach (ObjectId id in civilDoc.GetAlignmentIds())
				{
					allCivilObjIds.Add(id);
				}
				foreach (ObjectId id in civilDoc.GetPipeNetworkIds())
				{
					allCivilObjIds.Add(id);
				}
				foreach (ObjectId id in civilDoc.GetSurfaceIds())
				{
					allCivilObjIds.Add(id);
				}
				foreach (ObjectId id in civilDoc.GetPressurePipeNetworkIds())
				{
					allCivilObjIds.Add(id);
				}
				foreach (ObjectId id in civilDoc.CorridorCollection)
				{
					allCivilObjIds.Add(id);
				}
				foreach (ObjectId id in doc.Database.GetNetworks(ObjectHostStatus.Direct)
					.Select(p => p.ObjectId)) //FLOW networks
				{
					allCivilObjIds.Add(id);
				}

				bool needsWarning = false;
				using (Transaction tr = doc.TransactionManager.StartTransaction())
				{
					foreach (ObjectId objId in allCivilObjIds)
					{
						using (Autodesk.Civil.DatabaseServices.Entity objEnt = tr.GetObject(objId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity)
						{
							if (!objEnt.IsReferenceObject)
							{
								needsWarning = true;
								break;
							}
						}
					}
				}

				if (!needsWarning
					|| (MessageBox.Show("One or more drawing objects is not referenced. This will cause your Autodesk® Civil 3D session to crash. Do you want to save this drawing under a new name?", Statics.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
						&& MessageBox.Show(
							"IMPORTANT NOTE: BEFORE CONTINUING, YOU MUST *EXIT* C3D FIRST!" + Environment.NewLine + Environment.NewLine +
							"Please press yes to exit, save, attempt to re-open the drawing, and then re-run this command.",
							Statics.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
				{
					try
					{
						Common.ShowForm(new TELBEZO.CIM.SheetGenerator.Forms.CreateLayoutsGridForm(doc, planList), true);
					}
					catch (Exception ex)
					{
						Common.HandleException(ex, Common.GetErrorNum(2418), null);
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Returns true when the drawing already counts as secure, or when the user agrees to save
		/// and the save runs. Secure means SECURELOADMESSAGEENABLED is 1 and SECURELOAD is 0.
		/// </summary>
		private static bool ValidateSave (Document activeDoc)
		{
			//Get SecureLoadMessageEnabled System Variable
			bool secureLoadMessageEnabled = Convert.ToInt16(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("SECURELOADMESSAGEENABLED")) == 1;

			//Get SecureLoad System Variable
			bool drawingIsSecure = secureLoadMessageEnabled && Convert.ToInt16(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("SECURELOAD")) == 0;

			// Starts as the security result. A declined prompt, a cancelled file dialog or an
			// empty path leaves it false.
			bool retVal = drawingIsSecure;

			//If the drawing is not secure, save is required to continue...
			if (!drawingIsSecure && MessageBox.Show("Saving is required to proceed. Save now?", Statics.PRODUCT_NAME,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				string savePath = string.Empty;
				//Save to current file
				if (secureLoadMessageEnabled)
				{
					savePath = activeDoc.Name;
				}
				else //Prompt for new file
				{
					SaveFileDialog dialog = new SaveFileDialog
					{
						Filter = "AutoCAD Drawing (.dwg)|*.dwg",
					};
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						savePath = dialog.FileName;
					}
				}

				if (!string.IsNullOrWhiteSpace(savePath))
				{
					// The document is locked for the SaveAs, which writes the AC1032 format and
					// keeps the database's existing security parameters.
					using (activeDoc.LockDocument())
					{
						activeDoc.Database.SaveAs(savePath, true, DwgVersion.AC1032, activeDoc.Database.SecurityParameters);
						retVal = true;
					}
				}
			}

			return retVal;
		}

		#region UPDATELAYOUTS

		[CommandMethod("UPDATELAYOUTS")]
		public void UpdateLayouts()
		{
			try
			{
				Common.CheckForReferenceFile();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, Common.GetErrorNum(60), null);
				return;
			}

			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

			// Unlike the create commands, the active document is not re-read after a possible
			// save.
			if (ValidateSave(doc))
			{
				if (doc.Database.GetAllViews(ObjectHostStatus.All).Count == 0)
				{
					Common.ShowMessage("There are currently no pipe networks in this drawing. In order to create graph layouts, there must be at least one pipe network in the drawing.");
					return;
				}

				Common.ShowForm(new UpdateLayoutsForm(doc), false);
			}
		}

		#endregion

		#region UPDATESITELAYOUTS

		[CommandMethod("UPDATESITELAYOUTS")]
		public void UpdateSiteLayouts()
		{
			try
			{
				Common.CheckForReferenceFile();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, Common.GetErrorNum(60), null);
				return;
			}

			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

			// Requires a confirmed save or secure state, then at least one site layout plan group,
			// before the update grid form opens.
			if (ValidateSave(doc))
			{
				List<PlanGroup> planList = doc.Database.GetAllSiteLayout();
				if (planList == null || planList.Count == 0)
				{
					Common.ShowMessage("There are no site layout views in this drawing. In order to update site layouts, there must be at least one site layout view in the drawing.");
					return;
				}

				Common.ShowForm(new TELBEZO.CIM.SheetGenerator.Forms.UpdateLayoutsGridForm(doc, planList), false);
			}
		}

		#endregion

		#region Utility Functions

		/// <summary>
		/// Returns a list of profile views.
		/// </summary>
		private static List<SheetGeneratorBaseDBObject> GetAdjustableProfileViews(Document doc,
			bool checkIfPromptIfNecessary, ObjectHostStatus objectHostStatus)
		{
			// Profile views come only from the pickfirst selection here. Other selected objects
			// are filtered out by class without being read.
			PromptSelectionResult selRes = doc.Editor.SelectImplied();

			List<SheetGeneratorBaseDBObject> results = new List<SheetGeneratorBaseDBObject>();

			if (selRes != null && selRes.Status == PromptStatus.OK)
			{
				RXClass pvClass = RXObject.GetClass(typeof(ProfileView));
				using (Transaction transaction = doc.TransactionManager.StartTransaction())
				{
					foreach (SelectedObject selObj in selRes.Value)
					{
						if (!selObj.ObjectId.ObjectClass.IsDerivedFrom(pvClass))
						{
							continue;
						}

						using (ProfileView pv = transaction.GetObject(selObj.ObjectId, OpenMode.ForRead) as ProfileView)
						{
							// Each view is wrapped with the drawing's database info and its id;
							// the opened ProfileView itself is not used.
							results.Add(new SheetGeneratorBaseDBObject(new DatabaseInfo(doc.Database), selObj.ObjectId));
						}
					}

					transaction.Commit();
				}
			}

			// The pickfirst set is always cleared, so later prompts in the same command start with
			// no pre-selection.
			doc.Editor.SetImpliedSelection(new ObjectId[0]);

			// When no view came from the pickfirst set and prompting is allowed, SelectViews asks
			// the user, filtered by the given host status.
			if (checkIfPromptIfNecessary)
			{
				if (results.Count == 0)
				{
					results = SheetGenerator.SelectViews(doc, results, objectHostStatus);
				}
			}

			return results;
		}

		/// <summary>
		/// Select one or more pipe networks present in the drawing.
		/// </summary>
		private static List<NamedDBObject> GetNetworksFromUser(Document doc)
		{
			List<NamedDBObject> namedDBObject = new List<NamedDBObject>();

			SelectNetworksForm selectNetworkForm = new SelectNetworksForm(doc); 

			if (selectNetworkForm.ShowDialog() == DialogResult.OK)
			{
				namedDBObject = selectNetworkForm.ResultsNetworks();
			}

			return namedDBObject;
		}

		#endregion

		#region IExtensionApplication Members

		public Commands()
		{}

		/// <summary>
		/// Builds the add-in runtime in dependency order. The environment comes first, the file
		/// logger depends on it, and the exception handler needs the environment, the Civil version
		/// details and the logger. All of them go into the CivilAddIn stored in AddIn.
		/// </summary>
		public void Initialize()
		{
			bool isSigned = true;
			string addinPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			// The GUID and the version constants identify this add-in to the shared environment.
			AddInEnvironment addInEnvironment = new AddInEnvironment(
				isSigned, false,
				Statics.PRODUCT_MAJOR_VER,
				Statics.PRODUCT_MINOR_VER,
				Assembly.GetExecutingAssembly(), addinPath,
				Guid.Parse("3B7E1956-C27D-4D23-9286-56CA7DA25F07"));

			AddInFileLogger logger = new AddInFileLogger(addInEnvironment);

			CivilEnvironment civilEnvironment = new CivilEnvironment(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version);

			AddInExceptionHandler handler = new AddInExceptionHandler(addInEnvironment, civilEnvironment, logger);

			AddIn = new CivilAddIn(addInEnvironment, civilEnvironment, handler, logger);
		}

		/// <summary>
		/// Called by AutoCAD on unload; the cleanup it delegates to currently performs no work.
		/// </summary>
		public void Terminate()
		{
			CleanupAddInEnvironment();
		}

		private void CleanupAddInEnvironment()
		{}

		#endregion
	}
}
