/*
 * Computes the end point of a child grading line that leaves a parent feature line, with one
 * static helper per grading mode. The modes include sloping out perpendicular until a target
 * polyline is hit, meeting two slopes run from both ends, taking a station with an absolute or
 * relative elevation, and reading heights from a TIN surface. Handles stored on
 * ChildFeatureLineWrapper are resolved in the active document's database and opened read-only.
 * Crossings are found by building temporary Polyline3d segments 5000 times a direction vector long
 * and calling IntersectWith. Several helpers return Point3d.Origin when no crossing or surface
 * height is found, so callers must read Origin as no result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using TELBEZO.Analytics.Shared;
using TELBEZO.Products.Data;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;

using acad = Autodesk.AutoCAD.ApplicationServices.Application;
using Polyline3d = Autodesk.AutoCAD.DatabaseServices.Polyline3d;

namespace TELBEZO.CIM.AutoGrader
{
	internal partial class AutoGrader : ProgressReporter
	{
		/// <summary>
		/// Finds where a plan ray from anchorPoint along perpVector crosses the child's target
		/// polylines, and returns the nearest crossing raised by the child's slope.
		/// </summary>
		private static Point3d CreatePerpendicularSlopeToPolylinePoint(
			Transaction transaction,
			Point3d anchorPoint,
			Vector3d perpVector,
			ChildFeatureLineWrapper childFeatureLine)
		{
			Database db = acad.DocumentManager.MdiActiveDocument.Database;
			Point3d endPtToUse = Point3d.Origin;
			// Paired with their distances, so two target lines at exactly the same closest distance
			// are both kept.
			List<KeyValuePair<double, ObjectId>> linesAndDists = new List<KeyValuePair<double, ObjectId>>();
			foreach (Handle targetFLHandle in childFeatureLine.TargetLines)
			{
				ObjectId idFromHandle = db.GetObjectId(false, targetFLHandle, 0);
				using (Polyline tempFL = idFromHandle.GetObject(OpenMode.ForRead) as Polyline)
				{
					Point3d tempPt = tempFL.GetClosestPointTo(anchorPoint, false);
					double tempPtDist = tempPt.DistanceTo(anchorPoint);
					linesAndDists.Add(new KeyValuePair<double, ObjectId>(tempPtDist, tempFL.ObjectId));
				}
			}
			// Each target is ranked by its closest 3D distance to the anchor and sorted ascending,
			// so nearer targets are intersected first and win ties in tempPts.
			linesAndDists = linesAndDists.OrderBy(l => l.Key).ToList();

			Dictionary<double, Point3d> tempPts = new Dictionary<double, Point3d>();
			for (int i = 0; i < linesAndDists.Count; i++)
			{
				using (Polyline clonedPline = linesAndDists.ElementAt(i).Value.GetObject(OpenMode.ForRead) as Polyline)
				{
					using (Polyline tempPline = clonedPline.Clone() as Polyline)
					{
						// Only the clone is flattened to elevation 0, and the ray is built in XY,
						// so the crossing is found in plan whatever the target's height; the
						// database object is not changed.
						tempPline.Elevation = 0;

						Point3d tempAnch = new Point3d(anchorPoint.X, anchorPoint.Y, 0);
						Vector3d tempPerpVec = new Vector3d(perpVector.X, perpVector.Y, 0);

						Poly3dType p3dPLineType = Poly3dType.SimplePoly;
						Point3dCollection p3dPLinePts = new Point3dCollection();
						p3dPLinePts.Add(tempAnch);
						// The ray ends at 5000 times perpVector from the anchor, so targets
						// farther than that in plan are not found.
						p3dPLinePts.Add(tempAnch + (tempPerpVec * 5000));
						Polyline3d anchPLIne = new Polyline3d(p3dPLineType, p3dPLinePts, false);

						Point3dCollection intersectPts = new Point3dCollection();
						tempPline.IntersectWith(anchPLIne, Intersect.OnBothOperands, intersectPts, IntPtr.Zero, IntPtr.Zero);
						if (intersectPts.Count > 0)
						{
							foreach (Point3d pt in intersectPts)
							{
								try
								{
									double dist = tempAnch.DistanceTo(pt);
									// dist is the plan distance to the crossing and Slope is a
									// percent: Slope 2 and dist 10 give a rise of 0.2, added to
									// the Z reached by moving dist along perpVector from the
									// anchor.
									double elevation = (childFeatureLine.Slope / 100) * dist;
									Vector3d perpendicularVector = perpVector * dist;
									Point3d calculatedPoint = anchorPoint + perpendicularVector;
									calculatedPoint = new Point3d(calculatedPoint.X, calculatedPoint.Y, calculatedPoint.Z + elevation);
									// Dictionary.Add throws on a second crossing at exactly the
									// same distance; the empty catch drops it, so the first
									// crossing found at that distance is kept.
									tempPts.Add(dist, calculatedPoint);
								}
								catch
								{
								}
							}
						}
					}
				}
			}

			if (tempPts.Count != 0)
			{
				// The crossing with the smallest plan distance over all targets is returned; with
				// no crossing the result stays Origin.
				var endPointSet = tempPts.OrderBy(k => k.Key).FirstOrDefault();
				endPtToUse = endPointSet.Value;
			}

			return endPtToUse;
		}

		private static Point3d CreateTerminateAtSurfacePoint(
			Transaction transaction,
			Point3d anchorPoint,
			Vector3d perpVector)
		{
			Point3d endPtToUse = Point3d.Origin;

			// Returns the point one unit along perpVector from the anchor, with Z set to 0.
			double dist = 1.0;
			double elevation = 0;
			perpVector = perpVector * dist;
			Point3d pt = anchorPoint + perpVector;
			return new Point3d(pt.X, pt.Y, elevation);
		}

		/// <summary>
		/// Finds where a slope rising from the anchor meets a slope coming back from a point
		/// Length2D away, and returns that meeting point in world coordinates.
		/// </summary>
		private static Point3d CreateSlopeFromBothEndsPoint(
			Transaction transaction,
			Point3d anchorPoint,
			Vector3d perpVector,
			ChildFeatureLineWrapper childFeatureLineWrapper,
			FeatureLine cLine)
		{
			Point3d endPtToUse = Point3d.Origin;

			Point3d extendedPt = anchorPoint + (perpVector * cLine.Length2D);
			double startZ;
			// startZ is the Z of the feature line end opposite the anchor: an anchor equal to
			// StartPoint takes the end's Z, and any other anchor takes the start's Z.
			if (anchorPoint.Equals(cLine.StartPoint))
			{
				startZ = cLine.EndPoint.Z;
			}
			else
			{
				startZ = cLine.StartPoint.Z;
			}
			Point3d farEnd = new Point3d(extendedPt.X, extendedPt.Y, startZ);
			// Both slopes are built in profile coordinates (X = distance from the anchor along
			// perpVector, Y = 0), and the meeting point is mapped back to world coordinates.
			Point3d startEndCheckPt1 = new Point3d(0, 0, anchorPoint.Z);
			var startPtPlusSlope = startEndCheckPt1.GetVectorTo(new Point3d(
				1,
				0,
				anchorPoint.Z + (childFeatureLineWrapper.SlopeFromStart / 100)
				)) * 5000d;
			Point3d endPtToCheck1 = startEndCheckPt1 + startPtPlusSlope;

			Point3d startEndCheckPt2 = new Point3d(cLine.Length2D, 0, startZ);
			var endPtPlusSlope = startEndCheckPt2.GetVectorTo(new Point3d(
				cLine.Length2D - 1,
				0,
				startZ + (childFeatureLineWrapper.SlopeFromEnd / 100)
				)) * 5000d;
			Point3d endPtToCheck2 = startEndCheckPt2 + endPtPlusSlope;

			Poly3dType p3dPLineType1 = Poly3dType.SimplePoly;
			Point3dCollection p3dPLinePts1 = new Point3dCollection();
			p3dPLinePts1.Add(startEndCheckPt1);
			p3dPLinePts1.Add(endPtToCheck1);
			Polyline3d p3dPLine1 = new Polyline3d(p3dPLineType1, p3dPLinePts1, false);

			Poly3dType p3dPLineType2 = Poly3dType.SimplePoly;
			Point3dCollection p3dPLinePts2 = new Point3dCollection();
			p3dPLinePts2.Add(startEndCheckPt2);
			p3dPLinePts2.Add(endPtToCheck2);
			Polyline3d p3dPLine2 = new Polyline3d(p3dPLineType2, p3dPLinePts2, false);

			Point3dCollection intersectPts = new Point3dCollection();
			// Example: anchor Z 100, startZ 100, Length2D 20 and both slopes 10 give Z = 100 +
			// 0.1x and Z = 100 + 0.1(20 − x), which meet at x = 10, Z = 101, so the result is
			// perpVector times 10 from the anchor at Z 101; if the lines do not cross, Origin is
			// returned.
			p3dPLine1.IntersectWith(p3dPLine2, Intersect.OnBothOperands, intersectPts, IntPtr.Zero, IntPtr.Zero);
			if (intersectPts.Count > 0)
			{
				Point3d endPoint = intersectPts[0];
				Point3d planPt = anchorPoint + (perpVector * endPoint.X);
				endPtToUse = new Point3d(planPt.X, planPt.Y, endPoint.Z);
			}
			p3dPLine1.Dispose();
			p3dPLine2.Dispose();
			return endPtToUse;
		}

		private static Point3d FindExistingPerpendicularDistanceAtSlopePoint(
			Transaction transaction,
			Point3d anchorPoint,
			FeatureLine cLine,
			ChildFeatureLineWrapper childFeatureLineWrapper,
			double totalDist)
		{
			// The plan position comes from station totalDist, but the rise uses the wrapper's
			// Distance: Slope 2 and Distance 15 put Z 0.3 above the anchor.
			double initDist = childFeatureLineWrapper.Distance;
			double elevation = (childFeatureLineWrapper.Slope / 100) * initDist;
			Point3d endPtPreSlope = cLine.GetPointAtDist(totalDist);
			Point3d endPtToUse = new Point3d(endPtPreSlope.X, endPtPreSlope.Y, anchorPoint.Z + elevation);
			return endPtToUse;
		}

		private static Point3d FindExistingPerpendicularDistanceToRelativeElevationPoint(
			Transaction transaction,
			Point3d anchorPoint,
			FeatureLine cLine,
			ChildFeatureLineWrapper childFeatureLineWrapper,
			double totalDist)
		{
			// Elevation is an offset from the anchor's Z, so Elevation -0.5 with anchor Z 20 gives
			// Z 19.5 at station totalDist.
			double elevation = (childFeatureLineWrapper.Elevation);
			Point3d endPt = cLine.GetPointAtDist(totalDist);
			Point3d endPtToUse = new Point3d(endPt.X, endPt.Y, anchorPoint.Z + elevation);
			return endPtToUse;
		}

		private static Point3d FindExistingPerpendicularDistanceToElevationPoint(
			Transaction transaction,
			Point3d anchorPoint,
			FeatureLine cLine,
			ChildFeatureLineWrapper childFeatureLineWrapper,
			double totalDist)
		{
			// Elevation is used as an absolute Z, regardless of the anchor's height.
			double elevation = (childFeatureLineWrapper.Elevation);
			Point3d endPt = cLine.GetPointAtDist(totalDist);
			Point3d endPtToUse = new Point3d(endPt.X, endPt.Y, elevation);
			return endPtToUse;
		}

		private static Point3d FindExistingSlopeToSurfacePoint(
			Transaction transaction,
			Point3d anchorPoint,
			FeatureLine cLine,
			ChildFeatureLineWrapper childFeatureLineWrapper,
			Vector3d tryVec)
		{
			Point3d returnPt;
			Database db = acad.DocumentManager.MdiActiveDocument.Database;
			ObjectId idFromHandle = db.GetObjectId(false, childFeatureLineWrapper.SelectedSurface, 0);

			using (TinSurface tinSurface = idFromHandle.GetObject(OpenMode.ForRead) as TinSurface)
			{
				// tryVec sets the search direction in plan, and the slope is applied as a rise or
				// fall per tryVec, so it reads as percent per unit only when tryVec has unit
				// length.
				Point3d tempPt = anchorPoint.Add(tryVec);
				double elevAtLast = 0;
				try
				{
					// If no surface height can be read under the anchor, for example outside the
					// surface, the search ends with Origin.
					elevAtLast = tinSurface.FindElevationAtXY(anchorPoint.X, anchorPoint.Y);
				}
				catch
				{
					return Point3d.Origin;
				}
				double slopeToUse = Math.Abs(childFeatureLineWrapper.Slope) / 100;
				Point3d slopePt;
				// The search heads down when the surface lies below the anchor and up otherwise;
				// the sign of Slope is dropped, so only its size matters.
				if (elevAtLast < anchorPoint.Z)
				{
					slopePt = new Point3d(tempPt.X, tempPt.Y, tempPt.Z - (slopeToUse));
				}
				else
				{
					slopePt = new Point3d(tempPt.X, tempPt.Y, tempPt.Z + (slopeToUse));
				}
				Vector3d tVecToUse = anchorPoint.GetVectorTo(slopePt);
				// The direction is stretched 5000 times before GetIntersectionPoint, and any
				// failure there becomes Origin.
				tVecToUse = tVecToUse * 5000;
				Point3d tempEndPt;
				try
				{
					tempEndPt = tinSurface.GetIntersectionPoint(anchorPoint, tVecToUse);
				}
				catch
				{
					tempEndPt = Point3d.Origin;
				}

				if (tempEndPt != Point3d.Origin)
				{
					// The 3D distance to the hit is added to the anchor's station: anchor station
					// 40 and a hit 12 away give station 52, and with Length2D 100 the point on
					// cLine at 52 is used with the surface height there.
					double distUsed = anchorPoint.DistanceTo(tempEndPt);
					double cDist = cLine.GetDistAtPoint(anchorPoint);
					double finDist = cDist + distUsed;
					// Both sides are rounded to whole units, so 99.6 against 99.8 counts as not
					// shorter and the surface hit itself is returned.
					if (Math.Round(finDist, 0) < Math.Round(cLine.Length2D, 0))
					{
						Point3d newPtAtDist = cLine.GetPointAtDist(finDist);
						double elevAtNew = 0;
						try
						{
							elevAtNew = tinSurface.FindElevationAtXY(newPtAtDist.X, newPtAtDist.Y);
						}
						catch
						{
							// A failed height read at the new station discards the hit and returns
							// Origin.
							return Point3d.Origin;
						}
						tempEndPt = new Point3d(newPtAtDist.X, newPtAtDist.Y, elevAtNew);
					}
				}
				returnPt = tempEndPt;
			}
			return returnPt;
		}

		/// <summary>
		/// The plan position is taken at station totalDist, and the elevation is the surface height
		/// under that station.
		/// </summary>
		private static Point3d FindExistingDistanceToSurfacePoint(
			Transaction transaction,
			Point3d anchorPoint,
			FeatureLine cLine,
			ChildFeatureLineWrapper childFeatureLineWrapper,
			double totalDist)
		{
			Point3d returnPt;
			Database db = acad.DocumentManager.MdiActiveDocument.Database;
			ObjectId idFromHandle = db.GetObjectId(false, childFeatureLineWrapper.SelectedSurface, 0);
			using (TinSurface tinSurface = idFromHandle.GetObject(OpenMode.ForRead) as TinSurface)
			{
				Point3d tempPt = cLine.GetPointAtDist(totalDist);
				double elevAtLast = 0;
				try
				{
					elevAtLast = tinSurface.FindElevationAtXY(tempPt.X, tempPt.Y);
				}
				catch
				{
					// If no surface height exists at that station, Origin is returned in place of
					// a point.
					return Point3d.Origin;
				}
				returnPt = new Point3d(tempPt.X, tempPt.Y, elevAtLast);
			}
			return returnPt;
		}

		private static Point3d FindExistingSlopeToRelativeElevationPoint(
			Transaction transaction,
			Point3d anchorPoint,
			FeatureLine cLine,
			ChildFeatureLineWrapper childFeatureLineWrapper,
			double totalDist)
		{
			// Z is the anchor's Z plus Elevation, at the plan position of station totalDist.
			double elevation = (childFeatureLineWrapper.Elevation);
			Point3d endPt = cLine.GetPointAtDist(totalDist);
			Point3d endPtToUse = new Point3d(endPt.X, endPt.Y, anchorPoint.Z + elevation);
			return endPtToUse;
		}

		private static Point3d FindExistingSlopeToElevationPoint(
			Transaction transaction,
			Point3d anchorPoint,
			FeatureLine cLine,
			ChildFeatureLineWrapper childFeatureLineWrapper,
			double totalDist)
		{
			// Z is Elevation as an absolute height, at the plan position of station totalDist.
			double elevation = (childFeatureLineWrapper.Elevation);
			Point3d endPt = cLine.GetPointAtDist(totalDist);
			Point3d endPtToUse = new Point3d(endPt.X, endPt.Y, elevation);
			return endPtToUse;
		}

		private static Point3d FindExistingSlopeToEndPoint(
			Transaction transaction,
			Point3d anchorPoint,
			FeatureLine cLine,
			ChildFeatureLineWrapper childFeatureLineWrapper,
			Point3d endPtToUse,
			double diffDist)
		{
			// Slope is a percent of diffDist added to the anchor's Z, at endPtToUse's plan
			// position: Slope -2 and diffDist 25 lower it by 0.5.
			double elevationDiff = (childFeatureLineWrapper.Slope / 100) * diffDist;
			return new Point3d(endPtToUse.X, endPtToUse.Y, anchorPoint.Z + elevationDiff);
		}

		private static Point3d FindExistingTerminateAtSurfacePoint(
			Transaction transaction,
			FeatureLine cLine,
			ChildFeatureLineWrapper childFeatureLineWrapper,
			Point3d endPtToUse)
		{
			Point3d returnPt;
			Database db = acad.DocumentManager.MdiActiveDocument.Database;
			ObjectId idFromHandle = db.GetObjectId(false, childFeatureLineWrapper.SelectedSurface, 0);
			using (TinSurface tinSurface = idFromHandle.GetObject(OpenMode.ForRead) as TinSurface)
			{
				double elevAtLast = 0;
				try
				{
					// A plan position outside the surface returns Origin.
					elevAtLast = tinSurface.FindElevationAtXY(endPtToUse.X, endPtToUse.Y);
				}
				catch
				{
					return Point3d.Origin;
				}
				returnPt = new Point3d(endPtToUse.X, endPtToUse.Y, elevAtLast);
			}
			return returnPt;
		}

		private static Point3d FindExistingGradeFromBothEndsPoint(Transaction transaction, FeatureLine cLine, ChildFeatureLineWrapper childFeatureLineWrapper, Point3d endPtToUse)
		{
			Point3d returnPt = Point3d.Origin;
			Point3d extendedPt;
			double startZ;
			double endZ;
			// endPtToUse picks the profile direction: when it equals StartPoint, X runs from the
			// start; any other value runs X from the end, and the two Zs are swapped.
			if (endPtToUse.Equals(cLine.StartPoint))
			{
				startZ = cLine.StartPoint.Z;
				endZ = cLine.EndPoint.Z;
			}
			else
			{
				startZ = cLine.EndPoint.Z;
				endZ = cLine.StartPoint.Z;
			}

			// Uses the same two-slope profile as CreateSlopeFromBothEndsPoint, but both lines
			// start from the feature line's own end elevations.
			Point3d startEndCheckPt = new Point3d(0, 0, startZ);
			var startPtPlusSlope1 = startEndCheckPt.GetVectorTo(new Point3d(
				1,
				0,
				startZ + (childFeatureLineWrapper.SlopeFromStart / 100)
				)) * 5000d;
			extendedPt = startEndCheckPt + startPtPlusSlope1;

			Point3d startEndCheckPt2 = new Point3d(cLine.Length2D, 0, endZ);
			var endPtPlusSlope2 = startEndCheckPt2.GetVectorTo(new Point3d(
				cLine.Length2D - 1,
				0,
				endZ + (childFeatureLineWrapper.SlopeFromEnd / 100)
				)) * 5000d;
			Point3d farEnd2 = startEndCheckPt2 + endPtPlusSlope2;

			Poly3dType p3dPLineType1 = Poly3dType.SimplePoly;
			Point3dCollection p3dPLinePts1 = new Point3dCollection();
			p3dPLinePts1.Add(startEndCheckPt);
			p3dPLinePts1.Add(extendedPt);
			Polyline3d p3dPLine1 = new Polyline3d(p3dPLineType1, p3dPLinePts1, false);

			Poly3dType p3dPLineType2 = Poly3dType.SimplePoly;
			Point3dCollection p3dPLinePts2 = new Point3dCollection();
			p3dPLinePts2.Add(startEndCheckPt2);
			p3dPLinePts2.Add(farEnd2);
			Polyline3d p3dPLine2 = new Polyline3d(p3dPLineType2, p3dPLinePts2, false);

			Point3dCollection intersectPts = new Point3dCollection();
			p3dPLine1.IntersectWith(p3dPLine2, Intersect.OnBothOperands, intersectPts, IntPtr.Zero, IntPtr.Zero);
			// Example: Length2D 50, both end Zs 10 and both slopes 2 meet at X 25, Z 10.5; X is a
			// station from the start, or Length2D − X from the end, and the plan point is read
			// from cLine there. No crossing returns Origin.
			if (intersectPts.Count > 0)
			{
				Point3d endPoint = intersectPts[0];
				Point3d startPt;
				if (endPtToUse.Equals(cLine.StartPoint))
				{
					startPt = cLine.GetPointAtDist(endPoint.X);
				}
				else
				{
					startPt = cLine.GetPointAtDist(cLine.Length2D - endPoint.X);
				}
				returnPt = new Point3d(startPt.X, startPt.Y, endPoint.Z);
			}
			p3dPLine1.Dispose();
			p3dPLine2.Dispose();
			return returnPt;
		}

		private static void EditPIPts(FeatureLine cLine, Point3d endPtToUse, List<Point3d> editedPIPts)
		{
			// PI points and edited points are keyed by position with their station on cLine;
			// Dictionary.Add throws if an edited point equals a PI point or repeats.
			Point3dCollection oldPIPts = cLine.GetPoints(FeatureLinePointType.PIPoint);
			Dictionary<Point3d, double> allPtsToChange = new Dictionary<Point3d, double>();
			foreach (Point3d tempPt in oldPIPts)
			{
				allPtsToChange.Add(tempPt, cLine.GetDistAtPoint(tempPt));
			}
			foreach (Point3d tempPt in editedPIPts)
			{
				allPtsToChange.Add(tempPt, cLine.GetDistAtPoint(tempPt));
			}
			var orderedChangedPts = allPtsToChange.OrderBy(pair => pair.Value).FirstOrDefault();

			if (endPtToUse.Equals(cLine.EndPoint))
			{
				var reversePts = allPtsToChange.Reverse();
			}

			var tempPts = cLine.GetPoints(FeatureLinePointType.AllPoints);
			for (int i = 1; i < tempPts.Count; i++)
			{
				Point3d tPt = cLine.GetPointAtParameter(i);
				editedPIPts.Contains(tPt);
			}
		}
	}
}
