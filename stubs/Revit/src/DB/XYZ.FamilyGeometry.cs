// Stand-in for Revit's Autodesk.Revit.DB.XYZ (members the family geometry calls): vector arithmetic.
using System;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public static XYZ BasisX => new XYZ(1, 0, 0);

        public static XYZ BasisY => new XYZ(0, 1, 0);

        public static XYZ BasisZ => new XYZ(0, 0, 1);

        public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);

        public bool IsZeroVector() => X == 0 && Y == 0 && Z == 0;

        public XYZ Multiply(double value) => new XYZ(X * value, Y * value, Z * value);

        public XYZ Add(XYZ source) => new XYZ(X + source.X, Y + source.Y, Z + source.Z);

        public XYZ Subtract(XYZ source) => new XYZ(X - source.X, Y - source.Y, Z - source.Z);

        public XYZ Negate() => new XYZ(-X, -Y, -Z);

        public double DotProduct(XYZ source) => X * source.X + Y * source.Y + Z * source.Z;

        public XYZ CrossProduct(XYZ source) => new XYZ(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);

        public XYZ Normalize()
        {
            double length = GetLength();
            return length == 0 ? this : new XYZ(X / length, Y / length, Z / length);
        }

        public double DistanceTo(XYZ source) => Subtract(source).GetLength();

        public override string ToString() => "(" + X + ", " + Y + ", " + Z + ")";
    }
}
