// Stand-in for Autodesk.AutoCAD.DatabaseServices.MPolygon: loops of vertices; containment tests
// follow the straight segments between vertices (bulges are kept, not followed).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("MPOLYGON")]
    public class MPolygon : Entity
    {
        [JsonProperty] internal List<MPolygonLoop> Loops = new List<MPolygonLoop>();

        public int NumMPolygonLoops => Loops.Count;

        public void AppendMPolygonLoop(MPolygonLoop loop, bool excludeCrossing, double tolerance) => Loops.Add(loop);

        /// <summary>Indexes of the loops holding the point.</summary>
        public IntegerCollection IsPointInsideMPolygon(Point3d point, double tolerance)
        {
            var result = new IntegerCollection();
            for (int i = 0; i < Loops.Count; i++)
                if (Inside(Loops[i], point) || IsPointOnLoopBoundary(point, i, tolerance)) result.Add(i);
            return result;
        }

        public bool IsPointOnLoopBoundary(Point3d point, int loop, double tolerance)
        {
            var v = Loops[loop];
            for (int i = 0; i + 1 < v.Count; i++)
                if (Distance(point, v[i].Vertex, v[i + 1].Vertex) <= tolerance) return true;
            return false;
        }

        private static bool Inside(MPolygonLoop loop, Point3d p)
        {
            bool inside = false;
            for (int i = 0, j = loop.Count - 1; i < loop.Count; j = i++)
            {
                var a = loop[i].Vertex; var b = loop[j].Vertex;
                if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < (b.X - a.X) * (p.Y - a.Y) / (b.Y - a.Y) + a.X) inside = !inside;
            }
            return inside;
        }

        private static double Distance(Point3d p, Point2d a, Point2d b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            return new Point2d(a.X + t * dx, a.Y + t * dy).DistanceTo(new Point2d(p.X, p.Y));
        }

        protected internal override IEnumerable<Point3d> ExtentsPoints() => Loops.SelectMany(l => l).Select(v => v.Vertex.Convert3d());
    }
}
