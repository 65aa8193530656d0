using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	/// <summary>
	/// Function class.
	/// </summary>
	internal static partial class OFA
	{
		// ---------- PRIVATE MEMBERS ----------

		private static object sharedObject1 = new object();

		private static object sharedObject2 = new object();

		private static object sharedObject3 = new object();

		/// <summary>
		/// Parallel options used by the algorithm.
		/// </summary>
		private static ParallelOptions parallelOptions = new ParallelOptions();

		// ---------- INTERNAL MEMBERS ----------

		/// <summary>
		/// Category Id to use for Passage Point elements.
		/// </summary>
		internal static string PassagePointCategoryId;

		/// <summary>
		/// Category Id to use for Target Point elements.
		/// </summary>
		internal static string TargetPointCategoryId;

		/// <summary>
		/// DLL Version.
		/// </summary>
		internal static int DllVersion;

		/// <summary>
		/// Flag indicating if the OFA data is dirty and needs to be re-written, even with no changes made.
		/// </summary>
		internal static string IsOFADataDirty;

		/// <summary>
		/// Progress handler.
		/// </summary>
		private static ProgressEventHandler progressEventHandler;

		/// <summary>
		/// Function Class for the OFA
		/// </summary>
		internal static EventLoggingDSFunctions EventLoggingDSF;

		// ---------- INTERNAL FUNCTIONS ----------

		/// <summary>
		/// Get the first level in the list that corresponds to the given elevation.
		/// </summary>
		/// <param name="levels">List of levels in a building.</param>
		/// <param name="elevation">Elevation of a point.</param>
		/// <param name="allowOffsetLevels">Allow offset levels for empty level information.</param>
		/// <param name="allowBelowEmptyLevels">Allow levels below given elevation for empty level information.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static RevitLevel GetLevel(List<RevitLevel> levels, double elevation, bool allowOffsetLevels, bool allowBelowEmptyLevels)
		{
			RevitLevel found = null;

			// Only levels with a null Id are considered unless allowOffsetLevels is set. The first
			// match in list order is returned, or null if none match.
			foreach (RevitLevel level in levels.Where(level => allowOffsetLevels || level.Id == null))
			{
				// With allowBelowEmptyLevels set, any level whose top lies above the elevation
				// also matches, so the earliest such level in the list wins even if it lies lower.
				if (AreAlmostEqual(elevation, level.Elevation) || (allowBelowEmptyLevels && elevation < level.TopElevation))
				{
					found = level;
					break;
				}
			}

			return found;
		}

		/// <summary>
		/// Get a list of levels that straddle the given range.
		/// </summary>
		/// <param name="levels">List of levels in a building.</param>
		/// <param name="elevMin">Minimum elevation of a range.</param>
		/// <param name="elevMax">Maximum elevation of a range.</param>
		/// <param name="allowOffsetLevels">Allow offset levels for empty level information.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static List<RevitLevel> GetLevelsFromRange(List<RevitLevel> levels, double elevMin, double elevMax, bool allowOffsetLevels)
		{
			List<RevitLevel> matches = new List<RevitLevel>();

			foreach (RevitLevel level in levels.Where(level => allowOffsetLevels || level.Id == null))
			{
				// The 1e-6 tolerance excludes levels that only touch the range at an edge. A level
				// spanning 10..20 does not match a range of 20..30.
				if (elevMin < level.TopElevation - Math.Pow(10, -6) && elevMax > level.Elevation + Math.Pow(10, -6))
				{
					matches.Add(level);
				}
			}

			return matches;
		}

		/// <summary>
		/// Get a list of levels that straddle the given elevation and offset.
		/// </summary>
		/// <param name="levels">List of levels in a building.</param>
		/// <param name="elevMin">Elevation (typically head) of a point.</param>
		/// <param name="elevMax">Elevation (typically foot) of a point.</param>
		/// <param name="allowOffsetLevels">Allow offset levels for empty level information.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static List<RevitLevel> GetLevelsPerOccupantHeight(List<RevitLevel> levels, double elevMin, double elevMax, bool allowOffsetLevels)
		{
			List<RevitLevel> matches = new List<RevitLevel>();

			foreach (RevitLevel level in levels)
			{
				// This test uses fixed offsets from the level elevation rather than TopElevation.
				// allowOffsetLevels raises the lower bound instead of filtering on Id, as the
				// other lookups do.
				if (elevMin < level.Elevation + 7 && elevMax > level.Elevation + (allowOffsetLevels ? 0.7 : 0))
				{
					matches.Add(level);
				}
			}

			return matches;
		}

		/// <summary>
		/// Get a SpatialElement based on the given information or make a new one if not solved for.
		/// </summary>
		/// <param name="doc">Document for use when creating new room.</param>
		/// <param name="phase">Phase for use when creating new room.</param>
		/// <param name="pointUV">UV position for use in locating a SpatialElement.</param>
		/// <param name="level">RevitLevel for level-specific SpatialElements.</param>
		/// <param name="rooms">IEnumerable of RevitSpatialElements.</param>
		/// <param name="doUseBoundaryLines">Flag indicating whether or not to temporarily create boundary lines around the new room.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static RevitSpatialElement GetSpatialElement(Autodesk.Revit.DB.Document doc, RevitPhase phase, UV pointUV, RevitLevel level, IEnumerable<RevitSpatialElement> rooms, bool doUseBoundaryLines)
		{
			RevitSpatialElement revitSpatialElement = null;
			//
			//Find existing room at (u, v)
			//
			revitSpatialElement = rooms.FirstOrDefault(arg => arg.LevelId == level.Id && arg.ContainsPoint(pointUV));

			//
			//Create new room if no match
			//
			if (revitSpatialElement == null)
			{
				double topLevel = level.Elevation;

				using (TransactionGroup transactionGroup = new TransactionGroup(doc)) // Need TransactionGroup so there isn't a bunch of "Delete Room" tickers in the Undo box.
				{
					transactionGroup.Start("OFA Create Room");
					using (Transaction transaction1 = new Transaction(doc))
					{
						// Help with failure errors.
						GetSuccessfulUndoableTransaction(transaction1, true, false);

						transaction1.Start("OFA Create Room");
						Room room;
						// GetExtents is called with a pad ratio of 0.50. An X extent of 0..100
						// becomes -50..150, which keeps the rectangle clear of every element on
						// the level.
						if (doUseBoundaryLines)
						{
							// Get a bounding box around all revit elements to bind the temp. boundary lines.
							GetExtents(doc, phase, level.Id, 0.50, out double xMin, out double xMax, out double yMin, out double yMax);

							// The four lines form a closed rectangle at the level elevation, each
							// starting where the previous one ends, so the room can always close
							// against them.
							CurveArray curveArray = new CurveArray();
							curveArray.Append(Line.CreateBound(new XYZ(xMin, yMin, topLevel), new XYZ(xMin, yMax, topLevel)));
							curveArray.Append(Line.CreateBound(new XYZ(xMin, yMax, topLevel), new XYZ(xMax, yMax, topLevel)));
							curveArray.Append(Line.CreateBound(new XYZ(xMax, yMax, topLevel), new XYZ(xMax, yMin, topLevel)));
							curveArray.Append(Line.CreateBound(new XYZ(xMax, yMin, topLevel), new XYZ(xMin, yMin, topLevel)));
							// Room boundary lines are created in a view, so a floor plan is made
							// for the level. It is discarded along with everything else when the
							// group rolls back.
							ViewPlan viewPlan = ViewPlan.Create(doc, ((Element)GetViewFamilyType(doc, ViewType.FloorPlan, null)).Id, level.Id);
							Plane geometryPlane = NewGeometryPlane(doc.Application, XYZ.BasisZ, XYZ.Zero.Add(XYZ.BasisZ.Multiply(level.Elevation)));
							SketchPlane sketchPlane = SketchPlane.Create(doc, geometryPlane);
							doc.Create.NewRoomBoundaryLines(sketchPlane, curveArray, (View)viewPlan);
						}

						room = doc.Create.NewRoom(doc.GetElement(level.Id) as Autodesk.Revit.DB.Level, pointUV);
						transaction1.Commit();

						// Hack: Do not create room if enclosing walls aren't found.
						if (room.Area > 0d)
						{
							revitSpatialElement = new RevitSpatialElement(ElementId.InvalidElementId, ((SpatialElement)room).Level, room.BaseOffset, ((SpatialElement)room).GetBoundarySegments(GetSpatialElementBoundaryOptions()), string.Empty, pointUV, 0d);
						}
					}

					// Rolling the group back removes the temporary room and any boundary lines,
					// plan view and sketch plane made with it. Only the RevitSpatialElement built
					// from the room survives, so its boundary segments must be read before this
					// line.
					transactionGroup.RollBack();
				}				
			}

			return revitSpatialElement;
		}

		/// <summary>
		/// Create a bounding box around all revit elements to bind the temp. boundary lines.
		/// </summary>
		/// <param name="doc">Revit Document.</param>
		/// <param name="phase">Revit Phase whose model elements we are analyzing.</param>
		/// <param name="levelId">Id of the level whose elements are available to be analyzed.</param>
		/// <param name="padRatio">Ratio by which to pad the extents and make the bounding box larger.</param>
		/// <param name="xMin">Minimum X value among all Revit Elements for the given level.</param>
		/// <param name="xMax">Maximum X value among all Revit Elements for the given level.</param>
		/// <param name="yMin">Minimum Y value among all Revit Elements for the given level.</param>
		/// <param name="yMax">Maximum Y value among all Revit Elements for the given level.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void GetExtents(Autodesk.Revit.DB.Document doc, RevitPhase phase, Autodesk.Revit.DB.ElementId levelId, double padRatio, out double xMin, out double xMax, out double yMin, out double yMax)
		{
			// The extents start inverted so that the first bounding box found replaces all four
			// values.
			xMin = double.MaxValue;
			xMax = double.MinValue;
			yMin = double.MaxValue;
			yMax = double.MinValue;

			foreach (Autodesk.Revit.DB.Element element in new FilteredElementCollector(doc)
				.WhereElementIsNotElementType().Where(element => element.LevelId == levelId))
			{
				// Elements without a bounding box are skipped and do not affect the extents.
				BoundingBoxXYZ boundingBoxXYZ = element.get_BoundingBox((View)null);
				if (boundingBoxXYZ != null)
				{
					if (boundingBoxXYZ.Min.X < xMin)
					{
						xMin = boundingBoxXYZ.Min.X;
					}
					if (boundingBoxXYZ.Min.Y < yMin)
					{
						yMin = boundingBoxXYZ.Min.Y;
					}
					if (boundingBoxXYZ.Max.X > xMax)
					{
						xMax = boundingBoxXYZ.Max.X;
					}
					if (boundingBoxXYZ.Max.Y > yMax)
					{
						yMax = boundingBoxXYZ.Max.Y;
					}
				}
			}

			// Padding scales with the size of each axis separately. With X 0..100 and Y 0..20 at
			// ratio 0.5, the result is X -50..150 and Y -10..30.
			double deltaX = xMax - xMin;
			double deltaY = yMax - yMin;

			xMin = xMin - deltaX * padRatio;
			yMin = yMin - deltaY * padRatio;
			xMax = xMax + deltaX * padRatio;
			yMax = yMax + deltaY * padRatio;
		}

		/// <summary>
		/// Set up the given transaction for automatically deleting warnings.
		/// </summary>
		/// <param name="transaction">Revit Transaction.</param>
		/// <param name="allowAutoCreateRooms">Bool indicating if rooms are allowed to be auto-created.</param>
		/// <param name="hasError">Bool indicating if this is error or not.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void GetSuccessfulUndoableTransaction(Autodesk.Revit.DB.Transaction transaction, bool allowAutoCreateRooms, bool hasError)
		{
			FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions();
			failureHandlingOptions.SetFailuresPreprocessor((IFailuresPreprocessor)new FailureHandler(allowAutoCreateRooms, hasError));
			// Failures are cleared after rollback so that ones raised inside a rolled-back
			// transaction are not reported afterwards.
			failureHandlingOptions.SetClearAfterRollback(true);
			transaction.SetFailureHandlingOptions(failureHandlingOptions);
		}

		/// <summary>
		/// Set a boundary location for spatial element manipulation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static SpatialElementBoundaryOptions GetSpatialElementBoundaryOptions()
		{
			// Boundaries are taken at wall centers, and free boundary faces are stored.
			return new SpatialElementBoundaryOptions()
			{
				SpatialElementBoundaryLocation = SpatialElementBoundaryLocation.Center,
				StoreFreeBoundaryFaces = true
			};
		}

		/// <summary>
		/// Deletes Elements based on a collection of Revit.DB.Element(s).
		/// </summary>
		/// <param name="doc">Revit Document.</param>
		/// <param name="selectionView">Revit view or null for deleting converted rooms.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DeleteElements(Document doc, View selectionView = null)
		{
			List<ElementId> dependencyElementIds = new List<ElementId>();
			// Each ModelCurve is deleted with its sketch plane, and each FamilyInstance with its
			// family. Other element kinds are ignored, and all deletions go through one call.
			foreach (Element revitElement in GetConIds(doc, selectionView))
			{
				ModelCurve modelCurve = revitElement as ModelCurve;
				if (modelCurve != null)
				{
					dependencyElementIds.Add(modelCurve.Id);
					dependencyElementIds.Add(modelCurve.SketchPlane.Id);
					continue;
				}

				FamilyInstance familyInstance = revitElement as FamilyInstance;
				if (familyInstance != null)
				{
					dependencyElementIds.Add(familyInstance.Id);
					dependencyElementIds.Add(familyInstance.Symbol.Family.Id);
				}
			}

			DeleteTransaction(doc, dependencyElementIds);
		}

		/// <summary>
		/// Creates an IEnumerable of WallOpenings based on given Revit.Document.
		/// </summary>
		/// <param name="document">Revit Document.</param>
		/// <param name="currentPhaseName">Name of the current Revit phase.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IEnumerable<WallOpening> GetDoorOpenings(Autodesk.Revit.DB.Document document, string currentPhaseName)
		{
			// Get all of the spatial elements.
			IEnumerable<RevitSpatialElement> physicalSpatialElements = CollectSpatialElements(document, null).Select(arg => SelectionHelpers.ConvertSpatialElement(arg));
			RevitPhase phase = GetPhase(document, currentPhaseName);

			//
			//Create our IEnumerable of WallOpenings
			//
			IEnumerable<WallOpening> wallOpenings = GetWallOpeningDataIntern(document, phase, out List<RevitElement> revitElements).Where(arg => arg.IsValid);
			return wallOpenings;
		}

		/// <summary>
		/// Finds point on curve closest to point [x, y).
		/// </summary>
		/// <param name="curve">Revit Locaction Curve.</param>
		/// <param name="pointUV">UV Revit Document.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double GetClosestParameterOnCurve(Autodesk.Revit.DB.Curve curve, Autodesk.Revit.DB.UV pointUV)
		{
			// Normalized parameters are used, so a bound curve spans 0 to 1 and the result is a
			// normalized parameter as well.
			double start = curve.ComputeNormalizedParameter(curve.GetEndParameter(0));
			double end = curve.ComputeNormalizedParameter(curve.GetEndParameter(1));
			double parameter = (start + end) / 2;

			// Algorithm runs in Log time.
			for (double add = parameter / 10; add > Math.Pow(10, -6); add = add * 0.1)
			{
				double min = double.MaxValue;
				double num = start;
				while (num <= end)
				{
					Autodesk.Revit.DB.XYZ xyz = curve.Evaluate(num, true);
					// Distance is measured in plan only, and the Z of the curve point is ignored.
					double dist = Math.Sqrt(Math.Pow(xyz.X - pointUV.U, 2.0) + Math.Pow(xyz.Y - pointUV.V, 2.0));
					if (dist < min)
					{
						min = dist;
						parameter = num;
					}
					num = num + add;
				}

				// The window is clamped so later passes never evaluate outside the original curve
				// ends.
				start = Math.Max(start, parameter - add);
				end = Math.Min(end, parameter + add);
			}

			return parameter;
		}

		/// <summary>
		/// Calculates the full path along a level from a target point to the nearest passage point.
		/// </summary>
		/// <param name="doc">Revit Document.</param>
		/// <param name="targetPoint">LevelPoint of the target or occupant point being examined.</param>
		/// <param name="passagePoint">Passage point object.</param>
		/// <param name="settings">List of elements that may block passage, like doors and windows; perimeter and target parameters; etc.</param>
		/// <param name="logAlgorithms">Boolean indicating if the algorithm should log the passage.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static OccupantPath GetBestOccupantPath(Autodesk.Revit.DB.Document doc, LevelPoint targetPoint, LevelPoint passagePoint, OFASettings settings, bool logAlgorithms)
		{
			// Estimated current zone for algorithm.
			PopulateCurrentZone("92", -1);

			RevitPhase phase = GetPhase(doc, settings.CurrentPhase);

			List<LevelPoint> pointList = new List<LevelPoint>();

			// Flag both start and end points of the path.
			targetPoint.IsOutBoundReplaced = true;
			passagePoint.IsInBoundReplaced = true;

			pointList.Add(targetPoint);
			pointList.Add(passagePoint);

			// Get all of the elements that should not be passed through; Walls, namely, since they are not blocking from above if other levels have the same X, Y.
			List<RevitElement> impassableElements = settings.ImpassableElementCollection.GetImpassableElements(doc, GetPhase(doc, settings.CurrentPhase)).ToList();

			// Create an IEnumerable of door objects.
			List<WallOpening> doorOpenings = GetWallOpenings(doc, phase, impassableElements);
			if (doorOpenings != null)
			{
				List<List<ElementPolygon>> revitElementPolygons = GetRevitElementPolygons(doc, phase);

				if (CreatePath(doc, phase, impassableElements, revitElementPolygons, pointList, new List<RevitSpatialElement>(), doorOpenings, false))
				{
					// ReSharper disable once SuspiciousTypeConversion.Global
					if (targetPoint.GetFirstSegment() == passagePoint)
					{
						// Estimated current zone for algorithm.
						PopulateCurrentZone("122", -1);

						return CreateOccupantPath(new LoadedLevelPoint(targetPoint, 1), passagePoint);
					}

					// Estimated current zone for algorithm.
					PopulateCurrentZoneDetails("123", "-1", "", null, false);

					if (logAlgorithms)
					{
						LogAlgorithm(doc, phase, pointList, new List<TargetElement>());
					}
				}
			}

			// Null is also returned when door openings are null or CreatePath fails.
			return null;
		}

		/// <summary>
		/// Creates spatial elements or rooms based on the given information.
		/// </summary>
		/// <param name="doc">Revit Document.</param>
		/// <param name="settings">User settings.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static List<RevitSpatialElement> GetSpatialElements(Autodesk.Revit.DB.Document doc, OFASettings settings)
		{
			// Temporary SpatialElement collection.
			List<Autodesk.Revit.DB.SpatialElement> tempSpatialElements = new List<Autodesk.Revit.DB.SpatialElement>();

			switch (settings.SelectionMethod)
			{
				case ElementSelectionMethod.All:
					tempSpatialElements.AddRange(CollectSpatialElements(doc, null));
					break;
				case ElementSelectionMethod.View:
					tempSpatialElements.AddRange(CollectSpatialElements(doc, doc.ActiveView));
					break;
				case ElementSelectionMethod.Level:
					// FirstOrDefault gives null when no level has the selected name, and the null
					// check that follows skips it.
					Autodesk.Revit.DB.Level level = GetLevels(doc).FirstOrDefault(x => x.Name == settings.SelectedLevelName);
					if (level != null)
					{
						tempSpatialElements.AddRange(CollectSpatialElements(doc, null).Where(x => x.LevelId == level.Id));
					}
					break;
				case ElementSelectionMethod.OneByOne:
					foreach (int selectedRoomId in settings.SelectedElements)
					{
						// Ids that resolve to no element give null, and those are dropped by the
						// filter on return.
						tempSpatialElements.Add((SpatialElement)doc.GetElement(new ElementId(selectedRoomId)));
					}
					break;
			}


			// We're using this slightly different version in order to filter on what is valid and map to a RevitSpatialElement in one pass.
			return tempSpatialElements.Where(x => x != null).Select(SelectionHelpers.ConvertSpatialElement).Where(element => element != null).ToList();
		}

		/// <summary>
		/// Flattens occupant's paths.
		/// </summary>
		/// <param name="occupantPaths">List of Occupant Paths objects.</param>
		/// <param name="flatten">Boolean indicating if paths are flattened or not.</param>
		/// <remarks>
		/// Using an IEnumerable will cause whole collection to be decommissioned, use ToList() or ToArray().
		/// Using OrderBy returns the same length of results as there are paths whereas using GroupBy will result in sub-lists of OccupantPaths.
		/// </remarks>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static List<BranchedPath> FlattenPaths(IEnumerable<OccupantPath> occupantPaths, bool flatten)
		{
			List<BranchedPath> branchedPathList = new List<BranchedPath>();

			foreach (OccupantPath occupantPath in occupantPaths.OrderBy(arg => arg.TargetPointCode))
			{
				// With flatten set, paths sharing a TargetPointCode merge into one BranchedPath;
				// otherwise every path gets its own. Ordering by code keeps each group together.
				BranchedPath branchedPath = flatten ? branchedPathList.FirstOrDefault(arg => arg.TargetPointCode == occupantPath.TargetPointCode) : null;
				if (branchedPath == null)
				{
					branchedPath = new BranchedPath(occupantPath.GetCurrentLevelPoint());
					branchedPathList.Add(branchedPath);
				}

				// Segments are walked from last to first. A segment that is already
				// present gets this path's load added, so a segment shared by loads of 3 and 5
				// carries 8.
				for (int i = occupantPath.OccupantSegments.Count - 1; i > -1; i--)
				{
					var segment = occupantPath.OccupantSegments[i];
					LoadedPointLink pathCode = branchedPath.OccupantSegments.FirstOrDefault(arg => arg.GetLink().Equals(segment));
					if (pathCode == null)
					{
						branchedPath.OccupantSegments.Add(new LoadedPointLink(segment, occupantPath.Load));
					}
					else
					{
						pathCode.Load += occupantPath.Load;
					}
				}
			}

			return branchedPathList;
		}

		/// <summary>
		/// Gets all of the OccupantPaths.
		/// </summary>
		/// <param name="doc">Revit Document.</param>
		/// <param name="settings">User settings.</param>
		/// <param name="logAlgorithms">Boolean indicating if the algorithm should log the passage.</param>
		/// <param name="targetElements">Target elements.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static List<OccupantPath> GetOccupantPaths(Document doc, OFASettings settings, bool logAlgorithms, out List<TargetElement> targetElements)
		{
			// Estimated current zone for algorithm.
			PopulateCurrentZone("92", -1);

			RevitPhase phase = GetPhase(doc, settings.CurrentPhase);

			List<OccupantPath> occupantPathList = new List<OccupantPath>();

			List<LevelPoint> planPoints = new List<LevelPoint>();

			// Create our rooms.
			List<RevitSpatialElement> spatialElements = GetSpatialElements(doc, settings);
			spatialElements.ForEach(arg => planPoints.Add(arg));

			// Get all of the elements that should not be passed through; Walls, namely, since they are not blocking from above if other levels have the same X, Y.
			List<RevitElement> impassableElements = settings.ImpassableElementCollection.GetImpassableElements(doc, GetPhase(doc, settings.CurrentPhase)).ToList();

			// Get all of the polygons.
			List<List<ElementPolygon>> revitElementPolygons = GetRevitElementPolygons(doc, phase);
			
			// Create our target points.
			targetElements = CreateTargetPoints(doc, settings, revitElementPolygons, impassableElements);

			// Create an IEnumerable of door objects.
			List<WallOpening> doorOpenings = GetWallOpenings(doc, phase, impassableElements);

			// If either target elements or door openings are null, an empty list is returned.
			if (targetElements != null && doorOpenings != null)
			{
				// When max flow loads are not observed, the capacity check is skipped entirely.
				bool doit = !settings.ObserveMaxFlowLoads;

				// Response to income load validation.
				if (!doit)
				{
					double incomeLoad = 0;
					double otcomeLoad = 0;

					RevitSpatialElement maxSpatialElement = null;
					TargetElement maxTargetElement = null;

					// Income load.
					foreach (RevitSpatialElement incomeElement in spatialElements)
					{
						// The largest room and the largest target are tracked for the comparison
						// and for the message text.
						if (maxSpatialElement == null || maxSpatialElement.UiMaxCapacity < incomeElement.UiMaxCapacity)
						{
							maxSpatialElement = incomeElement;
						}

						incomeLoad += incomeElement.UiMaxCapacity;
					}

					// Outcome load.
					foreach (TargetElement outcomeElement in targetElements)
					{
						if (maxTargetElement == null || maxTargetElement.GetOccupants() < outcomeElement.GetOccupants())
						{
							maxTargetElement = outcomeElement;
						}

						otcomeLoad += outcomeElement.GetOccupants();
					}

					// With PathSelection.All, only the totals are compared. Otherwise the largest
					// target must also hold the largest room. For example, rooms of 20 and 30
					// (total 50) against targets of 40 and 20 (total 60) pass, since 40 is at
					// least 30.
					doit = otcomeLoad >= incomeLoad && (settings.PathSelection == PathSelection.All || maxSpatialElement == null || maxTargetElement.GetOccupants() >= maxSpatialElement.UiMaxCapacity);

					if (!doit)
					{
						// When the check fails, the paths are still built if the user answers Yes.
						doit = ShowMessage(SeverityLevel.Warning, "باتلاقم", "The Target Load and the Maximum Passage Capacity are not equal, so the output may not be what you are expecting.",
							"- Please Adjust the following settings:" + Environment.NewLine + Environment.NewLine +
							"- Clear Boundary Lines" + Environment.NewLine +
							"- Smart Separated Flow" + Environment.NewLine +
							"- Common and Separated Load Method" + Environment.NewLine + Environment.NewLine +
							"Total Income Load: " + incomeLoad.ToString() + Environment.NewLine +
							"Total Outcome Load: " + otcomeLoad.ToString() + Environment.NewLine +
							"Max Income Load: " + maxSpatialElement.UiMaxCapacity.ToString() + Environment.NewLine +
							"Max Outcome Load: " + maxTargetElement.GetOccupants().ToString(), null, false) == Autodesk.Revit.UI.TaskDialogResult.Yes;
					}
				}

				if (doit)
				{
					foreach (TargetElement targetElement in targetElements)
					{
						// Target points are appended after the room points, so the point list
						// holds rooms first and then targets when CreatePath runs.
						planPoints.AddRange(targetElement.GetTargetPoints);
					}

					if (CreatePath(doc, phase, impassableElements, revitElementPolygons, planPoints, spatialElements, doorOpenings, settings.PathSelection == PathSelection.All))
					{
						// Estimated current zone for algorithm.
						PopulateCurrentZone("122", -1);

						occupantPathList = CreateOccupantPathList(settings, planPoints, spatialElements, targetElements);

						if (logAlgorithms)
						{
							LogAlgorithm(doc, phase, planPoints, targetElements);
						}
					}
				} // doit
			} // path elements

			return occupantPathList;
		}
	}
}
