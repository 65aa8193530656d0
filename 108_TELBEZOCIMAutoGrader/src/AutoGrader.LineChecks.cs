/*
 * Checks grading-family lines in the active drawing's model space and prepares station lists for
 * parent feature lines. FindChildLinesTouchingParents builds flat temporary copies of each parent
 * line, tests each selected child's end points against them within a fuzz distance and,
 * optionally, a station range, then erases the copies. The filter methods keep only those given
 * handles that resolve to non-erased, non-zero-length model-space feature lines or lightweight
 * polylines. GetPointWithHighlightedObjects highlights objects while the user picks a point.
 * CreateParentLineStationObjects fills evenly spaced stations per parent, and
 * TrimStationValuesToParentLength later drops stations at or beyond each parent's 2D length and
 * sorts the rest.
 */
namespace TELBEZO.CIM.AutoGrader
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
    using System.Runtime.CompilerServices;

    using Autodesk.AutoCAD.ApplicationServices.Core;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
	using Autodesk.AutoCAD.EditorInput;

    using Autodesk.Civil.DatabaseServices;
    using Autodesk.Civil;

    using AecDb = Autodesk.Aec.DatabaseServices;

    internal partial class AutoGrader : TELBEZO.Util.ProgressReporter
    {
        /// <summary>
        /// Returns the handles of selected child feature lines whose start or end point lies, in
        /// plan, within the intersection fuzz factor of some parent line. Each parent is first
        /// rebuilt as a flat polyline-based feature line, so comparisons ignore elevation; those
        /// copies exist only for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<Handle> FindChildLinesTouchingParents(GradingFamilyWrapper gradingFamily) {
            var results = new ObservableCollection<Handle>();

			using(Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
				Database db = Application.DocumentManager.MdiActiveDocument.Database;

				List<ObjectId> tempFlIds = new List<ObjectId>();

				foreach(Handle h in gradingFamily.ParentFeatureLines) {
					ObjectId flId = db.GetObjectId(false, h, 0);


					using(FeatureLine fl = flId.GetObject(OpenMode.ForWrite) as FeatureLine) {
						// Maps each vertex index to the bulge of the segment starting there. The
						// last vertex of an open line has no outgoing segment, so it gets 0; for a
						// closed line, or one whose start and end coincide, it takes the bulge of
						// segment 0.
						Dictionary<int, double> numVertexBulge = new Dictionary<int, double>();
						Point3dCollection numVertex = fl.GetPoints(FeatureLinePointType.VertexOnly);

						using(FeatureLine temp = fl.Clone() as FeatureLine) {
							for(int i = 0; i < numVertex.Count; i++) {
								if(fl.Closed || fl.StartPoint == fl.EndPoint) {
									if(i == numVertex.Count - 1) {
										numVertexBulge.Add(i, temp.GetBulge(0));
										continue;
									}
								}
								if(i == numVertex.Count - 1) {
									numVertexBulge.Add(i, 0);
								} else {
									numVertexBulge.Add(i, temp.GetBulge(i));
								}
							}
						}

						// The polyline gets only X and Y, so the feature line made from it lies at
						// zero elevation. For an open line with 3 vertices the bulges used are
						// those of segment 0, segment 1, then 0.
						Polyline tempPl = new Polyline();

						for(int i = 0; i < numVertex.Count; i++) {
							var vertexPoint3d = numVertex[i];
							if(fl.Closed || fl.StartPoint == fl.EndPoint) {
								if(i == numVertex.Count - 1) {
									tempPl.AddVertexAt(i, new Point2d(vertexPoint3d.X, vertexPoint3d.Y), numVertexBulge.Values.ElementAt(0), 0, 0);
									continue;
								}
							}
							if(i == numVertex.Count - 1) {
								tempPl.AddVertexAt(i, new Point2d(vertexPoint3d.X, vertexPoint3d.Y), 0, 0, 0);
							} else {
								tempPl.AddVertexAt(i, new Point2d(vertexPoint3d.X, vertexPoint3d.Y), numVertexBulge.Values.ElementAt(i), 0, 0);
							}
						}

						using(BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable) {
							using(BlockTableRecord msBTR = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord) {
								msBTR.AppendEntity(tempPl);
								tr.AddNewlyCreatedDBObject(tempPl, true);
								// The polyline goes into model space only so FeatureLine.Create
								// has an entity to build from; it is erased right after, and the
								// new feature line's id is kept for the touch tests and the final
								// cleanup.
								ObjectId tempFlId = FeatureLine.Create("", tempPl.ObjectId);
								tempFlIds.Add(tempFlId);
								tempPl.Erase();
							}
						}
					}
				}

				foreach(Handle selCleanH in gradingFamily.SelectedChildFeatureLines) {
					ObjectId selCleanFLId = db.GetObjectId(false, selCleanH, 0);

					using(Curve selCleanFLCrv = selCleanFLId.GetObject(OpenMode.ForWrite) as Curve) {
						double fuzzFactor = gradingFamily.GradeExistingSettings.IntersectionFuzzFactor;

						foreach(ObjectId tempId in tempFlIds) {
							using(FeatureLine fl = tempId.GetObject(OpenMode.ForWrite) as FeatureLine) {
								Point3d selCurveStart = Point3d.Origin;
								Point3d selCurveEnd = Point3d.Origin;

								try {
									// Child end points are projected to Z=0 to match the flat
									// copy. If the closest-point lookup throws, the break leaves
									// the parent loop, so this child is not tested against any
									// remaining parents and is not returned.
									selCurveStart = fl.GetClosestPointTo(new Point3d(selCleanFLCrv.StartPoint.X, selCleanFLCrv.StartPoint.Y, 0), false);
									selCurveEnd = fl.GetClosestPointTo(new Point3d(selCleanFLCrv.EndPoint.X, selCleanFLCrv.EndPoint.Y, 0), false);
								} catch { break; }

								Point2d selFLS = new Point2d(selCleanFLCrv.StartPoint.X, selCleanFLCrv.StartPoint.Y);
								Point2d selFLE = new Point2d(selCleanFLCrv.EndPoint.X, selCleanFLCrv.EndPoint.Y);
								Point2d int2DInStart = new Point2d(selCurveStart.X, selCurveStart.Y);
								Point2d int2DInEnd = new Point2d(selCurveEnd.X, selCurveEnd.Y);
								// Both distances are planar: a child starting at (10,0,5) whose
								// nearest parent point is (10,0.3,0) gives a start distance of
								// 0.3, which counts as touching when the fuzz factor is 0.5.
								double startDistance = int2DInStart.GetDistanceTo(selFLS);
								double endDistance = int2DInEnd.GetDistanceTo(selFLE);

								// Only the first parent, in ParentFeatureLines order, that an end
								// touches is judged; if its station check fails, the child is
								// dropped even if a later parent would pass.
								if(startDistance <= fuzzFactor || endDistance <= fuzzFactor) {

									// NOTE: if not using stationing, meeting criteria is enough and can return
									switch((int)gradingFamily.SelectedStationingOption) {
									case 0:
										results.Add(selCleanH);
										break;
									// The touching end's station, measured along the flat copy
									// from its start, must lie within MinRange to MaxRange
									// inclusive. When both ends touch, only the start end is
									// checked; e.g. a station of 42 passes for a range of 40 to
									// 50.
									default:
										double minRange = gradingFamily.MinRange;
										double maxRange = gradingFamily.MaxRange;

										if(startDistance <= fuzzFactor) {
											double vertexStation = fl.GetDistAtPoint(selCurveStart);

											if(vertexStation >= minRange && vertexStation <= maxRange) {
												results.Add(selCleanH);
											}
											break;
										}
										double vertexStation2 = fl.GetDistAtPoint(selCurveEnd);

										if(vertexStation2 >= minRange && vertexStation2 <= maxRange) {
											results.Add(selCleanH);
										}
										break;
									}

									// NOTE: a touching parent line was found, no need to keep searching
									break;
								}
							}
						}
					}
				}

				// The temporary feature lines are erased in reverse creation order after all
				// children are tested, so they do not stay in model space after a normal run.
				for(int i = tempFlIds.Count - 1; i >= 0; i--) {
					ObjectId flId = tempFlIds[i];

					using(FeatureLine fl = flId.GetObject(OpenMode.ForWrite) as FeatureLine) {
						fl.Erase();
					}
				}
			}

            return results;
        }

        /// <summary>
        /// Highlights the given objects, asks the user for a point with a localized prompt, then
        /// removes the highlight. Returns the picked point, or the origin when the prompt does not
        /// end with OK, so callers cannot tell a cancel from a pick at the origin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3d GetPointWithHighlightedObjects(ObservableCollection<Handle> handles) {
            Point3d pickedPoint = Point3d.Origin;

			using(Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
				Database db = Application.DocumentManager.MdiActiveDocument.Database;
				Editor AutoCADEditor = Application.DocumentManager.MdiActiveDocument.Editor;

				List<ObjectId> objs = new List<ObjectId>();

				foreach(var handle in handles) {
					ObjectId outputObjId = db.GetObjectId(false, handle, 0);
					objs.Add(outputObjId);
				}

				foreach(ObjectId objId in objs) {
					// Only objects that cast to the AEC entity type are highlighted; others are
					// skipped here, and the same filter applies when unhighlighting.
					using(var ent = tr.GetObject(objId, OpenMode.ForRead) as AecDb.Entity) {
						if(ent != null) {
							ent.Highlight();
						}
					}
				}

				PromptPointResult getPoint = AutoCADEditor.GetPoint(TELBEZO.Localization.Localize(1270));

				if(getPoint.Status == PromptStatus.OK) {
					pickedPoint = getPoint.Value;
				}

				foreach(ObjectId objId in objs) {
					using(var ent = tr.GetObject(objId, OpenMode.ForRead) as AecDb.Entity) {
						if(ent != null) {
							ent.Unhighlight();
						}
					}
				}
			}

            return pickedPoint;
        }

		/// <summary>
		/// Returns the given handles that belong to non-erased feature lines with non-zero 2D
		/// length, in input order; duplicates in the input are kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ObservableCollection<Handle> FilterValidFeatureLines(ObservableCollection<Handle> handles) {
			var results = new ObservableCollection<Handle>();


			using(Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
				Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;

				using(var bt = tr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable) {
					using(var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord) {

						// Only model-space feature lines are candidates, so handles of any other
						// object are never returned.
						var allIds = btr.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(FeatureLine)))).ToList();

						var allNonZeroLenLineHandles = new List<Handle>();
						foreach(var id in allIds) {
							using(var bObj = id.GetObject(OpenMode.ForRead) as FeatureLine) {
								if(bObj != null && bObj.Length2D != 0 && !bObj.IsErased) {
									allNonZeroLenLineHandles.Add(bObj.Handle);
								}
							}
						}

						foreach(var handle in handles) {
							// Each lookup scans the whole candidate list, so the cost grows with
							// the input count times the number of qualifying feature lines.
							if(allNonZeroLenLineHandles.Contains(handle)) {
								results.Add(handle);
							}
						}
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Runs both the feature-line and polyline tests: feature-line matches come first in input
		/// order, followed by polyline matches, so mixed input is regrouped by type rather than
		/// kept interleaved.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ObservableCollection<Handle> FilterValidFeatureLinesAndPolylines(ObservableCollection<Handle> handles) {
			var results = new ObservableCollection<Handle>();


			using(Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
				Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;

				using(var bt = tr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable) {
					using(var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord) {

						var allIds = btr.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(FeatureLine)))).ToList();

						var allNonZeroLenLineHandles = new List<Handle>();
						foreach(var id in allIds) {
							using(var bObj = id.GetObject(OpenMode.ForRead) as FeatureLine) {
								if(bObj != null && bObj.Length2D != 0 && !bObj.IsErased) {
									allNonZeroLenLineHandles.Add(bObj.Handle);
								}
							}
						}

						foreach(var handle in handles) {
							if(allNonZeroLenLineHandles.Contains(handle)) {
								results.Add(handle);
							}
						}

						// Lightweight polylines are found by the DXF class name LWPOLYLINE and
						// must have a non-zero Length to count.
						var allPlIds = btr.Cast<ObjectId>().Where(id => id.ObjectClass.DxfName == "LWPOLYLINE").ToList();

						var allNonZeroLenPlHandles = new List<Handle>();
						foreach(var id in allPlIds) {
							using(var bObj = id.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline) {
								if(bObj != null && bObj.Length != 0 && !bObj.IsErased) {
									allNonZeroLenPlHandles.Add(bObj.Handle);
								}
							}
						}

						foreach(var handle in handles) {
							if(allNonZeroLenPlHandles.Contains(handle)) {
								results.Add(handle);
							}
						}
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Applies only the polyline test: keeps input handles of non-erased, non-zero-length
		/// model-space lightweight polylines, in input order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ObservableCollection<Handle> FilterValidPolylines(ObservableCollection<Handle> handles) {
			var results = new ObservableCollection<Handle>();


			using(Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
				Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;

				using(var bt = tr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable) {
					using(var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord) {

						var allPlIds = btr.Cast<ObjectId>().Where(id => id.ObjectClass.DxfName == "LWPOLYLINE").ToList();

						var allNonZeroLenPlHandles = new List<Handle>();
						foreach(var id in allPlIds) {
							using(var bObj = id.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline) {
								if(bObj != null && bObj.Length != 0 && !bObj.IsErased) {
									allNonZeroLenPlHandles.Add(bObj.Handle);
								}
							}
						}

						foreach(var handle in handles) {
							if(allNonZeroLenPlHandles.Contains(handle)) {
								results.Add(handle);
							}
						}
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Builds one station object per parent feature line, pre-filled with a station at every
		/// whole interval along its 2D length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ObservableCollection<ParentLineStationObject> CreateParentLineStationObjects(GradingFamilyWrapper gradingFamily) {
			Database db = Application.DocumentManager.MdiActiveDocument.Database;

			string stationFormat = GetStationFormat();
			
			ObservableCollection<ParentLineStationObject> reslist = new ObservableCollection<ParentLineStationObject>();
			
			foreach(Handle parentH in gradingFamily.ParentFeatureLines) {
				try
				{
					ObjectId parentClosedObjId = db.GetObjectId(false, parentH, 0);

					using (var tempFl = parentClosedObjId.GetObject(OpenMode.ForRead) as FeatureLine)
					{
						// The station count is the number of whole intervals that fit; a zero
						// interval yields none. E.g. a length of 105 with interval 20 gives 5
						// stations: 20, 40, 60, 80, 100.
						double maxSta = gradingFamily.StationOptionSettings.Intervals == 0 ? 0 : Math.Floor(tempFl.Length2D / gradingFamily.StationOptionSettings.Intervals);
						double tempVal = gradingFamily.StationOptionSettings.Intervals;

						// The label joins the line's name, a localized separator and its style
						// name.
						string tempDisplay = tempFl.Name + TELBEZO.Localization.Localize(1298) + tempFl.StyleName;

						ParentLineStationObject tempObj = new ParentLineStationObject
						{
							DisplayName = tempDisplay,
							ParentLineHandle = parentH,
							ParentLineDisplayName = parentH.ToString() + parentClosedObjId.ToString(),
							StationFormat = stationFormat
						};

						for (int j = 0; j < maxSta; j++)
						{
							tempObj.StationValues.Add(tempVal);
							tempVal = tempVal + gradingFamily.StationOptionSettings.Intervals;
						}
						
						reslist.Add(tempObj);
					}
				}
				catch(Exception ex) {
					// An error on one parent is shown to the user and that parent is left out of
					// the result; the remaining parents are still processed.
					Common.ShowException(ex, TELBEZO.Localization.Localize(1308), null);
				}
			}
			
			return reslist;
		}

		/// <summary>
		/// Reopens each station object's parent line and keeps only stations strictly below its 2D
		/// length, in both station lists, sorted ascending. E.g. a length of 100 with values {100,
		/// 20, 60} becomes {20, 60}.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TrimStationValuesToParentLength(StationOptionSettingsWrapper settings) {
			Database db = Application.DocumentManager.MdiActiveDocument.Database;
			
			foreach(ParentLineStationObject tempObj in settings.ParentLineStationObjects) {
			
				try {
				
					ObjectId parentLineObjId = db.GetObjectId(false, tempObj.ParentLineHandle, 0);
					
					using(var pFl = parentLineObjId.GetObject(OpenMode.ForRead) as FeatureLine) {
						double pFlLength = pFl.Length2D;
						
						var ValList1 = new List<double>();
						foreach(var tempVal in tempObj.StationValues) {
							if(tempVal < pFlLength) {
								ValList1.Add(tempVal);
							}
						}
						
						var ValList2 = new List<double>();
						foreach(var tempVal in tempObj.CalculatedStationValues) {
							if(tempVal < pFlLength) {
								ValList2.Add(tempVal);
							}
						}
						
						ValList1.Sort();
						ValList2.Sort();
						
						// Both collections are replaced with new instances rather than edited in
						// place.
						tempObj.StationValues = new ObservableCollection<double>(ValList1);
						tempObj.CalculatedStationValues = new ObservableCollection<double>(ValList2);
					}
				}
				catch(Exception ex) {
					// If a parent cannot be read, the error is shown and that object's station
					// lists stay as they were.
					Common.ShowException(ex, TELBEZO.Localization.Localize(1356), null);
				}
			}
		}
    }
}
