// Stand-in for Revit's Autodesk.Revit.DB.Line (members FireRating calls): points and derivatives along the line and how
// it meets another line (Equal, Subset, Superset, Overlap for a shared piece or point, else Disjoint).
using System;

namespace Autodesk.Revit.DB
{
    public partial class Line
    {
        private const double Tolerance = 1.0e-6;

        public override XYZ Evaluate(double parameter, bool normalized) => start.Add(end.Subtract(start).Multiply(normalized ? parameter : parameter / Length));

        public override Transform ComputeDerivatives(double parameter, bool normalized)
        {
            XYZ first = normalized ? end.Subtract(start) : Direction;
            return Transform.Create(Evaluate(parameter, normalized), first, XYZ.Zero, XYZ.Zero);
        }

        public override SetComparisonResult Intersect(Curve curve)
        {
            if (!(curve is Line other)) return base.Intersect(curve);
            XYZ direction = end.Subtract(start);
            double length = direction.GetLength();
            XYZ unit = direction.Normalize();
            bool collinear = unit.CrossProduct(other.start.Subtract(start)).GetLength() < Tolerance
                && unit.CrossProduct(other.end.Subtract(start)).GetLength() < Tolerance;
            if (collinear)
            {
                double a = Math.Min(unit.DotProduct(other.start.Subtract(start)), unit.DotProduct(other.end.Subtract(start)));
                double b = Math.Max(unit.DotProduct(other.start.Subtract(start)), unit.DotProduct(other.end.Subtract(start)));
                if (Math.Abs(a) < Tolerance && Math.Abs(b - length) < Tolerance) return SetComparisonResult.Equal;
                if (a > -Tolerance && b < length + Tolerance) return SetComparisonResult.Superset;
                if (a < Tolerance && b > length - Tolerance) return SetComparisonResult.Subset;
                return b > -Tolerance && a < length + Tolerance ? SetComparisonResult.Overlap : SetComparisonResult.Disjoint;
            }

            // Closest points of the two segments; they meet when those points coincide.
            XYZ d2 = other.end.Subtract(other.start), r = start.Subtract(other.start);
            double aa = direction.DotProduct(direction), ee = d2.DotProduct(d2), ff = d2.DotProduct(r), cc = direction.DotProduct(r), bb = direction.DotProduct(d2);
            double denominator = aa * ee - bb * bb;
            if (Math.Abs(denominator) < Tolerance * Tolerance) return SetComparisonResult.Disjoint;
            double s = Math.Max(0, Math.Min(1, (bb * ff - cc * ee) / denominator));
            double t = Math.Max(0, Math.Min(1, (bb * s + ff) / ee));
            return Evaluate(s, true).DistanceTo(other.Evaluate(t, true)) < Tolerance ? SetComparisonResult.Overlap : SetComparisonResult.Disjoint;
        }
    }
}
