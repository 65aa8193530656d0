// Stand-in for Revit's Autodesk.Revit.DB.XYZ: a point or vector.
using System;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public static readonly XYZ Zero = new XYZ(0, 0, 0);

        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public bool IsAlmostEqualTo(XYZ source, double tolerance) => Math.Abs(X - source.X) <= tolerance && Math.Abs(Y - source.Y) <= tolerance && Math.Abs(Z - source.Z) <= tolerance;
    }
}
