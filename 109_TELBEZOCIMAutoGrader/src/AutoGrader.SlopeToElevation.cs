/*
 * Builds graded geometry offset from Civil 3D feature lines. The Pipes region walks the elevation
 * points of a parent feature line, can add its crossings with other feature lines and survey
 * figures on the same site, and casts a sloped ray sideways from each point. It bisects that ray
 * to find where it reaches a target elevation, then turns those points into a new feature line
 * styled like the parent. The Daylight region holds point helpers that each take a start point, a
 * direction vector and the wrapper's Distance, Slope (a percentage) and Elevation, and return one
 * offset point. Two of them read a TIN surface chosen by handle and return Point3d.Origin when the
 * surface gives no answer.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using Civil = Autodesk.Civil.ApplicationServices;
using Autodesk.Aec.ApplicationServices;
using Autodesk.Aec;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Civil;
using TELBEZO.Wpf.Shared;
using Microsoft.Win32.SafeHandles;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TELBEZO.Wpf.Shared.Graphics;
using Autodesk.AutoCAD.PlottingServices;
using Acadx = Autodesk.AutoCAD.ApplicationServices.Application;
using TELBEZO.Products.Data;
using CIMUtilities = TELBEZO.CIM.Utilities.Utilities;
using Colors = System.Windows.Media.Colors;
using TextBox = System.Windows.Controls.TextBox;
using ComboBox = System.Windows.Controls.ComboBox;
using CheckBox = System.Windows.Controls.CheckBox;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using Brushes = System.Windows.Media.Brushes;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.Utilities;

namespace TELBEZO.CIM.AutoGrader
{
	internal partial class AutoGrader : ProgressReporter
	{
		#region Pipes
		/// <summary>
		/// Makes one new feature line beside the parent. For every segmenting point, it finds the
		/// point on a side ray whose elevation matches featureLineWrapper.Elevation. The found
		/// points are joined in order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ReverseChildFeatureHPB_InvisibleContour_Pipies(Transaction transaction, ObjectId parentObjectId, ChildFeatureLineWrapper featureLineWrapper, ObjectId onSurfaceObjectId, Enums.ChildSideSelectionEnum side)
		{
			var doc = Acadx.DocumentManager.MdiActiveDocument;
			var db = doc.Database;
			var ed = doc.Editor;

			// Model space is opened for write because the contour polyline is appended to it near
			// the end.
			using (var bt = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
			using (var btr = transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
			{
				// Receives one contour point per segmenting point, in the same order, so the new
				// line follows the parent's stationing.
				Point3dCollection pLCollection = new Point3dCollection();
				using (var parentFLine = parentObjectId.GetObject(OpenMode.ForRead) as FeatureLine)
				{
					var fLineSegmentingPoints = parentFLine.GetPoints(FeatureLinePointType.ElevationPoint);

					// With InsertAtSplit, crossings with other site geometry also become
					// segmenting points, so the contour gets a vertex at each split.
					if (featureLineWrapper.DaylightFrequencySettings.InsertAtSplit)
					{
						ObjectId onSurfaceId = default;
						using (var surfaceBrokenLine = onSurfaceObjectId.GetObject(OpenMode.ForRead) as FeatureLine)
						{
							// Only objects on the same site as the onSurface line count as
							// splitting geometry.
							onSurfaceId = surfaceBrokenLine.SiteId;
						}

						var rxFLineClass = RXObject.GetClass(typeof(FeatureLine));
						var rxSurFigClass = RXObject.GetClass(typeof(SurveyFigure));
						var siteObjects = btr
							.Cast<ObjectId>()
							.Where(id =>
							{
								return id.ObjectClass == rxFLineClass ||
								id.ObjectClass == rxSurFigClass;
							})
							.ToList();
						List<Point3d> allIntersectingPoints = new List<Point3d>();
						foreach (var siteObject in siteObjects)
						{
							// The parent and the onSurface line are never intersected with
							// themselves.
							if (siteObject != parentFLine.ObjectId && siteObject != onSurfaceObjectId)
							{
								if (siteObject.ObjectClass == RXObject.GetClass(typeof(FeatureLine)))
								{
									using (var featureLineObj = siteObject.GetObject(OpenMode.ForRead) as FeatureLine)
									{
										if (featureLineObj.SiteId != onSurfaceId)
											continue;
									}
								}
								if (siteObject.ObjectClass == RXObject.GetClass(typeof(SurveyFigure)))
								{
									using (var surveyFigureObj = siteObject.GetObject(OpenMode.ForRead) as SurveyFigure)
									{
										if (surveyFigureObj.SiteId != onSurfaceId)
											continue;
									}
								}
								var intersectionSiteObject = transaction.GetObject(siteObject, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
								Point3dCollection intersectionPoints = new Point3dCollection();
								// OnBothOperands keeps only crossings that lie on both real
								// objects, not on their extensions.
								parentFLine.IntersectWith(intersectionSiteObject, Intersect.OnBothOperands, intersectionPoints, IntPtr.Zero, IntPtr.Zero);
								foreach (Point3d pt in intersectionPoints)
								{
									allIntersectingPoints.Add(pt);
								}
							}
						}
						// Duplicate crossings are removed, and so are crossings that already equal
						// a parent elevation point, using the same comparer.
						Point3DComparer comp3d = new Point3DComparer();
						allIntersectingPoints = allIntersectingPoints.Distinct(comp3d).ToList();
						var featureLineSegPnts = parentFLine.GetPoints(FeatureLinePointType.ElevationPoint);
						List<Point3d> intersectionsNotInSegList = new List<Point3d>();
						foreach (Point3d pt in featureLineSegPnts)
						{
							intersectionsNotInSegList.Add(pt);
						}
						allIntersectingPoints = allIntersectingPoints.Except(intersectionsNotInSegList, comp3d).ToList();
						foreach (Point3d point in allIntersectingPoints)
						{
							if (!fLineSegmentingPoints.Contains(point))
								fLineSegmentingPoints.Add(point);
						}

						// Keying by point drops exact duplicates. Sorting by distance along the
						// parent puts the points in station order. For example, points at
						// distances 40, 0 and 15 become 0, 15, 40.
						Dictionary<Point3d, double> dictSegmentPoints = new Dictionary<Point3d, double>();
						foreach (Point3d pt in fLineSegmentingPoints)
						{
							double d = parentFLine.GetDistAtPoint(pt);

							if (!dictSegmentPoints.Keys.Contains(pt))
							{
								dictSegmentPoints.Add(pt, d);
							}
						}
						dictSegmentPoints = dictSegmentPoints.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
						fLineSegmentingPoints.Clear();

						for (int i = 0; i < dictSegmentPoints.Count; i++)
						{
							Point3d pt = dictSegmentPoints.Keys.ElementAt(i);
							fLineSegmentingPoints.Add(pt);
						}
					}

					bool onLeft = false;
					if (side == Enums.ChildSideSelectionEnum.Left)
						onLeft = true;

					foreach (Point3d pt in fLineSegmentingPoints)
					{
						Point3dCollection points = new Point3dCollection();
						Vector3d direction;
						// The last point's tangent is sampled 0.001 before the 2D end, and this
						// branch runs for any point equal to the last one.
						if (pt == fLineSegmentingPoints[(fLineSegmentingPoints.Count - 1)])
						{
							var someI = parentFLine.GetPointAtDist(parentFLine.Length2D - .001);
							direction = parentFLine.GetFirstDerivative(someI);
							direction = direction.GetNormal() * 1.0;
							// Crossing the tangent with the Z axis gives a vector perpendicular to
							// the line in plan.
							direction = direction.CrossProduct(Vector3d.ZAxis);
						}
						else
						{
							direction = parentFLine.GetFirstDerivative(pt);
							direction = direction.GetNormal() * 1.0;
							direction = direction.CrossProduct(Vector3d.ZAxis);
						}

						if (!onLeft)
						{
							// When the side is not Left, a 180 degree turn about Z points the ray
							// to the other side.
							direction = direction.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
						}

						// A run of one unit falls or rises by slope/100 toward the target
						// elevation. Example: Z 105, target 100, Slope 2 gives a step of (1,
						// -0.02) and d = 5 / 0.02 = 250. The end point is then 251 units out at Z
						// 99.98, just past the target, so the segment crosses it.
						var ptSomehow = pt.Add(direction);
						var slope = Math.Abs(featureLineWrapper.Slope) / 100;
						Point3d pt1;
						if (pt.Z > featureLineWrapper.Elevation)
						{
							pt1 = new Point3d(ptSomehow.X, ptSomehow.Y, ptSomehow.Z - slope);
						}
						else
						{
							pt1 = new Point3d(ptSomehow.X, ptSomehow.Y, ptSomehow.Z + slope);
						}

						Vector3d direction2 = pt.GetVectorTo(pt1);
						var elevation = Math.Round(featureLineWrapper.Elevation, 4);
						var d = Math.Abs((Math.Abs(pt.Z - elevation) / (featureLineWrapper.Slope / 100)));
						direction2 *= d;
						pt1 = pt1.Add(direction2);

						points.Add(pt);
						points.Add(pt1);

						// This polyline serves only for measurement and is never appended to the
						// database.
						var pL = new Polyline3d(Poly3dType.SimplePoly, points, false);

						var ptOnPL = pL.GetPointAtDist(pL.Length / 2);
						var pLZ = ptOnPL.Z;

						// line1 and line2 are the two halves around the current probe point,
						// ptOnPL.
						var line1 = new Line(pL.StartPoint, ptOnPL);
						var line2 = new Line(ptOnPL, pL.EndPoint);
						// This bisects the segment toward the target elevation. The loop exits
						// only when the midpoint's Z, rounded to 4 decimal places, equals the
						// elevation rounded the same way.
						if (pt.Z > elevation)
						{
							while (pLZ != elevation)
							{
								// While descending, a probe below the target has gone too far, so
								// the next probe is the midpoint of the near half, line1.
								// Otherwise the far half, line2, is searched.
								if (pLZ < elevation)
								{
									ptOnPL = line1.GetPointAtDist(line1.Length / 2);
									line1 = new Line(line1.StartPoint, ptOnPL);
									line2 = new Line(ptOnPL, line2.StartPoint);
								}
								else
								{
									ptOnPL = line2.GetPointAtDist(line2.Length / 2);
									line2 = new Line(ptOnPL, line2.EndPoint);
									line1 = new Line(line1.EndPoint, ptOnPL);
								}
								pLZ = ptOnPL.Z;
								pLZ = Math.Round(pLZ, 4);
							}
						}
						else
						{
							while (pLZ != elevation)
							{
								// While ascending the test is mirrored: a probe above the target
								// means the near half is searched.
								if (pLZ > elevation)
								{
									ptOnPL = line1.GetPointAtDist(line1.Length / 2);
									line1 = new Line(line1.StartPoint, ptOnPL);
									line2 = new Line(ptOnPL, line2.StartPoint);
								}
								else
								{
									ptOnPL = line2.GetPointAtDist(line2.Length / 2);
									line2 = new Line(ptOnPL, line2.EndPoint);
									line1 = new Line(line1.EndPoint, ptOnPL);
								}
								pLZ = ptOnPL.Z;
								pLZ = Math.Round(pLZ, 4);
							}
						}

						points.Clear();

						pLCollection.Add(ptOnPL);
					}
					// The contour polyline is added to the database only so FeatureLine.Create can
					// build from it. It is erased afterwards.
					var contourPL = new Polyline3d(Poly3dType.SimplePoly, pLCollection, false);

					btr.AppendEntity(contourPL);
					transaction.AddNewlyCreatedDBObject(contourPL, true);

					FeatureLine.Create("", contourPL.ObjectId);

					contourPL.Erase();

					var onlyFL = btr.Cast<ObjectId>().Where(id => id.ObjectClass == RXObject.GetClass(typeof(FeatureLine))).ToList();

					// The new feature line is taken to be the last feature line in model-space
					// order that is not among the survey figure ids.
					var lastAddedFLineObjectId = onlyFL.Except(GetSurveyFigureIds()).ToList().Last();

					using (var lastFenerated = lastAddedFLineObjectId.GetObject(OpenMode.ForWrite) as FeatureLine)
					{
						// The generated line takes the parent's style and layer.
						lastFenerated.StyleId = parentFLine.StyleId;
						lastFenerated.Layer = parentFLine.Layer;
					}
				}
			}
		}
		#endregion
		#region Daylight
		/// <summary>
		/// Steps Distance along vector and raises Z by Slope percent of that distance. Example:
		/// Distance 10, Slope 2 gives Z + 0.2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Point3d GetHProfilePoint(Transaction transaction, Point3d toerightpoint, Vector3d vector, ChildFeatureLineWrapper featureLineWrapper)
		{
			var distance = featureLineWrapper.Distance;
			var slope = featureLineWrapper.Slope / 100 * distance;
			vector *= distance;
			var pointSomewhere = toerightpoint + vector;
			return new Point3d(pointSomewhere.X, pointSomewhere.Y, pointSomewhere.Z + slope);
		}
		/// <summary>
		/// Steps Distance along vector, and Elevation is added to the Z there as a relative height.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Point3d GetHPBFeatureLinePoint(Transaction transaction, Point3d toerightpoint, Vector3d vector, ChildFeatureLineWrapper featureLineWrapper)
		{
			var distance = featureLineWrapper.Distance;
			var elevation = featureLineWrapper.Elevation;
			vector *= distance;
			var pointSomewhere = toerightpoint + vector;
			return new Point3d(pointSomewhere.X, pointSomewhere.Y, pointSomewhere.Z + elevation);
		}
		/// <summary>
		/// Steps Distance along vector, and Z is set to Elevation as an absolute value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Point3d GetInvisibleContourPoint(Transaction transaction, Point3d toerightpoint, Vector3d vector, ChildFeatureLineWrapper featureLineWrapper)
		{
			var distance = featureLineWrapper.Distance;
			var elevation = featureLineWrapper.Elevation;
			vector *= distance;
			var pointSomewhere = toerightpoint + vector;
			return new Point3d(pointSomewhere.X, pointSomewhere.Y, elevation);
		}
		/// <summary>
		/// Finds where a sloped ray from the start point meets the chosen TIN surface. The slope
		/// goes down when the surface below the start is lower, and up otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Point3d GetDaylightFeatureLinePoint(Transaction transaction, Point3d toerightpoint, Vector3d vector, ChildFeatureLineWrapper featureLineWrapper)
		{
			ObjectId surfId = Acadx.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, featureLineWrapper.SelectedSurface, 0);
			using (var tinFLine = surfId.GetObject(OpenMode.ForWrite) as TinSurface)
			{
				var pt = toerightpoint.Add(vector);
				double surfaceElevation = 0.0;
				try
				{
					// The surface is sampled at the start XY, not the offset one. If there is no
					// elevation there, Point3d.Origin is returned.
					surfaceElevation = tinFLine.FindElevationAtXY(toerightpoint.X, toerightpoint.Y);
				}
				catch
				{
					return Point3d.Origin;
				}

				var slope = Math.Abs(featureLineWrapper.Slope) / 100;
				Point3d pt1;
				if (surfaceElevation < toerightpoint.Z)
				{
					// vector is not scaled here, so with a unit vector and Slope 50 the step is
					// one unit out and 0.5 down or up.
					pt1 = new Point3d(pt.X, pt.Y, pt.Z - slope);
				}
				else
				{
					pt1 = new Point3d(pt.X, pt.Y, pt.Z + slope);
				}

				Vector3d direction2 = toerightpoint.GetVectorTo(pt1);
				// Scaling by 5000 stretches the ray direction so that it reaches well beyond the
				// start. Point3d.Origin marks a ray that never meets the surface.
				direction2 *= 5000;
				Point3d somewhere;
				try
				{
					somewhere = tinFLine.GetIntersectionPoint(toerightpoint, direction2);
				}
				catch
				{
					somewhere = Point3d.Origin;
				}
				return somewhere;
			}
		}
		/// <summary>
		/// Steps Distance along vector and takes the TIN surface elevation at that XY as the Z.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Point3d GetSurfaceElevationPoint(Transaction transaction, Point3d toerightpoint, Vector3d vector, ChildFeatureLineWrapper featureLineWrapper)
		{
			ObjectId surfId = Acadx.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, featureLineWrapper.SelectedSurface, 0);
			using (var tinCL = surfId.GetObject(OpenMode.ForWrite) as TinSurface)
			{
				var distance = featureLineWrapper.Distance;
				vector *= distance;
				var pointSomewhere = toerightpoint + vector;
				double elevation = 0.0;
				try
				{
					elevation = tinCL.FindElevationAtXY(pointSomewhere.X, pointSomewhere.Y);
				}
				catch
				{
					// Point3d.Origin is returned when the surface has no elevation at the offset
					// XY.
					return Point3d.Origin;
				}
				return new Point3d(pointSomewhere.X, pointSomewhere.Y, elevation);
			}
		}
		/// <summary>
		/// Treats Elevation as a rise and finds the run that gives it at Slope percent. Example:
		/// Elevation 2, Slope 4 gives d = 50, so the point is 50 times vector out and 2 higher.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Point3d GetHPBSlopePoint(Transaction transaction, Point3d toerightpoint, Vector3d vector, ChildFeatureLineWrapper featureLineWrapper)
		{
			var elevation = featureLineWrapper.Elevation;
			var slope = featureLineWrapper.Slope / 100;
			var d = (Math.Abs(elevation / slope));
			vector *= d;
			var pointSomeway = toerightpoint + vector;
			return new Point3d(pointSomeway.X, pointSomeway.Y, pointSomeway.Z + elevation);
		}
		/// <summary>
		/// Finds the run needed to go from the start Z to the absolute Elevation at Slope percent.
		/// Example: start Z 105, Elevation 100, Slope 2 gives d = 250. Z is then set exactly to
		/// Elevation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Point3d GetHPBElevationPoint(Transaction transaction, Point3d toerightpoint, Vector3d vector, ChildFeatureLineWrapper featureLineWrapper)
		{
			var elevation = toerightpoint.Z - featureLineWrapper.Elevation;
			var slope = featureLineWrapper.Slope / 100;
			var d = (Math.Abs(elevation / slope));
			vector *= d;
			var pointSomeway = toerightpoint + vector;
			return new Point3d(pointSomeway.X, pointSomeway.Y, featureLineWrapper.Elevation);
		}
		#endregion
	}
}
