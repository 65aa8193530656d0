/*
 * Tests whether a point lies inside a closed polygon by adding up the quadrant steps each edge
 * makes around it; a net total of plus or minus four means one full turn, so inside.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using System.Linq;

namespace TELBEZO.CIM.DataWizard
{
    internal static class PolygonFunctions
    {
        internal static bool IsPointInPolygon(List<Point2d> polygon, Point2d point)
        {
            var side = GetSide(polygon.First(), point);

            var sum = 0;
            for (int i = 0; i < polygon.Count; i++)
            {
                var c1 = polygon[i + 0 < polygon.Count ? i + 0 : 0];
                // Wraps to index 0 so the last edge closes the polygon.
                var c2 = polygon[i + 1 < polygon.Count ? i + 1 : 0];

                var st = GetSide(c2, point);

                var ss = st - side;
                UpdateSS(ref ss, c1, c2, point);

                sum += ss;
                side = st;
            }

            return sum == 4 || sum == -4;
        }

        /// <summary>
        /// Quadrants run 0 to 3 counterclockwise around c; a point on an axis goes into 1, 2 or 3.
        /// </summary>
        private static int GetSide(Point2d a, Point2d c)
        {
            if (a.X > c.X)
            {
                return a.Y > c.Y ? 0 : 3;
            }
            return a.Y > c.Y ? 1 : 2;
        }

        private static double GetEpsilonRightSideEdge(Point2d a, Point2d c, double dval)
        {
            return c.X - (c.Y - dval) * ((a.X - c.X) / (a.Y - c.Y));
        }

        private static void UpdateSS(ref int ss, Point2d c1, Point2d c2, Point2d point)
        {
            switch (ss)
            {
                case 3: ss = -1; break;
                case -3: ss = 1; break;
                // A jump of two quadrants takes its sign from where the edge crosses the point's
                // horizontal line.
                case 2:
                case -2:
                    if (GetEpsilonRightSideEdge(c1, c2, point.Y) > point.X)
                    {
                        ss = -ss;
                    }
                    break;
            }
        }
    }
}
