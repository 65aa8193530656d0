/*
 * Collects, for one Civil 3D style object, a StyleLayerResidentObjects record that holds the
 * display styles and band label styles that style exposes, so any supported style type comes back
 * in one common shape. GetLayerResidentObjects first handles band label styles when the input is a
 * band style. It then runs one long chain of type tests in which the first matching style type
 * decides which named DisplayStyleSets are created and which getter fills each one. Set names and
 * single-entry keys come from StringLookup.StringTable, while per-type entries are keyed by the
 * names of the enum members that GetEnumValues yields. Referenced label styles are opened by
 * ObjectId, so the call must run inside an open AutoCAD transaction.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.C3D.LayerStyles
{
	public partial class Civil3DStyle : LayerResidentObject
	{
		/// <summary>
		/// Builds and returns a new StyleLayerResidentObjects for thisStyle and never changes the
		/// style itself. The result is built in two stages: a standalone BandStyle test that fills
		/// BandDetailsStyleSets, then an if/else chain of `as` casts where only the first matching
		/// type adds display sets. A null thisStyle makes every `as` cast yield null, so both
		/// stages are skipped and the freshly constructed record is returned as is. Styles opened
		/// through ObjectId.GetObject use the database's top transaction, so the caller must have a
		/// transaction open, and the returned label styles are usable only while it stays open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StyleLayerResidentObjects GetLayerResidentObjects(StyleBase thisStyle)
		{
			// Every DisplayStyleSets[n] index below refers to the position of a set added during
			// this call, so the code relies on the constructor providing a non-null, empty
			// DisplayStyleSets list. If the list started with entries, index 0 would address a
			// foreign set and the new sets would sit at higher positions.
			StyleLayerResidentObjects stroll = new StyleLayerResidentObjects();
			// This test is deliberately not part of the else chain that follows. A band style
			// subtype therefore gets BandDetailsStyleSets filled here and is then matched again
			// further down for its display sets and type-specific label styles.
			BandStyle bandStyle = thisStyle as BandStyle;
			if (bandStyle != null)
			{
				// Creates the band label container, named by string entry 180, that the later band
				// branches add to through stroll.BandDetailsStyleSets.LabelStyles. Those branches
				// do not create the container themselves, so they rely on this line having run for
				// the same object first. The container is created even when the title label id
				// below is null, so it can end up empty.
				stroll.BandDetailsStyleSets = new BandDetailsStyleSet(StringLookup.StringTable.Get(180));
				// ObjectId.Null means no label style is assigned. Skipping it keeps GetObject from
				// being called on a null id, so an unassigned title simply leaves no entry under
				// key 220.
				if (bandStyle.TitleTextLabelStyleId != ObjectId.Null)
				{
					// GetObject opens the referenced object through the current top transaction
					// for read only. The `as LabelStyle` cast yields null instead of throwing when
					// the object is of another type, and in that case a null value is stored under
					// the key.
					stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(220), bandStyle.TitleTextLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
				}
			}
			// Start of the type dispatch. Each branch is tried in order, and the first successful
			// cast ends the search, so a style whose type would match two branches gets only the
			// earlier one. Any new type that derives from a type already listed has to be placed
			// before that type's branch.
			AlignmentStyle alignmentStyle = thisStyle as AlignmentStyle;
			if (alignmentStyle != null)
			{
				// Three sets are added in a fixed order, and the indices 0, 1 and 2 used below
				// depend on that order. Set 0 is filled from the model getter, set 1 from the plan
				// getter and set 2 from the section getter. Reordering these Add calls without
				// changing the indices would put entries into the wrong set.
				stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
				stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
				stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
				// Each enum member adds one entry to the model set and one to the plan set under
				// the same name, given by the member's ToString(). For example, if the helper
				// yields four members, sets 0 and 1 each end with four entries keyed by the same
				// four names.
				foreach (AlignmentDisplayStyleType alignmentDisplayStyleType in GetEnumValues<AlignmentDisplayStyleType>())
				{
					stroll.DisplayStyleSets[0].DisplayStyles.Add(alignmentDisplayStyleType.ToString(), alignmentStyle.GetDisplayStyleModel(alignmentDisplayStyleType));
					stroll.DisplayStyleSets[1].DisplayStyles.Add(alignmentDisplayStyleType.ToString(), alignmentStyle.GetDisplayStylePlan(alignmentDisplayStyleType));
				}
				// The section set gets exactly one entry, keyed by string entry 372, because the
				// section getter takes no enum argument. For the example above, the alignment
				// result holds 4, 4 and 1 entries.
				stroll.DisplayStyleSets[2].DisplayStyles.Add(StringLookup.StringTable.Get(372), alignmentStyle.GetDisplayStyleSection());
			}
			else
			{
				// Assembly styles get only a model set and a plan set. Both sets are filled in one
				// loop, so they end with the same number of entries and the same keys.
				AssemblyStyle assemblyStyle = thisStyle as AssemblyStyle;
				if (assemblyStyle != null)
				{
					stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
					stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
					foreach (AssemblyDisplayStyleType assemblyDisplayStyleType in GetEnumValues<AssemblyDisplayStyleType>())
					{
						stroll.DisplayStyleSets[0].DisplayStyles.Add(assemblyDisplayStyleType.ToString(), assemblyStyle.GetDisplayStyleModel(assemblyDisplayStyleType));
						stroll.DisplayStyleSets[1].DisplayStyles.Add(assemblyDisplayStyleType.ToString(), assemblyStyle.GetDisplayStylePlan(assemblyDisplayStyleType));
					}
				}
				else
				{
					// Horizontal geometry bands get a single display set. The band title has
					// already been handled by the BandStyle test at the top, and the label styles
					// below are added to the same BandDetailsStyleSets container.
					HorizontalGeometryBandStyle horizontalGeometryBandStyle = thisStyle as HorizontalGeometryBandStyle;
					if (horizontalGeometryBandStyle != null)
					{
						IEnumerable<HorizontalGeometryDisplayStyleType> enumValues = GetEnumValues<HorizontalGeometryDisplayStyleType>();
						// This band's only display set is at index 0. It is named by entry 286,
						// the name this method gives to each set it fills from a plan getter.
						stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
						foreach (HorizontalGeometryDisplayStyleType horizontalGeometryDisplayStyleType in enumValues)
						{
							stroll.DisplayStyleSets[0].DisplayStyles.Add(horizontalGeometryDisplayStyleType.ToString(), horizontalGeometryBandStyle.GetDisplayStylePlan(horizontalGeometryDisplayStyleType));
						}
						// Like the other band label lookups, each id is checked for ObjectId.Null
						// before opening, so only assigned label styles are added. Up to four
						// entries join the title label here, under keys 414, 456, 494 and 534.
						if (horizontalGeometryBandStyle.TangentLabelStyleId != ObjectId.Null)
						{
							stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(414), horizontalGeometryBandStyle.TangentLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
						}
						if (horizontalGeometryBandStyle.CurveLabelStyleId != ObjectId.Null)
						{
							stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(456), horizontalGeometryBandStyle.CurveLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
						}
						if (horizontalGeometryBandStyle.SpiralLabelStyleId != ObjectId.Null)
						{
							stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(494), horizontalGeometryBandStyle.SpiralLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
						}
						if (horizontalGeometryBandStyle.PointOfIntersectionLabelStyleId != ObjectId.Null)
						{
							stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(534), horizontalGeometryBandStyle.PointOfIntersectionLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
						}
					}
					else
					{
						// Pipe network bands follow the same pattern: one plan display set filled
						// per enum member, then up to two optional label styles added to the band
						// container created at the top of the method.
						PipeNetworkBandStyle pipeNetworkBandStyle = thisStyle as PipeNetworkBandStyle;
						if (pipeNetworkBandStyle != null)
						{
							stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
							foreach (PipeNetworkDisplayStyleType pipeNetworkDisplayStyleType in GetEnumValues<PipeNetworkDisplayStyleType>())
							{
								stroll.DisplayStyleSets[0].DisplayStyles.Add(pipeNetworkDisplayStyleType.ToString(), pipeNetworkBandStyle.GetDisplayStylePlan(pipeNetworkDisplayStyleType));
							}
							// Structure and pipe label styles are added independently, so either
							// one, both or neither can appear. For example, if only the pipe label
							// id is set, the container ends with the title entry (if any) plus the
							// key 650 entry.
							if (pipeNetworkBandStyle.StructureLabelStyleId != ObjectId.Null)
							{
								stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(604), pipeNetworkBandStyle.StructureLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
							}
							if (pipeNetworkBandStyle.PipeLabelStyleId != ObjectId.Null)
							{
								stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(650), pipeNetworkBandStyle.PipeLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
							}
						}
						else
						{
							// Pressure network bands add one plan set and up to three optional
							// label styles: pressure pipe, fitting and appurtenance, under keys
							// 686, 738 and 780.
							PressureNetworkBandStyle pressureNetworkBandStyle = thisStyle as PressureNetworkBandStyle;
							if (pressureNetworkBandStyle != null)
							{
								stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
								foreach (PressureNetworkDisplayStyleType pressureNetworkDisplayStyleType in GetEnumValues<PressureNetworkDisplayStyleType>())
								{
									stroll.DisplayStyleSets[0].DisplayStyles.Add(pressureNetworkDisplayStyleType.ToString(), pressureNetworkBandStyle.GetDisplayStylePlan(pressureNetworkDisplayStyleType));
								}
								if (pressureNetworkBandStyle.PressurePipeLabelStyleId != ObjectId.Null)
								{
									stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(686), pressureNetworkBandStyle.PressurePipeLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
								}
								if (pressureNetworkBandStyle.FittingLabelStyleId != ObjectId.Null)
								{
									stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(738), pressureNetworkBandStyle.FittingLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
								}
								if (pressureNetworkBandStyle.AppurtenanceLabelStyleId != ObjectId.Null)
								{
									stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(780), pressureNetworkBandStyle.AppurtenanceLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
								}
							}
							else
							{
								// Profile data bands have the longest list of optional label
								// styles in this chain, six in all. With a title and all six
								// assigned, the band container ends with seven label entries, and
								// each missing id just lowers that count by one.
								ProfileDataBandStyle profileDataBandStyle = thisStyle as ProfileDataBandStyle;
								if (profileDataBandStyle != null)
								{
									stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
									foreach (ProfileDataDisplayStyleType profileDataDisplayStyleType in GetEnumValues<ProfileDataDisplayStyleType>())
									{
										stroll.DisplayStyleSets[0].DisplayStyles.Add(profileDataDisplayStyleType.ToString(), profileDataBandStyle.GetDisplayStylePlan(profileDataDisplayStyleType));
									}
									if (profileDataBandStyle.MajorIncrementLabelStyleId != ObjectId.Null)
									{
										// Keys 832 and 890 are also used by the
										// SectionDataBandStyle branch further down. Only one
										// branch runs for a given call, so the shared keys never
										// meet in the same container.
										stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(832), profileDataBandStyle.MajorIncrementLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
									}
									if (profileDataBandStyle.MinorIncrementLabelStyleId != ObjectId.Null)
									{
										stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(890), profileDataBandStyle.MinorIncrementLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
									}
									// The HGP and VGP label styles are handled the same way as the
									// increment labels: opened for read only when their id is not
									// ObjectId.Null, and stored under keys 948 and 996.
									if (profileDataBandStyle.HGPLabelStyleId != ObjectId.Null)
									{
										stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(948), profileDataBandStyle.HGPLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
									}
									if (profileDataBandStyle.VGPLabelStyleId != ObjectId.Null)
									{
										stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(996), profileDataBandStyle.VGPLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
									}
									if (profileDataBandStyle.StationEquationLabelStyleId != ObjectId.Null)
									{
										stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1040), profileDataBandStyle.StationEquationLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
									}
									// Key 1100 is shared with the IncrementalDistanceLabelStyleId
									// lookup in the SectionDataBandStyle branch. The shared key is
									// safe for the same reason as keys 832 and 890.
									if (profileDataBandStyle.IncrementalDistanceLabelStyleId != ObjectId.Null)
									{
										stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1100), profileDataBandStyle.IncrementalDistanceLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
									}
								}
								else
								{
									// Sectional data bands add one plan set and up to two optional
									// label styles, for sample line stations and incremental
									// section data.
									SectionalDataBandStyle sectionalDataBandStyle = thisStyle as SectionalDataBandStyle;
									if (sectionalDataBandStyle != null)
									{
										stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
										foreach (SectionalDataDisplayStyleType sectionalDataDisplayStyleType in GetEnumValues<SectionalDataDisplayStyleType>())
										{
											stroll.DisplayStyleSets[0].DisplayStyles.Add(sectionalDataDisplayStyleType.ToString(), sectionalDataBandStyle.GetDisplayStylePlan(sectionalDataDisplayStyleType));
										}
										if (sectionalDataBandStyle.SampleLineStationLabelStyleId != ObjectId.Null)
										{
											stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1168), sectionalDataBandStyle.SampleLineStationLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
										}
										if (sectionalDataBandStyle.IncrementalSectionDataLabelStyleId != ObjectId.Null)
										{
											stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1238), sectionalDataBandStyle.IncrementalSectionDataLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
										}
									}
									else
									{
										// Superelevation data bands add one plan set and up to six
										// optional label styles, each guarded by its own
										// ObjectId.Null check. A style with only the normal crown
										// and full super ids set contributes two entries, under
										// keys 1314 and 1470.
										SuperelevationDataBandStyle superelevationDataBandStyle = thisStyle as SuperelevationDataBandStyle;
										if (superelevationDataBandStyle != null)
										{
											stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
											foreach (SuperelevationDataDisplayStyleType superelevationDataDisplayStyleType in GetEnumValues<SuperelevationDataDisplayStyleType>())
											{
												stroll.DisplayStyleSets[0].DisplayStyles.Add(superelevationDataDisplayStyleType.ToString(), superelevationDataBandStyle.GetDisplayStylePlan(superelevationDataDisplayStyleType));
											}
											if (superelevationDataBandStyle.NormalCrownLabelStyleId != ObjectId.Null)
											{
												stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1314), superelevationDataBandStyle.NormalCrownLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
											}
											if (superelevationDataBandStyle.LevelCrownLabelStyleId != ObjectId.Null)
											{
												stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1366), superelevationDataBandStyle.LevelCrownLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
											}
											if (superelevationDataBandStyle.ReverseCrownLabelStyleId != ObjectId.Null)
											{
												stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1416), superelevationDataBandStyle.ReverseCrownLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
											}
											if (superelevationDataBandStyle.FullSuperLabelStyleId != ObjectId.Null)
											{
												stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1470), superelevationDataBandStyle.FullSuperLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
											}
											if (superelevationDataBandStyle.ShoulderCriticalPointsLabelStyleId != ObjectId.Null)
											{
												stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1518), superelevationDataBandStyle.ShoulderCriticalPointsLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
											}
											if (superelevationDataBandStyle.SlopeTransitionRegionLabelStyleId != ObjectId.Null)
											{
												stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1594), superelevationDataBandStyle.SlopeTransitionRegionLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
											}
										}
										else
										{
											// Vertical geometry bands add one plan set and up to
											// four optional label styles: uphill and downhill
											// tangents, crest curves and sag curves.
											VerticalGeometryBandStyle verticalGeometryBandStyle = thisStyle as VerticalGeometryBandStyle;
											if (verticalGeometryBandStyle != null)
											{
												stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
												foreach (VerticalGeometryDisplayStyleType verticalGeometryDisplayStyleType in GetEnumValues<VerticalGeometryDisplayStyleType>())
												{
													stroll.DisplayStyleSets[0].DisplayStyles.Add(verticalGeometryDisplayStyleType.ToString(), verticalGeometryBandStyle.GetDisplayStylePlan(verticalGeometryDisplayStyleType));
												}
												if (verticalGeometryBandStyle.UphillTangentLabelStyleId != ObjectId.Null)
												{
													stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1668), verticalGeometryBandStyle.UphillTangentLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
												}
												if (verticalGeometryBandStyle.DownhillTangentLabelStyleId != ObjectId.Null)
												{
													stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1724), verticalGeometryBandStyle.DownhillTangentLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
												}
												if (verticalGeometryBandStyle.CrestCurveLabelStyleId != ObjectId.Null)
												{
													stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1784), verticalGeometryBandStyle.CrestCurveLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
												}
												if (verticalGeometryBandStyle.SagCurveLabelStyleId != ObjectId.Null)
												{
													stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1834), verticalGeometryBandStyle.SagCurveLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
												}
											}
											else
											{
												// Section data bands add one plan set and up to six
												// optional label styles. Three of the keys (832, 890
												// and 1100) are shared with the profile data band
												// branch, and the other three (1880, 1928 and 1996)
												// are used only here.
												SectionDataBandStyle sectionDataBandStyle = thisStyle as SectionDataBandStyle;
												if (sectionDataBandStyle != null)
												{
													stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
													foreach (SectionDataDisplayStyleType sectionDataDisplayStyleType in GetEnumValues<SectionDataDisplayStyleType>())
													{
														stroll.DisplayStyleSets[0].DisplayStyles.Add(sectionDataDisplayStyleType.ToString(), sectionDataBandStyle.GetDisplayStylePlan(sectionDataDisplayStyleType));
													}
													if (sectionDataBandStyle.MajorIncrementLabelStyleId != ObjectId.Null)
													{
														stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(832), sectionDataBandStyle.MajorIncrementLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
													}
													if (sectionDataBandStyle.MinorIncrementLabelStyleId != ObjectId.Null)
													{
														stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(890), sectionDataBandStyle.MinorIncrementLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
													}
													if (sectionDataBandStyle.CenterlineLabelStyleId != ObjectId.Null)
													{
														stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1880), sectionDataBandStyle.CenterlineLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
													}
													if (sectionDataBandStyle.SampleLineVerticesLabelStyleId != ObjectId.Null)
													{
														stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1928), sectionDataBandStyle.SampleLineVerticesLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
													}
													if (sectionDataBandStyle.GradeBreaksLabelStyleId != ObjectId.Null)
													{
														stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1996), sectionDataBandStyle.GradeBreaksLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
													}
													if (sectionDataBandStyle.IncrementalDistanceLabelStyleId != ObjectId.Null)
													{
														stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(1100), sectionDataBandStyle.IncrementalDistanceLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
													}
												}
												else
												{
													// Section segment bands add one plan set and at most
													// one label style, for segments, under key 2048.
													SectionSegmentBandStyle sectionSegmentBandStyle = thisStyle as SectionSegmentBandStyle;
													if (sectionSegmentBandStyle != null)
													{
														stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
														foreach (SectionSegmentDisplayStyleType sectionSegmentDisplayStyleType in GetEnumValues<SectionSegmentDisplayStyleType>())
														{
															stroll.DisplayStyleSets[0].DisplayStyles.Add(sectionSegmentDisplayStyleType.ToString(), sectionSegmentBandStyle.GetDisplayStylePlan(sectionSegmentDisplayStyleType));
														}
														if (sectionSegmentBandStyle.SegmentsLabelStyleId != ObjectId.Null)
														{
															stroll.BandDetailsStyleSets.LabelStyles.Add(StringLookup.StringTable.Get(2048), sectionSegmentBandStyle.SegmentsLabelStyleId.GetObject(OpenMode.ForRead) as LabelStyle);
														}
													}
													else
													{
														// Building site styles get a model set and a plan
														// set filled together in one loop, the same pattern
														// as assembly styles.
														BuildingSiteStyle buildingSiteStyle = thisStyle as BuildingSiteStyle;
														if (buildingSiteStyle != null)
														{
															stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
															stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
															foreach (BuildingSiteDisplayStyleType buildingSiteDisplayStyleType in GetEnumValues<BuildingSiteDisplayStyleType>())
															{
																stroll.DisplayStyleSets[0].DisplayStyles.Add(buildingSiteDisplayStyleType.ToString(), buildingSiteStyle.GetDisplayStyleModel(buildingSiteDisplayStyleType));
																stroll.DisplayStyleSets[1].DisplayStyles.Add(buildingSiteDisplayStyleType.ToString(), buildingSiteStyle.GetDisplayStylePlan(buildingSiteDisplayStyleType));
															}
														}
														else
														{
															// Cant view styles get a single plan set with one
															// entry per enum member and nothing else.
															CantViewStyle cantViewStyle = thisStyle as CantViewStyle;
															if (cantViewStyle != null)
															{
																stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																foreach (CantViewDisplayStyleType cantViewDisplayStyleType in GetEnumValues<CantViewDisplayStyleType>())
																{
																	stroll.DisplayStyleSets[0].DisplayStyles.Add(cantViewDisplayStyleType.ToString(), cantViewStyle.GetDisplayStylePlan(cantViewDisplayStyleType));
																}
															}
															else
															{
																// Catchment styles iterate a plan-specific enum,
																// CatchmentDisplayStylePlanType, rather than a
																// shared display-type enum, and fill only the plan
																// set.
																CatchmentStyle catchmentStyle = thisStyle as CatchmentStyle;
																if (catchmentStyle != null)
																{
																	stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																	foreach (CatchmentDisplayStylePlanType catchmentDisplayStylePlanType in GetEnumValues<CatchmentDisplayStylePlanType>())
																	{
																		stroll.DisplayStyleSets[0].DisplayStyles.Add(catchmentDisplayStylePlanType.ToString(), catchmentStyle.GetDisplayStylePlan(catchmentDisplayStylePlanType));
																	}
																}
																else
																{
																	// Corridor styles follow the two-set pattern: for
																	// each enum member, one model entry at index 0 and
																	// one plan entry at index 1.
																	CorridorStyle corridorStyle = thisStyle as CorridorStyle;
																	if (corridorStyle != null)
																	{
																		stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																		stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																		foreach (CorridorDisplayStyleType corridorDisplayStyleType in GetEnumValues<CorridorDisplayStyleType>())
																		{
																			stroll.DisplayStyleSets[0].DisplayStyles.Add(corridorDisplayStyleType.ToString(), corridorStyle.GetDisplayStyleModel(corridorDisplayStyleType));
																			stroll.DisplayStyleSets[1].DisplayStyles.Add(corridorDisplayStyleType.ToString(), corridorStyle.GetDisplayStylePlan(corridorDisplayStyleType));
																		}
																	}
																	else
																	{
																		// Feature line styles use four sets in a different
																		// order from most branches: set 0 (entry 2092) is
																		// filled from profile getters and comes before the
																		// model, plan and section sets. The indices below
																		// match this local order, not the order used in
																		// other branches.
																		FeatureLineStyle featureLineStyle = thisStyle as FeatureLineStyle;
																		if (featureLineStyle != null)
																		{
																			stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																			stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																			stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																			stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																			foreach (FeatureLineDisplayStyleProfileType featureLineDisplayStyleProfileType in GetEnumValues<FeatureLineDisplayStyleProfileType>())
																			{
																				// Only the profile set is filled per enum member.
																				// The other three sets each get one fixed entry from
																				// a getter that takes no argument.
																				stroll.DisplayStyleSets[0].DisplayStyles.Add(featureLineDisplayStyleProfileType.ToString(), featureLineStyle.GetDisplayStyleProfile(featureLineDisplayStyleProfileType));
																			}
																			// Model, plan and section-marker styles each go into
																			// their own set under keys 2138, 2166 and 2192, so
																			// sets 1 to 3 end with one entry each.
																			stroll.DisplayStyleSets[1].DisplayStyles.Add(StringLookup.StringTable.Get(2138), featureLineStyle.GetFeatureLineDisplayStyleModel());
																			stroll.DisplayStyleSets[2].DisplayStyles.Add(StringLookup.StringTable.Get(2166), featureLineStyle.GetFeatureLineDisplayStylePlan());
																			stroll.DisplayStyleSets[3].DisplayStyles.Add(StringLookup.StringTable.Get(2192), featureLineStyle.GetSectionMarkerDisplayStyleSection());
																		}
																		else
																		{
																			// Grading styles use the two-set pattern, with the
																			// model and plan sets filled together in one loop.
																			GradingStyle gradingStyle = thisStyle as GradingStyle;
																			if (gradingStyle != null)
																			{
																				stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																				stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																				foreach (GradingDisplayStyleType gradingDisplayStyleType in GetEnumValues<GradingDisplayStyleType>())
																				{
																					stroll.DisplayStyleSets[0].DisplayStyles.Add(gradingDisplayStyleType.ToString(), gradingStyle.GetDisplayStyleModel(gradingDisplayStyleType));
																					stroll.DisplayStyleSets[1].DisplayStyles.Add(gradingDisplayStyleType.ToString(), gradingStyle.GetDisplayStylePlan(gradingDisplayStyleType));
																				}
																			}
																			else
																			{
																				// Group plot styles fill their plan set through
																				// GetDisplayPlan, which takes the enum member
																				// directly, with one entry per member.
																				GroupPlotStyle groupPlotStyle = thisStyle as GroupPlotStyle;
																				if (groupPlotStyle != null)
																				{
																					stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																					foreach (GroupPlotDisplayStyleType groupPlotDisplayStyleType in GetEnumValues<GroupPlotDisplayStyleType>())
																					{
																						stroll.DisplayStyleSets[0].DisplayStyles.Add(groupPlotDisplayStyleType.ToString(), groupPlotStyle.GetDisplayPlan(groupPlotDisplayStyleType));
																					}
																				}
																				else
																				{
																					// Interference styles are one of only two branches
																					// where a single loop fills three sets. For each
																					// enum member, the model, plan and section getters
																					// are each called once, so all three sets end with
																					// the same count and the same keys.
																					InterferenceStyle interferenceStyle = thisStyle as InterferenceStyle;
																					if (interferenceStyle != null)
																					{
																						stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																						stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																						stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																						foreach (InterferenceDisplayStyleType interferenceDisplayStyleType in GetEnumValues<InterferenceDisplayStyleType>())
																						{
																							stroll.DisplayStyleSets[0].DisplayStyles.Add(interferenceDisplayStyleType.ToString(), interferenceStyle.GetDisplayStyleModel(interferenceDisplayStyleType));
																							stroll.DisplayStyleSets[1].DisplayStyles.Add(interferenceDisplayStyleType.ToString(), interferenceStyle.GetDisplayStylePlan(interferenceDisplayStyleType));
																							stroll.DisplayStyleSets[2].DisplayStyles.Add(interferenceDisplayStyleType.ToString(), interferenceStyle.GetDisplayStyleSection(interferenceDisplayStyleType));
																						}
																					}
																					else
																					{
																						// Intersection styles have no per-type enum. Each of
																						// the two sets gets one entry, and both entries use
																						// key 2236, which does not clash because the entries
																						// live in different sets.
																						IntersectionStyle intersectionStyle = thisStyle as IntersectionStyle;
																						if (intersectionStyle != null)
																						{
																							stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																							stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																							stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2236), intersectionStyle.GetDisplayStyleModel());
																							stroll.DisplayStyleSets[1].DisplayStyles.Add(StringLookup.StringTable.Get(2236), intersectionStyle.GetDisplayStylePlan());
																						}
																						else
																						{
																							// Label styles add no display sets at all. Instead
																							// the three property groups are assigned to
																							// BaseLabel, BaseLeader and
																							// BaseDraggedStateComponents. These are the only
																							// result fields outside DisplayStyleSets and
																							// BandDetailsStyleSets that this method sets.
																							LabelStyle labelStyle = thisStyle as LabelStyle;
																							if (labelStyle != null)
																							{
																								// The assignments store the objects that the
																								// Properties getters return on the open style. The
																								// result therefore depends on the style still being
																								// open in the caller's transaction whenever these
																								// fields are used.
																								stroll.BaseLabel = labelStyle.Properties.Label;
																								stroll.BaseLeader = labelStyle.Properties.Leader;
																								stroll.BaseDraggedStateComponents = labelStyle.Properties.DraggedStateComponents;
																							}
																							else
																							{
																								// Link styles create five sets and put exactly one
																								// entry in each, pairing set n with the nth getter
																								// below. The first three sets use the common model,
																								// plan and section names, and the last two are named
																								// by entries 2252 and 2304 and hold the
																								// link-specific model and plan styles.
																								LinkStyle linkStyle = thisStyle as LinkStyle;
																								if (linkStyle != null)
																								{
																									stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																									stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																									stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																									stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2252)));
																									stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2304)));
																									stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2354), linkStyle.GetDisplayStyleModel());
																									stroll.DisplayStyleSets[1].DisplayStyles.Add(StringLookup.StringTable.Get(2368), linkStyle.GetDisplayStylePlan());
																									stroll.DisplayStyleSets[2].DisplayStyles.Add(StringLookup.StringTable.Get(2380), linkStyle.GetDisplayStyleSection());
																									stroll.DisplayStyleSets[3].DisplayStyles.Add(StringLookup.StringTable.Get(2398), linkStyle.GetLinkDisplayStyleModel());
																									stroll.DisplayStyleSets[4].DisplayStyles.Add(StringLookup.StringTable.Get(2420), linkStyle.GetLinkDisplayStylePlan());
																								}
																								else
																								{
																									// Marker styles get four sets with one entry each,
																									// in model, plan, section and profile order.
																									MarkerStyle markerStyle = thisStyle as MarkerStyle;
																									if (markerStyle != null)
																									{
																										stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																										stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																										stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																										stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2440)));
																										// The explicit casts to MarkerStyleBase make the
																										// model and plan calls bind to the members declared
																										// on that base type, while the section and profile
																										// getters are called on MarkerStyle directly.
																										stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2500), ((MarkerStyleBase)markerStyle).GetMarkerDisplayStyleModel());
																										stroll.DisplayStyleSets[1].DisplayStyles.Add(StringLookup.StringTable.Get(2526), ((MarkerStyleBase)markerStyle).GetMarkerDisplayStylePlan());
																										stroll.DisplayStyleSets[2].DisplayStyles.Add(StringLookup.StringTable.Get(2550), markerStyle.GetMarkerDisplayStyleSection());
																										stroll.DisplayStyleSets[3].DisplayStyles.Add(StringLookup.StringTable.Get(2580), markerStyle.GetMarkerDisplayStyleProfile());
																									}
																									else
																									{
																										// Mass haul line styles fill only a profile set,
																										// named by entry 2092, with one entry per enum
																										// member.
																										MassHaulLineStyle massHaulLineStyle = thisStyle as MassHaulLineStyle;
																										if (massHaulLineStyle != null)
																										{
																											stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																											foreach (MassHaulLineDisplayStyleType massHaulLineDisplayStyleType in GetEnumValues<MassHaulLineDisplayStyleType>())
																											{
																												stroll.DisplayStyleSets[0].DisplayStyles.Add(massHaulLineDisplayStyleType.ToString(), massHaulLineStyle.GetDisplayStyleProfile(massHaulLineDisplayStyleType));
																											}
																										}
																										else
																										{
																											// Mass haul view styles fill only a plan set, with
																											// one entry per enum member.
																											MassHaulViewStyle massHaulViewStyle = thisStyle as MassHaulViewStyle;
																											if (massHaulViewStyle != null)
																											{
																												stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																												foreach (MassHaulViewDisplayStyleType massHaulViewDisplayStyleType in GetEnumValues<MassHaulViewDisplayStyleType>())
																												{
																													stroll.DisplayStyleSets[0].DisplayStyles.Add(massHaulViewDisplayStyleType.ToString(), massHaulViewStyle.GetDisplayStylePlan(massHaulViewDisplayStyleType));
																												}
																											}
																											else
																											{
																												// Match line styles put two entries into the same
																												// plan set, one for the lines (key 2610) and one for
																												// the mask (key 2624). This is the only branch that
																												// adds two fixed-key entries to one set.
																												MatchLineStyle matchLineStyle = thisStyle as MatchLineStyle;
																												if (matchLineStyle != null)
																												{
																													stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																													stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2610), matchLineStyle.GetLinesDisplayStylePlan());
																													stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2624), matchLineStyle.GetMatchLineMaskDisplayStylePlan());
																												}
																												else
																												{
																													// Parcel styles use the alignment pattern: model and
																													// plan sets filled per enum member, plus a single
																													// section entry under key 2654 in set 2.
																													ParcelStyle parcelStyle = thisStyle as ParcelStyle;
																													if (parcelStyle != null)
																													{
																														stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																														stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																														stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																														foreach (ParcelDisplayStyleType parcelDisplayStyleType in GetEnumValues<ParcelDisplayStyleType>())
																														{
																															stroll.DisplayStyleSets[0].DisplayStyles.Add(parcelDisplayStyleType.ToString(), parcelStyle.GetDisplayStyleModel(parcelDisplayStyleType));
																															stroll.DisplayStyleSets[1].DisplayStyles.Add(parcelDisplayStyleType.ToString(), parcelStyle.GetDisplayStylePlan(parcelDisplayStyleType));
																														}
																														stroll.DisplayStyleSets[2].DisplayStyles.Add(StringLookup.StringTable.Get(2654), parcelStyle.GetDisplayStyleSection());
																													}
																													else
																													{
																														// Pipe styles create four sets. Set 0 gets one model
																														// entry, and sets 1, 2 and 3 are each filled by
																														// their own loop over a separate enum type, so the
																														// three sets can hold different numbers of entries.
																														PipeStyle pipeStyle = thisStyle as PipeStyle;
																														if (pipeStyle != null)
																														{
																															stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																															stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																															stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																															stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																															// Key 2698 is also used for the single model entry
																															// of PressurePipeStyle. Only one branch runs per
																															// call, so the shared key never collides.
																															stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2698), pipeStyle.GetDisplayStyleModel());
																															foreach (PipeDisplayStylePlanType pipeDisplayStylePlanType in GetEnumValues<PipeDisplayStylePlanType>())
																															{
																																stroll.DisplayStyleSets[1].DisplayStyles.Add(pipeDisplayStylePlanType.ToString(), pipeStyle.GetDisplayStylePlan(pipeDisplayStylePlanType));
																															}
																															foreach (PipeDisplayStyleSectionType pipeDisplayStyleSectionType in GetEnumValues<PipeDisplayStyleSectionType>())
																															{
																																stroll.DisplayStyleSets[2].DisplayStyles.Add(pipeDisplayStyleSectionType.ToString(), pipeStyle.GetDisplayStyleSection(pipeDisplayStyleSectionType));
																															}
																															foreach (PipeDisplayStyleProfileType pipeDisplayStyleProfileType in GetEnumValues<PipeDisplayStyleProfileType>())
																															{
																																stroll.DisplayStyleSets[3].DisplayStyles.Add(pipeDisplayStyleProfileType.ToString(), pipeStyle.GetDisplayStyleProfile(pipeDisplayStyleProfileType));
																															}
																														}
																														else
																														{
																															// Point cloud styles use the two-set pattern, with
																															// model and plan filled together per enum member.
																															PointCloudStyle pointCloudStyle = thisStyle as PointCloudStyle;
																															if (pointCloudStyle != null)
																															{
																																stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																foreach (PointCloudDisplayStyleType pointCloudDisplayStyleType in GetEnumValues<PointCloudDisplayStyleType>())
																																{
																																	stroll.DisplayStyleSets[0].DisplayStyles.Add(pointCloudDisplayStyleType.ToString(), pointCloudStyle.GetDisplayStyleModel(pointCloudDisplayStyleType));
																																	stroll.DisplayStyleSets[1].DisplayStyles.Add(pointCloudDisplayStyleType.ToString(), pointCloudStyle.GetDisplayStylePlan(pointCloudDisplayStyleType));
																																}
																															}
																															else
																															{
																																// Point styles fill model and plan per enum member,
																																// then add one section entry and one profile entry.
																																// Both of those use key 2236, which is safe because
																																// each goes into a different set.
																																PointStyle pointStyle = thisStyle as PointStyle;
																																if (pointStyle != null)
																																{
																																	stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																	stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																	stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																																	stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																																	foreach (PointDisplayStyleType pointDisplayStyleType in GetEnumValues<PointDisplayStyleType>())
																																	{
																																		stroll.DisplayStyleSets[0].DisplayStyles.Add(pointDisplayStyleType.ToString(), pointStyle.GetDisplayStyleModel(pointDisplayStyleType));
																																		stroll.DisplayStyleSets[1].DisplayStyles.Add(pointDisplayStyleType.ToString(), pointStyle.GetDisplayStylePlan(pointDisplayStyleType));
																																	}
																																	stroll.DisplayStyleSets[2].DisplayStyles.Add(StringLookup.StringTable.Get(2236), pointStyle.GetDisplayStyleSection());
																																	stroll.DisplayStyleSets[3].DisplayStyles.Add(StringLookup.StringTable.Get(2236), pointStyle.GetDisplayStyleProfile());
																																}
																																else
																																{
																																	// Profile styles use their own set order: model
																																	// first, then profile (entry 2092), then section
																																	// (entry 326), with no plan set. Set 1 here
																																	// therefore holds profile entries, unlike most
																																	// branches where index 1 is the plan set.
																																	ProfileStyle profileStyle = thisStyle as ProfileStyle;
																																	if (profileStyle != null)
																																	{
																																		stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																		stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																																		stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																																		stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2722), profileStyle.GetChain3DDisplayStyleModel());
																																		foreach (ProfileDisplayStyleProfileType profileDisplayStyleProfileType in GetEnumValues<ProfileDisplayStyleProfileType>())
																																		{
																																			stroll.DisplayStyleSets[1].DisplayStyles.Add(profileDisplayStyleProfileType.ToString(), profileStyle.GetDisplayStyleProfile(profileDisplayStyleProfileType));
																																		}
																																		// The section set gets exactly one entry, the
																																		// profile marker section style, under key 2742.
																																		stroll.DisplayStyleSets[2].DisplayStyles.Add(StringLookup.StringTable.Get(2742), profileStyle.GetProfileMarkerDisplayStyleSection());
																																	}
																																	else
																																	{
																																		// Profile view styles fill only a plan set, with one
																																		// entry per enum member.
																																		ProfileViewStyle profileViewStyle = thisStyle as ProfileViewStyle;
																																		if (profileViewStyle != null)
																																		{
																																			stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																			foreach (ProfileViewDisplayStyleType profileViewDisplayStyleType in GetEnumValues<ProfileViewDisplayStyleType>())
																																			{
																																				stroll.DisplayStyleSets[0].DisplayStyles.Add(profileViewDisplayStyleType.ToString(), profileViewStyle.GetDisplayStylePlan(profileViewDisplayStyleType));
																																			}
																																		}
																																		else
																																		{
																																			// Projection styles create two sets, profile then
																																			// section, each filled by its own loop over a
																																			// different enum type, so their entry counts are
																																			// independent.
																																			ProjectionStyle projectionStyle = thisStyle as ProjectionStyle;
																																			if (projectionStyle != null)
																																			{
																																				stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																																				stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																																				foreach (ProjectionDisplayStyleProfileType projectionDisplayStyleProfileType in GetEnumValues<ProjectionDisplayStyleProfileType>())
																																				{
																																					stroll.DisplayStyleSets[0].DisplayStyles.Add(projectionDisplayStyleProfileType.ToString(), projectionStyle.GetDisplayStyleProfile(projectionDisplayStyleProfileType));
																																				}
																																				foreach (ProjectionDisplayStyleSectionType projectionDisplayStyleSectionType in GetEnumValues<ProjectionDisplayStyleSectionType>())
																																				{
																																					stroll.DisplayStyleSets[1].DisplayStyles.Add(projectionDisplayStyleSectionType.ToString(), projectionStyle.GetDisplayStyleSection(projectionDisplayStyleSectionType));
																																				}
																																			}
																																			else
																																			{
																																				// Sample line styles use the two-set pattern, with
																																				// model and plan filled together per enum member.
																																				SampleLineStyle sampleLineStyle = thisStyle as SampleLineStyle;
																																				if (sampleLineStyle != null)
																																				{
																																					stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																					stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																					foreach (SampleLineDisplayStyleType sampleLineDisplayStyleType in GetEnumValues<SampleLineDisplayStyleType>())
																																					{
																																						stroll.DisplayStyleSets[0].DisplayStyles.Add(sampleLineDisplayStyleType.ToString(), sampleLineStyle.GetDisplayStyleModel(sampleLineDisplayStyleType));
																																						stroll.DisplayStyleSets[1].DisplayStyles.Add(sampleLineDisplayStyleType.ToString(), sampleLineStyle.GetDisplayStylePlan(sampleLineDisplayStyleType));
																																					}
																																				}
																																				else
																																				{
																																					// Section styles create only a section set, named by
																																					// entry 326, which therefore sits at index 0 here
																																					// rather than at index 2.
																																					SectionStyle sectionStyle = thisStyle as SectionStyle;
																																					if (sectionStyle != null)
																																					{
																																						stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																																						foreach (SectionDisplayStyleSectionType sectionDisplayStyleSectionType in GetEnumValues<SectionDisplayStyleSectionType>())
																																						{
																																							stroll.DisplayStyleSets[0].DisplayStyles.Add(sectionDisplayStyleSectionType.ToString(), sectionStyle.GetDisplayStyleSection(sectionDisplayStyleSectionType));
																																						}
																																					}
																																					else
																																					{
																																						// Section view styles fill only a plan set, with one
																																						// entry per enum member.
																																						SectionViewStyle sectionViewStyle = thisStyle as SectionViewStyle;
																																						if (sectionViewStyle != null)
																																						{
																																							stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																							foreach (SectionViewDisplayStyleType sectionViewDisplayStyleType in GetEnumValues<SectionViewDisplayStyleType>())
																																							{
																																								stroll.DisplayStyleSets[0].DisplayStyles.Add(sectionViewDisplayStyleType.ToString(), sectionViewStyle.GetDisplayStylePlan(sectionViewDisplayStyleType));
																																							}
																																						}
																																						else
																																						{
																																							// Shape styles are the other branch where one loop
																																							// fills several sets: each enum member calls all
																																							// four getters, so model, plan, section and profile
																																							// end with identical counts and keys.
																																							ShapeStyle shapeStyle = thisStyle as ShapeStyle;
																																							if (shapeStyle != null)
																																							{
																																								stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																								stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																								stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																																								stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																																								foreach (ShapeDisplayStyleType shapeDisplayStyleType in GetEnumValues<ShapeDisplayStyleType>())
																																								{
																																									stroll.DisplayStyleSets[0].DisplayStyles.Add(shapeDisplayStyleType.ToString(), shapeStyle.GetDisplayStyleModel(shapeDisplayStyleType));
																																									stroll.DisplayStyleSets[1].DisplayStyles.Add(shapeDisplayStyleType.ToString(), shapeStyle.GetDisplayStylePlan(shapeDisplayStyleType));
																																									stroll.DisplayStyleSets[2].DisplayStyles.Add(shapeDisplayStyleType.ToString(), shapeStyle.GetDisplayStyleSection(shapeDisplayStyleType));
																																									stroll.DisplayStyleSets[3].DisplayStyles.Add(shapeDisplayStyleType.ToString(), shapeStyle.GetDisplayStyleProfile(shapeDisplayStyleType));
																																								}
																																							}
																																							else
																																							{
																																								// Structure styles mirror pipe styles: one fixed
																																								// model entry under key 2790, then separate plan,
																																								// section and profile loops over three different
																																								// enum types.
																																								StructureStyle structureStyle = thisStyle as StructureStyle;
																																								if (structureStyle != null)
																																								{
																																									stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																									stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																									stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																																									stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																																									stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2790), structureStyle.GetDisplayStyleModel());
																																									foreach (StructureDisplayStylePlanType structureDisplayStylePlanType in GetEnumValues<StructureDisplayStylePlanType>())
																																									{
																																										stroll.DisplayStyleSets[1].DisplayStyles.Add(structureDisplayStylePlanType.ToString(), structureStyle.GetDisplayStylePlan(structureDisplayStylePlanType));
																																									}
																																									foreach (StructureDisplayStyleSectionType structureDisplayStyleSectionType in GetEnumValues<StructureDisplayStyleSectionType>())
																																									{
																																										stroll.DisplayStyleSets[2].DisplayStyles.Add(structureDisplayStyleSectionType.ToString(), structureStyle.GetDisplayStyleSection(structureDisplayStyleSectionType));
																																									}
																																									foreach (StructureDisplayStyleProfileType structureDisplayStyleProfileType in GetEnumValues<StructureDisplayStyleProfileType>())
																																									{
																																										stroll.DisplayStyleSets[3].DisplayStyles.Add(structureDisplayStyleProfileType.ToString(), structureStyle.GetDisplayStyleProfile(structureDisplayStyleProfileType));
																																									}
																																								}
																																								else
																																								{
																																									// Pressure pipe styles follow the same four-set
																																									// layout as pipe styles and reuse key 2698 for their
																																									// single model entry.
																																									PressurePipeStyle pressurePipeStyle = thisStyle as PressurePipeStyle;
																																									if (pressurePipeStyle != null)
																																									{
																																										stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																										stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																										stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																																										stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																																										stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2698), pressurePipeStyle.GetDisplayStyleModel());
																																										foreach (PressurePipeDisplayStylePlanType pressurePipeDisplayStylePlanType in GetEnumValues<PressurePipeDisplayStylePlanType>())
																																										{
																																											stroll.DisplayStyleSets[1].DisplayStyles.Add(pressurePipeDisplayStylePlanType.ToString(), pressurePipeStyle.GetDisplayStylePlan(pressurePipeDisplayStylePlanType));
																																										}
																																										foreach (PressurePipeDisplayStyleSectionType pressurePipeDisplayStyleSectionType in GetEnumValues<PressurePipeDisplayStyleSectionType>())
																																										{
																																											stroll.DisplayStyleSets[2].DisplayStyles.Add(pressurePipeDisplayStyleSectionType.ToString(), pressurePipeStyle.GetDisplayStyleSection(pressurePipeDisplayStyleSectionType));
																																										}
																																										foreach (PressurePipeDisplayStyleProfileType pressurePipeDisplayStyleProfileType in GetEnumValues<PressurePipeDisplayStyleProfileType>())
																																										{
																																											stroll.DisplayStyleSets[3].DisplayStyles.Add(pressurePipeDisplayStyleProfileType.ToString(), pressurePipeStyle.GetDisplayStyleProfile(pressurePipeDisplayStyleProfileType));
																																										}
																																									}
																																									else
																																									{
																																										// Pressure fitting styles take their model, plan and
																																										// profile styles from getters without an argument,
																																										// each stored under key 2810 in its own set. Only
																																										// the section set is filled per enum member.
																																										PressureFittingStyle pressureFittingStyle = thisStyle as PressureFittingStyle;
																																										if (pressureFittingStyle != null)
																																										{
																																											stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																											stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																											stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																																											stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																																											stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2810), pressureFittingStyle.GetDisplayStyleModel());
																																											stroll.DisplayStyleSets[1].DisplayStyles.Add(StringLookup.StringTable.Get(2810), pressureFittingStyle.GetDisplayStylePlan());
																																											foreach (PressureFittingDisplayStyleSectionType pressureFittingDisplayStyleSectionType in GetEnumValues<PressureFittingDisplayStyleSectionType>())
																																											{
																																												stroll.DisplayStyleSets[2].DisplayStyles.Add(pressureFittingDisplayStyleSectionType.ToString(), pressureFittingStyle.GetDisplayStyleSection(pressureFittingDisplayStyleSectionType));
																																											}
																																											stroll.DisplayStyleSets[3].DisplayStyles.Add(StringLookup.StringTable.Get(2810), pressureFittingStyle.GetDisplayStyleProfile());
																																										}
																																										else
																																										{
																																											// Pressure appurtenance styles use the same layout
																																											// as pressure fittings, with key 2828 for the three
																																											// single entries and a per-member loop for the
																																											// section set.
																																											PressureAppurtenanceStyle pressureAppurtenanceStyle = thisStyle as PressureAppurtenanceStyle;
																																											if (pressureAppurtenanceStyle != null)
																																											{
																																												stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																												stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																												stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																																												stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																																												stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2828), pressureAppurtenanceStyle.GetDisplayStyleModel());
																																												stroll.DisplayStyleSets[1].DisplayStyles.Add(StringLookup.StringTable.Get(2828), pressureAppurtenanceStyle.GetDisplayStylePlan());
																																												foreach (PressureAppurtenanceDisplayStyleSectionType pressureAppurtenanceDisplayStyleSectionType in GetEnumValues<PressureAppurtenanceDisplayStyleSectionType>())
																																												{
																																													stroll.DisplayStyleSets[2].DisplayStyles.Add(pressureAppurtenanceDisplayStyleSectionType.ToString(), pressureAppurtenanceStyle.GetDisplayStyleSection(pressureAppurtenanceDisplayStyleSectionType));
																																												}
																																												stroll.DisplayStyleSets[3].DisplayStyles.Add(StringLookup.StringTable.Get(2828), pressureAppurtenanceStyle.GetDisplayStyleProfile());
																																											}
																																											else
																																											{
																																												// View frame styles add one plan set holding a
																																												// single boundary entry under key 2856.
																																												ViewFrameStyle viewFrameStyle = thisStyle as ViewFrameStyle;
																																												if (viewFrameStyle != null)
																																												{
																																													stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																													stroll.DisplayStyleSets[0].DisplayStyles.Add(StringLookup.StringTable.Get(2856), viewFrameStyle.GetViewFrameBoundaryDisplayStylePlan());
																																												}
																																												else
																																												{
																																													// Superelevation view styles fill one plan set per
																																													// member of SuperElevationViewDisplayStyleType,
																																													// whose capitalisation differs from the style class
																																													// name.
																																													SuperelevationViewStyle superelevationViewStyle = thisStyle as SuperelevationViewStyle;
																																													if (superelevationViewStyle != null)
																																													{
																																														stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																														foreach (SuperElevationViewDisplayStyleType superElevationViewDisplayStyleType in GetEnumValues<SuperElevationViewDisplayStyleType>())
																																														{
																																															stroll.DisplayStyleSets[0].DisplayStyles.Add(superElevationViewDisplayStyleType.ToString(), superelevationViewStyle.GetDisplayStylePlan(superElevationViewDisplayStyleType));
																																														}
																																													}
																																													else
																																													{
																																														// Surface styles use the alignment and parcel
																																														// pattern: model and plan sets filled per enum
																																														// member, plus a single section entry under key
																																														// 2894.
																																														SurfaceStyle surfaceStyle = thisStyle as SurfaceStyle;
																																														if (surfaceStyle != null)
																																														{
																																															stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																															stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																															stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																																															foreach (SurfaceDisplayStyleType surfaceDisplayStyleType in GetEnumValues<SurfaceDisplayStyleType>())
																																															{
																																																stroll.DisplayStyleSets[0].DisplayStyles.Add(surfaceDisplayStyleType.ToString(), surfaceStyle.GetDisplayStyleModel(surfaceDisplayStyleType));
																																																stroll.DisplayStyleSets[1].DisplayStyles.Add(surfaceDisplayStyleType.ToString(), surfaceStyle.GetDisplayStylePlan(surfaceDisplayStyleType));
																																															}
																																															stroll.DisplayStyleSets[2].DisplayStyles.Add(StringLookup.StringTable.Get(2894), surfaceStyle.GetDisplayStyleSection());
																																														}
																																														else
																																														{
																																															// Survey figure styles create four sets. Model and
																																															// plan are filled together from one enum, while
																																															// section and profile each loop over their own enum,
																																															// so counts can differ between the first two sets
																																															// and the last two.
																																															SurveyFigureStyle surveyFigureStyle = thisStyle as SurveyFigureStyle;
																																															if (surveyFigureStyle != null)
																																															{
																																																stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																																stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																																stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(326)));
																																																stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(2092)));
																																																foreach (SurveyFigureDisplayType surveyFigureDisplayType in GetEnumValues<SurveyFigureDisplayType>())
																																																{
																																																	stroll.DisplayStyleSets[0].DisplayStyles.Add(surveyFigureDisplayType.ToString(), surveyFigureStyle.GetDisplayStyleModel(surveyFigureDisplayType));
																																																	stroll.DisplayStyleSets[1].DisplayStyles.Add(surveyFigureDisplayType.ToString(), surveyFigureStyle.GetDisplayStylePlan(surveyFigureDisplayType));
																																																}
																																																foreach (SurveyFigureSectionDisplayType surveyFigureSectionDisplayType in GetEnumValues<SurveyFigureSectionDisplayType>())
																																																{
																																																	stroll.DisplayStyleSets[2].DisplayStyles.Add(surveyFigureSectionDisplayType.ToString(), surveyFigureStyle.GetDisplayStyleSection(surveyFigureSectionDisplayType));
																																																}
																																																foreach (SurveyFigureProfileDisplayType surveyFigureProfileDisplayType in GetEnumValues<SurveyFigureProfileDisplayType>())
																																																{
																																																	stroll.DisplayStyleSets[3].DisplayStyles.Add(surveyFigureProfileDisplayType.ToString(), surveyFigureStyle.GetDisplayStyleProfile(surveyFigureProfileDisplayType));
																																																}
																																															}
																																															else
																																															{
																																																// Survey network styles use the two-set pattern,
																																																// with model and plan filled together per enum
																																																// member.
																																																SurveyNetworkStyle surveyNetworkStyle = thisStyle as SurveyNetworkStyle;
																																																if (surveyNetworkStyle != null)
																																																{
																																																	stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																																	stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																																	foreach (SurveyNetworkDisplayStyleType surveyNetworkDisplayStyleType in GetEnumValues<SurveyNetworkDisplayStyleType>())
																																																	{
																																																		stroll.DisplayStyleSets[0].DisplayStyles.Add(surveyNetworkDisplayStyleType.ToString(), surveyNetworkStyle.GetDisplayStyleModel(surveyNetworkDisplayStyleType));
																																																		stroll.DisplayStyleSets[1].DisplayStyles.Add(surveyNetworkDisplayStyleType.ToString(), surveyNetworkStyle.GetDisplayStylePlan(surveyNetworkDisplayStyleType));
																																																	}
																																																}
																																																else
																																																{
																																																	// The type name is fully qualified because
																																																	// Autodesk.AutoCAD.DatabaseServices, also imported
																																																	// here, declares its own TableStyle, so the short
																																																	// name would be ambiguous.
																																																	Autodesk.Civil.DatabaseServices.Styles.TableStyle tableStyle = thisStyle as Autodesk.Civil.DatabaseServices.Styles.TableStyle;
																																																	if (tableStyle != null)
																																																	{
																																																		stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(244)));
																																																		stroll.DisplayStyleSets.Add(new DisplayStyleSet(StringLookup.StringTable.Get(286)));
																																																		foreach (TableDisplayStyleType tableDisplayStyleType in GetEnumValues<TableDisplayStyleType>())
																																																		{
																																																			// Each model and plan lookup is wrapped in its own
																																																			// try/catch that discards any exception. An enum
																																																			// member whose getter or Add call throws is skipped
																																																			// for that set only, so the model and plan sets can
																																																			// end with different counts. For example, if one of
																																																			// five members fails only for plan, set 0 holds five
																																																			// entries and set 1 holds four.
																																																			try
																																																			{
																																																				stroll.DisplayStyleSets[0].DisplayStyles.Add(tableDisplayStyleType.ToString(), tableStyle.GetDisplayStyleModel(tableDisplayStyleType));
																																																			}
																																																			catch
																																																			{
																																																			}
																																																			try
																																																			{
																																																				stroll.DisplayStyleSets[1].DisplayStyles.Add(tableDisplayStyleType.ToString(), tableStyle.GetDisplayStylePlan(tableDisplayStyleType));
																																																			}
																																																			catch
																																																			{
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
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// A style that matches none of the types above, and is not a band style, comes back
			// with only what the StyleLayerResidentObjects constructor set up, so callers cannot
			// tell an unsupported type from a supported one that has no entries.
			return stroll;
		}
	}
}
