/*
 * Adds extra vertices to a child feature line so it follows its parent feature line more closely
 * around segments and bends. Up to three independent passes collect candidate points into one
 * list: straight parent segments at a fixed spacing, curved segments at a fixed arc spacing, and
 * bends at an angular spacing. The straight and curve passes cast a long ray from a parent point
 * toward the TIN surface. They keep a hit only when its Z agrees with the surface, then snap it
 * onto the child line. The bend pass projects points just before and after each parent vertex to
 * the chosen side and spreads points along the child between the two projections. The child is
 * edited only at the end, when every candidate is inserted as a PI.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using Autodesk.Civil.DatabaseServices;
using System.Windows;
using System.Linq;
using TELBEZO.CIM.AutoGrader.Enums;
using System.Windows.Documents;
using Autodesk.AutoCAD.Windows;
using Newtonsoft.Json;
using System.Windows.Media.Media3D;

namespace TELBEZO.CIM.AutoGrader
{
	internal partial class AutoGrader : Wpf.Shared.ProgressReporter
	{

		/// <summary>
		/// Each pass runs only when its toggle is set and its spacing or angle is positive. The
		/// passes append to the same list, so every pass measures against the child line as it was
		/// on entry.
		/// </summary>
		private static void AddDaylightFrequencyVertices(DaylightFrequencySettingsWrapper daylightSettings, ChildFeatureLineWrapper childLineWrapper, FeatureLine parentFeatureLine, FeatureLine childFeatureLine, TinSurface selectedSurface)
		{

			// The bend pass checks Contains before adding, but the straight and curve passes add
			// their points without that check.
			List<Point3d> candidatePoint = new List<Point3d>();

			if (daylightSettings.InsertAlongLine)
			{
				// A zero or negative spacing skips the whole straight-segment pass, which also
				// keeps the division that computes iterations from running.
				if (daylightSettings.LineDistanceValue > 0)
				{
					// Only DistanceToSurface and SlopeToSurface are handled here; any other method
					// adds nothing along straight segments.
					if (childLineWrapper.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
					{
						//convert pi points to points
						Point3dCollection parentPoints = parentFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
						//Iterate though collection
						for (int i = 0; i < parentPoints.Count - 1; i++)
						{

							// Consecutive AllPoints entries bound one segment, and segment i runs
							// from parameter i to i+1, which the distance lookups below rely on.
							Point3d point1 = parentPoints[i];
							Point3d point2 = parentPoints[i + 1];

							//acquire the line segment between PI's
							Point2d pointInitial2D = new Point2d(point1.X, point1.Y);
							Point2d pointFinal2D = new Point2d(point2.X, point2.Y);
							// The plan length sets how many spaced points fit in this segment.
							double distance2D = pointInitial2D.GetDistanceTo(pointFinal2D);
							// This is the path length along the feature line between the two
							// vertices; for an arc it exceeds the straight 3D chord, and that
							// difference is what the curve test compares.
							double distance3D = parentFeatureLine.GetDistanceAtParameter(i + 1) - parentFeatureLine.GetDistanceAtParameter(i);

							//if there is no curve..
							if (Math.Abs(point1.DistanceTo(point2) - distance3D) <= Tolerance.Global.EqualPoint)
							{
								// The count is truncated, so a 25-unit plan segment with 10-unit
								// spacing gives 2 points, at the start station plus 10 and plus
								// 20. A segment shorter than the spacing gives none.
								int iterations = (int)(distance2D / daylightSettings.LineDistanceValue);
								// The first point sits one spacing past the segment's start
								// vertex, so the existing vertex is not revisited.
								double currentSegmentDistance = parentFeatureLine.GetDistanceAtParameter(i) + daylightSettings.LineDistanceValue;

								//this many more points to add
								for (int z = 0; z < iterations; z++)
								{
									//get the current point
									Point3d currentPoint = parentFeatureLine.GetPointAtDist(currentSegmentDistance);

									//determine offset direction from Distance to Surface
									Point3d basePoint;
									{
										// Only the direction from currentPoint to this helper's
										// point is used below, not its distance.
										basePoint = GetPointOnSideOfLine(parentFeatureLine, childLineWrapper.SelectedSide, currentPoint);
									}

									//Generate slope line
									Vector3d offsetVector = currentPoint.GetVectorTo(basePoint);
									// After normalising, slopePoint lies one unit further out than
									// basePoint in the same direction.
									offsetVector = offsetVector.GetNormal();
									Point3d slopePoint = basePoint.Add(offsetVector);

									//look for intersection
									double slopePointSurfaceElevation;
									// If the offset point is off the surface, the rest of this
									// segment's points are abandoned (break); the next segment
									// still runs.
									try
									{ slopePointSurfaceElevation = selectedSurface.FindElevationAtXY(slopePoint.X, slopePoint.Y); }
									catch { break; }
									// The slope is a percent taken as an absolute value. For
									// example, 50 becomes 0.5, applied as a vertical change at
									// slopePoint, downward if the surface is below it and upward
									// otherwise.
									double slopePointSlope = Math.Abs(childLineWrapper.Slope) / 100;


									Point3d retryPoint;
									//logic to head towards the surface
									if (slopePointSurfaceElevation < slopePoint.Z)
									{ retryPoint = new Point3d(slopePoint.X, slopePoint.Y, slopePoint.Z - slopePointSlope); }
									else
									{ retryPoint = new Point3d(slopePoint.X, slopePoint.Y, slopePoint.Z + slopePointSlope); }

									// The ray runs from the parent point through retryPoint and is
									// stretched 5000 times, so a surface crossing far from the
									// line can still be reached.
									Vector3d vectorRecast = currentPoint.GetVectorTo(retryPoint);
									vectorRecast *= 5000;

									Point3d intersectionPoint;
									// A failed intersection is recorded as the origin, which the
									// next test treats as no hit.
									try
									{ intersectionPoint = selectedSurface.GetIntersectionPoint(currentPoint, vectorRecast); }
									catch
									{ intersectionPoint = Point3d.Origin; }

									//often we can over-cast the virtual line and the intersection point will be WAAAAY off
									if (intersectionPoint != Point3d.Origin)
									{
										try
										{
											// A hit is accepted only if its Z equals the surface
											// elevation at its XY, both rounded to four decimals;
											// for example, 12.34561 and 12.34564 both become
											// 12.3456. Any exception drops just this candidate.
											if (Math.Round(intersectionPoint.Z, 4) == Math.Round(selectedSurface.FindElevationAtXY(intersectionPoint.X, intersectionPoint.Y), 4))
											{
												// The hit is moved to the nearest point on the child
												// line without extending it, so the PI lands on the
												// child itself.
												intersectionPoint = childFeatureLine.GetClosestPointTo(intersectionPoint, false);
												candidatePoint.Add(intersectionPoint);
											}
										}
										catch
										{ }
									}

									//Now go to the next vertex
									currentSegmentDistance += daylightSettings.LineDistanceValue;
								}
							}
						}
					}
					else if (childLineWrapper.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
					{

						//determine whether the line should head in or away from the grading centroid
						bool headInwards = false;
						// Right and Left map directly. Inwards gives true only when
						// DetermineCentroidSide returns true, Outwards only when it returns false,
						// and any other side leaves false.
						if (childLineWrapper.SelectedSide == ChildSideSelectionEnum.Right)
						{ headInwards = true; }
						else if(childLineWrapper.SelectedSide == ChildSideSelectionEnum.Left)
						{ headInwards = false; }
						else
						{
							bool isRightSide = DetermineCentroidSide(parentFeatureLine);
							if(childLineWrapper.SelectedSide == ChildSideSelectionEnum.Inwards)
							{ 
								if (isRightSide)
								{ headInwards = true; }
							}
							else if(childLineWrapper.SelectedSide == ChildSideSelectionEnum.Outwards)
							{
								if (!isRightSide)
								{ headInwards = true; }
							}
						}

						//convert pi points to points
						Point3dCollection parentPoints = parentFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
						//Iterate though collection
						for (int i = 0; i < parentPoints.Count - 1; i++)
						{
							Point3d point1 = parentPoints[i];
							Point3d point2 = parentPoints[i + 1];

							//acquire the line segment between PI's
							Point2d pointInitial2D = new Point2d(point1.X, point1.Y);
							Point2d pointFinal2D = new Point2d(point2.X, point2.Y);
							double distance2D = pointInitial2D.GetDistanceTo(pointFinal2D);
							double distance3D = parentFeatureLine.GetDistanceAtParameter(i + 1) - parentFeatureLine.GetDistanceAtParameter(i);

							//if there is no curve..
							if (Math.Abs(point1.DistanceTo(point2) - distance3D) <= Tolerance.Global.EqualPoint)
							{
								int iterations = (int)(distance2D / daylightSettings.LineDistanceValue);
								double currentSegmentDistance = parentFeatureLine.GetDistanceAtParameter(i) + daylightSettings.LineDistanceValue;

								//this many more points to add
								for (int z = 0; z < iterations; z++)
								{
									// The straight pass walks segments the same way, but here the
									// direction comes from the tangent instead of the side helper.
									Point3d currentPoint = parentFeatureLine.GetPointAtDist(currentSegmentDistance);
									//acquire a tangent line at the site
									Vector3d lineFirstDerivative = parentFeatureLine.GetFirstDerivative(currentPoint);
									//transform it to point towards the geometric center of the shape
									lineFirstDerivative = (lineFirstDerivative.GetNormal() * 1);
									// Crossing the tangent with +Z gives a horizontal vector to
									// the right of the direction of travel: a tangent along +X
									// yields -Y.
									lineFirstDerivative = lineFirstDerivative.CrossProduct(Vector3d.ZAxis);
									// Rotating a direction vector 180 degrees about Z reverses it,
									// so false sends the probe to the left.
									if (!headInwards)
									{ lineFirstDerivative = lineFirstDerivative.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin)); }
									//create a projected vector point
									Point3d basePoint = currentPoint.Add(lineFirstDerivative);

									//look for intersection
									double basePointSurfaceElevation;
									// Unlike the other passes, elevation is read at the parent
									// point itself; if that point is off the surface, this
									// segment's remaining points are skipped.
									try
									{ basePointSurfaceElevation = selectedSurface.FindElevationAtXY(currentPoint.X, currentPoint.Y); }
									catch { break; }
									// For example, a slope of 25 drops or raises basePoint by
									// 0.25, with the sign chosen by whether the surface is below
									// or above currentPoint.
									double basePointSlope = Math.Abs(childLineWrapper.Slope) / 100;


									Point3d retryPoint;
									//logic to head towards the surface
									if (basePointSurfaceElevation < currentPoint.Z)
									{ retryPoint = new Point3d(basePoint.X, basePoint.Y, basePoint.Z - basePointSlope); }
									else
									{ retryPoint = new Point3d(basePoint.X, basePoint.Y, basePoint.Z + basePointSlope); }

									// The ray runs from currentPoint through the raised or lowered
									// side point and is lengthened 5000 times before intersecting.
									Vector3d vectorRecast = currentPoint.GetVectorTo(retryPoint);
									vectorRecast *= 5000;

									Point3d intersectionPoint;
									try
									{ intersectionPoint = selectedSurface.GetIntersectionPoint(currentPoint, vectorRecast); }
									catch
									{ intersectionPoint = Point3d.Origin; }

									//often we can over-cast the virtual line and the intersection point will be WAAAAY off
									if (intersectionPoint != Point3d.Origin)
									{
										try
										{
											if (Math.Round(intersectionPoint.Z, 4) == Math.Round(selectedSurface.FindElevationAtXY(intersectionPoint.X, intersectionPoint.Y), 4))
											{
												// The same rounding test and snap to the child line
												// are used as in the straight pass.
												Point3d candidateProjection = childFeatureLine.GetClosestPointTo(intersectionPoint, false);
												candidatePoint.Add(candidateProjection);
											}
										}
										catch
										{ }
									}

									//Now go to the next vertex
									currentSegmentDistance += daylightSettings.LineDistanceValue;
								}
							}
						}
					}

				}


			}


			// The curve pass is independent of the straight pass; with both on, each parent
			// segment is handled by exactly one of them through the curve test.
			if (daylightSettings.InsertAlongCurve)
			{
				if (daylightSettings.CurveDistanceValue > 0)
				{
					// Segment bounds and lengths are computed as in the straight pass; only the
					// curve test and the stepping differ.
					Point3dCollection parentPoints = parentFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
					//Iterate though collection
					for (int i = 0; i < parentPoints.Count - 1; i++)
					{
						Point3d point1 = parentPoints[i];
						Point3d point2 = parentPoints[i + 1];

						//acquire the line segment between PI's
						Point2d pointInitial2D = new Point2d(point1.X, point1.Y);
						Point2d pointFinal2D = new Point2d(point2.X, point2.Y);
						double distance2D = pointInitial2D.GetDistanceTo(pointFinal2D);
						double distance3D = parentFeatureLine.GetDistanceAtParameter(i + 1) - parentFeatureLine.GetDistanceAtParameter(i);

						//if there is a curve..
						if (Math.Abs(point1.DistanceTo(point2) - distance3D) > Tolerance.Global.EqualPoint)
						{
							//Where are we on the path
							double currentSegmentDistance = parentFeatureLine.GetDistanceAtParameter(i);

							//how far should we go
							double incrementalCurveDistance = daylightSettings.CurveDistanceValue;//this variable gets incremented

							// Here the count uses the path length, because spacing is measured
							// along the arc. For example, an arc 31 long with spacing 10 gives
							// points at 10, 20 and 30 past its start. The start station stays
							// fixed while incrementalCurveDistance grows.
							int iterations = (int)(distance3D / incrementalCurveDistance);
							//this many more points to add
							for (int z = 0; z < iterations; z++)
							{

								//get the current point
								Point3d currentPoint = parentFeatureLine.GetPointAtDist(currentSegmentDistance + incrementalCurveDistance);

								//determine offset direction from Distance to Surface
								Point3d basePoint;
								{
									
									// Offset direction, one-unit step, slope and ray follow the
									// straight-segment DistanceToSurface steps, whatever the
									// child's method.
									basePoint = GetPointOnSideOfLine(parentFeatureLine, childLineWrapper.SelectedSide, currentPoint);
								}

								//Generate slope line
								Vector3d offsetVector = currentPoint.GetVectorTo(basePoint);
								offsetVector = offsetVector.GetNormal();
								Point3d slopePoint = basePoint.Add(offsetVector);

								//look for intersection
								double slopePointSurfaceElevation;
								// An off-surface offset point abandons the rest of this arc's
								// points.
								try
								{ slopePointSurfaceElevation = selectedSurface.FindElevationAtXY(slopePoint.X, slopePoint.Y); }
								catch { break; }
								double slopePointSlope = Math.Abs(childLineWrapper.Slope) / 100;


								Point3d retryPoint;
								//logic to head towards the surface
								if (slopePointSurfaceElevation < slopePoint.Z)
								{ retryPoint = new Point3d(slopePoint.X, slopePoint.Y, slopePoint.Z - slopePointSlope); }
								else
								{ retryPoint = new Point3d(slopePoint.X, slopePoint.Y, slopePoint.Z + slopePointSlope); }

								// The ray is stretched 5000 times as in the straight pass.
								Vector3d vectorRecast = currentPoint.GetVectorTo(retryPoint);
								vectorRecast *= 5000;

								Point3d intersectionPoint;
								try
								{ intersectionPoint = selectedSurface.GetIntersectionPoint(currentPoint, vectorRecast); }
								catch
								{ intersectionPoint = Point3d.Origin; }

								//often we can over-cast the virtual line and the intersection point will be WAAAAY off
								if (intersectionPoint != Point3d.Origin)
								{
									try
									{
										if (Math.Round(intersectionPoint.Z, 4) == Math.Round(selectedSurface.FindElevationAtXY(intersectionPoint.X, intersectionPoint.Y), 4))
										{
											intersectionPoint = childFeatureLine.GetClosestPointTo(intersectionPoint, false);
											candidatePoint.Add(intersectionPoint);
										}
									}
									catch
									{ }
								}

								//Now go to the next vertex
								incrementalCurveDistance += daylightSettings.CurveDistanceValue;
							}

						}
					}
				}
			}


			// For each parent vertex that turns toward the graded side, this pass fills the child
			// between the projections of the points just before and just after the vertex.
			if (daylightSettings.InsertAtBend)
			{
				//last bend point
				if (daylightSettings.BendAngle > 0)
				{
					// BendAngle is in degrees, matching the rounded degree angles computed below.
					double spacingAngle = daylightSettings.BendAngle;

					Point3dCollection parentPoints = parentFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
					//Iterate though collection
					for (int i = 0; i < parentPoints.Count - 1; i++)
					{
						// Only each segment's start vertex is visited, so the last vertex of an
						// open line is never treated as a bend.
						Point3d point1 = parentPoints[i];

						Point3d projectionPoint1;
						Point3d projectionPoint2;
						Vector3d line1Vector;
						Vector3d line2Vector;
						Vector3d parentLine1Vector;
						Vector3d parentLine2Vector;
						// Inwards and Outwards are resolved to Right or Left only to choose a
						// branch below; the side-helper calls still receive the original
						// SelectedSide.
						ChildSideSelectionEnum theThing = childLineWrapper.SelectedSide;
						if ((theThing == ChildSideSelectionEnum.Inwards) || (theThing == ChildSideSelectionEnum.Outwards))
						{
							bool isRight = DetermineCentroidSide(parentFeatureLine);
							if (theThing == ChildSideSelectionEnum.Inwards)
							{
								if (isRight)
								{ theThing = ChildSideSelectionEnum.Right; }
								else
								{ theThing = ChildSideSelectionEnum.Left; }
							}
							else if(theThing == ChildSideSelectionEnum.Outwards)
							{
								if (isRight)
								{ theThing = ChildSideSelectionEnum.Left; }
								else
								{ theThing = ChildSideSelectionEnum.Right; }
							}
						}

						// An open line's first vertex has no incoming segment and is skipped. On a
						// closed line, its neighbours are taken 0.1 before the end and 0.1 after
						// the start.
						if (i == 0)
						{
							if (parentFeatureLine.Closed)
							{
								projectionPoint1 = parentFeatureLine.GetPointAtDist(parentFeatureLine.GetDistanceAtParameter(parentFeatureLine.EndParam) - .1);
								projectionPoint2 = parentFeatureLine.GetPointAtDist(.1);
							}
							else
							{
								continue;
							}

							// Both vectors point from a neighbour toward the vertex, so on a
							// straight run they are opposite.
							parentLine1Vector = projectionPoint1.GetVectorTo(point1);
							parentLine2Vector = projectionPoint2.GetVectorTo(point1);
						}
						else
						{
							double stationPoint = parentFeatureLine.GetDistAtPoint(point1);
							projectionPoint1 = parentFeatureLine.GetPointAtDist(stationPoint - .1);
							projectionPoint2 = parentFeatureLine.GetPointAtDist(stationPoint + .1);

							parentLine1Vector = projectionPoint1.GetVectorTo(point1);
							parentLine2Vector = projectionPoint2.GetVectorTo(point1);
						}

						// These side points at the two neighbours give the offset directions just
						// before and just after the vertex.
						Point3d basePoint1 = GetPointOnSideOfLine(parentFeatureLine, childLineWrapper.SelectedSide, projectionPoint1);
						Point3d basePoint2 = GetPointOnSideOfLine(parentFeatureLine, childLineWrapper.SelectedSide, projectionPoint2);

						line1Vector = point1.GetVectorTo(basePoint1);
						line2Vector = point1.GetVectorTo(basePoint2);

						//then check for distance to surface
						if (childLineWrapper.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
						{

							// The offset vector is multiplied by the child's Distance and its end
							// placed on the surface, replacing the side point.
							line1Vector = line1Vector * childLineWrapper.Distance;
							//Generate slope line
							Point3d initialProjectionPoint = point1 + line1Vector;

							//look for intersection
							double initialProjectionElevation;
							// A failed lookup skips only this vertex; later bends still get
							// vertices.
							try
							{ initialProjectionElevation = selectedSurface.FindElevationAtXY(initialProjectionPoint.X, initialProjectionPoint.Y); }
							catch { continue; }

							// The surface elevation at the projected XY becomes the new base
							// point, so the intro end sits on the ground.
							basePoint1 = new Point3d(initialProjectionPoint.X, initialProjectionPoint.Y, initialProjectionElevation);

							line2Vector = line2Vector * childLineWrapper.Distance;
							//Generate slope line
							Point3d initialProjectionPoint2 = point1 + line2Vector;

							//look for intersection
							double initialProjectionElevation2;
							// A failed lookup for the outgoing side also skips only this vertex.
							try
							{ initialProjectionElevation2 = selectedSurface.FindElevationAtXY(initialProjectionPoint2.X, initialProjectionPoint2.Y); }
							catch { continue; }

							basePoint2 = new Point3d(initialProjectionPoint2.X, initialProjectionPoint2.Y, initialProjectionElevation2);
						}

						Line line1 = new Line(point1, basePoint1);
						Line line2 = new Line(point1, basePoint2);

						// This is the signed angle about -Z between the neighbour vectors, in
						// whole degrees. A straight run gives 180, which fails both the below-180
						// test and the above-180 test, so it adds nothing.
						double angle2 = Math.Round(parentLine1Vector.GetAngleTo(parentLine2Vector, Vector3d.ZAxis.Negate()) * 180 / Math.PI, MidpointRounding.AwayFromZero);

						// This is the unsigned angle between the two offset directions in whole
						// degrees; it is the sweep divided by BendAngle.
						double angle = Math.Round(line1Vector.GetAngleTo(line2Vector) * 180 / Math.PI, MidpointRounding.AwayFromZero);

						// A Right-side child fills only turns with angle2 below 180, and a
						// Left-side child only turns above 180.
						if (theThing == ChildSideSelectionEnum.Right)
						{
							if (angle2 < 180)
							{
								// Intro and outro are the child points nearest the two offsets;
								// their stations bound the stretch to fill, and both are kept as
								// vertices.
								Point3d introPoint = childFeatureLine.GetClosestPointTo(basePoint1, false);
								if (!candidatePoint.Contains(introPoint))
								{ candidatePoint.Add(introPoint); }

								double introDistance = childFeatureLine.GetDistAtPoint(introPoint);

								Point3d outroPoint = childFeatureLine.GetClosestPointTo(basePoint2, false);
								if (!candidatePoint.Contains(outroPoint))
								{ candidatePoint.Add(outroPoint); }

								double outroDistance = childFeatureLine.GetDistAtPoint(outroPoint);


								if (i == 0)
								{
									// At a closed line's first vertex the stretch wraps past the
									// child's end. For example, a child 100 long with outro at 95
									// and intro at 3 gives (100 - 95) + 3 = 8.
									double daylightLength = (childFeatureLine.GetDistanceAtParameter(childFeatureLine.EndParam) - outroDistance) + introDistance;
									// For example, angle 90 with BendAngle 30 gives 3 steps and 2
									// interior points, since z starts at 1. When the angle is
									// below BendAngle, the count is 0 and the loop body never
									// runs.
									int iterations = (int)Math.Floor(angle / spacingAngle);

									double sizeOfStep = daylightLength / iterations;

									double currentDistance = outroDistance;


									for (int z = 1; z < iterations; z++)
									{
										Point3d newPoint;
										// A step that passes the child's end is carried over from
										// its start; for example, at 98 with step 4 on a child 100
										// long, the point is placed at 2.
										if (currentDistance + sizeOfStep > childFeatureLine.GetDistanceAtParameter(childFeatureLine.EndParam))
										{
											double numberLeft = currentDistance + sizeOfStep - childFeatureLine.GetDistanceAtParameter(childFeatureLine.EndParam);
											newPoint = childFeatureLine.GetPointAtDist(numberLeft);
											currentDistance = numberLeft;
										}
										else
										{
											newPoint = childFeatureLine.GetPointAtDist(currentDistance + sizeOfStep);
											currentDistance = currentDistance + sizeOfStep;
										}
										if (!candidatePoint.Contains(newPoint))
										{ candidatePoint.Add(newPoint); }
									}
								}
								else
								{
									// Stepping starts at outro with step (intro - outro) /
									// iterations; if intro lies before outro, the step is negative
									// and the points still fall between the two.
									double daylightLength = introDistance - outroDistance;
									int iterations = (int)Math.Floor(angle / spacingAngle);

									double sizeOfStep = daylightLength / iterations;

									double currentDistance = outroDistance;


									for (int z = 1; z < iterations; z++)
									{
										Point3d newPoint = childFeatureLine.GetPointAtDist(currentDistance + sizeOfStep);
										if (!candidatePoint.Contains(newPoint))
										{ candidatePoint.Add(newPoint); }
										currentDistance = currentDistance + sizeOfStep;
									}
								}

							}
						}
						else if (theThing == ChildSideSelectionEnum.Left)
						{
							if (angle2 > 180)
							{
								Point3d introPoint = childFeatureLine.GetClosestPointTo(basePoint1, false);
								if (!candidatePoint.Contains(introPoint))
								{ candidatePoint.Add(introPoint); }

								double introDistance = childFeatureLine.GetDistAtPoint(introPoint);

								Point3d outroPoint = childFeatureLine.GetClosestPointTo(basePoint2, false);
								if (!candidatePoint.Contains(outroPoint))
								{ candidatePoint.Add(outroPoint); }

								double outroDistance = childFeatureLine.GetDistAtPoint(outroPoint);


								if (i == 0)
								{
									// The Left wrap runs the other way: from intro to the child's
									// end, then on to outro.
									double daylightLength = (childFeatureLine.GetDistanceAtParameter(childFeatureLine.EndParam) - introDistance) + outroDistance;
									int iterations = (int)Math.Floor(angle / spacingAngle);

									double sizeOfStep = daylightLength / iterations;

									// Unlike the Right wrap, stepping starts at intro, matching
									// the order in the length above.
									double currentDistance = introDistance;


									for (int z = 1; z < iterations; z++)
									{
										Point3d newPoint;
										if (currentDistance + sizeOfStep > childFeatureLine.GetDistanceAtParameter(childFeatureLine.EndParam))
										{
											double numberLeft = currentDistance + sizeOfStep - childFeatureLine.GetDistanceAtParameter(childFeatureLine.EndParam);
											newPoint = childFeatureLine.GetPointAtDist(numberLeft);
											currentDistance = numberLeft;
										}
										else
										{
											newPoint = childFeatureLine.GetPointAtDist(currentDistance + sizeOfStep);
											currentDistance = currentDistance + sizeOfStep;
										}
										if (!candidatePoint.Contains(newPoint))
										{ candidatePoint.Add(newPoint); }
									}
								}
								else
								{
									// The non-wrapping Left case uses the same span and start as
									// the Right one.
									double daylightLength = introDistance - outroDistance;
									int iterations = (int)Math.Floor(angle / spacingAngle);

									double sizeOfStep = daylightLength / iterations;

									double currentDistance = outroDistance;

									for (int z = 1; z < iterations; z++)
									{
										Point3d newPoint = childFeatureLine.GetPointAtDist(currentDistance + sizeOfStep);
										if (!candidatePoint.Contains(newPoint))
										{ candidatePoint.Add(newPoint); }
										currentDistance = currentDistance + sizeOfStep;
									}
								}

							}
						}

					}
				}
			}



			// Points are inserted in collection order. A failing insertion is ignored and the
			// remaining points are still tried.
			foreach (Point3d pt in candidatePoint)
			{
				try
				{
					childFeatureLine.InsertPIPoint(pt);
				}
				catch
				{ }
			}


		}
	}
}
