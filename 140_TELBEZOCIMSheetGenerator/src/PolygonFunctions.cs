/*
 * Maps polyline vertices and matchline block outlines into lists of 2D model-space points, and
 * decides whether a point lies inside such a list treated as a closed polygon. IsPointInPolygon
 * drives the private helpers: GetQuadrant classifies each vertex against the test point, and
 * GetWindingNumber, using GetXIntercept, turns quadrant jumps into signed quarter turns.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using aap = Autodesk.AutoCAD.Publishing;
using adb = Autodesk.AutoCAD.DatabaseServices;
using adw = Autodesk.AutoCAD.Windows;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static class PolygonFunctions
    {
        /// <summary>
        /// Only vertex positions are transformed, so arc bulges are not followed, and To2D drops
        /// the Z of each transformed point.
        /// </summary>
        internal static List<Point2d> GetTransformedPoints(adb.Polyline polyline, Matrix3d matrix)
        {
            List<Point2d> pointsTransformed = new List<Point2d>();
            for (int vertexNumber = 0; vertexNumber < polyline.NumberOfVertices; vertexNumber++)
                pointsTransformed.Add(polyline.GetPoint3dAt(vertexNumber).TransformBy(matrix).To2D());
            return pointsTransformed;
        }

        internal static List<Point2d> GetMatchlineBlockBoundary(SheetGeneratorBlockReference matchlineBlock, double parserBrlength)
        {
            #region Get the coordinates of the blockreference's boundary in model space
            List<Point2d> blockBoundaryPoints = new List<Point2d>();
            // A point is scaled first, then aligned, then given the insertion transform. This
            // order holds because PreMultiplyBy puts the insertion matrix on the left and
            // PostMultiplyBy puts the scaling on the right.
            Matrix3d matchlineBlockAlignment = matchlineBlock.GetSheetGeneratorBlockAlignment().PreMultiplyBy(matchlineBlock.OriginalBlock.InsertionTransform);
            // Scaling centres on half the master extents width, so both ends stretch evenly. With
            // a right extent X of 10 and a factor of 2, X 0 maps to -5 and X 10 maps to 15.
            matchlineBlockAlignment = matchlineBlockAlignment.PostMultiplyBy(Matrix3d.Scaling(parserBrlength, new Point3d(matchlineBlock.GetMasterBlockExtents().GetRightPoint().X / 2, 0, 0)));
            foreach (Point2d pt in SheetGenerator.GetLinePoints(Point3d.Origin, Vector3d.XAxis, matchlineBlock.GetMasterBlockExtents().GetRightPoint()))
                blockBoundaryPoints.Add(pt.To3D().TransformBy(matchlineBlockAlignment).To2D());
            #endregion
            return blockBoundaryPoints;
        }

        internal static bool IsPointInPolygon(List<Point2d> points, Point2d point)
        {
            // Quadrants around the test point run 0 to 3 counterclockwise, and each edge adds its
            // quarter turns. A counterclockwise polygon enclosing the point sums to 4, and a
            // clockwise one to -4. An empty list throws from First.
            int windingNumber = GetQuadrant(points.First(), point);
            int windingSum = 0;
            for (int x = 0; x < points.Count; x++)
            {
                Point2d polygonPoint = points[x];
                // The index wraps to 0, so the closing edge from the last vertex back to the first
                // is counted.
                Point2d polygonNextPoint = points[x + 1 < points.Count ? x + 1 : 0];
                int quadrant = GetQuadrant(polygonNextPoint, point);
                int diff = quadrant - windingNumber;
                GetWindingNumber(ref diff, polygonPoint, polygonNextPoint, point);
                windingSum += diff;
                windingNumber = quadrant;
            }
            return windingSum == 4 || windingSum == -4;
        }

        private static int GetQuadrant(Point2d nextPoint, Point2d point)
        {
            // A vertex level with the test point is assigned to a fixed side: equal X counts as
            // left (quadrants 1 and 2), and equal Y counts as below (2 and 3).
            if (nextPoint.X <= point.X)
            {
                return (nextPoint.Y <= point.Y ? 2 : 1);
            }
            else
            {
                return (nextPoint.Y <= point.Y ? 3 : 0);
            }
        }

        private static double GetXIntercept(Point2d a, Point2d b, double d)
        {
            // Gives the X where the line through a and b meets y = d; for a (0,0), b (4,4) and d 2
            // it returns 2. It is only reached for diagonal jumps, whose ends lie on opposite
            // sides of d, so a.Y minus b.Y is never zero.
            return (b.X - (b.Y - d) * ((a.X - b.X) / (a.Y - b.Y)));
        }

        private static void GetWindingNumber(ref int diff, Point2d point, Point2d nextPoint, Point2d c)
        {
            switch (diff)
            {
                // A jump of ±3 is really one quarter turn across the wrap between quadrants 3 and
                // 0. For example, moving from 3 to 0 gives a diff of -3, which is taken as +1.
                case 3:
                    diff = -1;
                    break;
                case -3:
                    diff = 1;
                    break;
                // A jump of ±2 skips a quadrant. If the edge crosses the point's horizontal line
                // to its right, the skipped quadrant is 0 or 3, which means the turn ran the
                // opposite way, so the sign is flipped.
                case 2:
                case -2:
                    if (GetXIntercept(point, nextPoint, c.Y) > c.X)
                        diff = -diff;
                    break;
            }
        }
    }
}
