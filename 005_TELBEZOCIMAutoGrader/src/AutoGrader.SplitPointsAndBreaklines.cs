/*
 * Places elevation points on a graded feature line where rays cast from split points cross it. It
 * also computes a perpendicular that points to a chosen side of an anchor line, picks each new
 * elevation from the child line's grading method, and loads feature lines into a TIN surface as
 * breaklines. InsertSplitPointElevationPoints copies the graded line into a flat scratch feature
 * line and casts a ray from each split point along its vector. Where the nearest crossing falls,
 * it inserts an elevation point on the graded line, with DetermineSplitPointElevation supplying
 * the height. AddChildlessFamilyBreaklines turns a family's parent line handles into object ids
 * and passes them to AddBreaklinesToSurface, which adds, labels, deduplicates and optionally
 * reorders the breakline operation before rebuilding. CheckForAndRemoveSurfaceBoundary finds
 * model-space polylines tied to a surface and may erase one, and every method works on the active
 * document inside its own transaction.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Read from the document manager on every access, so it names whichever drawing is active
        /// at that moment rather than one captured earlier.
        /// </summary>
        internal static Document Document
        {
            get { return Application.DocumentManager.MdiActiveDocument; }
        }

        /// <summary>
        /// Adds an elevation point to createdLine for each entry of splitPtsAndVectors, whose key
        /// is a split point and whose value is the direction in which to look for createdLine. The
        /// search is done in plan on a temporary copy, and only the final insertion changes
        /// createdLine; a split point whose ray misses the copy adds nothing.
        /// </summary>
        private static void InsertSplitPointElevationPoints(FeatureLine anchorLine, FeatureLine createdLine, Dictionary<Point3d, Vector3d> splitPtsAndVectors, ChildFeatureLineWrapper childFeatureLine)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            // The outer transaction holds the model space record and the scratch polyline and
            // feature line, and commits once every split point has been handled.
            using (Transaction t = Document.TransactionManager.StartTransaction())
            {
                // Get the block table
                BlockTable bt = t.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                if (bt != null)
                {
                    // Get the model space block table record
                    using (BlockTableRecord ms = t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // Vertex positions come from the graded line itself, elevation points
                        // included, and are flattened to 2D further down.
                        Point3dCollection createdLinePoints = createdLine.GetPoints(FeatureLinePointType.AllPoints);
                        // Maps vertex index to the bulge of the segment starting there; values are
                        // added in index order so that ElementAt(i) below reads the bulge for
                        // vertex i.
                        Dictionary<int, double> createdLineBulges = new Dictionary<int, double>();

                        // Bulges are read from a clone, which is disposed as soon as the table is
                        // filled.
                        FeatureLine clonedLine = createdLine.Clone() as FeatureLine;
                        Point3dCollection clonedLinePoints = clonedLine.GetPoints(FeatureLinePointType.AllPoints);
                        for (int i = 0; i < clonedLinePoints.Count; i++)
                        {
                            // A closed line, or one whose ends coincide, gives its last vertex the
                            // bulge of segment 0; an open line gives it 0 because no segment
                            // follows it. Example: four points on a closed line store GetBulge(0),
                            // GetBulge(1), GetBulge(2), then GetBulge(0) again at index 3.
                            if (createdLine.Closed || createdLine.StartPoint == createdLine.EndPoint)
                            {
                                if (i == clonedLinePoints.Count - 1)
                                {
                                    createdLineBulges.Add(i, clonedLine.GetBulge(0));
                                }
                                else
                                {
                                    createdLineBulges.Add(i, clonedLine.GetBulge(i));
                                }
                            }
                            else
                            {
                                if (i == clonedLinePoints.Count - 1)
                                {
                                    createdLineBulges.Add(i, 0);
                                }
                                else
                                {
                                    createdLineBulges.Add(i, clonedLine.GetBulge(i));
                                }
                            }
                        }
                        clonedLine.Dispose();

                        // Create a new polyline
                        Polyline polyline = new Polyline();
                        // Add vertices to the polyline
                        for (int i = 0; i < createdLinePoints.Count; i++)
                        {
                            // Only X and Y are kept, so the polyline is flat, while the bulges
                            // recorded above keep arc segments curved as on createdLine.
                            Point3d pt = createdLinePoints[i];
                            // Add a vertex to the polyline
                            if (createdLine.Closed || createdLine.StartPoint == createdLine.EndPoint)
                            {
                                if (i == createdLinePoints.Count - 1)
                                {
                                    // Same rule as the bulge table: the last vertex of a closed or
                                    // coincident-end line takes the first entry.
                                    polyline.AddVertexAt(i, new Point2d(pt.X, pt.Y), createdLineBulges.Values.ElementAt(0), 0, 0);
                                }
                                else
                                {
                                    polyline.AddVertexAt(i, new Point2d(pt.X, pt.Y), createdLineBulges.Values.ElementAt(i), 0, 0);
                                }
                            }
                            else
                            {
                                if (i == createdLinePoints.Count - 1)
                                {
                                    polyline.AddVertexAt(i, new Point2d(pt.X, pt.Y), 0, 0, 0);
                                }
                                else
                                {
                                    polyline.AddVertexAt(i, new Point2d(pt.X, pt.Y), createdLineBulges.Values.ElementAt(i), 0, 0);
                                }
                            }

                        }

                        // Add the polyline to the block table record
                        ms.AppendEntity(polyline);
                        // The polyline has to be in the database before FeatureLine.Create can
                        // take its ObjectId.
                        t.AddNewlyCreatedDBObject(polyline, true);

                        // A feature line built from a flat polyline lies in plan, so the rays
                        // below meet it in plan whatever the elevations.
                        ObjectId clonedFl = FeatureLine.Create("", polyline.ObjectId);
                        // The polyline only serves as the source for the feature line; from here
                        // on only the feature line is used.
                        polyline.Erase();
                        // Open the feature line and modify its properties
                        using (FeatureLine fl = clonedFl.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            // Each split point is handled on its own, in the dictionary's
                            // enumeration order.
                            for (int i = 0; i < splitPtsAndVectors.Count; i++)
                            {

                                Point3d pt = splitPtsAndVectors.Keys.ElementAt(i);
                                Vector3d ve = splitPtsAndVectors.Values.ElementAt(i);

                                Poly3dType type = Poly3dType.SimplePoly;
                                Point3dCollection vertices = new Point3dCollection();

                                // The ray starts at the split point dropped to Z = 0, the same
                                // plane as the scratch line.
                                vertices.Add(new Point3d(pt.X, pt.Y, 0));

                                // The ray ends 5000 times the vector away from its start; a
                                // crossing beyond that is not found and this split point gets no
                                // elevation point.
                                vertices.Add(new Point3d(pt.X, pt.Y, 0) + ve * 5000);

                                Polyline3d pline = new Polyline3d(type, vertices, false);

                                Point3dCollection intersectionPoints = new Point3dCollection();

                                // OnBothOperands keeps only crossings lying within both the
                                // scratch line and the ray segment, not on their extensions.
                                fl.IntersectWith(pline, Intersect.OnBothOperands, intersectionPoints, IntPtr.Zero, IntPtr.Zero);

                                // No crossing means no elevation point for this split point.
                                if (intersectionPoints.Count > 0)
                                {
                                    Point3d intersectionPt = new Point3d();
                                    // Starting at MaxValue makes the first crossing win, after
                                    // which only a strictly closer one replaces it. Example:
                                    // crossings 12 and 40 units from the ray start keep the one at
                                    // 12.
                                    double distance = double.MaxValue;

                                    foreach (Point3d intersection in intersectionPoints)
                                    {
                                        if (new Point3d(pt.X, pt.Y, 0).DistanceTo(intersection) < distance)
                                        {
                                            intersectionPt = intersection;
                                            distance = new Point3d(pt.X, pt.Y, 0).DistanceTo(intersection);
                                        }
                                    }

                                    // Each insertion runs in its own nested transaction, committed
                                    // whether or not the try block succeeded.
                                    using (Transaction ta = Document.TransactionManager.StartTransaction())
                                    {
                                        // Any exception from projecting or inserting is caught and
                                        // ignored, so that split point gets no elevation point and
                                        // the loop moves to the next one.
                                        try
                                        {
                                            // The plan crossing on the scratch line is taken
                                            // onto createdLine along Z, and the distance is
                                            // measured there, along the graded line.
                                            double param = createdLine.GetDistAtPoint(createdLine.GetClosestPointTo(intersectionPt, Vector3d.ZAxis, false));
                                            Point3d splitPt = createdLine.GetPointAtDist(param);

                                            // The height is worked out from the split point's own
                                            // Z and the child line's settings; splitPt only fixes
                                            // where in plan the new point goes.
                                            double newElv = DetermineSplitPointElevation(pt, splitPt, childFeatureLine);
                                            // Now create a feature line elevation point at the newly split location
                                            createdLine.InsertElevationPoint(new Point3d(splitPt.X, splitPt.Y, newElv));
                                        }
                                        catch { }

                                        ta.Commit();
                                    }
                                }
                            }

                            // Now erase the objects we had cloned
                            fl.Erase();
                        }
                    }
                }
                // Commits the outer transaction after the scratch polyline and scratch feature
                // line have both been erased.
                t.Commit();
            }
        }

        /// <summary>
        /// Returns a plan vector at right angles to anchorLine at parentLinePoint, turned toward
        /// the requested side. For a tangent along +X the unturned result is (0, -1, 0), the
        /// right-hand side when walking along the line, and Left gives (0, 1, 0).
        /// </summary>
        private static Vector3d GetPerpendicularVectorAtPoint(FeatureLine anchorLine, Point3d parentLinePoint, ChildSideSelectionEnum selectedSide)
        {
            // If the point being checked is the end point of the line, set it to just before end point.
            if (parentLinePoint == anchorLine.EndPoint)
            {
                // At the exact end point the tangent is read 0.01 back along the line, on the last
                // segment, instead of at the end itself.
                parentLinePoint = anchorLine.GetPointAtDist(anchorLine.Length2D - 0.01);
            }

            Vector3d tangentVector;
            Vector3d tempTangent = Vector3d.ZAxis;
            // Fallback returned if the derivative call fails: a vertical vector of length 100 with
            // no plan component.
            tangentVector = tempTangent.GetNormal() * 100;

            try
            {
                // Any exception here returns the fallback at once and skips all side handling.
                tangentVector = anchorLine.GetFirstDerivative(parentLinePoint);
            }
            catch
            {
                tempTangent = tangentVector;
                return tempTangent;
            }

            // Get the normalized tangent vector
            Vector3d normalVector = tangentVector.GetNormal() * 1;

            // Crossing the unit tangent with +Z turns it 90 degrees clockwise in plan, giving the
            // right-hand normal with a zero Z component.
            normalVector = normalVector.CrossProduct(Vector3d.ZAxis);

            // Check which side the vector should point to, ensure left/right options function properly.
            if (selectedSide == ChildSideSelectionEnum.Left)
            {
                // A half turn about Z reverses the normal to the left-hand side.
                normalVector = normalVector.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
            }
            else if (selectedSide == ChildSideSelectionEnum.Inwards || selectedSide == ChildSideSelectionEnum.Outwards)
            {
                // Inwards flips the right-hand normal when DetermineCentroidSide returns false,
                // and Outwards flips it when it returns true, so for the same line the two results
                // point opposite ways. Any side value not tested here keeps the right-hand normal.
                bool centroidSide = DetermineCentroidSide(anchorLine);

                if (selectedSide == ChildSideSelectionEnum.Inwards)
                {
                    if (!centroidSide)
                    {
                        normalVector = normalVector.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                    }
                }
                else if (selectedSide == ChildSideSelectionEnum.Outwards)
                {
                    if (centroidSide)
                    {
                        normalVector = normalVector.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                    }
                }
            }

            return normalVector;
        }

        /// <summary>
        /// Chooses the height for a split-point elevation point from the child line's method,
        /// working from splitPt.Z; a method value not listed here yields 0.
        /// </summary>
        private static double DetermineSplitPointElevation(Point3d splitPt, Point3d checkPt, ChildFeatureLineWrapper childFeatureLine)
        {
            double newElv = 0;
            if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceAndSlope)
            {
                // Slope is a percentage, so it is divided by 100 before scaling by Distance.
                // Example: Slope 2 and Distance 10 give 0.2, so a split point at Z 100 yields
                // 100.2.
                double slopeAdjacent = (childFeatureLine.Slope / 100) * childFeatureLine.Distance;

                newElv = splitPt.Z + slopeAdjacent;
            }
            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
            {
                // The relative methods add Elevation to the split point's height, while the
                // absolute methods below use Elevation as it stands.
                newElv = splitPt.Z + childFeatureLine.Elevation;
            }
            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
            {
                newElv = childFeatureLine.Elevation;
            }
            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
            {
                newElv = splitPt.Z + childFeatureLine.Elevation;
            }
            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
            {
                newElv = childFeatureLine.Elevation;
            }

            return newElv;
        }

        /// <summary>
        /// Adds the given ids as breaklines of the chosen type to the surface named by
        /// selectedSurface, labels the new breakline set with the family name and drops older sets
        /// with that label. It can then move the new operation earlier, and finally rebuilds the
        /// surface. If the handle does not give a valid id, the transaction is left uncommitted and
        /// nothing changes.
        /// </summary>
        public static void AddBreaklinesToSurface(GradingFamilyWrapper gradingFamily, ObjectIdCollection breaklines, Handle selectedSurface, SurfaceManagementSettingsWrapper surfaceSettings)
        {
            // find the surface, do a null check
            Database db = Application.DocumentManager.MdiActiveDocument.Database;

            BreaklineSettingsWrapper breaklineSettings = gradingFamily.BreaklineSettings;

            using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

                BlockTable bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord btr = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                // The handle is resolved in the active database, and IsObjectIdValid decides
                // whether any work is done.
                ObjectId surfaceId = db.GetObjectId(false, selectedSurface, 0);
                if (IsObjectIdValid(surfaceId))
                {
                    TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface;

                    // A setting whose check box is off is passed to the surface as 0.
                    double distValue = 0;
                    double weedDistValue = 0;
                    double weedAngle = 0;

                    if (breaklineSettings.SuppDistanceCheck)
                    {
                        distValue = breaklineSettings.SuppDistanceValue;
                    }

                    if (breaklineSettings.WeedingDistanceCheck)
                    {
                        weedDistValue = breaklineSettings.WeedingDistanceValue;
                    }

                    if (breaklineSettings.WeedingAngleCheck)
                    {
                        weedAngle = breaklineSettings.WeedingAngleValue;
                    }

                    // Every breakline type takes SuppMidOrdDistanceValue; only the standard type
                    // also takes the supplementing distance and the two weeding values.
                    if (breaklineSettings.SelectedBreaklineType == BreaklineTypeSelectionEnum.StandardMidpoint)
                    {
                        surface.BreaklinesDefinition.AddStandardBreaklines(breaklines, breaklineSettings.SuppMidOrdDistanceValue, distValue, weedDistValue, weedAngle);
                    }
                    else if (breaklineSettings.SelectedBreaklineType == BreaklineTypeSelectionEnum.Proximity)
                    {
                        surface.BreaklinesDefinition.AddProximityBreaklines(breaklines, breaklineSettings.SuppMidOrdDistanceValue);
                    }
                    else if (breaklineSettings.SelectedBreaklineType == BreaklineTypeSelectionEnum.NonDesctructive)
                    {
                        surface.BreaklinesDefinition.AddNonDestructiveBreaklines(breaklines, breaklineSettings.SuppMidOrdDistanceValue);
                    }

                    // After an Add call the new breakline set is the last entry, and it is
                    // labelled "AG Family - " plus the family name; the same label from an earlier
                    // run marks the entries removed below.
                    surface.BreaklinesDefinition[surface.BreaklinesDefinition.Count - 1].Description = "AG Family - " + gradingFamily.FamilyName;

                    SurfaceDefinitionBreaklines surfaceBreaklines = surface.BreaklinesDefinition;
                    SurfaceOperationAddBreakline surfaceBreakline = surface.BreaklinesDefinition[surface.BreaklinesDefinition.Count - 1];
                    //lets remove items from the group which match breaklines just created.
                    for (int i = 0; i < surfaceBreaklines.Count - 1; i++)
                    {
                        // The loop stops one short of the last entry, so the set just added is
                        // compared against but never removed, and earlier entries with an
                        // identical label are removed.
                        if (surfaceBreaklines[i].Description == surfaceBreakline.Description)
                        {
                            surface.BreaklinesDefinition.RemoveAt(i);
                        }
                    }

                    // With LoadAfterManual, the first operation whose name lacks "AG Family" is
                    // found and the last operation in the list is moved to that index.
                    if (gradingFamily.BreaklineSettings.SelectedSurfaceBuildOrder == SurfaceBuildOrderSelectionEnum.LoadAfterManual)
                    {
                        int remAt = -1;

                        for (int i = 0; i < surface.Operations.Count; i++)
                        {
                            SurfaceOperation op = surface.Operations[i];

                            string opName = string.Empty;

                            // Only breakline descriptions and boundary names are read; every other
                            // operation type keeps the empty name and so counts as not belonging
                            // to a family.
                            if (op.GetType() == typeof(SurfaceOperationAddBreakline))
                            {
                                opName = (op as SurfaceOperationAddBreakline).Description;
                            }
                            else if (op.GetType() == typeof(SurfaceOperationAddBoundary))
                            {
                                opName = (op as SurfaceOperationAddBoundary).Name;
                            }

                            if (!opName.Contains("AG Family"))
                            {
                                // Only the first such index is wanted, so later operations are not
                                // examined.
                                remAt = i;
                                break;
                            }
                        }

                        // remAt stays -1 when no manual operation exists, and the order is kept.
                        if (remAt >= 0)
                        {
                            // Adjacent swaps move the new operation to remAt and keep the order
                            // of the others.
                            for (int j = surface.Operations.Count - 1; j > remAt; j--)
                            {
                                // Example: with five operations and remAt 1, swaps (4,3), (3,2)
                                // and (2,1) bring the operation at index 4 to index 1 and move
                                // those at 1 to 3 up by one.
                                surface.Operations.SwapAt(j, j - 1);
                            }
                        }
                    }

                    // Rebuild runs before Commit, while the surface is still open inside the
                    // transaction.
                    surface.Rebuild();
                    // Commit happens only on the valid-surface path; otherwise leaving the using
                    // block discards the transaction.
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Adds a family's parent feature lines themselves as breaklines on the family's selected
        /// surface, with no child lines involved, then stores the run time and refreshes the
        /// screen.
        /// </summary>
        public static void AddChildlessFamilyBreaklines(GradingFamilyWrapper gradingFamily, SurfaceManagementSettingsWrapper surfaceSettings)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;

            Database db = doc.Database;

            Editor ed = doc.Editor;
            ObjectIdCollection parentLines = new ObjectIdCollection();

            foreach (Handle handle in gradingFamily.ParentFeatureLines)
            {
                // Each handle becomes an ObjectId in the active database, in the order the family
                // lists them.
                parentLines.Add(db.GetObjectId(false, handle, 0));
            }

            AddBreaklinesToSurface(gradingFamily, parentLines, gradingFamily.SelectedSurface, surfaceSettings);

            // add the time to the family.
            gradingFamily.LastRun = DateTime.Now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);

            // The timestamp above uses the current culture's short date and long time patterns;
            // queuing, flushing and regenerating redraw the drawing after the surface change.
            doc.TransactionManager.EnableGraphicsFlush(true);
            doc.TransactionManager.QueueForGraphicsFlush();
            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
            ed.Regen();
        }

        /// <summary>
        /// Searches model-space polylines for ones GetXDataFromSurfaceBoundary ties to the surface
        /// in surfaceSettings and returns true if any is found. With CreateAndUpdate the first
        /// match is erased and the search ends; with any other method nothing is erased and every
        /// polyline is checked. An invalid surface handle returns false.
        /// </summary>
        private static bool CheckForAndRemoveSurfaceBoundary(SurfaceManagementSettingsWrapper surfaceSettings)
        {
            bool boundaryExists = false;
            Database db = Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

                BlockTable bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord btr = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                ObjectId surfaceId = db.GetObjectId(false, surfaceSettings.SurfaceHandle, 0);
                if (IsObjectIdValid(surfaceId))
                {
                    TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface;

                    // Only objects whose class derives from Polyline are collected, and the ids
                    // are listed in full before any of them can be erased.
                    List<ObjectId> ids = btr.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline)))).ToList();

                    foreach (ObjectId id in ids)
                    {
                        if (GetXDataFromSurfaceBoundary(surface.Handle, id))
                        {
                            using (Autodesk.AutoCAD.DatabaseServices.Entity ent = trans.GetObject(id, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Entity)
                            {
                                if (ent != null)
                                {
                                    // set bool to true
                                    boundaryExists = true;

                                    if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                                    {
                                        ent.Erase();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Commits in every case, including when the surface id is invalid and nothing was
                // touched.
                trans.Commit();
            }

            return boundaryExists;
        }
    }
}
