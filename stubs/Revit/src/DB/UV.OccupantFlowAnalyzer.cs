// Stand-in for Revit's Autodesk.Revit.DB.UV (members OccupantFlowAnalyzer calls): vector arithmetic and distance.
using System;

namespace Autodesk.Revit.DB
{
    public partial class UV
    {
        public static UV Zero => new UV(0, 0);

        public UV Add(UV source) => new UV(U + source.U, V + source.V);

        public UV Subtract(UV source) => new UV(U - source.U, V - source.V);

        public UV Divide(double value) => new UV(U / value, V / value);

        public UV Multiply(double value) => new UV(U * value, V * value);

        public double GetLength() => Math.Sqrt(U * U + V * V);

        public double DistanceTo(UV source) => Subtract(source).GetLength();

        public double DotProduct(UV source) => U * source.U + V * source.V;

        public double CrossProduct(UV source) => U * source.V - V * source.U;

        public UV Normalize() { double length = GetLength(); return length == 0 ? new UV(0, 0) : new UV(U / length, V / length); }

        public bool IsAlmostEqualTo(UV source, double tolerance) => Math.Abs(U - source.U) <= tolerance && Math.Abs(V - source.V) <= tolerance;

        public static UV operator -(UV left, UV right) => left.Subtract(right);

        public static UV operator *(UV left, double value) => left.Multiply(value);

        public override string ToString() => "(" + U + ", " + V + ")";
    }
}
