/*
 * Extension methods that erase drawing entities, turn them into flat 2D lightweight polylines,
 * pick a point well inside their shape and zoom the view to them. ConvertToFlatPoly chooses a
 * conversion by the entity's exact runtime type name and reads vertex positions inside a
 * transaction on the database from Common.GetDb. It drops elevations and returns null for
 * unsupported types or on any exception. GetTrueCentroid builds on that polyline, seeding a queue
 * of square PolyCell probes over its extents and subdividing them while a cell's MaxCost leaves
 * room to beat the best Distance found so far. ConvertToFlatPoly and GetTrueCentroid both run
 * Authenticator.Authenticate before any other work.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Utils;
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace TELBEZO.C3D.Shared.Extension
{
    public static class EntityExtensions
    {
        /// <summary>
        /// Erase needs write access, so a read-opened entity is upgraded first; it is disposed
        /// afterwards, so the caller must not touch the object again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EraseEntity(this Entity entity)
        {
            if (!entity.IsWriteEnabled) { entity.UpgradeOpen(); }
            entity.Erase();
            entity.Dispose();
        }

        /// <summary>
        /// Gives a 2D polyline in XY for surfaces, polylines, 3D and 2D polylines, feature lines,
        /// survey figures and alignments; any other type, or any failure, gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Polyline ConvertToFlatPoly(this Entity entity, bool cloneEntity = false)
        {
            // Check license status
            Authenticator.Authenticate();

            Entity e = null;
            // With cloneEntity the work is done on a copy, so the caller's entity is not the one
            // disposed or returned.
            if (cloneEntity) e = entity.Clone() as Entity;
            else e = entity;

            Polyline polyline = null;

            try
            {
                // Vertices are opened by id through this transaction; the temporary surface work
                // is kept only if Commit is reached, and an exception skips Commit and lands in
                // the catch.
                using (Transaction tr = Common.GetDb().TransactionManager.StartTransaction())
                {
                    // Matching uses the exact type name, so a subclass with a different name falls
                    // through to the default case and yields null.
                    string polyType = e.GetType().Name.ToString();
                    switch (polyType)
                    {
                        case "Surface":
                            polyline = new Polyline();
                            // A temporary TIN surface is created and the source pasted into it so
                            // its plan border can be extracted; only the first extracted border is
                            // used, and border and temporary surface are both erased below.
                            ObjectId sid = TinSurface.Create(Common.GetDb(), "Border");
                            TinSurface ts = sid.GetObject(OpenMode.ForWrite) as TinSurface;
                            ts.PasteSurface(e.Id);
                            ObjectId borderid = ts.ExtractBorder(SurfaceExtractionSettingsType.Plan)[0];
                            DBObject border = borderid.GetObject(OpenMode.ForWrite);
                            if (border is Polyline3d polyline3d)
                            {
                                int i = 0;
                                // Vertices are appended in order at index i with zero bulge and
                                // zero widths, keeping only X and Y of each position.
                                foreach (ObjectId objectId in polyline3d)
                                {
                                    PolylineVertex3d polylineVertex3d = (PolylineVertex3d)tr.GetObject(objectId, OpenMode.ForRead);
                                    polyline.AddVertexAt(i, new Point2d(polylineVertex3d.Position.X, polylineVertex3d.Position.Y), 0, 0, 0);
                                    i += 1;
                                }
                            }
                            else if (border is Polyline2d polyline2d)
                            {
                                // Passing false keeps the source's ObjectId with the source
                                // instead of moving it to the new polyline.
                                polyline.ConvertFrom(polyline2d, false);
                            }
                            else if (border is Polyline)
                            {
                                // A copy of the border is handed back, since the border itself is
                                // erased on the next line.
                                polyline = (border as Polyline).Clone() as Polyline;
                            }
                            ((Entity)border).EraseEntity();
                            ts.EraseEntity();
                            break;
                        case "Polyline":
                            // No copy is made here: when cloneEntity is false the returned
                            // polyline is the caller's own entity, so edits to the result change
                            // it.
                            polyline = e as Polyline;
                            break;
                        case "Polyline3d":
                            polyline = new Polyline();
                            Polyline3d polyline3dObj = (Polyline3d)e;
                            int k = 0;
                            // As with the surface border, Z is dropped and every segment is
                            // straight.
                            foreach (ObjectId objectId in polyline3dObj)
                            {
                                PolylineVertex3d polylineVertex3d = (PolylineVertex3d)tr.GetObject(objectId, OpenMode.ForRead);
                                polyline.AddVertexAt(k, new Point2d(polylineVertex3d.Position.X, polylineVertex3d.Position.Y), 0, 0, 0);
                                k += 1;
                            }
                            break;
                        case "Polyline2d":
                            polyline = new Polyline();
                            Polyline2d polyline2dObj = (Polyline2d)e;
                            polyline.ConvertFrom(polyline2dObj, false);
                            break;
                        case "FeatureLine":
                            // The using block disposes only the clone made when cloneEntity is
                            // true; the caller's feature line is left open.
                            FeatureLine featureLine = e as FeatureLine;
                            using (cloneEntity ? featureLine : null)
                            {
                                // Points and bulges are read from a further clone that this inner
                                // using block disposes.
                                using (FeatureLine boundaryFeatureLine = featureLine.Clone() as FeatureLine)
                                {
                                    polyline = new Polyline();
                                    Point3dCollection featureLinePoints = boundaryFeatureLine.GetPoints(FeatureLinePointType.ElevationPoint);
                                    // Every vertex but the last takes the bulge of the segment
                                    // starting at it; the last vertex starts no segment and gets
                                    // 0. With 4 points, vertices 0 to 2 take GetBulge(0) to
                                    // GetBulge(2) and vertex 3 gets 0; an empty point set makes
                                    // the final index -1 and the catch returns null.
                                    for (int j = 0; j < featureLinePoints.Count - 1; j++)
                                    {
                                        polyline.AddVertexAt(j, new Point2d(featureLinePoints[j].X, featureLinePoints[j].Y), boundaryFeatureLine.GetBulge(j), 0, 0);
                                    }
                                    polyline.AddVertexAt(featureLinePoints.Count - 1, new Point2d(featureLinePoints[featureLinePoints.Count - 1].X, featureLinePoints[featureLinePoints.Count - 1].Y), 0, 0, 0);
                                }
                            }
                            break;
                        case "SurveyFigure":
                            SurveyFigure surveyFeature = e as SurveyFigure;
                            // As with feature lines, only the clone made for cloneEntity is
                            // disposed here.
                            using (cloneEntity ? surveyFeature : null)
                            {
                                using (SurveyFigure boundarySurveyFeature = surveyFeature.Clone() as SurveyFigure)
                                {
                                    polyline = new Polyline();
                                    Point3dCollection surveyFeaturePoints = boundarySurveyFeature.GetPoints(FeatureLinePointType.ElevationPoint);
                                    for (int j = 0; j < surveyFeaturePoints.Count - 1; j++)
                                    {
                                        polyline.AddVertexAt(j, new Point2d(surveyFeaturePoints[j].X, surveyFeaturePoints[j].Y), boundarySurveyFeature.GetBulge(j), 0, 0);
                                    }
                                    polyline.AddVertexAt(surveyFeaturePoints.Count - 1, new Point2d(surveyFeaturePoints[surveyFeaturePoints.Count - 1].X, surveyFeaturePoints[surveyFeaturePoints.Count - 1].Y), 0, 0, 0);
                                }
                            }
                            break;
                        case "Alignment":
                            Alignment alignment = e as Alignment;
                            using (cloneEntity ? alignment : null)
                            {
                                // The alignment is projected onto a default-constructed Plane;
                                // only polyline-type results are flattened, by a recursive call
                                // that authenticates again and opens a nested transaction, and
                                // other curve types leave the result null.
                                Curve looped = alignment.GetOrthoProjectedCurve(new Plane());
                                if (looped is Polyline || looped is Polyline2d || looped is Polyline3d)
                                {
                                    polyline = ConvertToFlatPoly(looped);
                                }
                            }
                            break;
                        default:
                            polyline = null;
                            break;
                    }
                    tr.Commit();
                }
            }
            catch
            {
                // A failure and an unsupported type look the same to the caller: both give null.
                return null;
            }
            return polyline;
        }

        /// <summary>
        /// Returns a point meant to sit well inside the entity's shape. Parcels use their own
        /// Centroid. When flattening gives null, the extents center is used, or the origin if
        /// extents cannot be computed. Flat shapes, meaning zero width or height after rounding to
        /// 8 decimals or at most two vertices, use the polyline's extents center; every other shape
        /// goes through the cell search.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3d GetTrueCentroid(this Entity entity, bool cloneEntity = false)
        {
            // Check license status
            Authenticator.Authenticate();

            Entity e = null;
            if (cloneEntity) e = entity.Clone() as Entity;
            else e = entity;

            if (e is Parcel parcelCentroid) { return parcelCentroid.Centroid; }

            // The clone, if any, is flattened in place, since no further clone is requested here.
            Polyline polyline = e.ConvertToFlatPoly();
            Point3d centroid;
            if (polyline == null)
            {
                try { centroid = e.GeometricExtents.GetCentroid(); }
                catch { centroid = Point3d.Origin; }
            }
            else
            {
                double minX = polyline.GeometricExtents.MinPoint.X;
                double minY = polyline.GeometricExtents.MinPoint.Y;
                double maxX = polyline.GeometricExtents.MaxPoint.X;
                double maxY = polyline.GeometricExtents.MaxPoint.Y;
                double width = maxX - minX;
                double height = maxY - minY;
                // Cells are squares sized by the shorter side. For extents 100 by 30 from (0,0),
                // cellSize is 30 and h 15, x runs 0, 30, 60, 90 and y only 0, giving 4 cells
                // centered at (15,15), (45,15), (75,15) and (105,15); the last overhangs the box.
                double cellSize = Math.Min(width, height);
                double h = cellSize / 2.0;

                if (Math.Round(cellSize, 8) == 0 || polyline.NumberOfVertices <= 2)
                { return polyline.GeometricExtents.GetCentroid(); }

                // One MPolygon built from the polyline is shared by every PolyCell and disposed
                // after the search.
                MPolygon mpg = new MPolygonUtility().CreateMPolygon(polyline, true);

                // The capacity of 2 is only a starting size; cells are processed first in, first
                // out, so the grid is refined level by level.
                Queue queue = new Queue(2);
                // cover polygon with initial cells
                for (double x = minX; x < maxX; x += cellSize)
                {
                    for (double y = minY; y < maxY; y += cellSize)
                    {
                        queue.Enqueue(new PolyCell(x + h, y + h, h, polyline, mpg));
                    }
                }

                // The starting best is whichever of the area-weighted centroid and the extents
                // center has the larger Distance.
                PolyCell bestPolyCell = PolyCellBySignedArea(polyline, mpg);
                PolyCell polyCellCentroid = new PolyCell(minX + width / 2, minY + height / 2, 0, polyline, mpg);
                if (polyCellCentroid.Distance > bestPolyCell.Distance) { bestPolyCell = polyCellCentroid; }

                // take centroid as the first best guess
                int numProbes = queue.Count;

                // Each dequeued cell may replace the best, and is split only while its MaxCost
                // exceeds the best Distance by more than 1; the loop ends when no queued cell
                // remains.
                while (queue.Count > 0)
                {
                    PolyCell cell = queue.Dequeue() as PolyCell;

                    // update the best cell if we found a better one
                    if (cell.Distance > bestPolyCell.Distance) { bestPolyCell = cell; }

                    // do not drill down further if there's no chance of a better solution
                    if ((cell.MaxCost - bestPolyCell.Distance) <= 1) continue;

                    // split the cell into four cells
                    h = cell.Size / 2;
                    // The children sit at X ± h and Y ± h, with h half of cell.Size. A cell at
                    // (15,15) with Size 15 gives h 7.5 and children at (7.5,7.5), (22.5,7.5),
                    // (7.5,22.5) and (22.5,22.5), each built with size 7.5.
                    queue.Enqueue(new PolyCell(cell.X - h, cell.Y - h, h, polyline, mpg));
                    queue.Enqueue(new PolyCell(cell.X + h, cell.Y - h, h, polyline, mpg));
                    queue.Enqueue(new PolyCell(cell.X - h, cell.Y + h, h, polyline, mpg));
                    queue.Enqueue(new PolyCell(cell.X + h, cell.Y + h, h, polyline, mpg));
                    numProbes += 4;
                }
                mpg.Dispose();
                mpg = null;
                // The result always has Z of 0, whatever the entity's elevation.
                centroid = new Point3d(bestPolyCell.X, bestPolyCell.Y, 0);
            }
            return centroid;
        }

        // Signed area / Green's Theorem algo :
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PolyCell PolyCellBySignedArea(Polyline polyline, MPolygon mpg)
        {
            // Callers reach this only with more than two vertices. Vertices are read at integer
            // parameters, so arc bulges are ignored. signedArea collects three times each cross
            // product, which equals 6A, so dividing the weighted sums gives the centroid directly;
            // reversing the vertex order flips both signs and gives the same point.
            double signedArea = 0;
            double centroidX = 0;
            double centroidY = 0;

            Point3dCollection vPts = new Point3dCollection();
            // snag points in order
            for (int i = 0; i < polyline.NumberOfVertices; i++)
            {
                vPts.Add(polyline.GetPointAtParameter(i));
            }
            // iterate forward
            for (
                    int i = 0, j = vPts.Count, k = vPts.Count - 1;
                    i < j; // for each point
                    k = i++ // advance to next point
                )
            {
                // k trails i: the first pass pairs vertex 0 with the last vertex, then k = i++
                // moves k to the vertex just used. For the square (0,0), (2,0), (2,2), (0,2), the
                // sums reach -24, -24 and -24, giving the centroid (1,1).
                double x1 = vPts[i].X;
                double y1 = vPts[i].Y;
                double x2 = vPts[k].X;
                double y2 = vPts[k].Y;
                // cross product (also determinate of points)
                double crossProd = x1 * y2 - x2 * y1;
                centroidX += (x1 + x2) * crossProd;
                centroidY += (y1 + y2) * crossProd;
                signedArea += crossProd * 3;
            }
            // Collinear or cancelling vertices give zero area, and the first vertex is used
            // instead of dividing by zero.
            if (signedArea == 0)
            { return new PolyCell(vPts[0].X, vPts[0].Y, 0, polyline, mpg); }
            else
            {
                double x = centroidX / signedArea;
                double y = centroidY / signedArea;
                return new PolyCell(x, y, 0, polyline, mpg);
            }
        }

        /// <summary>
        /// Zoom the AutoCAD view to the specified <seealso cref="Entity"/>'s Extents <br/>
        /// This will also make the specified entity active in the AutoCAD editor window
        /// </summary>
        /// <param name="entity">Entity to zoom the AutoCAD view to</param>
        /// <param name="dFactor">Scaling factor</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ZoomEntity(
            this Entity entity,
            double dFactor = 1.75,
            Point3d pCenter = default
            )
        {
            // Both corners start at the origin, and stay there if the entity has no computable
            // extents, before getDefaultExtents gets them.
            Point3d LL = Point3d.Origin;
            Point3d UR = Point3d.Origin;

            try
            {
                LL = entity.GeometricExtents.MinPoint;
                UR = entity.GeometricExtents.MaxPoint;
            }
            catch { }

            TELBEZO.C3D.Shared.Utils.ZoomUtils.getDefaultExtents(ref LL, ref UR);

            // The entity becomes the implied selection before the view is zoomed to the corners.
            ZoomUtils.changeImpliedSelection(entity.ObjectId);
            ZoomUtils.zoomExtents(LL, UR, dFactor, pCenter);
        }
    }
}
