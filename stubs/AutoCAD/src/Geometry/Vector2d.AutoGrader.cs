// Part of the stand-in for Autodesk.AutoCAD.Geometry.Vector2d (members AutoGrader calls): rotation, the angle to another
// vector and comparison within the global tolerance.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector2d
    {
        /// <summary>The vector turned counter-clockwise by the angle (radians).</summary>
        public Vector2d RotateBy(double angle) =>
            new Vector2d(X * Math.Cos(angle) - Y * Math.Sin(angle), X * Math.Sin(angle) + Y * Math.Cos(angle));

        /// <summary>The angle between the two vectors, 0 to pi.</summary>
        public double GetAngleTo(Vector2d vector)
        {
            double d = Length * vector.Length;
            return d == 0 ? 0 : Math.Acos(Math.Max(-1, Math.Min(1, (X * vector.X + Y * vector.Y) / d)));
        }

        public bool IsEqualTo(Vector2d vector) =>
            Math.Abs(X - vector.X) <= Tolerance.Global.EqualVector && Math.Abs(Y - vector.Y) <= Tolerance.Global.EqualVector;
    }
}
