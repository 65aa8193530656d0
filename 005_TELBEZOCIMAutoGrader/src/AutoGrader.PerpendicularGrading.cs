/*
 * Builds child feature lines for a grading family by grading away from parent feature lines at
 * right angles to them, in one of two modes. In the grade-existing mode it first turns selected
 * polylines, lines, arcs and parcel segments into feature lines. It then pairs each child with its
 * nearest parent, using flat working copies of the parents, and writes elevations onto the child.
 * It does so either by stepping along the child or by casting a perpendicular profile from the
 * parent and projecting it onto the child. In the create-multiple mode it builds new child lines
 * at listed parent stations on the right, left or both sides. Both modes may gather points for
 * parallel connecting lines, and ids meant for the surface are collected so breaklines and
 * boundaries are added after the single transaction commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.C3D.Shared.Extension;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        #region Grade To: Perpendicular
        /// <summary>
        /// Entry point for the perpendicular grading command. It reads the family's mode and
        /// creates or edits feature lines inside one transaction. It then updates the family's
        /// surface, refreshes the display and shows the warnings gathered by the flags below. The
        /// family wrapper is changed in place: its selected child handle list, HasBeenRun and
        /// LastRun are written here. The surface settings are only passed on to the surface helpers
        /// after the commit.
        /// </summary>
        public static void RunPerpendicularCommand(GradingFamilyWrapper gradingFamily, SurfaceManagementSettingsWrapper surfaceSettings)
        {
            // Everything works on the active drawing. The database, editor and Civil document are
            // all taken from it, so the command needs a current document.
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            CivilDocument civDoc = CivilApplication.ActiveDocument;

            // These flags collect problems during the run and are reported only after the commit
            // and the display refresh. The user therefore sees at most one message per kind of
            // problem, not one per object.
            bool conversionToFeatureLines = false;
            bool nonPlanarFeatureLines = false;
            // The horizontal flag covers any child method that could not reach its target
            // (surface, target line or polyline) and returned the origin as its failure result.
            // The vertical flag is kept for the slope-from-both-ends method alone.
            bool unableToCreatePointHorizontal = false;
            bool unableToCreatePointVertical = false;
            // Ids passed to the surface as breaklines after the commit. Parent lines, graded or
            // created children, connecting lines and target feature lines are added here as they
            // are processed.
            ObjectIdCollection objectIds = new ObjectIdCollection();
            // The current snap mode is saved so it can be written back both when the user cancels
            // the conversion prompt and at the end of the command.
            object OSMODE = Autodesk.AutoCAD.ApplicationServices.Core.
                    Application.GetSystemVariable("OSMODE");
            // Snap mode is forced to a fixed value while grading geometry is created. The saved
            // value is restored on cancel and at the end.
            Application.SetSystemVariable("OSMODE", 16512);
            // One progress argument object is reused for every progress update in the run.
            ProgressEventArgs progressArg = new ProgressEventArgs(true, false);

            // All conversions, new lines, elevation edits and erasures happen in this one
            // transaction and are kept only when the Commit near the end is reached. If the method
            // returns early, the transaction is disposed without a commit and rolled back.
            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    // Model space is opened for write because temporary polylines and 3D polylines
                    // are appended to it to seed FeatureLine.Create, and are erased right after.
                    using (BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        RaiseProgressEvent(progressArg, "Creating Child Lines..", "Please wait...");
                        // Gathers the ids of every feature-line-derived entity in model space.
                        // Survey figures also derive from FeatureLine and are excluded by
                        // comparing class names. Ids of feature lines created later in the run are
                        // appended to the same list.
                        List<ObjectId> allFeatureLinesWritable = btr.Cast<ObjectId>().Where(id =>
                            id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))) &&
                            id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name
                            ).ToList();

                        // Grade-existing mode: the children are lines the user picked in the
                        // drawing, and elevations are written onto them rather than new child
                        // lines being built.
                        if (gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            // Declared outside the per-child loop. Once any child definition uses
                            // the slope-from-both-ends method, this stays true for every child
                            // processed after it in this run, and it also switches off the PI
                            // interpolation step for them.
                            bool slopeFromBothDirection = false;
                            // Walks the selected handles from the end. This lets the loop remove
                            // the current handle and append the replacement feature line's handle
                            // without ever visiting the appended handles, since they land above
                            // the index being visited.
                            for (int index = gradingFamily.SelectedChildFeatureLines.Count - 1; index >= 0; index--)
                            {
                                Autodesk.AutoCAD.Geometry.Vector3d normal;
                                Handle handle = gradingFamily.SelectedChildFeatureLines[index];
                                // Turns the stored handle back into an object id in this database.
                                // The class checks below read the id's class without opening the
                                // object.
                                ObjectId objectId = db.GetObjectId(false, handle, 0);
                                // Check to see if the selected line is a Polyline or Line
                                if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))) ||
                                    objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Line))) ||
                                    objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))) ||
                                    objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ParcelSegment))))
                                {
                                    // The confirmation is asked only once per run, at the first
                                    // convertible object. After OK, the flag stops any further
                                    // prompts.
                                    if (!conversionToFeatureLines)
                                    {
                                        // The family name is put in the prompt so the user knows
                                        // whose child selection will be changed by the conversion.
                                        if (System.Windows.MessageBox.Show("Grading Family: " + gradingFamily.FamilyName + "'s child line selection set contains Polylines, Lines, Arcs or Parcel Segments. Auto Grader will convert these into Feature Lines. Would you like to proceed?",
                                            "Convert to Feature Lines?",
                                            System.Windows.MessageBoxButton.OKCancel,
                                            System.Windows.MessageBoxImage.Information) == System.Windows.MessageBoxResult.OK)
                                        {
                                            conversionToFeatureLines = true;
                                        }
                                        else
                                        {
                                            // On cancel the snap mode is restored and the method
                                            // returns. Because the prompt comes at the first
                                            // convertible object, no handle has been removed yet,
                                            // and the uncommitted transaction rolls back when
                                            // disposed.
                                            Application.SetSystemVariable("OSMODE", OSMODE);
                                            return;
                                        }
                                    }

                                    // The source handle is dropped before conversion, and the new
                                    // feature line's handle is appended below. When the object is
                                    // skipped as non-planar the handle is not put back, so that
                                    // object takes no part in grading.
                                    gradingFamily.SelectedChildFeatureLines.Remove(handle);

                                    // Each source type is opened for write so it can be erased
                                    // once its feature line exists.
                                    if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                                    {
                                        using (Autodesk.AutoCAD.DatabaseServices.Polyline polyline = objectId.GetObject(OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline)
                                        {
                                            // A polyline whose plane normal has a Z of exactly -1
                                            // faces down the Z axis. It is flagged with the
                                            // non-planar warning, left in the drawing and skipped.
                                            normal = polyline.GetPlane().Normal;
                                            if (normal.Z == -1)
                                            {
                                                if (!nonPlanarFeatureLines)
                                                {
                                                    nonPlanarFeatureLines = true;
                                                }
                                                continue;
                                            }
                                            // FeatureLine.Create builds an unnamed feature line
                                            // from the entity's id. The new line's handle joins
                                            // the selection and its id joins the model-space list,
                                            // and the source entity is erased so only the feature
                                            // line remains.
                                            var flId = FeatureLine.Create("", polyline.ObjectId);
                                            using (var fl = flId.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                gradingFamily.SelectedChildFeatureLines.Add(fl.Handle);
                                                allFeatureLinesWritable.Add(flId);
                                            }
                                            polyline.Erase();
                                        }
                                    }
                                    else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Line))))
                                    {
                                        // Lines go straight to conversion with no plane test, then
                                        // the line is erased in the same way.
                                        using (Autodesk.AutoCAD.DatabaseServices.Line line = objectId.GetObject(OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Line)
                                        {
                                            var flId = FeatureLine.Create("", line.ObjectId);
                                            using (var fl = flId.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                gradingFamily.SelectedChildFeatureLines.Add(fl.Handle);
                                                allFeatureLinesWritable.Add(flId);
                                            }
                                            line.Erase();
                                        }
                                    }
                                    else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
                                    {
                                        using (Autodesk.AutoCAD.DatabaseServices.Arc arc = objectId.GetObject(OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Arc)
                                        {
                                            // Arcs get the same downward-normal test as polylines:
                                            // a plane normal Z of -1 flags the warning and skips
                                            // the arc.
                                            normal = arc.GetPlane().Normal;
                                            if (normal.Z == -1)
                                            {
                                                if (!nonPlanarFeatureLines)
                                                {
                                                    nonPlanarFeatureLines = true;
                                                }
                                                continue;
                                            }

                                            var flId = FeatureLine.Create("", arc.ObjectId);
                                            using (var fl = flId.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                gradingFamily.SelectedChildFeatureLines.Add(fl.Handle);
                                                allFeatureLinesWritable.Add(flId);
                                            }
                                            arc.Erase();
                                        }
                                    }
                                    else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ParcelSegment))))
                                    {
                                        using (ParcelSegment segment = objectId.GetObject(OpenMode.ForWrite) as ParcelSegment)
                                        {
                                            // The segment's base curve is converted only when it
                                            // is a lightweight polyline. Any other curve type is
                                            // reported with the non-planar warning and skipped,
                                            // leaving the segment in place.
                                            var curve = segment.BaseCurve as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                            if (curve == null)
                                            {
                                                nonPlanarFeatureLines = true;
                                                continue;
                                            }

                                            // The base curve is appended to model space so
                                            // FeatureLine.Create gets a database-resident id.
                                            // After conversion both that curve and the parcel
                                            // segment itself are erased.
                                            btr.AppendEntity(curve);
                                            tr.AddNewlyCreatedDBObject(curve, true);
                                            var flId = FeatureLine.Create("", curve.ObjectId);
                                            using (var fl = flId.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                gradingFamily.SelectedChildFeatureLines.Add(fl.Handle);
                                                allFeatureLinesWritable.Add(flId);
                                            }

                                            curve.Erase();
                                            segment.Erase();
                                        }
                                    }
                                }
                            }

                            // Maps each flat working copy of a parent (key) to the handle of its
                            // original parent (value). The copies exist only for the plan-distance
                            // search and are erased at the end of this branch.
                            Dictionary<ObjectId, Handle> newParentFeatureLines = new Dictionary<ObjectId, Handle>();
                            foreach (Handle parentFeatureLineHandle in gradingFamily.ParentFeatureLines)
                            {
                                // Every parent handle in the family gets a flat copy, whether or
                                // not any child ends up graded to it.
                                ObjectId parentLineId = db.GetObjectId(false, parentFeatureLineHandle, 0);
                                using (Autodesk.Civil.DatabaseServices.FeatureLine featureLine = parentLineId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                {
                                    // Holds one bulge per PI index, so curved segments of the
                                    // parent carry over into the flat copy.
                                    Dictionary<int, double> stationPointDictionary = new Dictionary<int, double>();

                                    //Get the FL Point Collections
                                    Point3dCollection flPointCollection = featureLine.GetPoints(FeatureLinePointType.PIPoint);

                                    // Bulges are read from a clone of the parent, which the using
                                    // block disposes. The original parent itself is not changed
                                    // here.
                                    using (var clone = featureLine.Clone() as FeatureLine)
                                    {
                                        for (int i = 0; i < flPointCollection.Count; i++)
                                        {
                                            // For a closed parent, or one whose start and end
                                            // points coincide, the last PI is given the bulge of
                                            // segment 0. For an open parent the last PI starts no
                                            // segment and gets 0. Every other PI gets the bulge of
                                            // the segment starting at it; with four PIs on an open
                                            // line that is segments 0, 1, 2, then 0.
                                            if ((featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint) && i == flPointCollection.Count - 1)
                                            {
                                                stationPointDictionary.Add(i, clone.GetBulge(0));
                                                continue;
                                            }
                                            if (i == flPointCollection.Count - 1)
                                            {
                                                stationPointDictionary.Add(i, 0);
                                                continue;
                                            }
                                            stationPointDictionary.Add(i, clone.GetBulge(i));
                                        }
                                    }

                                    // The flat copy is a lightweight polyline built from the PI X
                                    // and Y values only. It therefore sits at elevation 0, has
                                    // zero widths and is not marked closed.
                                    Autodesk.AutoCAD.DatabaseServices.Polyline p = new Autodesk.AutoCAD.DatabaseServices.Polyline();
                                    for (var i = 0; i < flPointCollection.Count; i++)
                                    {
                                        Point3d point = flPointCollection[i];
                                        if ((featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint) && i == flPointCollection.Count - 1)
                                        {
                                            // Bulges are read back by position with ElementAt.
                                            // This relies on the dictionary enumerating in the
                                            // order the indices 0 to n-1 were added.
                                            p.AddVertexAt(i, new Autodesk.AutoCAD.Geometry.Point2d(point.X, point.Y), stationPointDictionary.Values.ElementAt(0), 0, 0);
                                            continue;
                                        }
                                        if (i == flPointCollection.Count - 1)
                                        {
                                            p.AddVertexAt(i, new Autodesk.AutoCAD.Geometry.Point2d(point.X, point.Y), 0, 0, 0);
                                            continue;
                                        }

                                        p.AddVertexAt(i, new Autodesk.AutoCAD.Geometry.Point2d(point.X, point.Y), stationPointDictionary.Values.ElementAt(i), 0, 0);
                                    }

                                    // The polyline must be in the database before
                                    // FeatureLine.Create can use its id. It is erased right after,
                                    // leaving only the flat feature line.
                                    btr.AppendEntity(p);
                                    tr.AddNewlyCreatedDBObject(p, true);

                                    var flId = FeatureLine.Create("", p.ObjectId);
                                    // The flat line's id is the key so later loops can open it.
                                    // The original handle is the value so the matching real parent
                                    // can be found again.
                                    newParentFeatureLines.Add(flId, parentFeatureLineHandle);
                                    p.Erase();
                                }
                            }
                            // Records which original parents have already had their old family
                            // children cleared. This makes the clearing run once per parent even
                            // when several children grade to it.
                            List<Handle> parentLinesHandles = new List<Handle>();
                            // Points for parallel connecting lines, keyed by child definition
                            // name, a '-' and the parent handle. Each entry pairs a created point
                            // with the parent station it came from, so the points can be sorted
                            // along the parent before a line is drawn through them.
                            Dictionary<string, List<Tuple<Point3d, double>>> parallelConnectingLinesPoints = new Dictionary<string, List<Tuple<Point3d, double>>>();

                            foreach (Handle childFeatureLineHandle in gradingFamily.SelectedChildFeatureLines)
                            {

                                // Progress is the child's 1-based position times 100, divided by
                                // the number of selected children in integer arithmetic. The 3rd
                                // of 4 children reports 75.
                                RaiseProgressEvent(progressArg, "Creating Child Lines..", "Please wait...", ((gradingFamily.SelectedChildFeatureLines.IndexOf(childFeatureLineHandle) + 1) * 100) / gradingFamily.SelectedChildFeatureLines.Count);

                                ObjectId slopeToLineId = db.GetObjectId(false, childFeatureLineHandle, 0);
                                // The child is opened for write because its vertex elevations and
                                // elevation points are rewritten below.
                                using (var slopeToLine = slopeToLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    // Search state for the nearest parent. The index stays -1 when
                                    // no parent qualifies. lowestDistance holds the smallest plan
                                    // gap found and is reused later as the offset for an
                                    // interpolated start elevation. elevation becomes the original
                                    // parent's Z at the nearest point.
                                    int parentLineIndex = -1;
                                    // Although its name suggests a point on the parent, this ends
                                    // up holding the end of the child away from the parent. It is
                                    // used later to tell which side of the parent the child lies
                                    // on.
                                    Point3d closestParentLinePointToSlopeToLine = Point3d.Origin;
                                    Point3d parentFeatureLinePoint = Point3d.Origin;
                                    double lowestDistance = double.MaxValue;
                                    double elevation = 0;

                                    // Each flat copy is tested against both ends of the child, and
                                    // only the nearer end counts for that parent. A parent
                                    // replaces the current best only when that nearer gap is lower
                                    // than any seen so far.
                                    for (var i = 0; i < newParentFeatureLines.Count; i++)
                                    {
                                        ObjectId parentLineId = newParentFeatureLines.ElementAt(i).Key;
                                        using (var parentLine = parentLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            // The child's end points are dropped to Z 0 before the
                                            // search because the flat copies lie at elevation 0.
                                            Point3d closestParentStartPointToSlopeToStartPoint = parentLine.GetClosestPointTo(new Point3d(slopeToLine.StartPoint.X, slopeToLine.StartPoint.Y, 0), false);
                                            Point3d closestParentEndPointToSlopeToPoint = parentLine.GetClosestPointTo(new Point3d(slopeToLine.EndPoint.X, slopeToLine.EndPoint.Y, 0), false);

                                            // The search is repeated in 2D so that any Z left on
                                            // the closest points cannot affect the gaps being
                                            // compared.
                                            Point2d startPoint2d = new Point2d(slopeToLine.StartPoint.X, slopeToLine.StartPoint.Y);
                                            Point2d endPoint2d = new Point2d(slopeToLine.EndPoint.X, slopeToLine.EndPoint.Y);
                                            Point2d closestParentStartPointToSlopeToStartPoint2d = new Point2d(closestParentStartPointToSlopeToStartPoint.X, closestParentStartPointToSlopeToStartPoint.Y);
                                            Point2d closestParentEndPointToSlopeToEndPoint2d = new Point2d(closestParentEndPointToSlopeToPoint.X, closestParentEndPointToSlopeToPoint.Y);
                                            var distanceToStart2d = closestParentStartPointToSlopeToStartPoint2d.GetDistanceTo(startPoint2d);
                                            var distanceToEnd2d = closestParentEndPointToSlopeToEndPoint2d.GetDistanceTo(endPoint2d);

                                            // When the child's start is the nearer end, its end is
                                            // kept as the far point. If both gaps are exactly
                                            // equal, neither branch runs and this parent cannot be
                                            // chosen for the child.
                                            if (distanceToStart2d < distanceToEnd2d)
                                            {
                                                if (distanceToStart2d < lowestDistance)
                                                {
                                                    closestParentLinePointToSlopeToLine = slopeToLine.EndPoint;
                                                    lowestDistance = distanceToStart2d;
                                                    // The real parent is reached through the dictionary
                                                    // value. Its position in the family's parent list is
                                                    // stored for the lookup after the search.
                                                    Handle handleKey = newParentFeatureLines.ElementAt(i).Value;
                                                    parentLineIndex = gradingFamily.ParentFeatureLines.IndexOf(handleKey);

                                                    ObjectId parentLineOriginalId = db.GetObjectId(false, handleKey, 0);
                                                    using (Autodesk.Civil.DatabaseServices.FeatureLine originalParentLine = parentLineOriginalId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                                    {
                                                        // The station of the plan-nearest point is measured
                                                        // on the original parent, and the original's point
                                                        // at that station supplies the 3D Z that the child's
                                                        // anchored end will be set to.
                                                        var distAtPoint = originalParentLine.GetDistAtPoint(closestParentStartPointToSlopeToStartPoint);
                                                        parentFeatureLinePoint = originalParentLine.GetPointAtDist(distAtPoint);

                                                        // The surface can, and usually does, differ from the original line and can have
                                                        // very different elevations.  The idea here is to keep the new line planar to grade.
                                                        elevation = parentFeatureLinePoint.Z;

                                                    }
                                                }
                                            }
                                            else if (distanceToEnd2d < distanceToStart2d && distanceToEnd2d < lowestDistance)
                                            {
                                                // Mirror of the branch above: the child's end is the
                                                // nearer one, so its start is kept as the far point
                                                // and the parent's Z is taken at the point nearest
                                                // the child's end.
                                                closestParentLinePointToSlopeToLine = slopeToLine.StartPoint;
                                                lowestDistance = distanceToEnd2d;
                                                Handle handleKey = newParentFeatureLines.ElementAt(i).Value;
                                                parentLineIndex = gradingFamily.ParentFeatureLines.IndexOf(handleKey);

                                                ObjectId parentLineOriginalId = db.GetObjectId(false, handleKey, 0);
                                                using (Autodesk.Civil.DatabaseServices.FeatureLine originalParentLine = parentLineOriginalId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                                {
                                                    var distAtPoint = originalParentLine.GetDistAtPoint(closestParentEndPointToSlopeToPoint);
                                                    parentFeatureLinePoint = originalParentLine.GetPointAtDist(distAtPoint);

                                                    // The surface can, and usually does, differ from the original line and can have
                                                    // very different elevations.  The idea here is to keep the new line planar to grade.
                                                    elevation = parentFeatureLinePoint.Z;
                                                }
                                            }
                                        }
                                    }

                                    // A child with no qualifying parent is left unchanged: it gets
                                    // no elevations, no formatting and no breakline entry.
                                    if (parentLineIndex != -1)
                                    {
                                        // From here on the real parent is used, not its flat copy.
                                        ObjectId parentLineOriginalId = db.GetObjectId(false, gradingFamily.ParentFeatureLines[parentLineIndex], 0);
                                        using (Autodesk.Civil.DatabaseServices.FeatureLine parentLine = parentLineOriginalId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                        {
                                            //if this is the first parent line gradededwith the entire family
                                            //we need to apply any selected properties from the family feature line they were graded too

                                            if (!parentLinesHandles.Contains(parentLine.Handle))
                                            {
                                                bool applyFormatting = true;
                                                // Old child lines of this family tied to this parent
                                                // are removed once, the first time any child is
                                                // graded to it. The formatting flag is passed as
                                                // true in this mode and as false in the
                                                // create-multiple mode.
                                                ClearPreviouslyCreatedFamilyChildLines(tr, doc, db, gradingFamily, parentLineOriginalId, applyFormatting);
                                                parentLinesHandles.Add(parentLine.Handle);
                                            }

                                            // The parent joins the breakline list only when a
                                            // surface handle is set and the family asks for parent
                                            // lines on the surface. The Contains check stops it
                                            // from being listed once per child.
                                            if (gradingFamily.SelectedSurface != default && gradingFamily.AddParentLinesToSurface)
                                            {
                                                if (!objectIds.Contains(parentLineOriginalId))
                                                {
                                                    objectIds.Add(parentLineOriginalId);
                                                }
                                            }
                                            // Side test: the child's far end is compared with the
                                            // parent's direction near it to decide whether the
                                            // child lies to the left or the right of the parent.
                                            Point3d transformedStartingPoint = closestParentLinePointToSlopeToLine;
                                            Vector3d dirVect = Vector3d.ZAxis;
                                            Vector3d startingPointVector;
                                            Vector3d tangent;

                                            // The parent is opened again as a plain Curve in this
                                            // transaction to get its closest point and tangent.
                                            using (Curve curve = tr.GetObject(parentLine.ObjectId, OpenMode.ForRead) as Curve)
                                            {
                                                // Although named param, this is a point on the
                                                // parent, not a curve parameter, and it is passed as
                                                // a point to GetFirstDerivative.
                                                var param = curve.GetClosestPointTo(transformedStartingPoint, false);
                                                // If the closest point is the start or end, it will screw up the 
                                                // calculation.  Move closer.
                                                if (param == curve.StartPoint)
                                                {
                                                    // The point is moved 0.010 units along the curve
                                                    // from the start, so the tangent is taken inside the
                                                    // curve rather than at its end.
                                                    param = curve.GetPointAtDist(0.010);
                                                }
                                                else if (param == curve.EndPoint)
                                                {
                                                    // At the end point the same nudge goes the other
                                                    // way: the point's station minus 0.010. For a parent
                                                    // 250 long, the tangent is taken at 249.99.
                                                    var dist = curve.GetDistAtPoint(param);
                                                    param = curve.GetPointAtDist(dist - 0.010);
                                                }
                                                // Vector from the point on the parent to the child's
                                                // far end. The sign of its dot product with the
                                                // left-pointing normal decides the side.
                                                startingPointVector = transformedStartingPoint - param;
                                                tangent = curve.GetFirstDerivative(param);
                                            }

                                            // Z crossed with the tangent gives a horizontal vector
                                            // pointing to the left of the parent's direction. A
                                            // tangent along +X gives +Y.
                                            Vector3d normal = dirVect.CrossProduct(tangent);
                                            bool flipped;
                                            // A negative dot product means the far end lies to the
                                            // right. With tangent +X and the far end 3 units
                                            // toward -Y, the product is -3 and flipped becomes
                                            // true. A product of exactly 0 counts as left.
                                            if (normal.DotProduct(startingPointVector) < 0)
                                            {
                                                flipped = true;
                                            }
                                            else
                                            {
                                                flipped = false;
                                            }
                                            // A second, 3D check picks which end of the child
                                            // touches the parent: whichever of the child's start
                                            // and end is nearer the parent point closest to the
                                            // child's start.
                                            var startPointOnParentLine = parentLine.GetClosestPointTo(slopeToLine.StartPoint, false);
                                            var distanceToStart = startPointOnParentLine.DistanceTo(slopeToLine.StartPoint);
                                            var distanceToEnd = startPointOnParentLine.DistanceTo(slopeToLine.EndPoint);
                                            // Records which end of the child was anchored, so the
                                            // same vertex can be set again later in the
                                            // perpendicular branch.
                                            bool setStart = false;
                                            Point3d stationStart;

                                            // stationStart keeps the anchored end with the
                                            // elevation it had before this edit. The vertex is
                                            // then set to the parent's Z, and
                                            // parentFeatureLinePoint is read again from the child
                                            // so it carries the new Z.
                                            if (distanceToStart < distanceToEnd)
                                            {
                                                stationStart = slopeToLine.StartPoint;
                                                // The vertex index comes from searching all of the
                                                // child's points for its start point.
                                                // SetPointElevation then changes only that vertex's
                                                // Z.
                                                var index = slopeToLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(slopeToLine.StartPoint);
                                                slopeToLine.SetPointElevation(index, elevation);
                                                parentFeatureLinePoint = slopeToLine.StartPoint;
                                                setStart = true;
                                            }
                                            else
                                            {
                                                stationStart = slopeToLine.EndPoint;
                                                // Same as above for an anchored end at the child's
                                                // end point.
                                                var index = slopeToLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(slopeToLine.EndPoint);
                                                slopeToLine.SetPointElevation(index, elevation);
                                                parentFeatureLinePoint = slopeToLine.EndPoint;
                                            }

                                            // Along-child measuring: distances are stepped along
                                            // the child itself from its anchored end through the
                                            // FindExisting helpers. The other branch instead
                                            // builds a perpendicular profile from the parent and
                                            // projects it onto the child.
                                            if (gradingFamily.GradeExistingSettings.SelectedMeasureOption == MeasureSelectionEnum.AlongChild)
                                            {
                                                Point3d previousCreatedPoint = parentFeatureLinePoint;
                                                // The anchored end's station on the parent drives
                                                // the range filter below and orders this child's
                                                // connecting-line points.
                                                var curveStation = parentLine.GetDistAtPoint(previousCreatedPoint);
                                                // Range filter. When MinRange is below MaxRange,
                                                // stations outside the closed range are skipped:
                                                // with 10 and 50, station 60 is skipped. When
                                                // MinRange is above MaxRange, stations strictly
                                                // between them are skipped: with 100 and 50, station
                                                // 75 is skipped while 30 and 120 are kept. Equal
                                                // values skip nothing.
                                                if (gradingFamily.SelectedStationingOption == Enums.StationingSelectionEnum.Range)
                                                {
                                                    if (gradingFamily.MinRange < gradingFamily.MaxRange)
                                                    {
                                                        if (curveStation < gradingFamily.MinRange || curveStation > gradingFamily.MaxRange)
                                                        {
                                                            // continue goes on to the next selected child. This
                                                            // child keeps the parent Z just written on its
                                                            // anchored end, but gets no further grading,
                                                            // formatting or breakline entry.
                                                            continue;
                                                        }
                                                    }
                                                    else if ((curveStation < gradingFamily.MinRange) && (curveStation > gradingFamily.MaxRange))
                                                    {
                                                        continue;
                                                    }
                                                }
                                                // Old elevation points on the child are cleared
                                                // first so that new results are not mixed with
                                                // earlier ones. A point that cannot be deleted is
                                                // left in place and its error ignored.
                                                foreach (Point3d item in slopeToLine.GetPoints(FeatureLinePointType.ElevationPoint))
                                                {
                                                    try
                                                    {
                                                        slopeToLine.DeleteElevationPoint(item);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }

                                                // Results to be written onto the child, in the order
                                                // the family's child definitions produce them.
                                                Point3dCollection addedFeatureLinePoints = new Point3dCollection();
                                                // The child definitions form a chain: each method
                                                // starts from the point the previous one produced. A
                                                // break stops the chain for this child but keeps the
                                                // points already gathered.
                                                for (var i = 0; i < gradingFamily.ChildFeatureLines.Count; i++)
                                                {
                                                    var childFeatureLine = gradingFamily.ChildFeatureLines[i];
                                                    Point3d pointCreated;
                                                    // Distance methods step the child's station forward
                                                    // when grading from the child's start, and backward
                                                    // when grading from its end. The chain stops when
                                                    // the target leaves the child. From station 0 with
                                                    // Distance 10 on a child 25 long, the targets are
                                                    // 10, then 20, and then 30 breaks.
                                                    if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceAtSlope)
                                                    {
                                                        var slopeStation = slopeToLine.GetDistAtPoint(previousCreatedPoint);
                                                        var distanceTo = -1.0d;
                                                        if (distanceToStart < distanceToEnd)
                                                        {
                                                            distanceTo = slopeStation + childFeatureLine.Distance;
                                                        }
                                                        else
                                                        {
                                                            distanceTo = slopeStation - childFeatureLine.Distance;
                                                        }

                                                        if (distanceTo > slopeToLine.Length2D || distanceTo < 0)
                                                        {
                                                            break;
                                                        }

                                                        // The helper takes the target station and returns
                                                        // the point to use on the child. That point becomes
                                                        // the start for the next definition.
                                                        pointCreated = FindExistingPerpendicularDistanceAtSlopePoint(tr, previousCreatedPoint, slopeToLine, childFeatureLine, distanceTo);
                                                        previousCreatedPoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                    {
                                                        // Same station stepping and bounds check as for
                                                        // distance at slope; only the helper that sets the
                                                        // elevation differs.
                                                        var slopeStation = slopeToLine.GetDistAtPoint(previousCreatedPoint);
                                                        var distanceTo = -1.0d;
                                                        if (distanceToStart < distanceToEnd)
                                                        {
                                                            distanceTo = slopeStation + childFeatureLine.Distance;
                                                        }
                                                        else
                                                        {
                                                            distanceTo = slopeStation - childFeatureLine.Distance;
                                                        }

                                                        if (distanceTo > slopeToLine.Length2D || distanceTo < 0)
                                                        {
                                                            break;
                                                        }

                                                        pointCreated = FindExistingPerpendicularDistanceToRelativeElevationPoint(tr, previousCreatedPoint, slopeToLine, childFeatureLine, distanceTo);
                                                        previousCreatedPoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                    {
                                                        // Same station stepping again, with the elevation
                                                        // rule left to its helper.
                                                        var slopeStation = slopeToLine.GetDistAtPoint(previousCreatedPoint);
                                                        var distanceTo = -1.0d;
                                                        if (distanceToStart < distanceToEnd)
                                                        {
                                                            distanceTo = slopeStation + childFeatureLine.Distance;
                                                        }
                                                        else
                                                        {
                                                            distanceTo = slopeStation - childFeatureLine.Distance;
                                                        }

                                                        if (distanceTo > slopeToLine.Length2D || distanceTo < 0)
                                                        {
                                                            break;
                                                        }

                                                        pointCreated = FindExistingPerpendicularDistanceToElevationPoint(tr, previousCreatedPoint, slopeToLine, childFeatureLine, distanceTo);
                                                        previousCreatedPoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                    {
                                                        // Slope to surface needs a heading rather than a
                                                        // distance. A point 0.01 further along the child in
                                                        // the grading direction supplies it.
                                                        var slopeStation = slopeToLine.GetDistAtPoint(previousCreatedPoint);
                                                        Point3d pointAtOne = Point3d.Origin;
                                                        if (distanceToStart < distanceToEnd)
                                                        {
                                                            pointAtOne = slopeToLine.GetPointAtDist(slopeStation + 0.01);
                                                        }
                                                        else
                                                        {
                                                            pointAtOne = slopeToLine.GetPointAtDist(slopeStation - 0.01);
                                                        }


                                                        // An origin result from the probe is treated as
                                                        // failure: it sets the target-not-found flag and
                                                        // stops the chain.
                                                        if (pointAtOne == Point3d.Origin)
                                                        {
                                                            unableToCreatePointHorizontal = true;
                                                            break;
                                                        }

                                                        // The heading is flattened to plan and normalized,
                                                        // so only its horizontal direction is passed to the
                                                        // helper.
                                                        Vector3d direction = previousCreatedPoint.GetVectorTo(pointAtOne);
                                                        normal = new Vector3d(direction.X, direction.Y, 0);
                                                        direction = normal.GetNormal();
                                                        pointCreated = FindExistingSlopeToSurfacePoint(tr, previousCreatedPoint, slopeToLine, childFeatureLine, direction);
                                                        // An origin result means failure here as well, and
                                                        // the chain stops with the warning flag set.
                                                        if (pointCreated == Point3d.Origin)
                                                        {
                                                            unableToCreatePointHorizontal = true;
                                                            break;
                                                        }
                                                        previousCreatedPoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                    {
                                                        // Distance to surface uses the same station stepping
                                                        // and bounds check, and also treats an origin result
                                                        // as failure.
                                                        var slopeStation = slopeToLine.GetDistAtPoint(previousCreatedPoint);
                                                        var distanceTo = -1.0d;
                                                        if (distanceToStart < distanceToEnd)
                                                        {
                                                            distanceTo = slopeStation + childFeatureLine.Distance;
                                                        }
                                                        else
                                                        {
                                                            distanceTo = slopeStation - childFeatureLine.Distance;
                                                        }

                                                        if (distanceTo > slopeToLine.Length2D || distanceTo < 0)
                                                        {
                                                            break;
                                                        }

                                                        pointCreated = FindExistingDistanceToSurfacePoint(tr, previousCreatedPoint, slopeToLine, childFeatureLine, distanceTo);
                                                        if (pointCreated == Point3d.Origin)
                                                        {
                                                            unableToCreatePointHorizontal = true;
                                                            break;
                                                        }
                                                        previousCreatedPoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                    {
                                                        // The length along the child is the rise divided by
                                                        // the grade. Elevation 2 at Slope 4 percent gives 2
                                                        // / 0.04 = 50. Abs keeps the length positive, and
                                                        // the grading direction sets the sign of the step. A
                                                        // zero slope with a nonzero rise gives an infinite
                                                        // length, which fails the bounds check and stops the
                                                        // chain.
                                                        var slopeStation = slopeToLine.GetDistAtPoint(previousCreatedPoint);
                                                        var elev = childFeatureLine.Elevation;
                                                        var grade = childFeatureLine.Slope / 100;
                                                        var length = Math.Abs(elev / grade);
                                                        var distanceTo = -1.0d;
                                                        if (distanceToStart < distanceToEnd)
                                                        {
                                                            distanceTo = slopeStation + length;
                                                        }
                                                        else
                                                        {
                                                            distanceTo = slopeStation - length;
                                                        }

                                                        if (distanceTo > slopeToLine.Length2D || distanceTo < 0)
                                                        {
                                                            break;
                                                        }
                                                        pointCreated = FindExistingSlopeToRelativeElevationPoint(tr, previousCreatedPoint, slopeToLine, childFeatureLine, distanceTo);
                                                        previousCreatedPoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                    {
                                                        var slopeStation = slopeToLine.GetDistAtPoint(previousCreatedPoint);
                                                        // Slope to elevation uses the drop from the previous
                                                        // point to the target. Previous Z 105, Elevation 100
                                                        // and Slope 5 give 5 / 0.05 = 100 units along the
                                                        // child.
                                                        var elev = previousCreatedPoint.Z - childFeatureLine.Elevation;
                                                        var grade = childFeatureLine.Slope / 100;
                                                        var length = Math.Abs(elev / grade);
                                                        var distanceTo = -1.0d;
                                                        if (distanceToStart < distanceToEnd)
                                                        {
                                                            distanceTo = slopeStation + length;
                                                        }
                                                        else
                                                        {
                                                            distanceTo = slopeStation - length;
                                                        }

                                                        if (distanceTo > slopeToLine.Length2D || distanceTo < 0)
                                                        {
                                                            break;
                                                        }
                                                        pointCreated = FindExistingSlopeToElevationPoint(tr, previousCreatedPoint, slopeToLine, childFeatureLine, distanceTo);
                                                        previousCreatedPoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                                                    {
                                                        // Slope to end targets the child's far end. The
                                                        // distance passed is what remains between the
                                                        // current station and that end: when grading from
                                                        // the start, a child 100 long at station 60 gives
                                                        // 40.
                                                        Point3d point = Point3d.Origin;
                                                        var slopeStation = slopeToLine.GetDistAtPoint(previousCreatedPoint);
                                                        var distanceTo = -1.0d;
                                                        if (distanceToStart < distanceToEnd)
                                                        {
                                                            point = slopeToLine.EndPoint;
                                                            distanceTo = slopeToLine.Length2D - slopeStation;
                                                        }
                                                        else
                                                        {
                                                            point = slopeToLine.StartPoint;
                                                            distanceTo = slopeStation;
                                                        }

                                                        // An end lying exactly at the origin is treated like
                                                        // a failure and stops the chain, but without setting
                                                        // a warning flag.
                                                        if (point == Point3d.Origin)
                                                        {
                                                            break;
                                                        }

                                                        pointCreated = FindExistingSlopeToEndPoint(tr, previousCreatedPoint, slopeToLine, childFeatureLine, point, distanceTo);
                                                        previousCreatedPoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                    {
                                                        // Terminate at surface also targets the child's far
                                                        // end, but passes no distance and lets its helper
                                                        // find the point.
                                                        Point3d point = Point3d.Origin;
                                                        if (distanceToStart < distanceToEnd)
                                                        {
                                                            point = slopeToLine.EndPoint;
                                                        }
                                                        else
                                                        {
                                                            point = slopeToLine.StartPoint;
                                                        }

                                                        if (point == Point3d.Origin)
                                                        {
                                                            break;
                                                        }

                                                        // An origin result stops the chain with the
                                                        // target-not-found warning.
                                                        pointCreated = FindExistingTerminateAtSurfacePoint(tr, slopeToLine, childFeatureLine, point);
                                                        if (pointCreated == Point3d.Origin)
                                                        {
                                                            unableToCreatePointHorizontal = true;
                                                            break;
                                                        }
                                                        previousCreatedPoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints)
                                                    {
                                                        // Marks the run for the two-ended edit below. The
                                                        // helper gets the previous point, and an origin
                                                        // result sets the mid-point warning rather than the
                                                        // target one.
                                                        slopeFromBothDirection = true;
                                                        pointCreated = FindExistingGradeFromBothEndsPoint(tr, slopeToLine, childFeatureLine, previousCreatedPoint);
                                                        if (pointCreated == Point3d.Origin)
                                                        {
                                                            unableToCreatePointVertical = true;
                                                            break;
                                                        }
                                                        previousCreatedPoint = pointCreated;
                                                    }

                                                    // Reached after every definition that did not break,
                                                    // so the list grows by one point per completed
                                                    // definition.
                                                    addedFeatureLinePoints.Add(previousCreatedPoint);

                                                    // Connecting-line points are grouped per definition
                                                    // and parent, so every child graded to the same
                                                    // parent adds to one line per definition.
                                                    if (childFeatureLine.CreateParallelLine)
                                                    {
                                                        // The handle's text form is hexadecimal. The
                                                        // connecting-line pass later parses the text after
                                                        // the last '-' back with base 16.
                                                        string fullName = childFeatureLine.GradingChildName + "-" + parentLine.Handle.ToString();

                                                        if (parallelConnectingLinesPoints.ContainsKey(fullName))
                                                        {
                                                            // The stored list is changed in place and then
                                                            // stored again under the same key.
                                                            List<Tuple<Point3d, double>> pointAndCurveStation;
                                                            parallelConnectingLinesPoints.TryGetValue(fullName, out pointAndCurveStation);
                                                            pointAndCurveStation.Add(new Tuple<Point3d, double>(previousCreatedPoint, curveStation));
                                                            parallelConnectingLinesPoints.Remove(fullName);
                                                            parallelConnectingLinesPoints.Add(fullName, pointAndCurveStation);
                                                        }
                                                        else
                                                        {
                                                            List<Tuple<Point3d, double>> pointAndCurveStation = new List<Tuple<Point3d, double>>();
                                                            pointAndCurveStation.Add(new Tuple<Point3d, double>(previousCreatedPoint, curveStation));
                                                            parallelConnectingLinesPoints.Add(fullName, pointAndCurveStation);
                                                        }
                                                    }
                                                }

                                                // Holds results whose insertion failed and that were
                                                // instead applied by setting the Z of the child
                                                // vertex at their station. The PI interpolation
                                                // leaves these vertices alone.
                                                List<Point3d> pointsAdded = new List<Point3d>();
                                                foreach (Point3d point in addedFeatureLinePoints)
                                                {
                                                    try
                                                    {
                                                        // Insertion as a new elevation point is tried first.
                                                        // On failure, the vertex at the point's station
                                                        // takes the point's Z, except for a point equal to
                                                        // stationStart, which is skipped.
                                                        slopeToLine.InsertElevationPoint(point);
                                                    }
                                                    catch
                                                    {
                                                        if (point != stationStart)
                                                        {
                                                            // The station round trip snaps the point onto the
                                                            // child, so the search in all points can find the
                                                            // matching vertex.
                                                            var stat = slopeToLine.GetDistAtPoint(point);
                                                            var pointOnFeatureLine = slopeToLine.GetPointAtDist(stat);
                                                            var index = slopeToLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(pointOnFeatureLine);
                                                            slopeToLine.SetPointElevation(index, point.Z);
                                                            pointsAdded.Add(point);
                                                        }
                                                    }
                                                }

                                                //Do feature line PI point editing if edit checkbox is checked.
                                                if (gradingFamily.GradeExistingSettings.EditPIPoints && !slopeFromBothDirection)
                                                {
                                                    // The three point sets are read once before any
                                                    // edit, so each interpolation uses elevations as
                                                    // they were at this moment and not ones changed
                                                    // earlier in the same loop. They hold every vertex,
                                                    // the PI vertices and the elevation-point vertices.
                                                    Point3dCollection childFLPIs = slopeToLine.GetPoints(FeatureLinePointType.AllPoints);
                                                    Point3dCollection childFLTPs = slopeToLine.GetPoints(FeatureLinePointType.PIPoint);
                                                    Point3dCollection childFLCPs = slopeToLine.GetPoints(FeatureLinePointType.ElevationPoint);
                                                    //Ignore the first and last points.
                                                    for (int j = 1; j < childFLTPs.Count - 1; j++)
                                                    {
                                                        // Each interior PI that was not set directly above
                                                        // gets an elevation interpolated between the vertex
                                                        // just before it and the next vertex that carries a
                                                        // grading result.
                                                        Point3d tp = childFLTPs[j];
                                                        if (!pointsAdded.Contains(tp))
                                                        {
                                                            var tpIndex = childFLPIs.IndexOf(tp);
                                                            Point3d LCFLPoint = Point3d.Origin;
                                                            Point3d HCFLPoint = Point3d.Origin;
                                                            // When the PI is the second vertex, the lower end is
                                                            // vertex 0 and the upper search starts at vertex 2.
                                                            // It accepts only elevation points or directly set
                                                            // vertices, with no last-vertex fallback.
                                                            if (tpIndex == 1)
                                                            {
                                                                LCFLPoint = childFLPIs[0];

                                                                for (int k = 2; k < childFLPIs.Count; k++)
                                                                {
                                                                    Point3d pi = childFLPIs[k];
                                                                    if (childFLCPs.Contains(pi) || pointsAdded.Contains(pi))
                                                                    {
                                                                        HCFLPoint = pi;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Otherwise the lower end is the previous vertex.
                                                                // The upper end is the next elevation point or
                                                                // directly set vertex, or the last vertex when none
                                                                // comes first.
                                                                LCFLPoint = childFLPIs[tpIndex - 1];

                                                                for (int k = tpIndex + 1; k < childFLPIs.Count; k++)
                                                                {
                                                                    Point3d pi = childFLPIs[k];
                                                                    if (childFLCPs.Contains(pi) || pointsAdded.Contains(pi) || k == childFLPIs.Count - 1)
                                                                    {
                                                                        HCFLPoint = pi;
                                                                        break;
                                                                    }
                                                                }
                                                            }

                                                            // Linear interpolation by station. Lower Z 100 at
                                                            // station 0 and upper Z 104 at station 40 give a
                                                            // slope of 0.1, so a PI at station 10 gets 101. When
                                                            // both ends share one Z the difference is 0 and the
                                                            // PI takes the lower Z.
                                                            var lowCFLPointElev = LCFLPoint.Z;
                                                            var highCFLPointDiff = (HCFLPoint.Z - lowCFLPointElev);
                                                            var calcElev = lowCFLPointElev - highCFLPointDiff;
                                                            if (highCFLPointDiff != 0)
                                                            {
                                                                var tpStat = slopeToLine.GetDistAtPoint(tp);
                                                                var lowCFLStat = slopeToLine.GetDistAtPoint(LCFLPoint);
                                                                var hCFLStat = slopeToLine.GetDistAtPoint(HCFLPoint);
                                                                var flDiffInStat = hCFLStat - lowCFLStat;
                                                                var slope = highCFLPointDiff / flDiffInStat;
                                                                var curStatDiff = tpStat - lowCFLStat;
                                                                calcElev = lowCFLPointElev + (curStatDiff * slope);
                                                            }
                                                            var newPoint = new Point3d(tp.X, tp.Y, calcElev);
                                                            // The PI's vertex index is found by snapping its
                                                            // station back onto the line and searching all
                                                            // points, and then only its Z changes.
                                                            var stat = slopeToLine.GetDistAtPoint(tp);
                                                            var pointOnFeatureLine = slopeToLine.GetPointAtDist(stat);
                                                            var index = slopeToLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(pointOnFeatureLine);
                                                            slopeToLine.SetPointElevation(index, newPoint.Z);
                                                        }
                                                    }
                                                }
                                                else if (slopeFromBothDirection)
                                                {
                                                    // The first definition using the two-ended method
                                                    // supplies the settings. The edit starts from the
                                                    // first directly set vertex if there is one,
                                                    // otherwise from the first gathered result, provided
                                                    // the child has elevation points. The last argument
                                                    // is false here and true in the perpendicular
                                                    // branch.
                                                    ChildFeatureLineWrapper matchedChildWrapper = gradingFamily.ChildFeatureLines.Where(w => w.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints).FirstOrDefault();
                                                    if (pointsAdded.Count > 0)
                                                    {
                                                        EditPIPtsFromBothEnds(matchedChildWrapper, slopeToLine, pointsAdded[0], parentFeatureLinePoint, false);
                                                    }
                                                    else if (slopeToLine.GetPoints(FeatureLinePointType.ElevationPoint).Count > 0)
                                                    {
                                                        EditPIPtsFromBothEnds(matchedChildWrapper, slopeToLine, addedFeatureLinePoints[0], parentFeatureLinePoint, false);
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // Perpendicular mode: the parent is flattened so the
                                                // anchored end of the child can be located on it in
                                                // plan. The station found on the flat copy is then
                                                // used on the 3D parent.
                                                Autodesk.AutoCAD.DatabaseServices.Polyline pl = parentLine.ConvertToFlatPoly(true);

                                                // The anchored end is dropped to Z 0 to match the
                                                // flat copy.
                                                Point3d p = new Point3d(stationStart.X, stationStart.Y, 0);


                                                Point3d pt = pl.GetClosestPointTo(p, false);
                                                var station = pl.GetDistAtPoint(pt);

                                                // The station from the flat copy is applied to the
                                                // 3D parent. If that lands on the parent's end
                                                // point, the point is moved back 0.01 of 2D length
                                                // so the tangent is taken inside the line.
                                                Point3d inPl2 = parentLine.GetPointAtDist(station);
                                                if (inPl2 == parentLine.EndPoint)
                                                {
                                                    inPl2 = parentLine.GetPointAtDist(parentLine.Length2D - 0.01);
                                                }
                                                // The normalized tangent crossed with Z points to
                                                // the right of the parent: a tangent along +X gives
                                                // -Y. When flipped is false the child lies to the
                                                // left, so the vector is turned a half turn and v2
                                                // points toward the child's side.
                                                Vector3d v2 = parentLine.GetFirstDerivative(inPl2);

                                                v2 = v2.GetNormal() * 1;
                                                v2 = v2.CrossProduct(Vector3d.ZAxis);
                                                if (!flipped)
                                                {
                                                    // 180 times pi over 180 is pi radians, a half turn
                                                    // about Z through the origin, which reverses the
                                                    // vector.
                                                    v2 = v2.TransformBy(Matrix3d.Rotation(180.0 * (Math.PI / 180.0), Vector3d.ZAxis, Point3d.Origin));
                                                }

                                                Point3d sourcePoint = inPl2;
                                                // The source point's station on the parent feeds the
                                                // range filter, which works as in along-child mode,
                                                // and orders the connecting-line points.
                                                var sourcePointStation = parentLine.GetDistAtPoint(sourcePoint);

                                                if (gradingFamily.SelectedStationingOption == Enums.StationingSelectionEnum.Range)
                                                {
                                                    if (gradingFamily.MinRange < gradingFamily.MaxRange)
                                                    {
                                                        if (sourcePointStation < gradingFamily.MinRange || sourcePointStation > gradingFamily.MaxRange)
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                    else if ((sourcePointStation < gradingFamily.MinRange) && (sourcePointStation > gradingFamily.MaxRange))
                                                    {
                                                        continue;
                                                    }
                                                }

                                                // Old elevation points are cleared here too,
                                                // ignoring failures.
                                                foreach (Point3d item in slopeToLine.GetPoints(FeatureLinePointType.ElevationPoint))
                                                {
                                                    try
                                                    {
                                                        slopeToLine.DeleteElevationPoint(item);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }

                                                // point3ds gathers the created points for the path
                                                // line. subPoints starts with the source point on
                                                // the parent as well, so it holds the full profile
                                                // from the parent outward for start-elevation
                                                // interpolation.
                                                Point3dCollection point3ds = new Point3dCollection();
                                                Point3dCollection subPoints = new Point3dCollection() { sourcePoint };

                                                // Each definition offsets from the previous point
                                                // along v2 through a Create helper. The surface
                                                // methods and the two-ended method treat an origin
                                                // result as failure and stop the chain.
                                                for (var i = 0; i < gradingFamily.ChildFeatureLines.Count; i++)
                                                {
                                                    var childFeatureLine = gradingFamily.ChildFeatureLines[i];
                                                    Point3d pointCreated;
                                                    if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceAtSlope)
                                                    {
                                                        pointCreated = CreatePerpendicularDistanceAtSlopePoint(tr, sourcePoint, v2, childFeatureLine);
                                                        point3ds.Add(pointCreated);
                                                        subPoints.Add(pointCreated);
                                                        sourcePoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                    {
                                                        pointCreated = CreatePerpendicularDistanceToRelativeElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                        point3ds.Add(pointCreated);
                                                        subPoints.Add(pointCreated);
                                                        sourcePoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                    {
                                                        pointCreated = CreatePerpendicularDistanceToElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                        point3ds.Add(pointCreated);
                                                        subPoints.Add(pointCreated);
                                                        sourcePoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                    {
                                                        pointCreated = CreatePerpendicularSlopeToSurfacePoint(tr, sourcePoint, v2, childFeatureLine);
                                                        if (pointCreated == Point3d.Origin)
                                                        {
                                                            unableToCreatePointHorizontal = true;
                                                            break;
                                                        }
                                                        point3ds.Add(pointCreated);
                                                        subPoints.Add(pointCreated);
                                                        sourcePoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                    {
                                                        pointCreated = CreatePerpendicularDistanceToSurfacePoint(tr, sourcePoint, v2, childFeatureLine);
                                                        if (pointCreated == Point3d.Origin)
                                                        {
                                                            unableToCreatePointHorizontal = true;
                                                            break;
                                                        }
                                                        point3ds.Add(pointCreated);
                                                        subPoints.Add(pointCreated);
                                                        sourcePoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                    {
                                                        pointCreated = CreatePerpendicularSlopeToRelativeElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                        point3ds.Add(pointCreated);
                                                        subPoints.Add(pointCreated);
                                                        sourcePoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                    {
                                                        pointCreated = CreatePerpendicularSlopeToElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                        point3ds.Add(pointCreated);
                                                        subPoints.Add(pointCreated);
                                                        sourcePoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                    {
                                                        // Terminate at surface takes no definition argument
                                                        // here, and its result is used as returned.
                                                        pointCreated = CreateTerminateAtSurfacePoint(tr, sourcePoint, v2);
                                                        point3ds.Add(pointCreated);
                                                        subPoints.Add(pointCreated);
                                                        sourcePoint = pointCreated;
                                                    }
                                                    else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints)
                                                    {
                                                        slopeFromBothDirection = true;
                                                        pointCreated = CreateSlopeFromBothEndsPoint(tr, sourcePoint, v2, childFeatureLine, slopeToLine);
                                                        if (pointCreated == Point3d.Origin)
                                                        {
                                                            unableToCreatePointVertical = true;
                                                            break;
                                                        }
                                                        point3ds.Add(pointCreated);
                                                        subPoints.Add(pointCreated);
                                                        sourcePoint = pointCreated;
                                                    }
                                                }

                                                // When no point was created there is no profile, and
                                                // the child keeps only the parent Z set on its
                                                // anchored end.
                                                if (point3ds.Count == 0)
                                                {
                                                    continue;
                                                }
                                                // The last created point is pushed one unit further
                                                // along v2, so the path line reaches just past the
                                                // final point. This extra point is excluded from the
                                                // projection loop.
                                                Point3d extendedPoint = point3ds[point3ds.Count - 1].Add(v2.GetNormal());
                                                point3ds.Add(extendedPoint);

                                                // The path line is a temporary 3D polyline turned
                                                // into a feature line. The polyline is erased at
                                                // once, and the feature line is erased after the
                                                // projection.
                                                Autodesk.AutoCAD.DatabaseServices.Polyline3d pl3d = new Autodesk.AutoCAD.DatabaseServices.Polyline3d(Autodesk.AutoCAD.DatabaseServices.Poly3dType.SimplePoly, point3ds, false);
                                                btr.AppendEntity(pl3d);
                                                tr.AddNewlyCreatedDBObject(pl3d, true);
                                                var flId = FeatureLine.Create("", pl3d.ObjectId);
                                                pl3d.Erase();

                                                Point3dCollection projectedPoints = new Point3dCollection();
                                                using (Autodesk.Civil.DatabaseServices.FeatureLine childPathLine = flId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                                {
                                                    // The Z of the child's anchored end is chosen here.
                                                    // UseExistingElevation writes back stationStart's Z,
                                                    // captured before the parent's Z was applied, so the
                                                    // child keeps its own starting height.
                                                    if (gradingFamily.GradeExistingSettings.SelectedChildStartElevation == ChildStartElevationEnum.UseExistingElevation)
                                                    {
                                                        int startIndex = 0;
                                                        if (setStart)
                                                        {
                                                            startIndex = slopeToLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(slopeToLine.StartPoint);
                                                        }
                                                        else
                                                        {
                                                            startIndex = slopeToLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(slopeToLine.EndPoint);
                                                        }
                                                        slopeToLine.SetPointElevation(startIndex, stationStart.Z);
                                                    }
                                                    else if (gradingFamily.GradeExistingSettings.SelectedChildStartElevation == ChildStartElevationEnum.InterpolateStartElevation)
                                                    {
                                                        // InterpolateStartElevation builds a temporary
                                                        // feature line through the parent point and the
                                                        // created points, then reads its Z at
                                                        // lowestDistance, the plan gap between the child's
                                                        // end and the parent. If the profile falls in a
                                                        // straight run from 100.00 at the parent to 99.00 at
                                                        // 10 units out and the gap is 3, the start gets
                                                        // 99.70.
                                                        Autodesk.AutoCAD.DatabaseServices.Polyline3d subPolyline = new Autodesk.AutoCAD.DatabaseServices.Polyline3d(Autodesk.AutoCAD.DatabaseServices.Poly3dType.SimplePoly, subPoints, false);
                                                        btr.AppendEntity(subPolyline);
                                                        tr.AddNewlyCreatedDBObject(subPolyline, true);
                                                        ObjectId subLineId = FeatureLine.Create("", subPolyline.ObjectId);
                                                        subPolyline.Erase();
                                                        using (Autodesk.Civil.DatabaseServices.FeatureLine subLine = subLineId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                                        {
                                                            // stationStart is replaced by the interpolated
                                                            // point, so the insertion step below compares
                                                            // results against this new value.
                                                            stationStart = subLine.GetPointAtDist(lowestDistance);
                                                            int startIndex = 0;
                                                            if (setStart)
                                                            {
                                                                startIndex = slopeToLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(slopeToLine.StartPoint);
                                                            }
                                                            else
                                                            {
                                                                startIndex = slopeToLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(slopeToLine.EndPoint);
                                                            }
                                                            slopeToLine.SetPointElevation(startIndex, stationStart.Z);
                                                            // The temporary profile line is erased once its
                                                            // elevation has been read.
                                                            subLine.Erase();
                                                        }
                                                    }

                                                    // Each created point is matched with its definition
                                                    // by its position in point3ds, which follows
                                                    // definition order. The loop stops at the extension
                                                    // point, which is last.
                                                    foreach (Point3d point in point3ds)
                                                    {
                                                        if (point == point3ds[point3ds.Count - 1])
                                                        {
                                                            break;
                                                        }
                                                        int pointIndex = point3ds.IndexOf(point);
                                                        ChildFeatureLineWrapper childFeatureLine = gradingFamily.ChildFeatureLines[pointIndex];
                                                        // Builds a vertical section plane through the
                                                        // created point, square to the path. A point to the
                                                        // right of the path line gives the sideways
                                                        // direction, the far point lies 20 units further
                                                        // that way, and the upper point 1 unit above it
                                                        // makes the plane vertical.
                                                        Point3d sidePoint = GetPointOnSideOfLine(childPathLine, ChildSideSelectionEnum.Right, point);
                                                        Vector3d sideVector = point.GetVectorTo(sidePoint);
                                                        Point3d farPoint = sidePoint.Add(sideVector.GetNormal() * 20);
                                                        Point3d upperPoint = new Point3d(farPoint.X, farPoint.Y, farPoint.Z + 1);
                                                        Plane sectionPlane = new Plane(point, farPoint, upperPoint);
                                                        Point3dCollection intersections = new Point3dCollection();
                                                        // The child's base curve is projected onto the
                                                        // section plane and intersected with that
                                                        // projection, which gives where the child crosses
                                                        // the section. Errors in either step are swallowed
                                                        // and leave the intersection list empty.
                                                        Curve baseCurve = slopeToLine.BaseCurve;
                                                        Curve3d projectedCurve = baseCurve.GetGeCurve().GetProjectedEntity(sectionPlane, sectionPlane.Normal) as Curve3d;
                                                        if (projectedCurve != null)
                                                        {
                                                            try
                                                            {
                                                                using (Curve projectedDbCurve = Curve.CreateFromGeCurve(projectedCurve))
                                                                {
                                                                    baseCurve.IntersectWith(projectedDbCurve, Intersect.OnBothOperands, intersections, IntPtr.Zero, IntPtr.Zero);
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }

                                                        // Terminate at surface is handled without an
                                                        // intersection. Every other method produces a point
                                                        // only when the child crosses the section.
                                                        if (intersections.Count > 0 || childFeatureLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                        {
                                                            Point3d newPoint = Point3d.Origin;
                                                            if (childFeatureLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                            {
                                                                // Terminate uses the child's far end, lifted to the
                                                                // elevation of the definition's selected surface at
                                                                // that XY.
                                                                Point3d endPoint = Point3d.Origin;
                                                                if (distanceToStart < distanceToEnd)
                                                                {
                                                                    endPoint = slopeToLine.EndPoint;
                                                                }
                                                                else
                                                                {
                                                                    endPoint = slopeToLine.StartPoint;
                                                                }
                                                                ObjectId surfaceId = db.GetObjectId(false, childFeatureLine.SelectedSurface, 0);
                                                                using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                                                                {
                                                                    double surfaceElevation = surface.FindElevationAtXY(endPoint.X, endPoint.Y);
                                                                    newPoint = new Point3d(endPoint.X, endPoint.Y, surfaceElevation);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Only the first intersection is used. Surface
                                                                // methods take the surface elevation at its XY,
                                                                // while the other methods keep the created point's Z
                                                                // at the spot where the child crosses the section.
                                                                Point3d intersection = intersections[0];
                                                                if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface || childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                                {
                                                                    ObjectId surfaceId = db.GetObjectId(false, childFeatureLine.SelectedSurface, 0);
                                                                    using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                                                                    {
                                                                        double surfaceElevation = surface.FindElevationAtXY(intersection.X, intersection.Y);
                                                                        newPoint = new Point3d(intersection.X, intersection.Y, surfaceElevation);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    newPoint = new Point3d(intersection.X, intersection.Y, point.Z);
                                                                }
                                                            }

                                                            // An origin result is kept out of both the projected
                                                            // points and the connecting lines.
                                                            if (newPoint != Point3d.Origin)
                                                            {
                                                                projectedPoints.Add(newPoint);
                                                            }

                                                            if (childFeatureLine.CreateParallelLine && newPoint != Point3d.Origin)
                                                            {
                                                                // Keyed the same way as in along-child mode, but the
                                                                // station stored is that of the perpendicular source
                                                                // point on the parent.
                                                                string fullName = childFeatureLine.GradingChildName + "-" + parentLine.Handle.ToString();

                                                                if (parallelConnectingLinesPoints.ContainsKey(fullName))
                                                                {
                                                                    List<Tuple<Point3d, double>> pointAndCurveStation;
                                                                    parallelConnectingLinesPoints.TryGetValue(fullName, out pointAndCurveStation);
                                                                    pointAndCurveStation.Add(new Tuple<Point3d, double>(newPoint, sourcePointStation));
                                                                    parallelConnectingLinesPoints.Remove(fullName);
                                                                    parallelConnectingLinesPoints.Add(fullName, pointAndCurveStation);
                                                                }
                                                                else
                                                                {
                                                                    List<Tuple<Point3d, double>> pointAndCurveStation = new List<Tuple<Point3d, double>>();
                                                                    pointAndCurveStation.Add(new Tuple<Point3d, double>(newPoint, sourcePointStation));
                                                                    parallelConnectingLinesPoints.Add(fullName, pointAndCurveStation);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // The temporary path line is erased once all
                                                    // sections have been taken.
                                                    childPathLine.Erase();
                                                }

                                                // Same insert-or-set step as in along-child mode,
                                                // applied to the projected points.
                                                List<Point3d> pointsAdded = new List<Point3d>();
                                                foreach (Point3d point in projectedPoints)
                                                {
                                                    try
                                                    {
                                                        slopeToLine.InsertElevationPoint(point);
                                                    }
                                                    catch
                                                    {
                                                        if (point != stationStart)
                                                        {
                                                            var stat = slopeToLine.GetDistAtPoint(point);
                                                            var pointOnFeatureLine = slopeToLine.GetPointAtDist(stat);
                                                            var index = slopeToLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(pointOnFeatureLine);
                                                            slopeToLine.SetPointElevation(index, point.Z);
                                                            pointsAdded.Add(point);
                                                        }
                                                    }
                                                }

                                                //Do feature line PI point editing if edit checkbox is checked.
                                                if (gradingFamily.GradeExistingSettings.EditPIPoints && !slopeFromBothDirection)
                                                {
                                                    // Same PI interpolation as in along-child mode, run
                                                    // on the projected results.
                                                    Point3dCollection childFLPIs = slopeToLine.GetPoints(FeatureLinePointType.AllPoints);
                                                    Point3dCollection childFLTPs = slopeToLine.GetPoints(FeatureLinePointType.PIPoint);
                                                    Point3dCollection childFLCPs = slopeToLine.GetPoints(FeatureLinePointType.ElevationPoint);
                                                    //Ignore the first and last points.
                                                    for (int j = 1; j < childFLTPs.Count - 1; j++)
                                                    {
                                                        Point3d tp = childFLTPs[j];
                                                        if (!pointsAdded.Contains(tp))
                                                        {
                                                            var tpIndex = childFLPIs.IndexOf(tp);
                                                            Point3d LCFLPoint = Point3d.Origin;
                                                            Point3d HCFLPoint = Point3d.Origin;
                                                            if (tpIndex == 1)
                                                            {
                                                                LCFLPoint = childFLPIs[0];

                                                                for (int k = 2; k < childFLPIs.Count; k++)
                                                                {
                                                                    Point3d pi = childFLPIs[k];
                                                                    if (childFLCPs.Contains(pi) || pointsAdded.Contains(pi))
                                                                    {
                                                                        HCFLPoint = pi;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                LCFLPoint = childFLPIs[tpIndex - 1];

                                                                for (int k = tpIndex + 1; k < childFLPIs.Count; k++)
                                                                {
                                                                    Point3d pi = childFLPIs[k];
                                                                    if (childFLCPs.Contains(pi) || pointsAdded.Contains(pi) || k == childFLPIs.Count - 1)
                                                                    {
                                                                        HCFLPoint = pi;
                                                                        break;
                                                                    }
                                                                }
                                                            }

                                                            var lowCFLPointElev = LCFLPoint.Z;
                                                            var highCFLPointDiff = (HCFLPoint.Z - lowCFLPointElev);
                                                            var calcElev = lowCFLPointElev - highCFLPointDiff;
                                                            if (highCFLPointDiff != 0)
                                                            {
                                                                var tpStat = slopeToLine.GetDistAtPoint(tp);
                                                                var lowCFLStat = slopeToLine.GetDistAtPoint(LCFLPoint);
                                                                var hCFLStat = slopeToLine.GetDistAtPoint(HCFLPoint);
                                                                var flDiffInStat = hCFLStat - lowCFLStat;
                                                                var slope = highCFLPointDiff / flDiffInStat;
                                                                var curStatDiff = tpStat - lowCFLStat;
                                                                calcElev = lowCFLPointElev + (curStatDiff * slope);
                                                            }
                                                            var newPoint = new Point3d(tp.X, tp.Y, calcElev);
                                                            var stat = slopeToLine.GetDistAtPoint(tp);
                                                            var pointOnFeatureLine = slopeToLine.GetPointAtDist(stat);
                                                            var index = slopeToLine.GetPoints(FeatureLinePointType.AllPoints).IndexOf(pointOnFeatureLine);
                                                            slopeToLine.SetPointElevation(index, newPoint.Z);
                                                        }
                                                    }
                                                }
                                                else if (slopeFromBothDirection)
                                                {
                                                    // For the two-ended edit in this mode, the reference
                                                    // point is the child's far end rather than its
                                                    // anchored end, and the final argument is true.
                                                    ChildFeatureLineWrapper matchedChildWrapper = gradingFamily.ChildFeatureLines.Where(w => w.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints).FirstOrDefault();
                                                    if (distanceToStart < distanceToEnd)
                                                    {
                                                        parentFeatureLinePoint = slopeToLine.EndPoint;
                                                    }
                                                    else
                                                    {
                                                        parentFeatureLinePoint = slopeToLine.StartPoint;
                                                    }
                                                    if (pointsAdded.Count > 0)
                                                    {
                                                        EditPIPtsFromBothEnds(matchedChildWrapper, slopeToLine, pointsAdded[0], parentFeatureLinePoint, true);
                                                    }
                                                    else if (slopeToLine.GetPoints(FeatureLinePointType.ElevationPoint).Count > 0)
                                                    {
                                                        EditPIPtsFromBothEnds(matchedChildWrapper, slopeToLine, projectedPoints[0], parentFeatureLinePoint, true);
                                                    }
                                                }
                                            }

                                            // The formatting index is 0 when only one child is
                                            // selected, and otherwise the child's 1-based position
                                            // in the selection.
                                            var childStartingIndex = 0;
                                            if (gradingFamily.SelectedChildFeatureLines.Count > 1)
                                            {
                                                childStartingIndex = gradingFamily.SelectedChildFeatureLines.IndexOf(slopeToLine.Handle) + 1;
                                            }

                                            // Formatting comes from the family's default child
                                            // template. The child joins the breakline list only
                                            // when a surface handle is set and the template asks
                                            // for it.
                                            SetChildLineFormatting(civDoc, gradingFamily.DefaultChildLineTemplate, slopeToLine, childStartingIndex);
                                            if (gradingFamily.SelectedSurface != default && gradingFamily.DefaultChildLineTemplate.AddToSurface)
                                            {
                                                objectIds.Add(slopeToLineId);
                                            }
                                        }
                                    }
                                }
                            }

                            //extra connecting lines
                            for (var i = 0; i < parallelConnectingLinesPoints.Count; i++)
                            {
                                // Each key is a name, a '-' and a parent handle. The text after
                                // the last '-' is the handle in hexadecimal and is parsed back
                                // with base 16, so a definition name that contains '-' still
                                // splits correctly.
                                string lineKey = parallelConnectingLinesPoints.Keys.ElementAt(i);
                                int handleSeparator = lineKey.LastIndexOf("-");
                                long handleValue = Convert.ToInt64(lineKey.Substring(handleSeparator + 1), 16);
                                Handle parentHandle = new Handle(handleValue);
                                List<Tuple<Point3d, double>> pointsAndStations = parallelConnectingLinesPoints.Values.ElementAt(i);
                                // Points are sorted by parent station, so the line runs along the
                                // parent in order whatever order the children were processed in.
                                pointsAndStations = pointsAndStations.OrderBy(t => t.Item2).ToList();
                                Point3dCollection pointCollection = new Point3dCollection();
                                for (var j = 0; j < pointsAndStations.Count; j++)
                                {
                                    pointCollection.Add(pointsAndStations[j].Item1);
                                }

                                // At least two points are needed for a line, so a key with a
                                // single point is dropped.
                                if (pointCollection.Count > 1)
                                {
                                    Autodesk.AutoCAD.DatabaseServices.Polyline3d pl3d = new Autodesk.AutoCAD.DatabaseServices.Polyline3d(Autodesk.AutoCAD.DatabaseServices.Poly3dType.SimplePoly, pointCollection, false);
                                    btr.AppendEntity(pl3d);
                                    tr.AddNewlyCreatedDBObject(pl3d, true);
                                    // Same temporary-polyline route to a feature line, and the new
                                    // id joins the model-space list.
                                    var flId = FeatureLine.Create("", pl3d.ObjectId);
                                    pl3d.Erase();
                                    allFeatureLinesWritable.Add(flId);
                                    using (Autodesk.Civil.DatabaseServices.FeatureLine featureLine = flId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                    {
                                        // Extended data ties the connecting line to the family and
                                        // to its parent. The final argument is true here and false
                                        // for every line in the create-multiple mode.
                                        AddXDataToChildLine(gradingFamily.FamilyGuid, featureLine.Handle, parentHandle, true);
                                        string lineName = parallelConnectingLinesPoints.Keys.ElementAt(i);
                                        int number = lineName.LastIndexOf('-');
                                        // The definition name is the key up to the last '-'. The
                                        // first connecting-line definition with that name supplies
                                        // the formatting and the surface flag.
                                        lineName = lineName.Substring(0, number);
                                        var childProps = gradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == lineName).FirstOrDefault();
                                        var startingIndex = 0;
                                        // The formatting index is the parent's 1-based position
                                        // when the family has more than one parent, and otherwise
                                        // 0.
                                        if (gradingFamily.ParentFeatureLines.Count > 1)
                                        {
                                            startingIndex = gradingFamily.ParentFeatureLines.IndexOf(parentHandle) + 1;
                                        }

                                        SetChildLineFormatting(civDoc, childProps, featureLine, startingIndex);
                                        if (gradingFamily.SelectedSurface != default && childProps.AddToSurface)
                                        {
                                            objectIds.Add(flId);
                                        }
                                    }
                                }
                            }

                            //remove the new parent feature lines we created.
                            for (var i = newParentFeatureLines.Count - 1; i >= 0; i--)
                            {
                                // The flat working copies are erased from the end of the map; they
                                // were needed only for the plan searches.
                                ObjectId newParentLine = newParentFeatureLines.ElementAt(i).Key;
                                using (Autodesk.Civil.DatabaseServices.FeatureLine featureLine = newParentLine.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                {
                                    featureLine.Erase();
                                }
                            }
                        }
                        else if (gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.CreateMultiple)
                        {
                            // The total number of stations over all parents sets the scale for a
                            // progress counter y that keeps running across every parent. With 40
                            // stations, the 10th one reports 25.
                            int totalStationValues = gradingFamily.StationOptionSettings.ParentLineStationObjects.Sum(p => p.StationValues.Count);
                            var y = 1;
                            foreach (var parentLineHandle in gradingFamily.ParentFeatureLines)
                            {
                                ObjectId parentLineOriginalId = db.GetObjectId(false, parentLineHandle, 0);
                                // Existing family children for this parent are cleared first, with
                                // the formatting flag false in this mode.
                                ClearPreviouslyCreatedFamilyChildLines(tr, doc, db, gradingFamily, parentLineOriginalId, false);

                                // The parent joins the breakline list when a surface handle is set
                                // and the family asks for parent lines.
                                if (gradingFamily.SelectedSurface != default && gradingFamily.AddParentLinesToSurface)
                                {
                                    objectIds.Add(parentLineOriginalId);
                                }

                                using (Autodesk.Civil.DatabaseServices.FeatureLine featureLine = parentLineOriginalId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                {
                                    // The station list for this parent is found by handle, and the
                                    // first match is used.
                                    ParentLineStationObject parentLineStationObject = gradingFamily.StationOptionSettings.ParentLineStationObjects.
                                        Where(p => p.ParentLineHandle == parentLineHandle).FirstOrDefault();
                                    // Connecting-line points for this parent, keyed by definition
                                    // name, a '-' and a side. Each station adds at most one point
                                    // per key, so the points follow the order of the station list.
                                    Dictionary<string, Point3dCollection> childLinesAndPoints = new Dictionary<string, Point3dCollection>();

                                    foreach (var stationNumber in parentLineStationObject.StationValues)
                                    {
                                        RaiseProgressEvent(progressArg, "Creating Child Lines..", "Please wait...", (y * 100) / totalStationValues);
                                        y++;
                                        // Point on the parent at this station. At the parent's end
                                        // it is moved back 0.01 of 2D length so the tangent is
                                        // taken inside the line.
                                        Point3d parentLineNewPointAlongCurve = featureLine.GetPointAtDist(stationNumber);
                                        if (parentLineNewPointAlongCurve == featureLine.EndPoint)
                                        {
                                            parentLineNewPointAlongCurve = featureLine.GetPointAtDist(featureLine.Length2D - 0.01);
                                        }
                                        // The tangent crossed with Z points to the right of the
                                        // parent (+X gives -Y). The Left option turns it a half
                                        // turn so it points left.
                                        Vector3d v2 = featureLine.GetFirstDerivative(parentLineNewPointAlongCurve);

                                        v2 = v2.GetNormal() * 1;
                                        v2 = v2.CrossProduct(Vector3d.ZAxis);

                                        if (gradingFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Left)
                                        {
                                            v2 = v2.TransformBy(Matrix3d.Rotation(180.0 * (Math.PI / 180.0), Vector3d.ZAxis, Point3d.Origin));
                                        }

                                        // Both side lists start with the parent point, so a side
                                        // gets a line only when at least one offset point follows
                                        // it.
                                        Point3d sourcePoint = parentLineNewPointAlongCurve;
                                        List<Point3d> rightPoints = new List<Point3d>();
                                        List<Point3d> leftPoints = new List<Point3d>();
                                        rightPoints.Add(sourcePoint);
                                        leftPoints.Add(sourcePoint);
                                        // Each definition offsets from the previous result along
                                        // v2. Surface, target-line and polyline methods treat an
                                        // origin result as failure, set the warning and stop the
                                        // chain for this station and side.
                                        for (var i = 0; i < gradingFamily.ChildFeatureLines.Count; i++)
                                        {
                                            Point3dCollection subPoints = new Point3dCollection() { sourcePoint };
                                            var childFeatureLine = gradingFamily.ChildFeatureLines[i];
                                            Point3d pointCreated;
                                            if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceAtSlope)
                                            {
                                                pointCreated = CreatePerpendicularDistanceAtSlopePoint(tr, sourcePoint, v2, childFeatureLine);
                                                subPoints.Add(pointCreated);
                                                sourcePoint = pointCreated;
                                            }
                                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                            {
                                                pointCreated = CreatePerpendicularDistanceToRelativeElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                subPoints.Add(pointCreated);
                                                sourcePoint = pointCreated;
                                            }
                                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                            {
                                                pointCreated = CreatePerpendicularDistanceToElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                subPoints.Add(pointCreated);
                                                sourcePoint = pointCreated;
                                            }
                                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                            {
                                                pointCreated = CreatePerpendicularSlopeToSurfacePoint(tr, sourcePoint, v2, childFeatureLine);
                                                if (pointCreated == Point3d.Origin)
                                                {
                                                    unableToCreatePointHorizontal = true;
                                                    break;
                                                }
                                                subPoints.Add(pointCreated);
                                                sourcePoint = pointCreated;
                                            }
                                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                            {
                                                pointCreated = CreatePerpendicularDistanceToSurfacePoint(tr, sourcePoint, v2, childFeatureLine);
                                                if (pointCreated == Point3d.Origin)
                                                {
                                                    unableToCreatePointHorizontal = true;
                                                    break;
                                                }
                                                subPoints.Add(pointCreated);
                                                sourcePoint = pointCreated;
                                            }
                                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                            {
                                                pointCreated = CreatePerpendicularSlopeToRelativeElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                subPoints.Add(pointCreated);
                                                sourcePoint = pointCreated;
                                            }
                                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                            {
                                                pointCreated = CreatePerpendicularSlopeToElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                subPoints.Add(pointCreated);
                                                sourcePoint = pointCreated;
                                            }
                                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                            {
                                                ObjectId tfl = ObjectId.Null;
                                                // The target helper reports the target feature line
                                                // it used through tfl. That line is added as a
                                                // breakline once, when a surface is set, the default
                                                // template adds to the surface and the definition
                                                // asks for its target as a breakline.
                                                pointCreated = CreatePerpendicularTargetFeatureLinePoint(tr, sourcePoint, v2, childFeatureLine, ref tfl);
                                                if (pointCreated == Point3d.Origin)
                                                {
                                                    unableToCreatePointHorizontal = true;
                                                    break;
                                                }
                                                subPoints.Add(pointCreated);
                                                sourcePoint = pointCreated;
                                                if (gradingFamily.SelectedSurface != default && gradingFamily.DefaultChildLineTemplate.AddToSurface)
                                                {
                                                    if (tfl != ObjectId.Null && childFeatureLine.DaylightFrequencySettings.AddTargetAsBreakline)
                                                    {
                                                        if (!objectIds.Contains(tfl))
                                                        {
                                                            objectIds.Add(tfl);
                                                        }
                                                    }
                                                }
                                            }
                                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                            {
                                                pointCreated = CreatePerpendicularSlopeToPolylinePoint(tr, sourcePoint, v2, childFeatureLine);
                                                if (pointCreated == Point3d.Origin)
                                                {
                                                    unableToCreatePointHorizontal = true;
                                                    break;
                                                }
                                                subPoints.Add(pointCreated);
                                                sourcePoint = pointCreated;
                                            }

                                            // In this mode connecting lines are keyed by
                                            // definition name and the definition's own side
                                            // setting.
                                            if (childFeatureLine.CreateParallelLine)
                                            {
                                                string fullName = childFeatureLine.GradingChildName + "-" + childFeatureLine.SelectedSide;
                                                if (childLinesAndPoints.ContainsKey(fullName))
                                                {
                                                    Point3dCollection pointCollection = new Point3dCollection();
                                                    childLinesAndPoints.TryGetValue(fullName, out pointCollection);
                                                    pointCollection.Add(sourcePoint);
                                                    childLinesAndPoints.Remove(fullName);
                                                    childLinesAndPoints.Add(fullName, pointCollection);
                                                }
                                                else
                                                {
                                                    Point3dCollection pointCollection = new Point3dCollection() { sourcePoint };
                                                    childLinesAndPoints.Add(fullName, pointCollection);
                                                }
                                            }
                                            // The current point goes to the right list for the
                                            // Right or Both options and to the left list for Left.
                                            // In Both mode the left points come from the second
                                            // pass below.
                                            if (gradingFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Right || gradingFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                            {
                                                rightPoints.Add(sourcePoint);
                                            }
                                            else if (gradingFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Left)
                                            {
                                                leftPoints.Add(sourcePoint);
                                            }
                                        }

                                        // Both: the chain is run again from the same station with
                                        // v2 turned to point left, and its connecting-line keys
                                        // always end in Left.
                                        if (gradingFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                        {
                                            parentLineNewPointAlongCurve = featureLine.GetPointAtDist(stationNumber);
                                            v2 = featureLine.GetFirstDerivative(parentLineNewPointAlongCurve);

                                            v2 = v2.GetNormal() * 1;
                                            v2 = v2.CrossProduct(Vector3d.ZAxis);
                                            v2 = v2.TransformBy(Matrix3d.Rotation(180.0 * (Math.PI / 180.0), Vector3d.ZAxis, Point3d.Origin));

                                            // The left pass starts again from the parent point,
                                            // not from the last right-side result.
                                            sourcePoint = parentLineNewPointAlongCurve;
                                            //reloop child modifier but for left side
                                            for (var i = 0; i < gradingFamily.ChildFeatureLines.Count; i++)
                                            {
                                                Point3dCollection subPoints = new Point3dCollection() { sourcePoint };
                                                var childFeatureLine = gradingFamily.ChildFeatureLines[i];
                                                Point3d pointCreated;
                                                if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceAtSlope)
                                                {
                                                    pointCreated = CreatePerpendicularDistanceAtSlopePoint(tr, sourcePoint, v2, childFeatureLine);
                                                    subPoints.Add(pointCreated);
                                                    sourcePoint = pointCreated;
                                                }
                                                else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                {
                                                    pointCreated = CreatePerpendicularDistanceToRelativeElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                    subPoints.Add(pointCreated);
                                                    sourcePoint = pointCreated;
                                                }
                                                else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                {
                                                    pointCreated = CreatePerpendicularDistanceToElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                    subPoints.Add(pointCreated);
                                                    sourcePoint = pointCreated;
                                                }
                                                else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                {
                                                    pointCreated = CreatePerpendicularSlopeToSurfacePoint(tr, sourcePoint, v2, childFeatureLine);
                                                    if (pointCreated == Point3d.Origin)
                                                    {
                                                        unableToCreatePointHorizontal = true;
                                                        break;
                                                    }
                                                    subPoints.Add(pointCreated);
                                                    sourcePoint = pointCreated;
                                                }
                                                else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                {
                                                    pointCreated = CreatePerpendicularDistanceToSurfacePoint(tr, sourcePoint, v2, childFeatureLine);
                                                    if (pointCreated == Point3d.Origin)
                                                    {
                                                        unableToCreatePointHorizontal = true;
                                                        break;
                                                    }
                                                    subPoints.Add(pointCreated);
                                                    sourcePoint = pointCreated;
                                                }
                                                else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                {
                                                    pointCreated = CreatePerpendicularSlopeToRelativeElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                    subPoints.Add(pointCreated);
                                                    sourcePoint = pointCreated;
                                                }
                                                else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                {
                                                    pointCreated = CreatePerpendicularSlopeToElevationPoint(tr, sourcePoint, v2, childFeatureLine);
                                                    subPoints.Add(pointCreated);
                                                    sourcePoint = pointCreated;
                                                }
                                                else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                                {
                                                    ObjectId tfl = ObjectId.Null;
                                                    pointCreated = CreatePerpendicularTargetFeatureLinePoint(tr, sourcePoint, v2, childFeatureLine, ref tfl);
                                                    if (pointCreated == Point3d.Origin)
                                                    {
                                                        unableToCreatePointHorizontal = true;
                                                        break;
                                                    }
                                                    subPoints.Add(pointCreated);
                                                    sourcePoint = pointCreated;
                                                    if (gradingFamily.SelectedSurface != default && gradingFamily.DefaultChildLineTemplate.AddToSurface)
                                                    {
                                                        if (tfl != ObjectId.Null && childFeatureLine.DaylightFrequencySettings.AddTargetAsBreakline)
                                                        {
                                                            if (!objectIds.Contains(tfl))
                                                            {
                                                                objectIds.Add(tfl);
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                                {
                                                    pointCreated = CreatePerpendicularSlopeToPolylinePoint(tr, sourcePoint, v2, childFeatureLine);
                                                    if (pointCreated == Point3d.Origin)
                                                    {
                                                        unableToCreatePointHorizontal = true;
                                                        break;
                                                    }
                                                    subPoints.Add(pointCreated);
                                                    sourcePoint = pointCreated;
                                                }

                                                if (childFeatureLine.CreateParallelLine)
                                                {
                                                    string fullName = childFeatureLine.GradingChildName + "-" + ChildSideSelectionEnum.Left;
                                                    if (childLinesAndPoints.ContainsKey(fullName))
                                                    {
                                                        Point3dCollection pointCollection = new Point3dCollection();
                                                        childLinesAndPoints.TryGetValue(fullName, out pointCollection);
                                                        pointCollection.Add(sourcePoint);
                                                        childLinesAndPoints.Remove(fullName);
                                                        childLinesAndPoints.Add(fullName, pointCollection);
                                                    }
                                                    else
                                                    {
                                                        Point3dCollection pointCollection = new Point3dCollection() { sourcePoint };
                                                        childLinesAndPoints.Add(fullName, pointCollection);
                                                    }
                                                }
                                                leftPoints.Add(sourcePoint);
                                            }
                                        }

                                        //Setup 3D Poly Lines
                                        Point3dCollection point3ds = new Point3dCollection();
                                        Point3dCollection pointCollectionLeftPL3D = new Point3dCollection();

                                        //right side feature line creation
                                        if (gradingFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Right || gradingFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                        {
                                            // A right-side line is drawn only when at least one
                                            // offset point joined the parent point.
                                            if (rightPoints.Count > 1)
                                            {
                                                foreach (var item in rightPoints)
                                                {
                                                    point3ds.Add(item);
                                                }

                                                // Temporary 3D polyline turned into a feature line,
                                                // then erased. HasBeenRun is set on the family as
                                                // soon as any child line is created.
                                                Autodesk.AutoCAD.DatabaseServices.Polyline3d pl3dRight = new Autodesk.AutoCAD.DatabaseServices.Polyline3d(Autodesk.AutoCAD.DatabaseServices.Poly3dType.SimplePoly, point3ds, false);
                                                btr.AppendEntity(pl3dRight);
                                                tr.AddNewlyCreatedDBObject(pl3dRight, true);
                                                var flId = FeatureLine.Create("", pl3dRight.ObjectId);
                                                if (!gradingFamily.HasBeenRun)
                                                {
                                                    gradingFamily.HasBeenRun = true;
                                                }
                                                pl3dRight.Erase();
                                                allFeatureLinesWritable.Add(flId);
                                                using (Autodesk.Civil.DatabaseServices.FeatureLine childLine = flId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                                {
                                                    // Interior vertices are turned from PI points into
                                                    // elevation points at the same place, so only the
                                                    // two end vertices stay PI points. If insertion
                                                    // fails, the point is snapped onto the line in plan
                                                    // and inserted there with its own Z.
                                                    for (var i = 0; i < childLine.PointsCount; i++)
                                                    {
                                                        if (i != 0 && i != childLine.PointsCount - 1)
                                                        {
                                                            Point3d point = childLine.GetPointAtParameter(i);
                                                            childLine.DeletePIPoint(point);
                                                            try
                                                            {
                                                                childLine.InsertElevationPoint(point);
                                                            }
                                                            catch
                                                            {
                                                                Point3d newPoint3dOnSlopeToLine = childLine.GetClosestPointTo(point, false);
                                                                Point3d newPoint3donSourceLineZ = childLine.GetClosestPointTo(new Point3d(point.X, point.Y, newPoint3dOnSlopeToLine.Z), false);
                                                                childLine.InsertElevationPoint(new Point3d(newPoint3donSourceLineZ.X, newPoint3donSourceLineZ.Y, point.Z));
                                                            }
                                                        }
                                                    }
                                                    // Extended data ties the new child to the family and
                                                    // to this parent, with false as the final argument.
                                                    AddXDataToChildLine(gradingFamily.FamilyGuid, childLine.Handle, featureLine.Handle, false);
                                                    var startingIndex = 0;
                                                    // Formatting index as in grade-existing mode, taken
                                                    // from the new line's position in the family's
                                                    // selected child list. For a handle not in that list
                                                    // IndexOf gives -1, so the index is 0.
                                                    if (gradingFamily.SelectedChildFeatureLines.Count > 1)
                                                    {
                                                        startingIndex = gradingFamily.SelectedChildFeatureLines.IndexOf(childLine.Handle) + 1;
                                                    }

                                                    // Formatting from the default child template, and a
                                                    // breakline entry when a surface is set and the
                                                    // template asks for it.
                                                    SetChildLineFormatting(civDoc, gradingFamily.DefaultChildLineTemplate, childLine, startingIndex);
                                                    if (gradingFamily.SelectedSurface != default && gradingFamily.DefaultChildLineTemplate.AddToSurface)
                                                    {
                                                        objectIds.Add(flId);
                                                    }
                                                }
                                            }
                                        }

                                        //left side feature line creation
                                        if (gradingFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Left || gradingFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                        {
                                            // The left side repeats the right-side steps on the
                                            // left points: at least two points, temporary
                                            // polyline, interior vertices turned into elevation
                                            // points, extended data, formatting and breakline
                                            // entry.
                                            if (leftPoints.Count > 1)
                                            {
                                                foreach (var item in leftPoints)
                                                {
                                                    pointCollectionLeftPL3D.Add(item);
                                                }

                                                Autodesk.AutoCAD.DatabaseServices.Polyline3d pl3dLeft = new Autodesk.AutoCAD.DatabaseServices.Polyline3d(Autodesk.AutoCAD.DatabaseServices.Poly3dType.SimplePoly, pointCollectionLeftPL3D, false);
                                                btr.AppendEntity(pl3dLeft);
                                                tr.AddNewlyCreatedDBObject(pl3dLeft, true);
                                                var flIdLeft = FeatureLine.Create("", pl3dLeft.ObjectId);
                                                if (!gradingFamily.HasBeenRun)
                                                {
                                                    gradingFamily.HasBeenRun = true;
                                                }
                                                pl3dLeft.Erase();
                                                allFeatureLinesWritable.Add(flIdLeft);
                                                using (Autodesk.Civil.DatabaseServices.FeatureLine childLine = flIdLeft.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                                {
                                                    for (var i = 0; i < childLine.PointsCount; i++)
                                                    {
                                                        if (i != 0 && i != childLine.PointsCount - 1)
                                                        {
                                                            Point3d point = childLine.GetPointAtParameter(i);
                                                            childLine.DeletePIPoint(point);
                                                            try
                                                            {
                                                                childLine.InsertElevationPoint(point);
                                                            }
                                                            catch
                                                            {
                                                                Point3d newPoint3dOnSlopeToLine = childLine.GetClosestPointTo(point, false);
                                                                Point3d newPoint3donSourceLineZ = childLine.GetClosestPointTo(new Point3d(point.X, point.Y, newPoint3dOnSlopeToLine.Z), false);
                                                                childLine.InsertElevationPoint(new Point3d(newPoint3donSourceLineZ.X, newPoint3donSourceLineZ.Y, point.Z));
                                                            }
                                                        }
                                                    }
                                                    AddXDataToChildLine(gradingFamily.FamilyGuid, childLine.Handle, featureLine.Handle, false);
                                                    var startingIndex = 0;
                                                    if (gradingFamily.SelectedChildFeatureLines.Count > 1)
                                                    {
                                                        startingIndex = gradingFamily.SelectedChildFeatureLines.IndexOf(childLine.Handle) + 1;
                                                    }

                                                    SetChildLineFormatting(civDoc, gradingFamily.DefaultChildLineTemplate, childLine, startingIndex);
                                                    if (gradingFamily.SelectedSurface != default && gradingFamily.DefaultChildLineTemplate.AddToSurface)
                                                    {
                                                        objectIds.Add(flIdLeft);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    //extra connecting lines
                                    for (var i = 0; i < childLinesAndPoints.Count; i++)
                                    {
                                        // Connecting lines for this parent: each key with at least
                                        // two points becomes a feature line through them, in
                                        // station order.
                                        Point3dCollection pointCollection = childLinesAndPoints.Values.ElementAt(i);
                                        if (pointCollection.Count > 1)
                                        {
                                            Autodesk.AutoCAD.DatabaseServices.Polyline3d pl3d = new Autodesk.AutoCAD.DatabaseServices.Polyline3d(Autodesk.AutoCAD.DatabaseServices.Poly3dType.SimplePoly, pointCollection, false);
                                            btr.AppendEntity(pl3d);
                                            tr.AddNewlyCreatedDBObject(pl3d, true);
                                            var flId = FeatureLine.Create("", pl3d.ObjectId);
                                            pl3d.Erase();
                                            allFeatureLinesWritable.Add(flId);
                                            using (Autodesk.Civil.DatabaseServices.FeatureLine childLine = flId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                            {
                                                AddXDataToChildLine(gradingFamily.FamilyGuid, childLine.Handle, featureLine.Handle, false);
                                                string lineName = childLinesAndPoints.Keys.ElementAt(i);
                                                int number = lineName.LastIndexOf('-');
                                                // The definition name is the key up to the last '-';
                                                // the first connecting-line definition with that
                                                // name supplies formatting and the surface flag.
                                                lineName = lineName.Substring(0, number);
                                                var childProps = gradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == lineName).FirstOrDefault();
                                                var startingIndex = 0;
                                                // The formatting index is this parent's 1-based
                                                // position when the family has more than one parent,
                                                // and otherwise 0.
                                                if (gradingFamily.ParentFeatureLines.Count > 1)
                                                {
                                                    startingIndex = gradingFamily.ParentFeatureLines.IndexOf(featureLine.Handle) + 1;
                                                }

                                                SetChildLineFormatting(civDoc, childProps, childLine, startingIndex);
                                                if (gradingFamily.SelectedSurface != default && childProps.AddToSurface)
                                                {
                                                    objectIds.Add(flId);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The commit keeps all conversions, new lines, elevation edits and erasures. The
                // surface updates follow outside the transaction, using the gathered ids.
                tr.Commit();
            }

            // Surface work runs only when ids were gathered and the family has a surface handle.
            if (objectIds.Count > 0)
            {
                if (gradingFamily.SelectedSurface != default)
                {
                    //if the boundary already exist then we want to skip the boundary from the breakline creation process.
                    bool skipBoundary = CheckForAndRemoveSurfaceBoundary(surfaceSettings);
                    // Breaklines are added before any boundary. CreateAndUpdate always adds the
                    // boundary, CreateDontUpdate adds it only when the boundary check returned
                    // false, and any other method adds none.
                    AddBreaklinesToSurface(gradingFamily, objectIds, gradingFamily.SelectedSurface, surfaceSettings);
                    if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                    {
                        AddSurfaceBoundary(surfaceSettings);
                    }
                    else if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate)
                    {
                        if (!skipBoundary)
                        {
                            AddSurfaceBoundary(surfaceSettings);
                        }
                    }
                }
            }

            // LastRun is stored as text in the current culture's short date pattern and long time
            // pattern, joined by one space.
            gradingFamily.LastRun = DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
            // Graphics are flushed and the editor regenerates, so the new and changed lines show
            // without a manual redraw.
            doc.TransactionManager.EnableGraphicsFlush(true);
            doc.TransactionManager.QueueForGraphicsFlush();
            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
            ed.Regen();
            // Snap mode is restored before any warning dialog is shown.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", OSMODE);
            // Each flag gives at most one message, shown after the drawing has been refreshed. The
            // non-planar message also covers arcs and parcel segments that were skipped.
            if (nonPlanarFeatureLines)
            {
                System.Windows.MessageBox.Show("Some polylines are non-planar to the WCS and were not converted. This could be the result of the polylines being created while in a UCS.",
                                           "Non-planar objects",
                                           System.Windows.MessageBoxButton.OK,
                                           System.Windows.MessageBoxImage.Information);
            }
            // Set by any target-seeking method whose origin result stopped a chain, in either
            // mode.
            if (unableToCreatePointHorizontal)
            {
                System.Windows.MessageBox.Show("Unable to find the selected target for one or more child feature line. These points were not added to the child feature line.",
                                          "Unable to create point",
                                          System.Windows.MessageBoxButton.OK,
                                          System.Windows.MessageBoxImage.Information);
            }
            // Set only by the slope-from-both-ends method when its helper returned the origin.
            if (unableToCreatePointVertical)
            {
                System.Windows.MessageBox.Show("Unable to find the slope from both ends point.",
                                          "Unable to find mid-point",
                                          System.Windows.MessageBoxButton.OK,
                                          System.Windows.MessageBoxImage.Information);
            }
        }
        #endregion
    }
}
