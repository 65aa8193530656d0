/*
 * Traces an outer boundary around a Civil 3D TIN surface and adds it to that surface as a
 * data-clip boundary. BuildSurface gathers the distinct vertex locations in 2D and starts at the
 * lowest vertex. From there it walks to neighbouring vertices, choosing each next vertex by its
 * turn angle and rejecting edges that cross earlier ones, until it returns to the start. It
 * accepts the loop only if every vertex left over lies inside it, which PointIsInPoly tests, or on
 * it. If the loop fails that test, or adding the boundary throws, the walk starts again with a
 * larger neighbourhood of candidates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Newtonsoft.Json;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using AcadException = Autodesk.AutoCAD.Runtime.Exception;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.Util.DebugTools;
using System.Security.Cryptography;
using TELBEZO.Wpf.Shared;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.AutoCAD.Storage;
using Autodesk.Aec.Geometry;
using TELBEZO.Civil3D.Map3DConnection;
using Autodesk.Civil.Land;
using TELBEZO.Util.General;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Methods for each relevant autograder functoin
        /// </summary>
        #region Methods

        /// <summary>
        /// Connect a surface by building a polyline from its triangles going CCW
        /// </summary>
        /// <param name="surfaceManagementSettings"></param>
        private static void BuildSurface(SurfaceManagementSettingsWrapper surfaceManagementSettings)
        {
            // get database
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            // Everything below runs in one transaction that is committed only at the end, so the
            // polyline, its layer and the new boundary are saved together; an exception that
            // escapes the inner try leaves it uncommitted, so it rolls back on dispose.
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
                using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    // Model space is opened for write because the traced polyline is appended to
                    // it.
                    using (BlockTableRecord modelSpace = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        ObjectId objId;
                        // A default ObjectId means no boundary polyline has been appended yet;
                        // later steps compare against it to decide whether to assign a layer and
                        // add the boundary.
                        objId = new ObjectId();

                        // get the surface
                        ObjectId surfaceObject = db.GetObjectId(false, surfaceManagementSettings.SurfaceHandle, 0);
                        // Only TIN surfaces are processed; a handle of any other type leaves the
                        // transaction with nothing to commit.
                        if (surfaceObject != null && surfaceObject.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(TinSurface))))
                        {
                            // Opened for write because a boundary is added to its definition.
                            using (TinSurface tinSurface = (TinSurface)surfaceObject.GetObject(OpenMode.ForWrite) as TinSurface)
                            {
                                TinSurfaceTriangleCollection triangles = tinSurface.Triangles;
                                // gets all unique vertex locations
                                List<Point3d> vertices = new List<Point3d>();
                                // Triangles share vertices, so each location is added once; the
                                // list keeps first-seen order, which later sorts make irrelevant.
                                foreach (TinSurfaceTriangle triangle in triangles)
                                {
                                    if (!vertices.Contains(triangle.Vertex1.Location))
                                    {
                                        vertices.Add(triangle.Vertex1.Location);
                                    }
                                    if (!vertices.Contains(triangle.Vertex2.Location))
                                    {
                                        vertices.Add(triangle.Vertex2.Location);
                                    }
                                    if (!vertices.Contains(triangle.Vertex3.Location))
                                    {
                                        vertices.Add(triangle.Vertex3.Location);
                                    }
                                }

                                // change to 2d
                                List<Point2d> verticesToCheck = vertices.ConvertAll(p => new Point2d(p.X, p.Y));
                                // sort it by y then x
                                int v = -1;
                                // Outer loop: each pass traces and validates one boundary, and it
                                // repeats only when adding the boundary to the surface threw.
                                bool complete = false;
                                while (!complete)
                                {
                                    // The start vertex is the lowest Y, with ties going to the
                                    // smallest X, so it lies on the outer edge and every other
                                    // vertex is at or above it.
                                    Point2d minYPoint = verticesToCheck.OrderBy(p => p.Y).ThenBy(p => p.X).FirstOrDefault();
                                    // amountToGrab is how many nearest remaining vertices are
                                    // considered at each step; it starts at 6, or three above the
                                    // neighbourhood size that last produced a boundary the surface
                                    // rejected.
                                    int amountToGrab = 6;
                                    if (v != -1)
                                    {
                                        amountToGrab = v + 3;
                                    }
                                    else
                                    {
                                        amountToGrab = 6;
                                    }
                                    bool polyFilled = false;
                                    // Inner loop: trace with the current neighbourhood size and
                                    // widen it by 3 until the loop contains all vertices or the
                                    // bail limit is reached.
                                    while (!polyFilled)
                                    {
                                        Point2d currentPoint = minYPoint;
                                        // lastVector will hold the direction from the newest
                                        // vertex back to the previous one, and later turn angles
                                        // are measured from it.
                                        Vector3d lastVector = Vector3d.YAxis;

                                        List<LineSegment2d> processedLines = new List<LineSegment2d>();
                                        List<Point2d> verticesToUse = new List<Point2d>();
                                        Point2dCollection vertexList = new Point2dCollection();
                                        verticesToUse.AddRange(verticesToCheck);
                                        // The start is held out of the candidates so the walk
                                        // cannot close after one or two edges; it is put back from
                                        // the third step on.
                                        verticesToUse.Remove(minYPoint);
                                        vertexList.Add(currentPoint);

                                        // checkAmount counts steps taken; step 0 picks the first
                                        // edge by absolute direction, and later steps use the turn
                                        // angle.
                                        int checkAmount = 0;
                                        // now we need to find the one going ccw
                                        bool complete1 = false;
                                        while (!complete1)
                                        {
                                            // Only the amountToGrab vertices nearest the current
                                            // point are candidates, so with 6, a vertex ranked
                                            // seventh by distance cannot be the next one.
                                            List<Point2d> firstTen = verticesToUse.OrderBy(p => currentPoint.GetDistanceTo(p)).Take(amountToGrab).ToList();

                                            double smallestAngle = 0;
                                            // Point2d.Origin stands for no candidate chosen; the
                                            // advance step below treats it as a signal to close
                                            // the loop at the start.
                                            Point2d indexToReturn = Point2d.Origin;
                                            if (checkAmount == 0)
                                            {
                                                foreach (Point2d point in firstTen)
                                                {
                                                    Vector2d tempVector = currentPoint.GetVectorTo(point);
                                                    // Vector2d.Angle runs from 0 to 360 degrees from the
                                                    // +X axis; because the start is the lowest point,
                                                    // candidates lie between 0 and 180, and the smallest
                                                    // angle is the edge closest to due east (10 degrees
                                                    // beats 60).
                                                    double currentAngle = tempVector.Angle * 180 / Math.PI;
                                                    // The first candidate seeds the minimum, so a single
                                                    // candidate is chosen even if its angle is large.
                                                    if (point == firstTen[0])
                                                    {
                                                        smallestAngle = currentAngle;
                                                        indexToReturn = point;
                                                    }
                                                    else if (currentAngle < smallestAngle)
                                                    {
                                                        smallestAngle = currentAngle;
                                                        indexToReturn = point;
                                                    }
                                                }
                                                // Recorded so that later edges can be rejected if
                                                // they cross it.
                                                LineSegment2d newLine = new LineSegment2d(currentPoint, indexToReturn);
                                                processedLines.Add(newLine);
                                            }
                                            else
                                            {

                                                List<Tuple<Point2d, double, double>> pointTuples = new List<Tuple<Point2d, double, double>>();
                                                foreach (Point2d point in firstTen)
                                                {
                                                    Vector2d nextVectorTemp = currentPoint.GetVectorTo(point);
                                                    Vector3d nextVector3d = new Vector3d(nextVectorTemp.X, nextVectorTemp.Y, 0);
                                                    // Turn angle measured around the Z axis from the
                                                    // back direction to the candidate, in degrees; the
                                                    // vector is first kept in the XY plane so the Z-axis
                                                    // reference applies.
                                                    double currentAngle = lastVector.GetAngleTo(nextVector3d.ProjectTo(Vector3d.ZAxis, Vector3d.ZAxis), Vector3d.ZAxis) * 180 / Math.PI;
                                                    double distance = currentPoint.GetDistanceTo(point);
                                                    pointTuples.Add(new Tuple<Point2d, double, double>(point, currentAngle, distance));
                                                }

                                                // Candidates are tried from smallest turn angle to
                                                // largest, and on equal angles the farther point
                                                // first, so a collinear run is jumped in one edge
                                                // rather than stepping through its middle points.
                                                pointTuples = pointTuples.OrderBy(t => t.Item2).ThenByDescending(t => t.Item3).ToList();

                                                for (int i = 0; i < pointTuples.Count; i++)
                                                {
                                                    Point2d currentTest = pointTuples[i].Item1;

                                                    // Reaching the start again closes the walk, but a
                                                    // zero turn angle means straight back along the
                                                    // previous edge, so that case is skipped.
                                                    if (currentTest == minYPoint)
                                                    {
                                                        if (pointTuples[i].Item2 == 0)
                                                        {
                                                            // Skip over the angle thats counterclockwise to the last vector
                                                            continue;
                                                        }
                                                        else
                                                        {
                                                            // added this check in case were moving straight up
                                                            complete1 = true;
                                                            break;
                                                        }
                                                    }
                                                    else if (pointTuples[i].Item2 != 0)
                                                    {
                                                        LineSegment2d newLine = new LineSegment2d(currentPoint, currentTest);
                                                        bool stop = false;
                                                        // The new edge is rejected if it meets any earlier
                                                        // edge at a point other than the current vertex; the
                                                        // current vertex itself is shared with the previous
                                                        // edge and must not count.
                                                        for (int j = 0; j < processedLines.Count; j++)
                                                        {
                                                            LineSegment2d currLine = processedLines[j];
                                                            Point2d[] intersections = newLine.IntersectWith(currLine);
                                                            if (intersections != null)
                                                            {
                                                                LinearEntity2d overlap = newLine.Overlap(currLine);

                                                                // For straight lines, "intersection" is the min point so it could break out of loop, should take first point
                                                                // when thats the case since min point is common
                                                                if (intersections.Length != 0 && intersections[0] != currentPoint)
                                                                {
                                                                    stop = true;
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                        // The first candidate, in angle order, that crosses
                                                        // nothing becomes the next vertex, and its edge
                                                        // joins the crossing checks.
                                                        if (!stop)
                                                        {
                                                            indexToReturn = currentTest;
                                                            processedLines.Add(newLine);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            if (indexToReturn != Point2d.Origin)
                                            {
                                                // Stored pointing from the new vertex back to the
                                                // one just left, which is the reference for the next
                                                // step's turn angles.
                                                Vector2d tempVector = indexToReturn.GetVectorTo(currentPoint);
                                                lastVector = new Vector3d(tempVector.X, tempVector.Y, 0);
                                                vertexList.Add(indexToReturn);
                                                verticesToUse.Remove(indexToReturn);
                                                currentPoint = indexToReturn;
                                                // The walk ends once the chosen vertex is the start
                                                // point, which is the same lowest-Y, lowest-X point
                                                // recomputed from the full list.
                                                if (currentPoint == verticesToCheck.OrderBy(p => p.Y).ThenBy(p => p.X).FirstOrDefault())
                                                {
                                                    complete1 = true;
                                                }
                                            }
                                            else
                                            {
                                                // No acceptable candidate: the loop is closed by
                                                // jumping straight back to the start.
                                                vertexList.Add(minYPoint);
                                                complete1 = true;
                                            }

                                            // From the third step on, the start is made available
                                            // again so the walk can close on it; it is added at
                                            // most once because of the Contains check.
                                            if (checkAmount > 1 && !verticesToUse.Contains(verticesToCheck.OrderBy(p => p.Y).ThenBy(p => p.X).FirstOrDefault()))
                                            {
                                                verticesToUse.Add(verticesToCheck.OrderBy(p => p.Y).ThenBy(p => p.X).FirstOrDefault());
                                            }
                                            checkAmount++;
                                        }

                                        // create polyline from vertex list
                                        Point3dCollection points = new Point3dCollection();
                                        foreach (Point2d point in vertexList)
                                        {
                                            points.Add(new Point3d(point.X, point.Y, 0));
                                        }
                                        // This 3D polyline is only used to test whether leftover
                                        // vertices lie on the loop and is never added to the
                                        // drawing; the closing point appears twice in the list
                                        // because the walk ends on the start vertex.
                                        Polyline3d poly = new Polyline3d(Poly3dType.SimplePoly, points, true);
                                        // The lightweight polyline is what gets drawn; all three
                                        // branches add the same straight-segment vertex, so the
                                        // vertex order equals the walk order.
                                        Polyline p = new Polyline();
                                        for (int i = 0; i < points.Count; i++)
                                        {
                                            Point3d tempPoint = points[i];
                                            if (poly.Closed && i == points.Count - 1)
                                            {
                                                p.AddVertexAt(i, new Point2d(tempPoint.X, tempPoint.Y), 0, 0, 0);
                                            }
                                            else if (i == points.Count - 1)
                                            {
                                                p.AddVertexAt(i, new Point2d(tempPoint.X, tempPoint.Y), 0, 0, 0);
                                            }
                                            else
                                            {
                                                p.AddVertexAt(i, new Point2d(tempPoint.X, tempPoint.Y), 0, 0, 0);
                                            }
                                        }

                                        bool isValid = true;

                                        // Each vertex the walk did not use must be inside the loop
                                        // or on it, otherwise the loop missed part of the surface;
                                        // the start is skipped because it may have been put back
                                        // into the list.
                                        foreach (Point2d vertex in verticesToUse)
                                        {
                                            if (vertex == minYPoint)
                                            {
                                                continue;
                                            }
                                            if (PointIsInPoly(vertex, vertexList))
                                            {
                                                continue;
                                            }
                                            try
                                            {
                                                Point3d tempPoint = new Point3d(vertex.X, vertex.Y, 0);
                                                // check if the vertex lies on the new polygon
                                                double dist = poly.GetDistAtPoint(tempPoint);
                                                continue;
                                            }
                                            catch
                                            {
                                                // vertex is neither inside nor on the polygon
                                                isValid = false;
                                                break;
                                            }
                                        }
                                        // creates closed polyline if we successfully gathered all the triangle vertices
                                        if (isValid && p != null)
                                        {
                                            // Success: the polyline is appended to model space and
                                            // its id marks that a boundary is ready to add.
                                            polyFilled = true;
                                            objId = modelSpace.AppendEntity(p);
                                            tr.AddNewlyCreatedDBObject(p, true);
                                        }
                                        else
                                        {
                                            // Failure widens the neighbourhood so the next attempt
                                            // can reach farther vertices; the attempt at 501
                                            // triggers the bail below.
                                            amountToGrab += 3;
                                        }

                                        // add a bail in case
                                        if (!polyFilled && amountToGrab > 500)
                                        {
                                            // Giving up after more than 500 candidates ends both
                                            // loops with no boundary added.
                                            p.Dispose();
                                            polyFilled = true;
                                            MessageBox.Show($"Unable to connect surface since too many checks have been made.");
                                            complete = true;
                                        }

                                    }
                                    // Only reached with a real id when tracing succeeded; the bail
                                    // path leaves the default id.
                                    if (objId != new ObjectId())
                                    {
                                        // make a boundary
                                        Polyline poly = objId.GetObject(OpenMode.ForWrite) as Polyline;
                                        // "Object Layer" puts the boundary on the drawing's
                                        // current layer.
                                        if (surfaceManagementSettings.LayerName == "Object Layer")
                                        {
                                            LayerTableRecord activeLayer = tr.GetObject(db.Clayer, OpenMode.ForRead) as LayerTableRecord;
                                            poly.Layer = activeLayer.Name;
                                        }
                                        else if (surfaceManagementSettings.LayerName == "Document Setting")
                                        {
                                            // "Document Setting" uses the Civil 3D object layer
                                            // setting for TIN surface breaklines, with "<[Object
                                            // Name]>" in the modifier replaced by the surface
                                            // name.
                                            string layer = CivilApplication.ActiveDocument.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.TinSurfaceBreakline).LayerName;
                                            string modifierValue = CivilApplication.ActiveDocument.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.TinSurfaceBreakline).ModifierValue.Replace("<[Object Name]>", tinSurface.Name);
                                            string format = "{0}{1}";
                                            if (CivilApplication.ActiveDocument.Settings.DrawingSettings.ObjectLayerSettings
                                                .GetObjectLayerSetting(SettingsObjectLayerType.TinSurfaceBreakline).Modifier == ObjectLayerModifierType.Prefix)
                                            {
                                                // As a worked case, layer "BRKL" with modifier
                                                // "<[Object Name]>-" on surface "EG" gives "EG-BRKL"
                                                // as a prefix and "BRKL-EG-" as a suffix.
                                                layer = string.Format(format, modifierValue, layer);
                                            }
                                            else if (CivilApplication.ActiveDocument.Settings.DrawingSettings.ObjectLayerSettings
                                                .GetObjectLayerSetting(SettingsObjectLayerType.TinSurfaceBreakline).Modifier == ObjectLayerModifierType.Suffix)
                                            {
                                                layer = string.Format(format, layer, modifierValue);
                                            }

                                            // The composed name is applied only if
                                            // Utilities.IsValidLayer accepts it; otherwise the
                                            // polyline keeps the layer it was created with.
                                            if (Utilities.IsValidLayer(layer))
                                            {
                                                poly.Layer = layer;
                                            }
                                        }
                                        else
                                        {
                                            // Any other setting value is used directly as the
                                            // layer name.
                                            poly.Layer = surfaceManagementSettings.LayerName;
                                        }
                                        // add boundary
                                        try
                                        {
                                            // Called before the boundary is added; if it throws,
                                            // the boundary is not added and the catch below
                                            // handles it like a boundary failure.
                                            AddBreaklinesToPointGroup(tinSurface.Handle, poly.Handle);

                                            SurfaceDefinitionBoundaries bounariesDefinition = tinSurface.BoundariesDefinition;
                                            ObjectIdCollection objectIds = new ObjectIdCollection();
                                            objectIds.Add(objId);
                                            // Adds the polyline as a data-clip boundary with a
                                            // mid-ordinate distance of 1 and without
                                            // non-destructive breaklines.
                                            bounariesDefinition.AddBoundaries(objectIds, 1, SurfaceBoundaryType.DataClip, false);
                                            // The boundary just added is the last in the
                                            // definition, so it is found by Count - 1 and named.
                                            tinSurface.BoundariesDefinition[tinSurface.BoundariesDefinition.Count - 1].Name = "Surface Connect";
                                            complete = true;
                                        }
                                        catch (System.Exception)
                                        {
                                            // delete the polyline, change the amount of triangles to skip
                                            poly.Erase();
                                            // The rejected polyline is erased and the
                                            // neighbourhood size remembered, so the next outer
                                            // pass starts three larger and traces a different
                                            // loop.
                                            v = amountToGrab;
                                            objId = new ObjectId();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Committed even when the surface is not a TIN surface or tracing bailed, in which
                // case nothing was changed.
                tr.Commit();
            }
        }

        #endregion

        #region Polygon Methods

        /// <summary>
        /// Determines if given point is inside polygon
        /// </summary>
        /// <param name="testPoint"></param>
        /// <param name="pointsCollection"></param>
        /// <returns></returns>
        private static bool PointIsInPoly(Point2d testPoint, Point2dCollection pointsCollection)
        {
            // Crossing-number test: counts how many polygon edges a ray from the test point toward
            // +X crosses, and an odd count means inside; the collection must hold at least one
            // point.
            int i;
            int j = 0;
            int n = pointsCollection.Count;
            double xints = 0;
            Point2d p2;
            Point2d p1;
            p1 = pointsCollection[0];

            // i runs to n so that i % n wraps to index 0 and the closing edge from the last point
            // back to the first is also tested.
            for (i = 1; i <= n; i++)
            {
                p2 = pointsCollection[i % n];
                // The half-open Y range (min, max] counts a ray through a shared vertex once, not
                // twice, and skips horizontal edges and the zero-length edge made by a repeated
                // closing point.
                if (testPoint.Y > Math.Min(p1.Y, p2.Y))
                {
                    if (testPoint.Y <= Math.Max(p1.Y, p2.Y))
                    {
                        if (testPoint.X <= Math.Max(p1.X, p2.X))
                        {
                            if (p1.Y != p2.Y)
                            {
                                // X where the edge crosses the horizontal line through the test
                                // point; for the edge (2,0)-(2,2) and test point (1,1) this is 2,
                                // and since 1 <= 2 the crossing is counted.
                                xints = (testPoint.Y - p1.Y) * ((p2.X - p1.X) / (p2.Y - p1.Y)) + p1.X;

                                // A vertical edge has every X equal to p1.X, and the earlier X <=
                                // max check already places the test point to its left.
                                if ((p1.X == p2.X) || (testPoint.X <= xints))
                                    j++;
                            }
                        }
                    }
                }
                // The end of this edge becomes the start of the next.
                p1 = p2;
            }

            // For the square (0,0),(2,0),(2,2),(0,2) and test point (1,1), only the right edge
            // counts, so j is 1 and the point is inside.
            if (j % 2 == 0)
                return false;
            else
                return true;
        }

        #endregion
    }
}
