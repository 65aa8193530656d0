/*
 * Grades one family of feature lines in the active drawing inside a single transaction, in one of
 * two modes. In Grade Existing mode, selected child curves are first converted to feature lines
 * and each parent is copied to a temporary feature line built only from its PI points. Every child
 * is then matched to its nearest parent and given elevation points, either by stepping along the
 * child or by projecting offsets from the parent onto it. In Grade From Family mode, new child
 * feature lines are built from offsets computed at each parent station, on one or both sides. Both
 * modes also collect named parallel lines, build them as extra feature lines, and gather ids that
 * are later added to a surface. OSMODE is held at a fixed value for the run and restored before
 * any error flag is reported.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Extension;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Entry point for one grading run. The JIT is told not to inline it. It reads the active
        /// document, routes each child wrapper to a helper whose name ends in GEL (stepping along
        /// an existing child) or GFP (offsetting from the parent), and changes the drawing only if
        /// the transaction below commits. The surface update, timestamp, redraw and messages all
        /// run after the commit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitiateGrading(GradingFamilyWrapper selectedFamily, SurfaceManagementSettingsWrapper SurfaceManagementSettings)
        {
            // Every step works on the document that is active when the command runs. The editor is
            // used only for the final regen.
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            // The Civil document is passed to ApplyStylesAndLayers for each graded or created line
            // so that styles can be resolved against it.
            CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            // The three error flags can be raised anywhere in the run, and they are reported only
            // after the commit and the OSMODE restore. A raised flag only chooses which message
            // appears. It never stops the remaining children or parents from being processed.
            bool errorNoTerminatingLines = false;
            bool errorForParcelLine = false;
            bool errorCantFindStartEndPoints = false;
            // Collects ids of lines to hand to the family surface. Every add below sits behind a
            // check that the family has a surface selected, so without a surface this stays empty
            // and the surface step after the commit is skipped.
            ObjectIdCollection objIdCollection = new ObjectIdCollection();

            // The current snap setting is kept as an object so that exactly the same value can be
            // written back on both the cancel return and the normal path.
            object inputManagerSystemVariable = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("OSMODE");
            // OSMODE is changed for the whole run, and every exit path must set it back
            // to the saved value, as the early return below and the end of the method do.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", 16512);
            // One progress argument object is created here and reused for every progress report in
            // the run.
            ProgressEventArgs progArgs = new ProgressEventArgs(true);

            // All drawing edits share this transaction, and the ObjectId.GetObject calls below
            // open objects through it as the top transaction. If an exception escapes, the
            // transaction is disposed without Commit, which rolls back everything done so far,
            // including conversions and erases.
            using (Transaction trans = doc.TransactionManager.StartTransaction())
            {
                using (BlockTable blockTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    // Model space is opened for write because temporary polylines and 3D polylines
                    // are appended to it throughout both modes, each one registered with the
                    // transaction right after.
                    using (BlockTableRecord btRecord = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // Reports 0% before any line is handled. Later reports use integer
                        // division, so percentages round down.
                        RaiseProgressEvent(progArgs, "Creating Parallel Lines", "Processing Line", 0);

                        // Getting a list of ObjectIds indicating the supported type of line
                        List<ObjectId> objIdList = btRecord.Cast<ObjectId>().Where(c =>
                            c.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))) ||
                            c.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))) ||
                            c.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))) ||
                            c.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ParcelSegment)))
                            ).ToList();

                        // Grade Existing grades children that are already drawn, using elevations
                        // taken from their nearest parent. Only this option and GradeFromFamily
                        // are handled. Any other value lets the transaction commit with no drawing
                        // changes, and LastRun is still updated.
                        if (selectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            #region If the grading method is set to Grade Existing Lines, these work cycles are executed

                            // Converts the child selections into Feature Lines for uniform processing //
                            bool alert = false;
                            // alert2 is set when any child wrapper uses SlopeFromBothEndPoints. It
                            // is declared once for the whole run, so once set it stays set for
                            // every later child. It moves those children from PI editing to
                            // PolysolveSlopeBothWays.
                            bool alert2 = false;
                            // The list is walked backwards because each converted item is removed
                            // and its new feature line handle is appended at the end. Appended
                            // handles land at positions at or after i, so they are never
                            // revisited, and positions before i are not shifted. Example: with [A,
                            // B] where B is a Line, B is removed, its feature line F is appended
                            // to give [A, F], and the loop moves on to A.
                            for (int i = selectedFamily.SelectedChildFeatureLines.Count - 1; i >= 0; i--)
                            {
                                Handle handle = selectedFamily.SelectedChildFeatureLines[i];
                                ObjectId objectId = db.GetObjectId(false, handle, 0);

                                // Only plain curves and parcel segments are converted. Handles
                                // that already refer to feature lines, or to any other kind of
                                // object, stay in the list untouched.
                                if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))) ||
                                    objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))) ||
                                    objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))) ||
                                    objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ParcelSegment))))
                                {
                                    // The prompt appears once, at the first convertible item met
                                    // by the backward walk. Conversion only happens after OK, so
                                    // choosing Cancel leaves nothing converted.
                                    if (!alert)
                                    {
                                        if (MessageBox.Show("Selected content detected in " + selectedFamily.FamilyName + " that is not Feature Lines. This content will be converted to Feature Lines and the family definition in the configuration file will be updated.", "Converting Content", MessageBoxButton.OKCancel, MessageBoxImage.Information) == MessageBoxResult.OK)
                                        {
                                            alert = true;
                                        }
                                        else
                                        {
                                            // Cancel leaves before Commit, so the transaction is
                                            // disposed and rolled back. OSMODE has to be restored
                                            // here because this return skips the restore at the
                                            // end of the method.
                                            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", inputManagerSystemVariable);
                                            return;
                                        }
                                    }

                                    // The original handle is removed before conversion and comes
                                    // back only in its feature-line form. So a flipped curve, or a
                                    // parcel segment without a polyline base curve, simply drops
                                    // out of the selection and stays in the drawing as it was.
                                    selectedFamily.SelectedChildFeatureLines.Remove(handle);

                                    if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                                    {
                                        #region [Polyline]

                                        using (Polyline pline = objectId.GetObject(OpenMode.ForWrite) as Polyline)
                                        {
                                            // The plane normal of the polyline decides whether it
                                            // counts as flipped. Only a Z component of exactly -1
                                            // takes the flipped branch; any other normal is
                                            // converted.
                                            Vector3d normalVector = pline.GetPlane().Normal;

                                            if (normalVector.Z == -1)
                                            {
                                                #region Flipped Polyline

                                                // A flipped polyline is not converted. The only
                                                // effect is to raise the flag that shows the
                                                // terminating-lines message at the end.
                                                if (!errorNoTerminatingLines)
                                                {
                                                    errorNoTerminatingLines = true;
                                                }
                                                continue;

                                                #endregion
                                            }
                                            else
                                            {
                                                #region Regular Polyline

                                                // The feature line is made from the polyline's id
                                                // with an empty string as the first argument. Its
                                                // handle replaces the old one in the selection and
                                                // its id joins objIdList, and then the source
                                                // polyline is erased.
                                                ObjectId fl = FeatureLine.Create("", pline.ObjectId);

                                                using (FeatureLine flObject = fl.GetObject(OpenMode.ForRead) as FeatureLine)
                                                {
                                                    selectedFamily.SelectedChildFeatureLines.Add(flObject.Handle);
                                                    objIdList.Add(fl);
                                                }

                                                pline.Erase();
                                                continue;

                                                #endregion
                                            }
                                        }

                                        #endregion
                                    }
                                    else if (objectId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Line))))
                                    {
                                        #region [Line]

                                        // Lines get no flipped check. Every Line is converted to a
                                        // feature line, recorded in the selection and objIdList,
                                        // and then erased.
                                        using (Line line = objectId.GetObject(OpenMode.ForWrite) as Line)
                                        {
                                            ObjectId fl = FeatureLine.Create("", line.ObjectId);

                                            using (FeatureLine flObject = fl.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                selectedFamily.SelectedChildFeatureLines.Add(flObject.Handle);
                                                objIdList.Add(fl);
                                            }

                                            line.Erase();
                                            continue;
                                        }

                                        #endregion
                                    }
                                    else if (objectId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Arc))))
                                    {
                                        #region [Arc]

                                        // Arcs follow the same rule as polylines: a normal with Z
                                        // exactly -1 leaves the arc in place and only raises the
                                        // terminating-lines flag.
                                        using (Arc arc = objectId.GetObject(OpenMode.ForWrite) as Arc)
                                        {
                                            Vector3d normalVector = arc.GetPlane().Normal;

                                            if (normalVector.Z == -1)
                                            {
                                                #region Flipped Arc

                                                if (!errorNoTerminatingLines)
                                                {
                                                    errorNoTerminatingLines = true;
                                                }
                                                continue;

                                                #endregion
                                            }
                                            else
                                            {
                                                #region Regular Arc

                                                // A non-flipped arc becomes a feature line, and the
                                                // arc is erased once its new handle and id are
                                                // recorded.
                                                ObjectId fl = FeatureLine.Create("", arc.ObjectId);

                                                using (FeatureLine flObject = fl.GetObject(OpenMode.ForRead) as FeatureLine)
                                                {
                                                    selectedFamily.SelectedChildFeatureLines.Add(flObject.Handle);
                                                    objIdList.Add(fl);
                                                }

                                                arc.Erase();
                                                continue;

                                                #endregion
                                            }
                                        }

                                        #endregion
                                    }
                                    else if (objectId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(ParcelSegment))))
                                    {
                                        #region [Parcel Segment]

                                        // A parcel segment is converted through its base curve.
                                        // Only a Polyline base curve is accepted. It is appended
                                        // to model space and registered with the transaction
                                        // before FeatureLine.Create reads it by id. After that,
                                        // both the temporary polyline and the parcel segment are
                                        // erased.
                                        using (ParcelSegment parcelSegment = objectId.GetObject(OpenMode.ForWrite) as ParcelSegment)
                                        {
                                            Polyline pline = parcelSegment.BaseCurve as Polyline;

                                            if (pline == null)
                                            {
                                                // A segment whose base curve is not a Polyline is
                                                // dropped from the selection and only raises the
                                                // terminating-lines flag.
                                                errorNoTerminatingLines = true;
                                                continue;
                                            }

                                            btRecord.AppendEntity(pline);
                                            trans.AddNewlyCreatedDBObject(pline, true);

                                            // After this, the segment's temporary polyline and the
                                            // segment itself are both erased. This is the last
                                            // branch, so the loop moves on without a continue.
                                            ObjectId fl = FeatureLine.Create("", pline.ObjectId);

                                            using (FeatureLine flObject = fl.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                selectedFamily.SelectedChildFeatureLines.Add(flObject.Handle);
                                                objIdList.Add(fl);
                                            }

                                            pline.Erase();
                                            parcelSegment.Erase();
                                        }

                                        #endregion
                                    }
                                }
                            }

                            // Converts the parent selection into a Feature Line with no Point Objects for better performance regardless of IP/US //
                            Dictionary<ObjectId, Handle> newFlFlowMapping = new Dictionary<ObjectId, Handle>();
                            // newFlFlowMapping maps each temporary feature line id to the handle
                            // of the parent it copies. Children are matched against the temporary
                            // lines, but elevations are read from, and edits applied to, the
                            // original parent found through the mapped handle.
                            foreach (Handle parentLine in selectedFamily.ParentFeatureLines)
                            {
                                ObjectId parent = db.GetObjectId(false, parentLine, 0);
                                using (FeatureLine parentFl = parent.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    // Bulges are stored by vertex index so that the rebuilt
                                    // polyline keeps the arc segments of the parent.
                                    Dictionary<int, double> bulgeDict = new Dictionary<int, double>();

                                    // Only PI points are read, so the rebuilt line has one vertex
                                    // per PI and carries no elevation points.
                                    Point3dCollection points = parentFl.GetPoints(FeatureLinePointType.PIPoint);

                                    // save bulges
                                    using (FeatureLine clonnedFl = parentFl.Clone() as FeatureLine)
                                    {
                                        // Bulges are read from a clone of the parent. Vertex i
                                        // stores the bulge of segment i. The last vertex of an
                                        // open line stores 0, while a closed line, or one whose
                                        // start and end coincide, stores segment 0's bulge there.
                                        // Example: three PIs on an open line store {0: b0, 1: b1,
                                        // 2: 0}.
                                        for (int i = 0; i < points.Count; i++)
                                        {
                                            if ((parentFl.Closed || parentFl.StartPoint == parentFl.EndPoint) && i == points.Count - 1)
                                            {
                                                bulgeDict.Add(i, clonnedFl.GetBulge(0));
                                            }
                                            else
                                            {
                                                if (i == points.Count - 1)
                                                {
                                                    bulgeDict.Add(i, 0.0);
                                                }
                                                else
                                                {
                                                    bulgeDict.Add(i, clonnedFl.GetBulge(i));
                                                }
                                            }
                                        }
                                    }

                                    // create new line with no point objects
                                    Polyline newPoly = new Polyline();
                                    // Vertices are placed in plan only, with Z dropped and widths
                                    // set to zero. In the closed case the last vertex reuses the
                                    // first stored bulge, which is segment 0's bulge saved above.
                                    for (int i = 0; i < points.Count; i++)
                                    {
                                        Point3d point = points[i];
                                        if ((parentFl.Closed || parentFl.StartPoint == parentFl.EndPoint) && i == points.Count - 1)
                                        {
                                            newPoly.AddVertexAt(i, new Point2d(point.X, point.Y), bulgeDict.Values.ElementAt(0), 0, 0);
                                        }
                                        else
                                        {
                                            if (i == points.Count - 1)
                                            {
                                                newPoly.AddVertexAt(i, new Point2d(point.X, point.Y), 0.0, 0, 0);
                                            }
                                            else
                                            {
                                                newPoly.AddVertexAt(i, new Point2d(point.X, point.Y), bulgeDict.Values.ElementAt(i), 0, 0);
                                            }
                                        }
                                    }

                                    // The polyline is appended and registered so that
                                    // FeatureLine.Create can read it by id. It is erased as soon
                                    // as the feature line exists.
                                    btRecord.AppendEntity(newPoly);
                                    trans.AddNewlyCreatedDBObject(newPoly, true);

                                    ObjectId newFl = FeatureLine.Create("", newPoly.ObjectId);
                                    // Each entry in ParentFeatureLines gets its own temporary
                                    // feature line. All of these are erased at the end of this
                                    // branch.
                                    newFlFlowMapping.Add(newFl, parentLine);

                                    newPoly.Erase();
                                }
                            }
                            #endregion

                            #region method

                            #region Loop the "converted" Parent Lines

                            // Holds handles of parents that have already been passed to
                            // MiscMethods. This keeps that call to at most once per parent,
                            // however many children match it.
                            List<Handle> processedChildren = new List<Handle>();

                            //Create Connectors and data store
                            Dictionary<string, List<Tuple<Point3d, double>>> pointPositionCollection = new Dictionary<string, List<Tuple<Point3d, double>>>();
                            // pointPositionCollection maps the text "GradingChildName-parent
                            // handle" to pairs of (point, parent station) for each wrapper that
                            // asks for a parallel line. It spans all children, so one parallel
                            // line per wrapper name and parent gathers points from many children.
                            // Each child handle is processed once, in list order, including
                            // handles appended during conversion.
                            foreach (Handle handle in selectedFamily.SelectedChildFeatureLines)
                            {
                                // Percentage is the 1-based position times 100 over the count,
                                // using integer division. Example: the 3rd of 8 children reports 3
                                // × 100 / 8 = 37.
                                RaiseProgressEvent(progArgs, "Creating Parallel Lines", "Processing Line", (selectedFamily.SelectedChildFeatureLines.IndexOf(handle) + 1) * 100 / selectedFamily.SelectedChildFeatureLines.Count);
                                ObjectId childId = db.GetObjectId(false, handle, 0);
                                // The child is opened for write because its end elevation, its
                                // elevation points and its PI elevations are all edited below.
                                using (FeatureLine childFl = childId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    // These variables hold the state of the nearest-parent search.
                                    // parentLineIndex stays -1 when no parent qualifies, and then
                                    // the child is skipped entirely. zTracker holds the smallest
                                    // plan gap found so far, and it is reused later as a distance
                                    // in InterpolateStartElevation.
                                    int parentLineIndex = -1;
                                    Point3d parentPlanPoint = Point3d.Origin;
                                    Point3d parentElevationPoint = Point3d.Origin;
                                    double zTracker = Double.MaxValue;
                                    double parentPointZ = 0.0;

                                    // assign according to the closest parent
                                    for (int i = 0; i < newFlFlowMapping.Count; i++)
                                    {
                                        // Each temporary parent is tested against both child ends.
                                        // Keys and Values are read at the same position i, so the
                                        // id and its mapped original handle stay paired.
                                        ObjectId parentId = newFlFlowMapping.Keys.ElementAt(i);

                                        using (FeatureLine parentNewFl = parentId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            // Account for a strange glitch where the endpoints sometimes are not exactly on the line
                                            Point3d startPointOnParent = parentNewFl.GetClosestPointTo(new Point3d(childFl.StartPoint.X, childFl.StartPoint.Y, 0), false);
                                            Point3d endPointOnParent = parentNewFl.GetClosestPointTo(new Point3d(childFl.EndPoint.X, childFl.EndPoint.Y, 0), false);

                                            // Compare distances betwen start and end points of the new parent, child //
                                            Point2d childStartPlanPoint = new Point2d(childFl.StartPoint.X, childFl.StartPoint.Y);
                                            Point2d childEndPlanPoint = new Point2d(childFl.EndPoint.X, childFl.EndPoint.Y);
                                            Point2d planLocationOfChild = new Point2d(startPointOnParent.X, startPointOnParent.Y);
                                            Point2d planLocationOfChild2 = new Point2d(endPointOnParent.X, endPointOnParent.Y);
                                            // These are the plan distances from each child end to
                                            // its foot point on this parent. For example,
                                            // distances of 0.4 and 6.0 mean the child's start
                                            // touches this parent.
                                            double disToClosestPoint = planLocationOfChild.GetDistanceTo(childStartPlanPoint);
                                            double disToClosestPoint2 = planLocationOfChild2.GetDistanceTo(childEndPlanPoint);

                                            // The nearer end must be strictly nearer than the
                                            // other end, and nearer than any earlier parent. If
                                            // both ends are equally far, neither branch matches.
                                            // parentPlanPoint takes the opposite, far end of the
                                            // child, which later decides which side of the parent
                                            // the child lies on.
                                            if (disToClosestPoint < disToClosestPoint2 && disToClosestPoint < zTracker)
                                            {
                                                parentPlanPoint = childFl.EndPoint;
                                                zTracker = disToClosestPoint;
                                                Handle value = newFlFlowMapping.Values.ElementAt(i);
                                                parentLineIndex = selectedFamily.ParentFeatureLines.IndexOf(value);

                                                // The elevation comes from the original parent, not
                                                // the temporary copy. The foot point's station on
                                                // the parent gives a 3D point, and its Z becomes
                                                // parentPointZ.
                                                ObjectId newFlId = db.GetObjectId(false, value, 0);
                                                using (FeatureLine newFl = newFlId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                {
                                                    double distAlongLine = newFl.GetDistAtPoint(startPointOnParent);
                                                    parentElevationPoint = newFl.GetPointAtDist(distAlongLine);
                                                    parentPointZ = parentElevationPoint.Z;
                                                }
                                            }
                                            else if (disToClosestPoint2 < disToClosestPoint && disToClosestPoint2 < zTracker)
                                            {
                                                // This is the mirror case: the end is nearer, so the
                                                // start is the far end, and the elevation is read at
                                                // the end's foot point.
                                                parentPlanPoint = childFl.StartPoint;
                                                zTracker = disToClosestPoint2;
                                                Handle value = newFlFlowMapping.Values.ElementAt(i);
                                                parentLineIndex = selectedFamily.ParentFeatureLines.IndexOf(value);

                                                ObjectId newFlId = db.GetObjectId(false, value, 0);
                                                using (FeatureLine newFl = newFlId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                {
                                                    double distAlongLine = newFl.GetDistAtPoint(endPointOnParent);
                                                    parentElevationPoint = newFl.GetPointAtDist(distAlongLine);
                                                    parentPointZ = parentElevationPoint.Z;
                                                }
                                            }
                                        }
                                    }

                                    // Make changes to the old parent feature line
                                    if (parentLineIndex != -1)
                                    {
                                        // Children without a matching parent skip everything
                                        // below, including styling and surface membership. Matched
                                        // children work on the original parent from here on.
                                        ObjectId parentID = db.GetObjectId(false, selectedFamily.ParentFeatureLines[parentLineIndex], 0);
                                        using (FeatureLine parentLine = parentID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            // processedChildren holds parent handles, so
                                            // MiscMethods runs once per parent on this path and
                                            // receives true. The Grade From Family path calls it
                                            // with false.
                                            if (!processedChildren.Contains(parentLine.Handle))
                                            {
                                                MiscMethods(trans, doc, db, selectedFamily, parentID, true);
                                                processedChildren.Add(parentLine.Handle);
                                            }

                                            // A parent joins the surface list only when a family
                                            // surface is set and AddParentLinesToSurface is on.
                                            // The Contains check stops a parent shared by many
                                            // children from being added twice.
                                            if (selectedFamily.SelectedSurface != default(Handle))
                                            {
                                                if (selectedFamily.AddParentLinesToSurface)
                                                {
                                                    if (!objIdCollection.Contains(parentID))
                                                    {
                                                        objIdCollection.Add(parentID);
                                                    }
                                                }
                                            }

                                            Point3d transformedPlanPoint = parentPlanPoint;

                                            // Side test, part one: acrossVector is the Z axis.
                                            // Crossing it with the parent tangent gives a
                                            // horizontal normal pointing to the left of the
                                            // parent's direction of travel.
                                            Vector3d acrossVector = Vector3d.ZAxis;
                                            Vector3d nearestPointOnParent;
                                            Vector3d parentLineDerivative;
                                            using (Curve parentCurve = trans.GetObject(parentLine.ObjectId, OpenMode.ForRead) as Curve)
                                            {
                                                // The tangent is taken at the parent point nearest
                                                // the child's far end. When that point is the
                                                // parent's start or end, it is moved 0.01 along the
                                                // curve inside it, so the derivative is taken within
                                                // the curve.
                                                Point3d matchingPoint = parentCurve.GetClosestPointTo(transformedPlanPoint, false);
                                                if (matchingPoint == parentCurve.StartPoint)
                                                {
                                                    matchingPoint = parentCurve.GetPointAtDist(0.01);
                                                }
                                                else if (matchingPoint == parentCurve.EndPoint)
                                                {
                                                    double parentDist = parentCurve.GetDistAtPoint(matchingPoint);
                                                    matchingPoint = parentCurve.GetPointAtDist(parentDist - 0.01);
                                                }
                                                // This is the vector from the matched parent point
                                                // to the child's far end. Its sign against the
                                                // normal tells which side the child lies on.
                                                nearestPointOnParent = transformedPlanPoint - matchingPoint;

                                                parentLineDerivative = parentCurve.GetFirstDerivative(matchingPoint);
                                            }

                                            // A negative dot product means the child lies right of
                                            // the parent. Example: a parent running along +X has
                                            // tangent (1,0,0) and normal (0,1,0). A far end 3
                                            // units below gives (0,-3,0), the dot product is -3,
                                            // and parentOnNegativeSide is true.
                                            Vector3d normalVector = acrossVector.CrossProduct(parentLineDerivative);
                                            bool parentOnNegativeSide;
                                            if (normalVector.DotProduct(nearestPointOnParent) < 0.0)
                                            {
                                                parentOnNegativeSide = true;
                                            }
                                            else
                                            {
                                                parentOnNegativeSide = false;
                                            }

                                            #region Work with Terminating Line

                                            // Decides which child end touches the parent by
                                            // comparing both ends against the parent point nearest
                                            // the child's start. If the start is nearer that
                                            // point, the start is the touching end. Example: a
                                            // foot point 0.2 from the start and 30 from the end
                                            // picks the start.
                                            Point3d closestPointOnParent = parentLine.GetClosestPointTo(childFl.StartPoint, false);
                                            double distToStart = closestPointOnParent.DistanceTo(childFl.StartPoint);
                                            double distToEnd = closestPointOnParent.DistanceTo(childFl.EndPoint);
                                            Point3d terminatingPoint = Autodesk.AutoCAD.Geometry.Point3d.Origin;
                                            Point3d terminatingMatch = Autodesk.AutoCAD.Geometry.Point3d.Origin;

                                            bool startsBackwards = false;

                                            if (distToStart < distToEnd)
                                            {
                                                // terminatingPoint is copied before the elevation
                                                // change, so it keeps the child's original start
                                                // height, which RetainStartElevation can restore
                                                // later. terminatingMatch is read after the change
                                                // and carries parentPointZ. startsBackwards true
                                                // means grading runs from the start toward the end.
                                                terminatingPoint = childFl.StartPoint;
                                                int startIndex = childFl.GetPoints(FeatureLinePointType.AllPoints).IndexOf(childFl.StartPoint);
                                                childFl.SetPointElevation(startIndex, parentPointZ);
                                                terminatingMatch = childFl.StartPoint;
                                                startsBackwards = true;
                                            }
                                            else
                                            {
                                                // Mirror case: the end touches the parent and takes
                                                // parentPointZ, and grading runs from the end back
                                                // toward the start.
                                                terminatingPoint = childFl.EndPoint;
                                                int endIndex = childFl.GetPoints(FeatureLinePointType.AllPoints).IndexOf(childFl.EndPoint);
                                                childFl.SetPointElevation(endIndex, parentPointZ);
                                                terminatingMatch = childFl.EndPoint;
                                            }

                                            #endregion
                                            // Main function for Grade Existing Lines
                                            if (selectedFamily.GradeExistingSettings.SelectedMeasureOption == MeasureMethodEnum.GradeAtCalculationStation)
                                            {
                                                // The position the processing will continue from later //
                                                Point3d terminatingLocation = terminatingMatch;

                                                // Stationing applicability test //
                                                double distAlongLine = parentLine.GetDistAtPoint(terminatingLocation);
                                                // Range filter on the touching end's station along
                                                // the parent. When MinRange < MaxRange, a station
                                                // outside [MinRange, MaxRange] skips the child: with
                                                // Min 0 and Max 100, station 120 is skipped.
                                                // Otherwise a station is skipped only when it is
                                                // both below MinRange and above MaxRange: with Min
                                                // 100 and Max 20, station 50 is skipped and station
                                                // 10 is kept.
                                                if (selectedFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                                                {
                                                    if (selectedFamily.MinRange < selectedFamily.MaxRange)
                                                    {
                                                        if ((distAlongLine >= selectedFamily.MinRange) && (distAlongLine <= selectedFamily.MaxRange))
                                                        {
                                                            // Iteration Pass Starts //
                                                        }
                                                        else
                                                        {
                                                            // A skipped child keeps the parentPointZ already
                                                            // written to its touching end, but gets no elevation
                                                            // points, styling or surface membership.
                                                            continue;
                                                        }
                                                    }
                                                    else if ((distAlongLine < selectedFamily.MinRange) && (distAlongLine > selectedFamily.MaxRange))
                                                    {
                                                        continue;
                                                    }
                                                }

                                                // Remove Previous Elevation Points //

                                                foreach (Point3d elevationPointsToRemove in childFl.GetPoints(FeatureLinePointType.ElevationPoint))
                                                {
                                                    // Old elevation points are cleared before new ones
                                                    // are placed. A failed delete is ignored and that
                                                    // point stays on the line.
                                                    try
                                                    {
                                                        childFl.DeleteElevationPoint(elevationPointsToRemove);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }

                                                // Holds the wrapper results in wrapper order, and
                                                // they are inserted as elevation points after the
                                                // loop.
                                                Point3dCollection pointCollection3DEP = new Point3dCollection();

                                                // Wrappers are applied in order, each starting where
                                                // the previous one ended. A break stops the
                                                // remaining wrappers for this child, but the points
                                                // gathered so far are still inserted.
                                                for (int i = 0; i < selectedFamily.ChildFeatureLines.Count; i++)
                                                {
                                                    ChildFeatureLineWrapper childLine = selectedFamily.ChildFeatureLines[i];

                                                    if (childLine.SelectedMethod == MethodSelectionEnum.DistanceAtSlope)
                                                    {
                                                        // This is the station of the current point along the
                                                        // child. The next station adds the wrapper's
                                                        // Distance when grading from the start and subtracts
                                                        // it when grading from the end. Example: a child 50
                                                        // long graded from its end (station 50) with
                                                        // Distance 10 gives 40. A further Distance of 45
                                                        // would give -5 and stop the sequence.
                                                        double distance = childFl.GetDistAtPoint(terminatingLocation);

                                                        double distanceMarker = -1;
                                                        if (startsBackwards)
                                                        {
                                                            distanceMarker = distance + childLine.Distance;
                                                        }
                                                        else
                                                        {
                                                            distanceMarker = distance - childLine.Distance;
                                                        }

                                                        // A target off either end of the child stops all
                                                        // remaining wrappers for this child, without raising
                                                        // any flag.
                                                        if (distanceMarker > childFl.Length2D || distanceMarker < 0)
                                                        {
                                                            break;
                                                        }

                                                        // Create the point on the child line and work sequentially off of that point //
                                                        Point3d pointOnChild = DistanceAtSlopeMethodForGEL(trans, terminatingLocation, childFl, childLine, distanceMarker);
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                    {
                                                        // Same stepping as DistanceAtSlope. Only the helper
                                                        // that sets the new point's elevation differs.
                                                        double distance = childFl.GetDistAtPoint(terminatingLocation);

                                                        double distanceMarker = -1;
                                                        if (startsBackwards)
                                                        {
                                                            distanceMarker = distance + childLine.Distance;
                                                        }
                                                        else
                                                        {
                                                            distanceMarker = distance - childLine.Distance;
                                                        }

                                                        if (distanceMarker > childFl.Length2D || distanceMarker < 0)
                                                        {
                                                            break;
                                                        }

                                                        // Create the point on the child line and work sequentially off of that point //
                                                        Point3d pointOnChild = DistanceToRelativeElevationMethodForGEL(trans, terminatingLocation, childFl, childLine, distanceMarker);
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                    {
                                                        // Same stepping rule again, with the
                                                        // DistanceToElevation helper setting the height at
                                                        // the new station.
                                                        double distance = childFl.GetDistAtPoint(terminatingLocation);

                                                        double distanceMarker = -1;
                                                        if (startsBackwards)
                                                        {
                                                            distanceMarker = distance + childLine.Distance;
                                                        }
                                                        else
                                                        {
                                                            distanceMarker = distance - childLine.Distance;
                                                        }

                                                        if (distanceMarker > childFl.Length2D || distanceMarker < 0)
                                                        {
                                                            break;
                                                        }

                                                        // Create the point on the child line and work sequentially off of that point //
                                                        Point3d pointOnChild = DistanceToElevationMethodForGEL(trans, terminatingLocation, childFl, childLine, distanceMarker);
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                    {
                                                        // SlopeToSurface needs a plan direction rather than
                                                        // a target station. A sample point 0.01 further
                                                        // along the child, in the grading direction,
                                                        // provides it.
                                                        double distance = childFl.GetDistAtPoint(terminatingLocation);

                                                        Point3d slopeSampler = Point3d.Origin;
                                                        if (startsBackwards)
                                                        {
                                                            slopeSampler = childFl.GetPointAtDist(distance + 0.01);
                                                        }
                                                        else
                                                        {
                                                            slopeSampler = childFl.GetPointAtDist(distance - 0.01);
                                                        }

                                                        // Point3d.Origin serves as the failure value here
                                                        // and for the helpers, so a genuine result at the
                                                        // drawing origin is handled as a failure too. A
                                                        // failure raises the method-error flag and stops
                                                        // this child's wrappers.
                                                        if (slopeSampler == Point3d.Origin)
                                                        {
                                                            errorForParcelLine = true;
                                                            break;
                                                        }

                                                        // Takes the vector from the current point to the
                                                        // sampler, zeroes its Z and normalizes it. The
                                                        // result is a unit plan direction along the child
                                                        // toward its far end.
                                                        Vector3d directionCalculator = terminatingLocation.GetVectorTo(slopeSampler);
                                                        Vector3d directionVector = new Vector3d(directionCalculator.X, directionCalculator.Y, 0);
                                                        directionCalculator = directionVector.GetNormal();

                                                        // Create the point on the child line for the next iteration in a sequential fashion //
                                                        Point3d pointOnChild = SlopeToSurfaceMethodForGEL(trans, terminatingLocation, childFl, childLine, directionCalculator);

                                                        // A failed surface hit raises the method-error flag.
                                                        // Points found before this wrapper are still
                                                        // inserted after the loop.
                                                        if (pointOnChild == Point3d.Origin)
                                                        {
                                                            errorForParcelLine = true;
                                                            break;
                                                        }

                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                    {
                                                        // DistanceToSurface steps by Distance like the other
                                                        // distance methods, and it also treats an origin
                                                        // result as failure.
                                                        double distance = childFl.GetDistAtPoint(terminatingLocation);

                                                        double distanceMarker = -1;
                                                        if (startsBackwards)
                                                        {
                                                            distanceMarker = distance + childLine.Distance;
                                                        }
                                                        else
                                                        {
                                                            distanceMarker = distance - childLine.Distance;
                                                        }

                                                        if (distanceMarker > childFl.Length2D || distanceMarker < 0)
                                                        {
                                                            break;
                                                        }

                                                        Point3d pointOnChild = DistanceToSurfaceMethodForGEL(trans, terminatingLocation, childFl, childLine, distanceMarker);

                                                        if (pointOnChild == Point3d.Origin)
                                                        {
                                                            errorForParcelLine = true;
                                                            break;
                                                        }

                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                    {
                                                        double distance = childFl.GetDistAtPoint(terminatingLocation);

                                                        double elevation = childLine.Elevation;
                                                        double slope = childLine.Slope / 100.0;
                                                        // The run is the height change divided by the slope
                                                        // as a fraction. Example: Elevation 2 and Slope 4
                                                        // (%) give |2 / 0.04| = 50. A zero Slope with a
                                                        // non-zero Elevation gives an infinite run, which
                                                        // the bounds test stops. With both zero the run is
                                                        // NaN, which fails neither comparison and so reaches
                                                        // the helper.
                                                        double slopeToDistance = Math.Abs(elevation / slope);

                                                        double distanceMarker = -1;
                                                        if (startsBackwards)
                                                        {
                                                            distanceMarker = distance + slopeToDistance;
                                                        }
                                                        else
                                                        {
                                                            distanceMarker = distance - slopeToDistance;
                                                        }

                                                        if (distanceMarker > childFl.Length2D || distanceMarker < 0)
                                                        {
                                                            break;
                                                        }

                                                        // Create the point on the child line for the next iteration in a sequential fashion //
                                                        Point3d pointOnChild = SlopeToRelativeElevationMethodForGEL(trans, terminatingLocation, childFl, childLine, distanceMarker);
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                    {
                                                        double distance = childFl.GetDistAtPoint(terminatingLocation);

                                                        // Here the height change runs from the current
                                                        // point's Z to the absolute Elevation. Example:
                                                        // current Z 105, Elevation 100 and Slope 2 give 5 /
                                                        // 0.02 = 250 along the child.
                                                        double relativeElevation = terminatingLocation.Z - childLine.Elevation;
                                                        double slope = childLine.Slope / 100.0;
                                                        double slopeToDistance = Math.Abs(relativeElevation / slope);

                                                        double distanceMarker = -1;
                                                        if (startsBackwards)
                                                        {
                                                            distanceMarker = distance + slopeToDistance;
                                                        }
                                                        else
                                                        {
                                                            distanceMarker = distance - slopeToDistance;
                                                        }

                                                        if (distanceMarker > childFl.Length2D || distanceMarker < 0)
                                                        {
                                                            break;
                                                        }

                                                        Point3d pointOnChild = SlopeToElevationMethodForGEL(trans, terminatingLocation, childFl, childLine, distanceMarker);
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                                                    {
                                                        // SlopeToEnd grades to the far end of the child, and
                                                        // distancToEnd is how much of the child is left
                                                        // beyond the current point. Example: a child 80 long
                                                        // graded from its start, at current station 20,
                                                        // gives 80 - 20 = 60. Graded from its end, the
                                                        // distance left is the station itself.
                                                        Point3d targetEndPoint = Point3d.Origin;

                                                        double distance = childFl.GetDistAtPoint(terminatingLocation);
                                                        double distancToEnd = -1;
                                                        if (startsBackwards)
                                                        {
                                                            targetEndPoint = childFl.EndPoint;
                                                            distancToEnd = childFl.Length2D - distance;
                                                        }
                                                        else
                                                        {
                                                            targetEndPoint = childFl.StartPoint;
                                                            distancToEnd = distance;
                                                        }

                                                        if (targetEndPoint == Point3d.Origin)
                                                        {
                                                            break;
                                                        }

                                                        Point3d pointOnChild = SlopeToEndMethodForGEL(trans, terminatingLocation, childFl, childLine, targetEndPoint, distancToEnd);
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                    {
                                                        // TerminateAtSurface always targets the child's far
                                                        // end, whatever the current point is. The helper
                                                        // gets only that end, not the current location.
                                                        Point3d targetEndPoint = Point3d.Origin;
                                                        if (startsBackwards)
                                                        {
                                                            targetEndPoint = childFl.EndPoint;
                                                        }
                                                        else
                                                        {
                                                            targetEndPoint = childFl.StartPoint;
                                                        }
                                                        if (targetEndPoint == Point3d.Origin)
                                                        {
                                                            break;
                                                        }

                                                        Point3d pointOnChild = TerminateAtSurfaceMethodForGEL(trans, childFl, childLine, targetEndPoint);
                                                        if (pointOnChild == Point3d.Origin)
                                                        {
                                                            errorForParcelLine = true;
                                                            break;
                                                        }

                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints)
                                                    {
                                                        // Setting alert2 here changes how this child and
                                                        // every later child are finished after the wrapper
                                                        // loop.
                                                        alert2 = true;

                                                        Point3d pointOnChild = SlopeFromBothEndPointsMethodForGEL(trans, childFl, childLine, terminatingLocation);
                                                        // If this helper fails, the unique-points message is
                                                        // raised and the remaining wrappers for this child
                                                        // are not applied.
                                                        if (pointOnChild == Point3d.Origin)
                                                        {
                                                            errorCantFindStartEndPoints = true;
                                                            break;
                                                        }
                                                        terminatingLocation = pointOnChild;
                                                    }

                                                    // Every branch's result is appended, even when it
                                                    // equals the previous point. A wrapper method with
                                                    // no branch above, such as TargetFeatureLines or
                                                    // SlopeToPolyline, leaves terminatingLocation
                                                    // unchanged, so the previous point is appended
                                                    // again.
                                                    pointCollection3DEP.Add(terminatingLocation);

                                                    if (childLine.CreateParallelLine)
                                                    {
                                                        string roadName = childLine.GradingChildName;
                                                        string specifier = "-";
                                                        // The key is GradingChildName, a hyphen, then the
                                                        // parent's handle as text. The handle is later
                                                        // parsed from after the last hyphen, so names may
                                                        // contain hyphens. All points from one child carry
                                                        // the same parent station, distAlongLine, which
                                                        // orders the parallel line's points across children.
                                                        string newRealName = roadName + specifier + parentLine.Handle.ToString();

                                                        if (pointPositionCollection.ContainsKey(newRealName))
                                                        {
                                                            List<Tuple<Point3d, double>> pointsList;
                                                            pointPositionCollection.TryGetValue(newRealName, out pointsList);
                                                            // The list fetched by TryGetValue is the stored
                                                            // list, so the new pair is added to it and the key
                                                            // keeps holding that same list.
                                                            pointsList.Add(new Tuple<Point3d, double>(terminatingLocation, distAlongLine));
                                                            pointPositionCollection.Remove(newRealName);
                                                            pointPositionCollection.Add(newRealName, pointsList);
                                                        }
                                                        else
                                                        {
                                                            List<Tuple<Point3d, double>> pointsList = new List<Tuple<Point3d, double>> { new Tuple<Point3d, double>(terminatingLocation, distAlongLine) };
                                                            pointPositionCollection.Add(newRealName, pointsList);
                                                        }
                                                    }
                                                }

                                                // Add Elevation Points //
                                                List<Point3d> pointCollection3DEPList = new List<Point3d>();
                                                // Each computed point is first tried as a new
                                                // elevation point. If insertion throws and the point
                                                // differs from terminatingPoint, it is handled as
                                                // lying on an existing vertex instead. The vertex at
                                                // its station is looked up in AllPoints and given
                                                // the point's elevation, and the point is recorded
                                                // so that PI editing leaves it alone.
                                                foreach (Point3d point in pointCollection3DEP)
                                                {
                                                    try
                                                    {
                                                        childFl.InsertElevationPoint(point);
                                                    }
                                                    catch
                                                    {
                                                        if (point != terminatingPoint)
                                                        {
                                                            double distanceAlong = childFl.GetDistAtPoint(point);
                                                            Point3d fixedPointFromFL = childFl.GetPointAtDist(distanceAlong);
                                                            // The point read back at the computed station is
                                                            // matched against AllPoints to find the vertex index
                                                            // that SetPointElevation needs.
                                                            int int1 = childFl.GetPoints(FeatureLinePointType.AllPoints).IndexOf(fixedPointFromFL);
                                                            childFl.SetPointElevation(int1, point.Z);
                                                            pointCollection3DEPList.Add(point);
                                                        }
                                                    }
                                                }

                                                // Work on the PI Points now //
                                                if (selectedFamily.GradeExistingSettings.EditPIPoints && !alert2)
                                                {
                                                    // Interior PI points not set above get elevations
                                                    // interpolated between their neighbours. All three
                                                    // collections are read once, before the loop, so a
                                                    // PI's preceding point contributes its Z as it was
                                                    // before this loop's own edits.
                                                    Point3dCollection allFlPoints = childFl.GetPoints(FeatureLinePointType.AllPoints);
                                                    Point3dCollection piPoints = childFl.GetPoints(FeatureLinePointType.PIPoint);
                                                    Point3dCollection elevPoints = childFl.GetPoints(FeatureLinePointType.ElevationPoint);

                                                    // Only interior PIs are visited, because the first
                                                    // and last PI are skipped. With three PIs, only
                                                    // index 1 is edited, and with two none are.
                                                    for (int i = 1; i < piPoints.Count - 1; i++)
                                                    {
                                                        Point3d morePIPoint = piPoints[i];

                                                        // A PI that already took an elevation from a
                                                        // computed point during insertion is left unchanged.
                                                        if (!pointCollection3DEPList.Contains(morePIPoint))
                                                        {
                                                            int iIndex = allFlPoints.IndexOf(morePIPoint);
                                                            Point3d fixedPointFromFL = Point3d.Origin;
                                                            Point3d fixedPointFromFL2 = Point3d.Origin;

                                                            // The lower neighbour is the point just before the
                                                            // PI in AllPoints. The upper neighbour is the first
                                                            // later point that is an elevation point or was set
                                                            // above. If no such point exists, the last point is
                                                            // used.
                                                            if (iIndex == 1)
                                                            {
                                                                fixedPointFromFL = allFlPoints[0];
                                                                for (int j = 2; j < allFlPoints.Count; j++)
                                                                {
                                                                    Point3d possibleMatch1 = allFlPoints[j];
                                                                    if (elevPoints.Contains(possibleMatch1) || pointCollection3DEPList.Contains(possibleMatch1) || j == allFlPoints.Count - 1)
                                                                    {
                                                                        fixedPointFromFL2 = possibleMatch1;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                fixedPointFromFL = allFlPoints[iIndex - 1];
                                                                for (int j = iIndex + 1; j < allFlPoints.Count; j++)
                                                                {
                                                                    Point3d possibleMatch2 = allFlPoints[j];
                                                                    if (elevPoints.Contains(possibleMatch2) || pointCollection3DEPList.Contains(possibleMatch2) || j == allFlPoints.Count - 1)
                                                                    {
                                                                        fixedPointFromFL2 = possibleMatch2;
                                                                        break;
                                                                    }
                                                                }
                                                            }

                                                            double z1 = fixedPointFromFL.Z;
                                                            double z2 = fixedPointFromFL2.Z;
                                                            double difference = z2 - z1;

                                                            // With no height difference, piZ is z1 minus zero,
                                                            // that is z1. Otherwise it is linear by station.
                                                            // Example: z1 10 at station 0, z2 14 at station 40,
                                                            // PI at station 10: the rise is 4 / 40 = 0.1 per
                                                            // unit, so piZ = 10 + 10 × 0.1 = 11.
                                                            double piZ = z1 - difference;
                                                            if (difference != 0)
                                                            {
                                                                double distanceToMatch = childFl.GetDistAtPoint(morePIPoint);
                                                                double distanceToMatch1 = childFl.GetDistAtPoint(fixedPointFromFL);
                                                                double distanceToMatch2 = childFl.GetDistAtPoint(fixedPointFromFL2) - distanceToMatch1;

                                                                double fullRise = difference / distanceToMatch2;
                                                                double distanceToMe = distanceToMatch - distanceToMatch1;

                                                                piZ = z1 + (distanceToMe * fullRise);
                                                            }

                                                            Point3d piPointToEdit = new Point3d(morePIPoint.X, morePIPoint.Y, piZ);

                                                            // The PI's index is found by reading the point at
                                                            // its own station from the current AllPoints, and
                                                            // that vertex's elevation is then set.
                                                            double distanceToExistingPIPoint = childFl.GetDistAtPoint(morePIPoint);
                                                            Point3d existingPoint = childFl.GetPointAtDist(distanceToExistingPIPoint);
                                                            int index = childFl.GetPoints(FeatureLinePointType.AllPoints).IndexOf(existingPoint);
                                                            childFl.SetPointElevation(index, piPointToEdit.Z);
                                                        }
                                                    }
                                                }
                                                else if (alert2)
                                                {
                                                    // Children under SlopeFromBothEndPoints skip PI
                                                    // editing. PolysolveSlopeBothWays gets the first
                                                    // wrapper using that method, then either the first
                                                    // vertex set during insertion or else the first
                                                    // computed point, then the touching end. If neither
                                                    // kind of point exists, the call is skipped. The
                                                    // last argument is false on this path.
                                                    ChildFeatureLineWrapper terminatingLine = selectedFamily.ChildFeatureLines.Where(x => x.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints).FirstOrDefault();

                                                    if (pointCollection3DEPList.Count > 0)
                                                    {
                                                        PolysolveSlopeBothWays(terminatingLine, childFl, pointCollection3DEPList[0], terminatingMatch, false);
                                                    }
                                                    else if (childFl.GetPoints(FeatureLinePointType.ElevationPoint).Count > 0)
                                                    {
                                                        PolysolveSlopeBothWays(terminatingLine, childFl, pointCollection3DEP[0], terminatingMatch, false);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Flatten the parent line to find the matching position on it //
                                                Polyline pline = parentLine.ConvertToFlatPoly(true);

                                                // Finds the parent point level with the touching
                                                // end. The end is dropped to Z 0 and matched on the
                                                // flattened parent, and that plan station is read
                                                // back on the real parent. A match at the parent's
                                                // end is moved 0.01 back so the derivative below is
                                                // taken inside the curve.
                                                Point3d pointOnTerminating = new Point3d(terminatingPoint.X, terminatingPoint.Y, 0);
                                                Point3d pointOnTA = pline.GetClosestPointTo(pointOnTerminating, false);
                                                Point3d parentPoint = parentLine.GetPointAtDist(pline.GetDistAtPoint(pointOnTA));
                                                if (parentPoint == parentLine.EndPoint)
                                                {
                                                    parentPoint = parentLine.GetPointAtDist(parentLine.Length2D - 0.01);
                                                }
                                                // The unit tangent crossed with Z points to the
                                                // right of the parent's direction. It is turned 180°
                                                // when the child lies on the left, so the offset
                                                // always heads toward the child. Example: tangent
                                                // (1,0,0) gives (0,-1,0), and a child on the left
                                                // turns this to (0,1,0).
                                                Vector3d derivativeToCalc = parentLine.GetFirstDerivative(parentPoint);
                                                derivativeToCalc = derivativeToCalc.GetNormal() * 1.0;
                                                derivativeToCalc = derivativeToCalc.CrossProduct(Vector3d.ZAxis);

                                                if (!parentOnNegativeSide)
                                                {
                                                    derivativeToCalc = derivativeToCalc.TransformBy(Autodesk.AutoCAD.Geometry.Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                                }

                                                // The position the processing will continue from later //
                                                Point3d terminatingLocation = parentPoint;

                                                // Stationing applicability test //
                                                double distAlongLine = parentLine.GetDistAtPoint(terminatingLocation);
                                                // Same range filter as on the stepping path, but the
                                                // station is measured at the parent point found
                                                // above rather than at the child's end.
                                                if (selectedFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                                                {
                                                    if (selectedFamily.MinRange < selectedFamily.MaxRange)
                                                    {
                                                        if ((distAlongLine >= selectedFamily.MinRange) && (distAlongLine <= selectedFamily.MaxRange))
                                                        {
                                                            // Iteration Pass Starts //
                                                        }
                                                        else
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                    else if ((distAlongLine < selectedFamily.MinRange) && (distAlongLine > selectedFamily.MaxRange))
                                                    {
                                                        continue;
                                                    }
                                                }

                                                // Remove Previous Elevation Points //
                                                foreach (Point3d elevationPointsToRemove in childFl.GetPoints(FeatureLinePointType.ElevationPoint))
                                                {
                                                    // Existing elevation points are cleared here too,
                                                    // and a failed delete is ignored.
                                                    try
                                                    {
                                                        childFl.DeleteElevationPoint(elevationPointsToRemove);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }

                                                Point3dCollection pointCollection3DEP = new Point3dCollection();
                                                // pointCollection3DEP holds only offset points.
                                                // totalCollection3DEP also begins with the parent
                                                // point and is used only to interpolate the start
                                                // elevation.
                                                Point3dCollection totalCollection3DEP = new Point3dCollection { terminatingLocation };

                                                // Start Iteration //
                                                for (int i = 0; i < selectedFamily.ChildFeatureLines.Count; i++)
                                                {
                                                    // Each GFP helper builds the next point from the
                                                    // current one along derivativeToCalc, following the
                                                    // wrapper's settings. Both collections receive every
                                                    // accepted point in wrapper order.
                                                    ChildFeatureLineWrapper childLine = selectedFamily.ChildFeatureLines[i];

                                                    if (childLine.SelectedMethod == MethodSelectionEnum.DistanceAtSlope)
                                                    {
                                                        Point3d pointOnChild = DistanceAtSlopeMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                        pointCollection3DEP.Add(pointOnChild);
                                                        totalCollection3DEP.Add(pointOnChild);

                                                        // Create the point on the child line for the next iteration in a sequential fashion //
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                    {
                                                        Point3d pointOnChild = DistanceToRelativeElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                        pointCollection3DEP.Add(pointOnChild);
                                                        totalCollection3DEP.Add(pointOnChild);

                                                        // Create the point on the child line for the next iteration in a sequential fashion //
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                    {
                                                        Point3d pointOnChild = DistanceToElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                        pointCollection3DEP.Add(pointOnChild);
                                                        totalCollection3DEP.Add(pointOnChild);

                                                        // Create the point on the child line for the next iteration in a sequential fashion //
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                    {
                                                        Point3d pointOnChild = SlopeToSurfaceMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                        if (pointOnChild == Point3d.Origin)
                                                        {
                                                            errorForParcelLine = true;
                                                            break;
                                                        }

                                                        pointCollection3DEP.Add(pointOnChild);
                                                        totalCollection3DEP.Add(pointOnChild);

                                                        // Create the point on the child line for the next iteration in a sequential fashion //
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                    {
                                                        Point3d pointOnChild = DistanceToSurfaceMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                        if (pointOnChild == Point3d.Origin)
                                                        {
                                                            errorForParcelLine = true;
                                                            break;
                                                        }

                                                        pointCollection3DEP.Add(pointOnChild);
                                                        totalCollection3DEP.Add(pointOnChild);

                                                        // Create the point on the child line for the next iteration in a sequential fashion //
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                    {
                                                        Point3d pointOnChild = SlopeToRelativeElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                        pointCollection3DEP.Add(pointOnChild);
                                                        totalCollection3DEP.Add(pointOnChild);

                                                        // Create the point on the child line for the next iteration in a sequential fashion //
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                    {
                                                        Point3d pointOnChild = SlopeToElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                        pointCollection3DEP.Add(pointOnChild);
                                                        totalCollection3DEP.Add(pointOnChild);

                                                        // Create the point on the child line for the next iteration in a sequential fashion //
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                    {
                                                        // The terminate helper on this path takes no
                                                        // wrapper, and its result is used as returned.
                                                        Point3d pointOnChild = TerminateAtSurfaceMethodForGFP(trans, terminatingLocation, derivativeToCalc);
                                                        pointCollection3DEP.Add(pointOnChild);
                                                        totalCollection3DEP.Add(pointOnChild);

                                                        // Create the point on the child line for the next iteration in a sequential fashion //
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                    else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints)
                                                    {
                                                        // Setting alert2 here switches this child, and every
                                                        // later child, to PolysolveSlopeBothWays after
                                                        // projection.
                                                        alert2 = true;
                                                        Point3d pointOnChild = SlopeFromBothEndPointsMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine, childFl);
                                                        if (pointOnChild == Point3d.Origin)
                                                        {
                                                            errorCantFindStartEndPoints = true;
                                                            break;
                                                        }

                                                        pointCollection3DEP.Add(pointOnChild);
                                                        totalCollection3DEP.Add(pointOnChild);

                                                        // Create the point on the child line for the next iteration in a sequential fashion //
                                                        terminatingLocation = pointOnChild;
                                                    }
                                                }

                                                // A child whose first wrapper failed, or whose
                                                // family has no wrappers, gets no elevation points,
                                                // styling or surface membership. Its touching end
                                                // keeps parentPointZ.
                                                if (pointCollection3DEP.Count == 0)
                                                {
                                                    continue;
                                                }

                                                // Extend one unit past the last point so the final section is covered //
                                                Point3d extensionPoint = pointCollection3DEP[pointCollection3DEP.Count - 1].Add(derivativeToCalc.GetNormal());
                                                // The extension only shapes the guide line. The
                                                // projection loop stops at the last point, so the
                                                // extension gets no section of its own.
                                                pointCollection3DEP.Add(extensionPoint);

                                                // A 3D polyline through the offset points becomes a
                                                // temporary guide feature line used by
                                                // GetPointOnSide. The polyline is erased straight
                                                // away, and the guide is erased after projection.
                                                Polyline3d poly3dChild = new Polyline3d(Poly3dType.SimplePoly, pointCollection3DEP, false);
                                                btRecord.AppendEntity(poly3dChild);
                                                trans.AddNewlyCreatedDBObject(poly3dChild, true);

                                                ObjectId guideId = FeatureLine.Create("", poly3dChild.ObjectId);
                                                poly3dChild.Erase();

                                                Point3dCollection projectedPoints = new Point3dCollection();
                                                using (FeatureLine guideFl = guideId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                {
                                                    // RetainStartElevation writes back the touching
                                                    // end's original Z, which was saved in
                                                    // terminatingPoint, and so undoes the parentPointZ
                                                    // set earlier. startsBackwards selects the start or
                                                    // the end vertex.
                                                    if (selectedFamily.GradeExistingSettings.SelectedChildStartElevation == ChildStartElevationEnum.RetainStartElevation)
                                                    {
                                                        int startIndex = 0;
                                                        if (startsBackwards)
                                                        {
                                                            startIndex = childFl.GetPoints(FeatureLinePointType.AllPoints).IndexOf(childFl.StartPoint);
                                                        }
                                                        else
                                                        {
                                                            startIndex = childFl.GetPoints(FeatureLinePointType.AllPoints).IndexOf(childFl.EndPoint);
                                                        }
                                                        childFl.SetPointElevation(startIndex, terminatingPoint.Z);
                                                    }
                                                    else if (selectedFamily.GradeExistingSettings.SelectedChildStartElevation == ChildStartElevationEnum.InterpolateStartElevation)
                                                    {
                                                        // InterpolateStartElevation reads Z from a temporary
                                                        // line through the parent point and the offsets, at
                                                        // a distance of zTracker, the plan gap between the
                                                        // child's end and the parent. Example: parent point
                                                        // at Z 100 and first offset 5 away at Z 99, with a
                                                        // gap of 0.5, give about 99.9.
                                                        Polyline3d interpolationPoly = new Polyline3d(Poly3dType.SimplePoly, totalCollection3DEP, false);
                                                        btRecord.AppendEntity(interpolationPoly);
                                                        trans.AddNewlyCreatedDBObject(interpolationPoly, true);

                                                        ObjectId interpolationId = FeatureLine.Create("", interpolationPoly.ObjectId);
                                                        interpolationPoly.Erase();

                                                        using (FeatureLine interpolationFl = interpolationId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                        {
                                                            // terminatingPoint is replaced by the interpolated
                                                            // point, so the insertion fallback below compares
                                                            // against this new point.
                                                            terminatingPoint = interpolationFl.GetPointAtDist(zTracker);
                                                            int startIndex = 0;
                                                            if (startsBackwards)
                                                            {
                                                                startIndex = childFl.GetPoints(FeatureLinePointType.AllPoints).IndexOf(childFl.StartPoint);
                                                            }
                                                            else
                                                            {
                                                                startIndex = childFl.GetPoints(FeatureLinePointType.AllPoints).IndexOf(childFl.EndPoint);
                                                            }
                                                            childFl.SetPointElevation(startIndex, terminatingPoint.Z);
                                                            interpolationFl.Erase();
                                                        }
                                                    }

                                                    // Project each section onto the child line //
                                                    foreach (Point3d point in pointCollection3DEP)
                                                    {
                                                        // Stops at the extension point. A point that is
                                                        // equal to the last one also ends the loop.
                                                        if (point == pointCollection3DEP[pointCollection3DEP.Count - 1])
                                                        {
                                                            break;
                                                        }

                                                        // A point's position pairs it with the wrapper at
                                                        // the same index. This holds while each earlier
                                                        // wrapper added exactly one point. IndexOf returns
                                                        // the first equal point, so repeated points map to
                                                        // the first wrapper that produced them.
                                                        int pointIndex = pointCollection3DEP.IndexOf(point);
                                                        ChildFeatureLineWrapper childLine = selectedFamily.ChildFeatureLines[pointIndex];
                                                        // Builds a vertical plane through the offset point.
                                                        // sidePoint lies to the right of the guide line,
                                                        // farPoint extends 20 units beyond it, and
                                                        // raisedPoint lifts farPoint by 1, so the three
                                                        // points span a plane standing on the side
                                                        // direction.
                                                        Point3d sidePoint = GetPointOnSide(guideFl, ChildSideSelectionEnum.Right, point);
                                                        Vector3d sideVector = point.GetVectorTo(sidePoint);
                                                        Point3d farPoint = sidePoint.Add(sideVector.GetNormal() * 20.0);
                                                        Point3d raisedPoint = new Point3d(farPoint.X, farPoint.Y, farPoint.Z + 1.0);
                                                        Plane sectionPlane = new Plane(point, farPoint, raisedPoint);
                                                        Point3dCollection intersections = new Point3dCollection();
                                                        Curve childBaseCurve = childFl.BaseCurve;
                                                        // The child's base curve is projected onto the plane
                                                        // along its normal and then intersected with that
                                                        // projection. The intersections are where the child
                                                        // crosses the plane.
                                                        Curve3d projectedCurve = childBaseCurve.GetGeCurve().GetProjectedEntity(sectionPlane, sectionPlane.Normal) as Curve3d;
                                                        if (projectedCurve != null)
                                                        {
                                                            try
                                                            {
                                                                using (Curve projected = Curve.CreateFromGeCurve(projectedCurve))
                                                                {
                                                                    // The projection is turned back into a Curve for
                                                                    // IntersectWith and disposed after use. Any
                                                                    // exception from either step is swallowed, which
                                                                    // leaves no intersections.
                                                                    childBaseCurve.IntersectWith(projected, Intersect.OnBothOperands, intersections, IntPtr.Zero, IntPtr.Zero);
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }

                                                        // Without a crossing, only TerminateAtSurface still
                                                        // yields a point, because it uses the child's far
                                                        // end rather than an intersection.
                                                        if (intersections.Count > 0 || childLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                        {
                                                            Point3d elevationPoint = Point3d.Origin;
                                                            if (childLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                                                            {
                                                                Point3d targetEndPoint = Point3d.Origin;
                                                                if (startsBackwards)
                                                                {
                                                                    targetEndPoint = childFl.EndPoint;
                                                                }
                                                                else
                                                                {
                                                                    targetEndPoint = childFl.StartPoint;
                                                                }

                                                                // The wrapper's own surface, found by handle, gives
                                                                // the elevation at the child's far end.
                                                                ObjectId surfaceId = db.GetObjectId(false, childLine.SelectedSurface, 0);
                                                                using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                                                                {
                                                                    double surfaceElevation = surface.FindElevationAtXY(targetEndPoint.X, targetEndPoint.Y);
                                                                    elevationPoint = new Point3d(targetEndPoint.X, targetEndPoint.Y, surfaceElevation);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Only the first crossing is used. Surface methods
                                                                // take Z from the wrapper's surface at the crossing.
                                                                // All other methods keep the offset point's own Z at
                                                                // the crossing's plan position.
                                                                Point3d intersection = intersections[0];
                                                                if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface || childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                                {
                                                                    ObjectId surfaceId = db.GetObjectId(false, childLine.SelectedSurface, 0);
                                                                    using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                                                                    {
                                                                        double surfaceElevation = surface.FindElevationAtXY(intersection.X, intersection.Y);
                                                                        elevationPoint = new Point3d(intersection.X, intersection.Y, surfaceElevation);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    elevationPoint = new Point3d(intersection.X, intersection.Y, point.Z);
                                                                }
                                                            }

                                                            // The origin value marks no result, so such points
                                                            // are neither inserted nor added to a parallel line.
                                                            if (elevationPoint != Point3d.Origin)
                                                            {
                                                                projectedPoints.Add(elevationPoint);
                                                            }

                                                            // Grade Lines
                                                            if (childLine.CreateParallelLine && elevationPoint != Point3d.Origin)
                                                            {
                                                                string roadName = childLine.GradingChildName;
                                                                string specifier = "-";

                                                                // The key is built as on the stepping path. Every
                                                                // point this child contributes carries the same
                                                                // parent station, distAlongLine.
                                                                string newRealName = roadName + specifier + parentLine.Handle.ToString();
                                                                if (pointPositionCollection.ContainsKey(newRealName))
                                                                {
                                                                    List<Tuple<Point3d, double>> pointsList;
                                                                    pointPositionCollection.TryGetValue(newRealName, out pointsList);
                                                                    pointsList.Add(new Tuple<Point3d, double>(elevationPoint, distAlongLine));
                                                                    pointPositionCollection.Remove(newRealName);
                                                                    pointPositionCollection.Add(newRealName, pointsList);
                                                                }
                                                                else
                                                                {
                                                                    List<Tuple<Point3d, double>> pointsList = new List<Tuple<Point3d, double>> { new Tuple<Point3d, double>(elevationPoint, distAlongLine) };
                                                                    pointPositionCollection.Add(newRealName, pointsList);
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The guide line has done its job once every section
                                                    // is projected, so it is erased here.
                                                    guideFl.Erase();
                                                }

                                                // Add Elevation Points //
                                                List<Point3d> pointCollection3DEPList = new List<Point3d>();
                                                // Same insertion rule as on the stepping path.
                                                // Points that fail to insert are set onto existing
                                                // vertices, unless they equal terminatingPoint,
                                                // which may now be the interpolated point.
                                                foreach (Point3d point in projectedPoints)
                                                {
                                                    try
                                                    {
                                                        childFl.InsertElevationPoint(point);
                                                    }
                                                    catch
                                                    {
                                                        if (point != terminatingPoint)
                                                        {
                                                            double distanceAlong = childFl.GetDistAtPoint(point);
                                                            Point3d fixedPointFromFL = childFl.GetPointAtDist(distanceAlong);
                                                            int int1 = childFl.GetPoints(FeatureLinePointType.AllPoints).IndexOf(fixedPointFromFL);
                                                            childFl.SetPointElevation(int1, point.Z);
                                                            pointCollection3DEPList.Add(point);
                                                        }
                                                    }
                                                }

                                                // Work on the PI Points now //
                                                if (selectedFamily.GradeExistingSettings.EditPIPoints && !alert2)
                                                {
                                                    // Same neighbour interpolation as on the stepping
                                                    // path, now run over the child after the projected
                                                    // points are in place.
                                                    Point3dCollection allFlPoints = childFl.GetPoints(FeatureLinePointType.AllPoints);
                                                    Point3dCollection piPoints = childFl.GetPoints(FeatureLinePointType.PIPoint);
                                                    Point3dCollection elevPoints = childFl.GetPoints(FeatureLinePointType.ElevationPoint);

                                                    for (int i = 1; i < piPoints.Count - 1; i++)
                                                    {
                                                        Point3d morePIPoint = piPoints[i];

                                                        if (!pointCollection3DEPList.Contains(morePIPoint))
                                                        {
                                                            int iIndex = allFlPoints.IndexOf(morePIPoint);
                                                            Point3d fixedPointFromFL = Point3d.Origin;
                                                            Point3d fixedPointFromFL2 = Point3d.Origin;

                                                            if (iIndex == 1)
                                                            {
                                                                fixedPointFromFL = allFlPoints[0];
                                                                for (int j = 2; j < allFlPoints.Count; j++)
                                                                {
                                                                    Point3d possibleMatch1 = allFlPoints[j];
                                                                    if (elevPoints.Contains(possibleMatch1) || pointCollection3DEPList.Contains(possibleMatch1) || j == allFlPoints.Count - 1)
                                                                    {
                                                                        fixedPointFromFL2 = possibleMatch1;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                fixedPointFromFL = allFlPoints[iIndex - 1];
                                                                for (int j = iIndex + 1; j < allFlPoints.Count; j++)
                                                                {
                                                                    Point3d possibleMatch2 = allFlPoints[j];
                                                                    if (elevPoints.Contains(possibleMatch2) || pointCollection3DEPList.Contains(possibleMatch2) || j == allFlPoints.Count - 1)
                                                                    {
                                                                        fixedPointFromFL2 = possibleMatch2;
                                                                        break;
                                                                    }
                                                                }
                                                            }

                                                            double z1 = fixedPointFromFL.Z;
                                                            double z2 = fixedPointFromFL2.Z;
                                                            double difference = z2 - z1;

                                                            // Example with a falling grade: z1 50 at station
                                                            // 100, z2 48 at station 120, PI at station 105. The
                                                            // rise is -2 / 20 = -0.1, so piZ = 50 + 5 × -0.1 =
                                                            // 49.5.
                                                            double piZ = z1 - difference;
                                                            if (difference != 0)
                                                            {
                                                                double distanceToMatch = childFl.GetDistAtPoint(morePIPoint);
                                                                double distanceToMatch1 = childFl.GetDistAtPoint(fixedPointFromFL);
                                                                double distanceToMatch2 = childFl.GetDistAtPoint(fixedPointFromFL2) - distanceToMatch1;

                                                                double fullRise = difference / distanceToMatch2;
                                                                double distanceToMe = distanceToMatch - distanceToMatch1;

                                                                piZ = z1 + (distanceToMe * fullRise);
                                                            }

                                                            Point3d piPointToEdit = new Point3d(morePIPoint.X, morePIPoint.Y, piZ);

                                                            double distanceToExistingPIPoint = childFl.GetDistAtPoint(morePIPoint);
                                                            Point3d existingPoint = childFl.GetPointAtDist(distanceToExistingPIPoint);
                                                            int index = childFl.GetPoints(FeatureLinePointType.AllPoints).IndexOf(existingPoint);
                                                            childFl.SetPointElevation(index, piPointToEdit.Z);
                                                        }
                                                    }
                                                }
                                                else if (alert2)
                                                {
                                                    // Unlike the stepping path, terminatingMatch is
                                                    // switched to the child's far end before the call,
                                                    // and true is passed as the last argument.
                                                    ChildFeatureLineWrapper terminatingLine = selectedFamily.ChildFeatureLines.Where(x => x.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints).FirstOrDefault();

                                                    if (startsBackwards)
                                                    {
                                                        terminatingMatch = childFl.EndPoint;
                                                    }
                                                    else
                                                    {
                                                        terminatingMatch = childFl.StartPoint;
                                                    }

                                                    if (pointCollection3DEPList.Count > 0)
                                                    {
                                                        PolysolveSlopeBothWays(terminatingLine, childFl, pointCollection3DEPList[0], terminatingMatch, true);
                                                    }
                                                    else if (childFl.GetPoints(FeatureLinePointType.ElevationPoint).Count > 0)
                                                    {
                                                        // When no point went through the vertex fallback,
                                                        // the first projected point is passed instead,
                                                        // provided the child has elevation points.
                                                        PolysolveSlopeBothWays(terminatingLine, childFl, projectedPoints[0], terminatingMatch, true);
                                                    }
                                                }
                                            }

                                            // The index is the child's 1-based position among the
                                            // selected children when there are several, otherwise
                                            // 0. It is passed to ApplyStylesAndLayers together
                                            // with the default child template.
                                            int childIndex = 0;
                                            if (selectedFamily.SelectedChildFeatureLines.Count > 1)
                                            {
                                                childIndex = selectedFamily.SelectedChildFeatureLines.IndexOf(childFl.Handle) + 1;
                                            }
                                            ApplyStylesAndLayers(civilDoc, selectedFamily.DefaultChildLineTemplate, childFl, childIndex);

                                            // Each graded child joins the surface list when a
                                            // family surface is set and the template allows it. No
                                            // Contains check is done here.
                                            if (selectedFamily.SelectedSurface != default(Handle))
                                            {
                                                if (selectedFamily.DefaultChildLineTemplate.AddToSurface)
                                                {
                                                    objIdCollection.Add(childId);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            //Work Pt Collection
                            for (int i = 0; i < pointPositionCollection.Count; i++)
                            {
                                // Builds one parallel line per key. The parent handle is parsed as
                                // hexadecimal from the text after the last hyphen. Example: a key
                                // "Toe-2A3F" gives handle 0x2A3F and the style name "Toe".
                                string roadName = pointPositionCollection.Keys.ElementAt(i);
                                int index = roadName.LastIndexOf("-");
                                long longHandle = Convert.ToInt64(roadName.Substring(index + 1), 16);
                                Handle theGuy = new Handle(longHandle);

                                List<Tuple<Point3d, double>> newList = pointPositionCollection.Values.ElementAt(i);
                                // Points are ordered by parent station. OrderBy is stable, so
                                // points with equal stations, such as several from one child, keep
                                // the order in which they were collected.
                                newList = newList.OrderBy(x => x.Item2).ToList();
                                Point3dCollection finalList = new Point3dCollection();
                                for (int j = 0; j < newList.Count; j++)
                                {
                                    Point3d point = newList.ElementAt(j).Item1;
                                    finalList.Add(point);
                                }

                                // A key that collected only one point produces no line.
                                if (finalList.Count > 1)
                                {
                                    Polyline3d connectingLine = new Polyline3d(Poly3dType.SimplePoly, finalList, false);
                                    btRecord.AppendEntity(connectingLine);
                                    trans.AddNewlyCreatedDBObject(connectingLine, true);

                                    // The 3D polyline is erased once the feature line exists. The
                                    // new id joins objIdList, and the line is marked with true
                                    // through AssignIsInterpolatedProperty.
                                    ObjectId childId = FeatureLine.Create("", connectingLine.ObjectId);
                                    connectingLine.Erase();
                                    objIdList.Add(childId);

                                    using (FeatureLine flObject = childId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                    {
                                        AssignIsInterpolatedProperty(selectedFamily.FamilyGuid, flObject.Handle, theGuy, true);

                                        string roadName1 = pointPositionCollection.Keys.ElementAt(i);
                                        roadName1 = roadName1.Substring(0, roadName1.LastIndexOf('-'));

                                        // The style comes from the ParallelConnectingLines entry
                                        // whose GradingChildName equals the key without its handle
                                        // part. The first match is used.
                                        ChildFeatureLineWrapper childFLW = selectedFamily.ParallelConnectingLines.Where(c => c.GradingChildName == roadName1).FirstOrDefault();

                                        int childIndex = 0;
                                        // The index is the parent's 1-based position when there
                                        // are several parents, otherwise 0.
                                        if (selectedFamily.ParentFeatureLines.Count > 1)
                                        {
                                            childIndex = selectedFamily.ParentFeatureLines.IndexOf(theGuy) + 1;
                                        }
                                        ApplyStylesAndLayers(civilDoc, childFLW, flObject, childIndex);

                                        if (selectedFamily.SelectedSurface != default(Handle))
                                        {
                                            if (childFLW.AddToSurface)
                                            {
                                                objIdCollection.Add(childId);
                                            }
                                        }
                                    }
                                }
                            }

                            // Remove the temporary parent Feature Lines //
                            for (int i = newFlFlowMapping.Count - 1; i >= 0; i--)
                            {
                                // Temporary parents are erased only after all children and
                                // parallel lines have used them.
                                ObjectId tempId = newFlFlowMapping.Keys.ElementAt(i);
                                using (FeatureLine tempFl = tempId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    tempFl.Erase();
                                }
                            }
                            #endregion
                        }
                        else if (selectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeFromFamily)
                        {
                            #region If the grading method is set to Grade From Family, these work cycles are executed

                            // The total number of progress steps is the count of station values
                            // across all parents. Example: parents with 10 and 30 stations give
                            // 40, so the 10th station reports 10 × 100 / 40 = 25. The division is
                            // reached only inside a station loop, so the total is at least 1
                            // there.
                            int totalProcessingCount = selectedFamily.StationOptionSettings.ParentLineStationObjects.Sum(c => c.StationValues.Count);
                            int currentProcessingCount = 1;
                            foreach (Handle parentLineHandle in selectedFamily.ParentFeatureLines)
                            {
                                ObjectId parentId = db.GetObjectId(false, parentLineHandle, 0);
                                // MiscMethods runs for every listed parent, with false. The parent
                                // joins the surface list when a family surface is set and
                                // AddParentLinesToSurface is on, with no Contains check.
                                MiscMethods(trans, doc, db, selectedFamily, parentId, false);

                                if (selectedFamily.SelectedSurface != default(Handle))
                                {
                                    if (selectedFamily.AddParentLinesToSurface)
                                    {
                                        objIdCollection.Add(parentId);
                                    }
                                }

                                using (FeatureLine parentLine = parentId.GetObject(OpenMode.ForRead) as FeatureLine)
                                {
                                    // Station values come from the StationOptionSettings entry
                                    // with this parent's handle. pointPositionCollection2 belongs
                                    // to this parent alone, and it holds points in the order the
                                    // stations are listed, unsorted.
                                    ParentLineStationObject parentLineContainer = selectedFamily.StationOptionSettings.ParentLineStationObjects.Where(c => c.Handle == parentLineHandle).FirstOrDefault();
                                    Dictionary<string, Point3dCollection> pointPositionCollection2 = new Dictionary<string, Point3dCollection>();

                                    foreach (double stationValue in parentLineContainer.StationValues)
                                    {
                                        RaiseProgressEvent(progArgs, "Creating Parallel Lines", "Processing Line", currentProcessingCount * 100 / totalProcessingCount);
                                        currentProcessingCount++;

                                        //Need for derivative calc
                                        Point3d pointOnParent = parentLine.GetPointAtDist(stationValue);
                                        if (pointOnParent == parentLine.EndPoint)
                                        {
                                            pointOnParent = parentLine.GetPointAtDist(parentLine.Length2D - 0.01);
                                        }
                                        Vector3d derivativeToCalc = parentLine.GetFirstDerivative(pointOnParent);

                                        // The unit tangent crossed with Z gives the right-hand
                                        // perpendicular, and Left turns it 180°. Default and Both
                                        // grade the right side in this pass. Example: tangent
                                        // (0,1,0) gives (1,0,0), or (-1,0,0) for Left.
                                        derivativeToCalc = derivativeToCalc.GetNormal() * 1.0;
                                        derivativeToCalc = derivativeToCalc.CrossProduct(Vector3d.ZAxis);

                                        if (selectedFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Left)
                                        {
                                            derivativeToCalc = derivativeToCalc.TransformBy(Autodesk.AutoCAD.Geometry.Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                        }

                                        // The position the processing will continue from later //
                                        Point3d terminatingLocation = pointOnParent;

                                        // Both side lists start with the parent point, so a side
                                        // that gets at least one offset becomes a line from the
                                        // parent outward.
                                        List<Point3d> pointCollectionRight = new List<Point3d>();
                                        List<Point3d> pointCollectionLeft = new List<Point3d>();

                                        // Add the base point at the start //
                                        pointCollectionRight.Add(terminatingLocation);
                                        pointCollectionLeft.Add(terminatingLocation);

                                        // Start Iteration //
                                        for (int i = 0; i < selectedFamily.ChildFeatureLines.Count; i++)
                                        {
                                            // Each wrapper moves terminatingLocation from where
                                            // the previous one ended. A break stops this pass, but
                                            // the points collected so far are still built into
                                            // lines.
                                            ChildFeatureLineWrapper childLine = selectedFamily.ChildFeatureLines[i];

                                            if (childLine.SelectedMethod == MethodSelectionEnum.DistanceAtSlope)
                                            {
                                                Point3d pointOnChild = DistanceAtSlopeMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                terminatingLocation = pointOnChild;
                                            }
                                            else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                            {
                                                // Create the next point based on the instructions //
                                                Point3d pointOnChild = DistanceToRelativeElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);

                                                // Create the point on the child line for the next iteration in a sequential fashion //
                                                terminatingLocation = pointOnChild;
                                            }
                                            else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                            {
                                                Point3d pointOnChild = DistanceToElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                terminatingLocation = pointOnChild;
                                            }
                                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                            {
                                                Point3d pointOnChild = SlopeToSurfaceMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);

                                                if (pointOnChild == Point3d.Origin)
                                                {
                                                    errorForParcelLine = true;
                                                    break;
                                                }

                                                // Create the point on the child line for the next iteration in a sequential fashion //
                                                terminatingLocation = pointOnChild;
                                            }
                                            else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                            {
                                                Point3d pointOnChild = DistanceToSurfaceMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);

                                                if (pointOnChild == Point3d.Origin)
                                                {
                                                    errorForParcelLine = true;
                                                    break;
                                                }

                                                // Create the point on the child line for the next iteration in a sequential fashion //
                                                terminatingLocation = pointOnChild;
                                            }
                                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                            {
                                                Point3d pointOnChild = SlopeToRelativeElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);

                                                // Create the point on the child line for the next iteration in a sequential fashion //
                                                terminatingLocation = pointOnChild;
                                            }
                                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                            {
                                                Point3d pointOnChild = SlopeToElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);

                                                // Create the point on the child line for the next iteration in a sequential fashion //
                                                terminatingLocation = pointOnChild;
                                            }
                                            else if (childLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                            {
                                                // TargetFeatureLines also reports the target line it
                                                // used through fl. That line joins the surface list
                                                // when the family surface is set, the template
                                                // allows it, and the wrapper's
                                                // DaylightFrequencySettings ask for it as a
                                                // breakline.
                                                ObjectId fl = ObjectId.Null;

                                                Point3d pointOnChild = TargetFeatureLinesMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine, ref fl);
                                                if (pointOnChild == Point3d.Origin)
                                                {
                                                    errorForParcelLine = true;
                                                    break;
                                                }

                                                // Create the point on the child line for the next iteration in a sequential fashion //
                                                terminatingLocation = pointOnChild;
                                                if (selectedFamily.SelectedSurface != default(Handle) && selectedFamily.DefaultChildLineTemplate.AddToSurface)
                                                {
                                                    if (fl != ObjectId.Null)
                                                    {
                                                        if (childLine.DaylightFrequencySettings.AddTargetAsBreakline)
                                                        {
                                                            if (!objIdCollection.Contains(fl))
                                                            {
                                                                objIdCollection.Add(fl);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                            {
                                                // SlopeToPolyline appears only in this mode. An
                                                // origin result raises the method-error flag and
                                                // ends the pass.
                                                Point3d pointOnChild = SlopeToPolylineMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                if (pointOnChild == Point3d.Origin)
                                                {
                                                    errorForParcelLine = true;
                                                    break;
                                                }

                                                // Create the point on the child line for the next iteration in a sequential fashion //
                                                terminatingLocation = pointOnChild;
                                            }

                                            // Grade Lines
                                            if (childLine.CreateParallelLine)
                                            {
                                                string roadName = childLine.GradingChildName;
                                                string specifier = "-";

                                                ChildSideSelectionEnum selectedSide = childLine.SelectedSide;
                                                // In this mode the key ends in the wrapper's
                                                // SelectedSide rather than a handle, because the
                                                // dictionary is already per parent. The suffix is
                                                // cut at the last hyphen when the line is styled.
                                                string newRealName = roadName + specifier + selectedSide.ToString();
                                                if (pointPositionCollection2.ContainsKey(newRealName))
                                                {
                                                    Point3dCollection pointsList;
                                                    pointPositionCollection2.TryGetValue(newRealName, out pointsList);
                                                    pointsList.Add(terminatingLocation);
                                                    pointPositionCollection2.Remove(newRealName);
                                                    pointPositionCollection2.Add(newRealName, pointsList);
                                                }
                                                else
                                                {
                                                    Point3dCollection pointsList = new Point3dCollection { terminatingLocation };
                                                    pointPositionCollection2.Add(newRealName, pointsList);
                                                }
                                            }

                                            // Each result extends the list for the family side
                                            // option: Default and Both feed the right list, and
                                            // Left feeds the left list.
                                            if (selectedFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Default || selectedFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                            {
                                                pointCollectionRight.Add(terminatingLocation);
                                            }
                                            else if (selectedFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Left)
                                            {
                                                pointCollectionLeft.Add(terminatingLocation);
                                            }
                                        }

                                        // Run the children again on the opposite side //
                                        if (selectedFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                        {
                                            // The left pass restarts from the parent point at the
                                            // station and reverses the perpendicular. The 0.01
                                            // move away from the parent's end used in the first
                                            // pass is not done here.
                                            pointOnParent = parentLine.GetPointAtDist(stationValue);
                                            derivativeToCalc = parentLine.GetFirstDerivative(pointOnParent);
                                            derivativeToCalc = derivativeToCalc.GetNormal() * 1.0;
                                            derivativeToCalc = derivativeToCalc.CrossProduct(Vector3d.ZAxis);
                                            derivativeToCalc = derivativeToCalc.TransformBy(Autodesk.AutoCAD.Geometry.Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                            terminatingLocation = pointOnParent;

                                            for (int i = 0; i < selectedFamily.ChildFeatureLines.Count; i++)
                                            {
                                                ChildFeatureLineWrapper childLine = selectedFamily.ChildFeatureLines[i];

                                                if (childLine.SelectedMethod == MethodSelectionEnum.DistanceAtSlope)
                                                {
                                                    Point3d pointOnChild = DistanceAtSlopeMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                    terminatingLocation = pointOnChild;
                                                }
                                                else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                                {
                                                    Point3d pointOnChild = DistanceToRelativeElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                    terminatingLocation = pointOnChild;
                                                }
                                                else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                                {
                                                    Point3d pointOnChild = DistanceToElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                    terminatingLocation = pointOnChild;
                                                }
                                                else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                                {
                                                    Point3d pointOnChild = SlopeToSurfaceMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                    if (pointOnChild == Point3d.Origin)
                                                    {
                                                        errorForParcelLine = true;
                                                        break;
                                                    }
                                                    terminatingLocation = pointOnChild;
                                                }
                                                else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                                {
                                                    Point3d pointOnChild = DistanceToSurfaceMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                    if (pointOnChild == Point3d.Origin)
                                                    {
                                                        errorForParcelLine = true;
                                                        break;
                                                    }
                                                    terminatingLocation = pointOnChild;
                                                }
                                                else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                                {
                                                    Point3d pointOnChild = SlopeToRelativeElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                    terminatingLocation = pointOnChild;
                                                }
                                                else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                                {
                                                    Point3d pointOnChild = SlopeToElevationMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                    terminatingLocation = pointOnChild;
                                                }
                                                else if (childLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                                {
                                                    ObjectId fl = ObjectId.Null;

                                                    Point3d pointOnChild = TargetFeatureLinesMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine, ref fl);
                                                    if (pointOnChild == Point3d.Origin)
                                                    {
                                                        errorForParcelLine = true;
                                                        break;
                                                    }

                                                    terminatingLocation = pointOnChild;
                                                    if (selectedFamily.SelectedSurface != default(Handle) && selectedFamily.DefaultChildLineTemplate.AddToSurface)
                                                    {
                                                        if (fl != ObjectId.Null && childLine.DaylightFrequencySettings.AddTargetAsBreakline && !objIdCollection.Contains(fl))
                                                        {
                                                            objIdCollection.Add(fl);
                                                        }
                                                    }
                                                }
                                                else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                                {
                                                    Point3d pointOnChild = SlopeToPolylineMethodForGFP(trans, terminatingLocation, derivativeToCalc, childLine);
                                                    if (pointOnChild == Point3d.Origin)
                                                    {
                                                        errorForParcelLine = true;
                                                        break;
                                                    }
                                                    terminatingLocation = pointOnChild;
                                                }

                                                // Grade Lines
                                                if (childLine.CreateParallelLine)
                                                {
                                                    string roadName = childLine.GradingChildName;
                                                    string specifier = "-";

                                                    // Left-pass points always use the Left suffix. A
                                                    // wrapper whose SelectedSide is Left therefore
                                                    // shares one key with its first-pass points, and
                                                    // both sets go into one list.
                                                    ChildSideSelectionEnum selectedSide = ChildSideSelectionEnum.Left;
                                                    string newRealName = roadName + specifier + selectedSide.ToString();
                                                    if (pointPositionCollection2.ContainsKey(newRealName))
                                                    {
                                                        Point3dCollection pointsList;
                                                        pointPositionCollection2.TryGetValue(newRealName, out pointsList);
                                                        pointsList.Add(terminatingLocation);
                                                        pointPositionCollection2.Remove(newRealName);
                                                        pointPositionCollection2.Add(newRealName, pointsList);
                                                    }
                                                    else
                                                    {
                                                        Point3dCollection pointsList = new Point3dCollection { terminatingLocation };
                                                        pointPositionCollection2.Add(newRealName, pointsList);
                                                    }
                                                }

                                                // Every left-pass result goes into the left list,
                                                // since this pass only runs for Both.
                                                pointCollectionLeft.Add(terminatingLocation);
                                            }
                                        }

                                        // Right or Default or Both
                                        Point3dCollection pointCollection3D2DEP = new Point3dCollection();
                                        Point3dCollection pointCollection3D2DEP2 = new Point3dCollection();
                                        //default or 'both' to create right child line
                                        if (selectedFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Default || selectedFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                        {
                                            // Add Child for Right Side Only once all the terminating elevations have been added //
                                            if (pointCollectionRight.Count > 1)
                                            {
                                                #region Deal with the newly greated Feature Line and the new record created
                                                // The right child line is built from the parent
                                                // point and its offsets through a temporary 3D
                                                // polyline, which is erased once the feature line
                                                // exists.
                                                foreach (Point3d point in pointCollectionRight)
                                                {
                                                    pointCollection3D2DEP.Add(point);
                                                }
                                                Polyline3d poly3dChild = new Polyline3d(Poly3dType.SimplePoly, pointCollection3D2DEP, false);
                                                btRecord.AppendEntity(poly3dChild);
                                                trans.AddNewlyCreatedDBObject(poly3dChild, true);

                                                ObjectId childObjId = FeatureLine.Create("", poly3dChild.ObjectId);
                                                // HasBeenRun becomes true as soon as any child line
                                                // is created for the family.
                                                if (!selectedFamily.HasBeenRun)
                                                {
                                                    selectedFamily.HasBeenRun = true;
                                                }
                                                poly3dChild.Erase();
                                                objIdList.Add(childObjId);
                                                #endregion

                                                using (FeatureLine childFLObj = childObjId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                {
                                                    #region To ensure there are no dummy points along the line

                                                    // Interior vertices become elevation points. Each PI
                                                    // at parameter i is deleted and an elevation point
                                                    // is inserted at the same place, which leaves PIs
                                                    // only at the two ends.
                                                    for (int i = 0; i < childFLObj.PointsCount; i++)
                                                    {
                                                        if (i != 0 && i != childFLObj.PointsCount - 1)
                                                        {
                                                            Point3d point = childFLObj.GetPointAtParameter((double)i);
                                                            childFLObj.DeletePIPoint(point);

                                                            try
                                                            {
                                                                childFLObj.InsertElevationPoint(point);
                                                            }
                                                            catch
                                                            {
                                                                // If insertion fails, the plan position is snapped
                                                                // onto the line twice, the second time at the
                                                                // snapped Z. The elevation point is then inserted
                                                                // there with the original Z.
                                                                Point3d ptTemp = childFLObj.GetClosestPointTo(point, false);
                                                                Point3d ptTemp1 = childFLObj.GetClosestPointTo(new Point3d(point.X, point.Y, ptTemp.Z), false);
                                                                childFLObj.InsertElevationPoint(new Point3d(ptTemp1.X, ptTemp1.Y, point.Z));
                                                            }
                                                        }
                                                    }
                                                    #endregion

                                                    // Lines created in this mode pass false to
                                                    // AssignIsInterpolatedProperty. The parallel lines
                                                    // built in Grade Existing pass true.
                                                    AssignIsInterpolatedProperty(selectedFamily.FamilyGuid, childFLObj.Handle, parentLine.Handle, false);

                                                    // IndexOf gives -1 for a handle that is not in
                                                    // SelectedChildFeatureLines, which makes the index
                                                    // 0.
                                                    int childIndex = 0;
                                                    if (selectedFamily.SelectedChildFeatureLines.Count > 1)
                                                    {
                                                        childIndex = selectedFamily.SelectedChildFeatureLines.IndexOf(childFLObj.Handle) + 1;
                                                    }
                                                    ApplyStylesAndLayers(civilDoc, selectedFamily.DefaultChildLineTemplate, childFLObj, childIndex);
                                                    if (selectedFamily.SelectedSurface != default(Handle))
                                                    {
                                                        if (selectedFamily.DefaultChildLineTemplate.AddToSurface)
                                                        {
                                                            objIdCollection.Add(childObjId);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        //Left Child for Middle or Both
                                        if (selectedFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Left || selectedFamily.FamilySelectedSideOption == FamilySideSelectionEnum.Both)
                                        {
                                            // Add Child for Left Side Only once all the terminating elevations have been added //
                                            if (pointCollectionLeft.Count > 1)
                                            {
                                                #region Deal with the newly greated Feature Line and the new record created
                                                // The left child line is built the same way as the
                                                // right one, from the parent point and the left-side
                                                // offsets.
                                                foreach (Point3d point in pointCollectionLeft)
                                                {
                                                    pointCollection3D2DEP2.Add(point);
                                                }
                                                Polyline3d poly3dChild = new Polyline3d(Poly3dType.SimplePoly, pointCollection3D2DEP2, false);
                                                btRecord.AppendEntity(poly3dChild);
                                                trans.AddNewlyCreatedDBObject(poly3dChild, true);

                                                ObjectId childObjId = FeatureLine.Create("", poly3dChild.ObjectId);
                                                if (!selectedFamily.HasBeenRun)
                                                {
                                                    selectedFamily.HasBeenRun = true;
                                                }
                                                poly3dChild.Erase();
                                                objIdList.Add(childObjId);
                                                #endregion

                                                using (FeatureLine childFLObj = childObjId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                {
                                                    #region To ensure there are no dummy points along the line
                                                    // Same interior-vertex rework as for the right line:
                                                    // PIs become elevation points, with the same snapped
                                                    // fallback.
                                                    for (int i = 0; i < childFLObj.PointsCount; i++)
                                                    {
                                                        if (i != 0 && i != childFLObj.PointsCount - 1)
                                                        {
                                                            Point3d point = childFLObj.GetPointAtParameter((double)i);
                                                            childFLObj.DeletePIPoint(point);

                                                            try
                                                            {
                                                                childFLObj.InsertElevationPoint(point);
                                                            }
                                                            catch
                                                            {
                                                                Point3d ptTemp = childFLObj.GetClosestPointTo(point, false);
                                                                Point3d ptTemp1 = childFLObj.GetClosestPointTo(new Point3d(point.X, point.Y, ptTemp.Z), false);
                                                                childFLObj.InsertElevationPoint(new Point3d(ptTemp1.X, ptTemp1.Y, point.Z));
                                                            }
                                                        }
                                                    }
                                                    #endregion

                                                    AssignIsInterpolatedProperty(selectedFamily.FamilyGuid, childFLObj.Handle, parentLine.Handle, false);

                                                    int childIndex = 0;
                                                    if (selectedFamily.SelectedChildFeatureLines.Count > 1)
                                                    {
                                                        childIndex = selectedFamily.SelectedChildFeatureLines.IndexOf(childFLObj.Handle) + 1;
                                                    }
                                                    ApplyStylesAndLayers(civilDoc, selectedFamily.DefaultChildLineTemplate, childFLObj, childIndex);
                                                    if (selectedFamily.SelectedSurface != default(Handle))
                                                    {
                                                        if (selectedFamily.DefaultChildLineTemplate.AddToSurface)
                                                        {
                                                            objIdCollection.Add(childObjId);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    //Create Workplines
                                    for (int i = 0; i < pointPositionCollection2.Count; i++)
                                    {
                                        // Builds this parent's parallel lines. Keys with more than
                                        // one point become feature lines, styled by the name
                                        // before the last hyphen and indexed by the parent's
                                        // position.
                                        Point3dCollection pointsList = pointPositionCollection2.Values.ElementAt(i);
                                        if (pointsList.Count > 1)
                                        {
                                            Polyline3d connectingLine = new Polyline3d(Poly3dType.SimplePoly, pointsList, false);
                                            btRecord.AppendEntity(connectingLine);
                                            trans.AddNewlyCreatedDBObject(connectingLine, true);

                                            ObjectId childObjId = FeatureLine.Create("", connectingLine.ObjectId);
                                            connectingLine.Erase();
                                            objIdList.Add(childObjId);

                                            using (FeatureLine childFLObj = childObjId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                            {
                                                AssignIsInterpolatedProperty(selectedFamily.FamilyGuid, childFLObj.Handle, parentLine.Handle, false);

                                                string roadName1 = pointPositionCollection2.Keys.ElementAt(i);
                                                int index = roadName1.LastIndexOf("-");
                                                roadName1 = roadName1.Substring(0, index);

                                                ChildFeatureLineWrapper childFLW = selectedFamily.ParallelConnectingLines.Where(c => c.GradingChildName == roadName1).FirstOrDefault();

                                                int childIndex = 0;
                                                if (selectedFamily.ParentFeatureLines.Count > 1)
                                                {
                                                    childIndex = selectedFamily.ParentFeatureLines.IndexOf(parentLine.Handle) + 1;
                                                }
                                                ApplyStylesAndLayers(civilDoc, childFLW, childFLObj, childIndex);
                                                if (selectedFamily.SelectedSurface != default(Handle))
                                                {
                                                    if (childFLW.AddToSurface)
                                                    {
                                                        objIdCollection.Add(childObjId);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }

                // Committing makes every conversion, created line and erase permanent. The surface
                // work below runs after this, outside the transaction.
                trans.Commit();
            }

            if (objIdCollection.Count > 0)
            {
                if (selectedFamily.SelectedSurface != default(Handle))
                {
                    // Whether the boundary is hidden is read before ApplyBoundariesExtended runs.
                    // CreateAndUpdate always rebuilds the surface. CreateDontUpdate rebuilds only
                    // when the boundary is not hidden. Any other method does not rebuild here.
                    bool hideBoundary = IsBoundaryHidden(SurfaceManagementSettings);
                    ApplyBoundariesExtended(selectedFamily, objIdCollection, selectedFamily.SelectedSurface, SurfaceManagementSettings);
                    if (SurfaceManagementSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                    {
                        RebuildSurface(SurfaceManagementSettings);
                    }
                    else if (SurfaceManagementSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate)
                    {
                        if (!hideBoundary)
                        {
                            RebuildSurface(SurfaceManagementSettings);
                        }
                    }
                }
            }

            // Stamps the run time using the current culture's short date pattern and long time
            // pattern, separated by a space.
            selectedFamily.LastRun = DateTime.Now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);

            // Graphics are flushed and the drawing regenerated, so that created and erased lines
            // show once the run ends.
            doc.TransactionManager.EnableGraphicsFlush(true);
            doc.TransactionManager.QueueForGraphicsFlush();
            Utils.FlushGraphics();
            ed.Regen();

            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", inputManagerSystemVariable);
            // Messages are shown only after OSMODE is restored; they report flags raised
            // anywhere during the run.
            if (errorNoTerminatingLines)
            {
                // This flag is raised by flipped polylines or arcs, and by parcel segments without
                // a polyline base curve, during conversion.
                MessageBox.Show("There are no terminating lines. The processing will continue, but the creation will be empty without terminating lines.", "Terminating Lines", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            if (errorForParcelLine)
            {
                // This flag is raised when a helper or sample point returns the origin value
                // during either mode.
                MessageBox.Show("There was a problem creating a terminating point. This is likely due to an issue with the terminating method or line used. Please double-check the family properties and use an alternative terminating method if necessary.", "Method Error", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            if (errorCantFindStartEndPoints)
            {
                // This flag is raised when a SlopeFromBothEndPoints helper returns the origin
                // value.
                MessageBox.Show("Unable to resolve a terminating point using Terminate Slope Both Ways. Please ensure there is exactly one elevation point along the parent feature line and try again.", "Unable to find unique points", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
    }
}
