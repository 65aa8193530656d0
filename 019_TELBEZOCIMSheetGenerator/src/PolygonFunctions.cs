using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    static class PolygonFunctions
    {
        /// <summary>
        /// Returns vertices in polyline order after applying the caller's transform. Z is dropped,
        /// and the closing edge is implied rather than repeated.
        /// </summary>
        internal static List<Point2d> GetVertices(Polyline polyline, Matrix3d transform)
        {
            var points = new List<Point2d>();

            for (int i = 0; i < polyline.NumberOfVertices; i++)
            {
                points.Add(polyline.GetPoint3dAt(i).TransformBy(transform).ToPoint2d());
            }

            return points;
        }

        /// <summary>
        /// Gets the points that make up the boundary polygon of the block reference.
        /// </summary>
        /// <param name="blockReference"></param>
        /// <param name="expansionPercent">Indicates how much to expand the size of the block reference polygon before returning it.</param>
        /// <returns>A list of the boundary points in world coordinates.</returns>
        internal static List<Point2d> GetBlockReferencePolygonInWCS(SheetGeneratorBlockReference blockReference, double expansionPercent)
        {
            var points = new List<Point2d>();

            // PreMultiplyBy applies the database transform after the block transform, taking
            // block-local points all the way to world coordinates.
            var transformMatrix = blockReference.BlockTransform.PreMultiplyBy(blockReference.DatabaseInfo.Transform);
            // PostMultiplyBy makes this scaling act first, in block-local space, about
            // (Extents.X/2, 0). The factor is a multiplier, so 1.0 keeps the size. Example:
            // Extents.X 100 and height 20 with factor 1.1 gives x from -5 to 105 and height 22,
            // all of the growth going upward from y 0.
            transformMatrix = transformMatrix.PostMultiplyBy(Matrix3d.Scaling(expansionPercent, new Point3d(blockReference.Definition.Extents.X / 2.0, 0, 0)));

            foreach (var vertex in SheetGenerator.GetRectangularVertices(Point3d.Origin, Vector3d.XAxis, blockReference.Definition.Extents))
            {
                points.Add(vertex.ToPoint3d().TransformBy(transformMatrix).ToPoint2d());
            }

            return points;
        }

        /// <summary>
        /// Gets the points that make up the boundary polygon of the site block reference.
        /// </summary>
        /// <param name="blockReference"></param>
        /// <param name="expansionPercent">Indicates how much to expand the size of the block reference polygon before returning it.</param>
        /// <returns>A list of the boundary points in world coordinates.</returns>
        internal static List<Point2d> GetSiteBlockReferencePolygonInWCS(SheetGeneratorSiteBlockReference blockReference, double expansionPercent)
        {
            var points = new List<Point2d>();

            var transformMatrix = blockReference.BlockTransform.PreMultiplyBy(blockReference.DatabaseInfo.Transform);
            transformMatrix = transformMatrix.PostMultiplyBy(Matrix3d.Scaling(expansionPercent, new Point3d(blockReference.Definition.Extents.X / 2.0, 0, 0)));

            foreach (var vertex in SheetGenerator.GetRectangularVertices(Point3d.Origin, Vector3d.XAxis, blockReference.Definition.Extents))
            {
                points.Add(vertex.ToPoint3d().TransformBy(transformMatrix).ToPoint2d());
            }

            return points;
        }

        /// <summary>
        /// Winding test by quadrant counting. Each edge adds its quadrant step around the point,
        /// and one full turn sums to +4 or -4, while outside sums to 0. The last vertex joins back
        /// to the first. An empty list throws at First().
        /// </summary>
        internal static bool PolygonContains(List<Point2d> polygon, Point2d point)
        {      
            int polygonLength = polygon.Count;
            int quadrant, next_quadrant, delta, total = 0;

            quadrant = GetQuadrant(polygon.First(), point);

            for (int i = 0; i < polygonLength; ++i)
            {
                Point2d vertex = polygon[i];
                Point2d next_vertex = polygon[i + 1 < polygonLength ? i + 1 : 0];

                next_quadrant = GetQuadrant(next_vertex, point);

                delta = next_quadrant - quadrant;
                AdjustDelta(ref delta, vertex, next_vertex, point);

                total += delta; 
                quadrant = next_quadrant;
            }

            return total == 4 || total == -4;
        }

        private static int GetQuadrant(Point2d vertex, Point2d p)
        {
            // Quadrants run counterclockwise from upper right as 0 to 3. A vertex level with the
            // point counts as below it or left of it.
            return vertex.X > p.X
                ? vertex.Y > p.Y ? 0 : 3
                : vertex.Y > p.Y ? 1 : 2;
        }

        private static double X_intercept(Point2d p, Point2d q, double y)
        {
            // X where the line through p and q meets height y. Callers only use it for diagonal
            // steps, where p and q lie on opposite sides of y, so the divisor is never zero.
            return q.X - (q.Y - y) * ((p.X - q.X) / (p.Y - q.Y));
        }

        private static void AdjustDelta(ref int delta, Point2d vertex, Point2d next_vertex, Point2d p)
        {
            // A step of 3 or -3 is the wrap between quadrants 3 and 0, a single step the other
            // way. A step of 2 or -2 skips a quadrant, and its sign depends on whether the edge
            // passes right of the point.
            switch (delta)
            {
                case 3:
                    delta = -1;
                    break;

                case -3:
                    delta = 1;
                    break;

                case 2:
                case -2:
                    if (X_intercept(vertex, next_vertex, p.Y) > p.X)
                        delta = -delta;
                    break;
            }
        }
    }
}
