/*
 * Turns Civil 3D surface contours into label anchor locations. GetLocations asks the document
 * object provider for the surfaces that pass the required filter and opens each surface in a
 * transaction of its own. From each surface it extracts minor and major contours, and for TIN
 * surfaces also user-defined contours, as polylines. A local helper places points on each polyline
 * by interval, midpoint, start, end, interior vertex and grid-line crossing, according to
 * per-contour-type flags. GetGridLocations supplies the grid crossings by sweeping parallel lines
 * outward until they stop meeting the polyline. The transaction is then aborted, so the extracted
 * polylines do not stay in the drawing.
 */
#region namespaces

using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using Surface = Autodesk.Civil.DatabaseServices.Surface;

#endregion

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
	internal class SurfaceContourDataProvider : DataSourceProvider
	{
		#region Properties

		public override string Name => Resources.DataSourceText_SurfaceContours;

		public override AnchorPoint AnchorPoints => AnchorPoint.Vertices;

		public override FilterFields FilterFields => FilterFields.None;

		public override bool HandlesRequiredProviders => true;

		#endregion

		/// <summary>
		/// No filter fields are offered, so the criteria are returned at their defaults.
		/// </summary>
		public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId selectedId) =>
			new FilterCriteria();

		/// <summary>
		/// Yields nothing; GetLocations obtains the surfaces to process from the document object
		/// provider instead.
		/// </summary>
		protected override IEnumerable<ObjectId> GetObjectIds(Database db, Transaction trans)
		{
			return new ObjectId[0];
		}

		internal override LocationsInfo GetLocations(Database db, ProcessingInfo info, FilterSettings settings)
		{
			// The top transaction is used only to query surface ids; each surface gets its own
			// transaction below.
			var topTrans = db.TransactionManager.TopTransaction;
			var contourSettings = info.LabelSettings.SurfaceContourSettings;
			var locations = new List<LinearLocation>();
			var ids = info.GetDocumentObjectProvider().GetObjectIds(db, topTrans,
				info.LabelSettings.RequiredFilter);
			// Grid settings are read once and shared by every surface and contour: the seed is
			// either the centre of each surface's extents or the drawing origin, and the rotation
			// is converted from degrees to radians.
			var useCentroid = SurfaceContourLabelProvider.GridStartLocation.GetValue(info.LabelSettings) ==
			                  GridStartLocation.Centroid;
			var rotation = SurfaceContourLabelProvider.Rotation.GetValue(info.LabelSettings).AsDegreesToRadians();
			var offset = new Vector2d(SurfaceContourLabelProvider.OffsetX.GetValue(info.LabelSettings),
				SurfaceContourLabelProvider.OffsetY.GetValue(info.LabelSettings));
			foreach (var surfaceId in ids)
			{
				// The extracted contour polylines are written through this transaction, so it must
				// stay open until AddLocations has read them.
				var trans = db.TransactionManager.StartTransaction();
				try
				{
					var surface = trans.GetObject<Surface>(surfaceId, OpenMode.ForRead);
					try
					{
						switch (surface)
						{
							case TinSurface tinSurface:
								locations.AddRange(AddLocations(
									tinSurface.ExtractMinorContours(SurfaceExtractionSettingsType.Plan,
										ContourSmoothingType.AddVertices, 10).Cast<ObjectId>(), ContourTypes.Minor));
								locations.AddRange(AddLocations(
									tinSurface.ExtractMajorContours(SurfaceExtractionSettingsType.Plan)
										.Cast<ObjectId>(), ContourTypes.Major));
								var list = new List<ObjectId>();
								// Each user contour definition is inserted into the drawing to
								// obtain polylines for it; grid surfaces get no such pass.
								for (var i = 0; i < tinSurface.ContoursDefinition.Count; i++)
								{
									list.AddRange(tinSurface.ContoursDefinition[i].InsertIntoDrawing().Cast<ObjectId>());
								}

								locations.AddRange(AddLocations(list, ContourTypes.User));
								break;
							case GridSurface gridSurface:
								locations.AddRange(AddLocations(
									gridSurface.ExtractMinorContours(SurfaceExtractionSettingsType.Plan).Cast<ObjectId>(), ContourTypes.Minor));
								locations.AddRange(AddLocations(
									gridSurface.ExtractMajorContours(SurfaceExtractionSettingsType.Plan).Cast<ObjectId>(), ContourTypes.Major));
								break;
							default:
								// Other surface kinds are skipped; leaving the try still disposes
								// the surface and then the transaction, with nothing committed.
								continue;
						}

						// Rolls back the extracted and inserted polylines; the locations keep
						// copies of points and parameters, not the polylines themselves.
						trans.Abort();
					}
					finally
					{
						surface?.Dispose();
					}

					// Every enabled placement mode adds its own points, so one polyline can yield
					// many locations, even coinciding ones. Each angle is the negated angle
					// between the first derivative and the X axis, measured about Z.
					IEnumerable<LinearLocation> AddLocations(IEnumerable<ObjectId> itemIds, ContourTypes type)
					{
						var result = new List<LinearLocation>();
						foreach (var polylineId in itemIds)
						{
							var polyline = trans.GetObject<Polyline>(polylineId, OpenMode.ForRead);
							try
							{
								if (contourSettings.IntervalEnabled.HasFlag(type))
								{
									var interval = contourSettings.GetInterval(type);
									// A contour no longer than one interval still gets a single
									// location at its midpoint.
									if (interval >= polyline.Length)
									{
										var p = polyline.GetPointAtDist(polyline.Length / 2);
										result.Add(new LinearLocation(ObjectId.Null, p, 0L, polyline.GetParameterAtPoint(p),
											VertexOptions.Interval, -polyline.GetFirstDerivative(p)
												.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
									}
									else
									{
										// Example: length 25 and interval 10 give points at
										// distances 10 and 20; neither end is included.
										for (var d = interval; d < polyline.Length; d += interval)
										{
											var p = polyline.GetPointAtDist(d);
											result.Add(new LinearLocation(ObjectId.Null, p, 0L, polyline.GetParameterAtDistance(d),
												VertexOptions.Interval, -polyline.GetFirstDerivative(p)
													.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
										}
									}
								}

								if (contourSettings.MidpointEnabled.HasFlag(type))
								{
									var p = polyline.GetPointAtDist(polyline.Length / 2);
									result.Add(new LinearLocation(ObjectId.Null, p, 0L, polyline.GetParameterAtPoint(p),
										VertexOptions.Interval, -polyline.GetFirstDerivative(p)
											.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
								}

								if (contourSettings.StartEnabled.HasFlag(type))
								{
									result.Add(new LinearLocation(ObjectId.Null, polyline.StartPoint, 0L, polyline.StartParam,
										VertexOptions.BeginOfObject, -polyline.GetFirstDerivative(polyline.StartPoint)
											.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
								}

								if (contourSettings.EndEnabled.HasFlag(type))
								{
									result.Add(new LinearLocation(ObjectId.Null, polyline.EndPoint, 0L, polyline.EndParam,
										VertexOptions.EndOfObject, -polyline.GetFirstDerivative(polyline.EndPoint)
											.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
								}

								if (contourSettings.PoiEnabled.HasFlag(type))
								{
									// Polyline parameters are whole numbers at vertices, so
									// stepping by one from StartParam + 1 to below EndParam visits
									// each interior vertex and never the ends.
									for (var param = polyline.StartParam + 1; param < polyline.EndParam; ++param)
									{
										var p = polyline.GetPointAtParameter(param);
										result.Add(new LinearLocation(ObjectId.Null, p, 0L, param,
											VertexOptions.PointOfIntersection, -polyline.GetFirstDerivative(p)
												.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
									}
								}

								// Depends only on the surface and the settings, even though it is
								// recomputed for every polyline.
								var location = useCentroid
									? surface.GeometricExtents.GetCenter().ToPoint2d()
									: Point2d.Origin;
								location += offset;
								// Horizontal grid lines run along the rotated X axis and are
								// tagged HighPoints; vertical ones run along the rotated Y axis
								// and are tagged LowPoints.
								if (contourSettings.HorizontalGridEnabled.HasFlag(type))
								{
									result.AddRange(GetGridLocations(polyline, location,
											Vector2d.XAxis.RotateBy(rotation), contourSettings.GetHorizontalDistance(type))
										.Select(p => new LinearLocation(ObjectId.Null, p, 0L, polyline.GetParameterAtPoint(p),
											VertexOptions.HighPoints, -polyline.GetFirstDerivative(p)
												.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis))));
								}

								if (contourSettings.VerticalGridEnabled.HasFlag(type))
								{
									result.AddRange(GetGridLocations(polyline, location,
											Vector2d.YAxis.RotateBy(rotation), contourSettings.GetVerticalDistance(type))
										.Select(p => new LinearLocation(ObjectId.Null, p, 0L, polyline.GetParameterAtPoint(p),
											VertexOptions.LowPoints, -polyline.GetFirstDerivative(p)
												.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis))));
								}
							}
							finally
							{
								polyline?.Dispose();
							}
						}

						// Each location is stamped with the owning surface id and contour type,
						// since the polylines it came from are rolled back.
						foreach (var location in result)
						{
							location.Handle = surface.Id;
							location.Type = type;
						}

						return result;
					}
				}
				finally
				{
					trans?.Dispose();
				}
			}

			return new LocationsInfo(locations);
		}

		/// <summary>
		/// Returns where the polyline crosses a family of parallel lines laid through the seed
		/// point, spaced distanceBetweenGridLines apart along the perpendicular.
		/// </summary>
		public static IEnumerable<Point3d> GetGridLocations(Polyline polyline, Point2d seedPoint,
			Vector2d direction, double distanceBetweenGridLines)
		{
			direction = direction.GetNormal();
			var perpendicular = direction.GetPerpendicularVector();
			// The polyline start is projected onto the perpendicular through the seed, which shows
			// where along the grid the contour lies.
			var startingPoint = polyline.StartPoint.ToPoint2d();
			Point2d quasiStart;
			using (var line = new Line2d(seedPoint, perpendicular))
			{
				quasiStart = line.GetClosestPointTo(startingPoint).Point;
			}

			var difference = quasiStart - seedPoint;
			// Example: a projection 25 units from the seed with spacing 10 gives remainder 5 and
			// epsilon 5, so the candidates lie 20 and 30 units out, and the farther one, 30, is
			// taken. Both candidates fall on grid lines, and so they do when the remainder is
			// zero.
			var partialDistanceBetweenGridLines = difference.Length % distanceBetweenGridLines;
			var epsilon = perpendicular *
			              (distanceBetweenGridLines - partialDistanceBetweenGridLines);
			var result = new List<Point3d>();
			var locationLow = quasiStart - epsilon;
			var locationHigh = quasiStart + epsilon;
			var startPoint = Point2d.Origin;
			if (seedPoint.GetDistanceTo(locationLow) > seedPoint.GetDistanceTo(locationHigh))
			{
				startPoint = locationLow;
			}
			else
			{
				startPoint = locationHigh;
			}

			{
				//Positive
				for (var i = distanceBetweenGridLines;; i += distanceBetweenGridLines)
				{
					var locations = getLocationsAtPerpendicularDelta(i);
					if (locations.Count == 0)
					{
						break;
					}

					result.AddRange(locations);
				}
			}
			{
				//Negative
				for (var i = -distanceBetweenGridLines;; i -= distanceBetweenGridLines)
				{
					var locations = getLocationsAtPerpendicularDelta(i);
					if (locations.Count == 0)
					{
						break;
					}

					result.AddRange(locations);
				}
			}

			// The line through startPoint itself is added last, after both sweeps.
			result.AddRange(getLocationsAtPerpendicularDelta(0));

			return result;

			List<Point3d> getLocationsAtPerpendicularDelta(double perpendicularDelta)
			{
				var delta = perpendicular * perpendicularDelta;
				Point2dCollection points = null;
				using (var line = new Line2d(startPoint + delta, direction))
				{
					// The polyline is converted afresh for every grid line, and crossings are
					// lifted back to 3D at the polyline's elevation.
					var aecPolyline = new Autodesk.Aec.Geometry.Polyline2d();
					aecPolyline.AddSegmentsFrom(polyline, true);
					if (aecPolyline.IntersectWith(line, ref points))
					{
						return points.Cast<Point2d>().Select(p => p.ToPoint3d(polyline.Elevation)).ToList();
					}
				}

				return new List<Point3d>();
			}
		}
	}
}
