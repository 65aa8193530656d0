// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Curve: queries along a curve, which the
// stand-in walks as straight segments through the points its type reports; a parameter is the
// distance from the start (StartParam 0, EndParam the length).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Curve
    {
        /// <summary>The vertices walked: the points the type reports, else its start and end.</summary>
        protected internal virtual IList<Point3d> PathPoints()
        {
            var points = ExtentsPoints().ToList();
            return points.Count > 1 ? points : new List<Point3d> { StartPoint, EndPoint };
        }

        public virtual Point3d GetClosestPointTo(Point3d givenPoint, bool extend)
        {
            var p = PathPoints();
            Point3d best = p[0];
            double bestDistance = double.MaxValue;
            for (int i = 1; i < p.Count; i++)
            {
                Point3d onSegment = ClosestOnSegment(p[i - 1], p[i], givenPoint);
                double d = onSegment.DistanceTo(givenPoint);
                if (d < bestDistance) { bestDistance = d; best = onSegment; }
            }
            return best;
        }

        public virtual Point3d GetPointAtDist(double value)
        {
            var p = PathPoints();
            if (value < 0) throw new Exception(ErrorStatus.InvalidInput);
            for (int i = 1; i < p.Count; i++)
            {
                double length = p[i - 1].DistanceTo(p[i]);
                if (value <= length) return length == 0 ? p[i - 1] : p[i - 1] + (p[i] - p[i - 1]) * (value / length);
                value -= length;
            }
            if (value <= 1e-9) return p[p.Count - 1];
            throw new Exception(ErrorStatus.InvalidInput);
        }

        /// <summary>The unit direction of the segment at that distance from the start.</summary>
        public virtual Vector3d GetFirstDerivative(double value)
        {
            var p = PathPoints();
            for (int i = 1; i < p.Count; i++)
            {
                double length = p[i - 1].DistanceTo(p[i]);
                if (value <= length || i == p.Count - 1) return (p[i] - p[i - 1]).GetNormal();
                value -= length;
            }
            return new Vector3d(0, 0, 0);
        }

        public virtual Vector3d GetFirstDerivative(Point3d point)
        {
            var p = PathPoints();
            Point3d onCurve = GetClosestPointTo(point, false);
            for (int i = 1; i < p.Count; i++)
                if (ClosestOnSegment(p[i - 1], p[i], onCurve).DistanceTo(onCurve) <= 1e-9) return (p[i] - p[i - 1]).GetNormal();
            return new Vector3d(0, 0, 0);
        }

        private static Point3d ClosestOnSegment(Point3d a, Point3d b, Point3d given)
        {
            Vector3d ab = b - a;
            double lengthSquared = ab.DotProduct(ab);
            double t = lengthSquared == 0 ? 0 : System.Math.Max(0, System.Math.Min(1, (given - a).DotProduct(ab) / lengthSquared));
            return a + ab * t;
        }
    }
}
