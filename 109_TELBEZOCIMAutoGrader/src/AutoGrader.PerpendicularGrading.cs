/*
 * Grades the child feature lines of one grading family off its parent feature lines in the active
 * Civil 3D drawing, all inside one transaction, and can then rebuild a daylight surface from the
 * lines it touched. In GradeExisting mode it first turns the selected polylines, lines and arcs
 * into feature lines and builds flattened copies of each parent. It then pairs each child with its
 * nearest parent and writes elevation points onto the child, either by stepping along the child or
 * by cutting it with sections drawn perpendicular to the parent. In CrossSectionByStationRange
 * mode it instead builds new 3D feature lines perpendicular to each parent at listed stations.
 * Both modes gather points into parallelPoints to draw connecting lines afterward, and gather ids
 * into createdFeatureLines, which the surface step after Commit consumes; OSMODE is swapped for
 * the run and warning boxes wait until the drawing has been regenerated.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : Wpf.Shared.ProgressReporter
    {
        /// <summary>
        /// Runs one grading pass for selectedFamily against the active document and returns
        /// nothing; all effects go to the drawing and to selectedFamily itself, whose
        /// SelectedChildFeatureLines list is rewritten when lines are converted and whose
        /// HasBeenRun flag is set once a section line is built. Every handle stored in the family
        /// is resolved against the current database, so the family must belong to this drawing.
        /// surfaceManagementSettings is read only after the transaction commits, when at least one
        /// feature line was recorded and the family names a surface.
        /// </summary>
        public static void PerformGrading(GradingFamilyWrapper selectedFamily, SurfaceManagementSettingsWrapper surfaceManagementSettings)
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;
            // The Civil document is only handed on to CreateDaylightFeatureLine, which needs it to
            // apply line templates to each graded line.
            Autodesk.Civil.ApplicationServices.CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;

            //Did a surface based grading step fail
            bool nullSurface = false;

            //Has an arc ben selected
            bool graded3dArcs = false;

            // Holds the ids of every parent, child, section and parallel feature line that should
            // feed the daylight surface. Ids are added only while the family's SelectedSurface
            // differs from the default Handle. Some additions test Contains first and others do
            // not. The collection is read after Commit, once the transaction is closed.
            ObjectIdCollection createdFeatureLines = new ObjectIdCollection();

            // The current OSMODE value is kept so it can be put back once grading ends.
            object originalExtMode = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("OSMODE");
            // Object snap mode is switched to a fixed value before any geometry is created or
            // snapped inside the transaction; the saved value goes back only after the graphics
            // flush at the end.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", 16512);

            // One args instance is reused for every progress report in both grading modes, with
            // only the caption text and the percentage changing from call to call.
            ProgressEventArgs progressArgs = new ProgressEventArgs(true, false);
            // Every database change below, including conversions, temporary copies and erasures,
            // happens in this one transaction. If the method leaves the block without reaching
            // Commit, the transaction is disposed uncommitted and AutoCAD rolls back the work done
            // in it.
            using (Transaction mTrans = acDoc.TransactionManager.StartTransaction())
            {
                // The block table is only read, to look up model space.
                using (BlockTable acBlkTbl = acCurDb.BlockTableId.GetObject(OpenMode.ForRead) as BlockTable)
                {
                    // Model space is opened for write because the temporary polylines, 3D
                    // polylines and section lines are appended to it before being turned into
                    // feature lines.
                    using (BlockTableRecord acBlkTblRec = acBlkTbl[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // Reports 0 percent before any work starts, so a progress window shows up
                        // even when the selection turns out to be empty.
                        RaiseProgressEvent(progressArgs, "Auto-Grader", "Grading Features", 0);

                        //populate document feature lines collection
                        List<ObjectId> DocumentFeatureLines = acBlkTblRec.Cast<ObjectId>().Where(n => n.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(FeatureLine)))).ToList();


                        //2D Grading
                        if (selectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            // Makes the conversion prompt appear at most once, however many
                            // convertible objects the selection holds; the first OK answer covers
                            // all the rest.
                            bool convertLinesDone = false;
                            // The loop runs backward because the body removes the current handle
                            // and appends a new feature line handle to the same list. Removing at
                            // position i only shifts later entries, and new handles land at the
                            // end beyond i, so the entries still to be visited (indices below i)
                            // never move and the new feature lines are never converted a second
                            // time.
                            for (int i = selectedFamily.SelectedChildFeatureLines.Count - 1; i >= 0; i--)
                            {
                                Handle geometryHandle = selectedFamily.SelectedChildFeatureLines[i];
                                // Turns the stored handle into an ObjectId in this database
                                // without creating a new id if the handle is not found.
                                ObjectId geometryID = acCurDb.GetObjectId(false, geometryHandle, 0);
                                // Only polylines, lines and arcs are converted; handles that
                                // already name feature lines fall through untouched and stay in
                                // the child list as they are.
                                if (geometryID.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Polyline))) ||
                                    geometryID.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Line))) ||
                                    geometryID.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Arc))))
                                {
                                    if (!convertLinesDone)
                                    {
                                        // The message states that the conversion cannot be undone;
                                        // OK lets this and every later conversion in the loop go
                                        // ahead.
                                        if (MessageBox.Show("This procedure will convert the current line work selected for the " + selectedFamily.FamilyName + " Grading Family into FeatureLines.  You will not be able to undo this step." + Environment.NewLine + Environment.NewLine + "Continue?", "Convert Lines", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                                        {
                                            convertLinesDone = true;
                                        } else
                                        {
                                            // Cancelling ends the whole method right here. The
                                            // transaction is disposed without Commit, and none of
                                            // the later steps in the method run.
                                            return;
                                        }
                                    }
                                    // The handle leaves the child list before conversion, and the
                                    // feature line's handle is appended in its place. If the
                                    // object is skipped below, nothing is appended, so it drops
                                    // out of the family's child selection.
                                    selectedFamily.SelectedChildFeatureLines.Remove(geometryHandle);
                                    if (geometryID.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Polyline))))
                                    {
                                        using (Polyline geometryPolyline = geometryID.GetObject(OpenMode.ForWrite) as Polyline)
                                        {
                                            // The polyline's plane normal is read to find geometry
                                            // whose normal Z component is exactly -1; those
                                            // objects are not converted.
                                            Vector3d plineNormal = geometryPolyline.GetPlane().Normal;
                                            // An exact comparison: only a normal with Z equal to
                                            // -1 is caught, and any other value, even a near miss,
                                            // goes on to conversion.
                                            if (plineNormal.Z == -1)
                                            {
                                                // The flag only records that at least one object was
                                                // skipped; the single message box for it is shown
                                                // after the regeneration at the end of the method.
                                                if (!graded3dArcs)
                                                {
                                                    //Show the 3d Arcs message once
                                                    graded3dArcs = true;
                                                }
                                                // The skipped polyline is neither erased nor
                                                // re-added to the child list, so it stays in the
                                                // drawing but is no longer graded by this family.
                                                continue;
                                            }
                                            // Builds an unnamed feature line from the polyline's
                                            // geometry; the source polyline is still open for
                                            // write and is erased once the new handle has been
                                            // recorded.
                                            ObjectId newFeatureLineID = FeatureLine.Create("", geometryPolyline.ObjectId);
                                            using (FeatureLine geometryFeatureLine = newFeatureLineID.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                // The new handle replaces the removed one in the
                                                // child list, so later grading steps find the
                                                // feature line rather than the erased source object.
                                                selectedFamily.SelectedChildFeatureLines.Add(geometryFeatureLine.Handle);
                                                // The new id also joins the document-wide feature
                                                // line list that was built from model space before
                                                // the conversion.
                                                DocumentFeatureLines.Add(newFeatureLineID);
                                            }
                                            // The source polyline is erased only after its feature
                                            // line exists and has been registered, so the geometry
                                            // is never lost between the two steps.
                                            geometryPolyline.Erase();
                                        }
                                    }
                                    else if (geometryID.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Line))))
                                    {
                                        // Lines get no plane-normal test, since every line is
                                        // converted as long as the user accepted the prompt.
                                        using (Line geometryLine = geometryID.GetObject(OpenMode.ForWrite) as Line)
                                        {
                                            // Same conversion as for polylines: create the feature
                                            // line, record its handle and id, then erase the
                                            // source line.
                                            ObjectId newFeatureLineID = FeatureLine.Create("", geometryLine.ObjectId);
                                            using (FeatureLine geometryFeatureLine = newFeatureLineID.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                selectedFamily.SelectedChildFeatureLines.Add(geometryFeatureLine.Handle);
                                                DocumentFeatureLines.Add(newFeatureLineID);
                                            }
                                            geometryLine.Erase();
                                        }
                                    }
                                    else if (geometryID.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Arc))))
                                    {
                                        // Arcs get the same normal test as polylines; an arc whose
                                        // plane normal has Z of exactly -1 is skipped and sets the
                                        // deferred-warning flag.
                                        using (Arc geometryArc = geometryID.GetObject(OpenMode.ForWrite) as Arc)
                                        {
                                            Vector3d plineNormal = geometryArc.GetPlane().Normal;
                                            if (plineNormal.Z == -1)
                                            {
                                                if (!graded3dArcs)
                                                {
                                                    //Show the 3d Arcs message once
                                                    graded3dArcs = true;
                                                }
                                                continue;
                                            }
                                            // Converts the arc into a feature line in the same way
                                            // as the other two object types.
                                            ObjectId newFeatureLineID = FeatureLine.Create("", geometryArc.ObjectId);
                                            using (FeatureLine geometryFeatureLine = newFeatureLineID.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                selectedFamily.SelectedChildFeatureLines.Add(geometryFeatureLine.Handle);
                                                DocumentFeatureLines.Add(newFeatureLineID);
                                            }
                                            geometryArc.Erase();
                                        }
                                    }
                                }
                            }


                            //create feature lines for all lines to be graded.
                            Dictionary<ObjectId, Handle> newFeatures = new Dictionary<ObjectId, Handle>();
                            // Each parent feature line is copied into a flat feature line that
                            // keeps the parent's plan shape, including arc bulges, so that child
                            // endpoints can be matched against it in plan without the parent's
                            // elevations getting in the way.
                            foreach (Handle parentFeatureLine in selectedFamily.ParentFeatureLines)
                            {
                                ObjectId parentFeatureLineID = acCurDb.GetObjectId(false, parentFeatureLine, 0);
                                // The parent is opened for write even though this step only reads
                                // its PI points and bulges.
                                using (FeatureLine parentFeatureLineFL = parentFeatureLineID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    // Holds one bulge per PI vertex, keyed by vertex index and
                                    // added in index order, so that entry i describes the segment
                                    // that starts at vertex i.
                                    Dictionary<int, double> updatedBulgeList = new Dictionary<int, double>();
                                    // Only PI points are taken, so elevation points on the parent
                                    // do not become vertices of the copy.
                                    Point3dCollection points = parentFeatureLineFL.GetPoints(FeatureLinePointType.PIPoint);
                                    // Bulges are read from a clone of the parent; the clone is
                                    // disposed at the end of the block and is never added to the
                                    // database.
                                    using (FeatureLine clonedFeatureLine = parentFeatureLineFL.Clone() as FeatureLine)
                                    {
                                        for (int i = 0; i < points.Count; i++)
                                        {
                                            // A line counts as closed either when it is flagged
                                            // Closed or when its start and end points match
                                            // exactly, so a loop drawn back onto its own start
                                            // point gets the closed handling too.
                                            if (parentFeatureLineFL.Closed || parentFeatureLineFL.StartPoint == parentFeatureLineFL.EndPoint)
                                            {
                                                if (i == points.Count-1)
                                                {
                                                    // On a closed line the last PI takes the bulge of
                                                    // segment 0. Example: for 5 PI points on a closed
                                                    // parent, entry 4 gets the value from GetBulge(0).
                                                    updatedBulgeList.Add(i, clonedFeatureLine.GetBulge(0));
                                                    continue;
                                                }
                                            }
                                            if (i == points.Count - 1)
                                            {
                                                // On an open line the last vertex starts no segment,
                                                // so it gets a bulge of 0.
                                                updatedBulgeList.Add(i, 0.0);
                                                continue;
                                            } else
                                            {
                                                // Every vertex except the last takes the bulge of
                                                // the parent segment that begins at that vertex.
                                                updatedBulgeList.Add(i, clonedFeatureLine.GetBulge(i));
                                            }
                                            
                                        }
                                    }

                                    // The copy is a lightweight polyline built from X and Y only,
                                    // so it has no elevation variation; this is what makes the
                                    // later nearest-point tests purely horizontal.
                                    Polyline pl = new Polyline();

                                    for (int i = 0; i < points.Count; i++)
                                    {
                                        Point3d point = points[i];


                                        if (parentFeatureLineFL.Closed || parentFeatureLineFL.StartPoint == parentFeatureLineFL.EndPoint)
                                        {
                                            if (i == points.Count - 1)
                                            {
                                                // On a closed line the last vertex gets the first
                                                // stored bulge, which is the bulge of segment 0.
                                                pl.AddVertexAt(i, new Point2d(point.X, point.Y), updatedBulgeList.Values.ElementAt(0), 0, 0);
                                                continue;
                                            }
                                        }

                                        if (i == points.Count - 1)
                                        {
                                            // The last vertex of an open copy always gets a bulge
                                            // of 0, matching the stored list.
                                            pl.AddVertexAt(i, new Point2d(point.X, point.Y), 0, 0, 0);
                                        } else
                                        {
                                            // The bulge is read back by position, so it relies on
                                            // entry i having been added for vertex i in the loop
                                            // above.
                                            pl.AddVertexAt(i, new Point2d(point.X, point.Y), updatedBulgeList.Values.ElementAt(i), 0, 0);
                                        }

                                    }
                                    
                                    // The polyline must be in model space and registered with the
                                    // transaction before FeatureLine.Create can use its ObjectId.
                                    acBlkTblRec.AppendEntity(pl);
                                    mTrans.AddNewlyCreatedDBObject(pl, true);
                                    // Converts the flat polyline into an unnamed feature line;
                                    // this is the copy that the child matching below works
                                    // against.
                                    ObjectId newFeatureLineID = FeatureLine.Create("", pl.ObjectId);
                                    // Maps the copy's id to its parent's handle so that the
                                    // best-matching copy can be traced back to the real parent.
                                    // The copies are erased after grading, in the loop that walks
                                    // newFeatures backward.
                                    newFeatures.Add(newFeatureLineID, parentFeatureLine);
                                    //catchement for later, parent feature line handle
                                    pl.Erase();
                                }
                            }

                            //each child is checked against each parent for STA 
                            List<Handle> gradedParents = new List<Handle>();
                            // Collects the points for connecting lines, keyed as the grading child
                            // name, a dash, and the handle of the parent the points were graded
                            // from. Each list grows in the order the children are processed.
                            Dictionary<string, Point3dCollection> parallelPoints = new Dictionary<string, Point3dCollection>();

                            
                            // Each child is matched to one parent and graded in turn; children
                            // that match no parent are passed over without changes.
                            foreach (Handle childFeatureLine in selectedFamily.SelectedChildFeatureLines)
                            {
                                // The percentage comes from the child's position in the list.
                                // Example: the third of 4 children reports (3 * 100) / 4 = 75 in
                                // integer math. IndexOf returns the first match, so a repeated
                                // handle reports the earlier position.
                                RaiseProgressEvent(progressArgs, "Auto-Grader", "Grading Features", ((selectedFamily.SelectedChildFeatureLines.IndexOf(childFeatureLine) + 1) * 100) / selectedFamily.SelectedChildFeatureLines.Count);
                                ObjectId childFeatureLineID = acCurDb.GetObjectId(false, childFeatureLine, 0);
                                using (FeatureLine childFeatureLineFL = childFeatureLineID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    // Holds the index of the best parent within ParentFeatureLines
                                    // and stays -1 until some copy gives a strictly closer end.
                                    int i = -1;
                                    
                                    // Holds the end of the child that lies away from the best
                                    // parent; it is overwritten later once the real parent is
                                    // known.
                                    Point3d station = Point3d.Origin;
                                    Point3d parentLoc = Point3d.Origin;
                                    // The best horizontal gap found so far; starting at MaxValue
                                    // lets the first real candidate win.
                                    double lastPlace = double.MaxValue;
                                    // The Z of the real parent at the matched spot, which later
                                    // becomes the elevation of the child end nearest the parent.
                                    double elevation = 0;
                                    // Every flat copy is tested against both ends of the child,
                                    // and the copy whose nearer end gives the smallest gap wins.
                                    for (int j = 0; j < newFeatures.Count; j++)
                                    {
                                        
                                        ObjectId newFeatureLineUpdateID = newFeatures.Keys.ElementAt(j);
                                        using (FeatureLine newFeatureLineUpdateFL = newFeatureLineUpdateID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            //get station result
                                            
                                            Point3d snapStart = newFeatureLineUpdateFL.GetClosestPointTo(new Point3d(childFeatureLineFL.StartPoint.X, childFeatureLineFL.StartPoint.Y, 0), false);
                                            // Both child ends are dropped to Z 0 before snapping,
                                            // so the nearest point is found on the flat copy
                                            // without extending it.
                                            Point3d snapEnd = newFeatureLineUpdateFL.GetClosestPointTo(new Point3d(childFeatureLineFL.EndPoint.X, childFeatureLineFL.EndPoint.Y, 0), false);

                                            Point2d startPoint2D = new Point2d(childFeatureLineFL.StartPoint.X, childFeatureLineFL.StartPoint.Y);
                                            Point2d endPoint2D = new Point2d(childFeatureLineFL.EndPoint.X, childFeatureLineFL.EndPoint.Y);

                                            Point2d snapStart2D = new Point2d(snapStart.X, snapStart.Y);
                                            Point2d snapEnd2D = new Point2d(snapEnd.X, snapEnd.Y);

                                            // Both gaps are measured in 2D, so Z plays no part in
                                            // choosing the parent or the end.
                                            double start2DDist = snapStart2D.GetDistanceTo(startPoint2D);
                                            double end2DDist = snapEnd2D.GetDistanceTo(endPoint2D);

                                            // Only the nearer end is compared with the best so
                                            // far. When the start and end gaps are exactly equal,
                                            // neither branch runs and this copy cannot become the
                                            // match.
                                            if (start2DDist < end2DDist)
                                            {
                                                // Example: copy A gives gaps 2.0 at the start and
                                                // 15.0 at the end, so it is recorded with lastPlace
                                                // 2.0. Copy B then gives 8.0 and 1.5; its end is
                                                // nearer and 1.5 beats 2.0, so B replaces A.
                                                if(start2DDist < lastPlace)
                                                {
                                                    // When the start is nearer the parent, the station
                                                    // is set to the far end of the child.
                                                    station = childFeatureLineFL.EndPoint;
                                                    lastPlace = start2DDist;
                                                    Handle selectedHandle = newFeatures.Values.ElementAt(j);
                                                    // The parent's position is looked up by handle; with
                                                    // duplicate handles in the list, IndexOf returns the
                                                    // first one.
                                                    i = selectedFamily.ParentFeatureLines.IndexOf(selectedHandle);
                                                    //Elevation Work

                                                    ObjectId newFeatureLineElevationID = acCurDb.GetObjectId(false, selectedHandle, 0);
                                                    // The real 3D parent is opened so that its Z can be
                                                    // read at the spot where the child's start met the
                                                    // flat copy.
                                                    using (FeatureLine childFeatureEL = newFeatureLineElevationID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                    {
                                                        // The distance along the real parent is taken at the
                                                        // snapped point, and the point at that distance
                                                        // gives the parent's elevation there.
                                                        double elevatedDist = childFeatureEL.GetDistAtPoint(snapStart);
                                                        parentLoc = childFeatureEL.GetPointAtDist(elevatedDist);
                                                        elevation = parentLoc.Z;
                                                    }
                                                }
                                            } else if(end2DDist < start2DDist)
                                            {
                                                if(end2DDist < lastPlace)
                                                {
                                                    // Mirror of the start case: the end is nearer the
                                                    // parent, so the station becomes the child's start.
                                                    station = childFeatureLineFL.StartPoint;
                                                    lastPlace = end2DDist;
                                                    Handle selectedHandle = newFeatures.Values.ElementAt(j);
                                                    i = selectedFamily.ParentFeatureLines.IndexOf(selectedHandle);

                                                    //Elevation Work
                                                    ObjectId newFeatureLineElevationID = acCurDb.GetObjectId(false, selectedHandle, 0);
                                                    // Reads the real parent's Z at the spot where the
                                                    // child's end met the flat copy.
                                                    using (FeatureLine childFeatureEL = newFeatureLineElevationID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                    {
                                                        double elevatedDist = childFeatureEL.GetDistAtPoint(snapEnd);
                                                        parentLoc = childFeatureEL.GetPointAtDist(elevatedDist);
                                                        elevation = parentLoc.Z;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // A child with no winning copy, for example because the family
                                    // has no parents, is left without grading, daylight styling or
                                    // surface membership.
                                    if(i != -1)
                                    {
                                        // Resolves the matched parent's handle again and opens the
                                        // real parent line, not its flat copy.
                                        ObjectId closestGradingLineID = acCurDb.GetObjectId(false, selectedFamily.ParentFeatureLines[i], 0);
                                        using (FeatureLine closestGradingLine = closestGradingLineID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            
                                            // gradedParents makes sure CreateLineFromFeatureLine
                                            // runs only once for each parent, however many
                                            // children share it.
                                            if (!gradedParents.Contains(closestGradingLine.Handle))
                                            {
                                                bool drewLeft = true;
                                                // drewLeft is fixed at true for this mode and passed
                                                // through to CreateLineFromFeatureLine.
                                                CreateLineFromFeatureLine(mTrans, acDoc, acCurDb, selectedFamily, closestGradingLineID, drewLeft);
                                                gradedParents.Add(closestGradingLine.Handle);
                                            }
                                            
                                            
                                            // A default Handle means the family has no surface;
                                            // only with a surface are parents recorded for the
                                            // daylight step, and this one check keeps each parent
                                            // id to a single entry.
                                            if(selectedFamily.SelectedSurface != new Handle())
                                            {
                                                if(!createdFeatureLines.Contains(closestGradingLineID))
                                                {
                                                    createdFeatureLines.Add(closestGradingLineID);
                                                }
                                            }

                                            Point3d snapPoint = station;
                                            Vector3d xAxis = Vector3d.ZAxis;
                                            Vector3d vector = Vector3d.ZAxis;
                                            Vector3d tangent = Vector3d.ZAxis;
                                            bool isLocationLeft;
                                            // The parent is read as a plain Curve so that
                                            // nearest-point, distance and derivative calls can be
                                            // used to find which side of it the station lies on.
                                            using(Curve curveObject = acDoc.TransactionManager.GetObject(closestGradingLine.ObjectId, OpenMode.ForRead) as Curve)
                                            {
                                                Point3d snap = curveObject.GetClosestPointTo(snapPoint, false);
                                                // The tangent is taken slightly inside the curve
                                                // when the nearest point is an endpoint. Example:
                                                // for a snap at the start, the point 0.01 along the
                                                // curve is used.
                                                if(snap == curveObject.StartPoint)
                                                {
                                                    snap = curveObject.GetPointAtDist(0.01);
                                                } else if (snap == curveObject.EndPoint)
                                                {
                                                    // For a snap at the end, the point 0.01 short of the
                                                    // full length is used.
                                                    double curveDist = curveObject.GetDistAtPoint(snap);
                                                    snap = curveObject.GetPointAtDist(curveDist - 0.01);
                                                }
                                                // The vector runs from the parent out to the
                                                // station, so it points toward the child's side of
                                                // the parent.
                                                vector = snapPoint - snap;
                                                tangent = curveObject.GetFirstDerivative(snap);
                                            }

                                            // The Z axis crossed with the tangent turns the
                                            // tangent 90 degrees counter-clockwise in plan.
                                            // Example: a tangent of (1,0,0) gives (0,1,0).
                                            xAxis = xAxis.CrossProduct(tangent);
                                            // With a tangent of (1,0,0), a negative dot product
                                            // means the station lies on the (0,-1,0) side; that
                                            // case sets isLocationLeft. The flag is read only when
                                            // building perpendicular sections further down.
                                            if ( xAxis.DotProduct(vector) < 0)
                                            {
                                                isLocationLeft = true;
                                            }
                                            else
                                            {
                                                isLocationLeft = false;
                                            }

                                            // Takes the parent point nearest the child's start and
                                            // measures how far both child ends are from it.
                                            // Whichever end is nearer becomes the anchor the
                                            // grading starts from.
                                            Point3d grading2DPoint = closestGradingLine.GetClosestPointTo(childFeatureLineFL.StartPoint, false);
                                            double grading2DStartDist = grading2DPoint.DistanceTo(childFeatureLineFL.StartPoint);
                                            double grading2DEndDist = grading2DPoint.DistanceTo(childFeatureLineFL.EndPoint);
                                            // This start-versus-end comparison decides the walking
                                            // direction for everything that follows. Example: gaps
                                            // of 1.0 at the start and 12.0 at the end mean the
                                            // grading walks forward from the start, toward larger
                                            // distances along the child.
                                            if(grading2DStartDist < grading2DEndDist)
                                            {
                                                closestGradingLine.GetClosestPointTo(childFeatureLineFL.StartPoint, false);
                                                station = childFeatureLineFL.StartPoint;
                                               
                                                // The anchor end's vertex is found by exact position
                                                // among all the child's points and set to the parent
                                                // elevation found during matching.
                                                int pointInt = childFeatureLineFL.GetPoints(FeatureLinePointType.AllPoints).IndexOf(childFeatureLineFL.StartPoint);
                                                childFeatureLineFL.SetPointElevation(pointInt, elevation);
                                                // snapPoint becomes the anchor end; it is the first
                                                // point of the step-along walk and is kept out of
                                                // the fallback elevation edits later on.
                                                snapPoint = childFeatureLineFL.StartPoint;
                                            }else
                                            {
                                                closestGradingLine.GetClosestPointTo(childFeatureLineFL.EndPoint, false);
                                                station = childFeatureLineFL.EndPoint;
                                                int pointInt = childFeatureLineFL.GetPoints(FeatureLinePointType.AllPoints).IndexOf(childFeatureLineFL.EndPoint);
                                                childFeatureLineFL.SetPointElevation(pointInt, elevation);
                                                // Backward case: the child's end is the anchor, and
                                                // its vertex takes the parent elevation.
                                                snapPoint = childFeatureLineFL.EndPoint;
                                            }

                                            // HorizontalDistance measuring steps along the child
                                            // line itself; the other measure options cut the child
                                            // with sections perpendicular to the parent.
                                            if(selectedFamily.GradeExistingSettings.SelectedMeasureOption == MeasureOptionEnum.HorizontalDistance)
                                            {
                                                Point3d closestPointTo = snapPoint;
                                                // The station used for the range filter is the
                                                // distance along the parent at the anchor end.
                                                double dist = closestGradingLine.GetDistAtPoint(closestPointTo);
                                                // Example with MinRange 10 and MaxRange 50: anchors
                                                // at 5 or 60 are skipped. With the values reversed
                                                // (MinRange 50, MaxRange 10), only anchors strictly
                                                // between 10 and 50 are skipped.
                                                if (selectedFamily.SelectedStationingOption == Enums.StationingSelectionEnum.Range)
                                                {
                                                    if (selectedFamily.MinRange < selectedFamily.MaxRange)
                                                    {
                                                        if (dist < selectedFamily.MinRange || dist > selectedFamily.MaxRange)
                                                        {
                                                            // continue moves on to the next child. That child's
                                                            // parent has already been graded and recorded, but
                                                            // the child itself gets no elevation points and no
                                                            // daylight styling.
                                                            continue;
                                                        }
                                                    }
                                                    else if (dist < selectedFamily.MinRange && dist > selectedFamily.MaxRange)
                                                    {
                                                        continue;
                                                    }
                                                }

                                                // Existing elevation points are removed so that a
                                                // re-run does not stack new points on top of old
                                                // ones; any point that refuses deletion is left as
                                                // it is.
                                                foreach (Point3d p in childFeatureLineFL.GetPoints(FeatureLinePointType.ElevationPoint))
                                                {
                                                    try
                                                    {
                                                        childFeatureLineFL.DeleteElevationPoint(p);
                                                    } catch { }
                                                }

                                                // Holds one point per wrapper reached in order; each
                                                // point is the starting point for the next wrapper's
                                                // step.
                                                Point3dCollection workingPoints = new Point3dCollection();
                                                // Wrappers are applied in list order, and a break at
                                                // any step ends the whole chain for this child, so
                                                // the later wrappers add nothing.
                                                for (int a = 0; a < selectedFamily.ChildFeatureLines.Count; a++)
                                                {
                                                    ChildFeatureLineWrapper wrapperPoint = selectedFamily.ChildFeatureLines[a];
                                                    if (wrapperPoint.SelectedMethod == MethodSelectionEnum.HorizontalDistance)
                                                    {
                                                        // The current point's distance along the child is
                                                        // the base that the wrapper's Distance is added to
                                                        // or taken from.
                                                        double stationDist = childFeatureLineFL.GetDistAtPoint(closestPointTo);
                                                        double borderDist = -1;

                                                        // Forward when the start is the anchor, backward
                                                        // otherwise, matching the comparison made at the
                                                        // anchor.
                                                        if (grading2DStartDist < grading2DEndDist)
                                                        {
                                                            borderDist = stationDist + wrapperPoint.Distance;
                                                        }
                                                        else
                                                        {
                                                            borderDist = stationDist - wrapperPoint.Distance;
                                                        }
                                                        // Example: a child with Length2D 30, starting at 0
                                                        // and stepping 10, 10 and 15, reaches 10 and 20,
                                                        // then 35 is past 30, so the chain stops with two
                                                        // points.
                                                        if (borderDist > childFeatureLineFL.Length2D || borderDist < 0)
                                                        {
                                                            break;
                                                        }
                                                        // The helper works out the next point at borderDist
                                                        // along the child; the result becomes the start for
                                                        // the next wrapper.
                                                        Point3d borderPoint = ProcessHorizontalDistanceOption(mTrans, closestPointTo, childFeatureLineFL, wrapperPoint, borderDist);
                                                        closestPointTo = borderPoint;
                                                    }else if(wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                    {
                                                        // Same distance step as HorizontalDistance; only the
                                                        // helper that sets the point's elevation differs.
                                                        double stationDist = childFeatureLineFL.GetDistAtPoint(closestPointTo);
                                                        double borderDist = -1;

                                                        if (grading2DStartDist < grading2DEndDist)
                                                        {
                                                            borderDist = stationDist + wrapperPoint.Distance;
                                                        }
                                                        else
                                                        {
                                                            borderDist = stationDist - wrapperPoint.Distance;
                                                        }
                                                        if (borderDist > childFeatureLineFL.Length2D || borderDist < 0)
                                                        {
                                                            break;
                                                        }
                                                        // Relative-elevation variant: the helper gets the
                                                        // current point and the target distance along the
                                                        // child.
                                                        Point3d borderPoint = ProcessDistanceToRelativeElevationOption(mTrans, closestPointTo, childFeatureLineFL, wrapperPoint, borderDist);
                                                        closestPointTo = borderPoint;
                                                    } else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                    {
                                                        // Absolute-elevation variant of the same distance
                                                        // step along the child.
                                                        double stationDist = childFeatureLineFL.GetDistAtPoint(closestPointTo);
                                                        double borderDist = -1;

                                                        if (grading2DStartDist < grading2DEndDist)
                                                        {
                                                            borderDist = stationDist + wrapperPoint.Distance;
                                                        }
                                                        else
                                                        {
                                                            borderDist = stationDist - wrapperPoint.Distance;
                                                        }
                                                        if (borderDist > childFeatureLineFL.Length2D || borderDist < 0)
                                                        {
                                                            break;
                                                        }
                                                        Point3d borderPoint = ProcessDistanceToElevationOption(mTrans, closestPointTo, childFeatureLineFL, wrapperPoint, borderDist);
                                                        closestPointTo = borderPoint;
                                                    }
                                                    else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                    {
                                                        // SlopeToSurface has no fixed distance, so a heading
                                                        // is taken from a probe point 0.01 along the child
                                                        // in the walking direction.
                                                        double dist1 = childFeatureLineFL.GetDistAtPoint(closestPointTo);
                                                        Point3d point1 = Point3d.Origin;
                                                        if (grading2DStartDist < grading2DEndDist)
                                                        {
                                                            point1 = childFeatureLineFL.GetPointAtDist(dist1 + 0.01);
                                                        }
                                                        else
                                                        {
                                                            point1 = childFeatureLineFL.GetPointAtDist(dist1 - 0.01);
                                                        }
                                                        // The origin serves as the failure marker here: a
                                                        // probe point at the origin sets nullSurface and
                                                        // ends the chain.
                                                        if (point1 == Point3d.Origin)
                                                        {
                                                            nullSurface = true;
                                                            break;
                                                        }
                                                        // The heading is flattened to plan and normalised,
                                                        // so the helper gets a horizontal unit vector; xAxis
                                                        // is reused here only as scratch space.
                                                        Vector3d direction = closestPointTo.GetVectorTo(point1);
                                                        xAxis = new Vector3d(direction.X, direction.Y, 0);
                                                        direction = xAxis.GetNormal();
                                                        // The helper returns a nullable point, and the
                                                        // origin counts as "no surface hit" for it: the
                                                        // chain stops and the deferred warning is flagged.
                                                        Point3d? borderPoint = ProcessSlopeToSurfaceOption(mTrans, closestPointTo, childFeatureLineFL, wrapperPoint, direction);
                                                        if (borderPoint == Point3d.Origin)
                                                        {
                                                            nullSurface = true;
                                                            break;
                                                        }
                                                        closestPointTo = (Point3d)borderPoint;

                                                    }
                                                    else if(wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                    {
                                                        // Distance step to a surface; its bounds check is
                                                        // the same as for the fixed-distance methods.
                                                        double stationDist = childFeatureLineFL.GetDistAtPoint(closestPointTo);
                                                        double borderDist = -1;

                                                        if (grading2DStartDist < grading2DEndDist)
                                                        {
                                                            borderDist = stationDist + wrapperPoint.Distance;
                                                        }
                                                        else
                                                        {
                                                            borderDist = stationDist - wrapperPoint.Distance;
                                                        }
                                                        if (borderDist > childFeatureLineFL.Length2D || borderDist < 0)
                                                        {
                                                            break;
                                                        }
                                                        // The nullable result is compared with the origin to
                                                        // detect a miss; on a miss the flag is set and the
                                                        // chain ends.
                                                        Point3d? borderPoint = ProcessDistanceToSurfaceOption(mTrans, closestPointTo, childFeatureLineFL, wrapperPoint, borderDist);
                                                        if(borderPoint == Point3d.Origin)
                                                        {
                                                            nullSurface = true;
                                                            break;
                                                        }
                                                        closestPointTo = (Point3d)borderPoint;
                                                    } else if(wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                    {
                                                        double stationDist = childFeatureLineFL.GetDistAtPoint(closestPointTo);
                                                        // Elevation is used as a height difference and Slope
                                                        // as a percentage. Example: Elevation 2 and Slope 4
                                                        // give 2 / 0.04 = 50 along the child.
                                                        double rElevation = wrapperPoint.Elevation;
                                                        double slope = wrapperPoint.Slope / 100;
                                                        // The absolute value keeps the run positive for both
                                                        // cut and fill; a Slope of 0 with a non-zero
                                                        // Elevation gives infinity, which trips the length
                                                        // check and ends the chain.
                                                        double distX = Math.Abs(rElevation / slope);
                                                        double borderDist = -1;

                                                        if (grading2DStartDist < grading2DEndDist)
                                                        {
                                                            borderDist = stationDist + distX;
                                                        }
                                                        else
                                                        {
                                                            borderDist = stationDist - distX;
                                                        }
                                                        if (borderDist > childFeatureLineFL.Length2D || borderDist < 0)
                                                        {
                                                            break;
                                                        }
                                                        Point3d borderPoint = ProcessSlopeToRelativeElevationOption(mTrans, closestPointTo, childFeatureLineFL, wrapperPoint, borderDist);
                                                        closestPointTo = borderPoint;

                                                    } else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                    {

                                                        double stationDist = childFeatureLineFL.GetDistAtPoint(closestPointTo);
                                                        // Here the rise is measured from the current point
                                                        // to an absolute target. Example: current Z 105,
                                                        // target 100 and Slope 2 give 5 / 0.02 = 250.
                                                        double rElevation = closestPointTo.Z - wrapperPoint.Elevation;
                                                        double slope = wrapperPoint.Slope / 100;
                                                        double distX = Math.Abs(rElevation / slope);
                                                        double borderDist = -1;

                                                        if (grading2DStartDist < grading2DEndDist)
                                                        {
                                                            borderDist = stationDist + distX;
                                                        }
                                                        else
                                                        {
                                                            borderDist = stationDist - distX;
                                                        }
                                                        if (borderDist > childFeatureLineFL.Length2D || borderDist < 0)
                                                        {
                                                            break;
                                                        }
                                                        Point3d borderPoint = ProcessSlopeToElevationOption(mTrans, closestPointTo, childFeatureLineFL, wrapperPoint, borderDist);
                                                        closestPointTo = borderPoint;

                                                    } else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                                                    {
                                                        // SlopeToEnd runs to the far end of the child in the
                                                        // walking direction, whatever length remains.
                                                        Point3d borderPoint = Point3d.Origin;
                                                        double stationDist = childFeatureLineFL.GetDistAtPoint(closestPointTo);
                                                        double borderDist = -1;

                                                        if (grading2DStartDist < grading2DEndDist)
                                                        {
                                                            borderPoint = childFeatureLineFL.EndPoint;
                                                            // Forward, the run is the length left after the
                                                            // current point. Example: Length2D 40 and station 15
                                                            // give 25. Backward, the run is the station distance
                                                            // itself.
                                                            borderDist = childFeatureLineFL.Length2D - stationDist;
                                                        }
                                                        else
                                                        {
                                                            borderPoint = childFeatureLineFL.StartPoint;
                                                            borderDist = stationDist;
                                                        }
                                                        // Only a far endpoint lying exactly at the origin
                                                        // stops the chain here.
                                                        if (borderPoint == Point3d.Origin)
                                                        {
                                                            break;
                                                        }
                                                        
                                                        // The nullable result is cast straight to a point,
                                                        // with no origin test.
                                                        Point3d? borderPoint2 = ProcessSlopeToEndOption(mTrans, closestPointTo, childFeatureLineFL, wrapperPoint, borderPoint, borderDist);
                                                        closestPointTo = (Point3d)borderPoint2;
                                                    }else if(wrapperPoint.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                    {
                                                        // TerminateAtSurface targets the far end of the
                                                        // child as well, and the helper works out the result
                                                        // from that end.
                                                        Point3d borderPoint = Point3d.Origin;
                                                        if (grading2DStartDist < grading2DEndDist)
                                                        {
                                                            borderPoint = childFeatureLineFL.EndPoint;
                                                        }
                                                        else
                                                        {
                                                            borderPoint = childFeatureLineFL.StartPoint;
                                                        }
                                                        if (borderPoint == Point3d.Origin)
                                                        {
                                                            break;
                                                        }
                                                        Point3d? borderPoint2 = ProcessTerminateAtSurfaceOption(mTrans, childFeatureLineFL, wrapperPoint, borderPoint);
                                                        // An origin result counts as a surface miss:
                                                        // nullSurface is set and the chain ends.
                                                        if(borderPoint2 == Point3d.Origin)
                                                        {
                                                            nullSurface = true;
                                                            break;
                                                        }
                                                        closestPointTo = (Point3d)borderPoint2;
                                                    }
                                                    // The point is added after the branch for every
                                                    // wrapper that did not break; a method with no
                                                    // branch in this chain leaves closestPointTo
                                                    // unchanged, so the previous point is added once
                                                    // more.
                                                    workingPoints.Add(closestPointTo);
                                                    if (wrapperPoint.CreateParallelLine)
                                                    {
                                                        // The key joins the child name and the parent
                                                        // handle, so points from different children of the
                                                        // same parent line up into one connecting line for
                                                        // each wrapper name.
                                                        string parallelChildName = wrapperPoint.GradingChildName + "-" + closestGradingLine.Handle;
                                                        if (parallelPoints.ContainsKey(parallelChildName))
                                                        {
                                                            Point3dCollection tempPoints = new Point3dCollection();
                                                            // The stored collection is fetched, extended and
                                                            // stored back under the same key; the empty
                                                            // collection made just before is replaced by the one
                                                            // TryGetValue returns.
                                                            parallelPoints.TryGetValue(parallelChildName, out tempPoints);
                                                            tempPoints.Add(closestPointTo);
                                                            parallelPoints.Remove(parallelChildName);
                                                            parallelPoints.Add(parallelChildName, tempPoints);
                                                        }
                                                        else
                                                        {
                                                            Point3dCollection tempPoints = new Point3dCollection();
                                                            tempPoints.Add(closestPointTo);
                                                            parallelPoints.Add(parallelChildName, tempPoints);
                                                        }
                                                    }

                                                }

                                                // Lists the points whose elevation had to be set on
                                                // an existing vertex instead of being inserted; the
                                                // PI smoothing below treats them as fixed and also
                                                // uses them as interpolation ends.
                                                List<Point3d> pointsToConnectAfterwards = new List<Point3d>();
                                                foreach (Point3d point3d in workingPoints)
                                                {
                                                    try
                                                    {
                                                        // Each worked point is tried as a new elevation
                                                        // point on the child.
                                                        childFeatureLineFL.InsertElevationPoint(point3d);
                                                    }
                                                    catch
                                                    {
                                                        // When the insert throws, any point other than the
                                                        // anchor has its elevation moved onto the vertex
                                                        // found at the same distance along the child. The
                                                        // anchor itself was already set from the parent.
                                                        if(point3d != snapPoint)
                                                        {
                                                            double pointDist = childFeatureLineFL.GetDistAtPoint(point3d);
                                                            Point3d assignPoint = childFeatureLineFL.GetPointAtDist(pointDist);
                                                            // The vertex is found by exact position among all
                                                            // points; the elevation is then set by that index.
                                                            int pInt = childFeatureLineFL.GetPoints(FeatureLinePointType.AllPoints).IndexOf(assignPoint);
                                                            childFeatureLineFL.SetPointElevation(pInt, point3d.Z);
                                                            pointsToConnectAfterwards.Add(point3d);
                                                        }
                                                        
                                                    }
                                                }
                                                // Optional smoothing: interior PI points get
                                                // elevations interpolated between neighbouring
                                                // points, so they follow the grade instead of
                                                // keeping their old Z.
                                                if (selectedFamily.GradeExistingSettings.EditPIPoints)
                                                {
                                                    Point3dCollection pointsOnCurve = childFeatureLineFL.GetPoints(FeatureLinePointType.AllPoints);
                                                    Point3dCollection pisOnCurve = childFeatureLineFL.GetPoints(FeatureLinePointType.PIPoint);
                                                    Point3dCollection pointsOnLine = childFeatureLineFL.GetPoints(FeatureLinePointType.ElevationPoint);
                                                    // The first and last PI points are never changed;
                                                    // with fewer than three PI points the loop body
                                                    // never runs.
                                                    for (int a = 1; a < pisOnCurve.Count - 1; a++)
                                                    {
                                                        Point3d piPoint = pisOnCurve[a];
                                                        // PI points whose elevation was set in the fallback
                                                        // above keep that value.
                                                        if (!pointsToConnectAfterwards.Contains(piPoint))
                                                        {
                                                            int pIntTest = pointsOnCurve.IndexOf(piPoint);
                                                            Point3d otherPoint1 = Point3d.Origin;
                                                            Point3d otherPoint2 = Point3d.Origin;
                                                            double elevationPoint1;
                                                            double elevationPoint2 = 0;
                                                            double slopeTest;
                                                            Point3d newPoint;
                                                            double testDist;
                                                            Point3d testPoint;
                                                            int otherIndex;
                                                            // The PI at index 1 uses vertex 0 as its lower
                                                            // neighbour and looks for the upper one from index 2
                                                            // on. If no later point matches, otherPoint2 stays
                                                            // at the origin and its Z of 0 is used.
                                                            if (pIntTest == 1)
                                                            {
                                                                otherPoint1 = pointsOnCurve[0];
                                                                for(int b = 2; b < pointsOnCurve.Count; b++)
                                                                {
                                                                    Point3d testPoint1 = pointsOnCurve[b];
                                                                    if(pointsOnLine.Contains(testPoint1) || pointsToConnectAfterwards.Contains(testPoint1))
                                                                    {
                                                                        otherPoint2 = testPoint1;
                                                                        break;
                                                                    }
                                                                }
                                                            } else
                                                            {
                                                                // For other positions the lower neighbour is the
                                                                // point just before the PI, and the scan stops at
                                                                // the first elevation point or fallback point, or
                                                                // else at the last point on the line.
                                                                otherPoint1 = pointsOnCurve[pIntTest - 1];
                                                                for (int b = pIntTest + 1; b < pointsOnCurve.Count; b++)
                                                                {
                                                                    Point3d testPoint1 = pointsOnCurve[b];
                                                                    if (pointsOnLine.Contains(testPoint1) || pointsToConnectAfterwards.Contains(testPoint1) || b == pointsOnCurve.Count - 1)
                                                                    {
                                                                        otherPoint2 = testPoint1;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            elevationPoint1 = otherPoint1.Z;
                                                            // slopeTest first holds the rise between the two
                                                            // neighbours; when that rise is 0, elevationPoint2
                                                            // simply keeps the lower neighbour's Z.
                                                            slopeTest = otherPoint2.Z - elevationPoint1;
                                                            elevationPoint2 = elevationPoint1 - slopeTest;
                                                            
                                                            if(slopeTest != 0)
                                                            {
                                                                // Linear interpolation along the child. Example: Z
                                                                // 100 at distance 10 and Z 104 at distance 30 give 4
                                                                // / 20 = 0.2, so a PI at distance 15 gets 100 + 5 *
                                                                // 0.2 = 101.
                                                                double testPointDist = childFeatureLineFL.GetDistAtPoint(piPoint);
                                                                double otherPointDist = childFeatureLineFL.GetDistAtPoint(otherPoint1);
                                                                double otherPointDist2 = childFeatureLineFL.GetDistAtPoint(otherPoint2) - otherPointDist;
                                                                double slope2 = slopeTest / otherPointDist2;

                                                                double testPointDist1 = testPointDist - otherPointDist;
                                                                elevationPoint2 = elevationPoint1 + (testPointDist1 * slope2);
                                                            }

                                                            newPoint = new Point3d(piPoint.X, piPoint.Y, elevationPoint2);
                                                            testDist = childFeatureLineFL.GetDistAtPoint(piPoint);
                                                            // The PI's vertex is found by going from its
                                                            // distance back to a point and matching that point
                                                            // exactly against all points, and the interpolated Z
                                                            // is written there.
                                                            testPoint = childFeatureLineFL.GetPointAtDist(testDist);
                                                            otherIndex = childFeatureLineFL.GetPoints(FeatureLinePointType.AllPoints).IndexOf(testPoint);
                                                            childFeatureLineFL.SetPointElevation(otherIndex, newPoint.Z);
                                                        }
                                                    }
                                                    
                                                }
                                                
                                            }
                                            else
                                            {
                                                // Section mode anchors on the parent point nearest
                                                // the station, which by now is the child's anchor
                                                // end.
                                                Point3d placePoint = closestGradingLine.GetClosestPointTo(station, false);
                                                // Only the end of the parent is pulled back by 0.01
                                                // so a tangent can be taken; a station at the
                                                // parent's start uses the start point as it is.
                                                if (placePoint == closestGradingLine.EndPoint)
                                                {
                                                    placePoint = closestGradingLine.GetPointAtDist(closestGradingLine.Length2D - 0.01);
                                                }
                                                // The tangent crossed with Z turns it 90 degrees
                                                // clockwise in plan. Example: a tangent of (1,0,0)
                                                // gives (0,-1,0), which is the side where
                                                // isLocationLeft is true.
                                                Vector3d direction = closestGradingLine.GetFirstDerivative(placePoint);
                                                direction = direction.GetNormal() * 1;
                                                direction = direction.CrossProduct(Vector3d.ZAxis);
                                                // When the station is on the other side, the
                                                // direction is turned half a circle, so the section
                                                // always heads from the parent toward the child.
                                                if (!isLocationLeft)
                                                {
                                                    direction = direction.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                                }
                                                Point3d borderPoint = placePoint;
                                                // The range test uses the distance along the parent
                                                // at the section anchor and follows the same rules
                                                // as in the horizontal-distance branch.
                                                double dist = closestGradingLine.GetDistAtPoint(borderPoint);
                                                if (selectedFamily.SelectedStationingOption == Enums.StationingSelectionEnum.Range)
                                                {
                                                    if (selectedFamily.MinRange < selectedFamily.MaxRange)
                                                    {
                                                        if (dist < selectedFamily.MinRange || dist > selectedFamily.MaxRange)
                                                        {
                                                            // A child outside the station range is skipped
                                                            // before its elevation points are cleared, so it
                                                            // keeps its earlier grading.
                                                            continue;
                                                        }
                                                    }
                                                    else if (dist < selectedFamily.MinRange && dist > selectedFamily.MaxRange)
                                                    {
                                                        continue;
                                                    }
                                                }

                                                // Old elevation points are cleared only once the
                                                // child has passed the range test.
                                                foreach (Point3d p in childFeatureLineFL.GetPoints(FeatureLinePointType.ElevationPoint))
                                                {
                                                    try
                                                    {
                                                        childFeatureLineFL.DeleteElevationPoint(p);
                                                    } catch { }
                                                }

                                                Point3dCollection workingPoints = new Point3dCollection();
                                                // Each wrapper steps out from the parent along the
                                                // fixed perpendicular direction, not along the
                                                // child, using the helper overloads that take a
                                                // direction.
                                                for (int a = 0; a < selectedFamily.ChildFeatureLines.Count; a++)
                                                {
                                                    ChildFeatureLineWrapper wrapperPoint = selectedFamily.ChildFeatureLines[a];
                                                    if (wrapperPoint.SelectedMethod == MethodSelectionEnum.HorizontalDistance)
                                                    {
                                                        Point3d singleBorder = ProcessHorizontalDistanceOption(mTrans, borderPoint, direction, wrapperPoint);
                                                        workingPoints.Add(singleBorder);
                                                        borderPoint = singleBorder;
                                                    }
                                                    else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                    {
                                                        Point3d singleBorder = ProcessDistanceToRelativeElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                        workingPoints.Add(singleBorder);
                                                        borderPoint = singleBorder;
                                                    }
                                                    else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                    {
                                                        Point3d singleBorder = ProcessDistanceToElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                        workingPoints.Add(singleBorder);
                                                        borderPoint = singleBorder;
                                                    }
                                                    else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                    {
                                                        Point3d singleBorder = ProcessSlopeToSurfaceOption(mTrans, borderPoint, direction, wrapperPoint);
                                                        // An origin result means the surface was not hit:
                                                        // the flag is set and the section stops growing.
                                                        if (singleBorder == Point3d.Origin)
                                                        {
                                                            nullSurface = true;
                                                            break;
                                                        }
                                                        workingPoints.Add(singleBorder);
                                                        borderPoint = singleBorder;
                                                    }
                                                    else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                    {
                                                        Point3d singleBorder = ProcessDistanceToSurfaceOption(mTrans, borderPoint, direction, wrapperPoint);
                                                        if (singleBorder == Point3d.Origin)
                                                        {
                                                            nullSurface = true;
                                                            break;
                                                        }
                                                        workingPoints.Add(singleBorder);
                                                        borderPoint = singleBorder;
                                                    }
                                                    else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                    {
                                                        Point3d singleBorder = ProcessSlopeToRelativeElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                        workingPoints.Add(singleBorder);
                                                        borderPoint = singleBorder;
                                                    }
                                                    else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                    {
                                                        Point3d singleBorder = ProcessSlopeToElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                        workingPoints.Add(singleBorder);
                                                        borderPoint = singleBorder;
                                                    }
                                                    else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                    {
                                                        // TerminateAtSurface in a section takes only the
                                                        // current point and the direction; its elevation is
                                                        // replaced later with the surface value at the
                                                        // child's far end.
                                                        Point3d singleBorder = ProcessTerminateAtSurfaceOption(mTrans, borderPoint, direction);
                                                        workingPoints.Add(singleBorder);
                                                        borderPoint = singleBorder;
                                                    }
                                                }

                                                // No points at all means no section can be drawn, so
                                                // the child is left without new elevation points or
                                                // daylight styling.
                                                if (workingPoints.Count == 0)
                                                {
                                                    continue;
                                                }
                                                // Adds an end cap one unit further along the
                                                // direction, so the section line runs past its last
                                                // graded point; the cap marks the end of the section
                                                // and is never graded itself.
                                                Point3d endCapPoint = workingPoints[workingPoints.Count - 1].Add(direction.GetNormal());
                                                workingPoints.Add(endCapPoint);

                                                // The 3D polyline exists only so that
                                                // FeatureLine.Create can make the section feature
                                                // line; it is erased right after.
                                                Polyline3d sectionLine = new Polyline3d(Poly3dType.SimplePoly, workingPoints, false);
                                                acBlkTblRec.AppendEntity(sectionLine);
                                                mTrans.AddNewlyCreatedDBObject(sectionLine, true);
                                                ObjectId sectionLineID = FeatureLine.Create("", sectionLine.ObjectId);
                                                sectionLine.Erase();

                                                Point3dCollection projectedPoints = new Point3dCollection();
                                                // Each section point is turned into a vertical
                                                // cutting plane across the section, and the points
                                                // where the child passes through that plane become
                                                // its grade points.
                                                using (FeatureLine sectionFeatureLine = sectionLineID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                {
                                                    foreach (Point3d sectionPoint in workingPoints)
                                                    {
                                                        // The end cap is recognised by exact equality with
                                                        // the last point, and the loop stops there.
                                                        if (sectionPoint == workingPoints[workingPoints.Count - 1])
                                                        {
                                                            break;
                                                        }
                                                        // The point's position in workingPoints is taken as
                                                        // the wrapper index, which holds while every earlier
                                                        // wrapper added exactly one point and no two points
                                                        // are identical.
                                                        int pointIndex = workingPoints.IndexOf(sectionPoint);
                                                        ChildFeatureLineWrapper wrapperPoint = selectedFamily.ChildFeatureLines[pointIndex];
                                                        // GetPerpendicularPoint is asked for the Right side
                                                        // of the section at this point; only the direction
                                                        // from the section point to the result is used.
                                                        Point3d sidePoint = GetPerpendicularPoint(sectionFeatureLine, Enums.ChildSideSelectionEnum.Right, sectionPoint);
                                                        Vector3d sideVector = sectionPoint.GetVectorTo(sidePoint);
                                                        // The far point lies 20 units beyond the side point,
                                                        // and the upper point sits 1 unit above the far
                                                        // point, so the three points define a vertical plane
                                                        // that crosses the section sideways.
                                                        Point3d farPoint = sidePoint.Add(sideVector.GetNormal() * 20);
                                                        Point3d upperPoint = new Point3d(farPoint.X, farPoint.Y, farPoint.Z + 1);
                                                        Plane cutPlane = new Plane(sectionPoint, farPoint, upperPoint);
                                                        Point3dCollection intersections = new Point3dCollection();
                                                        Curve baseCurve = childFeatureLineFL.BaseCurve;
                                                        // The child's base curve is projected onto the
                                                        // cutting plane along the plane's normal; a null
                                                        // result skips the intersection test for this point.
                                                        Curve3d projectedCurve = baseCurve.GetGeCurve().GetProjectedEntity(cutPlane, cutPlane.Normal) as Curve3d;
                                                        if (projectedCurve != null)
                                                        {
                                                            try
                                                            {
                                                                using (Curve projectedEntity = Curve.CreateFromGeCurve(projectedCurve))
                                                                {
                                                                    // Intersecting the child with its own projection
                                                                    // gives the points where the child lies in the
                                                                    // cutting plane; any failure simply leaves the list
                                                                    // empty.
                                                                    baseCurve.IntersectWith(projectedEntity, Intersect.OnBothOperands, intersections, IntPtr.Zero, IntPtr.Zero);
                                                                }
                                                            }
                                                            catch { }
                                                        }

                                                        // A point is graded when the child crosses the
                                                        // plane, or in every case for TerminateAtSurface,
                                                        // which does not need a crossing.
                                                        if (intersections.Count > 0 || wrapperPoint.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                        {
                                                            Point3d gradePoint = Point3d.Origin;
                                                            if (wrapperPoint.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                            {
                                                                Point3d endPoint = Point3d.Origin;
                                                                // The far end in the walking direction is used, the
                                                                // same end the step-along mode uses for this method.
                                                                if (grading2DStartDist < grading2DEndDist)
                                                                {
                                                                    endPoint = childFeatureLineFL.EndPoint;
                                                                }
                                                                else
                                                                {
                                                                    endPoint = childFeatureLineFL.StartPoint;
                                                                }
                                                                ObjectId surfaceID = acCurDb.GetObjectId(false, wrapperPoint.SelectedSurface, 0);
                                                                using (TinSurface surface = surfaceID.GetObject(OpenMode.ForWrite) as TinSurface)
                                                                {
                                                                    // The Z comes from the wrapper's own TIN surface at
                                                                    // the end point's XY.
                                                                    double surfaceElevation = surface.FindElevationAtXY(endPoint.X, endPoint.Y);
                                                                    gradePoint = new Point3d(endPoint.X, endPoint.Y, surfaceElevation);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                Point3d intersection = intersections[0];
                                                                // Surface methods take the first crossing's XY with
                                                                // the surface Z there; the other methods keep the
                                                                // section point's Z at that XY.
                                                                if (wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToSurface || wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                                {
                                                                    ObjectId surfaceID = acCurDb.GetObjectId(false, wrapperPoint.SelectedSurface, 0);
                                                                    using (TinSurface surface = surfaceID.GetObject(OpenMode.ForWrite) as TinSurface)
                                                                    {
                                                                        double surfaceElevation = surface.FindElevationAtXY(intersection.X, intersection.Y);
                                                                        gradePoint = new Point3d(intersection.X, intersection.Y, surfaceElevation);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    gradePoint = new Point3d(intersection.X, intersection.Y, sectionPoint.Z);
                                                                }
                                                            }

                                                            // A grade point at the origin is treated as empty
                                                            // and is neither stored nor added to a connecting
                                                            // line.
                                                            if (gradePoint != Point3d.Origin)
                                                            {
                                                                projectedPoints.Add(gradePoint);
                                                            }
                                                            if (wrapperPoint.CreateParallelLine && gradePoint != Point3d.Origin)
                                                            {
                                                                // Same key scheme as in the step-along mode, so both
                                                                // modes add to the same per-parent connecting lines.
                                                                string parallelChildName = wrapperPoint.GradingChildName + "-" + closestGradingLine.Handle;
                                                                if (parallelPoints.ContainsKey(parallelChildName))
                                                                {
                                                                    Point3dCollection tempPoints = new Point3dCollection();
                                                                    parallelPoints.TryGetValue(parallelChildName, out tempPoints);
                                                                    tempPoints.Add(gradePoint);
                                                                    parallelPoints.Remove(parallelChildName);
                                                                    parallelPoints.Add(parallelChildName, tempPoints);
                                                                }
                                                                else
                                                                {
                                                                    Point3dCollection tempPoints = new Point3dCollection();
                                                                    tempPoints.Add(gradePoint);
                                                                    parallelPoints.Add(parallelChildName, tempPoints);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // The section feature line only served as a
                                                    // reference for building the planes and is erased
                                                    // once all points are projected.
                                                    sectionFeatureLine.Erase();
                                                }

                                                // Projected points are inserted as elevation points;
                                                // on failure, any point other than the station is
                                                // moved onto the vertex at the same distance and
                                                // kept for the smoothing step.
                                                List<Point3d> pointsToConnectAfterwards = new List<Point3d>();
                                                foreach (Point3d point3d in projectedPoints)
                                                {
                                                    try
                                                    {
                                                        childFeatureLineFL.InsertElevationPoint(point3d);
                                                    }
                                                    catch
                                                    {
                                                        if (point3d != station)
                                                        {
                                                            double pointDist = childFeatureLineFL.GetDistAtPoint(point3d);
                                                            Point3d assignPoint = childFeatureLineFL.GetPointAtDist(pointDist);
                                                            int pInt = childFeatureLineFL.GetPoints(FeatureLinePointType.AllPoints).IndexOf(assignPoint);
                                                            childFeatureLineFL.SetPointElevation(pInt, point3d.Z);
                                                            pointsToConnectAfterwards.Add(point3d);
                                                        }
                                                    }
                                                }
                                                // Same PI smoothing as in the step-along mode, run
                                                // on the elevations just projected.
                                                if (selectedFamily.GradeExistingSettings.EditPIPoints)
                                                {
                                                    Point3dCollection pointsOnCurve = childFeatureLineFL.GetPoints(FeatureLinePointType.AllPoints);
                                                    Point3dCollection pisOnCurve = childFeatureLineFL.GetPoints(FeatureLinePointType.PIPoint);
                                                    Point3dCollection pointsOnLine = childFeatureLineFL.GetPoints(FeatureLinePointType.ElevationPoint);
                                                    for (int a = 1; a < pisOnCurve.Count - 1; a++)
                                                    {
                                                        Point3d piPoint = pisOnCurve[a];
                                                        if (!pointsToConnectAfterwards.Contains(piPoint))
                                                        {
                                                            int pIntTest = pointsOnCurve.IndexOf(piPoint);
                                                            Point3d otherPoint1 = Point3d.Origin;
                                                            Point3d otherPoint2 = Point3d.Origin;
                                                            double elevationPoint1;
                                                            double elevationPoint2 = 0;
                                                            double slopeTest;
                                                            Point3d newPoint;
                                                            double testDist;
                                                            Point3d testPoint;
                                                            int otherIndex;
                                                            if (pIntTest == 1)
                                                            {
                                                                otherPoint1 = pointsOnCurve[0];
                                                                for (int b = 2; b < pointsOnCurve.Count; b++)
                                                                {
                                                                    Point3d testPoint1 = pointsOnCurve[b];
                                                                    if (pointsOnLine.Contains(testPoint1) || pointsToConnectAfterwards.Contains(testPoint1))
                                                                    {
                                                                        otherPoint2 = testPoint1;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                otherPoint1 = pointsOnCurve[pIntTest - 1];
                                                                for (int b = pIntTest + 1; b < pointsOnCurve.Count; b++)
                                                                {
                                                                    Point3d testPoint1 = pointsOnCurve[b];
                                                                    if (pointsOnLine.Contains(testPoint1) || pointsToConnectAfterwards.Contains(testPoint1) || b == pointsOnCurve.Count - 1)
                                                                    {
                                                                        otherPoint2 = testPoint1;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            elevationPoint1 = otherPoint1.Z;
                                                            slopeTest = otherPoint2.Z - elevationPoint1;
                                                            elevationPoint2 = elevationPoint1 - slopeTest;

                                                            if (slopeTest != 0)
                                                            {
                                                                double testPointDist = childFeatureLineFL.GetDistAtPoint(piPoint);
                                                                double otherPointDist = childFeatureLineFL.GetDistAtPoint(otherPoint1);
                                                                double otherPointDist2 = childFeatureLineFL.GetDistAtPoint(otherPoint2) - otherPointDist;
                                                                double slope2 = slopeTest / otherPointDist2;

                                                                double testPointDist1 = testPointDist - otherPointDist;
                                                                elevationPoint2 = elevationPoint1 + (testPointDist1 * slope2);
                                                            }

                                                            newPoint = new Point3d(piPoint.X, piPoint.Y, elevationPoint2);
                                                            testDist = childFeatureLineFL.GetDistAtPoint(piPoint);
                                                            testPoint = childFeatureLineFL.GetPointAtDist(testDist);
                                                            otherIndex = childFeatureLineFL.GetPoints(FeatureLinePointType.AllPoints).IndexOf(testPoint);
                                                            childFeatureLineFL.SetPointElevation(otherIndex, newPoint.Z);
                                                        }
                                                    }
                                                }
                                            }
                                            // The family's default child template is applied to
                                            // the child; the three empty ObjectIds are passed as
                                            // they are.
                                            CreateDaylightFeatureLine(civilDoc, selectedFamily.DefaultChildLineTemplate, childFeatureLineFL, new ObjectId(), new ObjectId(), new ObjectId());
                                            // Children are added with no duplicate check, so a
                                            // child that appears twice in the list is recorded
                                            // twice.
                                            if(selectedFamily.SelectedSurface != new Handle())
                                            {
                                                createdFeatureLines.Add(childFeatureLineID);
                                            }
                                        }

                                    }
                                    

                                }
                            }

                            // Each key becomes one connecting feature line across all the children
                            // graded off one parent.
                            for (int i = 0; i < parallelPoints.Count; i++)
                            {
                                //point data example child name - feature line handle
                                //10-10050-1151

                                string pointName = parallelPoints.Keys.ElementAt(i);
                                // The parent handle is the text after the last dash, read as
                                // hexadecimal. Example: a key ending in "-1F3" gives handle 499;
                                // dashes inside the child name are kept because only the last one
                                // splits the key.
                                int indexPlus = pointName.LastIndexOf("-");
                                Int64 handle = Convert.ToInt64(pointName.Substring(indexPlus+ 1), 16);
                                Handle parentHandle = new Handle(handle);
                                Point3dCollection pointData = parallelPoints.Values.ElementAt(i);
                                
                                // A single point cannot make a line, so keys holding one point are
                                // skipped.
                                if(pointData.Count > 1)
                                {

                                    // The temporary 3D polyline is registered, turned into a
                                    // feature line and erased, the same pattern used for the
                                    // section lines.
                                    Polyline3d parallel3d = new Polyline3d(Poly3dType.SimplePoly, pointData, false);
                                    acBlkTblRec.AppendEntity(parallel3d);
                                    mTrans.AddNewlyCreatedDBObject(parallel3d, true);
                                    ObjectId parallelLineID = FeatureLine.Create("", parallel3d.ObjectId);
                                    parallel3d.Erase();
                                    DocumentFeatureLines.Add(parallelLineID);

                                    using (FeatureLine parallelLine = parallelLineID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                    {
                                        bool drewLeft = true;
                                        // The new line is registered with the family and its
                                        // parent, with drewLeft fixed at true in this mode.
                                        CollectionVisibilityExclusion(selectedFamily.FamilyGuid, parallelLine.Handle, parentHandle, drewLeft);

                                        string lineName = parallelPoints.Keys.ElementAt(i);
                                        int length = lineName.LastIndexOf('-');
                                        lineName = lineName.Substring(0, length);
                                        // The child name is the key without its last dash part;
                                        // FirstOrDefault gives null when no parallel connecting
                                        // line has that name.
                                        ChildFeatureLineWrapper parallelChildLine = selectedFamily.ParallelConnectingLines.Where(n => n.GradingChildName == lineName).FirstOrDefault();

                                        // The matched parallel wrapper, not the family default,
                                        // supplies the styling for connecting lines.
                                        CreateDaylightFeatureLine(civilDoc, parallelChildLine, parallelLine, new ObjectId(), new ObjectId(), new ObjectId());

                                        if (selectedFamily.SelectedSurface != new Handle())
                                        {
                                            createdFeatureLines.Add(parallelLineID);
                                        }
                                    }
                                }
                            }


                            // The flat parent copies are erased last, once every child and
                            // connecting line that needed them is finished; the real parents are
                            // not touched.
                            for (int i = newFeatures.Count - 1; i >= 0; i--)
                            {
                                ObjectId newParentID = newFeatures.Keys.ElementAt(i);
                                using (FeatureLine newFeatureLine = newParentID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    newFeatureLine.Erase();
                                } 
                            }
                        }
                        else if (selectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.CrossSectionByStationRange)
                        {
                            // The total counts stations across all station objects, and
                            // totalProgress numbers the stations in processing order.
                            int total = selectedFamily.StationOptionSettings.ParentLineStationObjects.Sum(n => n.StationValues.Count);
                            int totalProgress = 1;
                            //Grade on new Feature Line
                            foreach (Handle parentLineHandle in selectedFamily.ParentFeatureLines)
                            {
                                // Each parent gets its own line created with drewLeft false, and
                                // it is recorded for the surface without a duplicate check.
                                ObjectId parentLineID = acCurDb.GetObjectId(false, parentLineHandle, 0);
                                CreateLineFromFeatureLine(mTrans, acDoc, acCurDb, selectedFamily, parentLineID, false);
                                if (selectedFamily.SelectedSurface != new Handle())
                                {
                                    createdFeatureLines.Add(parentLineID);
                                }

                                using (FeatureLine parentFeatureLine = parentLineID.GetObject(OpenMode.ForRead) as FeatureLine)
                                {
                                    // The station object is matched by parent handle;
                                    // FirstOrDefault gives null when none matches.
                                    ParentLineStationObject sectionObject = selectedFamily.StationOptionSettings.ParentLineStationObjects.Where(n => n.ParentHandleID == parentLineHandle).FirstOrDefault();
                                    // Connecting-line points are collected per parent here, keyed
                                    // by child name and side, and are turned into lines after that
                                    // parent's stations are done.
                                    Dictionary<string, Point3dCollection> parallelPoints = new Dictionary<string, Point3dCollection>();

                                    foreach (double station in sectionObject.StationValues)
                                    {
                                        // Example: with 8 stations in total, the third reports (3
                                        // * 100) / 8 = 37 in integer math.
                                        RaiseProgressEvent(progressArgs, "Auto-Grader", "Grading Features", (((totalProgress * 100) / total)));
                                        totalProgress++;
                                        // Stations are distances along the parent; a station that
                                        // lands exactly on the end point is pulled back 0.01 so a
                                        // tangent can be read.
                                        Point3d placePoint = parentFeatureLine.GetPointAtDist(station);
                                        if(placePoint == parentFeatureLine.EndPoint)
                                        {
                                            placePoint = parentFeatureLine.GetPointAtDist(parentFeatureLine.Length2D - 0.01);
                                        }
                                        // Tangent crossed with Z points clockwise of the direction
                                        // of travel; for the Left family side it is turned half a
                                        // circle, so the first pass grades the chosen side.
                                        Vector3d direction = parentFeatureLine.GetFirstDerivative(placePoint);
                                        direction = direction.GetNormal() * 1;
                                        direction = direction.CrossProduct(Vector3d.ZAxis);
                                        if(selectedFamily.FamilySelectedSideOption == Enums.FamilySideSelectionEnum.Left)
                                        {
                                            direction = direction.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                        }
                                        Point3d borderPoint = placePoint;
                                        // Both lists start at the station point, so each finished
                                        // section begins on the parent.
                                        List<Point3d> leftExisting = new List<Point3d>();
                                        List<Point3d> rightExisting = new List<Point3d>();
                                        leftExisting.Add(borderPoint);
                                        rightExisting.Add(borderPoint);
                                        // The first pass runs every wrapper in order along one
                                        // fixed direction; a surface, target or polyline miss ends
                                        // the pass early and sets the warning flag.
                                        for (int i = 0; i < selectedFamily.ChildFeatureLines.Count; i++)
                                        {
                                            Point3dCollection pointStationList = new Point3dCollection();
                                            pointStationList.Add(borderPoint);
                                            ChildFeatureLineWrapper wrapperPoint = selectedFamily.ChildFeatureLines[i];
                                            if (wrapperPoint.SelectedMethod == MethodSelectionEnum.HorizontalDistance)
                                            {
                                                Point3d singleBorder = ProcessHorizontalDistanceOption(mTrans, borderPoint, direction, wrapperPoint);
                                                pointStationList.Add(singleBorder);
                                                borderPoint = singleBorder;
                                            }
                                            else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                            {
                                                Point3d singleBorder = ProcessDistanceToRelativeElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                pointStationList.Add(singleBorder);
                                                borderPoint = singleBorder;
                                            }
                                            else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                            {
                                                Point3d singleBorder = ProcessDistanceToElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                pointStationList.Add(singleBorder);
                                                borderPoint = singleBorder;
                                            }
                                            else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                            {
                                                // An origin result means a surface miss; the break
                                                // also skips adding this wrapper's point to the side
                                                // and connecting lists.
                                                Point3d? singleBorder = ProcessSlopeToSurfaceOption(mTrans, borderPoint, direction, wrapperPoint);
                                                if(singleBorder == Point3d.Origin)
                                                {
                                                    nullSurface = true;
                                                    break;
                                                }
                                                pointStationList.Add((Point3d)singleBorder);
                                                borderPoint = (Point3d)singleBorder;

                                            }
                                            else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                            {
                                                Point3d? singleBorder = ProcessDistanceToSurfaceOption(mTrans, borderPoint, direction, wrapperPoint);
                                                if (singleBorder == Point3d.Origin)
                                                {
                                                    nullSurface = true;
                                                    break;
                                                }
                                                pointStationList.Add((Point3d)singleBorder);
                                                borderPoint = (Point3d)singleBorder;
                                            }
                                            else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                            {
                                                Point3d singleBorder = ProcessSlopeToRelativeElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                pointStationList.Add(singleBorder);
                                                borderPoint = singleBorder;

                                            }
                                            else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                            {

                                                Point3d singleBorder = ProcessSlopeToElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                pointStationList.Add(singleBorder);
                                                borderPoint = singleBorder;

                                            }
                                            else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                            {
                                                ObjectId targetLine = new ObjectId();
                                                // TargetFeatureLines reports, through the ref
                                                // argument, which feature line it hit, so that line
                                                // can join the surface.
                                                Point3d singleBorder = ProcessTargetFeatureLinesOption(mTrans, borderPoint, direction, wrapperPoint, ref targetLine);
                                                if (singleBorder == Point3d.Origin)
                                                {
                                                    nullSurface = true;
                                                    break;
                                                }
                                                pointStationList.Add(singleBorder);
                                                borderPoint = singleBorder;

                                                // A target line goes into the surface list only when
                                                // the family has a surface, a line was actually hit,
                                                // the wrapper asks for it as a breakline, and it is
                                                // not listed yet.
                                                if (selectedFamily.SelectedSurface != new Handle())
                                                {
                                                    if (targetLine != new ObjectId())
                                                    {
                                                        if (wrapperPoint.DaylightFrequencySettings.AddTargetAsBreakline && !createdFeatureLines.Contains(targetLine))
                                                        {
                                                            createdFeatureLines.Add(targetLine);
                                                        }
                                                    }
                                                }
                                            }
                                            else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                            {

                                                // SlopeToPolyline uses the same origin-as-miss rule
                                                // as the other targeted methods.
                                                Point3d singleBorder = ProcessSlopeToPolylineOption(mTrans, borderPoint, direction, wrapperPoint);
                                                if (singleBorder == Point3d.Origin)
                                                {
                                                    nullSurface = true;
                                                    break;
                                                }
                                                pointStationList.Add(singleBorder);
                                                borderPoint = singleBorder;

                                            }
                                            if (wrapperPoint.CreateParallelLine)
                                            {
                                                // The connecting-line key in this pass uses the
                                                // wrapper's own SelectedSide, so the two sides of a
                                                // Both family stay separate only when the wrappers'
                                                // sides differ from Left.
                                                string parallelChildName = wrapperPoint.GradingChildName + "-" + wrapperPoint.SelectedSide.ToString();
                                                if (parallelPoints.ContainsKey(parallelChildName))
                                                {
                                                    Point3dCollection tempPoints = new Point3dCollection();
                                                    parallelPoints.TryGetValue(parallelChildName, out tempPoints);
                                                    tempPoints.Add(borderPoint);
                                                    parallelPoints.Remove(parallelChildName);
                                                    parallelPoints.Add(parallelChildName, tempPoints);
                                                }
                                                else
                                                {
                                                    Point3dCollection tempPoints = new Point3dCollection();
                                                    tempPoints.Add(borderPoint);
                                                    parallelPoints.Add(parallelChildName, tempPoints);
                                                }
                                            }

                                            // First-pass points go into leftExisting for the Right
                                            // and Both sides, and into rightExisting for the Left
                                            // side.
                                            if(selectedFamily.FamilySelectedSideOption == Enums.FamilySideSelectionEnum.Right || selectedFamily.FamilySelectedSideOption == Enums.FamilySideSelectionEnum.Both)
                                            {
                                                leftExisting.Add(borderPoint);
                                            } else if(selectedFamily.FamilySelectedSideOption == Enums.FamilySideSelectionEnum.Left)
                                            {
                                                rightExisting.Add(borderPoint);
                                            }
                                        }

                                        // For Both, a second pass grades the opposite side from
                                        // the same station.
                                        if(selectedFamily.FamilySelectedSideOption == Enums.FamilySideSelectionEnum.Both)
                                        {
                                            placePoint = parentFeatureLine.GetPointAtDist(station);
                                            direction = parentFeatureLine.GetFirstDerivative(placePoint);
                                            direction = direction.GetNormal() * 1;
                                            direction = direction.CrossProduct(Vector3d.ZAxis);
                                            // Turning the clockwise normal half a circle points
                                            // this pass to the other side of the parent.
                                            direction = direction.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                            borderPoint = placePoint;

                                            for (int i = 0; i < selectedFamily.ChildFeatureLines.Count; i++)
                                            {
                                                Point3dCollection pointStationList = new Point3dCollection();
                                                pointStationList.Add(borderPoint);
                                                ChildFeatureLineWrapper wrapperPoint = selectedFamily.ChildFeatureLines[i];
                                                if (wrapperPoint.SelectedMethod == MethodSelectionEnum.HorizontalDistance)
                                                {
                                                    Point3d singleBorder = ProcessHorizontalDistanceOption(mTrans, borderPoint, direction, wrapperPoint);
                                                    pointStationList.Add(singleBorder);
                                                    borderPoint = singleBorder;
                                                }
                                                else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                {
                                                    Point3d singleBorder = ProcessDistanceToRelativeElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                    pointStationList.Add(singleBorder);
                                                    borderPoint = singleBorder;
                                                }
                                                else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                {
                                                    Point3d singleBorder = ProcessDistanceToElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                    pointStationList.Add(singleBorder);
                                                    borderPoint = singleBorder;
                                                }
                                                else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                {
                                                    Point3d? singleBorder = ProcessSlopeToSurfaceOption(mTrans, borderPoint, direction, wrapperPoint);
                                                    if (singleBorder == Point3d.Origin)
                                                    {
                                                        nullSurface = true;
                                                        break;
                                                    }
                                                    pointStationList.Add((Point3d)singleBorder);
                                                    borderPoint = (Point3d)singleBorder;

                                                }
                                                else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                {
                                                    Point3d? singleBorder = ProcessDistanceToSurfaceOption(mTrans, borderPoint, direction, wrapperPoint);
                                                    if (singleBorder == Point3d.Origin)
                                                    {
                                                        nullSurface = true;
                                                        break;
                                                    }
                                                    pointStationList.Add((Point3d)singleBorder);
                                                    borderPoint = (Point3d)singleBorder;
                                                }
                                                else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                {
                                                    Point3d singleBorder = ProcessSlopeToRelativeElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                    pointStationList.Add(singleBorder);
                                                    borderPoint = singleBorder;

                                                }
                                                else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                {
                                                    Point3d singleBorder = ProcessSlopeToElevationOption(mTrans, borderPoint, direction, wrapperPoint);
                                                    pointStationList.Add(singleBorder);
                                                    borderPoint = singleBorder;

                                                } else if (wrapperPoint.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                                {
                                                    ObjectId objectID = new ObjectId();
                                                    Point3d singleBorder = ProcessTargetFeatureLinesOption(mTrans, borderPoint, direction, wrapperPoint, ref objectID);
                                                    if(singleBorder == Point3d.Origin)
                                                    {
                                                        nullSurface = true;
                                                        break;
                                                    }
                                                    pointStationList.Add(singleBorder);
                                                    borderPoint = singleBorder;

                                                    if (selectedFamily.SelectedSurface != new Handle())
                                                    {
                                                        if (objectID != new ObjectId())
                                                        {
                                                            if (wrapperPoint.DaylightFrequencySettings.AddTargetAsBreakline && !createdFeatureLines.Contains(objectID))
                                                            {
                                                                createdFeatureLines.Add(objectID);
                                                            }
                                                        }
                                                    }
                                                } else if(wrapperPoint.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                                {
                                                    Point3d singleBorder = ProcessSlopeToPolylineOption(mTrans, borderPoint, direction, wrapperPoint);
                                                    if(singleBorder == Point3d.Origin)
                                                    {
                                                        nullSurface = true;
                                                        break;
                                                    }
                                                    pointStationList.Add(singleBorder);
                                                    borderPoint = singleBorder;
                                                }

                                                if (wrapperPoint.CreateParallelLine)
                                                {
                                                    // Second-pass connecting points are always keyed
                                                    // with the Left side name.
                                                    string parallelChildName = wrapperPoint.GradingChildName + "-" + TELBEZO.CIM.AutoGrader.Enums.ChildSideSelectionEnum.Left.ToString();
                                                    if (parallelPoints.ContainsKey(parallelChildName))
                                                    {
                                                        Point3dCollection tempPoints = new Point3dCollection();
                                                        parallelPoints.TryGetValue(parallelChildName, out tempPoints);
                                                        tempPoints.Add(borderPoint);
                                                        parallelPoints.Remove(parallelChildName);
                                                        parallelPoints.Add(parallelChildName, tempPoints);
                                                    }
                                                    else
                                                    {
                                                        Point3dCollection tempPoints = new Point3dCollection();
                                                        tempPoints.Add(borderPoint);
                                                        parallelPoints.Add(parallelChildName, tempPoints);
                                                    }
                                                }
                                                // Second-pass points always go into rightExisting.
                                                rightExisting.Add(borderPoint);
                                            }
                                        }

                                        
                                        Polyline3d pLine3;
                                        ObjectId dayObject;
                                        Polyline3d pLine3a;
                                        ObjectId dayObject2;
                                        
                                        // A section line is built for each side that holds more
                                        // than the starting station point.
                                        if (selectedFamily.FamilySelectedSideOption == Enums.FamilySideSelectionEnum.Right || selectedFamily.FamilySelectedSideOption == Enums.FamilySideSelectionEnum.Both)
                                        {
                                            Autodesk.AutoCAD.Geometry.Point3dCollection points = new Autodesk.AutoCAD.Geometry.Point3dCollection();

                                            if(leftExisting.Count > 1)
                                            {
                                                foreach (Point3d point in leftExisting)
                                                {
                                                    points.Add(point);
                                                }
                                                // The 3D polyline is appended, registered, turned
                                                // into a feature line and erased, so only the
                                                // feature line stays in the drawing.
                                                pLine3 = new Polyline3d(Poly3dType.SimplePoly, points, false);
                                                acBlkTblRec.AppendEntity(pLine3);
                                                mTrans.AddNewlyCreatedDBObject(pLine3, true);
                                                dayObject = FeatureLine.Create("", pLine3.ObjectId);
                                                // HasBeenRun is set once at least one section line
                                                // has been made.
                                                if (!selectedFamily.HasBeenRun)
                                                {
                                                    selectedFamily.HasBeenRun = true;
                                                }
                                                pLine3.Erase();

                                                DocumentFeatureLines.Add(dayObject);

                                                using (FeatureLine fl = dayObject.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                {
                                                    // Each interior vertex has its PI removed and is
                                                    // added back as an elevation point at the same
                                                    // place, so only the two end vertices stay PIs while
                                                    // the interior elevations are kept.
                                                    for (int i = 0; i < fl.PointsCount; i++)
                                                    {
                                                        if (i != 0 && i != fl.PointsCount - 1)
                                                        {
                                                            Point3d pLoc = fl.GetPointAtParameter(i);
                                                            fl.DeletePIPoint(pLoc);
                                                            try
                                                            {
                                                                fl.InsertElevationPoint(pLoc);
                                                            } catch
                                                            {
                                                                // When the insert fails, a nearby spot on the line
                                                                // is found, first at the closest point and then at
                                                                // the closest point to the original XY at that Z,
                                                                // and the elevation point is placed there with the
                                                                // original Z.
                                                                Point3d pCalc = fl.GetClosestPointTo(pLoc, false);
                                                                Point3d pXy = fl.GetClosestPointTo(new Point3d(pLoc.X, pLoc.Y, pCalc.Z), false);
                                                                fl.InsertElevationPoint(new Point3d(pXy.X, pXy.Y, pLoc.Z));
                                                            }
                                                        }
                                                    }

                                                    // The new section line is registered with the family
                                                    // and its parent, and the default child template is
                                                    // applied to it.
                                                    CollectionVisibilityExclusion(selectedFamily.FamilyGuid, fl.Handle, parentFeatureLine.Handle, false);
                                                    CreateDaylightFeatureLine(civilDoc, selectedFamily.DefaultChildLineTemplate, fl, new ObjectId(), new ObjectId(), new ObjectId());
                                                    // Section lines join the surface list only when the
                                                    // family has a surface.
                                                    if (selectedFamily.SelectedSurface != new Handle())
                                                    {
                                                        createdFeatureLines.Add(dayObject);
                                                    }
                                                }
                                            }
                                            
                                        }

                                        if (selectedFamily.FamilySelectedSideOption == Enums.FamilySideSelectionEnum.Left || selectedFamily.FamilySelectedSideOption == Enums.FamilySideSelectionEnum.Both)
                                        {
                                            Autodesk.AutoCAD.Geometry.Point3dCollection points2 = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                                            // The second side is built in the same way from the
                                            // points in rightExisting.
                                            if(rightExisting.Count > 1)
                                            {
                                                foreach (Point3d point in rightExisting)
                                                {
                                                    points2.Add(point);
                                                }
                                                pLine3a = new Polyline3d(Poly3dType.SimplePoly, points2, false);
                                                acBlkTblRec.AppendEntity(pLine3a);
                                                mTrans.AddNewlyCreatedDBObject(pLine3a, true);
                                                dayObject2 = FeatureLine.Create("", pLine3a.ObjectId);
                                                if (!selectedFamily.HasBeenRun)
                                                {
                                                    selectedFamily.HasBeenRun = true;
                                                }
                                                pLine3a.Erase();

                                                DocumentFeatureLines.Add(dayObject2);

                                                // Same PI-to-elevation-point conversion,
                                                // registration and styling as for the first side.
                                                using (FeatureLine fl = dayObject2.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                {
                                                    for (int i = 0; i < fl.PointsCount; i++)
                                                    {
                                                        if (i != 0 && i != fl.PointsCount - 1)
                                                        {
                                                            Point3d pLoc = fl.GetPointAtParameter(i);
                                                            fl.DeletePIPoint(pLoc);
                                                            try
                                                            {
                                                                fl.InsertElevationPoint(pLoc);
                                                            }
                                                            catch
                                                            {
                                                                Point3d pCalc = fl.GetClosestPointTo(pLoc, false);
                                                                Point3d pXy = fl.GetClosestPointTo(new Point3d(pLoc.X, pLoc.Y, pCalc.Z), false);
                                                                fl.InsertElevationPoint(new Point3d(pXy.X, pXy.Y, pLoc.Z));
                                                            }
                                                        }
                                                    }

                                                    CollectionVisibilityExclusion(selectedFamily.FamilyGuid, fl.Handle, parentFeatureLine.Handle, false);
                                                    CreateDaylightFeatureLine(civilDoc, selectedFamily.DefaultChildLineTemplate, fl, new ObjectId(), new ObjectId(), new ObjectId());
                                                    if (selectedFamily.SelectedSurface != new Handle())
                                                    {
                                                        createdFeatureLines.Add(dayObject2);
                                                    }
                                                }
                                            }
                                            
                                        }
                                    }
                                    // After all of a parent's stations, each key with at least two
                                    // points becomes a connecting feature line across that
                                    // parent's sections.
                                    for (int l = 0; l < parallelPoints.Count; l++)
                                    {
                                        Polyline3d pLine;
                                        ObjectId dayObject;
                                        Point3dCollection pointList = parallelPoints.Values.ElementAt(l);
                                        if(pointList.Count > 1)
                                        {

                                            pLine = new Polyline3d(Poly3dType.SimplePoly, pointList, false);
                                            acBlkTblRec.AppendEntity(pLine);
                                            mTrans.AddNewlyCreatedDBObject(pLine, true);
                                            dayObject = FeatureLine.Create("", pLine.ObjectId);
                                            pLine.Erase();

                                            DocumentFeatureLines.Add(dayObject);

                                            using(FeatureLine fl = dayObject.GetObject(OpenMode.ForWrite) as FeatureLine)
                                            {
                                                CollectionVisibilityExclusion(selectedFamily.FamilyGuid, fl.Handle, parentFeatureLine.Handle, false);

                                                // The wrapper name is the key without its side
                                                // suffix; the matching parallel wrapper styles the
                                                // line, or null is passed when none matches.
                                                string lineName = parallelPoints.Keys.ElementAt(l);
                                                int length = lineName.LastIndexOf('-');
                                                lineName = lineName.Substring(0, length);
                                                ChildFeatureLineWrapper parallelChildWrapper = selectedFamily.ParallelConnectingLines.Where(n => n.GradingChildName == lineName).FirstOrDefault();

                                                CreateDaylightFeatureLine(civilDoc, parallelChildWrapper, fl, new ObjectId(), new ObjectId(), new ObjectId());
                                                if (selectedFamily.SelectedSurface != new Handle())
                                                {
                                                    createdFeatureLines.Add(dayObject);
                                                }
                                            }
                                        }
                                        
                                    }

                                }
                            }
                        }
                    }    
                }

                // Commit makes all conversions, new lines and erasures permanent in one step; the
                // surface work below runs outside this transaction.
                mTrans.Commit();
            }

            // The surface step runs only when lines were recorded and the family names a surface.
            if(createdFeatureLines.Count > 0)
            {

                if (selectedFamily.SelectedSurface != new Handle())
                {
                    // The status is read before the surface is built, so the CreateDontUpdate rule
                    // sees the state as it was before this run.
                    bool wasOpen = CheckSurfaceWindowStatus(surfaceManagementSettings);
                    CreateDaylightSurfaceObject(selectedFamily, createdFeatureLines, selectedFamily.SelectedSurface, surfaceManagementSettings);
                    // CreateAndUpdate always activates boundaries; CreateDontUpdate activates them
                    // only when the status read earlier was false.
                    if (surfaceManagementSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                        ActivateBoundaries(surfaceManagementSettings);
                    else if (surfaceManagementSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate && !wasOpen)
                        ActivateBoundaries(surfaceManagementSettings);
                }
            }

            
            // Graphics are flushed and the drawing regenerated so the new lines show before any
            // message box appears.
            acDoc.TransactionManager.EnableGraphicsFlush(true);
            acDoc.TransactionManager.QueueForGraphicsFlush();
            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
            ed.Regen();
            // Puts back the OSMODE value saved before grading.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", originalExtMode);
            
            // Set during conversion when any polyline or arc with a plane normal Z of exactly -1
            // was skipped; one message covers all of them.
            if(graded3dArcs)
            {
                MessageBox.Show("Grading Family Contains flat 2d arcs, these were ignored for grading");
            }

            // Set whenever a surface, target or polyline step returned the origin, or a surface
            // probe point was the origin; one message covers every such case.
            if(nullSurface)
            {
                MessageBox.Show("Grading Family Contains a surface setting which did not trigger to be graded, these were ignored for grading");
            }
        }
    }
}
