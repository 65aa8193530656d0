// Stand-in for Autodesk.AutoCAD.Geometry.CircularArc3d: an arc about its centre and normal, from its reference vector
// turned by the start angle to it turned by the end angle; a point's parameter is its angle from the reference vector.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class CircularArc3d
    {
        public CircularArc3d(Point3d center, Vector3d normal, Vector3d referenceVector, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Normal = normal.GetNormal();
            ReferenceVector = referenceVector.GetNormal();
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public Point3d Center { get; }
        public Vector3d Normal { get; }
        public Vector3d ReferenceVector { get; }
        public double Radius { get; }
        public double StartAngle { get; }
        public double EndAngle { get; }

        public Point3d StartPoint => EvaluatePoint(StartAngle);
        public Point3d EndPoint => EvaluatePoint(EndAngle);

        public Point3d EvaluatePoint(double param) => (Center + ReferenceVector * Radius).RotateBy(param, Normal, Center);

        public double GetParameterOf(Point3d point)
        {
            Vector3d v = point - Center;
            double angle = Math.Atan2(Normal.DotProduct(ReferenceVector.CrossProduct(v)), ReferenceVector.DotProduct(v));
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }
    }
}
