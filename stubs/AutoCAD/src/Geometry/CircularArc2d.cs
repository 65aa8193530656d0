// Stand-in for Autodesk.AutoCAD.Geometry.CircularArc2d: an arc in the plane by its centre, radius, start and end
// angles (radians from the X axis) and direction.
namespace Autodesk.AutoCAD.Geometry
{
    public class CircularArc2d
    {
        public CircularArc2d(Point2d center, double radius, double startAngle, double endAngle, bool isClockWise)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            IsClockWise = isClockWise;
        }

        public Point2d Center { get; }

        public double Radius { get; }

        public double StartAngle { get; }

        public double EndAngle { get; }

        public bool IsClockWise { get; }
    }
}
