// Stand-in for Revit's Autodesk.Revit.DB.Arc: a circular arc in a plane; a full turn is a circle.
using System;

namespace Autodesk.Revit.DB
{
    public partial class Arc : Curve
    {
        private Arc(XYZ center, double radius, XYZ xDirection, XYZ yDirection, double startAngle, double endAngle)
        {
            Center = center; Radius = radius; XDirection = xDirection; YDirection = yDirection;
            StartAngle = startAngle; EndAngle = endAngle;
        }

        public static Arc Create(Plane plane, double radius, double startAngle, double endAngle)
        {
            if (plane == null) throw new ArgumentNullException(nameof(plane));
            if (radius <= 0) throw new ArgumentException("The radius must be positive.");
            if (endAngle <= startAngle) throw new ArgumentException("The end angle must be greater than the start angle.");
            return new Arc(plane.Origin, radius, plane.XVec, plane.YVec, startAngle, endAngle);
        }

        public XYZ Center { get; }

        public double Radius { get; }

        public XYZ XDirection { get; }

        public XYZ YDirection { get; }

        public XYZ Normal => XDirection.CrossProduct(YDirection).Normalize();

        internal double StartAngle { get; }

        internal double EndAngle { get; }

        public override double Length => Radius * (EndAngle - StartAngle);

        public override XYZ GetEndPoint(int index)
        {
            if (index != 0 && index != 1) throw new ArgumentOutOfRangeException(nameof(index));
            double angle = index == 0 ? StartAngle : EndAngle;
            return Center.Add(XDirection.Multiply(Radius * Math.Cos(angle))).Add(YDirection.Multiply(Radius * Math.Sin(angle)));
        }

        public override Curve Clone() => new Arc(Center, Radius, XDirection, YDirection, StartAngle, EndAngle);

        public override Curve CreateTransformed(Transform transform)
        {
            XYZ x = transform.OfVector(XDirection);
            return new Arc(transform.OfPoint(Center), Radius * x.GetLength(), x.Normalize(), transform.OfVector(YDirection).Normalize(), StartAngle, EndAngle);
        }
    }
}
