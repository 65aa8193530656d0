// Stand-in for Autodesk.AutoCAD.Geometry.Curve2d, as a straight segment whose parameter is the distance from its start.
namespace Autodesk.AutoCAD.Geometry
{
    public class Curve2d
    {
        public Curve2d(Point2d startPoint, Point2d endPoint) { StartPoint = startPoint; EndPoint = endPoint; }

        public Point2d StartPoint { get; }
        public Point2d EndPoint { get; }

        internal double EndParameter => StartPoint.DistanceTo(EndPoint);

        /// <summary>The distance of the segment's point nearest the given one from the start.</summary>
        public double GetParameterOf(Point2d point)
        {
            double length = EndParameter;
            if (length == 0) return 0;
            double t = ((point.X - StartPoint.X) * (EndPoint.X - StartPoint.X) + (point.Y - StartPoint.Y) * (EndPoint.Y - StartPoint.Y)) / length;
            return System.Math.Max(0, System.Math.Min(length, t));
        }

        public Point2d EvaluatePoint(double parameter)
        {
            double length = EndParameter;
            double f = length == 0 ? 0 : parameter / length;
            return new Point2d(StartPoint.X + (EndPoint.X - StartPoint.X) * f, StartPoint.Y + (EndPoint.Y - StartPoint.Y) * f);
        }

        public double GetLength(double fromParameter, double toParameter) => System.Math.Abs(toParameter - fromParameter);
    }
}
