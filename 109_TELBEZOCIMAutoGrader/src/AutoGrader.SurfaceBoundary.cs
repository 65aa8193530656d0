/*
 * Builds a closed outline polyline around all vertices of a Civil 3D TIN surface and attaches it
 * to that surface as a data-clip boundary named "Buildings". BuildPad collects the surface's
 * distinct triangle vertices and flattens them to plan view. It then walks a boundary from the
 * lowest point, at each step choosing among the k nearest unused points the one with the smallest
 * turning angle whose new edge crosses no earlier edge. PointIsInPolyline checks that every
 * leftover point lies inside the traced outline. If a point lies outside, or the surface rejects
 * the boundary, the walk is retried with k larger by three. All database changes share one
 * transaction that is committed at the end.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TELBEZO.Wpf.Shared;
using TELBEZO.AutoCAD.Storage.Interfaces;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.DataProcessing.InputEntities;
using System.Windows;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.AutoCAD.Storage.Models;
using Autodesk.Civil.Settings;
using Autodesk.AutoCAD.Colors;

namespace TELBEZO.CIM.AutoGrader
{
	internal partial class AutoGrader : ProgressReporter
	{
		/// <summary>
		/// data.SurfaceHandle must resolve to a TinSurface in the active drawing. data.LayerName
		/// picks the pad's layer, and two bracketed values are treated as placeholders rather than
		/// real layer names.
		/// </summary>
		private static void BuildPad(SurfaceManagementSettingsWrapper data)
		{

			Database db = Application.DocumentManager.MdiActiveDocument.Database;
			using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
				using (BlockTable blockTable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
				{
					using (BlockTableRecord modelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
					{
						ObjectId newPadId = new ObjectId();

						ObjectId existingSurfaceId = db.GetObjectId(false, data.SurfaceHandle, 0);
						using (TinSurface existingSurface = existingSurfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
						{
							TinSurfaceTriangleCollection tins = existingSurface.Triangles;
							List<Point3d> points3d = new List<Point3d>();
							// Triangles share vertices, so each location is kept once;
							// List.Contains scans the whole list, making this quadratic in the
							// vertex count.
							foreach (TinSurfaceTriangle tri in tins)
							{
								if (!points3d.Contains(tri.Vertex1.Location))
								{
									points3d.Add(tri.Vertex1.Location);
								}
								if (!points3d.Contains(tri.Vertex2.Location))
								{
									points3d.Add(tri.Vertex2.Location);
								}
								if (!points3d.Contains(tri.Vertex3.Location))
								{
									points3d.Add(tri.Vertex3.Location);
								}
							}
							// Converting onto a default Plane drops Z, so the outline is traced in
							// plan view.
							List<Point2d> totalPoints = points3d.ConvertAll(new Converter<Point3d, Point2d>((Point3d p3d) => { return p3d.Convert2d(new Plane()); }));
							// -1 means no boundary attachment has failed yet; after a failure it
							// holds the neighbour count of the rejected outline.
							int attemptCount = -1;
							bool overallSuccess = false;

							while (!overallSuccess)
							{
								// The walk starts at the lowest point, with ties broken by
								// smallest X; that point lies on the convex hull, so the first
								// step can simply take the smallest polar angle.
								Point2d firstPoint = totalPoints.OrderBy((Point2d p2d) => { return p2d.Y; }).ThenBy((Point2d p2d) => { return p2d.X; }).FirstOrDefault();
								// polySize is k, the number of nearest unused points examined per
								// step. It starts at 6, and a retry after a rejected boundary
								// starts at the failed k plus 3, e.g. 9 after a failure at 6.
								int polySize = 6;
								if (attemptCount != -1)
								{
									polySize = attemptCount + 3;
								}
								else
								{
									polySize = 6;
								}
								bool success = false;
								while (!success)
								{
									int pointsAdded = 0;
									Point2d minYPoint = firstPoint;
									// lastAngle points back from the current point to the previous
									// one; angles are measured counter-clockwise from it, so the
									// smallest angle is the sharpest right turn.
									Vector3d lastAngle = Vector3d.YAxis;
									List<LineSegment2d> addedSegments = new List<LineSegment2d>();
									// Each attempt works on a fresh copy, so removals from a
									// failed attempt do not carry into the next one.
									List<Point2d> newTotalPoints = new List<Point2d>(totalPoints);
									Point2dCollection pointCollection = new Point2dCollection();
									// The start point is removed so it cannot be picked as an
									// immediate neighbour.
									newTotalPoints.Remove(minYPoint);
									pointCollection.Add(minYPoint);
									bool endReached = false;
									while (!endReached)
									{
										List<Point2d> pointsToCheck = newTotalPoints.OrderBy((Point2d p2d) => { return minYPoint.GetDistanceTo(p2d); }).Take(polySize).ToList();
										double smallestAngle = 0;
										Point2d smallestAngleAtPoint = Point2d.Origin;
										// The first step has no previous edge, so it takes the
										// smallest polar angle (0 to 360 degrees from +X) without
										// a crossing test.
										if (pointsAdded == 0)
										{
											foreach (Point2d p2d in pointsToCheck)
											{
												double newAngle = minYPoint.GetVectorTo(p2d).Angle * 180 / Math.PI;
												if (p2d == pointsToCheck[0])
												{
													smallestAngle = newAngle;
													smallestAngleAtPoint = p2d;
												}
												else
												{
													if (newAngle < smallestAngle)
													{
														smallestAngle = newAngle;
														smallestAngleAtPoint = p2d;
													}
												}
											}
											LineSegment2d newLine = new LineSegment2d(minYPoint, smallestAngleAtPoint);
											addedSegments.Add(newLine);
										}
										else
										{
											List<Tuple<Point2d, double, double>> access = new List<Tuple<Point2d, double, double>>();
											foreach (Point2d p2d in pointsToCheck)
											{
												Vector2d p2dVector = minYPoint.GetVectorTo(p2d);
												Vector3d p2dVector3d = new Vector3d(p2dVector.X, p2dVector.Y, 0);
												// With Z as reference, GetAngleTo gives 0 to 360
												// degrees counter-clockwise from lastAngle;
												// projecting the already flat vector onto the XY
												// plane leaves it unchanged.
												double angle = lastAngle.GetAngleTo(p2dVector3d.ProjectTo(Vector3d.ZAxis, Vector3d.ZAxis), Vector3d.ZAxis) * 180 / Math.PI;
												double distance = minYPoint.GetDistanceTo(p2d);
												access.Add(new Tuple<Point2d, double, double>(p2d, angle, distance));
											}
											// Equal angles mean collinear candidates, and the
											// farther one is preferred.
											access = access.OrderBy((Tuple<Point2d, double, double> p2dAngle) => { return p2dAngle.Item2; }).ThenByDescending((Tuple<Point2d, double, double> p2dAngle) => { return p2dAngle.Item3; }).ToList();
											for (int i = 0; i < access.Count; i++)
											{
												Point2d p2d = access[i].Item1;
												// Reaching the start point at a non-zero angle ends
												// the walk, and smallestAngleAtPoint stays at
												// Origin, so the step below closes the ring on
												// firstPoint.
												if (p2d == firstPoint)
												{
													if (access[i].Item2 != 0)
													{
														endReached = true;
														break;
													}
												}
												else
												{
													// A zero angle means the candidate lies straight
													// back along the previous edge, so it is skipped.
													if (access[i].Item2 != 0)
													{
														LineSegment2d newLine = new LineSegment2d(minYPoint, p2d);
														bool crosses = false;
														for (int j = 0; j < addedSegments.Count; j++)
														{
															LineSegment2d previousSegment = addedSegments[j];
															Point2d[] intersections = newLine.IntersectWith(previousSegment);
															if (intersections != null)
															{
																newLine.Overlap(previousSegment);
																// A hit at the current point is expected because the
																// new edge starts where the last one ended; any
																// other hit means the edge would cross the outline.
																if (intersections.Length != 0 && intersections[0] != minYPoint)
																{
																	crosses = true;
																	break;
																}
															}
														}
														if (crosses == false)
														{
															smallestAngleAtPoint = p2d;
															pointCollection.Add(p2d);
															addedSegments.Add(newLine);
															break;
														}
													}
												}
											}
										}

										// Origin serves as the "nothing chosen" marker: when no
										// candidate qualifies, the ring is closed on firstPoint
										// and the walk stops.
										if (smallestAngleAtPoint != Point2d.Origin)
										{
											Vector2d newAngleVector2 = smallestAngleAtPoint.GetVectorTo(minYPoint);
											lastAngle = new Vector3d(newAngleVector2.X, newAngleVector2.Y, 0);
											pointCollection.Add(smallestAngleAtPoint);
											newTotalPoints.Remove(smallestAngleAtPoint);
											minYPoint = smallestAngleAtPoint;
											if (minYPoint == firstPoint)
											{
												endReached = true;
											}
										}
										else
										{
											pointCollection.Add(firstPoint);
											endReached = true;
										}
										// From the third step on, the start point is back among
										// the candidates so the walk can close on it.
										if (pointsAdded > 1)
										{
											if (!newTotalPoints.Contains(firstPoint))
											{
												newTotalPoints.Add(firstPoint);
											}
										}
										pointsAdded++;
									}

									Point3dCollection pC3d = new Point3dCollection();
									foreach (Point2d p2d in pointCollection)
									{
										pC3d.Add(new Point3d(p2d.X, p2d.Y, 0));
									}
									Polyline3d pline3d = new Polyline3d(Poly3dType.SimplePoly, pC3d, true);
									Polyline newPline = new Polyline();
									// Every branch adds the same vertex, so the 2D polyline copies
									// the traced points in order with no bulge or width; the ring
									// is closed because every walk ends on firstPoint.
									for (int i = 0; i < pC3d.Count; i++)
									{
										Point3d p3d = pC3d[i];
										if (pline3d.Closed)
										{
											if (i == pC3d.Count - 1)
											{
												newPline.AddVertexAt(i, new Point2d(p3d.X, p3d.Y), 0, 0, 0);
											}
											else
											{
												if (i == pC3d.Count - 1)
												{
													newPline.AddVertexAt(i, new Point2d(p3d.X, p3d.Y), 0, 0, 0);
												}
												else
												{
													newPline.AddVertexAt(i, new Point2d(p3d.X, p3d.Y), 0, 0, 0);
												}
											}
										}
										else
										{
											if (i == pC3d.Count - 1)
											{
												newPline.AddVertexAt(i, new Point2d(p3d.X, p3d.Y), 0, 0, 0);
											}
											else
											{
												newPline.AddVertexAt(i, new Point2d(p3d.X, p3d.Y), 0, 0, 0);
											}
										}
									}
									// The outline is accepted only if each unused point passes the
									// crossing test or lies on the 3D polyline, where
									// GetDistAtPoint returns instead of throwing.
									bool allPointsInside = true;
									foreach (Point2d p2d in newTotalPoints)
									{
										if (p2d != firstPoint && !PointIsInPolyline(p2d, pointCollection))
										{
											try
											{
												pline3d.GetDistAtPoint(new Point3d(p2d.X, p2d.Y, 0));
												continue;
											}
											catch
											{
											}
											allPointsInside = false;
											break;
										}
									}
									if (allPointsInside)
									{
										if (!(newPline is null))
										{
											success = true;
											newPadId = modelSpace.AppendEntity(newPline);
											transaction.AddNewlyCreatedDBObject(newPline, true);
										}
										else
										{
											polySize = polySize + 3;
										}
									}
									else
									{
										// Widening k by three lets the next walk reach farther
										// neighbours and step past inward notches that left points
										// outside.
										polySize = polySize + 3;
									}
									// Past 500 neighbours the method gives up: it reports the
									// failure and sets both loop flags, so nothing is attached and
									// the outer loop ends.
									if (!success && polySize > 500)
									{
										newPline.Dispose();
										success = true;
										MessageBox.Show("Unable to create building pad.");
										overallSuccess = true;
									}
								}

								// Only a pad appended in this pass is given a layer and attached.
								if (newPadId != default)
								{
									Polyline newPolyline = newPadId.GetObject(OpenMode.ForWrite) as Polyline;
									// This placeholder puts the pad on the drawing's current
									// layer.
									if (data.LayerName == "<Property Corner Layer>")
									{
										LayerTableRecord originalLayer = transaction.GetObject(db.Clayer, OpenMode.ForRead) as LayerTableRecord;
										newPolyline.Layer = originalLayer.Name;
									}
									else if (data.LayerName == "<Feature Line Layer>")
									{
										// This placeholder uses the grading object layer, with
										// <Name> in its modifier replaced by the surface name and
										// joined by a hyphen; e.g. layer "GRAD" with prefix "S1"
										// gives "S1-GRAD". If CheckForLayer returns false, the pad
										// keeps its original layer.
										string newLayer = GetCivilDocument().Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Grading).LayerName;
										string modifier = GetCivilDocument().Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Grading).ModifierValue.Replace("<Name>", existingSurface.Name);
										string modifierFormat = "{0}-{1}";
										if (GetCivilDocument().Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Grading).Modifier == ObjectLayerModifierType.Prefix)
										{
											newLayer = string.Format(modifierFormat, modifier, newLayer);
										}
										else
										{
											if (GetCivilDocument().Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Grading).Modifier == ObjectLayerModifierType.Suffix)
											{
												newLayer = string.Format(modifierFormat, newLayer, modifier);
											}
										}
										if (CheckForLayer(newLayer))
										{
											newPolyline.Layer = newLayer;
										}
									}
									else
									{
										newPolyline.Layer = data.LayerName;
									}
									try
									{
										AddBoundaryToObjectEntity(existingSurface.Handle, newPolyline.Handle);
										SurfaceDefinitionBoundaries boundaries = existingSurface.BoundariesDefinition;
										ObjectIdCollection polysToAdd = new ObjectIdCollection();
										polysToAdd.Add(newPadId);
										// The pad is added as a data-clip boundary with
										// mid-ordinate distance 1, and the newest boundary is then
										// renamed "Buildings".
										boundaries.AddBoundaries(polysToAdd, 1, Autodesk.Civil.SurfaceBoundaryType.DataClip, false);
										existingSurface.BoundariesDefinition[existingSurface.BoundariesDefinition.Count - 1].Name = "Buildings";
										overallSuccess = true;
									}
									catch
									{
										// If the surface rejects the boundary, the pad is erased
										// and the outer loop retries with k three larger than the
										// failed one.
										newPolyline.Erase();
										newPadId = default;
										attemptCount = polySize;
										continue;
									}
								}
							}
						}
					}
				}
				// One commit covers the appended pad, any erased attempts and the boundary edits.
				transaction.Commit();
			}
		}

		/// <summary>
		/// Crossing-number test that counts edges crossed by a ray from p toward +X; an odd count
		/// means inside. poly must hold at least one point.
		/// </summary>
		private static bool PointIsInPolyline(Point2d p, Point2dCollection poly)
		{
			int i, j;
			i = 0;
			int pointCount = poly.Count;
			Point2d pi = new Point2d();
			Point2d pj = new Point2d();
			pj = poly[0];
			// j runs up to pointCount, so the final edge wraps from the last point back to
			// poly[0].
			for (j = 1; j <= pointCount; j++)
			{
				pi = poly[j % pointCount];
				// Half-open Y bounds count a vertex at the ray's height only once. Skipping
				// horizontal edges also keeps the slope division from dividing by zero.
				if (p.Y > Math.Min(pj.Y, pi.Y) && p.Y <= Math.Max(pj.Y, pi.Y) && p.X <= Math.Max(pj.X, pi.X) && pj.Y != pi.Y)
				{
					// Example: for square (0,0),(2,0),(2,2),(0,2) and p=(1,1), the vertical right
					// edge counts and the left edge fails p.X <= 0. The horizontal edges are
					// skipped, so one crossing means inside.
					double xinters = (p.Y - pj.Y) * ((pi.X - pj.X) / (pi.Y - pj.Y)) + pj.X;
					if (pj.X == pi.X || p.X <= xinters)
						i++;
				}
				pj = pi;
			}
			if (i % 2 == 0)
				return false;
			return true;
		}
	}
}
