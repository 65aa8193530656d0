/*
 * Adjusts Civil 3D profile views in two steps. AreIdsValidToFlipVertically checks beforehand that
 * the selected views share one alignment and, unless automatic matching is on, that a chosen first
 * plan viewshape matches that alignment. FlipVertically then rewrites each view's station range
 * and elevation range inside one transaction under a document lock. In station matching, the
 * views, sorted by start station, take the ranges of consecutive matching plan viewshapes, and
 * optional buffers widen the result. For elevation, the view is centred on ranges gathered by
 * GetElevationRanges, set to fixed bounds, or shifted, and SetNewElevationRange applies optional
 * rounding.
 */
#region USAGES
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
#endregion USAGES

namespace TELBEZO.CIM.SheetGenerator
{
	internal class ViewAdjustment
	{
		#region GLOBAL
		/// <summary>
		/// The three fields are assigned together only when the constructor accepts the settings.
		/// Otherwise all stay null and every public method skips its work.
		/// </summary>
		private readonly ViewAdjustmentSettings configViewAdjustment;
		private readonly GeneralSettings configGeneral;
		private readonly Document docCurrent;

		/// <summary>
		/// True only when the constructor accepted the settings. configGeneral needs no separate
		/// check because it is assigned together with the other two fields.
		/// </summary>
		internal bool IsValid
		{
			get { return docCurrent != null && configViewAdjustment != null; }
		}

		public ViewAdjustment(Document doc, GeneralSettings general, ViewAdjustmentSettings config)
		{
			// On false nothing is stored, so the object exists but IsValid stays false.
			if (config.IsValid(general))
			{
				docCurrent = doc;
				configViewAdjustment = config;
				configGeneral = general;
			}
		} 
		#endregion GLOBAL


		/// <summary>
		/// Returns true when the views can be adjusted. With MatchPlanViewStations off, or when the
		/// instance is not valid, nothing is checked: true is returned and the out alignment stays
		/// null. Otherwise the out parameter holds the alignment wrapper of the first view in
		/// viewIDs order, even when a later check fails.
		/// </summary>
		internal bool AreIdsValidToFlipVertically(List<ObjectId> viewIDs, SheetGeneratorBaseDBObject firstViewForMatching, out Civil3DAlignment alignmentOfFirstProfileView)
		{
			bool valid = true;
			alignmentOfFirstProfileView = null;
			if (IsValid)
			{
				try
				{
					#region CONFIGURATION #1 : MATCH
					if (configViewAdjustment.MatchPlanViewStations)
					{
						#region FIND FIRST VIEWSHAPE
						// With no first view given, the search uses the handle of ObjectId.Null.
						long selectedViewshapeHandle = firstViewForMatching != null ? firstViewForMatching.DBObjectId.Handle.Value : ObjectId.Null.Handle.Value;
						SheetGeneratorPolyline firstPlanViewshape = SheetGenerator.GetAllSheetGeneratorPolylineInstancesByType(docCurrent.Database, SheetGeneratorEntityType.PlanViewshape).FirstOrDefault(p => p.DBObjectId.Handle.Value == selectedViewshapeHandle);
						// A missing first viewshape is fatal only when automatic matching is off.
						// With auto matching, FlipVertically picks the first viewshape itself.
						if (!configViewAdjustment.AutoMatchFirstViewshape && firstPlanViewshape == null)
						{
							Common.ShowError(Strings.ERROR00135, true);
							valid = false;
							return valid;
						}
						#endregion FIND FIRST VIEWSHAPE

						#region FIND CIVIL3DALIGNMENT
						// Print area block candidates are loaded once, outside the loop, and
						// handed to each viewshape match.
						List<SheetGeneratorBlockReference> planPrintAreaBlockReferenceCandidates = SheetGenerator.GetAllSheetGeneratorBlockReferenceInstancesByType(docCurrent.Database, SheetGeneratorEntityType.PlanPrintAreaBlock).ToList();
						using (Transaction tr = docCurrent.TransactionManager.StartTransaction())
						{
							foreach (ObjectId pfvObjId in viewIDs)
							{
								using (ProfileView pfv = tr.GetObject(pfvObjId, OpenMode.ForRead) as ProfileView)
								{
									// The first view fixes the alignment. Every later view must
									// reference the same alignment, or the check fails with
									// ERROR00137.
									if (alignmentOfFirstProfileView == null)
									{
										alignmentOfFirstProfileView = SheetGenerator.GetAllSheetGeneratorCivil3DAlignmentInstances(docCurrent.Database, pfv.AlignmentId.Handle.Value);
									}
									else if (!alignmentOfFirstProfileView.DBObjectId.Equals(pfv.AlignmentId))
									{
										Common.ShowError(Strings.ERROR00137, true);
										valid = false;
										break;
									}

									// firstPlanViewshape is non-null here, because the same
									// AutoMatchFirstViewshape condition returned early when it was
									// null.
									if (!configViewAdjustment.AutoMatchFirstViewshape && !firstPlanViewshape.ViewshapeMatchesProfileViewDBObject(docCurrent.Database, alignmentOfFirstProfileView, planPrintAreaBlockReferenceCandidates))
									{
										Common.ShowError(Strings.ERROR00139, true);
										valid = false;
										break;
									}
								}
							}
							// Committed even after a break, since the transaction only read
							// objects.
							tr.Commit();
						}
						#endregion FIND CIVIL3DALIGNMENT
					}
					#endregion CONFIGURATION #1 : MATCH
				}
				catch (System.Exception e)
				{
					// Any exception counts as a failed check and is logged rather than rethrown.
					Common.LogException(e, Strings.ERROR00145);
					valid = false;
					return valid;
				}
			}
			return valid;
		}
		/// <summary>
		/// Applies station and elevation changes to every view in viewIDs and records each step in
		/// the returned ProcessResult, which starts as failed. All edits share one transaction. If
		/// an exception leaves the using block before Commit, AutoCAD aborts the transaction, so no
		/// view keeps partial changes.
		/// </summary>
		internal ProcessResult FlipVertically(List<ObjectId> viewIDs, Civil3DAlignment overallCivil3DAlignment, SheetGeneratorBaseDBObject selectedFirstViewshape)
		{
			ProcessResult result = new ProcessResult(false, docCurrent?.Editor);
			if (IsValid)
			{
				try
				{
					using (DocumentLock docLock = docCurrent.LockDocument())
					{
						using (Transaction tr = docCurrent.TransactionManager.StartTransaction())
						{
							// Only viewshapes on the configured plan viewshape layer take part in
							// matching.
							List<SheetGeneratorPolyline> planViewshapesToMatch = SheetGenerator.GetAllSheetGeneratorPolylineInstancesByType(docCurrent.Database, SheetGeneratorEntityType.PlanViewshape).Where(vp => vp.IsOnLayer(configGeneral.PlanViewshapeLayer)).ToList();

							#region CONFIGURATION FOR BUFFER
							double stationOffsetDouble;
							// The offset shifts the first view's range before the nearest
							// viewshape is searched; it is used only when no first viewshape was
							// selected.
							SheetGenerator.GetDouble1OrDefaultIfNeeded(configViewAdjustment.StationOffsetForMatching, out stationOffsetDouble);
							#endregion CONFIGURATION FOR BUFFER

							List<ClosedRange> issues = new List<ClosedRange>();
							// Maps each profile view to the station range it should take. Null
							// marks a view for which no viewshape was left.
							Dictionary<ObjectId, ClosedRange> stationRanges = new Dictionary<ObjectId, ClosedRange>();

							bool promptForFail;
							if (configViewAdjustment.MatchPlanViewStations)
							{
								#region STATION MATCHING
								List<SheetGeneratorBlockReference> planPrintAreaBlockReferenceCandidates = SheetGenerator.GetAllSheetGeneratorBlockReferenceInstancesByType(docCurrent.Database, SheetGeneratorEntityType.PlanPrintAreaBlock).ToList();

								// Keeps the viewshapes that match the overall alignment, ordered
								// by the start of their embedded range, so consecutive indices are
								// consecutive sheets along the alignment.
								List<SheetGeneratorPolyline> planViewshapesToMatchOrdered =
									planViewshapesToMatch
									.Where(vs => vs.ViewshapeMatchesProfileViewDBObject(docCurrent.Database, overallCivil3DAlignment, planPrintAreaBlockReferenceCandidates))
									.OrderBy(vs => vs.GetEmbeddedClosedRange().Min)
									.ToList();
								foreach (ObjectId pfvObjId in viewIDs)
								{
									using (ProfileView pfv = tr.GetObject(pfvObjId, OpenMode.ForRead) as ProfileView)
									{
										// The view's current stations are clamped with
										// ClosestValidClosedRange before sorting. Add throws on a
										// duplicate id, and the outer catch reports it.
										stationRanges.Add(pfv.Id, overallCivil3DAlignment.ClosestValidClosedRange(new ClosedRange(pfv.StationStart, pfv.StationEnd)));
									}
								}
								// Sorting by start station lets the loop below hand out viewshapes
								// in order along the alignment.
								stationRanges = stationRanges.OrderBy(kvp => kvp.Value.Min).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
								#region MORE CONFIGURATION FOR BUFFER
								int ps = 0;

								if (selectedFirstViewshape != null)
								{
									// If IndexOf finds nothing it returns -1, and every view then
									// falls into issues below.
									ps = planViewshapesToMatchOrdered.IndexOf(planViewshapesToMatchOrdered.FirstOrDefault(vs => vs.DBObjectId == selectedFirstViewshape.DBObjectId));
								}
								else
								{
									// First() throws on an empty viewIDs list; the outer catch
									// turns that into an error result.
									ClosedRange firstRange = stationRanges.First().Value;
									ClosedRange virtualFirstRange = new ClosedRange(firstRange.Min + stationOffsetDouble, firstRange.Max + stationOffsetDouble);
									SheetGeneratorPolyline firstPlanViewshape;
									SheetGenerator.GetNearestValidRange(virtualFirstRange, planViewshapesToMatchOrdered, RangeMatching.None, out firstPlanViewshape);
									ps = planViewshapesToMatchOrdered.IndexOf(firstPlanViewshape);
								}
								#endregion MORE CONFIGURATION FOR BUFFER
								// Keys are copied with ToList because the loop writes back into
								// the dictionary. Example: with ps = 2 and five ordered
								// viewshapes, three sorted views get viewshapes 2, 3 and 4. With
								// only four viewshapes, the third view gets none, and its clamped
								// range is listed as an issue.
								foreach (ObjectId pfvObjId in stationRanges.Keys.ToList())
								{
									if (ps >= 0 && ps < planViewshapesToMatchOrdered.Count)
									{
										stationRanges[pfvObjId] = planViewshapesToMatchOrdered[ps++].GetStationRange();
									}
									else
									{
										issues.Add(stationRanges[pfvObjId]);
										stationRanges[pfvObjId] = null;
									}
								}
								#endregion STATION MATCHING
							}

							// The assignment inside the condition also sets promptForFail to false
							// when there are no issues.
							if (promptForFail = issues.Count > 0)
							{
								string message = Strings.PROMPT00055;
								foreach (ClosedRange issue in issues)
								{
									message += Environment.NewLine + overallCivil3DAlignment.GetFormattedChainageRange(issue);
								}
								// Answering No stops the whole run. Yes continues, and unmatched
								// views then only get their location reset.
								promptForFail = MessageBox.Show(message, Strings.CAPTION005, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
							}
							if (promptForFail)
							{
								// Nothing was edited before this point, so the commit below
								// changes nothing.
								result.AddMessage(MessageType.Information, Strings.CAPTIONRESULT00185, 0);
								result.Success = false;
							}
							else
							{
								// Views are processed in the caller's order, not the sorted order;
								// the dictionary lookup keeps each view tied to its own range.
								foreach (ObjectId pfvObjId in viewIDs)
								{
									using (ProfileView pfv = tr.GetObject(pfvObjId, OpenMode.ForWrite) as ProfileView)
									{
										// Captures the view's location, table bounds and
										// VptsMainPlusFirstLayoutPVPRS before any edit, so later
										// steps use the values from before the edits.
										ProfileViewProperties pfvOriginalProperties = new ProfileViewProperties(pfv, docCurrent.Database.Cannoscale.Scale, Matrix3d.Identity);

										Civil3DAlignment pfvAlign = SheetGenerator.GetAllSheetGeneratorCivil3DAlignmentInstances(docCurrent.Database, pfv.AlignmentId.Handle.Value);
										using (Alignment align = tr.GetObject(pfv.AlignmentId, OpenMode.ForRead) as Alignment)
										{
											result.AddMessage(MessageType.Information, string.Format(Strings.CAPTIONRESULT00186, pfvAlign.GetFormattedChainageSingle(pfv.StationStart), pfvAlign.GetFormattedChainageSingle(pfv.StationEnd)), 0);
											#region STATION MATCHING
											bool adjustStationsVert = true;
											if (configViewAdjustment.MatchPlanViewStations)
											{
												ClosedRange newVertStationRange = stationRanges[pfvObjId];
												if (newVertStationRange != null && newVertStationRange.IsValid())
												{
													result.AddMessage(MessageType.Information, string.Format(Strings.CAPTIONRESULT00187, pfvAlign.GetFormattedChainage(newVertStationRange.Min, true, null), pfvAlign.GetFormattedChainage(newVertStationRange.Max, true, null)), 1);
													// Warns when the view's current midpoint station
													// lies outside the new non-vertical range. Example:
													// a view at 0..200 has midpoint 100, so a new range
													// of 500..700 triggers the warning.
													if (!pfvAlign.GetNonVerticalSubrange(newVertStationRange).IsInside((pfv.StationStart + pfv.StationEnd) / 2))
													{
														result.AddMessage(MessageType.Warning, Strings.CAPTIONRESULT00188, 1);
													}
													// The new range comes from the matched viewshape,
													// trimmed by GetNonVerticalSubrange on the overall
													// alignment.
													SetNewStationRange(pfv, overallCivil3DAlignment.GetNonVerticalSubrange(newVertStationRange));
													result.AddMessage(MessageType.Information, string.Format(Strings.CAPTIONRESULT00189, pfvAlign.GetFormattedChainageSingle(pfv.StationStart), pfvAlign.GetFormattedChainageSingle(pfv.StationEnd)), 1);

												}
												else
												{
													result.AddMessage(MessageType.Warning, Strings.CAPTIONRESULT00190, 1);
													// Clearing the flag skips the buffer and elevation
													// steps, so an unmatched view keeps its current
													// stations and elevations.
													adjustStationsVert = false;
												}
											}

											if (adjustStationsVert && configViewAdjustment.AddStationBuffer)
											{
												double bufferAtStart;
												// Buffers are read with the alignment's
												// Is100EqualsMeter flag. Example: a view at 100..300
												// with buffers 10 and 20 becomes 90..320.
												SheetGenerator.GetDouble1OrDefaultIfNeeded(configViewAdjustment.BufferAtStart, pfvAlign.Is100EqualsMeter, out bufferAtStart);
												double bufferAtEnd;
												SheetGenerator.GetDouble1OrDefaultIfNeeded(configViewAdjustment.BufferAtEnd, pfvAlign.Is100EqualsMeter, out bufferAtEnd);
												SetNewStationRange(pfv, new ClosedRange(pfv.StationStart - bufferAtStart, pfv.StationEnd + bufferAtEnd));
												result.AddMessage(MessageType.Information, string.Format(Strings.CAPTIONRESULT00191, pfvAlign.GetFormattedChainageSingle(pfv.StationStart), pfvAlign.GetFormattedChainageSingle(pfv.StationEnd)), 1);
											}
											#endregion STATION MATCHING

											// Restores the location captured before the station
											// edits.
											pfv.Location = pfvOriginalProperties.ProfileViewLocation;

											#region ELEVATIONS
											if (adjustStationsVert && configViewAdjustment.AdjustViewProfileHeights)
											{
												if (configViewAdjustment.AdjustmentCentered)
												{
													#region GET ELEVATION RANGES
													List<ClosedRange> elevationRanges = GetElevationRanges(tr, pfv, pfvAlign, align);
													// The default height is the view's current table
													// height. A configured height replaces it only when
													// auto height is off and a value is set.
													// double.Parse throws on a malformed value, and the
													// outer catch then aborts the run.
													double height = pfvOriginalProperties.TableBoundsWithStyle.GetHeight();
													if (!configViewAdjustment.AdjustmentCenteredAutoHeight && !string.IsNullOrWhiteSpace(configViewAdjustment.AdjustmentCenteredProfileViewHeight))
													{
														height = double.Parse(configViewAdjustment.AdjustmentCenteredProfileViewHeight);
													}
													// The default centre is the centroid of the current
													// table bounds. It is used as is when no valid
													// elevation range was gathered.
													double middle = pfvOriginalProperties.TableBoundsWithStyle.GetCentroid();
													#endregion GET ELEVATIONS

													elevationRanges = elevationRanges.Where(r=>r.IsValid()).ToList();
													#region MIDDLE/TOP/BOTTOM
													if (elevationRanges.Count > 0)
													{
														double lowest = double.MaxValue;
														double highest = double.MinValue;
														foreach (ClosedRange range in elevationRanges)
														{
															if (highest < range.Max)
															{
																highest = range.Max;
															}
															if (lowest > range.Min)
															{
																lowest = range.Min;
															}
														}

														// Example: lowest 100 and highest 130 with auto
														// height give a height of 30; centred on the median,
														// this yields 100..130.
														if (configViewAdjustment.AdjustmentCenteredAutoHeight)
														{
															height = highest - lowest;
														}

														// Anchoring on the lowest or highest value doubles
														// the auto height, so the data fits on one side of
														// the centre. Lowest 100 and highest 130 give a
														// height of 60: 70..130 around 100 in lowest mode,
														// or 100..160 around 130 in highest mode.
														if (configViewAdjustment.AdjustmentCenteredLowest)
														{
															middle = lowest;
															if (configViewAdjustment.AdjustmentCenteredAutoHeight)
															{
																height *= 2;
															}
														}
														else if (configViewAdjustment.AdjustmentCenteredMedian)
														{
															middle = (lowest + highest) / 2;
														}
														else if (configViewAdjustment.AdjustmentCenteredHighest)
														{
															middle = highest;
															if (configViewAdjustment.AdjustmentCenteredAutoHeight)
															{
																height *= 2;
															}
														}
													}
													#endregion MIDDLE/TOP/BOTTOM

													#region ADD-IN OR DECREASE HEIGHT OR RAISE-LOWER VPV
													// The configured offset moves the centre after it is
													// chosen; a positive value raises the elevation
													// window.
													if (!string.IsNullOrWhiteSpace(configViewAdjustment.AdjustmentCenteredUpOrDown))
													{
														middle += double.Parse(configViewAdjustment.AdjustmentCenteredUpOrDown);
													}
													#endregion ADD-IN OR DECREASE HEIGHT OR RAISE-LOWER VPV

													#region APPLY
													// Outward rounding applies only when the height came
													// from the data. Otherwise the rounding keeps the
													// height.
													bool autoHeight = configViewAdjustment.AdjustmentCenteredAutoHeight && elevationRanges.Count > 0;
													RangeRoundingMethod roundingOptions = configViewAdjustment.AdjustmentRound ? autoHeight? RangeRoundingMethod.RoundOutward : RangeRoundingMethod.RoundAndFixHeight : RangeRoundingMethod.None;
													SetNewElevationRange(tr, pfv, middle - height / 2, middle + height / 2, pfvOriginalProperties.VptsMainPlusFirstLayoutPVPRS, roundingOptions); 
													#endregion APPLY
												}
												else if (configViewAdjustment.AdjustmentFixedHeight)
												{
													// Lower and upper elevations are parsed from the
													// settings text.
													double min = double.Parse(configViewAdjustment.AdjustmentFixedHeightLowerElevation);
													double max = double.Parse(configViewAdjustment.AdjustmentFixedHeightUpperElevation);

													SetNewElevationRange(tr, pfv, min, max, pfvOriginalProperties.VptsMainPlusFirstLayoutPVPRS, configViewAdjustment.AdjustmentRound ? RangeRoundingMethod.Round : RangeRoundingMethod.None);
												}
												else if (configViewAdjustment.AdjustmentMoveUpOrDown)
												{
													double moveHeight = double.Parse(configViewAdjustment.AdjustmentMoveUpOrDownAmount);

													// Shifts the current table bounds by the parsed
													// amount, so the height stays the same.
													SetNewElevationRange(tr, pfv, pfvOriginalProperties.TableBoundsWithStyle.Min + moveHeight, pfvOriginalProperties.TableBoundsWithStyle.Max + moveHeight, pfvOriginalProperties.VptsMainPlusFirstLayoutPVPRS, configViewAdjustment.AdjustmentRound ? RangeRoundingMethod.Round : RangeRoundingMethod.None);
												}
												result.AddMessage(MessageType.Information, string.Format(Strings.CAPTIONRESULT00192, pfv.ElevationMin, pfv.ElevationMax), 1);
											}
											#endregion ELEVATIONS
										}
									}
								}
								// issues counts views that got no viewshape. Some matched views
								// still mean success. If every view is unmatched, Success stays
								// false even though the transaction commits.
								if (issues.Count == 0)
								{
									result.AddMessage(MessageType.Success, Strings.CAPTIONRESULT00193, 0);
									result.Success = true;
								}
								else if (issues.Count < viewIDs.Count)
								{
									result.AddMessage(MessageType.Success, string.Format(Strings.CAPTIONRESULT00194, issues.Count), 0);
									result.Success = true;
								}
								else
								{
									result.AddMessage(MessageType.Information, Strings.CAPTIONRESULT00195, 0);
									Common.ShowError(Strings.CAPTIONRESULT00196, true);
								}
							}
							tr.Commit();
						}
					}
				}
				catch (System.Exception e)
				{
					// IntentionalException messages are shown to the user directly; other
					// exceptions are logged.
					if (e is IntentionalException)
					{
						Common.ShowError(e.Message, true);
					}
					else
					{
						Common.LogException(e, Strings.ERROR00152);
					}
					result.AddMessage(MessageType.Error, Strings.CAPTIONRESULT00197 + e.Message, 0);
					result.Success = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Collects elevation ranges from the sources enabled in the settings, for the stations the
		/// view currently shows. Ranges are not filtered here. Duplicates are harmless, since the
		/// caller keeps only the overall lowest and highest values.
		/// </summary>
		private List<ClosedRange> GetElevationRanges(Transaction tr, ProfileView pfv, Civil3DAlignment pfvCivil3DAlignment, Autodesk.Civil.DatabaseServices.Alignment align)
		{
			List<ClosedRange> elevationRanges = new List<ClosedRange>();
			// This clamped station range decides which pipe and pressure parts overlap the view.
			ClosedRange stationRange = pfvCivil3DAlignment.ClosestValidClosedRange(new ClosedRange(pfv.StationStart, pfv.StationEnd));
			if (configViewAdjustment.AdjustmentCenteredSurfaceProfiles)
			{
				#region SURFACE PROFILES
				foreach (ObjectId profId in align.GetProfileIds())
				{
					using (Profile prof = tr.GetObject(profId, OpenMode.ForRead) as Profile)
					{
						// ProfileType.EG selects surface profiles. The layout branch below takes
						// every other type, so with both options on, every profile of the
						// alignment is sampled.
						if (prof.ProfileType == ProfileType.EG)
						{
							elevationRanges.Add(GetELevationRangeOfProfileInstance(pfv, prof));
						}
					}
				}
				#endregion SURFACE PROFILES
			}

			if (configViewAdjustment.AdjustmentCenteredLayoutProfiles)
			{
				#region LAYOUT PROFILES
				foreach (ObjectId profId in align.GetProfileIds())
				{
					using (Profile prof = tr.GetObject(profId, OpenMode.ForRead) as Profile)
					{
						if (prof.ProfileType != ProfileType.EG)
						{
							elevationRanges.Add(GetELevationRangeOfProfileInstance(pfv, prof));
						}
					}
				}
				#endregion LAYOUT PROFILES
			}
			if (configViewAdjustment.AdjustmentCenteredPipeNetworks)
			{
				#region PIPES
				// Pipe parts come from the whole drawing. A part is kept only when its model part
				// is displayed in this view and its station range along the alignment connects
				// with the view's range.
				IEnumerable<ObjectId> listPipes = SheetGenerator.GetPipeProfileViewPartIds(docCurrent.Database);
				foreach (ObjectId pipeProfileId in listPipes)
				{
					using (ProfileViewPart pipeProfilePart = tr.GetObject(pipeProfileId, OpenMode.ForRead) as ProfileViewPart)
					{
						using (Part pipeModel = tr.GetObject(pipeProfilePart.ModelPartId, OpenMode.ForRead) as Part)
						{
							if (pipeModel.GetProfileViewsDisplayingMe().Contains(pfv.Id))
							{
								double offsetDist;
								ClosedRange range = SheetGenerator.GetPartStationRange(align, pipeModel, out offsetDist);
								if (stationRange.IsConnected(range))
								{
									elevationRanges.Add(SheetGenerator.GetSheetGeneratorSpanningPipeOfPipeModelSpanningPart(pipeModel));
								}
							}
							continue;
						}
					}
				}
				#endregion PIPES
			}
			if (configViewAdjustment.AdjustmentCenteredPressureNetworks)
			{
				#region PRESSURE PIPES
				// Pressure parts get no display check. Instead, their offset from the alignment
				// must stay below a quarter of the view's station length. Example: a view at
				// 0..400 gives 100, so a part 80 away counts and one 120 away does not.
				double guideLength = (pfv.StationEnd - pfv.StationStart) / 4;
				IEnumerable<ObjectId> listPressurePipes = SheetGenerator.GetPressurePartProfileViewPartIds(docCurrent.Database);
				foreach (ObjectId pressurePipeProfileViewPartId in listPressurePipes)
				{
					using (ProfileViewPressurePart pressurePipeProfile = tr.GetObject(pressurePipeProfileViewPartId, OpenMode.ForRead) as ProfileViewPressurePart)
					{
						using (PressurePart pressureModel = tr.GetObject(pressurePipeProfile.ModelPartId, OpenMode.ForRead) as PressurePart)
						{
							double offsetDist;
							ClosedRange range = SheetGenerator.GetPartStationRange(align, pressureModel, out offsetDist);
							if (stationRange.IsConnected(range) && offsetDist < guideLength)
							{
								elevationRanges.Add(SheetGenerator.GetSheetGeneratorSpanningPipeOfPipeModelSpanningPart(pressureModel));
							}
							continue;
						}
					}
				}
				#endregion PRESSURE PIPES
			}
			return elevationRanges;
		}
		/// <summary>
		/// Start is first set to at most the current end, so start never exceeds end between the
		/// property writes. Example: going from 0..100 to 200..300 passes through 100..100 and
		/// 100..300, then ends at 200..300.
		/// </summary>
		private static void SetNewStationRange(ProfileView pfv, ClosedRange newRange)
		{
			pfv.StationStart = System.Math.Min(pfv.StationEnd, newRange.Min);
			pfv.StationEnd = newRange.Max;
			pfv.StationStart = newRange.Min;
		}
		/// <summary>
		/// Rounds the bounds to multiples of vptsMainPlusFirstLayoutPVPRS according to the flags in
		/// roundingOption, then writes them to the view.
		/// </summary>
		private static void SetNewElevationRange(Transaction tr, ProfileView pfv, double elevationMin, double elevationMax, double vptsMainPlusFirstLayoutPVPRS, RangeRoundingMethod roundingOption)
		{
			if (roundingOption.HasFlag(RangeRoundingMethod.Round))
			{
				double elevationMinRounded, elevationMaxRounded;

				if (roundingOption.HasFlag(RangeRoundingMethod.Outward))
				{
					// Outward rounding widens the range: with a step of 5, 101.2..128.7 becomes
					// 100..130.
					elevationMinRounded = Math.Floor(elevationMin / vptsMainPlusFirstLayoutPVPRS) * vptsMainPlusFirstLayoutPVPRS;
					elevationMaxRounded = Math.Ceiling(elevationMax / vptsMainPlusFirstLayoutPVPRS) * vptsMainPlusFirstLayoutPVPRS;
				}
				else
				{
					elevationMinRounded = SheetGenerator.RoundHeightToNearest(elevationMin, vptsMainPlusFirstLayoutPVPRS);
					elevationMaxRounded = SheetGenerator.RoundHeightToNearest(elevationMax, vptsMainPlusFirstLayoutPVPRS);
				}

				// Keeps the rounded height, at least one step, anchored on whichever bound moved
				// less when rounded. The other bound is recomputed from it.
				if (roundingOption.HasFlag(RangeRoundingMethod.KeepHeight))
				{
					double roundedHeight = Math.Max(SheetGenerator.RoundHeightToNearest(elevationMax - elevationMin, vptsMainPlusFirstLayoutPVPRS), vptsMainPlusFirstLayoutPVPRS);
					if (Math.Abs(elevationMinRounded - elevationMin) > Math.Abs(elevationMaxRounded - elevationMax))
					{
						elevationMinRounded = elevationMaxRounded - roundedHeight;
					}
					else
					{
						elevationMaxRounded = elevationMinRounded + roundedHeight;
					}
				}
				else
				{
					// Without KeepHeight, the range is still forced to span at least one step.
					// Example: with a step of 5 and both bounds rounding to 100, the result is
					// 100..105.
					elevationMaxRounded = Math.Max(elevationMaxRounded, elevationMinRounded + vptsMainPlusFirstLayoutPVPRS);
				}
				elevationMin = elevationMinRounded;
				elevationMax = elevationMaxRounded;
			}

			// Splitting is switched off while the bounds are written and restored afterward. The
			// range mode is set to UserSpecified for the explicit bounds.
			bool split = pfv.SplitProfileView;
			pfv.SplitProfileView = false;
			pfv.ElevationRangeMode = ElevationRangeType.UserSpecified;
			// Uses the same ordering as SetNewStationRange, so min never exceeds max between the
			// writes.
			pfv.ElevationMin = System.Math.Min(pfv.ElevationMax, elevationMin);
			pfv.ElevationMax = elevationMax;
			pfv.ElevationMin = elevationMin;
			pfv.SplitProfileView = split;
		}
		/// <summary>
		/// Samples the profile every increment stations, starting at the view's start. The end
		/// station is included only when reached exactly: 0..10.5 with increment 1 samples 0
		/// through 10. Stations where ElevationAt throws are skipped. If no sample succeeds, min
		/// stays double.MaxValue and max stays double.MinValue; the caller drops ranges whose
		/// IsValid() is false.
		/// </summary>
		private static ClosedRange GetELevationRangeOfProfileInstance(ProfileView pfv, Profile prof, double increment = 1)
		{
			double min = double.MaxValue;
			double max = double.MinValue;
			for (double station = pfv.StationStart; station <= pfv.StationEnd; station += increment)
			{
				try
				{
					double elev = prof.ElevationAt(station);
					if (min > elev)
					{
						min = elev;
					}
					if (max < elev)
					{
						max = elev;
					}
				}
				catch
				{

				}
			}
			return new ClosedRange(min, max);
		}
	}
}
