// Stand-in for Revit's Autodesk.Revit.DB.Line: a straight segment (bound) or infinite line (unbound).
using System;

namespace Autodesk.Revit.DB
{
    public partial class Line : Curve
    {
        private readonly XYZ start;
        private readonly XYZ end;

        private Line(XYZ start, XYZ end, bool bound) { this.start = start; this.end = end; IsBound = bound; }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            if (endpoint1 == null || endpoint2 == null) throw new ArgumentNullException("endpoint");
            if (endpoint1.DistanceTo(endpoint2) < 1.0e-9) throw new ArgumentException("The points are too close.");
            return new Line(endpoint1, endpoint2, true);
        }

        public static Line CreateUnbound(XYZ origin, XYZ direction)
        {
            if (origin == null || direction == null) throw new ArgumentNullException("origin");
            if (direction.IsZeroVector()) throw new ArgumentException("The direction is the zero vector.");
            return new Line(origin, origin.Add(direction.Normalize()), false);
        }

        public XYZ Origin => start;

        public XYZ Direction => end.Subtract(start).Normalize();

        public override double Length => IsBound ? start.DistanceTo(end) : double.PositiveInfinity;

        public override XYZ GetEndPoint(int index)
        {
            if (!IsBound) throw new InvalidOperationException("An unbound line has no end points.");
            if (index == 0) return start;
            if (index == 1) return end;
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        public override Curve Clone() => new Line(start, end, IsBound);

        public override Curve CreateTransformed(Transform transform) => new Line(transform.OfPoint(start), transform.OfPoint(end), IsBound);
    }
}
