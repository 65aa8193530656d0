/*
 * Turns impassable model elements into offset obstacle rectangles on each level they touch and
 * samples candidate access points around those rectangles. It also builds level links from stairs
 * and ramps and adds obstacles for their landings. Finally it collapses nearby points.
 * GetImpassablePolygons and GetLevelLinks append to the caller's accessPoints list, and
 * GetLevelLinks also appends to a caller-supplied polygon list, so the results of both methods
 * gather in the same collections. SplitLandingPoints and AddLandingPolygons are the shared steps
 * that GetLevelLinks uses to outline landings for stairs and ramps.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using TELBEZO.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.QuickSelect;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	internal static partial class OFA
	{
		/// <summary>
		/// Returns one rectangle per solid wall stretch or per occupied grid window of another
		/// element, on each level from GetElementLevels. Walls are cut at openings that connect the
		/// level. Other elements are sampled as points, and an element with no points is reported
		/// through failedElements instead of producing polygons.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<ElementPolygon> GetImpassablePolygons(List<LevelPoint> accessPoints, List<RevitElement> impassableElements, List<WallOpening> wallOpenings, Options geometryOptions, List<RevitLevel> levels, out List<RevitElement> failedElements, bool addOpeningPoints, string progressTaskId)
		{
			failedElements = new List<RevitElement>();
			List<ElementPolygon> polygons = new List<ElementPolygon>();
			double offset = UserSettings.GetCurrent().ImpassableElementOffset;
			// The points ring is 5% wider than the obstacle offset, e.g. offset 1.0 gives
			// rectangles at 1.0 and points at 1.05, so the points are not placed on the
			// rectangle's own edge.
			double pointsOffset = offset * 1.05;
			int total = impassableElements.Count;
			int processed = 0;
			foreach (RevitElement impassableElement in impassableElements)
			{
				List<RevitLevel> elementLevels = GetElementLevels(impassableElement.Element, levels, true, geometryOptions);
				Wall wall = impassableElement.Element as Wall;
				if (wall != null)
				{
					Curve wallCurve = ((LocationCurve)wall.Location).Curve;
					// Shifts the wall curve down by its start point's Z, e.g. a start at Z = 10
					// moves by -10, so openings are tested against a curve at the same height for
					// every level.
					Curve flatCurve = wallCurve.CreateTransformed(Transform.CreateTranslation(XYZ.BasisZ.Multiply(-wallCurve.GetEndPoint(0).Z)));
					foreach (RevitLevel level in elementLevels)
					{
						List<double> parameters = new List<double>();
						// The normalized parameter of a bounded curve's start is 0 and of its end
						// is 1, so the list brackets the whole wall from start to end.
						parameters.Add(wallCurve.ComputeNormalizedParameter(wallCurve.GetEndParameter(0)));
						foreach (WallOpening wallOpening in wallOpenings)
						{
							double openingStart;
							double openingEnd;
							// Each opening that connects this level adds its start and end as a
							// pair, and with addOpeningPoints its two end points also become
							// access points on that level.
							if (wallOpening.ConnectsTwoLevels(flatCurve, level, out openingStart, out openingEnd))
							{
								parameters.Add(openingStart);
								parameters.Add(openingEnd);
								if (addOpeningPoints)
								{
									accessPoints.Add(new LevelPoint(level.Elevation, wallOpening.GetStartPoint()));
									accessPoints.Add(new LevelPoint(level.Elevation, wallOpening.GetEndPoint()));
								}
							}
						}
						parameters.Add(wallCurve.ComputeNormalizedParameter(wallCurve.GetEndParameter(1)));
						// After sorting, the code reads the list in pairs (index, index + 1) as
						// the start and end of a solid stretch between openings.
						parameters.Sort();
						if (wallCurve is Autodesk.Revit.DB.Line)
						{
							OFA.SubdivideParameters(wallCurve, parameters, UserSettings.GetCurrent().StraightWallMeshSize);
						}
						else
						{
							OFA.SubdivideParameters(wallCurve, parameters, UserSettings.GetCurrent().CurvedWallMeshSize);
						}
						for (int index = 0; index < parameters.Count; index += 2)
						{
							// Pairs closer than 1e-6 in normalized parameter are skipped, so
							// openings that touch a wall end or each other create no zero-length
							// rectangle.
							if (parameters[index + 1] - parameters[index] > 0.000001)
							{
								List<UV> sectionPoints = new List<UV>();
								// Sections are sampled at the stretch's start, middle and end, and
								// the middle sample keeps curved walls inside the box. The first
								// start gets -Width/2 and the last end gets +Width/2, while inner
								// ends at openings get 0.
								sectionPoints.AddRange(OFA.GetWallSectionPoints(wallCurve, parameters[index], wall.Width, (index == 0) ? (-wall.Width / 2.0) : 0.0));
								sectionPoints.AddRange(OFA.GetWallSectionPoints(wallCurve, (parameters[index] + parameters[index + 1]) / 2.0, wall.Width, 0.0));
								sectionPoints.AddRange(OFA.GetWallSectionPoints(wallCurve, parameters[index + 1], wall.Width, (index + 1 == parameters.Count - 1) ? (wall.Width / 2.0) : 0.0));
								// The points are rotated by the principal angle to take an aligned
								// bounding box, and the rectangle is rotated back by -angle.
								double angle = OFA.GetPrincipalAngle(sectionPoints);
								double minX;
								double maxX;
								double minY;
								double maxY;
								OFA.GetRotatedBounds(sectionPoints, angle, out minX, out maxX, out minY, out maxY);
								polygons.Add(new ElementPolygon(level.Elevation, OFA.CreateRectangle(minX, maxX, minY, maxY, -angle, offset)));
								accessPoints.AddRange(from point in OFA.GetRectanglePoints(minX, maxX, minY, maxY, -angle, pointsOffset, UserSettings.GetCurrent().ImpassableElementOffsetPointsMeshSize, false)
								select new LevelPoint(level.Elevation, point));
							}
						}
					}
				}
				else
				{
					List<XYZ> elementPoints = OFA.GetElementPoints(impassableElement.Element, UserSettings.GetCurrent().PointsMeshSize, geometryOptions);
					if (elementPoints.Count == 0)
					{
						failedElements.Add(impassableElement);
					}
					else
					{
						foreach (RevitLevel level in elementLevels)
						{
							// Only points from 1/12 ft (1 inch) above the level up to 7 ft above
							// it count, capped at the next level. For example, elevation 0 with
							// upper 10 gives 1/12..7, and with upper 5 it gives 1/12..5.
							double maxElev = Math.Min(level.Elevation + 7.0, level.UpperElevation);
							List<UV> levelPoints = elementPoints.Where((XYZ point) => point.Z >= level.Elevation + 1.0 / 12.0 && point.Z <= maxElev).Select((XYZ point) => new UV(point.X, point.Y)).ToList<UV>();
							if (levelPoints.Count > 0)
							{
								double minX;
								double maxX;
								double minY;
								double maxY;
								OFA.GetRotatedBounds(levelPoints, 0.0, out minX, out maxX, out minY, out maxY);
								double width = maxX - minX;
								double depth = maxY - minY;
								// The grid cell count rounds up. Zero width or depth gives zero
								// segments, so a level with flat points adds no polygon.
								int segmentsX = Convert.ToInt32(Math.Ceiling(width / UserSettings.GetCurrent().PointsMeshSize));
								int segmentsY = Convert.ToInt32(Math.Ceiling(depth / UserSettings.GetCurrent().PointsMeshSize));
								for (int segmentX = 0; segmentX < segmentsX; segmentX++)
								{
									// Each window spans two cells, reaching half a cell before and
									// after its own cell. For example, width 10 with 4 segments
									// gives cells of 2.5, and segment 0 covers
									// minX-1.25..minX+3.75. Adjacent windows therefore overlap, so
									// their rectangles overlap.
									double segmentMinX = minX + (segmentX - 0.5) * width / segmentsX;
									double segmentMaxX = minX + (segmentX + 1.5) * width / segmentsX;
									for (int segmentY = 0; segmentY < segmentsY; segmentY++)
									{
										double segmentMinY = minY + (segmentY - 0.5) * depth / segmentsY;
										double segmentMaxY = minY + (segmentY + 1.5) * depth / segmentsY;
										List<UV> segmentPoints = (levelPoints.Where((UV point) => point.U >= segmentMinX && point.U <= segmentMaxX && point.V >= segmentMinY && point.V <= segmentMaxY)).ToList<UV>();
										if (segmentPoints.Count > 0)
										{
											double angle = OFA.GetPrincipalAngle(segmentPoints);
											double boundsMinX;
											double boundsMaxX;
											double boundsMinY;
											double boundsMaxY;
											OFA.GetRotatedBounds(segmentPoints, angle, out boundsMinX, out boundsMaxX, out boundsMinY, out boundsMaxY);
											polygons.Add(new ElementPolygon(level.Elevation, OFA.CreateRectangle(boundsMinX, boundsMaxX, boundsMinY, boundsMaxY, -angle, offset)));
											accessPoints.AddRange(from point in OFA.GetRectanglePoints(boundsMinX, boundsMaxX, boundsMinY, boundsMaxY, -angle, pointsOffset, UserSettings.GetCurrent().ImpassableElementOffsetPointsMeshSize, false)
											select new LevelPoint(level.Elevation, point));
										}
									}
								}
							}
						}
					}
				}
				processed++;
				// Progress is an integer percentage. It is only reached inside the loop, so an
				// empty element list never divides by zero.
				OFA.ReportProgress(progressTaskId, 100 * processed / total);
			}
			return polygons;
		}

		/// <summary>
		/// Only stairs that are not in a group are handled here. A Stairs element gives three
		/// links: two shifted sideways by ±linkOffset that only contribute their end points, and a
		/// central one that also adds landing obstacles. Other stair elements are handled per
		/// GeometryInstance, and ramps are handled after the stairs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<LevelLink> GetLevelLinks(Document document, RevitPhase phase, List<RevitElement> impassableElements, List<LevelPoint> accessPoints, List<ElementPolygon> polygons, Options geometryOptions, string progressTaskId, out List<INamedElement> failedElements)
		{
			failedElements = new List<INamedElement>();
			List<LevelLink> levelLinks = new List<LevelLink>();
			// For example, a stairs mesh size of 2.0 gives 2 × 0.95 / 8 = 0.2375 as the sideways
			// shift of the outer links.
			double linkOffset = UserSettings.GetCurrent().StairsGeometryMeshSize * 0.95 / 8.0;
			IEnumerator<SimpleStairs> enumerator = (from stairsInfo in OFA.GetStairs(document, phase, true)
			where stairsInfo.Element.GroupId == ElementId.InvalidElementId
			select stairsInfo).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					SimpleStairs simpleStairs = enumerator.Current;
					Autodesk.Revit.DB.Architecture.Stairs stairs = simpleStairs.Element as Autodesk.Revit.DB.Architecture.Stairs;
					if (stairs != null)
					{
						LevelLink lowerLevelLink = new LevelLink(stairs, UserSettings.GetCurrent().StairsGeometryMeshSize, simpleStairs.LevelRange, -linkOffset);
						if (lowerLevelLink.IsValid())
						{
							levelLinks.Add(lowerLevelLink);
							accessPoints.Add(lowerLevelLink.BottomPoint);
							accessPoints.Add(lowerLevelLink.TopPoint);
						}
						LevelLink upperLevelLink = new LevelLink(stairs, UserSettings.GetCurrent().StairsGeometryMeshSize, simpleStairs.LevelRange, linkOffset);
						if (upperLevelLink.IsValid())
						{
							levelLinks.Add(upperLevelLink);
							accessPoints.Add(upperLevelLink.BottomPoint);
							accessPoints.Add(upperLevelLink.TopPoint);
						}
						LevelLink centralLevelLink = new LevelLink(stairs, UserSettings.GetCurrent().StairsGeometryMeshSize, simpleStairs.LevelRange, 0.0);
						if (centralLevelLink.IsValid())
						{
							levelLinks.Add(centralLevelLink);
							List<UV> lowerPoints = new List<UV>();
							List<UV> upperPoints = new List<UV>();
							foreach (ElementId runId in stairs.GetStairsRuns())
							{
								List<XYZ> runPoints = OFA.GetElementPoints(document.GetElement(runId), UserSettings.GetCurrent().PointsMeshSize, geometryOptions);
								IEnumerable<XYZ> transformedPoints = from point in runPoints
								select OFA.ApplyTransform(OFA.GetInstanceTransform(simpleStairs.Element.GetTransform()), point);
								// Run points are moved by the stairs instance transform. Only
								// points at most 7/12 ft above the central link's bottom are kept
								// before they are split into bands.
								List<XYZ> pointsIn = transformedPoints.Where((XYZ point) => point.Z <= centralLevelLink.BottomPoint.Elevation + 7.0 / 12.0).ToList<XYZ>();
								OFA.SplitLandingPoints(7.0, centralLevelLink, pointsIn, lowerPoints, upperPoints);
							}
							OFA.AddLandingPolygons(accessPoints, polygons, centralLevelLink, lowerPoints, upperPoints);
							accessPoints.Add(centralLevelLink.BottomPoint);
							accessPoints.Add(centralLevelLink.TopPoint);
						}
						else
						{
							// Only a failed central link marks the stairs as failed. The side
							// links are added or skipped silently.
							failedElements.Add(new RevitElement(stairs));
						}
					}
					else
					{
						// Each GeometryInstance in the element's geometry is tried as its own
						// link, and each failed instance adds the same element to failedElements
						// again.
						foreach (GeometryObject geometryObject in simpleStairs.Element.get_Geometry(geometryOptions))
						{
							GeometryInstance geometryInstance = geometryObject as GeometryInstance;
							if (geometryInstance != null)
							{
								LevelLink instanceLevelLink = new LevelLink(geometryInstance, UserSettings.GetCurrent().StairsGeometryMeshSize);
								if (instanceLevelLink.IsValid())
								{
									levelLinks.Add(instanceLevelLink);
									List<XYZ> points = OFA.SampleGeometryPoints(OFA.ApplyTransform(OFA.GetInstanceTransform(geometryInstance)), UserSettings.GetCurrent().PointsMeshSize);
									List<UV> lowerPoints = new List<UV>();
									List<UV> upperPoints = new List<UV>();
									OFA.SplitLandingPoints(7.0, instanceLevelLink, points, lowerPoints, upperPoints);
									OFA.AddLandingPolygons(accessPoints, polygons, instanceLevelLink, lowerPoints, upperPoints);
									accessPoints.Add(instanceLevelLink.BottomPoint);
									accessPoints.Add(instanceLevelLink.TopPoint);
								}
								else
								{
									failedElements.Add(new RevitElement(simpleStairs.Element));
								}
							}
						}
					}
					// Stairs and ramps report -1 because the loops have no known total here.
					OFA.ReportProgress(progressTaskId, -1);
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			IEnumerable<Element> ramps = from ramp in OFA.GetRamps(document, phase)
			where ramp.get_BoundingBox(null) != null && ramp.get_BoundingBox(null).Min.Z <= 7.0
			select ramp;
			using (IEnumerator<Element> rampEnumerator = ramps.GetEnumerator())
			{
				while (rampEnumerator.MoveNext())
				{
					Element ramp = rampEnumerator.Current;
					// Ramps use a fixed mesh size of 2.0 both for the link and for point sampling.
					LevelLink rampLevelLink = new LevelLink(ramp, 2.0);
					if (rampLevelLink.IsValid())
					{
						levelLinks.Add(rampLevelLink);
						List<XYZ> rampPoints = OFA.GetElementPoints(ramp, 2.0, geometryOptions);
						List<UV> lowerPoints = new List<UV>();
						List<UV> upperPoints = new List<UV>();
						OFA.SplitLandingPoints(7.0, rampLevelLink, rampPoints, lowerPoints, upperPoints);
						OFA.AddLandingPolygons(accessPoints, polygons, rampLevelLink, lowerPoints, upperPoints);
						accessPoints.Add(rampLevelLink.BottomPoint);
						accessPoints.Add(rampLevelLink.TopPoint);
					}
					else
					{
						failedElements.Add(new RevitElement(ramp));
					}
					OFA.ReportProgress(progressTaskId, -1);
				}
			}
			return levelLinks;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SplitLandingPoints(double criticalHeight, LevelLink levelLink, List<XYZ> points, List<UV> lowerPoints, List<UV> upperPoints)
		{
			// Lower points form a band from 1 inch above the bottom up to criticalHeight above the bottom.
			// Upper points form a criticalHeight-tall band that starts 1 inch below the top.
			double minElevation = levelLink.BottomPoint.Elevation + 1.0 / 12.0;
			// For example, with bottom 0, top 10 and criticalHeight 7, the lower band is 1/12..7
			// and the upper band is 9.9167..16.9167. When top minus bottom is less than
			// criticalHeight, the bands overlap and a point can fall into both lists.
			lowerPoints.AddRange(from point in points
			where point.Z >= minElevation && point.Z <= levelLink.BottomPoint.Elevation + criticalHeight
			select new UV(point.X, point.Y));
			upperPoints.AddRange(from point in points
			where point.Z >= levelLink.TopPoint.Elevation - 1.0 / 12.0 && point.Z <= levelLink.TopPoint.Elevation - 1.0 / 12.0 + criticalHeight
			select new UV(point.X, point.Y));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddLandingPolygons(List<LevelPoint> accessPoints, List<ElementPolygon> polygons, LevelLink levelLink, List<UV> lowerPoints, List<UV> upperPoints)
		{
			ElementPolygon polygon;
			List<UV> landingPoints;
			// The lower points are outlined on the bottom level and the upper points on the top
			// level, so each landing obstacle lies on the floor its points belong to.
			OFA.CreateLandingPolygon(lowerPoints, levelLink.BottomPoint.Level, 1.5, out polygon, out landingPoints);
			polygons.Add(polygon);
			accessPoints.AddRange(from point in landingPoints
			select new LevelPoint(levelLink.BottomPoint.Elevation, point));
			OFA.CreateLandingPolygon(upperPoints, levelLink.TopPoint.Level, 1.5, out polygon, out landingPoints);
			polygons.Add(polygon);
			accessPoints.AddRange(from point in landingPoints
			select new LevelPoint(levelLink.TopPoint.Elevation, point));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<LevelPoint> MergeNearbyPoints(List<LevelPoint> points, double tolerance)
		{
			// Access points are copied straight through in input order, and only other points are
			// grouped by grid key. The merged groups follow afterwards in dictionary order, so
			// output order differs from input order.
			List<LevelPoint> mergedPoints = new List<LevelPoint>();
			Dictionary<int, List<LevelPoint>> groups = new Dictionary<int, List<LevelPoint>>();
			foreach (LevelPoint levelPoint in points)
			{
				if (levelPoint.IsAccessPoint())
				{
					mergedPoints.Add(levelPoint);
				}
				else
				{
					int key = levelPoint.GetGridKey(tolerance);
					if (groups.ContainsKey(key))
					{
						groups[key].Add(levelPoint);
					}
					else
					{
						groups.Add(key, new List<LevelPoint>
						{
							levelPoint
						});
					}
				}
			}
			foreach (List<LevelPoint> group in groups.Values)
			{
				// A group of several points becomes one new point at their mean elevation and plan
				// location, and IsStart is set when any member had it. For example, points at
				// (0,0) and (0.2,0), both at elevation 0, become (0.1,0) at elevation 0.
				if (group.Count > 1)
				{
					double elevation = 0.0;
					UV planLocation = UV.Zero;
					bool isStart = false;
					group.ForEach(delegate(LevelPoint groupPoint)
					{
						elevation += groupPoint.Elevation;
						planLocation += groupPoint.PlanLocation;
						if (groupPoint.IsStart)
						{
							isStart = true;
						}
					});
					LevelPoint item = new LevelPoint(elevation / (double)group.Count, planLocation / (double)group.Count)
					{
						IsStart = isStart
					};
					mergedPoints.Add(item);
				}
				else
				{
					// A single-member group keeps its original LevelPoint object unchanged, while
					// merged groups get a new point that carries only elevation, location and
					// IsStart.
					mergedPoints.Add(group.First<LevelPoint>());
				}
			}
			return mergedPoints;
		}
	}
}
