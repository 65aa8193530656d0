// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Polyline: the direction along it (closing segment
// included), and its vertices for the stand-in's OFFSET command.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline
    {
        /// <summary>The direction of the segment nearest to the point, the closing segment of a closed polyline included.</summary>
        public override Vector3d GetFirstDerivative(Point3d point)
        {
            int n = IsClosed ? Points.Count : Points.Count - 1, best = 0;
            double bestDistance = double.MaxValue;
            for (int i = 0; i < n; i++)
            {
                var a = GetPoint3dAt(i); var b = GetPoint3dAt((i + 1) % Points.Count);
                double d = Segment(a, b, point);
                if (d < bestDistance - 1e-9) { bestDistance = d; best = i; }
            }
            return GetPoint3dAt((best + 1) % Points.Count) - GetPoint3dAt(best);
        }

        private static double Segment(Point3d a, Point3d b, Point3d p)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : System.Math.Max(0, System.Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            return new Point2d(a.X + t * dx, a.Y + t * dy).DistanceTo(new Point2d(p.X, p.Y));
        }

        protected internal override List<Point3d> OffsetVertices() => Enumerable.Range(0, Points.Count).Select(GetPoint3dAt).ToList();

        protected internal override void SetOffsetVertices(List<Point3d> vertices)
        {
            if (IsClosed && vertices.Count > 1) vertices = vertices.Take(vertices.Count - 1).ToList();
            Points = vertices.Select(v => v.Convert2d()).ToList();
            Bulges = Points.Select(_ => 0.0).ToList();
        }
    }
}
