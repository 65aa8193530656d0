// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Polyline (members AutoGrader calls): its parameters are
// vertex indices (the fraction runs along the next segment, as GetPointAtParameter reads them), the path walked for
// distances includes the closing segment, and a bulged segment as a CircularArc2d.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline
    {
        protected internal override IList<Point3d> PathPoints()
        {
            var points = Enumerable.Range(0, Points.Count).Select(GetPoint3dAt).ToList();
            if (IsClosed && points.Count > 2) points.Add(points[0]);
            return points;
        }

        /// <summary>The vertex index of the segment nearest the point, plus how far along that segment it lies.</summary>
        public override double GetParameterAtPoint(Point3d point)
        {
            var p = PathPoints();
            double best = double.MaxValue, result = 0;
            for (int i = 1; i < p.Count; i++)
            {
                double t = SegmentFraction(p[i - 1], p[i], point);
                double d = (p[i - 1] + (p[i] - p[i - 1]) * t).DistanceTo(point);
                if (d < best - 1e-12) { best = d; result = i - 1 + t; }
            }
            return result;
        }

        public override double GetDistanceAtParameter(double param)
        {
            var p = PathPoints();
            int i = (int)System.Math.Floor(param);
            double distance = 0;
            for (int k = 1; k <= i && k < p.Count; k++) distance += p[k - 1].DistanceTo(p[k]);
            if (i + 1 < p.Count) distance += p[i].DistanceTo(p[i + 1]) * (param - i);
            return distance;
        }

        /// <summary>The arc of the segment that starts at the vertex (its bulge: tan of a quarter of the angle, positive counter-clockwise).</summary>
        public CircularArc2d GetArcSegment2dAt(int index)
        {
            Point2d a = Points[index], b = Points[(index + 1) % Points.Count];
            double bulge = GetBulgeAt(index);
            var chord = b - a;
            double sagitta = bulge * chord.Length / 2;
            var right = new Vector2d(chord.Y / chord.Length, -chord.X / chord.Length);
            var middle = new Point2d((a.X + b.X) / 2 + right.X * sagitta, (a.Y + b.Y) / 2 + right.Y * sagitta);
            return new CircularArc2d(a, middle, b);
        }
    }
}
