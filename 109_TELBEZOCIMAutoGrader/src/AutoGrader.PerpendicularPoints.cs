/*
 * Computes 3D target points for child grading lines, starting from a base point and either heading
 * in a given direction or sitting at a station along a feature line. Two routines cast a 5000-unit
 * plan ray from the base point at the child line's target feature lines or polylines and keep the
 * nearest crossing. The others set elevation from a percent slope, from a fixed or relative
 * elevation, or from a TIN surface found by handle in the active drawing. A percent slope becomes
 * a rise as Slope / 100 times a horizontal distance. The ray and surface routines return
 * Point3d.Origin when nothing is found.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Curve = Autodesk.AutoCAD.DatabaseServices.Curve;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;
using Vector3d = Autodesk.AutoCAD.Geometry.Vector3d;

namespace TELBEZO.CIM.AutoGrader
{
	internal partial class AutoGrader : ProgressReporter
	{
		/// <summary>
		/// Finds where a ray from basePoint first crosses one of the child line's target feature
		/// lines in plan, and returns that crossing with the feature line's own elevation. The
		/// winning line's id is written to targetLineId. If no line is crossed, the result is
		/// Point3d.Origin and targetLineId keeps the value it came in with.
		/// </summary>
		private static Point3d GetFeatureLineTargetPoint(Transaction transaction, Point3d basePoint, Vector3d direction, ChildFeatureLineWrapper childLine, ref ObjectId targetLineId)
		{
			Database database = Application.DocumentManager.MdiActiveDocument.Database;
			Point3d targetPoint = Point3d.Origin;
			// Each target line is paired with its 3D closest distance to basePoint, using no
			// extension.
			List<KeyValuePair<double, ObjectId>> linesByDistance = new List<KeyValuePair<double, ObjectId>>();
			foreach (Handle targetLine in childLine.TargetLines)
			{
				ObjectId objectId = database.GetObjectId(forceOpenOnLock: false, targetLine, 0);
				using (FeatureLine featureLine = objectId.GetObject(OpenMode.ForWrite) as FeatureLine)
				{
					double distance = featureLine.GetClosestPointTo(basePoint, extend: false).DistanceTo(basePoint);
					// Two target lines at exactly the same closest distance are both kept,
					// because the list allows repeated distances.
					linesByDistance.Add(new KeyValuePair<double, ObjectId>(distance, featureLine.ObjectId));
				}
			}
			// The lines are visited nearest first. The final choice, though, is made later from
			// the plan distances of all crossings, not from this order.
			linesByDistance = linesByDistance.OrderBy((KeyValuePair<double, ObjectId> t) => t.Key).ToList();
			// Each candidate holds its plan distance from basePoint, the 3D point on the line and
			// the line's id.
			List<Tuple<double, Point3d, ObjectId>> candidates = new List<Tuple<double, Point3d, ObjectId>>();
			for (int i = 0; i < linesByDistance.Count; i++)
			{
				FeatureLine featureLine = null;
				try
				{
					featureLine = (linesByDistance.ElementAt(i).Value.GetObject(OpenMode.ForWrite) as FeatureLine);
					// Both curves are flattened onto the same flat plane at zero elevation, so the
					// line and the ray are compared in plan.
					Curve projectedLine = featureLine.BaseCurve.GetOrthoProjectedCurve(new Plane(new Point3d(basePoint.X, basePoint.Y, 0.0), Vector3d.ZAxis));
					// The ray reaches 5000 times the length of direction, so a unit direction
					// gives 5000 drawing units.
					Polyline3d ray = new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection
					{
						basePoint,
						basePoint + direction * 5000.0
					}, false);
					Curve projectedRay = ray.GetOrthoProjectedCurve(new Plane(new Point3d(basePoint.X, basePoint.Y, 0.0), Vector3d.ZAxis));
					Point3dCollection intersections = new Point3dCollection();
					// OnBothOperands keeps only crossings that lie within both the ray and the
					// line, with neither one extended.
					projectedLine.IntersectWith(projectedRay, Intersect.OnBothOperands, intersections, IntPtr.Zero, IntPtr.Zero);
					if (intersections.Count <= 0)
					{
						// Leaving through continue still runs the finally block, so the opened
						// feature line is disposed.
						continue;
					}
					foreach (Point3d intersection in intersections)
					{
						try
						{
							// The plan crossing is taken back onto the feature line along Z. This
							// recovers the 3D point, with its elevation, at that crossing.
							Point3d pointOnLine = featureLine.GetClosestPointTo(intersection, Vector3d.ZAxis, false);
							// The distance is measured in XY only. A crossing 3 east and 4 north
							// of basePoint scores 5, whatever the elevations.
							double planDistance = new Point2d(basePoint.X, basePoint.Y).GetDistanceTo(new Point2d(pointOnLine.X, pointOnLine.Y));
							// Any failure while mapping a single crossing skips just that
							// crossing.
							candidates.Add(new Tuple<double, Point3d, ObjectId>(planDistance, pointOnLine, featureLine.ObjectId));
						}
						catch
						{
						}
					}
				}
				finally
				{
					if (featureLine != null)
					{
						((IDisposable)featureLine).Dispose();
					}
				}
			}
			if (candidates.Count != 0)
			{
				// Sorting by plan distance picks the nearest crossing over every target line. When
				// distances tie, OrderBy keeps the crossing that was found first.
				candidates = candidates.OrderBy((Tuple<double, Point3d, ObjectId> t) => t.Item1).ToList();
				targetPoint = candidates.ElementAt(0).Item2;
				targetLineId = candidates.ElementAt(0).Item3;
			}
			return targetPoint;
		}

		/// <summary>
		/// Works like the feature-line version, but against polylines. The elevation comes from the
		/// child line's slope rather than from the polyline, and no target id is reported.
		/// </summary>
		private static Point3d GetPolylineTargetPoint(Transaction transaction, Point3d basePoint, Vector3d direction, ChildFeatureLineWrapper childLine)
		{
			Database database = Application.DocumentManager.MdiActiveDocument.Database;
			Point3d targetPoint = Point3d.Origin;
			List<KeyValuePair<double, ObjectId>> linesByDistance = new List<KeyValuePair<double, ObjectId>>();
			foreach (Handle targetLine in childLine.TargetLines)
			{
				ObjectId objectId = database.GetObjectId(forceOpenOnLock: false, targetLine, 0);
				using (Polyline polyline = objectId.GetObject(OpenMode.ForWrite) as Polyline)
				{
					double distance = polyline.GetClosestPointTo(basePoint, extend: false).DistanceTo(basePoint);
					linesByDistance.Add(new KeyValuePair<double, ObjectId>(distance, polyline.ObjectId));
				}
			}
			linesByDistance = linesByDistance.OrderBy((KeyValuePair<double, ObjectId> t) => t.Key).ToList();
			Dictionary<double, Point3d> pointsByDistance = new Dictionary<double, Point3d>();
			for (int i = 0; i < linesByDistance.Count; i++)
			{
				Polyline sourcePolyline = null;
				try
				{
					sourcePolyline = (linesByDistance.ElementAt(i).Value.GetObject(OpenMode.ForWrite) as Polyline);
					// A clone is flattened so that the drawing's polyline is never changed. The
					// using block disposes the clone afterwards.
					using (Polyline flatPolyline = sourcePolyline.Clone() as Polyline)
					{
						// The clone, the base point and the direction are all set to Z = 0, so the
						// intersection runs in plan.
						flatPolyline.Elevation = 0.0;
						Point3d flatBase = new Point3d(basePoint.X, basePoint.Y, 0.0);
						Vector3d flatDirection = new Vector3d(direction.X, direction.Y, 0.0);
						Polyline3d ray = new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection
						{
							flatBase,
							flatBase + flatDirection * 5000.0
						}, false);
						Point3dCollection intersections = new Point3dCollection();
						flatPolyline.IntersectWith(ray, Intersect.OnBothOperands, intersections, IntPtr.Zero, IntPtr.Zero);
						if (intersections.Count <= 0)
						{
							continue;
						}
						foreach (Point3d intersection in intersections)
						{
							try
							{
								// This is the horizontal run from the base to the crossing.
								double distance = flatBase.DistanceTo(intersection);
								// With Slope 2 (percent) and a run of 10, the rise is 0.02 × 10 =
								// 0.2.
								double rise = childLine.Slope / 100.0 * distance;
								// The offset uses the original 3D direction, so any Z in direction
								// is added to basePoint.Z along with the rise.
								Vector3d offset = direction * distance;
								Point3d point = basePoint + offset;
								point = new Point3d(point.X, point.Y, point.Z + rise);
								// Two crossings at the same distance make Add throw. The catch
								// swallows that, so only the first point at that distance is kept.
								pointsByDistance.Add(distance, point);
							}
							catch
							{
							}
						}
						continue;
					}
				}
				finally
				{
					if (sourcePolyline != null)
					{
						((IDisposable)sourcePolyline).Dispose();
					}
				}
			}
			if (pointsByDistance.Count != 0)
			{
				// The smallest run wins. When the dictionary is empty, the result stays at
				// Point3d.Origin.
				targetPoint = pointsByDistance.OrderBy((KeyValuePair<double, Point3d> t) => t.Key).FirstOrDefault().Value;
			}
			return targetPoint;
		}

		/// <summary>
		/// Steps from basePoint by direction, then drops the result to Z = 0. The scale of 1 leaves
		/// direction unchanged.
		/// </summary>
		private static Point3d GetOffsetPointAtZeroElevation(Transaction transaction, Point3d basePoint, Vector3d direction)
		{
			double scale = 1.0;
			double z = 0.0;
			direction *= scale;
			Point3d point = basePoint + direction;
			return new Point3d(point.X, point.Y, z);
		}

		/// <summary>
		/// Takes XY from the feature line at the given station. Z is basePoint.Z plus the rise over
		/// childLine.Distance. For example, Slope −2 over a Distance of 5 gives a Z of basePoint.Z
		/// − 0.1.
		/// </summary>
		private static Point3d GetPointBySlopeAndDistance(Transaction transaction, Point3d basePoint, FeatureLine featureLine, ChildFeatureLineWrapper childLine, double station)
		{
			double distance = childLine.Distance;
			double rise = childLine.Slope / 100.0 * distance;
			Point3d pointAtDist = featureLine.GetPointAtDist(station);
			return new Point3d(pointAtDist.X, pointAtDist.Y, basePoint.Z + rise);
		}

		/// <summary>
		/// XY comes from the station on the feature line. Childline.Elevation is used as an offset
		/// added to basePoint.Z.
		/// </summary>
		private static Point3d GetPointByElevationDifference(Transaction transaction, Point3d basePoint, FeatureLine featureLine, ChildFeatureLineWrapper childLine, double station)
		{
			double elevation = childLine.Elevation;
			Point3d pointAtDist = featureLine.GetPointAtDist(station);
			return new Point3d(pointAtDist.X, pointAtDist.Y, basePoint.Z + elevation);
		}

		/// <summary>
		/// XY comes from the station. Childline.Elevation is used as an absolute Z, and basePoint's
		/// elevation is ignored.
		/// </summary>
		private static Point3d GetPointAtElevation(Transaction transaction, Point3d basePoint, FeatureLine featureLine, ChildFeatureLineWrapper childLine, double station)
		{
			double elevation = childLine.Elevation;
			Point3d pointAtDist = featureLine.GetPointAtDist(station);
			return new Point3d(pointAtDist.X, pointAtDist.Y, elevation);
		}

		/// <summary>
		/// Shoots a sloped line from basePoint into the selected TIN surface. A hit that falls
		/// short of the feature line's end is then moved onto the feature line and draped on the
		/// surface.
		/// </summary>
		private static Point3d GetSurfaceDaylightPoint(Transaction transaction, Point3d basePoint, FeatureLine featureLine, ChildFeatureLineWrapper childLine, Vector3d direction)
		{
			Point3d result = default(Point3d);
			ObjectId surfaceId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(forceOpenOnLock: false, childLine.SelectedSurface, 0);
			using (TinSurface tinSurface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
			{
				Point3d stepPoint = basePoint.Add(direction);
				double surfaceElevation = 0.0;
				try
				{
					// If the surface has no elevation under basePoint, the method gives up and
					// returns Origin.
					surfaceElevation = tinSurface.FindElevationAtXY(basePoint.X, basePoint.Y);
				}
				catch
				{
					return Point3d.Origin;
				}
				// Only the size of the slope is used. Its direction (cut or fill) comes from
				// whether the surface lies below or above basePoint.
				double slopeRatio = Math.Abs(childLine.Slope) / 100.0;
				Point3d slopedPoint;
				// When the surface is below the base, the line aims downward to meet it, and
				// otherwise upward. With Slope 50 and a unit direction, Z changes by 0.5 for each
				// unit of horizontal step.
				if (surfaceElevation < basePoint.Z)
				{
					slopedPoint = new Point3d(stepPoint.X, stepPoint.Y, stepPoint.Z - slopeRatio);
				}
				else
				{
					slopedPoint = new Point3d(stepPoint.X, stepPoint.Y, stepPoint.Z + slopeRatio);
				}
				Vector3d searchVector = basePoint.GetVectorTo(slopedPoint);
				// The search vector is stretched 5000 times, so the surface can be met far from
				// the base.
				searchVector *= 5000.0;
				Point3d hitPoint;
				try
				{
					hitPoint = tinSurface.GetIntersectionPoint(basePoint, searchVector);
				}
				catch
				{
					hitPoint = Point3d.Origin;
				}
				// A hit exactly at the origin cannot be told apart from a failed intersection, so
				// it is treated as a miss.
				if (hitPoint != Point3d.Origin)
				{
					double hitDistance = basePoint.DistanceTo(hitPoint);
					// The station is basePoint's distance along the feature line plus the 3D
					// length to the hit.
					double station = featureLine.GetDistAtPoint(basePoint) + hitDistance;
					// Both values are rounded to whole units before comparing. For example, a
					// station of 99.6 and a Length2D of 100.4 both round to 100, so the raw
					// surface hit is kept.
					if (Math.Round(station, 0) < Math.Round(featureLine.Length2D, 0))
					{
						Point3d pointAtDist = featureLine.GetPointAtDist(station);
						double elevation = 0.0;
						try
						{
							elevation = tinSurface.FindElevationAtXY(pointAtDist.X, pointAtDist.Y);
						}
						catch
						{
							return Point3d.Origin;
						}
						// The hit is replaced by the feature line's XY at that station, draped on
						// the surface.
						hitPoint = new Point3d(pointAtDist.X, pointAtDist.Y, elevation);
					}
				}
				result = hitPoint;
			}
			return result;
		}

		/// <summary>
		/// Drapes the feature line's point at the given station onto the selected surface. It
		/// returns Origin when the surface has no elevation there.
		/// </summary>
		private static Point3d GetPointAtSurfaceElevation(Transaction transaction, Point3d basePoint, FeatureLine featureLine, ChildFeatureLineWrapper childLine, double station)
		{
			Point3d result = default(Point3d);
			ObjectId surfaceId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(forceOpenOnLock: false, childLine.SelectedSurface, 0);
			using (TinSurface tinSurface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
			{
				Point3d pointAtDist = featureLine.GetPointAtDist(station);
				double elevation = 0.0;
				try
				{
					elevation = tinSurface.FindElevationAtXY(pointAtDist.X, pointAtDist.Y);
				}
				catch
				{
					return Point3d.Origin;
				}
				result = new Point3d(pointAtDist.X, pointAtDist.Y, elevation);
			}
			return result;
		}

		/// <summary>
		/// Same calculation as GetPointByElevationDifference: station XY, with Z set to basePoint.Z
		/// plus childLine.Elevation.
		/// </summary>
		private static Point3d GetPointByRelativeElevation(Transaction transaction, Point3d basePoint, FeatureLine featureLine, ChildFeatureLineWrapper childLine, double station)
		{
			double elevation = childLine.Elevation;
			Point3d pointAtDist = featureLine.GetPointAtDist(station);
			return new Point3d(pointAtDist.X, pointAtDist.Y, basePoint.Z + elevation);
		}

		/// <summary>
		/// Same calculation as GetPointAtElevation: station XY, with childLine.Elevation as the
		/// absolute Z.
		/// </summary>
		private static Point3d GetPointAtFixedElevation(Transaction transaction, Point3d basePoint, FeatureLine featureLine, ChildFeatureLineWrapper childLine, double station)
		{
			double elevation = childLine.Elevation;
			Point3d pointAtDist = featureLine.GetPointAtDist(station);
			return new Point3d(pointAtDist.X, pointAtDist.Y, elevation);
		}

		/// <summary>
		/// Keeps targetPoint's XY and sets Z to basePoint.Z plus the slope rise over the given
		/// distance. For example, Slope 3 over a distance of 20 raises Z by 0.6.
		/// </summary>
		private static Point3d GetPointBySlopeAtDistance(Transaction transaction, Point3d basePoint, FeatureLine featureLine, ChildFeatureLineWrapper childLine, Point3d targetPoint, double distance)
		{
			double rise = childLine.Slope / 100.0 * distance;
			return new Point3d(targetPoint.X, targetPoint.Y, basePoint.Z + rise);
		}

		/// <summary>
		/// Drops the given point vertically onto the selected surface and keeps its XY. It returns
		/// Origin if the surface has no elevation there.
		/// </summary>
		private static Point3d ProjectPointToSurface(Transaction transaction, FeatureLine featureLine, ChildFeatureLineWrapper childLine, Point3d point)
		{
			Point3d result = default(Point3d);
			ObjectId surfaceId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(forceOpenOnLock: false, childLine.SelectedSurface, 0);
			using (TinSurface tinSurface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
			{
				double elevation = 0.0;
				try
				{
					elevation = tinSurface.FindElevationAtXY(point.X, point.Y);
				}
				catch
				{
					return Point3d.Origin;
				}
				result = new Point3d(point.X, point.Y, elevation);
			}
			return result;
		}
	}
}
