// Stand-in for Autodesk.AutoCAD.Geometry.Vector2d (AutoCAD geometry library).
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector2d
    {
        public Vector2d(double x, double y) { X = x; Y = y; }

        public double X { get; set; }
        public double Y { get; set; }
        public double Length => Math.Sqrt(X * X + Y * Y);
        public double Angle => Math.Atan2(Y, X) < 0 ? Math.Atan2(Y, X) + 2 * Math.PI : Math.Atan2(Y, X);

        public static Vector2d XAxis => new Vector2d(1, 0);
        public static Vector2d YAxis => new Vector2d(0, 1);
    }
}
