/*
 * Assigns drawing objects to the subassembly targets of a Civil 3D corridor. MapAllTargetObjects
 * opens the named corridor for write and expands the target rows by subassembly count. For each
 * baseline region flagged for processing, it pairs each row with an unused target slot, filters
 * candidate objects by type and by the row's filters, and writes their ids back before rebuilding
 * the corridor. GetMappingStatistics runs the same type selection and filtering without changing
 * the drawing. SelectedTypes builds the accepted-type list that GetTargetTypes narrows for each
 * target kind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DataShortcuts;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using Autodesk.Civil;
using Autodesk.Aec.PropertyData.DatabaseServices;


namespace TELBEZO.CIM.CorridorMapper.Classes
{
	public class TargetMapping
	{
        /// <summary>
        /// Keeps an object when its Type is in targetTypes and any one filter matches: its layer,
        /// any of its display style layers, its "Type + separator + Style" key in StyleFilters,
        /// both name and description checks together, or its handle. The result is a new list, and
        /// allObjects is left unchanged.
        /// </summary>
        public static List<TargetObject> GetFilteredTargetObjects(bool includeXrefs, List<TargetObject> allObjects, SubassemblyTargetData targetData, List<string> targetTypes ) 
		{
			List<TargetObject> targetObjects = new List<TargetObject>();
			if (includeXrefs)
			{
				targetObjects = allObjects.Where(targetObject =>
				  targetTypes.Contains(targetObject.Type) &&
				  (targetData.LayerFilters.Contains(targetObject.Layer) ||
					targetData.LayerFilters.Any(layer => targetObject.DisplayStyleLayers.Any(displayStylelayer => displayStylelayer == layer)) ||
				  targetData.StyleFilters.Contains(targetObject.Type + MapperStatics.Seperator + targetObject.Style) ||
				  (TargetObject.ShouldIncludeName(targetObject.Name, targetData.CommittedObjectNameFilter, targetObject.Description, targetData.CommittedObjectDescriptionFilter) &&
				  TargetObject.ShouldIncludeDesc(targetObject.Name, targetData.CommittedObjectNameFilter, targetObject.Description, targetData.CommittedObjectDescriptionFilter)) ||
					targetData.ObjectHandles.Contains(targetObject.Handle))).ToList();
			}
			else
			{
				// Same test as above, except objects flagged isXref are rejected before any filter
				// is checked.
				targetObjects = allObjects.Where(targetObject =>
				  !targetObject.isXref &&
					targetTypes.Contains(targetObject.Type) &&
				  (targetData.LayerFilters.Contains(targetObject.Layer) ||
					targetData.LayerFilters.Any(layer => targetObject.DisplayStyleLayers.Any(displayStylelayer => displayStylelayer == layer)) ||
				  targetData.StyleFilters.Contains(targetObject.Type + MapperStatics.Seperator + targetObject.Style) ||
				  (TargetObject.ShouldIncludeName(targetObject.Name, targetData.CommittedObjectNameFilter, targetObject.Description, targetData.CommittedObjectDescriptionFilter) &&
				  TargetObject.ShouldIncludeDesc(targetObject.Name, targetData.CommittedObjectNameFilter, targetObject.Description, targetData.CommittedObjectDescriptionFilter)) ||
					targetData.ObjectHandles.Contains(targetObject.Handle))).ToList();
			}
			return targetObjects;
		}

		/// <summary>
		/// Assigns the filtered ids to targetInfo. If that assignment throws, it retries with every
		/// feature line removed and reports each one removed by name. Afterwards, TargetToOption is
		/// copied only when more than one id is assigned.
		/// </summary>
		static void AddTargetObjectsToTargetInfo(Autodesk.Civil.DatabaseServices.SubassemblyTargetInfo targetInfo, List<TargetObject> targetObjects, SubassemblyTargetData targetData)
		{
			// Build the collection of object ids to be used as input
			Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection oc = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();

			// Any exception in building or assigning the collection sends control to the
			// feature-line retry below.
			try
			{
				foreach (TargetObject targetObject in targetObjects)
				{
					oc.Add(targetObject.Id);
				}
				targetInfo.TargetIds = oc;
			}
			catch
			{
				Editor edt = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
				Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection wocId = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
				try
				{

					// If the failure happened inside the Add loop, oc holds only the ids added
					// before it.
					foreach (ObjectId entId in oc)
					{
						// Compares DXF class names without regard to case, so any entity whose
						// class differs from FeatureLine is kept.
						if (String.Compare(entId.ObjectClass.DxfName, RXObject.GetClass(typeof(FeatureLine)).DxfName, true) != 0)
						{
							wocId.Add(entId);
						}
						else
						{
							// A short read-only transaction of its own, used only to read the
							// feature line's name for the message.
							using (Transaction tr=Commands.StartTransactionWithActiveDoc())
							{

								FeatureLine featureLine = (FeatureLine)tr.GetObject(entId, OpenMode.ForRead);
								edt.WriteMessage($"{Environment.NewLine} Did not included {featureLine.Name} of type {targetInfo.TargetType.ToString()}");

								tr.Commit();
							}
							
						}
					}
					targetInfo.TargetIds = wocId;
				}
				catch (System.Exception ex)
				{
					// A failure during the retry is only written to the command line, and
					// TargetIds keeps whatever it held before.
					edt.WriteMessage($"{Environment.NewLine} {ex.Message}");
				}
			}
			if (targetInfo.TargetIds.Count > 1)
			{
				// Converts by member name, so the text of the row's TargetToOption must spell a
				// SubassemblyTargetToOption member, or Enum.Parse throws.
				targetInfo.TargetToOption = (SubassemblyTargetToOption)(Enum.Parse(typeof(SubassemblyTargetToOption), targetData.TargetToOption.ToString()));
			}
		}

		/// <summary>
		/// Returns "Left", "Right" or "Neutral" for an object relative to a baseline's alignment.
		/// Both curves are projected onto the Z=0 plane. It finds the baseline point nearest the
		/// object, then the object point nearest that. The sign of the cross product of the
		/// alignment tangent with the vector between them gives the side. Surfaces and entities
		/// that are not curves return "Neutral".
		/// </summary>
		internal static string GetOffsetSide(SubassemblyTargetData targetData, ObjectId objectId)
		{
			Side side = Side.Neutral;
			using (Transaction tr = Commands.StartTransactionWithActiveDoc())
			{
				using (Corridor corridor = tr.GetObject(DrawingSource.GetCorridor(targetData.CorridorName), OpenMode.ForRead) as Corridor)
				{
					using (Autodesk.AutoCAD.DatabaseServices.Entity entity = tr.GetObject(objectId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity)
					{
						using (Autodesk.AutoCAD.Geometry.Plane plane = new Autodesk.AutoCAD.Geometry.Plane(Autodesk.AutoCAD.Geometry.Point3d.Origin, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis))
						{
							Autodesk.AutoCAD.DatabaseServices.Curve curveToIntersect = null;

							Autodesk.Civil.DatabaseServices.Entity ce = entity as Autodesk.Civil.DatabaseServices.Entity;
							if (ce != null)
							{
								// A surface gives no curve to compare, so it falls through to
								// Neutral.
								curveToIntersect = (entity is Autodesk.Civil.DatabaseServices.Surface) ? null : ce.BaseCurve;
							}
							else
							{
								Autodesk.AutoCAD.DatabaseServices.Curve c = entity as Autodesk.AutoCAD.DatabaseServices.Curve;
								if (c != null)
								{
									curveToIntersect = c;
								}
							}
							if (curveToIntersect != null)
							{
								// Projecting to Z=0 keeps elevation differences out of the
								// distance search.
								Curve3d curve = curveToIntersect.GetOrthoProjectedCurve(plane).GetGeCurve();

								double offsetSide = 0.0;
								Baseline selectedBaseline = corridor.Baselines[targetData.BaselineName];
								using (Autodesk.Civil.DatabaseServices.Alignment baseAlignment = tr.GetObject(selectedBaseline.AlignmentId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Alignment)
								{
									using (Autodesk.AutoCAD.DatabaseServices.Polyline polyline = tr.GetObject(baseAlignment.GetPolyline(), OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline)
									{
										Curve3d baselineCurve = (((Autodesk.AutoCAD.DatabaseServices.Curve)polyline).GetOrthoProjectedCurve(plane)).GetGeCurve();
										// The first result is taken as the point on the baseline
										// curve nearest the object's curve.
										var xcollection = baselineCurve.GetProjectedClosestPointTo(curve,Vector3d.ZAxis);
										var intersectPoint =xcollection.First().Point;
										
										Point3d closestPoint = curve.GetProjectedClosestPointTo(intersectPoint, Vector3d.ZAxis).Point;

										// Both points are lowered by the same Z, so the vector
										// between them lies in plan.
										Point3d pointOnCurve = intersectPoint.Subtract(new Autodesk.AutoCAD.Geometry.Vector3d(0, 0, intersectPoint.Z));
										Point3d point = closestPoint.Subtract(new Autodesk.AutoCAD.Geometry.Vector3d(0, 0, intersectPoint.Z));

										// The alignment's tangent direction at the baseline point.
										Autodesk.AutoCAD.Geometry.Vector3d ppv =
										  ((Autodesk.AutoCAD.DatabaseServices.Curve)baseAlignment).GetFirstDerivative(intersectPoint);

										Vector3d vectorToCurve = pointOnCurve.GetVectorTo(point);

										// Example: tangent (1,0,0) and vector (0,2,0) give Z = 1*2
										// - 0*0 = 2, which is Left. The vector (0,-2,0) gives -2,
										// which is Right. A zero result means the points coincide
										// or lie along the tangent.
										offsetSide = ppv.CrossProduct(vectorToCurve).Z;
									}
								}
								if (offsetSide > 0)
								{
									side = Side.Left;
								}
								else if (offsetSide < 0)
								{
									side = Side.Right;
								}
								else
								{
									side = Side.Neutral;
								}
							}
						}
					}
				}
			}
			return side.ToString();
		}

        /// <summary>
        /// Despite the name, this repeats each row NumberOfSubassemblies times in a row, reusing
        /// the same object reference. For example, A (2) and B (1) become A, A, B. A count of zero
        /// or less drops the row. One entry then exists per subassembly slot to be consumed during
        /// mapping.
        /// </summary>
        internal static BindingList<SubassemblyTargetData> RemoveRepetitions(BindingList<SubassemblyTargetData> inputtargetData)
        {
            BindingList<SubassemblyTargetData> newTargetData = new BindingList<SubassemblyTargetData>();

            for(int i = 0; i < inputtargetData.Count; i++)
            {
                var currentAssembly = inputtargetData[i];
                for(int j = currentAssembly.NumberOfSubassemblies; j > 0; j--)
                {
                    newTargetData.Add(currentAssembly);
                }
            }
            return newTargetData;
        }

		internal static void MapAllTargetObjects(MappingData mappingData, bool includeXrefs, List<Type> acceptableTypes, List<TargetObject> allObjects)
		{
			using (Transaction tr = Commands.StartTransactionWithActiveDoc())
			{
				using (Corridor corridor = tr.GetObject(DrawingSource.GetCorridor(mappingData.CorridorName), OpenMode.ForWrite) as Corridor)
				{
					if (corridor!=null)
					{
						// The expanded list is built once and reused for every region.
						var updatedTargetData = RemoveRepetitions(mappingData.TargetData);
						foreach (Baseline baseline in corridor.Baselines)
						{
							// Only baselines and regions flagged NeedsProcessing are changed.
							if (baseline.NeedsProcessing)
							{
								foreach (BaselineRegion BaselineRegion in baseline.BaselineRegions)
								{
									if (BaselineRegion.NeedsProcessing)
									{
										// The target infos in this collection are edited in place
										// and stored back by SetTargets below.
										Autodesk.Civil.DatabaseServices.SubassemblyTargetInfoCollection targets =
										  BaselineRegion.GetTargets();

										List<SubassemblyTargetData> ctdmList = new List<SubassemblyTargetData>();

										foreach (SubassemblyTargetData targetData in updatedTargetData)
										{
											// A row applies only to the region whose name and
											// baseline name both match.
											if (targetData.RegionName == BaselineRegion.Name && targetData.BaselineName == baseline.Name)
											{
												ctdmList.Add(targetData);
											}
										}
										// A working copy, so each target slot can be claimed by at
										// most one row.
										List<Autodesk.Civil.DatabaseServices.SubassemblyTargetInfo> workingTargets = new List<Autodesk.Civil.DatabaseServices.SubassemblyTargetInfo>();
										foreach (Autodesk.Civil.DatabaseServices.SubassemblyTargetInfo targetInfo in targets)
										{
											workingTargets.Add(targetInfo);
										}
										
										for (int i = 0; i < ctdmList.Count; i++)
										{
											SubassemblyTargetData targetData = ctdmList[i];
											// The first unclaimed slot that
											// CompareSubAssemblyTargetData accepts for this row.
											Autodesk.Civil.DatabaseServices.SubassemblyTargetInfo targetInfo = workingTargets.FirstOrDefault(ti => DrawingSource.CompareSubAssemblyTargetData(targetData, ti));
											if (targetInfo != null)
											{
												List<string> targetTypes = new List<string>();
												// Surface targets always use grid and TIN surfaces,
												// whatever the include flags say.
												if (targetData.TargetType == MapperStatics.TargetTypeSurface)
												{
													targetTypes.Add(MapperStatics.GridSurface);
													targetTypes.Add(MapperStatics.TinSurface);
												}
												else
												{
													targetTypes = GetTargetTypes(targetData.TargetType, acceptableTypes);
												}

												List<TargetObject> targetObjects = GetFilteredTargetObjects(includeXrefs, allObjects, targetData, targetTypes);
												AddTargetObjectsToTargetInfo(targetInfo, targetObjects, targetData);

												// Removes the used row and slot and steps i back so
												// the row that shifted into index i is tested next.
												// A row with no matching slot stays and is skipped,
												// so the duplicates A, A claim two successive
												// matching slots.
												ctdmList.RemoveAt(i);
												workingTargets.Remove(targetInfo);
												i -= 1;
											}
										}
										BaselineRegion.SetTargets(targets);
									}
								}
							}
						}
					}

					// call rebuild corridor
					corridor.Rebuild();

					// Commits, then enables and flushes graphics so the rebuilt corridor is
					// redrawn.
					tr.Commit();
					DrawingSource.GetDatabase().TransactionManager.EnableGraphicsFlush(true);
					DrawingSource.GetDatabase().TransactionManager.QueueForGraphicsFlush();
					Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
				}
			}
		}
		/// <summary>
		/// Adds one type per enabled flag. With no flags set, the list is empty, so width and slope
		/// targets get no types and match nothing.
		/// </summary>
		internal static List<Type> SelectedTypes(MappingData data)
		{
			List<Type> acceptableTypes = new List<Type>();
			if (data.IncludePolylines)
			{
				acceptableTypes.Add(MapperStatics.PolylineType);
			}
			if (data.IncludeSurveyFigures)
			{
				acceptableTypes.Add(MapperStatics.SurveyFigureType);
			}
			if (data.IncludeProfiles)
			{
				acceptableTypes.Add(MapperStatics.ProfileType);
			}
			if (data.IncludeFeatureLines)
			{
				acceptableTypes.Add(MapperStatics.FeatureLineType);
			}
			if (data.IncludeAlignments)
			{
				acceptableTypes.Add(MapperStatics.AlignmentType);
			}
			if (data.Include3DPolylines)
			{
				acceptableTypes.Add(MapperStatics.Polyline3DType);
			}

			return acceptableTypes;
		}
		/// <summary>
		/// Uses the unexpanded rows, so each row counts once. Each row's NumberOfTargets is
		/// overwritten as a side effect. The surface total counts rows with at least one picked
		/// handle, not matched objects. Width and slope totals sum the matched counts, and any
		/// other target type adds to no total.
		/// </summary>
		internal static void GetMappingStatistics(MappingData data, List<Type> acceptableTypes, out int surfaceCount, out int widthCount, out int slopeCount)
		{
			surfaceCount = 0;
			widthCount = 0;
			slopeCount = 0;
			// Objects are read from the drawing once and shared by every row.
			List<TargetObject> allObjects = DrawingSource.GetTargetObjects();
			foreach (SubassemblyTargetData ctd in data.TargetData)
			{
				bool includeXrefs = data.IncludeXrefs;
				List<string> targetTypes = new List<string>();
				if (ctd.TargetType == MapperStatics.TargetTypeSurface)
				{
					targetTypes.Add(MapperStatics.GridSurface);
					targetTypes.Add(MapperStatics.TinSurface);
				}
				else
				{
					targetTypes = GetTargetTypes(ctd.TargetType, acceptableTypes);
				}

				List<TargetObject> targetObjects = GetFilteredTargetObjects(includeXrefs, allObjects, ctd,targetTypes);

				ctd.NumberOfTargets = targetObjects.Count;
				if (ctd.TargetType == MapperStatics.TargetTypeSurface)
				{
					if (ctd.ObjectHandles.Count != 0)
						surfaceCount += 1;
				}
				else if (ctd.TargetType == MapperStatics.TargetTypeWidthOffset)
				{
					widthCount += ctd.NumberOfTargets;
				}
				else if (ctd.TargetType == MapperStatics.TargetTypeSlopeElevation)
				{
					slopeCount += ctd.NumberOfTargets;
				}
			}
		}
		/// <summary>
		/// Maps a target kind to the object type names accepted for it. Width/offset allows
		/// alignments, feature lines, polylines and survey figures. Slope/elevation allows feature
		/// lines, 3D polylines, profiles and survey figures. Both lists are limited to the accepted
		/// types.
		/// </summary>
		internal static List<string> GetTargetTypes(string targetType, List<Type> acceptableTypes)
		{
			List<string> targetTypes = new List<string>();
			if (targetType == MapperStatics.TargetTypeWidthOffset)
			{
				if (acceptableTypes.Contains(MapperStatics.AlignmentType))
				{
					targetTypes.Add(MapperStatics.Alignment);
				}
				if (acceptableTypes.Contains(MapperStatics.FeatureLineType))
				{
					targetTypes.Add(MapperStatics.FeatureLine);
				}
				if (acceptableTypes.Contains(MapperStatics.PolylineType))
				{
					targetTypes.Add(MapperStatics.Polyline);
				}
				if (acceptableTypes.Contains(MapperStatics.SurveyFigureType))
				{
					targetTypes.Add(MapperStatics.SurveyFigure);
				}
			}
			else if (targetType == MapperStatics.TargetTypeSlopeElevation)
			{
				if (acceptableTypes.Contains(MapperStatics.FeatureLineType))
				{
					targetTypes.Add(MapperStatics.FeatureLine);
				}
				if (acceptableTypes.Contains(MapperStatics.Polyline3DType))
				{
					targetTypes.Add(MapperStatics.Polyline3d);
				}
				if (acceptableTypes.Contains(MapperStatics.ProfileType))
				{
					targetTypes.Add(MapperStatics.Profile);
				}
				if (acceptableTypes.Contains(MapperStatics.SurveyFigureType))
				{
					targetTypes.Add(MapperStatics.SurveyFigure);
				}
			}
			else
			{
				// Any other kind is treated as a surface target and ignores acceptableTypes.
				targetTypes.Add(MapperStatics.GridSurface);
				targetTypes.Add(MapperStatics.TinSurface);
			}
			return targetTypes;
		}
		
	}
}
