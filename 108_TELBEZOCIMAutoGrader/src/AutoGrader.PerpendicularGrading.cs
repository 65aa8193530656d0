/*
 * Grades feature lines for one grading family inside a single AutoCAD transaction, then hands the
 * resulting lines to a target surface. applyGrading takes one of two paths, chosen by
 * gfw.SelectedLinesToGradeOption. GradeExisting converts the selected child lines to feature
 * lines, clears their elevation points and re-grades each one from its nearest parent line.
 * InsertNewLine builds new child lines by offsetting from each parent line at its configured
 * stations. Both paths hand each grading step to the SFL* helpers, gather optional parallel lines
 * in a dictionary keyed by child name plus a suffix, and collect object ids in outputSurfaces.
 * After the commit those ids go to AddLinesToSurface with the boundary settings in sms, the
 * display is refreshed, TILEMODE is restored and any flagged warnings are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using Autodesk.AutoCAD.Runtime;
using System.Windows;
using TELBEZO.CIM.AutoGrader.Utils;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : TELBEZO.Util.ProgressReporter
    {
       
        /// <summary>
        /// This method applies grading operations to the selected features lines
        /// </summary>
        /// <param name="gfw"></param>
        /// <param name="sms"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void applyGrading(GradingFamilyWrapper gfw, SurfaceManagementSettingsWrapper sms)
        {
            // The active document, its database, editor and Civil document are read once here.
            // Every later object lookup resolves a stored handle through db, so the handles held
            // by gfw must belong to this drawing.
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            CivilDocument civilDoc = CivilApplication.ActiveDocument;

            // showProgressWindow is set when a grading step returns Point3d.Origin or a test point
            // lands on the origin, and it only drives the failure message box at the end.
            // showSurveyError is set when a downward-facing polyline or arc child is skipped.
            bool showProgressWindow = false;
            bool showSurveyError = false;


            // Collects object ids of parent lines, graded child lines, new parallel lines and
            // target objects returned by SFLTargetFL, for AddLinesToSurface after the commit.
            // Every add below is guarded by gfw.SelectedSurface being set, so without a surface
            // this stays empty and the surface step is skipped.
            ObjectIdCollection outputSurfaces = new ObjectIdCollection();

            // The current TILEMODE value is saved and then set to 1, so the model tab is current
            // while model-space entities are created and erased. The saved value is written back
            // near the end of the method.
            object tileDisplayOriginal = Application.GetSystemVariable("TILEMODE");
            Application.SetSystemVariable("TILEMODE", 1);

            // One ProgressEventArgs instance is reused for every progress update in both branches;
            // only the message and percentage passed to UpdateProgress change.
            ProgressEventArgs pre = new ProgressEventArgs(true, false);

            // All conversions, temporary lines and grading edits happen in this one transaction.
            // Nothing is kept until the Commit after both branches, so an exception or the early
            // return from the Cancel prompt disposes the transaction uncommitted and discards the
            // whole run.
            using (Transaction trans = doc.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    // Model space is opened for write because the temporary polylines and 3D
                    // polylines created below are appended to it before being turned into feature
                    // lines.
                    using (BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // Resets the progress display to 0 before either branch starts.
                        AddinHelper.UpdateProgress(pre, "", "Grade Existing Lines:", 0);

                        // toRemove starts with the model-space objects whose class is exactly none
                        // of Polyline, FeatureLine, Line or Arc. This uses an exact class match,
                        // not IsDerivedFrom. The feature lines created further down are appended
                        // to the same list.
                        List<ObjectId> toRemove = btr.Cast<ObjectId>().Where(n => !(n.ObjectClass == RXObject.GetClass(typeof(Polyline))
                                || n.ObjectClass == RXObject.GetClass(typeof(FeatureLine)) || n.ObjectClass == RXObject.GetClass(typeof(Line))
                                || n.ObjectClass == RXObject.GetClass(typeof(Arc)))).ToList();

                        // Only GradeExisting and InsertNewLine do any work. Any other option value
                        // falls straight through to the commit and the surface step with nothing
                        // graded.
                        if (gfw.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            #region Grade Existing Lines
                            //* Convert polyline, line and arc child lines to feature lines
                            #region Ensure all child lines are feature lines
                            bool childLinePromptContinueShown = false;
                            
                            // The list is walked from the end because it is edited inside the
                            // loop. Remove(h) takes out the current entry, and each new
                            // feature-line handle is appended at the end. Both changes only touch
                            // indices above i, so nothing already visited shifts and no new handle
                            // is visited again.
                            for(int i = gfw.SelectedChildFeatureLines.Count - 1; i >= 0; i--)
                            {
                                Handle h = gfw.SelectedChildFeatureLines[i];
                                // Resolves the stored handle to an ObjectId without creating one,
                                // so the class checks below can be made on the id before the
                                // object is opened.
                                ObjectId childLineId = db.GetObjectId(false, h, 0);

                                // Only polyline, line and arc children, including derived classes,
                                // need converting. A child that is already a feature line skips
                                // this block and keeps its place in the list.
                                if (childLineId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline)))
                                    || childLineId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line)))                                    
                                    || childLineId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
                                {
                                    // The warning is shown at most once per run, guarded by
                                    // childLinePromptContinueShown. Choosing Cancel returns from
                                    // the method before the commit, so any conversions already
                                    // made in this loop are discarded with the transaction.
                                    if (!childLinePromptContinueShown)
                                    {
                                        if (System.Windows.MessageBox.Show("Child lines may only be LWPolylines, vertical will be removed to perform offset operations"
                                            + gfw.FamilyName + ", It is highly recommended to change the lines to feature lines.\nWould you like to continue?",
                                            "Warning", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                                            childLinePromptContinueShown = true;
                                        else
                                            return;
                                    }
                                    // The old handle is dropped before the conversion starts. A
                                    // converted child gets its new feature-line handle appended,
                                    // while a skipped downward-facing child simply disappears from
                                    // the list and is not graded.
                                    gfw.SelectedChildFeatureLines.Remove(h);
                                    if (childLineId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                                    {
                                        using (Polyline pline = childLineId.GetObject(OpenMode.ForWrite) as Polyline)
                                        {
                                            // A plane normal with Z exactly -1, that is (0,0,-1),
                                            // means the polyline faces straight down. Such a
                                            // polyline is left in the drawing as it is, is not
                                            // converted, and only raises showSurveyError for the
                                            // closing message.
                                            Vector3d normal = pline.GetPlane().Normal;
                                            if (normal.Z == -1)
                                            {
                                                if (!showSurveyError)
                                                    showSurveyError = true;
                                                continue;
                                            }
                                            // FeatureLine.Create builds an unnamed feature line
                                            // from the existing entity id. Its handle replaces the
                                            // old child handle in the list, and the source
                                            // polyline is erased only after the feature line
                                            // exists.
                                            ObjectId fl = FeatureLine.Create("", pline.ObjectId);
                                            using (FeatureLine fLine = fl.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                gfw.SelectedChildFeatureLines.Add(fLine.Handle);
                                                toRemove.Add(fl);
                                            }
                                            pline.Erase();
                                        }
                                    }
                                    else if (childLineId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
                                    {
                                        // Lines get no plane test, so every Line child is
                                        // converted and its source erased.
                                        using (Line line = childLineId.GetObject(OpenMode.ForWrite) as Line)
                                        {
                                            ObjectId fl = FeatureLine.Create("", line.ObjectId);
                                            using (FeatureLine fLine = fl.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                gfw.SelectedChildFeatureLines.Add(fLine.Handle);
                                                toRemove.Add(fl);
                                            }
                                            line.Erase();                                            
                                        }
                                    }
                                    else if (childLineId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
                                    {
                                        using (Arc arc = childLineId.GetObject(OpenMode.ForWrite) as Arc)
                                        {
                                            // Arcs get the same downward-normal test as polylines.
                                            // A skipped arc stays in the drawing and only raises
                                            // showSurveyError.
                                            Vector3d normal = arc.GetPlane().Normal;
                                            if (normal.Z == -1)
                                            {
                                                if (!showSurveyError)
                                                    showSurveyError = true;
                                                continue;
                                            }
                                            ObjectId fl = FeatureLine.Create("", arc.ObjectId);
                                            using (FeatureLine fLine = fl.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                gfw.SelectedChildFeatureLines.Add(fLine.Handle);
                                                toRemove.Add(fl);
                                            }
                                            arc.Erase();
                                        }
                                    }
                                }
                            }
                            #endregion


                            #region Remove Current Grading from the selected child lines
                            // Every child that remains in the list, converted or original, has its
                            // elevation points removed. Grading below then starts from PI points,
                            // apart from any elevation point whose deletion failed and was
                            // ignored.
                            foreach (Handle childLineHandle in gfw.SelectedChildFeatureLines)
                            {
                                // The list now holds feature-line handles only, so each entry can
                                // be opened directly as a FeatureLine.
                                ObjectId fLineId = db.GetObjectId(false, childLineHandle, 0);
                                using (FeatureLine fLine = fLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    //Remove the existing elevation points
                                    foreach (Point3d pt in fLine.GetPoints(FeatureLinePointType.ElevationPoint))
                                    {
                                        try { fLine.DeleteElevationPoint(pt); }
                                        catch
                                        {
                                            //So far - there is no reason to inform the user that there will not be a change to an elevation point - so fail silently
                                        }
                                    }
                                }
                            }
                            #endregion
                            #region Create temporary flat copies of the parent lines

                            // Maps the id of each flat temporary copy to the handle of the parent
                            // it was built from. The copies are used only for plan-distance
                            // searches and are erased after all children are graded.
                            Dictionary<ObjectId, Handle> tempParentLines = new Dictionary<ObjectId, Handle>();

                            // Each parent is rebuilt from its PI points and bulges as a
                            // lightweight polyline. Only X and Y are copied, so the copy is flat.
                            // It is then turned into a feature line, and the original parent is
                            // not altered here.
                            foreach (Handle parentLineHandle in gfw.ParentFeatureLines)
                            {
                                ObjectId parentLineId = db.GetObjectId(false, parentLineHandle, 0);
                                using (FeatureLine parentLine = parentLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    // Holds one bulge per PI vertex, keyed by vertex index 0..n-1
                                    // in insertion order, so the copy keeps the parent's arc
                                    // segments.
                                    Dictionary<int, double> csourceBulges = new Dictionary<int, double>();

                                    Point3dCollection vertsParent = parentLine.GetPoints(FeatureLinePointType.PIPoint);
                                    using (FeatureLine parentClone = parentLine.Clone() as FeatureLine)
                                    {
                                        // Bulge i belongs to the segment that starts at vertex i.
                                        // For an open line the last vertex gets 0 because no
                                        // segment follows it. For a closed one it reuses segment
                                        // 0's bulge. Example: four PI points give 0, 1, 2 and 0 as
                                        // the bulge indices when closed, and 0, 1, 2 then 0.0 when
                                        // open.
                                        for (int in2 = 0; in2 < vertsParent.Count; in2++)
                                        {
                                            // A parent counts as closed when its Closed flag is
                                            // set or when its start and end points coincide.
                                            if (parentLine.Closed || parentLine.StartPoint == parentLine.EndPoint)
                                            {
                                                if (in2 == vertsParent.Count - 1)
                                                {
                                                    csourceBulges.Add(in2, parentClone.GetBulge(0));
                                                    continue;
                                                }

                                            }
                                            if (in2 == vertsParent.Count - 1)
                                            {
                                                csourceBulges.Add(in2, 0);
                                            }
                                            else
                                            {
                                                csourceBulges.Add(in2, parentClone.GetBulge(in2));
                                            }
                                        }
                                    }

                                    // The temporary polyline starts empty; vertices are inserted
                                    // at indices 0..n-1 in the same order as the parent's PI
                                    // points.
                                    Polyline pline = new Polyline();

                                    for (int in2 = 0; in2 < vertsParent.Count; in2++)
                                    {
                                        Point3d vert = vertsParent[in2];
                                        // For a closed parent the last vertex takes the first
                                        // stored bulge, which is the segment-0 bulge, matching the
                                        // value stored for that index above.
                                        if (parentLine.Closed || parentLine.StartPoint == parentLine.EndPoint)
                                        {
                                            if (in2 == vertsParent.Count - 1)
                                            {
                                                pline.AddVertexAt(in2, new Point2d(vert.X, vert.Y),
                                                csourceBulges.Values.ElementAt(0), 0, 0);
                                                continue;
                                            }
                                        }
                                        if (in2 == vertsParent.Count - 1)
                                        {
                                            pline.AddVertexAt(in2, new Point2d(vert.X, vert.Y), 0, 0, 0);
                                        }
                                        else
                                        {

                                            // ElementAt reads the bulge by position, which lines
                                            // up with vertex in2 because the dictionary was filled
                                            // with keys 0..n-1 in order and never edited.
                                            pline.AddVertexAt(in2, new Point2d(vert.X, vert.Y), csourceBulges.Values.ElementAt(in2), 0, 0);
                                        }
                                    }

                                    // The polyline gets an ObjectId only after it is appended to
                                    // model space and registered with the transaction.
                                    // FeatureLine.Create takes that ObjectId, so these two calls
                                    // must come first.
                                    btr.AppendEntity(pline);
                                    trans.AddNewlyCreatedDBObject(pline, true);
                                    ObjectId fl = FeatureLine.Create("", pline.ObjectId);
                                    tempParentLines.Add(fl, parentLineHandle);
                                    // The polyline is erased once its feature-line copy exists;
                                    // only the flat feature line is kept, and its id is recorded
                                    // in tempParentLines.
                                    pline.Erase();
                                }
                            }
                            #endregion

                            // completedLines records parents already passed to SetPLineStartPoint.
                            // parallelLines gathers points for parallel lines across all children
                            // in this branch, keyed by child name and parent handle.
                            List<Handle> completedLines = new List<Handle>();
                            Dictionary<string, Point3dCollection> parallelLines = new Dictionary<string, Point3dCollection>();

                            #region Loop through all of the child lines
                            foreach (Handle h in gfw.SelectedChildFeatureLines)
                            {
                                // Progress is the 1-based position of the child times 100 over the
                                // child count, using integer division. For example, the second of
                                // three children gives (1+1)*100/3 = 66.
                                AddinHelper.UpdateProgress(pre, "", "Grade Existing Lines:", (gfw.SelectedChildFeatureLines.IndexOf(h) + 1) * 100 / gfw.SelectedChildFeatureLines.Count);

                                ObjectId fLineId = db.GetObjectId(false, h, 0);
                                using (FeatureLine childLine = fLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    //* Find the closest parent line that is closest to either end of our child
                                    int currentMinIndex = -1;
                                    // finalPoint will hold the child end farther from the chosen
                                    // parent, and parentPoint the matching point on the original
                                    // parent. currentDistance starts at MaxValue so the first
                                    // candidate always wins.
                                    Point3d finalPoint = new Point3d();
                                    Point3d parentPoint = new Point3d();
                                    double currentDistance = double.MaxValue;

                                    // Scans every flat parent copy to find the one closest in plan
                                    // to either end of this child.
                                    for (int i = 0; i < tempParentLines.Count; i++)
                                    {
                                        ObjectId objId = tempParentLines.Keys.ElementAt(i);
                                        using (FeatureLine parentLine = objId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            // Child ends are dropped to Z = 0 before the
                                            // closest-point query on the flat copy. Distances are
                                            // then taken between Point2d values, so only plan
                                            // separation counts.
                                            Point3d p01 = parentLine.GetClosestPointTo(new Point3d(childLine.StartPoint.X, childLine.StartPoint.Y, 0), false);
                                            Point3d p02 = parentLine.GetClosestPointTo(new Point3d(childLine.EndPoint.X, childLine.EndPoint.Y, 0), false);
                                            Point2d p2d01 = new Point2d(childLine.StartPoint.X, childLine.StartPoint.Y);
                                            Point2d p2d02 = new Point2d(childLine.EndPoint.X, childLine.EndPoint.Y);
                                            Point2d p3d01 = new Point2d(p01.X, p01.Y);
                                            Point2d p3d02 = new Point2d(p02.X, p02.Y);
                                            double myDist01 = p3d01.GetDistanceTo(p2d01);
                                            double myDist02 = p3d02.GetDistanceTo(p2d02);
                                            // The nearer child end decides the candidate for this
                                            // parent. When both ends are exactly equally far,
                                            // neither branch runs and this parent is ignored for
                                            // the child.
                                            if (myDist01 < myDist02)
                                            {
                                                if (myDist01 < currentDistance)
                                                {
                                                    // When the child's start is nearer the parent,
                                                    // finalPoint takes the opposite, end point, which
                                                    // later fixes the side the grading goes to.
                                                    finalPoint = childLine.EndPoint;
                                                    currentDistance = myDist01;
                                                    Handle tempPHandle = tempParentLines.Values.ElementAt(i);
                                                    // The index is looked up in gfw.ParentFeatureLines
                                                    // through the original handle, so later code opens
                                                    // the real parent and not the flat copy.
                                                    currentMinIndex = gfw.ParentFeatureLines.IndexOf(tempPHandle);
                                                    ObjectId pLineId = db.GetObjectId(false, tempPHandle, 0);
                                                    using (FeatureLine tempFLine = pLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                    {
                                                        // The closest point found on the flat copy is
                                                        // measured along the original parent and turned back
                                                        // into a point there. parentPoint therefore comes
                                                        // from the original parent, not from the flat copy.
                                                        double distAtPoint = tempFLine.GetDistAtPoint(p01);
                                                        parentPoint = tempFLine.GetPointAtDist(distAtPoint);
                                                    }
                                                }
                                            }
                                            else if (myDist02 < myDist01)
                                            {
                                                if (myDist02 < currentDistance)
                                                {
                                                    finalPoint = childLine.StartPoint;
                                                    currentDistance = myDist02;
                                                    Handle tempPHandle = tempParentLines.Values.ElementAt(i);
                                                    currentMinIndex = gfw.ParentFeatureLines.IndexOf(tempPHandle);
                                                    ObjectId pLineId = db.GetObjectId(false, tempPHandle, 0);
                                                    using (FeatureLine tempFLine = pLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                    {
                                                        double distAtPoint = tempFLine.GetDistAtPoint(p02);
                                                        parentPoint = tempFLine.GetPointAtDist(distAtPoint);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    
                                    // If no parent produced a candidate, the child is skipped
                                    // entirely: it gets no grading, no layer and no surface entry.
                                    if (currentMinIndex != -1)
                                    {
                                        ObjectId parentLineId = db.GetObjectId(false, gfw.ParentFeatureLines[currentMinIndex], 0);
                                        using (FeatureLine parentFLine = parentLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            //Orient each parent line once
                                            if (!completedLines.Contains(parentFLine.Handle))
                                            {
                                                bool flipped = true;
                                                SetPLineStartPoint(trans, doc, db, gfw, parentLineId, flipped);
                                                completedLines.Add(parentFLine.Handle);
                                            }

                                            // The Contains check keeps a parent that serves
                                            // several children from being added to outputSurfaces
                                            // more than once.
                                            if (gfw.SelectedSurface != default(Handle) && !outputSurfaces.Contains(parentLineId))
                                                outputSurfaces.Add(parentLineId);
                                            
                                            Point3d lastPoint = (Point3d)Application.GetSystemVariable("LASTPOINT");
                                            // worldPoint is the far child end. Its side of the
                                            // parent line decides which way the perpendicular
                                            // offsets point in the Measure from Child branch.
                                            Point3d worldPoint = finalPoint;

                                            // The variable named xAxis holds the Z axis. It serves
                                            // as the up vector for the side test below.
                                            Vector3d xAxis = Vector3d.ZAxis;

                                            bool crossDir;
                                            Vector3d pointToCursor;
                                            Vector3d deriv;

                                            //Calc dir
                                            using (Curve cv = trans.GetObject(parentFLine.ObjectId, OpenMode.ForRead) as Curve)
                                            {
                                                // The derivative is taken at the parent point
                                                // closest to the far child end. If that point is the
                                                // start or end of the curve, it is moved 0.01 along
                                                // the curve so the tangent is read from inside the
                                                // curve rather than at its end.
                                                Point3d cPoint = cv.GetClosestPointTo(worldPoint,false);
                                                if (cPoint == cv.StartPoint)
                                                    cPoint = cv.GetPointAtDist(0.01);
                                                else if (cPoint == cv.EndPoint)
                                                {
                                                    double dist = cv.GetDistAtPoint(cPoint);
                                                    cPoint = cv.GetPointAtDist(dist - 0.01);
                                                }

                                                // pointToCursor runs from the parent toward the far
                                                // child end, and deriv is the parent's tangent
                                                // direction at that point.
                                                pointToCursor = worldPoint - cPoint;
                                                deriv = cv.GetFirstDerivative(cPoint); 
                                            }

                                            // Z × tangent turns the tangent a quarter turn
                                            // counterclockwise in plan. For a tangent (1,0,0) it
                                            // gives (0,1,0). A negative dot product means the far
                                            // child end lies on the opposite side, and crossDir
                                            // records which of the two sides it is.
                                            Vector3d crossNormal = xAxis.CrossProduct(deriv);
                                            if (crossNormal.DotProduct(pointToCursor) < 0)
                                                crossDir = true;//left
                                            else
                                                crossDir = false;//right

                                            //* Find the child end nearest to the parent line
                                            Point3d closestOnParent = parentFLine.GetClosestPointTo(childLine.StartPoint, false);
                                            // Both distances are measured from the parent point
                                            // nearest the child's start. The child end with the
                                            // smaller distance is the one touching the parent, and
                                            // a tie selects EndPoint.
                                            double startDistance = closestOnParent.DistanceTo(childLine.StartPoint);
                                            double endDistance = closestOnParent.DistanceTo(childLine.EndPoint);
                                            Point3d nearEndPoint;
                                            if (startDistance < endDistance)
                                                nearEndPoint = childLine.StartPoint;
                                            else
                                                nearEndPoint = childLine.EndPoint;

                                            //* Loop through each of our grading settings
                                            //* Stop once we go out of bounds of the child line
                                            #region Measure from parent
                                            if (gfw.GradeExistingSettings.SelectedMeasureOption == MeasureOptionEnum.FromParent)
                                            {
                                                // Measuring from the parent starts at parentPoint
                                                // and walks along the child line itself, one station
                                                // per grading setting.
                                                Point3d currentStartPoint = parentPoint;
                                                Point3dCollection c3ds = new Point3dCollection();
                                                // Steps run in the order of gfw.ChildFeatureLines,
                                                // each starting from the point the previous one
                                                // produced. A break stops all remaining steps for
                                                // this child but keeps the points gathered so far.
                                                for (int i = 0; i < gfw.ChildFeatureLines.Count; i++)
                                                {
                                                    ChildFeatureLineWrapper csf = gfw.ChildFeatureLines[i];

                                                    Point3d nextUp;
                                                    if (csf.SelectedMethod == MethodSelectionEnum.Distance)
                                                    {
                                                        // The next station is this point's distance along
                                                        // the child plus or minus the step distance. Forward
                                                        // is used when the child's start touches the parent,
                                                        // backward otherwise. Example: distAtLast 12 and
                                                        // Distance 5 give 17 forward or 7 backward.
                                                        double distAtLast = childLine.GetDistAtPoint(currentStartPoint);
                                                        double newdist = -1;
                                                        if (startDistance < endDistance)
                                                        {
                                                            newdist = distAtLast + csf.Distance;
                                                        }
                                                        else
                                                        {
                                                            newdist = distAtLast - csf.Distance;
                                                        }
                                                        // Both the station and the child's plan length are
                                                        // rounded to whole units before the range check.
                                                        // Example: for a length of 100.4, a station of
                                                        // 100.49 rounds to 100 and passes, while 100.6
                                                        // rounds to 101 and ends the loop, as does any
                                                        // station rounding below 0.
                                                        if (Math.Round(newdist,0)> Math.Round(childLine.Length2D,0) || Math.Round(newdist, 0) < 0)
                                                            break;
                                                        // The helper receives the child line and the target
                                                        // station, and its returned point becomes the start
                                                        // of the next step.
                                                        nextUp = SFLCalcDistance(trans, currentStartPoint, childLine,
                                                        csf, newdist);
                                                        
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                    {
                                                        double distAtLast = childLine.GetDistAtPoint(currentStartPoint);
                                                        double newdist = -1;
                                                        if (startDistance < endDistance)
                                                        {
                                                            newdist = distAtLast + csf.Distance;
                                                        }
                                                        else
                                                        {
                                                            newdist = distAtLast - csf.Distance;
                                                        }
                                                        if (Math.Round(newdist, 0) > Math.Round(childLine.Length2D, 0) || Math.Round(newdist, 0) < 0)
                                                            break;
                                                        // Same station walk as Distance; only the helper
                                                        // that sets the point's elevation differs.
                                                        nextUp = SFLCalcDistanceToRelativeElevation(trans, currentStartPoint, childLine,
                                                        csf, newdist);
                                                        
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                    {
                                                        double distAtLast = childLine.GetDistAtPoint(currentStartPoint);
                                                        double newdist = -1;
                                                        if (startDistance < endDistance)
                                                        {
                                                            newdist = distAtLast + csf.Distance;
                                                        }
                                                        else
                                                        {
                                                            newdist = distAtLast - csf.Distance;
                                                        }
                                                        if (Math.Round(newdist, 0) > Math.Round(childLine.Length2D, 0) || Math.Round(newdist, 0) < 0)
                                                            break;
                                                        // Same station walk as Distance, handled by the
                                                        // DistanceToElevation helper.
                                                        nextUp = SFLCalcDistanceToElevation(trans, currentStartPoint, childLine,
                                                        csf, newdist);
                                                        
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                    {
                                                        // For a slope to surface there is no fixed distance,
                                                        // so only a direction is derived. A test point 0.01
                                                        // further along the child in the walking direction
                                                        // gives the local heading.
                                                        double distAtLast = childLine.GetDistAtPoint(currentStartPoint);
                                                        Point3d testpoint = Point3d.Origin;
                                                        if(startDistance < endDistance)
                                                        {
                                                            testpoint = childLine.GetPointAtDist(distAtLast + 0.01);
                                                        }
                                                        else
                                                        {
                                                            testpoint = childLine.GetPointAtDist(distAtLast - 0.01);
                                                        }
                                                        // A test point exactly at the origin is treated as
                                                        // failure, and the loop stops with the failure
                                                        // message flagged.
                                                        if (testpoint == Point3d.Origin)
                                                        {
                                                            showProgressWindow = true;
                                                            break;
                                                        }
                                                            
                                                        // The vector to the test point is flattened to XY
                                                        // and normalized, so the helper gets a unit plan
                                                        // direction that follows the child at this station.
                                                        Vector3d vecToSurface = currentStartPoint.GetVectorTo(testpoint);
                                                        Vector3d normal = new Vector3d(vecToSurface.X, vecToSurface.Y,0);
                                                        vecToSurface = normal.GetNormal();                       
                                                        nextUp = SFLCalcSlopeToSurface(trans, currentStartPoint, childLine,
                                                        csf, vecToSurface);
                                                        // An origin result from the helper means the surface
                                                        // could not be reached; the remaining steps are
                                                        // skipped and the failure message is flagged.
                                                        if (nextUp == Point3d.Origin)
                                                        {
                                                            showProgressWindow = true;
                                                            break;
                                                        }
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                    {
                                                        double distAtLast = childLine.GetDistAtPoint(currentStartPoint);
                                                        double newdist = -1;
                                                        if (startDistance < endDistance)
                                                        {
                                                            newdist = distAtLast + csf.Distance;
                                                        }
                                                        else
                                                        {
                                                            newdist = distAtLast - csf.Distance;
                                                        }
                                                        if (Math.Round(newdist, 0) > Math.Round(childLine.Length2D, 0) || Math.Round(newdist, 0) < 0)
                                                            break;

                                                        // The station is range-checked like Distance before
                                                        // the surface helper runs, and an origin result is
                                                        // treated as failure.
                                                        nextUp = SFLCalcDistanceToSurface(trans, currentStartPoint, childLine,
                                                        csf, newdist);
                                                        if (nextUp == Point3d.Origin)
                                                        {
                                                            showProgressWindow = true;
                                                            break;
                                                        }
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                    {
                                                        double distAtLast = childLine.GetDistAtPoint(currentStartPoint);
                                                        // The horizontal run is the relative rise divided by
                                                        // the slope fraction. Example: a rise of 2 at 4
                                                        // percent gives 2 / 0.04 = 50 units along the child.
                                                        // Math.Abs makes the run positive whatever the sign
                                                        // of rise or slope.
                                                        double elevation = csf.Elevation;
                                                        double slope = csf.Slope / 100.0;
                                                        double distance = Math.Abs(elevation / slope);
                                                        double newdist = -1;
                                                        if (startDistance < endDistance)
                                                        {
                                                            newdist = distAtLast + distance;
                                                        }
                                                        else
                                                        {
                                                            newdist = distAtLast - distance;
                                                        }
                                                        
                                                        if (Math.Round(newdist, 0) > Math.Round(childLine.Length2D, 0) || Math.Round(newdist, 0) < 0)
                                                            break;
                                                        nextUp = SFLCalcSlopeToRelativeElevation(trans, currentStartPoint, childLine,
                                                        csf, newdist);
                                                        
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                    {
                                                        double distAtLast = childLine.GetDistAtPoint(currentStartPoint);
                                                        // The rise is the current point's height above the
                                                        // target elevation. Example: Z 105 toward 100 at 2
                                                        // percent gives 5 / 0.02 = 250 units of run before
                                                        // the range check.
                                                        double elevation = currentStartPoint.Z - csf.Elevation;
                                                        double slope = csf.Slope / 100.0;
                                                        double distance = Math.Abs(elevation / slope);
                                                        double newdist = -1;
                                                        if (startDistance < endDistance)
                                                        {
                                                            newdist = distAtLast + distance;
                                                        }
                                                        else
                                                        {
                                                            newdist = distAtLast - distance;
                                                        }
                                                        if (Math.Round(newdist, 0) > Math.Round(childLine.Length2D, 0) || Math.Round(newdist, 0) < 0)
                                                            break;
                                                        nextUp = SFLCalcSlopeToElevation(trans, currentStartPoint, childLine,
                                                        csf, newdist);
                                                        
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                                                    {
                                                        // SlopeToEnd grades to the far end of the child.
                                                        // When walking forward the remaining run is length
                                                        // minus distAtLast, for example 120 - 30 = 90. When
                                                        // walking backward it is distAtLast itself.
                                                        Point3d endPoint = Point3d.Origin;
                                                        double distAtLast = childLine.GetDistAtPoint(currentStartPoint);
                                                        double newdist = -1;

                                                        if (startDistance < endDistance)
                                                        {
                                                            endPoint = childLine.EndPoint;
                                                            newdist = childLine.Length2D - distAtLast;
                                                        }
                                                        else
                                                        {
                                                            endPoint = childLine.StartPoint;
                                                            newdist = distAtLast;
                                                        }
                                                        // The loop stops if the chosen end sits exactly at
                                                        // the origin.
                                                        if(endPoint == Point3d.Origin)
                                                        {
                                                            break;
                                                        }

                                                        // The helper receives the far end point and the
                                                        // remaining run; its result becomes the last graded
                                                        // point of this walk.
                                                        nextUp = SFLCalcMatchEndPoint(trans, currentStartPoint, childLine,
                                                        csf, endPoint, newdist);
                                                        currentStartPoint = nextUp;
                                                    }
                                                    //*Before we line this point to be used again check for parallel lines
                                                    c3ds.Add(currentStartPoint);
                                                    if (csf.CreateParallelLine)
                                                    {
                                                        // The key is the child name, then four # characters,
                                                        // then the parent's handle text. Points from every
                                                        // child graded against the same parent, for the same
                                                        // grading setting, therefore land in one collection,
                                                        // one point per child.
                                                        string key_name = csf.GradingChildName + "##" + "##" + parentFLine.Handle.ToString();
                                                        if (parallelLines.ContainsKey(key_name))
                                                        {
                                                            Point3dCollection workingCollection = new Point3dCollection();
                                                            // TryGetValue hands back the stored collection
                                                            // object, replacing the empty one allocated just
                                                            // above. The point is appended to it, and the
                                                            // remove-then-add puts the same collection back
                                                            // under its key.
                                                            parallelLines.TryGetValue(key_name, out workingCollection);
                                                            workingCollection.Add(currentStartPoint);
                                                            parallelLines.Remove(key_name);
                                                            parallelLines.Add(key_name, workingCollection);
                                                        }
                                                        else
                                                        {
                                                            Point3dCollection workingCollection = new Point3dCollection();
                                                            workingCollection.Add(currentStartPoint);
                                                            parallelLines.Add(key_name, workingCollection);
                                                        }
                                                    }

                                                }


                                                #region Add New Line, Calculate Grading

                                                // lastDistPoints records points whose existing
                                                // vertex elevation was overwritten rather than
                                                // inserted. The PI pass below leaves those vertices
                                                // alone and may use them as interpolation targets.
                                                List<Point3d> lastDistPoints = new List<Point3d>();
                                                foreach (Point3d point in c3ds)
                                                {
                                                    try
                                                    {
                                                        // Each graded point becomes an elevation point on
                                                        // the child. Points are inserted in walk order, and
                                                        // the catch below handles a point that already
                                                        // coincides with a vertex.
                                                        childLine.InsertElevationPoint(point);
                                                    }
                                                    catch
                                                    {
                                                        //* The point already exists - set its elevation instead
                                                        if (point != nearEndPoint)
                                                        {
                                                            // The point is resolved to the matching vertex
                                                            // through its distance along the line. Its index in
                                                            // the AllPoints list is what SetPointElevation
                                                            // needs. The near child end is left out so its
                                                            // elevation is not overwritten here.
                                                            double dist = childLine.GetDistAtPoint(point);
                                                            Point3d onLinePoint = childLine.GetPointAtDist(dist);
                                                            int pointIndex = childLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(onLinePoint);
                                                            childLine.SetPointElevation(pointIndex, point.Z);
                                                            lastDistPoints.Add(point);
                                                        }
                                                    }

                                                }

                                                // With EditPIPoints set, interior PI vertices that
                                                // received no graded elevation are re-levelled. Each
                                                // one is interpolated between the point before it
                                                // and the next graded point after it.
                                                if (gfw.GradeExistingSettings.EditPIPoints)
                                                {
                                                    // All three point lists are read once before the
                                                    // loop. Previous and next elevations therefore come
                                                    // from this snapshot, and a PI adjusted earlier in
                                                    // the loop does not feed the next one.
                                                    Point3dCollection fullCollection = childLine.GetPoints(FeatureLinePointType.AllPoints);
                                                    Point3dCollection allOrigPiCollection = childLine.GetPoints(FeatureLinePointType.PIPoint);
                                                    Point3dCollection elevationCollection = childLine.GetPoints(FeatureLinePointType.ElevationPoint);

                                                    // The first and last PI points are excluded, so only
                                                    // interior bends are adjusted.
                                                    for (int i = 1; i < allOrigPiCollection.Count - 1; i++)
                                                    {
                                                        Point3d point = allOrigPiCollection[i];
                                                        if (!lastDistPoints.Contains(point))
                                                        {
                                                            int currentIndex = fullCollection.IndexOf(point);
                                                            Point3d previousPoint = new Point3d(0.0, 0.0, 0.0);
                                                            Point3d nextPoint = new Point3d(0.0, 0.0, 0.0);
                                                            // When the PI is the second point in the line,
                                                            // previousPoint is the first point. The search takes
                                                            // the first later point that is an elevation point
                                                            // or an overwritten vertex. With no fallback,
                                                            // nextPoint keeps its (0,0,0) start if none follows.
                                                            if (currentIndex == 1)
                                                            {
                                                                previousPoint = fullCollection[0];
                                                                for (int y = 2; y < fullCollection.Count; y++)
                                                                {
                                                                    Point3d tempNext = fullCollection[y];
                                                                    if (elevationCollection.Contains(tempNext) || lastDistPoints.Contains(tempNext))
                                                                    {
                                                                        nextPoint = tempNext;
                                                                        break;
                                                                    }                                                                  
                                                                }
                                                            }
                                                            else
                                                            {
                                                                previousPoint = fullCollection[currentIndex - 1];
                                                                for (int y = currentIndex + 1; y < fullCollection.Count; y++)
                                                                {
                                                                    Point3d tempNext = fullCollection[y];
                                                                    // Elsewhere the search also accepts the line's last
                                                                    // point, so nextPoint is set whenever a point
                                                                    // follows the PI.
                                                                    if (elevationCollection.Contains(tempNext) || lastDistPoints.Contains(tempNext) || y == fullCollection.Count - 1)
                                                                    {
                                                                        nextPoint = tempNext;
                                                                        break;
                                                                    }                                                                   
                                                                }
                                                            }

                                                            // Linear interpolation by distance along the line.
                                                            // Example: previous Z 100 at distance 10 and next Z
                                                            // 104 at 30 give endGrade 4, span 20 and rate 0.2,
                                                            // so a PI at distance 20 gets 100 + 10 * 0.2 = 102.
                                                            // A zero endGrade leaves exNewElevation at the
                                                            // previous Z.
                                                            double exPrevElevation = previousPoint.Z;
                                                            double endGrade = nextPoint.Z - exPrevElevation;
                                                            double exNewElevation = exPrevElevation - endGrade;

                                                            if (endGrade != 0.0)
                                                            {
                                                                double distPoint01 = childLine.GetDistAtPoint(point);
                                                                double distPoint02 = childLine.GetDistAtPoint(previousPoint);
                                                                double distPoint03 = childLine.GetDistAtPoint(nextPoint) - distPoint02;
                                                                double position = endGrade / distPoint03;
                                                                double distToPointToPrev = distPoint01 - distPoint02;

                                                                exNewElevation = exPrevElevation + distToPointToPrev * position;
                                                            }

                                                            Point3d finalPoint04 = new Point3d(point.X, point.Y, exNewElevation);

                                                            double distPIPoint = childLine.GetDistAtPoint(point);
                                                            Point3d piPoint = childLine.GetPointAtDist(distPIPoint);

                                                            // The PI is matched against a fresh AllPoints list,
                                                            // because elevation points inserted above have
                                                            // shifted the vertex indices.
                                                            int pointIndex = childLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(piPoint);

                                                            childLine.SetPointElevation(pointIndex, finalPoint04.Z);
                                                        }
                                                    }
                                                }
                                                #endregion


                                            }
                                            #endregion

                                            #region Measure from Child
                                            else
                                            {
                                                // Measuring from the child works along a
                                                // perpendicular to the parent. It starts at the
                                                // parent point nearest the child end that touches
                                                // the parent.
                                                Point3d lastPointOnParent = parentFLine.GetClosestPointTo(nearEndPoint, false);
                                                if (lastPointOnParent == parentFLine.EndPoint)
                                                {
                                                    // If that point is the parent's end, it is moved
                                                    // back 0.01 along the parent so the tangent below is
                                                    // read from inside the curve.
                                                    lastPointOnParent = parentFLine.GetPointAtDist(parentFLine.Length2D - 0.01);
                                                }

                                                // Unit tangent × Z gives the right-hand
                                                // perpendicular in plan; for example (1,0,0) becomes
                                                // (0,-1,0). When crossDir is false it is turned half
                                                // a turn about Z, so pDeriv points toward the side
                                                // that holds the far child end.
                                                Vector3d pDeriv = parentFLine.GetFirstDerivative(lastPointOnParent);
                                                pDeriv = pDeriv.GetNormal() * 1;
                                                pDeriv = pDeriv.CrossProduct(Vector3d.ZAxis);

                                                if(!crossDir)
                                                {
                                                    pDeriv = pDeriv.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                                }


                                                // Each step continues from the previous point along
                                                // pDeriv. c3ds collects the offsets in child-setting
                                                // order, starting on the parent.
                                                Point3d currentStartPoint = lastPointOnParent;
                                                Point3dCollection c3ds = new Point3dCollection();

                                                #region New Calc grading
                                                // SlopeToEnd, TargetFeatureLines and SlopeToPolyline
                                                // have no branch here. Such a setting adds no point,
                                                // while the loop moves on to the next setting.
                                                for (int i = 0; i < gfw.ChildFeatureLines.Count; i++)
                                                {
                                                    ChildFeatureLineWrapper csf = gfw.ChildFeatureLines[i];

                                                    Point3d nextUp;
                                                    if (csf.SelectedMethod == MethodSelectionEnum.Distance)
                                                    {
                                                        nextUp = SFLCalcDistance(trans, currentStartPoint, pDeriv,
                                                        csf);                                               
                                                        c3ds.Add(nextUp);
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                    {
                                                        nextUp = SFLCalcDistanceToRelativeElevation(trans, currentStartPoint, pDeriv,
                                                            csf);           
                                                        c3ds.Add(nextUp);
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                    {
                                                        nextUp = SFLCalcDistanceToElevation(trans, currentStartPoint, pDeriv,
                                                            csf);
                                                        c3ds.Add(nextUp);
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                    {
                                                        nextUp = SFLCalcSlopeToSurface(trans, currentStartPoint, pDeriv,
                                                            csf);
                                                        // An origin result stops the loop, so later settings
                                                        // get no offset point and c3ds holds only the steps
                                                        // that succeeded.
                                                        if (nextUp == Point3d.Origin)
                                                        {
                                                            showProgressWindow = true;
                                                            break;
                                                        }
                                                        c3ds.Add(nextUp);
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                    {
                                                        nextUp = SFLCalcDistanceToSurface(trans, currentStartPoint, pDeriv,
                                                            csf);                                                    
                                                        if (nextUp == Point3d.Origin)
                                                        {
                                                            showProgressWindow = true;
                                                            break;
                                                        }
                                                        c3ds.Add(nextUp);
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                    {
                                                        nextUp = SFLCalcSlopeToRelativeElevation(trans, currentStartPoint, pDeriv,
                                                            csf);
                                                        c3ds.Add(nextUp);
                                                        currentStartPoint = nextUp;
                                                    }
                                                    else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                    {
                                                        nextUp = SFLCalcSlopeToElevation(trans, currentStartPoint, pDeriv,
                                                            csf);
                                                        c3ds.Add(nextUp);
                                                        currentStartPoint = nextUp;
                                                    }
                                                }
                                                #endregion
                                                #region Project the offset points back onto the child line
                                                // With no offset points, this continue moves to the
                                                // next child. This child then gets no layer and no
                                                // surface entry.
                                                if (c3ds.Count == 0)
                                                    continue;
                                                // An extra point one unit further along pDeriv is
                                                // appended. This makes the last real offset an
                                                // interior vertex of the temporary line, and the
                                                // projection loop below stops on reaching that
                                                // point.
                                                Point3d endPushPoint = c3ds[c3ds.Count - 1].Add(pDeriv.GetNormal());
                                                c3ds.Add(endPushPoint);
                                                // The offsets are joined into an open 3D polyline
                                                // and turned into a temporary feature line,
                                                // fLineTemp. The polyline is erased once the feature
                                                // line exists.
                                                Polyline3d polyline = new Polyline3d(Poly3dType.SimplePoly, c3ds, false);

                                                btr.AppendEntity(polyline);
                                                trans.AddNewlyCreatedDBObject(polyline, true);

                                                ObjectId finalLine = FeatureLine.Create("", polyline.ObjectId);
                                                polyline.Erase();

                                                Point3dCollection c3dsRevExMethod = new Point3dCollection();
                                                using (FeatureLine fLineTemp = finalLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                {
                                                    foreach (Point3d point in c3ds)
                                                    {
                                                        // The loop stops at the pushed end point, so only
                                                        // real offsets are projected.
                                                        if (point == c3ds[c3ds.Count - 1])
                                                            break;

                                                        // Offsets were added in setting order and the loop
                                                        // stopped at the first failure, so position i in
                                                        // c3ds matches gfw.ChildFeatureLines[i].
                                                        int currentIndex = c3ds.IndexOf(point);

                                                        ChildFeatureLineWrapper csf = gfw.ChildFeatureLines[currentIndex];

                                                        //* Cut the child line with a vertical plane through the offset point
                                                        Point3d sidePoint = GetPointOnSide(fLineTemp, ChildSideSelectionEnum.Right, point);
                                                        // The plane passes through the offset point, through
                                                        // a point 20 units beyond sidePoint in the same
                                                        // direction, and through that far point raised by 1.
                                                        // It is therefore a vertical plane through the
                                                        // offset point running along toSide.
                                                        Vector3d toSide = point.GetVectorTo(sidePoint);
                                                        Point3d farPoint = sidePoint.Add(toSide.GetNormal() * 20);
                                                        Point3d raisedPoint = new Point3d(farPoint.X, farPoint.Y, farPoint.Z + 1);
                                                        Plane sectionPlane = new Plane(point, farPoint, raisedPoint);
                                                        Point3dCollection intersections = new Point3dCollection();
                                                        Curve baseCurve = childLine.BaseCurve;
                                                        // The child's base curve is projected onto the
                                                        // section plane and intersected with its own
                                                        // projection. This yields where the child line
                                                        // crosses the plane.
                                                        Curve3d projected = baseCurve.GetGeCurve().GetProjectedEntity(sectionPlane, sectionPlane.Normal) as Curve3d;
                                                        if (projected != null)
                                                        {
                                                            try
                                                            {
                                                                using (Curve projectedCurve = Curve.CreateFromGeCurve(projected))
                                                                {
                                                                    // Errors during projection or intersection are
                                                                    // swallowed. The intersection list then stays empty,
                                                                    // and this setting adds no point to the child.
                                                                    baseCurve.IntersectWith(projectedCurve, Intersect.OnBothOperands, intersections, IntPtr.Zero, IntPtr.Zero);
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }

                                                        if (intersections.Count > 0)
                                                        {
                                                            // Only the first intersection is used; a child
                                                            // crossing the plane more than once takes whichever
                                                            // point IntersectWith lists first.
                                                            Point3d hitPoint = intersections[0];
                                                            Point3d nextUp = Point3d.Origin;
                                                            if (csf.SelectedMethod == MethodSelectionEnum.DistanceToSurface || csf.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                            {
                                                                // For surface-based settings the crossing point
                                                                // takes its elevation from the setting's own TIN
                                                                // surface at that XY.
                                                                ObjectId surfaceId = db.GetObjectId(false, csf.SelectedSurface, 0);
                                                                using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                                                                {
                                                                    double surfaceElevation = surface.FindElevationAtXY(hitPoint.X, hitPoint.Y);
                                                                    nextUp = new Point3d(hitPoint.X, hitPoint.Y, surfaceElevation);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // For other settings the crossing keeps the offset
                                                                // point's elevation, so a grade measured on the
                                                                // perpendicular is moved onto the child line.
                                                                nextUp = new Point3d(hitPoint.X, hitPoint.Y, point.Z);
                                                            }

                                                            // An origin result is treated as a miss and dropped,
                                                            // both here and for the parallel-line points below.
                                                            if (nextUp != Point3d.Origin)
                                                                c3dsRevExMethod.Add(nextUp);

                                                            //*Before we line this point to be used again check for parallel lines
                                                            if (csf.CreateParallelLine && nextUp != Point3d.Origin)
                                                            {
                                                                // Uses the same child-name plus parent-handle key as
                                                                // the parent-measured path, so parallel points from
                                                                // both paths merge per parent.
                                                                string key_name = csf.GradingChildName + "##" + "##" + parentFLine.Handle.ToString();
                                                                if (parallelLines.ContainsKey(key_name))
                                                                {
                                                                    Point3dCollection workingCollection = new Point3dCollection();
                                                                    parallelLines.TryGetValue(key_name, out workingCollection);
                                                                    workingCollection.Add(nextUp);
                                                                    parallelLines.Remove(key_name);
                                                                    parallelLines.Add(key_name, workingCollection);
                                                                }
                                                                else
                                                                {
                                                                    Point3dCollection workingCollection = new Point3dCollection();
                                                                    workingCollection.Add(nextUp);
                                                                    parallelLines.Add(key_name, workingCollection);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // The temporary offset line is erased once every
                                                    // crossing is found; only the computed points in
                                                    // c3dsRevExMethod are kept.
                                                    fLineTemp.Erase();
                                                }
                                                #endregion

                                                #region Add New Line, Calculate Grading
                                                List<Point3d> lastDistPoints = new List<Point3d>();
                                                // The crossings are written onto the child exactly
                                                // as in the parent-measured path. A point that hits
                                                // an existing vertex overwrites that vertex's
                                                // elevation, except at the near end.
                                                foreach (Point3d point in c3dsRevExMethod)
                                                {
                                                    try
                                                    {
                                                        childLine.InsertElevationPoint(point);
                                                    }
                                                    catch
                                                    {
                                                        //* The point already exists - set its elevation instead
                                                        if (point != nearEndPoint)
                                                        {
                                                            double dist = childLine.GetDistAtPoint(point);
                                                            Point3d onLinePoint = childLine.GetPointAtDist(dist);
                                                            int pointIndex = childLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(onLinePoint);
                                                            childLine.SetPointElevation(pointIndex, point.Z);
                                                            lastDistPoints.Add(point);
                                                        }
                                                    }
                                                }

                                                // Same PI re-levelling as in the parent-measured
                                                // path, now driven by the projected crossings.
                                                if (gfw.GradeExistingSettings.EditPIPoints)
                                                {
                                                    Point3dCollection fullCollection = childLine.GetPoints(FeatureLinePointType.AllPoints);
                                                    Point3dCollection allOrigPiCollection = childLine.GetPoints(FeatureLinePointType.PIPoint);
                                                    Point3dCollection elevationCollection = childLine.GetPoints(FeatureLinePointType.ElevationPoint);

                                                    for (int i = 1; i < allOrigPiCollection.Count - 1; i++)
                                                    {
                                                        Point3d point = allOrigPiCollection[i];
                                                        if (!lastDistPoints.Contains(point))
                                                        {
                                                            int currentIndex = fullCollection.IndexOf(point);
                                                            Point3d previousPoint = new Point3d(0.0, 0.0, 0.0);
                                                            Point3d nextPoint = new Point3d(0.0, 0.0, 0.0);
                                                            if (currentIndex == 1)
                                                            {
                                                                previousPoint = fullCollection[0];
                                                                for (int y = 2; y < fullCollection.Count; y++)
                                                                {
                                                                    Point3d tempNext = fullCollection[y];
                                                                    if (elevationCollection.Contains(tempNext) || lastDistPoints.Contains(tempNext))
                                                                    {
                                                                        nextPoint = tempNext;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                previousPoint = fullCollection[currentIndex - 1];
                                                                for (int y = currentIndex + 1; y < fullCollection.Count; y++)
                                                                {
                                                                    Point3d tempNext = fullCollection[y];
                                                                    if (elevationCollection.Contains(tempNext) || lastDistPoints.Contains(tempNext) || y == fullCollection.Count - 1)
                                                                    {
                                                                        nextPoint = tempNext;
                                                                        break;
                                                                    }
                                                                }
                                                            }

                                                            double exPrevElevation = previousPoint.Z;
                                                            double endGrade = nextPoint.Z - exPrevElevation;
                                                            double exNewElevation = exPrevElevation - endGrade;

                                                            if (endGrade != 0.0)
                                                            {
                                                                double distPoint01 = childLine.GetDistAtPoint(point);
                                                                double distPoint02 = childLine.GetDistAtPoint(previousPoint);
                                                                double distPoint03 = childLine.GetDistAtPoint(nextPoint) - distPoint02;
                                                                double position = endGrade / distPoint03;
                                                                double distToPointToPrev = distPoint01 - distPoint02;

                                                                exNewElevation = exPrevElevation + distToPointToPrev * position;
                                                            }

                                                            Point3d finalPoint04 = new Point3d(point.X, point.Y, exNewElevation);

                                                            double distPIPoint = childLine.GetDistAtPoint(point);
                                                            Point3d piPoint = childLine.GetPointAtDist(distPIPoint);

                                                            int pointIndex = childLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(piPoint);

                                                            childLine.SetPointElevation(pointIndex, finalPoint04.Z);
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                            #endregion

                                            // The graded child takes the family's default
                                            // child-line template layer and, when a surface is
                                            // set, its id is queued for the surface.
                                            ApplyFeatureLineLayer(civilDoc, gfw.DefaultChildLineTemplate, childLine);
                                            if (gfw.SelectedSurface != default(Handle))
                                                outputSurfaces.Add(fLineId);
                                        }
                                    }
                                }
                            }
                            #endregion

                            //* Loop through parrallel lines and add them
                            for (int i = 0; i < parallelLines.Count; i++)
                            {
                                // The key's suffix after the last four # characters is parsed as
                                // hexadecimal back into the parent's Handle. LastIndexOf is used
                                // because the handle text contains no #, so a # run inside a child
                                // name cannot be mistaken for the separator.
                                string key = parallelLines.Keys.ElementAt(i);
                                int last_index = key.LastIndexOf("##" + "##");
                                long last_part = Convert.ToInt64(key.Substring(last_index + ("##" + "##").Length), 16);
                                Handle last_hand = new Handle(last_part);

                                Point3dCollection collect1 = parallelLines.Values.ElementAt(i);
                                // A parallel line needs at least two points, which means at least
                                // two children must have contributed to the same key.
                                if (collect1.Count > 1)
                                {
                                    Polyline3d polyline = new Polyline3d(Poly3dType.SimplePoly, collect1, false);

                                    btr.AppendEntity(polyline);
                                    trans.AddNewlyCreatedDBObject(polyline, true);

                                    // The 3D polyline becomes a feature line, and the polyline is
                                    // erased so only the feature line remains.
                                    ObjectId finalLine = FeatureLine.Create("", polyline.ObjectId);
                                    polyline.Erase();
                                    toRemove.Add(finalLine);

                                    using (FeatureLine fLineTemp = finalLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                                    {
                                        //Set the family properties - parrallel lines need to be of a higher priority than the families child lines
                                        bool highPriority = true;
                                        // The new parallel line is linked to the family guid and
                                        // to the parent handle taken from the key.
                                        SetLineProperties(gfw.FamilyGuid, fLineTemp.Handle, last_hand, highPriority);
                                        string lineName = parallelLines.Keys.ElementAt(i);
                                        int separatorIndex = lineName.LastIndexOf("##" + "##");
                                        // Cutting the key at the separator leaves the child name.
                                        // That name selects the matching ParallelConnectingLines
                                        // entry, and FirstOrDefault gives null when none matches.
                                        lineName = lineName.Substring(0, separatorIndex);

                                        ChildFeatureLineWrapper childPLine = gfw.ParallelConnectingLines.Where(n => n.GradingChildName == lineName).FirstOrDefault();

                                        ApplyFeatureLineLayer(civilDoc, childPLine, fLineTemp);
                                        if (gfw.SelectedSurface != default(Handle))
                                            outputSurfaces.Add(finalLine);
                                    }
                                }
                            }

                            // The flat parent copies are erased only after every child has been
                            // graded, since each child's nearest-parent search opens all of them.
                            for (int i = tempParentLines.Count - 1; i >= 0; i--)
                            {
                                ObjectId flId = tempParentLines.Keys.ElementAt(i);
                                using (FeatureLine fl = flId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    fl.Erase();
                                }
                            }                            
                            #endregion
                        }
                        else if (gfw.SelectedLinesToGradeOption == LinesToGradeEnum.InsertNewLine)
                        {
                            #region Insert New Line
                            //* Map out parent line stations
                            int stationsCount = gfw.StationOptionSettings.ParentLineStationObjects.Sum(n => n.Count);
                            int currentStation = 1;

                            foreach (Handle parentLineHandle in gfw.ParentFeatureLines)
                            {
                                ObjectId parentFId = db.GetObjectId(false, parentLineHandle, 0);                       
                                // In this branch SetPLineStartPoint is called once per parent with
                                // flipped set to false, before any stations are read from it.
                                SetPLineStartPoint(trans, doc, db, gfw, parentFId, false);

                                if(gfw.SelectedSurface != default(Handle))
                                {
                                    outputSurfaces.Add(parentFId);
                                }

                                using (FeatureLine flTemp = parentFId.GetObject(OpenMode.ForRead) as FeatureLine)
                                {
                                    // The station list is found by parent handle. FirstOrDefault
                                    // gives null if no station object matches this parent.
                                    ParentLineStationObject obj = gfw.StationOptionSettings.ParentLineStationObjects.Where(n => n.ParentLineHandle == parentLineHandle).FirstOrDefault();

                                    // parallelLines is rebuilt for each parent, so parallel lines
                                    // never join points from different parents here. Its keys use
                                    // the side name instead of a handle.
                                    Dictionary<string, Point3dCollection> parallelLines = new Dictionary<string, Point3dCollection>();


                                    #region Seperate Child and Parent Lines

                                    foreach (Double perStation in obj.StationValues)
                                    {
                                        // Progress example: with 40 stations in total, the 10th
                                        // station reports 10 * 100 / 40 = 25.
                                        AddinHelper.UpdateProgress(pre, "", "Grade Existing Lines:", currentStation * 100 / stationsCount);
                                        currentStation ++;
                                        // Each station is a distance along the parent. A point
                                        // that falls exactly on the parent's end is moved back
                                        // 0.01, so the tangent is read from inside the curve.
                                        Point3d currentStartPoint = flTemp.GetPointAtDist(perStation);
                                        if (currentStartPoint == flTemp.EndPoint)
                                        {
                                            currentStartPoint = flTemp.GetPointAtDist(flTemp.Length2D - 0.01);
                                        }

                                        // Unit tangent × Z gives the right-hand perpendicular in
                                        // plan. For the Left option it is turned half a turn about
                                        // Z, so this first pass runs on the chosen side. With
                                        // Both, this first pass runs on the right.
                                        Vector3d pDeriv = flTemp.GetFirstDerivative(currentStartPoint);
                                        pDeriv = pDeriv.GetNormal() * 1;
                                        pDeriv = pDeriv.CrossProduct(Vector3d.ZAxis);

                                        if (gfw.FamilySelectedSideOption == FamilySideSelectionEnum.Left)
                                        {
                                            pDeriv = pDeriv.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                        }

                                        Point3d startPoint = currentStartPoint;

                                        // Both side lists start at the station point, so each new
                                        // child line begins on the parent.
                                        List<Point3d> allPointsRight = new List<Point3d>();
                                        List<Point3d> allPointsLeft = new List<Point3d>();
                                        allPointsRight.Add(startPoint);
                                        allPointsLeft.Add(startPoint);

                                        for (int i = 0; i < gfw.ChildFeatureLines.Count; i++)
                                        {
                                            Point3dCollection c3dsRightOnly = new Point3dCollection();
                                            c3dsRightOnly.Add(startPoint);

                                            ChildFeatureLineWrapper csf = gfw.ChildFeatureLines[i];

                                            Point3d nextUp = new Point3d();

                                            // Each setting adds one point along pDeriv from the
                                            // previous point. A failing surface, target or
                                            // polyline step breaks out, and the line keeps only
                                            // the points before it.
                                            if (csf.SelectedMethod == MethodSelectionEnum.Distance)
                                            {
                                                nextUp = SFLCalcDistance(trans, startPoint, pDeriv,
                                                    csf);
                                                c3dsRightOnly.Add(nextUp);
                                                startPoint = nextUp;
                                            }
                                            else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                            {
                                                nextUp = SFLCalcDistanceToRelativeElevation(trans, startPoint, pDeriv,
                                                    csf);
                                                c3dsRightOnly.Add(nextUp);
                                                startPoint = nextUp;
                                            }
                                            else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                            {
                                                nextUp = SFLCalcDistanceToElevation(trans, startPoint, pDeriv,
                                                    csf);
                                                c3dsRightOnly.Add(nextUp);
                                                startPoint = nextUp;
                                            }
                                            else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                            {
                                                nextUp = SFLCalcSlopeToSurface(trans, startPoint, pDeriv,
                                                    csf);
                                                if (nextUp == Point3d.Origin)
                                                {
                                                    showProgressWindow = true;
                                                    break;
                                                }
                                                c3dsRightOnly.Add(nextUp);
                                                startPoint = nextUp;
                                            }
                                            else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                            {
                                                nextUp = SFLCalcDistanceToSurface(trans, startPoint, pDeriv,
                                                    csf);
                                                if (nextUp == Point3d.Origin)
                                                {
                                                    showProgressWindow = true;
                                                    break;
                                                }
                                                c3dsRightOnly.Add(nextUp);
                                                startPoint = nextUp;
                                            }
                                            else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                            {
                                                nextUp = SFLCalcSlopeToRelativeElevation(trans, startPoint, pDeriv,
                                                    csf);
                                                c3dsRightOnly.Add(nextUp);
                                                startPoint = nextUp;
                                            }
                                            else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                            {
                                                nextUp = SFLCalcSlopeToElevation(trans, startPoint, pDeriv,
                                                    csf);
                                                c3dsRightOnly.Add(nextUp);
                                                startPoint = nextUp;
                                            }
                                            else if (csf.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                            {
                                                ObjectId surfaceId = ObjectId.Null;
                                                // SFLTargetFL fills surfaceId by reference, and its
                                                // result is checked for the origin like the other
                                                // failing methods.
                                                nextUp = SFLTargetFL(trans, startPoint, pDeriv,
                                                    csf, ref surfaceId);
                                                if(nextUp == Point3d.Origin)
                                                {
                                                    showProgressWindow = true;
                                                    break;
                                                }
                                                c3dsRightOnly.Add(nextUp);
                                                startPoint = nextUp;
                                                if (gfw.SelectedSurface != default(Handle))
                                                {
                                                    // The returned object is queued for the surface only
                                                    // when it exists, the setting asks for the target as
                                                    // a breakline, and it is not already in the list.
                                                    if (surfaceId != ObjectId.Null && csf.DaylightFrequencySettings.AddTargetAsBreakline)
                                                    {
                                                        //*The new magicline surface has been created from the SFLTargetFLmethod - so this value is by reference
                                                        if (!outputSurfaces.Contains(surfaceId))
                                                            outputSurfaces.Add(surfaceId);
                                                    }
                                                }
                                            }
                                            else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                            {
                                                nextUp = SFLCalcSlopeToPolyline(trans, startPoint, pDeriv,
                                                      csf);
                                                if (nextUp == Point3d.Origin)
                                                {
                                                    showProgressWindow = true;
                                                    break;
                                                }
                                                c3dsRightOnly.Add(nextUp);
                                                startPoint = nextUp;
                                            }


                                            //Before we line this point to be used again check for parallel lines
                                            if (csf.CreateParallelLine)
                                            {
                                                // In this first pass the key uses the setting's own
                                                // SelectedSide. One point per station per setting is
                                                // added, so each key traces a line along the parent.
                                                string key_name = csf.GradingChildName + "##" + "##" + csf.SelectedSide.ToString();
                                                if (parallelLines.ContainsKey(key_name))
                                                {
                                                    Point3dCollection workingCollection = new Point3dCollection();
                                                    parallelLines.TryGetValue(key_name, out workingCollection);
                                                    workingCollection.Add(startPoint);
                                                    parallelLines.Remove(key_name);
                                                    parallelLines.Add(key_name, workingCollection);
                                                }
                                                else
                                                {
                                                    Point3dCollection workingCollection = new Point3dCollection();
                                                    workingCollection.Add(startPoint);
                                                    parallelLines.Add(key_name, workingCollection);
                                                }
                                            }

                                            // Right and Both collect into the right list and Left
                                            // into the left list. This matches the direction
                                            // pDeriv was given above.
                                            if (gfw.FamilySelectedSideOption == FamilySideSelectionEnum.Right || gfw.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                            {
                                                allPointsRight.Add(startPoint);
                                            }
                                            else if (gfw.FamilySelectedSideOption == FamilySideSelectionEnum.Left)
                                            {
                                                allPointsLeft.Add(startPoint);
                                            }
                                        }

                                        //* When both sides are selected, calculate the left side going the opposite way
                                        if(gfw.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                        {
                                            currentStartPoint = flTemp.GetPointAtDist(perStation);

                                            pDeriv = flTemp.GetFirstDerivative(currentStartPoint);
                                            pDeriv = pDeriv.GetNormal() * 1;
                                            pDeriv = pDeriv.CrossProduct(Vector3d.ZAxis);
                                            // The right-hand perpendicular is turned half a turn
                                            // about Z, so it points left.
                                            pDeriv = pDeriv.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));

                                            startPoint = currentStartPoint;

                                            for (int i = 0; i < gfw.ChildFeatureLines.Count; i++)
                                            {
                                                Point3dCollection c3dsLeftOnly = new Point3dCollection();
                                                c3dsLeftOnly.Add(startPoint);

                                                ChildFeatureLineWrapper csf = gfw.ChildFeatureLines[i];

                                                Point3d nextUp = new Point3d();

                                                if (csf.SelectedMethod == MethodSelectionEnum.Distance)
                                                {
                                                    nextUp = SFLCalcDistance(trans, startPoint, pDeriv,
                                                        csf);
                                                    c3dsLeftOnly.Add(nextUp);
                                                    startPoint = nextUp;
                                                }
                                                else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                {
                                                    nextUp = SFLCalcDistanceToRelativeElevation(trans, startPoint, pDeriv,
                                                        csf);
                                                    c3dsLeftOnly.Add(nextUp);
                                                    startPoint = nextUp;
                                                }
                                                else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                {
                                                    nextUp = SFLCalcDistanceToElevation(trans, startPoint, pDeriv,
                                                        csf);
                                                    c3dsLeftOnly.Add(nextUp);
                                                    startPoint = nextUp;
                                                }
                                                else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                {
                                                    nextUp = SFLCalcSlopeToSurface(trans, startPoint, pDeriv,
                                                        csf);
                                                    if (nextUp == Point3d.Origin)
                                                    {
                                                        showProgressWindow = true;
                                                        break;
                                                    }
                                                    c3dsLeftOnly.Add(nextUp);
                                                    startPoint = nextUp;
                                                }
                                                else if (csf.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                {
                                                    nextUp = SFLCalcDistanceToSurface(trans, startPoint, pDeriv,
                                                        csf);
                                                    if (nextUp == Point3d.Origin)
                                                    {
                                                        showProgressWindow = true;
                                                        break;
                                                    }
                                                    c3dsLeftOnly.Add(nextUp);
                                                    startPoint = nextUp;
                                                }
                                                else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                {
                                                    nextUp = SFLCalcSlopeToRelativeElevation(trans, startPoint, pDeriv,
                                                        csf);
                                                    c3dsLeftOnly.Add(nextUp);
                                                    startPoint = nextUp;
                                                }
                                                else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                {
                                                    nextUp = SFLCalcSlopeToElevation(trans, startPoint, pDeriv,
                                                        csf);
                                                    c3dsLeftOnly.Add(nextUp);
                                                    startPoint = nextUp;
                                                }
                                                else if (csf.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                                {
                                                    ObjectId surfaceId = ObjectId.Null;
                                                    nextUp = SFLTargetFL(trans, startPoint, pDeriv,
                                                        csf, ref surfaceId);
                                                    if (nextUp == Point3d.Origin)
                                                    {
                                                        showProgressWindow = true;
                                                        break;
                                                    }
                                                    c3dsLeftOnly.Add(nextUp);
                                                    startPoint = nextUp;
                                                    
                                                    if (gfw.SelectedSurface != default(Handle))
                                                    {
                                                        if (surfaceId != ObjectId.Null && csf.DaylightFrequencySettings.AddTargetAsBreakline && !outputSurfaces.Contains(surfaceId))
                                                        {
                                                            outputSurfaces.Add(surfaceId);
                                                        }
                                                    }
                                                }
                                                else if (csf.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                                {
                                                    nextUp = SFLCalcSlopeToPolyline(trans, startPoint, pDeriv,
                                                          csf);
                                                    if (nextUp == Point3d.Origin)
                                                    {
                                                        showProgressWindow = true;
                                                        break;
                                                    }
                                                    c3dsLeftOnly.Add(nextUp);
                                                    startPoint = nextUp;

                                                }
                                                //Before we line this point to be used again check for parallel lines
                                                if (csf.CreateParallelLine)
                                                {
                                                    // Left-pass parallel points are always keyed with
                                                    // Left. They stay apart from first-pass keys unless
                                                    // a setting's SelectedSide is also Left.
                                                    string key_name = csf.GradingChildName + "##" + "##" + ChildSideSelectionEnum.Left.ToString();
                                                    if (parallelLines.ContainsKey(key_name))
                                                    {
                                                        Point3dCollection workingCollection = new Point3dCollection();
                                                        parallelLines.TryGetValue(key_name, out workingCollection);
                                                        workingCollection.Add(startPoint);
                                                        parallelLines.Remove(key_name);
                                                        parallelLines.Add(key_name, workingCollection);
                                                    }
                                                    else
                                                    {
                                                        Point3dCollection workingCollection = new Point3dCollection();
                                                        workingCollection.Add(startPoint);
                                                        parallelLines.Add(key_name, workingCollection);
                                                    }
                                                }
                                                // Every left-pass point, including one reached
                                                // before a later failure, goes into allPointsLeft.
                                                allPointsLeft.Add(startPoint);
                                            }
                                        }

                                        Point3dCollection rightLines = new Point3dCollection();
                                        Point3dCollection leftLines = new Point3dCollection();
                                        
                                        if (gfw.FamilySelectedSideOption == FamilySideSelectionEnum.Right || gfw.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                        {
                                            #region Calc the right side line
                                        
                                            foreach (Point3d point in allPointsRight)
                                            {
                                                rightLines.Add(point);
                                            }
                                        
                                            // The collected right-side points form an open 3D
                                            // polyline. It is turned into a feature line and
                                            // erased, leaving the feature line as the new child at
                                            // this station.
                                            Polyline3d polylineRight = new Polyline3d(Poly3dType.SimplePoly, rightLines, false);

                                            btr.AppendEntity(polylineRight);
                                            trans.AddNewlyCreatedDBObject(polylineRight, true);
                        
                                            ObjectId finalLineRight = FeatureLine.Create("", polylineRight.ObjectId);

                                            // Marks the family as having produced lines; only set,
                                            // never cleared here.
                                            if (!gfw.HasBeenRun)
                                                gfw.HasBeenRun = true;
                        
                                            polylineRight.Erase();
                                            toRemove.Add(finalLineRight);
                                        
                                            using (FeatureLine fLineTemp = finalLineRight.GetObject(OpenMode.ForWrite) as FeatureLine)
                                            {
                                                for (int j = 0; j < fLineTemp.PointsCount; j++)
                                                {
                                                    //Turn all points besides the start and the end into elevation points
                                                    if (j != 0 && j != fLineTemp.PointsCount - 1)
                                                    {                                              
                                                        // Each interior PI is deleted and reinserted as an
                                                        // elevation point at the same position. The index j
                                                        // runs over PointsCount, and each step removes one
                                                        // point and adds one.
                                                        Point3d p = fLineTemp.GetPointAtParameter(j);
                                                        fLineTemp.DeletePIPoint(p);
                                                        try
                                                        {
                                                            fLineTemp.InsertElevationPoint(p);
                                                        }
                                                        catch
                                                        {
                                                            // If inserting at p fails, the point is snapped onto
                                                            // the line. The closest point's Z is combined with
                                                            // p's XY to find a second closest point, and the
                                                            // elevation point is inserted there with p's
                                                            // original Z.
                                                            Point3d center = fLineTemp.GetClosestPointTo(p, false);
                                                            Point3d checkPoint = fLineTemp.GetClosestPointTo(new Point3d(p.X, p.Y, center.Z), false);
                                                            fLineTemp.InsertElevationPoint(new Point3d(checkPoint.X, checkPoint.Y, p.Z));
                                                        }
                                                    }
                                                }                                        
                                                // The new child is linked to the family guid and to
                                                // this parent with normal priority, then takes the
                                                // default child-line layer.
                                                SetLineProperties(gfw.FamilyGuid, fLineTemp.Handle, flTemp.Handle, false);
                                                ApplyFeatureLineLayer(civilDoc, gfw.DefaultChildLineTemplate, fLineTemp);
                                                if (gfw.SelectedSurface != default(Handle))
                                                    outputSurfaces.Add(finalLineRight);
                                            }
                                            
                                            #endregion
                                        }

                                        if (gfw.FamilySelectedSideOption == FamilySideSelectionEnum.Left || gfw.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                        {
                                            #region Calc the left side line

                                            foreach (Point3d point in allPointsLeft)
                                            {
                                                leftLines.Add(point);
                                            }

                                            // The left line is built the same way from
                                            // allPointsLeft, including the PI-to-elevation
                                            // conversion and linking to this parent.
                                            Polyline3d polylineLeft = new Polyline3d(Poly3dType.SimplePoly, leftLines, false);

                                            btr.AppendEntity(polylineLeft);
                                            trans.AddNewlyCreatedDBObject(polylineLeft, true);

                                            ObjectId finalLineLeft = FeatureLine.Create("", polylineLeft.ObjectId);

                                            if (!gfw.HasBeenRun)
                                                gfw.HasBeenRun = true;

                                            polylineLeft.Erase();
                                            toRemove.Add(finalLineLeft);

                                            using (FeatureLine fLineTemp = finalLineLeft.GetObject(OpenMode.ForWrite) as FeatureLine)
                                            {
                                                for (int j = 0; j < fLineTemp.PointsCount; j++)
                                                {
                                                    //Turn all points besides the start and the end into elevation points
                                                    if (j != 0 && j != fLineTemp.PointsCount - 1)
                                                    {                                                  
                                                        Point3d p = fLineTemp.GetPointAtParameter(j);
                                                        fLineTemp.DeletePIPoint(p);
                                                        try
                                                        {
                                                            fLineTemp.InsertElevationPoint(p);
                                                        }
                                                        catch
                                                        {
                                                            Point3d center = fLineTemp.GetClosestPointTo(p, false);
                                                            Point3d checkPoint = fLineTemp.GetClosestPointTo(new Point3d(p.X, p.Y, center.Z), false);
                                                            fLineTemp.InsertElevationPoint(new Point3d(checkPoint.X, checkPoint.Y, p.Z));
                                                        }
                                                    }
                                                }
                                                SetLineProperties(gfw.FamilyGuid, fLineTemp.Handle, flTemp.Handle, false);
                                                ApplyFeatureLineLayer(civilDoc, gfw.DefaultChildLineTemplate, fLineTemp);
                                                if (gfw.SelectedSurface != default(Handle))
                                                    outputSurfaces.Add(finalLineLeft);
                                            }

                                            #endregion
                                        }
                                    }
                                    #endregion

                                    //* Loop through parrallel lines and add them
                                    for (int i = 0; i < parallelLines.Count; i++)
                                    {
                                        // After all stations of this parent, each parallel key
                                        // with two or more points becomes a feature line through
                                        // those station points.
                                        Point3dCollection collect1 = parallelLines.Values.ElementAt(i);
                                        if (collect1.Count > 1)
                                        {
                                            Polyline3d polyline = new Polyline3d(Poly3dType.SimplePoly, collect1, false);
                                            btr.AppendEntity(polyline);
                                            trans.AddNewlyCreatedDBObject(polyline, true);

                                            ObjectId finalLine = FeatureLine.Create("", polyline.ObjectId);
                                            polyline.Erase();
                                            toRemove.Add(finalLine);
                                            using (FeatureLine fLineTemp = finalLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                                            {
                                                // Unlike the GradeExisting branch, these parallel
                                                // lines are linked to the parent with normal
                                                // priority, and the layer comes from the
                                                // ParallelConnectingLines entry matching the name
                                                // before the separator.
                                                SetLineProperties(gfw.FamilyGuid, fLineTemp.Handle, flTemp.Handle, false);
                                                string lineName = parallelLines.Keys.ElementAt(i);
                                                int separatorIndex = lineName.LastIndexOf("##" + "##");
                                                lineName = lineName.Substring(0, separatorIndex);
                                                ChildFeatureLineWrapper tempCHLW = gfw.ParallelConnectingLines.Where(n => n.GradingChildName == lineName).FirstOrDefault();

                                                ApplyFeatureLineLayer(civilDoc, tempCHLW, fLineTemp);
                                                if (gfw.SelectedSurface != default(Handle))
                                                    outputSurfaces.Add(finalLine);
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
                // Commits every conversion, erase and new line at once. The surface work below
                // runs on separate transactions opened by the helpers, if any.
                trans.Commit();
            }

            #region Surface Management
            // Surface updates run only when something was queued and a target surface is chosen.
            if (outputSurfaces.Count > 0 && gfw.SelectedSurface != default(Handle))
            {
                // Boundary existence is read before lines are added, so CreateDontUpdate creates a
                // boundary only when none existed before this step.
                bool boundaryExists = SurfaceBoundaryExists(sms);
                AddLinesToSurface(gfw, outputSurfaces, gfw.SelectedSurface, sms);
                // CreateAndUpdate rebuilds the boundary every run, while CreateDontUpdate creates
                // it only when it was missing. Any other setting leaves the boundary alone.
                if (sms.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                {
                    CreateSurfaceBoundary(sms);
                }
                else if (sms.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate && !boundaryExists)
                {
                    CreateSurfaceBoundary(sms);
                }
            }
            #endregion

            // Graphics flushing is re-enabled and queued, then forced, so the new and erased
            // entities show before the regen.
            doc.TransactionManager.EnableGraphicsFlush(true);
            doc.TransactionManager.QueueForGraphicsFlush();
            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();

            // The regen redraws the drawing before TILEMODE is set back to the value saved at the
            // start.
            ed.Regen();
            Application.SetSystemVariable("TILEMODE", tileDisplayOriginal);            
            // Reported once per run when at least one downward-facing polyline or arc child was
            // skipped.
            if (showSurveyError)
                System.Windows.MessageBox.Show("Some lines were removed because they are facing in a derection unsuported by the grading objects.  This family this handles around the line in the XY plane.");
            // Reported once per run when any grading step signalled failure; the lines graded
            // before the failure are kept.
            if (showProgressWindow)
                System.Windows.MessageBox.Show("Something Failed during execution - please make sure your CL's contain more than one vertice, and you don't have any dot lines");
        }
    }
}
