// Stand-in for Autodesk.AutoCAD.Geometry.CircularArc2d: an arc in the plane by its centre and radius; its angles are
// measured from the reference vector (the X axis), running counter-clockwise from StartAngle to EndAngle, or clockwise
// (EndAngle below StartAngle) for an arc that turns clockwise.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class CircularArc2d : IDisposable
    {
        public CircularArc2d(Point2d center, double radius, double startAngle, double endAngle, bool isClockWise)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            IsClockWise = isClockWise;
        }

        /// <summary>The arc from the start point through the point on the arc to the end point.</summary>
        public CircularArc2d(Point2d startPoint, Point2d pointOnArc, Point2d endPoint)
        {
            double ax = startPoint.X, ay = startPoint.Y, bx = pointOnArc.X, by = pointOnArc.Y, cx = endPoint.X, cy = endPoint.Y;
            double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
            if (Math.Abs(d) < 1e-12) throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "The three points lie on a line.");
            double ux = ((ax * ax + ay * ay) * (by - cy) + (bx * bx + by * by) * (cy - ay) + (cx * cx + cy * cy) * (ay - by)) / d;
            double uy = ((ax * ax + ay * ay) * (cx - bx) + (bx * bx + by * by) * (ax - cx) + (cx * cx + cy * cy) * (bx - ax)) / d;
            Center = new Point2d(ux, uy);
            Radius = Center.DistanceTo(startPoint);
            // The three points turn clockwise when the middle one lies right of the chord from start to end.
            IsClockWise = (cx - ax) * (by - ay) - (cy - ay) * (bx - ax) > 0;
            StartAngle = (startPoint - Center).Angle;
            double sweep = (endPoint - Center).Angle - StartAngle;
            if (IsClockWise) { while (sweep > 0) sweep -= 2 * Math.PI; }
            else { while (sweep < 0) sweep += 2 * Math.PI; }
            EndAngle = StartAngle + sweep;
        }

        public Point2d Center { get; }

        public double Radius { get; }

        public double StartAngle { get; }

        public double EndAngle { get; }

        public bool IsClockWise { get; }

        public Vector2d ReferenceVector => Vector2d.XAxis;

        public void Dispose()
        {
        }
    }
}
