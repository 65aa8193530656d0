/*
 * Computes plan-view stations along Civil 3D parent feature lines at the points where other
 * feature lines start or end on them, and gathers data about those touching lines. Both methods
 * first make a flattened copy of each parent: a temporary feature line built from a polyline with
 * the parent's vertices and bulges, at Z 0. They project each other line's endpoints onto that
 * copy and count an endpoint as touching when it lies within a plan-view tolerance.
 * GetParentLineStationObjects turns the touch stations, plus optional midpoints between
 * neighbouring touches, into sorted station lists limited to a begin/end range.
 * getIntersectingLinesForParentLines returns one record per touching line and parent, holding the
 * site name, elevation points and station. Each method does its work in its own transaction on the
 * active document and erases its temporary lines before it returns.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using TELBEZO.Wpf.Shared;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System.Collections.ObjectModel;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
		/// <summary>
		/// Returns one new ParentLineStationObject for each entry in
		/// options.ParentLineStationObjects, in the same order. Each copies the entry's handle and
		/// StationValues and gets CalculatedStationValues derived from the selected lines that
		/// touch it. Passing NaN for begin keeps every station; otherwise begin and end bound the
		/// kept stations, and begin greater than end means a range that wraps past the start of a
		/// closed line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
    public static ObservableCollection<ParentLineStationObject> GetParentLineStationObjects(StationOptionSettingsWrapper options, double begin = double.NaN, double end = double.NaN) {
	    // The reads, the temporary polyline and feature line, and their erasure all happen in this
	    // one transaction. It is never committed, so disposing it aborts it in AutoCAD and nothing
	    // it created stays in the drawing.
	    using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
	    {
	        Database db = Application.DocumentManager.MdiActiveDocument.Database;
	        // Read once and shared by every result object.
	        string mstationFormat = GetStationFormat(); 
	        ObservableCollection<ParentLineStationObject> parentLineStationObjects = new ObservableCollection<ParentLineStationObject>();
	        using (BlockTable blockTable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable) 
		        using (BlockTableRecord blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
		        {
			        // Candidate touching lines are both selections joined. A handle in both lists
			        // is checked twice, but its station is then dropped as an exact duplicate
			        // further down.
			        List<Handle> validSelectedLineWorksLines = new List<Handle>(options.FilterSettings.ManuallySelectedFeatureLines.Concat<Handle>(options.FilterSettings.FilterSelectedFeatureLines));
			        List<ObjectId> allFeatureLineObjectIds = new List<ObjectId>();
			        foreach (Handle filteredHanle in validSelectedLineWorksLines) {
				        ObjectId filteredObjectId = db.GetObjectId(false, filteredHanle, 0);
				        allFeatureLineObjectIds.Add(filteredObjectId);
			        }
			        // Largest plan-view distance between an endpoint and its projection that still
			        // counts as touching.
			        double fuzzFactor = options.FuzzFactor;
			        foreach (ParentLineStationObject parentLineStationObject in options.ParentLineStationObjects) {
				        List<Tuple<ObjectId, double, Point3d>> intersectingLinesData = new List<Tuple<ObjectId, double, Point3d>>();
				        ObjectId foundParentLineObjectId = db.GetObjectId(false, parentLineStationObject.ParentLineHandle, 0);
				        using (FeatureLine parentFeatureLine = foundParentLineObjectId.GetObject(OpenMode.ForWrite) as FeatureLine)
				        {
				  		        string displayName = parentFeatureLine.Name + " " + "-" + " " + parentFeatureLine.StyleName;
					      
				            // ParentLineDisplayName is the handle text followed directly by the
				            // ObjectId text; StationValues is carried over unchanged.
				            ParentLineStationObject newParentLineStationObject = new ParentLineStationObject {
					            DisplayName = displayName,
						          ParentLineHandle = parentLineStationObject.ParentLineHandle,
						          ParentLineDisplayName = parentLineStationObject.ParentLineHandle.ToString() + foundParentLineObjectId.ToString(),
						          StationFormat = mstationFormat,
						          StationValues = parentLineStationObject.StationValues
				            };
				            // Bulge for each vertex index, read from a clone of the parent and
				            // later applied to the flattened polyline.
				            Dictionary<int, double> parentLineNewBulges = new Dictionary<int, double>();
				            Point3dCollection parentLinePoints = parentFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
				            using (FeatureLine tempParentLine = parentFeatureLine.Clone() as FeatureLine) {
					            for (int i = 0; i < parentLinePoints.Count; ++i) {
						            // A line that is closed, or whose start equals its end, gives
						            // its last vertex the bulge of vertex 0 so the closing segment
						            // keeps its arc. An open line's last vertex gets 0 because no
						            // segment follows it.
						            if (parentFeatureLine.Closed || parentFeatureLine.StartPoint == parentFeatureLine.EndPoint) {
							            if (i == parentLinePoints.Count - 1) {
								            parentLineNewBulges.Add(i, tempParentLine.GetBulge(0));
								            continue;
							            }
						            }
						            if (i == parentLinePoints.Count - 1) {
							            parentLineNewBulges.Add(i, 0.0);
						            } else {
							            parentLineNewBulges.Add(i, tempParentLine.GetBulge(i));
						            }
					            }
				            } 
				            // Only X and Y are copied, so the copy lies at Z 0 and distances
				            // measured along it are plan lengths, not 3D lengths.
				            Polyline parentLineWithoutBulges = new Polyline();
				            for (int i = 0; i < parentLinePoints.Count; ++i) {
					            Point3d currentParentPoint = parentLinePoints[i];
					            if (parentFeatureLine.Closed || parentFeatureLine.StartPoint == parentFeatureLine.EndPoint) {
						            if (i == parentLinePoints.Count - 1) {
							            // ElementAt(0) gives the first inserted value, which is
							            // vertex 0's bulge, the same value stored for this last
							            // index.
							            parentLineWithoutBulges.AddVertexAt(i, new Point2d(currentParentPoint.X, currentParentPoint.Y), parentLineNewBulges.Values.ElementAt<double>(0), 0.0, 0.0);
							            continue;
						            }
					            }
					  
					            if (i == parentLinePoints.Count - 1) {
						            parentLineWithoutBulges.AddVertexAt(i, new Point2d(currentParentPoint.X, currentParentPoint.Y), 0.0, 0.0, 0.0);
					            } else {
						            parentLineWithoutBulges.AddVertexAt(i, new Point2d(currentParentPoint.X, currentParentPoint.Y), parentLineNewBulges.Values.ElementAt<double>(i), 0.0, 0.0);
					            }
				            }
				      
				            // The polyline must be in the database before FeatureLine.Create can
				            // take its ObjectId. After that it is erased, because only the feature
				            // line built from it is used.
				            blockTableRecord.AppendEntity(parentLineWithoutBulges);
				            transaction.AddNewlyCreatedDBObject(parentLineWithoutBulges, true);
		                ObjectId tempParentLineObjectId = FeatureLine.Create("", parentLineWithoutBulges.ObjectId);
		                parentLineWithoutBulges.Erase();
		                using (FeatureLine tempParentFeatureLine= tempParentLineObjectId.GetObject(OpenMode.ForWrite) as FeatureLine)
		                {
  					        foreach (ObjectId orderedByDistanceObjectId in allFeatureLineObjectIds) {
			                // The parent is never tested against itself.
			                if (orderedByDistanceObjectId != foundParentLineObjectId) {
		                        
		                  using (FeatureLine intersectingFeatureLine = orderedByDistanceObjectId.GetObject(OpenMode.ForWrite) as FeatureLine)
		                  {
					                Point3d intersectionStartPoint = Point3d.Origin;
					                Point3d intersectionEndPoint = Point3d.Origin;
					                try {
						                // Endpoints are dropped to Z 0 to match the flattened
						                // copy. Passing false means the projection is not extended
						                // past the line's ends.
						                intersectionStartPoint = tempParentFeatureLine.GetClosestPointTo(new Point3d(intersectingFeatureLine.StartPoint.X, intersectingFeatureLine.StartPoint.Y, 0.0), false);
						                intersectionEndPoint = tempParentFeatureLine.GetClosestPointTo(new Point3d(intersectingFeatureLine.EndPoint.X, intersectingFeatureLine.EndPoint.Y, 0.0), false);
					                } catch { break; }
					                Point2d intersectingLineStartPoint = new Point2d(intersectingFeatureLine.StartPoint.X, intersectingFeatureLine.StartPoint.Y);
					                Point2d intersectingLineEndPoint = new Point2d(intersectingFeatureLine.EndPoint.X, intersectingFeatureLine.EndPoint.Y);
					                Point2d interegestionStartPointProjection = new Point2d(intersectionStartPoint.X, intersectionStartPoint.Y);
					                Point2d interegestionEndPointProjection = new Point2d(intersectionEndPoint.X, intersectionEndPoint.Y);
					                // Despite the names, these are plan distances from each
					                // endpoint to its projection, not flags.
					                double isStartPointIntersecting = interegestionStartPointProjection.GetDistanceTo(intersectingLineStartPoint);
					                double isEndPointIntersecting = interegestionEndPointProjection.GetDistanceTo(intersectingLineEndPoint);
					                // The start point wins. A line with both ends within tolerance
					                // records only its start station. For example, with a fuzz of
					                // 0.1, a start 0.05 away is taken and the end is never tested.
					                if (isStartPointIntersecting <= fuzzFactor) {
						                // The projected point lies on the flattened copy, and the
						                // station is measured along that copy in plan view.
						                double num = tempParentFeatureLine.GetDistAtPoint(intersectionStartPoint);
						                // Each tuple holds the touching line's id, its station
						                // along the flattened parent, and the touching endpoint in
						                // 3D.
						                intersectingLinesData.Add(new Tuple<ObjectId, double, Point3d>(intersectingFeatureLine.ObjectId, num, intersectingFeatureLine.StartPoint));
					                }
					                else if (isEndPointIntersecting <= fuzzFactor) {
						                double num2 = tempParentFeatureLine.GetDistAtPoint(intersectionEndPoint);
						                intersectingLinesData.Add(new Tuple<ObjectId, double, Point3d>(intersectingFeatureLine.ObjectId, num2, intersectingFeatureLine.EndPoint));
					                }
		                  }
			                } 
		                }
		                  // The temporary parent is erased once every candidate has been tested.
		                  tempParentFeatureLine.Erase();
		                }
		                
		                List<double> finalDistances = new List<double>();
		                if (intersectingLinesData.Count > 0) {
			                // Sorting ascending by station makes neighbouring touches consecutive,
			                // which the midpoint logic below relies on.
			                intersectingLinesData.Sort((Tuple<ObjectId, double, Point3d> a, Tuple<ObjectId, double, Point3d> b) => a.Item2.CompareTo(b.Item2));
			                for (int i = 0; i < intersectingLinesData.Count; ++i) {
				                // Stations are deduplicated by exact equality only, so nearly
				                // equal values are both kept.
				                if (options.AddStationsAtIntersections && !finalDistances.Contains(intersectingLinesData[i].Item2)) {
					                finalDistances.Add(intersectingLinesData[i].Item2);
				                }
				                if (options.AddStationsBetweenLines) {
					                // The last touch has no next entry, so its gap can only wrap
					                // around to the first touch.
					                if (i == intersectingLinesData.Count - 1) {
						                // With an ordinary range where begin < end, no wrap-around
						                // midpoint is added after the last touching line, nor on an open
						                // line, which has no wrap-around gap.
						                if (begin < end || !(parentFeatureLine.Closed || parentFeatureLine.StartPoint == parentFeatureLine.EndPoint)) {
							                break;
						                }
						                Point3d currentLinePoint = intersectingLinesData[i].Item3;
						                Point3d firstLinePoint = intersectingLinesData[0].Item3;
						                double endStationOfparentLine = intersectingLinesData[i].Item2;
						                double beginStationOfNextParentLine = intersectingLinesData[0].Item2;
						                // On a closed line the gap runs from the last touch to the
						                // line's end and then on to the first touch. With Length2D
						                // 100 and stations 10 and 80, the gap is 100 - 80 + 10 =
						                // 30.
						                double deadSpaceLength = parentFeatureLine.Length2D - endStationOfparentLine + beginStationOfNextParentLine;
						                // Because this is the last iteration, continue simply ends
						                // the loop without adding a midpoint.
						                if (options.IgnoreWhenExceeds && deadSpaceLength > options.IgnoreDistance) {
							                continue;
						                }
						                // For the example above, the midpoint is 80 + 30 / 2 = 95.
						                double midDeadSpaceStation = endStationOfparentLine + deadSpaceLength / 2.0;
						                // A midpoint past the end wraps to the start. With
						                // stations 40 and 70 on a length of 100, the gap is 70 and
						                // the midpoint 70 + 35 = 105 becomes 5.
						                if (midDeadSpaceStation > parentFeatureLine.Length2D) {
							                midDeadSpaceStation -= parentFeatureLine.Length2D;
						                }
						                if (!finalDistances.Contains(midDeadSpaceStation)) {
							                finalDistances.Add(midDeadSpaceStation);
						                }
					                } else {
						                Point3d currentLinePoint = intersectingLinesData[i].Item3;
						                Point3d nextLinePoint = intersectingLinesData[i + 1].Item3;
						                double thisLinesStation = intersectingLinesData[i].Item2;
						                // With stations 10 and 30, the gap is 20 and the midpoint
						                // is 20. Two touches at the same station give a gap of 0,
						                // and their midpoint is that station, which is then
						                // dropped as a duplicate.
						                double deadSpaceLength = intersectingLinesData[i + 1].Item2 - thisLinesStation;
						                if (options.IgnoreWhenExceeds && deadSpaceLength > options.IgnoreDistance) {
							                continue;
						                }
						                double midDeadSpaceStation = thisLinesStation + deadSpaceLength / 2.0;
						                if (!finalDistances.Contains(midDeadSpaceStation)) {
							                finalDistances.Add(midDeadSpaceStation);
						                }
					                }
				                }
			                }
		                }
		                // With no stations, CalculatedStationValues is not assigned for this
		                // parent.
		                if (finalDistances.Count > 0) {
			                finalDistances.Sort();
			                newParentLineStationObject.CalculatedStationValues = new ObservableCollection<double>();
			                // NaN for begin means no range, so every station is kept.
			                if (double.IsNaN(begin))
			                {
				                foreach (double station in finalDistances) {
					                newParentLineStationObject.CalculatedStationValues.Add(station);
				                }
			                }
			                else if (begin < end) {
				                // Both bounds are inclusive: with begin 20 and end 50, stations 20
				                // and 50 are kept.
				                foreach (double station2 in finalDistances) {
					                if (station2 >= begin && station2 <= end) {
						                newParentLineStationObject.CalculatedStationValues.Add(station2);
					                }
				                }
			                }
			                else {
				                // A range that wraps keeps stations at or after begin, or at or
				                // before end. With begin 90 and end 10, 95 and 5 are kept and 50
				                // is not. If end is NaN, only stations at or after begin pass,
				                // because any comparison with NaN is false.
				                foreach (double station3 in finalDistances) {
					                if (station3 >= begin || station3 <= end) {
						                newParentLineStationObject.CalculatedStationValues.Add(station3);
					                }
				                }
			                }
		                }
		                // Every parent gets a result, even one with no stations.
		                parentLineStationObjects.Add(newParentLineStationObject);
				        }
			        }
		        }
	    }
	    return parentLineStationObjects; 
    }
		/// <summary>
		/// Finds the model-space lines whose start or end lies within maxDistance, in plan view, of
		/// any of the given parent lines. It returns one IntersectingLineData per touching line and
		/// parent, holding the line's site name, its elevation points, the original parent's id and
		/// the station measured along the flattened parent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
    private static List<IntersectingLineData> getIntersectingLinesForParentLines(List<ObjectId> parentLineIds, double maxDistance)
    {
	    // The list shares the method's name and is the returned result.
	    List<IntersectingLineData> getIntersectingLinesForParentLines = new List<IntersectingLineData>();
	    using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
	    {
		    Database db = Application.DocumentManager.MdiActiveDocument.Database;
		    using (BlockTable blockTable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable) {
			    using (BlockTableRecord blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
			    {
				    // Maps each original parent id to the id of its temporary flattened copy.
				    Dictionary<ObjectId, ObjectId> parentLineFeatureLines = new Dictionary<ObjectId, ObjectId>();
				    foreach (ObjectId item in parentLineIds) {
					    using (FeatureLine featureLine = item.GetObject(OpenMode.ForWrite) as FeatureLine)
					    {
					    	// Same flattening as in GetParentLineStationObjects: a closed line's
					    	// last vertex reuses vertex 0's bulge, and an open line's last vertex
					    	// gets 0.
					    	Dictionary<int, double> newBulges = new Dictionary<int, double>();
					    	Point3dCollection points = featureLine.GetPoints(FeatureLinePointType.AllPoints);
					    	using (FeatureLine tempFeatureLine = featureLine.Clone() as FeatureLine) {
						    	for (int i = 0; i < points.Count; i++) {
							    	if (featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint) {
								    	if (i == points.Count - 1) {
									    	newBulges.Add(i, tempFeatureLine.GetBulge(0));
									    	continue;
								    	}
							    	}
							    	if (i == points.Count - 1) {
								    	newBulges.Add(i, 0);
							    	} else {
								    	newBulges.Add(i, tempFeatureLine.GetBulge(i));
							    	}
						    	}
					    	}
					    	// X and Y only, so stations are plan lengths.
					    	Polyline newPolyline = new Polyline();
					    	for (int j = 0; j < points.Count; j++) {
						    	Point3d nextPoint = points[j];
						    	if (featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint) {
							    	if (j == points.Count - 1) {
								    	newPolyline.AddVertexAt(j, new Point2d(nextPoint.X, nextPoint.Y), newBulges.Values.ElementAt(0), 0.0, 0.0);
								    	continue;
							    	}
						    	}
						    	if (j == points.Count - 1) {
							    	newPolyline.AddVertexAt(j, new Point2d(nextPoint.X, nextPoint.Y), 0.0, 0.0, 0.0);
						    	} else {
							    	newPolyline.AddVertexAt(j, new Point2d(nextPoint.X, nextPoint.Y), newBulges.Values.ElementAt(j), 0.0, 0.0);
						    	}
					    	}
					    	
					    	// The polyline is added so FeatureLine.Create can use its id, and then
					    	// erased.
					    	blockTableRecord.AppendEntity(newPolyline);
					    	transaction.AddNewlyCreatedDBObject(newPolyline, true);
					    	ObjectId newFeatureLine = FeatureLine.Create("", newPolyline.ObjectId);
					    	newPolyline.Erase();
					    	parentLineFeatureLines.Add(item, newFeatureLine);
					    }
				    }
				    
				    double fuzzFactor = maxDistance;
				    // The temporary copies are already in model space at this point, so they are
				    // excluded along with the parents; otherwise a copy would match its own
				    // parent.
				    foreach (ObjectId item2 in (from ObjectId fl in blockTableRecord
				    where !parentLineIds.Contains(fl) && !parentLineFeatureLines.ContainsValue(fl)
				    select fl).ToList<ObjectId>()) {
					    using (FeatureLine intersectingLine = item2.GetObject(OpenMode.ForWrite) as FeatureLine)
					    {
						    // Keys.ElementAt(j) and Values.ElementAt(j) refer to the same entry,
						    // because a Dictionary enumerates its keys and values in the same
						    // order.
						    for (int j = 0; j < parentLineFeatureLines.Count; j++) {
							    ObjectId parentObjectId = parentLineFeatureLines.Values.ElementAt(j);
							    using (FeatureLine parentLine = parentObjectId.GetObject(OpenMode.ForWrite) as FeatureLine)
							    {
								    Point3d intersectionStartPoint = Point3d.Origin;
								    Point3d intersectionEndPoint = Point3d.Origin;
								    try
								    {
									    intersectionStartPoint = parentLine.GetClosestPointTo(new Point3d(intersectingLine.StartPoint.X, intersectingLine.StartPoint.Y, 0.0), false);
									    intersectionEndPoint = parentLine.GetClosestPointTo(new Point3d(intersectingLine.EndPoint.X, intersectingLine.EndPoint.Y, 0.0), false);
								    }
								    catch
								    {
							    	// A failed projection skips this line's remaining parents;
							    	// records already added for it are kept.
							    	break;
								    }
								    Point2d intersectingStartPoint = new Point2d(intersectingLine.StartPoint.X, intersectingLine.StartPoint.Y);
								    Point2d intersectingEndPoint = new Point2d(intersectingLine.EndPoint.X, intersectingLine.EndPoint.Y);
								    Point2d intersectionStartPointProjection = new Point2d(intersectionStartPoint.X, intersectionStartPoint.Y);
								    Point2d intersectionEndPointProjection = new Point2d(intersectionEndPoint.X, intersectionEndPoint.Y);
								    double startDistance = intersectionStartPointProjection.GetDistanceTo(intersectingStartPoint);
								    double endDistance = intersectionEndPointProjection.GetDistanceTo(intersectingEndPoint);
								    // The start point is tested first, so a line touching with
								    // both ends gives only its start station for this parent.
								    if (startDistance <= fuzzFactor) {
									    string siteName2 = "";
									    List<Point3d> siteSelectPoints2 = new List<Point3d>();
									    // The record stores the original parent's id, not the
									    // temporary copy's id.
									    ObjectId parentLineFeatureLineId2 = parentLineFeatureLines.Keys.ElementAt(j);
									    // The station is measured along the flattened copy, so it
									    // is a plan length.
									    double dist2 = parentLine.GetDistAtPoint(intersectionStartPoint);
									    // A line with no site is labelled "N/A".
									    if (intersectingLine.SiteId == ObjectId.Null) {
										    siteName2 = "N/A";
									    } else {
										    using (Site parentSite2 = transaction.GetObject(intersectingLine.SiteId, OpenMode.ForRead) as Site)
										    {
											    siteName2 = parentSite2.Name;
										    }
									    }
									    // Only the line's elevation points are collected for the
									    // record.
									    foreach (Point3d point2 in intersectingLine.GetPoints(FeatureLinePointType.ElevationPoint)) {
										    siteSelectPoints2.Add(point2);
									    }
									    // A line that touches several parents produces one record
									    // per parent.
									    IntersectingLineData newLine2 = new IntersectingLineData(siteName2, siteSelectPoints2, parentLineFeatureLineId2, dist2);
									    getIntersectingLinesForParentLines.Add(newLine2);
								    }
								    else if (endDistance <= fuzzFactor) {
									    string siteName = "";
									    List<Point3d> siteSelectPoints = new List<Point3d>();
									    ObjectId parentLineFeatureLineId = parentLineFeatureLines.Keys.ElementAt(j);
									    double dist = parentLine.GetDistAtPoint(intersectionEndPoint);
									    if (intersectingLine.SiteId == ObjectId.Null) {
										    siteName = "N/A";
									    } else {
										    using (Site parentSite = transaction.GetObject(intersectingLine.SiteId, OpenMode.ForRead) as Site)
										    {
											    siteName = parentSite.Name;
										    }
									    }
									    foreach (Point3d point in intersectingLine.GetPoints(FeatureLinePointType.ElevationPoint)) {
										    siteSelectPoints.Add(point);
									    }
									    IntersectingLineData newLine = new IntersectingLineData(siteName, siteSelectPoints, parentLineFeatureLineId, dist);
									    getIntersectingLinesForParentLines.Add(newLine);
								    }
							    }
						    }
					    }
				    }
				    
				    // The temporary copies are erased once all lines have been tested.
				    for (int k = 0; k < parentLineFeatureLines.Count; k++) {
					    ObjectId parentLine2 = parentLineFeatureLines.Values.ElementAt(k);
					    using (FeatureLine featureLine2 = parentLine2.GetObject(OpenMode.ForWrite) as FeatureLine)
					    {
					    	featureLine2.Erase();
					    }
				    }
			    }
		    }
	    }
	    // Records come in model-space order, and within each line in the order of parentLineIds.
	    return getIntersectingLinesForParentLines;
    }
    }
}
