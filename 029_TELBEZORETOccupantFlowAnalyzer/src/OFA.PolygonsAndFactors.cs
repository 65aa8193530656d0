/*
 * Supports the occupant-flow analysis with plane geometry, occupancy factors, progress reporting
 * and document queries. Point-in-polygon tests combine polygon groups by parity, and segment tests
 * decide crossings and coincidence from cross products and line equations. Factors are each
 * spatial element's gross area divided by a value read from a parameter or a spreadsheet row. The
 * old-arch path then rounds each factor up or hands the whole set to group redistribution.
 * Progress updates go through the ProgressChanged event, whose handlers and last label and value
 * live in shared static fields.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using TELBEZO;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.OccupantFlowAnalyzer;
using TELBEZO.RET.QuickSelect;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	internal static partial class OFA
	{
		#region Events

		/// <summary>
		/// Subscriptions are stored in the static progressChangedHandlers delegate, which
		/// UpdateProgressBar invokes.
		/// </summary>
		public static event ProgressEventHandler ProgressChanged
		{
			add { progressChangedHandlers += value; }
			remove { progressChangedHandlers -= value; }
		}

		#endregion

        #region Public Methods

        #region ComputeConvexHull

        /// <summary>
        /// Grows an inward offset in steps of 0.2 until the shrunken rectangle no longer includes
        /// the starting point or the offset reaches apparentHeight. For example, apparentHeight 0.5
        /// allows at most three passes (0.2, 0.4, 0.6). The do-while runs at least once, so
        /// outExtrudedPoly is always assigned. The final offset then seeds a per-side search whose
        /// four results shape the output polygon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ComputeConvexHull(List<UV> pListOfPoints, LevelPoint startingPoint, double apparentHeight, out ElementPolygon outExtrudedPoly, out List<UV> outPoints)
		{
			double extrudeOffset = GetMaxPoint(pListOfPoints);
			ExtrudePoints(pListOfPoints, extrudeOffset, out double minX, out double maxX, out double minY, out double maxY);

			double dirrr = 0.0d;

			do
			{
				dirrr += 0.20d;
				var extruded2dCoordinates = GetExtrudedPoints(minX, maxX, minY, maxY, -extrudeOffset, -dirrr);
				outExtrudedPoly = new ElementPolygon(startingPoint.Level, extruded2dCoordinates);
			}
			while (outExtrudedPoly.IncludesPoint2D(startingPoint) && dirrr < apparentHeight);

			// Passed to BinarySearchForConvexHull alongside the step-found offset.
			double prevImpassableOffset = 0.1;

			// Returns four per-side offsets, which are used in order as the extra arguments of
			// GetExtrudedPoints below.
			double[] pPoints = BinarySearchForConvexHull(startingPoint, extrudeOffset, minX, maxX, minY, maxY, -dirrr, prevImpassableOffset);

			outExtrudedPoly = new ElementPolygon(startingPoint.Level, GetExtrudedPoints(minX, maxX, minY, maxY, -extrudeOffset, pPoints[0], pPoints[1], pPoints[2], pPoints[3]));

            // Uses the largest side offset plus 5%, but never less than half the user's impassable
            // offset. For example, a largest side of 2.0 gives 2.1, but a setting of 5 raises it
            // to 2.5.
            outPoints = DrawOffsetPoints(minX, maxX, minY, maxY, -extrudeOffset, Math.Max(pPoints.Max() * 1.05, UserSettings.GetInstance().ImpassableElementOffset / 2), UserSettings.GetInstance().ImpassableElementOffsetPointsMeshSize, false);
		}

        #endregion

        #region GetPointsFromPlanarFace

        /// <summary>
        /// Gets the edge loops of a face as polygons of 2d points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static List<ElementPolygon> GetPointsFromPlanarFace(PlanarFace pFace)
		{
			var result = new List<ElementPolygon>();

			foreach (CurveLoop cloop in pFace.GetEdgesAsCurveLoops())
			{
				var edgeList = new List<UV>();

				foreach (Curve curve in cloop)
				{
					// Each curve is tessellated separately, so the end point of one curve and the
					// start of the next are both added at each joint.
					var facePoints = curve.Tessellate();

					foreach (var point in facePoints)
					{
						// The Z coordinate is dropped, so the loop is projected onto plan.
						edgeList.Add(new UV(point.X, point.Y));
					}
				}

				// The loop is closed, so the last tessellated point repeats the first and is
				// removed to leave one closing vertex.
				edgeList.RemoveAt(edgeList.Count - 1);

				// Elevation comes from the first curve's start point, which matches every point
				// only when the face is horizontal.
				result.Add(new ElementPolygon(cloop.First().GetEndPoint(0).Z, edgeList));
			}

			return result;
		}
        #endregion

        #region Under New Arch
        #region IsPointInPolygon_UnderNewArch

        /// <summary>
        /// Returns true as soon as any polygon group contains the point under parity rules, and
        /// false for an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPointInPolygon_UnderNewArch(LevelPoint point, List<List<ElementPolygon>> polygons)
		{
			foreach (var polygon in polygons)
			{
				if (IsPointInPolygon4(point, polygon))
				{
					return true;
				}
			}

			return false;
		}

        #endregion
        #region IsPointInPolygon4

        /// <summary>
        /// Flips the result for each polygon that contains the point, so holes cancel out. For
        /// example, a point inside an outer loop and one inner loop toggles twice and yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool IsPointInPolygon4(LevelPoint point, List<ElementPolygon> listOfPolygonPoints)
		{
			bool result = false;

			foreach (var edgeList in listOfPolygonPoints)
			{
				if (edgeList.IncludesPoint2D(point))
				{
					result = !result;
				}
			}

			return result;
		}
        #endregion
        #region IsPointInPolygon3

        /// <summary>
        /// True if any single polygon contains the point, with no parity, so a point inside a hole
        /// still counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool IsPointInPolygon3(LevelPoint pPoint, List<ElementPolygon> listOfPolygonPoints)
		{
			foreach (var edgeList in listOfPolygonPoints)
			{
				if (edgeList.IncludesPoint2D(pPoint))
				{
					return true;
				}
			}

			return false;
		}
        #endregion
        #region OnSegment2D

        /// <summary>
        /// See: https://www.geeksforgeeks.org/how-to-check-if-a-given-point-lies-inside-a-polygon/
        /// </summary>
        /// <param name="p">Start of Line Segment</param>
        /// <param name="q">End of Line Segment</param>
        /// <param name="r">Point Checking</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool OnSegment2D(UV p, UV q, UV r)
		{
			// Checks only the bounding box. In the code q is the tested point and p and r are the
			// segment ends, which is how DoIntersect2D calls it after collinearity is established.
			if (q.U <= Math.Max(p.U, r.U) && q.U >= Math.Min(p.U, r.U) &&
				q.V <= Math.Max(p.V, r.V) && q.V >= Math.Min(p.V, r.V))
			{
				return true;
			}

			return false;
		}
        #endregion
        #region Orientation2D

        /// <summary>
        /// See: https://www.geeksforgeeks.org/how-to-check-if-a-given-point-lies-inside-a-polygon/
        /// </summary>
        /// <param name="p">Start of Line Segment</param>
        /// <param name="q">End of Line Segment</param>
        /// <param name="r">Point Checking</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int Orientation2D(UV p, UV q, UV r)
		{
			// This is the z-component of the cross product of p→q and q→r, with a 1e-6 tolerance
			// around zero. For p(0,0), q(1,0), r(1,1), val = 0·0 − 1·1 = −1, which gives 2, a
			// counterclockwise turn.
			double val = (q.V - p.V) * (r.U - q.U) -
					  (q.U - p.U) * (r.V - q.V);

			static bool Compare(double val, double comp) => Math.Abs(val - comp) <= 0.000001;

			if (Compare(val, 0))
			{
				return 0;  // collinear 
			}

			return (val > 0.000001) ? 1 : 2; // clock or counterclock wise
		}

		#endregion
		#region DoIntersect2D

		/// <summary>
		/// See: https://www.geeksforgeeks.org/how-to-check-if-a-given-point-lies-inside-a-polygon/
		/// </summary>
		/// <param name="p1">Point 1</param>
		/// <param name="q1">Point 2</param>
		/// <param name="p2">Point 3</param>
		/// <param name="q2">Point 4</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DoIntersect2D(UV p1, UV q1, UV p2, UV q2)
		{
			// Find the four orientations needed for 
			// general and special cases 
			int o1 = Orientation2D(p1, q1, p2);
			// Two segments cross properly when each one's endpoints lie on different sides of the
			// other, which means o1≠o2 and o3≠o4. The collinear cases below fall back to the
			// bounding-box test.
			int o2 = Orientation2D(p1, q1, q2);
			int o3 = Orientation2D(p2, q2, p1);
			int o4 = Orientation2D(p2, q2, q1);

			// General case 
			if (o1 != o2 && o3 != o4)
			{
				// For example, (0,0)-(2,0) against (1,-1)-(1,1) gives o1=2 and o2=1, and o3=1 and
				// o4=2, so they cross.
				return true;
			}

			// Special Cases 
			// p1, q1 and p2 are collinear and 
			// p2 lies on segment p1q1 
			if (o1 == 0 && OnSegment2D(p1, p2, q1))
			{ return true; }

			// p1, q1 and q2 are collinear and 
			// q2 lies on segment p1q1 
			if (o2 == 0 && OnSegment2D(p1, q2, q1))
			{ return true; }

			// p2, q2 and p1 are collinear and 
			// p1 lies on segment p2q2 
			if (o3 == 0 && OnSegment2D(p2, p1, q2))
			{ return true; }

			// p2, q2 and q1 are collinear and 
			// q1 lies on segment p2q2 
			if (o4 == 0 && OnSegment2D(p2, q1, q2))
			{ return true; }

			return false; // Doesn't fall in any of the above cases 
		}
		#endregion
		#region DoLinesCross

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DoLinesCross(UV start1, UV end1, UV start2, UV end2)
		{
			// The endpoints of each segment must lie on opposite sides of the other segment's
			// line, or touch it. This holds when the product of the two cross products is below
			// 1e-6.
			var direction1 = end1.Subtract(start1);

			// For (0,0)-(2,0) against (1,-1)-(1,1), the cross products are −2 and 2, and their
			// product −4 passes. The reverse test also gives −4, so the method returns true.
			if (direction1.CrossProduct(start2.Subtract(start1)) * direction1.CrossProduct(end2.Subtract(start1)) < 1e-6)
			{
				var direction2 = end2.Subtract(start2);

				return direction2.CrossProduct(start1.Subtract(start2)) * direction2.CrossProduct(end1.Subtract(start2)) < 1e-6;
			}

			return false;
		}

		#endregion
		#region AreLinesApproxCoincident

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreLinesApproxCoincident(UV start1, UV end1, UV start2, UV end2)
		{
			// Writes the first segment's line as A·x + B·y = C. For example, (0,0)-(2,2) gives
			// A=2, B=−2 and C=0.
			double A1 = end1.V - start1.V;
			double B1 = start1.U - end1.U;
			double C1 = A1 * start1.U + B1 * start1.V;

			return AreLinesApproxCoincident(start1, end1, start2, end2, A1, B1, C1);
		}

		#endregion
		#region AreLinesApproxCoincident

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreLinesApproxCoincident(UV start1, UV end1, UV start2, UV end2, double A1, double B1, double C1)
		{
			// Callers testing one segment against many can precompute A1, B1 and C1 once and pass
			// them in.
			double A2 = end2.V - start2.V;
			double B2 = start2.U - end2.U;
			double C2 = A2 * start2.U + B2 * start2.V;

			double determinant = A1 * B2 - A2 * B1;

			// A near-zero determinant means parallel lines, which count as a match only if their C
			// terms are proportional, that is, if they are the same line.
			if (System.Math.Abs(determinant) < 1e-6)
			{
				return System.Math.Abs(B1 * C2 - B2 * C1) < 1e-6 && System.Math.Abs(A1 * C2 - A2 * C1) < 1e-6;
			}

			// Cramer's rule gives the intersection. For (0,0)-(2,2) against (0,2)-(2,0): A2=−2,
			// B2=−2, C2=−4 and det=−8, so x=(0−8)/−8=1 and y=(−8−0)/−8=1.
			double x_intersection = (B2 * C1 - B1 * C2) / determinant;
			double y_intersection = (A1 * C2 - A2 * C1) / determinant;

			// The intersection must fall within both segments' coordinate ranges; (1,1) lies in
			// both in the example, so the result is true.
			bool xInIntersectionScope = x_intersection >= Math.Min(start1.U, end1.U) && x_intersection >= Math.Min(start2.U, end2.U) &&
									x_intersection <= Math.Max(start1.U, end1.U) && x_intersection <= Math.Max(start2.U, end2.U);

			bool yInIntersectionScope = y_intersection >= Math.Min(start1.V, end1.V) && y_intersection >= Math.Min(start2.V, end2.V) &&
									y_intersection <= Math.Max(start1.V, end1.V) && y_intersection <= Math.Max(start2.V, end2.V);

			return xInIntersectionScope && yInIntersectionScope;
		}

		#endregion
        #endregion

        #region CalculateFactor_UnderNewArch

        /// <summary>
        /// Maps each spatial element with positive area and a positive value to area ÷ value; for
        /// example, 1000 ÷ 100 = 10. All other elements are logged and left out. Exceptions are
        /// reported through Common.Crash, and whatever was collected so far is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		static Dictionary<ElementId, double> CalculateFactor_UnderNewArch(Document pDocument, OLCSettings pOccSettings)
		{
			#region Variable Initialization

			var result = new Dictionary<ElementId, double>();

			#endregion

			try
			{
				#region Populate Dictionary for Spatial Elements from Spreadsheet

				var allFactors = new List<KeyValuePair<string, double>>();

				// The spreadsheet is read once here and then shared by every GetFactor call.
				if (pOccSettings.FromSpreadsheet)
				{
					allFactors = GetFactorsFromSpreadsheet(pOccSettings
															.SpreadsheetFilePath);
				}

				#endregion

                #region Get Spatial Elements

                var types = new List<Type>();

                // The match on GetType() is exact, so with no redistribution flag set the type
                // list is empty and no element is processed.
                if (pOccSettings.RedistributeRooms)
                {
                    types.Add(typeof(Room));
                }
                if (pOccSettings.RedistributeAreas)
                {
                    types.Add(typeof(Area));
                }
                if (pOccSettings.RedistributeSpaces)
                {
                    types.Add(typeof(Space));
                }

                // Unplaced elements are already excluded by GetPlacedSpatialElements.
                IEnumerable<SpatialElement> spatialCollector = GetPlacedSpatialElements(pDocument, null)
					.Where(_ => types.Contains(_.GetType()));

				#endregion

				#region Set up List for Spatial Elements to Distribute

				var elementsToDistribute = new List<SpatialElement>();

				#endregion

				#region Calculate Area/ValueSum for Each Element

				foreach (var spatialElement in spatialCollector)
				{
					double dDistribution = 0.0d;
					double dArea = GetGrossArea(spatialElement);

					if (dArea > 0.0d)
					{
						#region Get Value to Distribute

						double dSave = GetFactor(spatialElement, pOccSettings, allFactors);

						#endregion

						#region Determine Factor

						if (dSave > 0.0d)
						{
							dDistribution = dArea / dSave;
							result.Add(spatialElement.Id, dDistribution);
						}

						#endregion
					}

					#region Factor == 0

					// This catches both zero-area elements and those whose value is zero or
					// negative.
					if (dDistribution == 0.0d)
					{
						elementsToDistribute.Add(spatialElement);
					}
					#endregion
				}

                #endregion

                #region Log Messages to Report Error

                if (elementsToDistribute.Count > 0)
                {
                    Log(SeverityLevel.Medium, "Occupant File",
                    "Check your factor or spreadsheet.", "The following "
                    + "Rooms/Spaces did not have a "
                    + "factor value greater than 0. "
                    + "They are excluded "
                    + "from the Occupant Calculation."
                    , elementsToDistribute.Select(_ => new RevitSpatialElement(_)).ToList(), false);
                }

                #endregion
            }
            catch (Exception ex)
			{
				Common.Crash(ex, "Web maintenance error", null);
			}

			return result;
		}

        #endregion
        #region GetGrossArea

        /// <summary>
        /// Function intentionally "dumbed down" in case possibility of nested rooms returns
        /// </summary>
        /// <param name="spatialElement">Element to get area of</param>
        /// <returns>Value of the area acquired</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double GetGrossArea(SpatialElement spatialElement)
		{
			return spatialElement.Area;
		}

        #endregion
        #region GetFactor

        /// <summary>
        /// In spreadsheet mode, the element's key parameter is matched case-insensitively against
        /// the rows, and the first match wins. A blank key or no match yields 0. Otherwise the
        /// numeric factor parameter is read directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double GetFactor(SpatialElement pSpatialElement, OLCSettings pOccSettings, List<KeyValuePair<String, double>> allFactors)
		{
			double dSave = 0.0d;

			if (pOccSettings.FromSpreadsheet)
			{
				string occCode = ParamAsString(pSpatialElement, pOccSettings.SpreadsheetKeyParameter);

				if (!String.IsNullOrWhiteSpace(occCode))
				{
					foreach (KeyValuePair<string, double> data in allFactors)
					{
						if (String.Equals(data.Key, occCode, StringComparison.InvariantCultureIgnoreCase))
						{
							dSave = data.Value;
							break;
						}
					}
				}
			}
			else
			{
				dSave = ParamAsDouble(pSpatialElement, pOccSettings.FactorParameter, false, false);
			}

			return dSave;
		}

        #endregion
        
        #region CalculateFactor_UnderOldArch

        /// <summary>
        /// Starts from the new-arch factors. It either rounds each one up on its own, or, if a
        /// redistribution method is chosen, lets the grouped elements adjust the values together.
        /// With neither option the factors are returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static Dictionary<ElementId, double> CalculateFactor_UnderOldArch(Document pDocument, OLCSettings pOccSettings)
		{
			Dictionary<ElementId, double> result = null;

			try
			{
				result = CalculateFactor_UnderNewArch(pDocument, pOccSettings);

				if (pOccSettings.RoundUpAtElementLevel)
				{
					// The keys are copied first, because assigning through the indexer while
					// enumerating Keys would invalidate the enumerator.
					foreach (var key in result.Keys.ToList())
					{
						result[key] = RoundUpFinal(result[key]);
					}
				}
				else
				{
					if (pOccSettings.RedistributionMethod != RedistributionMethod.None)
					{
						// The group holds every element that received a factor, and ResolveFactors
						// may rewrite the dictionary through ref.
						var group = new GroupedSpatialElements(null, string.Empty);
						group.Items.AddRange(result.Keys.Select(_ => pDocument.GetElement(_) as SpatialElement));

						group.SetGroupingFunction(pOccSettings.GroupingInfo);
						group.ResolveFactors(ref result, pOccSettings.RedistributionMethod);
					}
				}
			}
			catch (Exception ex)
			{
				Common.Crash(ex, "Web maintenance error", null);
			}

			return result;
		}

		/// <summary>
		/// Values within 1e-8 of an integer snap to it, so floating noise does not push a whole
		/// number up. For example, 3.00000000001 gives 3, while 3.2 gives 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double RoundUpFinal(double value)
		{
			if (Math.Abs(value - Math.Round(value)) >= 1e-8)
			{
				return Math.Ceiling(value);
			}
			return Math.Round(value);
		}

        #endregion
        #endregion

        #region Internal Methods

        #region UpdateProgressBar

        /// <summary>
        /// The last label and value are kept in static fields before handlers are raised. DoEvents
        /// then pumps pending UI messages so the progress display can repaint during long work on
        /// the same thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void UpdateProgressBar(string label, int value)
		{
			lastProgressValue = value;
			lastProgressText = label;

			var e = new ProgressEventArgs();
			e.SetLabel(label);
			e.SetValue(value);
			progressChangedHandlers?.Invoke(e);
			System.Windows.Forms.Application.DoEvents();
		}
        #endregion
        #region GetNewAddinProgramFileName

        /// <summary>
        /// The file name comes from ExecutableName formatted with the current version. If that file
        /// is missing beside the executing assembly, it is written out from the embedded resource
        /// named ResourcePrefix + "." + name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetNewAddinProgramFileName()
		{
			var name = string.Format(ExecutableName, Common.GetVersion());
			var binFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			string fullName = Path.Combine(binFolder, name);

			if (!File.Exists(fullName))
			{
				var asmbl = Assembly.GetExecutingAssembly();
				var stream = asmbl.GetManifestResourceStream(Common.ResourcePrefix + "." + name);

				using (var outputFile = new FileStream(fullName, FileMode.Create))
				{
					stream.CopyTo(outputFile);
					outputFile.Close();
				}
			}
			return fullName;
		}

        #endregion

        #region GetUniqueElementName

        /// <summary>
        /// Appends an increasing number until the name is unused, ignoring case. For example,
        /// "Zone" with ["zone", "Zone 1"] becomes "Zone 2".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetUniqueElementName(string name, List<string> elementNames)
		{
			var result = name;
			int i = 0;

			while (elementNames.Contains(result, StringComparer.InvariantCultureIgnoreCase))
			{
				result = $"{name} {++i}";
			}

			return result;
		}

        #endregion

        #region AllSharedParameters

        /// <summary>
        /// Lazily walks the document's parameter bindings and keeps instance bindings whose
        /// definition is not a built-in parameter. The default StorageType, None, disables the
        /// storage filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		static internal IEnumerable<Definition> AllSharedParameters(this Document doc, StorageType storageType = default, ForgeTypeId parameterGroup = null, bool include_BuiltInParameterGroups = true)
		{
			var iterator = doc.ParameterBindings.ForwardIterator();

			while (iterator.MoveNext())
			{
				if (iterator.Current is InstanceBinding
					&& (!(iterator.Key is InternalDefinition)
						|| ((InternalDefinition)iterator.Key).BuiltInParameter == BuiltInParameter.INVALID))
				{
					if (storageType != StorageType.None && storageType != GetStorageType(iterator.Key))
					{
						continue;
					}

					// Without a requested group, parameters in the Data group are skipped.
					if (parameterGroup == null && iterator.Key.GetGroupTypeId() == GroupTypeId.Data)
					{
						continue;
					}

					// With a requested group, other groups are skipped when built-in groups are
					// excluded. They are also skipped if they are the Data or Invalid group, so
					// with the flag on, other named groups still pass.
					if (parameterGroup != null && iterator.Key.GetGroupTypeId() != parameterGroup
						&& (!include_BuiltInParameterGroups || iterator.Key.GetGroupTypeId() == GroupTypeId.Data || iterator.Key.GetGroupTypeId() == GroupTypeId.Invalid))
					{
						continue;
					}

					yield return iterator.Key;
				}
			}
		}

        #endregion
		#region GetAllPhaseNames

		/// <summary>
		/// Yields phase names in the document's phase order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        static internal IEnumerable<string> GetAllPhaseNames(this Document doc)
		{
			foreach (Autodesk.Revit.DB.Phase phase in doc.Phases)
			{
				yield return phase.Name;
			}
		}

        #endregion
        #region GetPhaseFromName

        /// <summary>
        /// The comparison is exact and case-sensitive, and the first match wins. If nothing
        /// matches, RevitPhase.None() is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RevitPhase GetPhaseFromName(this Document doc, string search)
		{
			foreach (Autodesk.Revit.DB.Phase p in doc.Phases)
			{
				if (string.Equals(p.Name, search))
				{
					return new RevitPhase(p);
				}
			}

			return RevitPhase.None();
		}

        #endregion
        #region GetAllUniqueParameters

        /// <summary>
        /// Gets all unique parameters from a collection of elements.
        /// </summary>
        /// <param name="collection">The elements to get parameters from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IEnumerable<Parameter> GetAllUniqueParameters(IEnumerable<Element> collection)
		{
			// There is no de-duplication: a parameter present on several elements is yielded once
			// per element.
			foreach (var element in collection)
			{
				foreach (Parameter param in element.Parameters)
				{
					yield return param;
				}
			}
		}

        #endregion
        #region AllSharedParameters

        /// <summary>
        /// Gets a collection of all shared parameters in a document.
        /// ACTUALLY gets all unique parameters...
        /// </summary>
        /// <param name="doc">The doc to collect from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<Parameter> AllSharedParameters(this Document doc)
		{
			// Yields the parameters of every room, area and space, placed or not.
			var spElements = GetAllSpatialElements(doc)
				.Where(_ => _ is Room || _ is Area || _ is Space)
				.OfType<Element>();

			foreach (var param in GetAllUniqueParameters(spElements))
			{
				yield return param;
			}
		}

        #endregion
        #region GetAllSpatialElements

        /// <summary>
		/// Gets all room, area, and space elements in the document, or only those in the view if one is given.
		/// </summary>
		/// <param name="doc">The revit document.</param>
		/// <param name="view">Sets a view for the document, if null does not specify a view.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal static IEnumerable<SpatialElement> GetAllSpatialElements(Document doc, View view = null)
		{
			// With a view, only elements visible in that view are collected.
			var collector = view == null ? new FilteredElementCollector(doc) : new FilteredElementCollector(doc, view.Id);

			return collector
				.OfClass(typeof(SpatialElement))
				.Cast<SpatialElement>()
				.Where(_ => _ is Room || _ is Area || _ is Space);
		}

        #endregion
        #region GetPlacedSpatialElements

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IEnumerable<SpatialElement> GetPlacedSpatialElements(Document doc, View view = null)
		{
			// A null Location marks an element that has not been placed in the model.
			return GetAllSpatialElements(doc, view).Where(_ => _.Location != null);
		}

        #endregion
        #region GetAllSpaces

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IEnumerable<SpatialElement> GetAllSpaces(Document doc, View view = null)
		{
			// Applies the same placement filter as GetPlacedSpatialElements, narrowed to spaces.
			return GetPlacedSpatialElements(doc, view).Where(_ => _ is Space);
		}

        #endregion
        #region GetFactorsFromSpreadsheet

        /// <summary>
        /// Reads every worksheet with at least two used columns, taking the first column's text as
        /// the key and the second as the value. Rows whose value text does not parse as a double,
        /// such as headers, are skipped, and parsing uses the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<KeyValuePair<string, double>> GetFactorsFromSpreadsheet(string spreadsheetPath)
        {
            var result = new List<KeyValuePair<string, double>>();
            var workbook = Factory.GetWorkbook(spreadsheetPath);

            foreach (IWorksheet worksheet in workbook.Worksheets)
            {
                if (worksheet.UsedRange.ColumnCount > 1)
                {
                    for (int rRow = 0; rRow < worksheet.UsedRange.RowCount; rRow++)
                    {
                        // Indexes are relative to the used range, so column 0 is its first used
                        // column rather than necessarily column A.
                        var key = worksheet.UsedRange[rRow, 0].Text; var valueStr = worksheet.UsedRange[rRow, 1].Text;
                        if (double.TryParse(valueStr, out var factor))
                        {
                            // Duplicate keys are all kept, but GetFactor uses only the first one.
                            result.Add(new KeyValuePair<string, double>(key, factor));
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #endregion
    }
}
