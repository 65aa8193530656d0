/*
 * For each parent feature line in the settings, this code finds where other feature lines start or
 * end close to it and turns those places into candidate station values.
 * GetFeatureLineStationsFromNearbyParentLines copies each parent line into a temporary polyline
 * and then into a temporary feature line. It tests the endpoints of every other filtered feature
 * line against that copy using the fuzz factor, then builds sorted distances along the parent from
 * the hits and optional midpoints. GetStationFormat supplies the format string stored on each
 * result. The smaller helpers read a feature line's name and build OR selection filters.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.AutoCADApp;
using TELBEZO.CIM.ViewModels;
using TELBEZO.Util;
using TELBEZO.Util.Common;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil;
using System.IO;
using System.Collections.ObjectModel;
using Autodesk.AutoCAD;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TELBEZO.CIM.AutoGrader
{
	internal partial class AutoGrader : ProgressReporter
	{
		/// <summary>
		/// Returns one ParentLineStationObject per entry in e.ParentLineStationObjects, in the same
		/// order. When startStationRange is NaN, all calculated values are kept; otherwise only
		/// values inside the inclusive start-to-end range are kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ObservableCollection<ParentLineStationObject> GetFeatureLineStationsFromNearbyParentLines(StationOptionSettingsWrapper e, double startStationRange = double.NaN, double endStationRange = double.NaN)
		{
			using (var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.
			  StartTransaction())
			{
				var db = Application.DocumentManager.MdiActiveDocument.Database;
				var stationFormat = GetStationFormat();

				var result = new ObservableCollection<ParentLineStationObject>();

				using (var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
				{
					using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
					{
						string strCsrs = null;

						// The filtered handles are resolved to ObjectIds once, so the inner loop
						// can compare them directly with each parent's id.
						var featureLineHandles = GetFeatureLineHandles(e.FilterOptionSettings, Guid.Empty, strCsrs, true).ToList();

						var pFeatureLines = new List<ObjectId>();
						foreach (var fl in featureLineHandles)
						{
							var flId = db.GetObjectId(false, fl, 0);
							pFeatureLines.Add(flId);
						}

						// The tolerance is a plan distance: an endpoint of another line counts as
						// a hit when it lies within this distance of the temporary copy.
						var fuzzFactor = e.FuzzFactor;

						foreach (var o in e.ParentLineStationObjects)
						{
							var ptList = new List<Tuple<ObjectId, double, Point3d>>();

							var flId = db.GetObjectId(false, o.ParentLineHandle, 0);

							using (var fl = flId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
							{
								var distanceAlongTest = 0.0;

								string dnStr = fl.Name + "!" + fl.StyleName;

								var fls = new ParentLineStationObject
								{
									DisplayName = dnStr,
									ParentLineHandle = o.ParentLineHandle,
									ParentLineDisplayName = o.ParentLineHandle.ToString() + flId.ToString(),
									StationFormat = stationFormat,
									StationValues = o.StationValues
								};

								// Bulges are keyed by vertex index. The last vertex gets 0 unless
								// the line is closed or its start and end coincide, in which case
								// it takes segment 0's bulge. For example, an open line with 4
								// points gets GetBulge(0..2) for vertices 0 to 2 and 0 for vertex
								// 3.
								var bulgeDict = new Dictionary<int, double>();
								var points = fl.GetPoints(FeatureLinePointType.AllPoints);
								using (FeatureLine flClosedTest = fl.Clone() as FeatureLine)
								{
									for (int i = 0; i < points.Count; i++)
									{
										if (fl.Closed || (fl.StartPoint == fl.EndPoint))
										{
											if (i == points.Count - 1)
											{
												bulgeDict.Add(i, flClosedTest.GetBulge(0));
												continue;
											}
										}

										if (i == points.Count - 1)
										{
											bulgeDict.Add(i, 0.0);
											continue;
										}

										bulgeDict.Add(i, flClosedTest.GetBulge(i));
									}
								}

								// build polyline from featureline to intersect with other nearby parent lines
								var testPoly = new Polyline();
								for (int i = 0; i < points.Count; i++)
								{
									// Special case if the feature line is closed - if so, the last point will always add a bulge of 0, unless
									// we grab it from featureLine.GetBulge(0), and assign that value to last point in polyline
									var pt = points[i];
									if (fl.Closed || (fl.StartPoint == fl.EndPoint))
									{
										if (i == points.Count - 1)
										{
											testPoly.AddVertexAt(i, new Point2d(pt.X, pt.Y), bulgeDict.Values.ElementAt<double>(0), 0, 0);
											continue;
										}
									}

									if (i == points.Count - 1)
									{
										testPoly.AddVertexAt(i, new Point2d(pt.X, pt.Y), 0, 0, 0);
										continue;
									}

									testPoly.AddVertexAt(i, new Point2d(pt.X, pt.Y), bulgeDict.Values.ElementAt(i), 0, 0);
								}

								// Add a temporary polyline to model space, create a feature line from it,
								// and then erase the polyline
								btr.AppendEntity(testPoly);
								// The polyline has to be in the database before FeatureLine.Create
								// can use its ObjectId. Once the feature line exists, the polyline
								// is erased.
								tr.AddNewlyCreatedDBObject(testPoly, true);
								var tempPolyId = FeatureLine.Create("", testPoly.ObjectId);
								testPoly.Erase();

								// Find the ends of other feature lines near the temporary feature line, and then
								// erase it
								using (var testPolyLine = tempPolyId.GetObject(OpenMode.ForWrite) as FeatureLine)
								{
									foreach (var parentFlId in pFeatureLines)
									{
										// Skips the parent itself, so its own endpoints never
										// count as hits.
										if (parentFlId != flId)
										{
											using (var parentFl = parentFlId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
											{
												Point3d closestStart = Point3d.Origin;
												Point3d closestEnd = Point3d.Origin;

												// If either lookup throws, the break stops the scan
												// of every remaining line for this parent, not just
												// the current one. Hits collected so far are kept
												// and the temporary line is still erased.
												try
												{
													// Endpoints are flattened to Z = 0 before the
													// lookup, and the distances below are measured in
													// 2D, so elevation differences never affect the fuzz
													// test.
													closestStart = testPolyLine.GetClosestPointTo(new Point3d(parentFl.StartPoint.X, parentFl.StartPoint.Y, 0), false);
													closestEnd = testPolyLine.GetClosestPointTo(new Point3d(parentFl.EndPoint.X, parentFl.EndPoint.Y, 0), false);
												}
												catch
												{
													// if it fails, the closest point isn't valid, so fail out.
													break;
												}

												var startPoint = new Point2d(parentFl.StartPoint.X, parentFl.StartPoint.Y);
												var endPoint = new Point2d(parentFl.EndPoint.X, parentFl.EndPoint.Y);

												var closestStartPt = new Point2d(closestStart.X, closestStart.Y);
												var closestEndPt = new Point2d(closestEnd.X, closestEnd.Y);
												var distanceStart = closestStartPt.GetDistanceTo(startPoint);
												var distanceEnd = closestEndPt.GetDistanceTo(endPoint);

												// The start is tested before the end. For example,
												// with a fuzz of 0.5 and a start 0.3 away, only the
												// start is recorded and the end is not checked, even
												// if it is also close.
												if (distanceStart <= fuzzFactor)
												{
													// The hit is projected back onto the real parent
													// line, so the distance along it is measured on the
													// parent's own geometry rather than the flattened
													// copy.
													distanceAlongTest = fl.GetDistAtPoint(fl.GetClosestPointTo(closestStart, Vector3d.ZAxis, false));
													ptList.Add(new Tuple<ObjectId, double, Point3d>(parentFl.ObjectId, distanceAlongTest, parentFl.StartPoint));
													continue;
												}

												if (distanceEnd <= fuzzFactor)
												{
													distanceAlongTest = fl.GetDistAtPoint(fl.GetClosestPointTo(closestEnd, Vector3d.ZAxis, false));
													ptList.Add(new Tuple<ObjectId, double, Point3d>(parentFl.ObjectId, distanceAlongTest, parentFl.EndPoint));
													continue;
												}
											}
										}
										// we have a list of tuples containing all of the beginning / end points of feature lines
										// that are within the fuzz distance.
									}

									testPolyLine.Erase();
								}

								var tempList = new List<double>();

								// sort the point list by distance along and associate with a possible real world station number
								if (ptList.Count > 0)
								{
									// Sorting by distance along places hits that are next to each
									// other along the parent in consecutive entries, which the
									// midpoint step below relies on.
									ptList.Sort((p1, p2) => p1.Item2.CompareTo(p2.Item2));

									for (int i = 0; i < ptList.Count; i++)
									{
										if (e.AddStationsAtIntersections)
										{
											// Contains uses exact double equality, so only
											// distances that are exactly identical are treated as
											// duplicates.
											if (!tempList.Contains(ptList[i].Item2))
											{
												tempList.Add(ptList[i].Item2);
											}
										}

										if (e.AddStationsBetweenLines)
										{
											// The last hit has no following hit, so no midpoint is
											// made for it.
											if (i == ptList.Count - 1)
												break;

											var firstIntersection = ptList[i].Item3;
											var secondIntersection = ptList[i + 1].Item3;

											// The gap is the 3D distance between the two other
											// lines' recorded endpoints, not between their
											// projections on the parent.
											if (e.IgnoreWhenExceeds)
												if (firstIntersection.DistanceTo(secondIntersection) > e.IgnoreDistance)
													continue;

											// For example, endpoints (0,0,0) and (10,4,0) give a
											// midpoint of (5,2,0). That midpoint is projected onto
											// the parent and converted to a distance along it.
											var vec = firstIntersection.GetVectorTo(secondIntersection);
											var pt = firstIntersection + (vec * 0.5);

											// Project the midpoint onto the feature line
											var closestPoint = fl.GetClosestPointTo(pt, false);
											var locationAlong = fl.GetDistAtPoint(closestPoint);

											if (!tempList.Contains(locationAlong))
											{
												tempList.Add(locationAlong);
											}
										}
									}
								}

								if (tempList.Count > 0)
								{
									// Intersection and midpoint values are added in two passes, so
									// sorting here puts them all into one ascending sequence.
									tempList.Sort();

									// This collection is only assigned when at least one value
									// exists; otherwise this method leaves it untouched.
									fls.CalculatedStationValues = new ObservableCollection<double>();

									// If no specifc intervals were specified...
									if (double.IsNaN(startStationRange))
									{
										foreach (var tmp in tempList)
										{
											fls.CalculatedStationValues.Add(tmp);
										}
									}
									else
									{
										// Must be within a particular stationing range
										foreach (var tmp in tempList)
										{
											// For example, with a range of 100 to 200, a value of
											// 100 is kept and a value of 200.5 is dropped.
											if (tmp >= startStationRange && tmp <= endStationRange)
											{
												fls.CalculatedStationValues.Add(tmp);
											}
										}
									}
								}

								// A result is added even when no hits were found, so the output
								// always lines up one-to-one with the input objects.
								result.Add(fls);
							}

						}


						return result;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetStationFormat()
		{
			// Check station delimiter for station format options
			var dl = CivilApplication.ActiveDocument.Settings.GetSettings<SettingsGrading>().Station.StationDelimiterPosition.Value;
			// The format is "#", then one "#" per character of the delimiter position's enum name
			// after its tenth, then "+". With three characters left, that gives "####+"; a shorter
			// name, such as None, gives "#+".
			string delName = dl.ToString();
			// For enum names of 10 characters or fewer, the remainder is empty, which gives the
			// minimal "#+" format.
			string del = delName.Length >= 10 ? delName.Substring(10) : "";

			string d = "#";
			string fmt = "";
			foreach (var sl in del)
			{
				fmt += "#";
			}

			return d + fmt + "+";
		}

		/// <summary>
		/// Resolves the handle in the active drawing's database inside its own transaction and
		/// returns only the feature line's Name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetFeatureLineName(Handle pLineHandle)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			Database db = doc.Database;
			using (Transaction tr = doc.TransactionManager.
			  StartTransaction())
			{
				var flId = db.GetObjectId(false, pLineHandle, 0);
				using (var fl = flId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
				{
					return fl.Name;
				}
			}
		}

		/// <summary>
		/// Wraps one DxfCode.Start entry per type's DXF class name inside a -4 "&lt;OR" ...
		/// "OR&gt;" group, so a selection matches an entity of any of the given types. With no
		/// types, the group is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static SelectionFilter CreateSelectionFilter(params Type[] types)
		{
			var filterList = new List<TypedValue>();
			filterList.Add(new TypedValue(-4, "<OR"));
			foreach (var type in types)
			{
				filterList.Add(new TypedValue((int)DxfCode.Start, RXObject.GetClass(type).DxfName));
			}
			filterList.Add(new TypedValue(-4, "OR>"));
			return new SelectionFilter(filterList.ToArray());
		}

		/// <summary>
		/// Same OR group as above, but each string is used directly as the start value, so the
		/// entries must already be DXF entity names.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static SelectionFilter CreateSelectionFilterWithFeatureLineNames(List<string> FeatureLineNames)
		{
			var filterList = new List<TypedValue>();
			filterList.Add(new TypedValue(-4, "<OR"));
			foreach (var fln in FeatureLineNames)
			{
				filterList.Add(new TypedValue((int)DxfCode.Start, fln));
			}
			filterList.Add(new TypedValue(-4, "OR>"));
			return new SelectionFilter(filterList.ToArray());
		}
	}
}
