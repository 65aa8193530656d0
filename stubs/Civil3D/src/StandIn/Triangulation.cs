// Part of the Civil 3D stand-in (no Civil 3D counterpart): the triangles of a surface's points (Delaunay, in plan)
// and the elevation a surface has at a point inside them.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.StandIn
{
    internal sealed partial class Triangulation
    {
        private readonly List<Point3d> _points;
        private readonly List<int[]> _triangles = new List<int[]>();

        internal Triangulation(IEnumerable<Point3d> points)
        {
            // One vertex per plan position: a later point at the same place replaces an earlier one.
            var byPlace = new Dictionary<(double, double), Point3d>();
            foreach (var p in points) byPlace[(Math.Round(p.X, 6), Math.Round(p.Y, 6))] = p;
            _points = byPlace.Values.ToList();
            if (_points.Count >= 3) Triangulate();
        }

        internal IReadOnlyList<Point3d> Points => _points;
        internal int TriangleCount => _triangles.Count;

        /// <summary>The elevation at (x, y) on the triangle that holds it; null outside the triangles.</summary>
        internal double? ElevationAt(double x, double y)
        {
            foreach (var t in _triangles)
            {
                Point3d a = _points[t[0]], b = _points[t[1]], c = _points[t[2]];
                double d = (b.Y - c.Y) * (a.X - c.X) + (c.X - b.X) * (a.Y - c.Y);
                if (Math.Abs(d) < 1e-12) continue;
                double u = ((b.Y - c.Y) * (x - c.X) + (c.X - b.X) * (y - c.Y)) / d;
                double v = ((c.Y - a.Y) * (x - c.X) + (a.X - c.X) * (y - c.Y)) / d;
                double w = 1 - u - v;
                const double e = -1e-9;
                if (u >= e && v >= e && w >= e) return u * a.Z + v * b.Z + w * c.Z;
            }
            return null;
        }

        /// <summary>Plan and sloped areas of the triangles.</summary>
        internal void Areas(out double area2d, out double area3d)
        {
            area2d = area3d = 0;
            foreach (var t in _triangles)
            {
                Vector3d ab = _points[t[1]] - _points[t[0]], ac = _points[t[2]] - _points[t[0]];
                area2d += Math.Abs(ab.X * ac.Y - ab.Y * ac.X) / 2;
                area3d += ab.CrossProduct(ac).Length / 2;
            }
        }

        // Bowyer-Watson: each point is added inside a large triangle; triangles whose circumcircle holds it are
        // replaced by triangles joining it to the hole's border.
        private void Triangulate()
        {
            double minX = _points.Min(p => p.X), minY = _points.Min(p => p.Y);
            double size = Math.Max(_points.Max(p => p.X) - minX, _points.Max(p => p.Y) - minY) + 1;
            var all = new List<Point3d>(_points)
            {
                new Point3d(minX - 20 * size, minY - 20 * size, 0),
                new Point3d(minX + 40 * size, minY - 20 * size, 0),
                new Point3d(minX - 20 * size, minY + 40 * size, 0)
            };
            int n = _points.Count;
            var triangles = new List<int[]> { new[] { n, n + 1, n + 2 } };
            for (int i = 0; i < n; i++)
            {
                var p = all[i];
                var bad = triangles.Where(t => InCircle(all[t[0]], all[t[1]], all[t[2]], p)).ToList();
                var edges = new List<(int, int)>();
                foreach (var t in bad)
                    for (int k = 0; k < 3; k++)
                    {
                        var edge = (t[k], t[(k + 1) % 3]);
                        int shared = edges.FindIndex(x => (x.Item1 == edge.Item2 && x.Item2 == edge.Item1) || x == edge);
                        if (shared >= 0) edges.RemoveAt(shared); else edges.Add(edge);
                    }
                triangles.RemoveAll(bad.Contains);
                triangles.AddRange(edges.Select(x => new[] { x.Item1, x.Item2, i }));
            }
            _triangles.AddRange(triangles.Where(t => t.All(k => k < n) && Math.Abs(Cross(all[t[0]], all[t[1]], all[t[2]])) > 1e-12));
        }

        private static double Cross(Point3d o, Point3d a, Point3d b) => (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X);

        private static bool InCircle(Point3d a, Point3d b, Point3d c, Point3d p)
        {
            if (Cross(a, b, c) < 0) { var s = b; b = c; c = s; }
            double ax = a.X - p.X, ay = a.Y - p.Y, bx = b.X - p.X, by = b.Y - p.Y, cx = c.X - p.X, cy = c.Y - p.Y;
            return (ax * ax + ay * ay) * (bx * cy - cx * by) - (bx * bx + by * by) * (ax * cy - cx * ay) + (cx * cx + cy * cy) * (ax * by - bx * ay) > 1e-12;
        }
    }
}
