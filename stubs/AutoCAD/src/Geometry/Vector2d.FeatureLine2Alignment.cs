// Part of the stand-in for Autodesk.AutoCAD.Geometry.Vector2d: whether two vectors are parallel (their cross product
// is nought within the tolerance; a zero vector is parallel to any).
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector2d
    {
        public bool IsParallelTo(Vector2d vector, Tolerance tolerance) =>
            Math.Abs(X * vector.Y - Y * vector.X) <= tolerance.EqualVector * Length * vector.Length;
    }
}
