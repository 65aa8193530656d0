// Part of the stand-in for Autodesk.AutoCAD.Geometry.Vector3d (members AutoGrader calls): rotation about an axis, the
// angle to a vector measured about a reference vector, and projection onto a plane.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector3d
    {
        /// <summary>The vector turned by the angle (radians) about the axis, counter-clockwise looking down the axis.</summary>
        public Vector3d RotateBy(double angle, Vector3d axis)
        {
            var k = axis.GetNormal();
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            return this * cos + k.CrossProduct(this) * sin + k * (k.DotProduct(this) * (1 - cos));
        }

        /// <summary>The angle (0 to 2 pi) from this vector to the other, counter-clockwise looking down the reference vector.</summary>
        public double GetAngleTo(Vector3d vector, Vector3d referenceVector)
        {
            double angle = GetAngleTo(vector);
            return CrossProduct(vector).DotProduct(referenceVector) < 0 ? 2 * Math.PI - angle : angle;
        }

        /// <summary>The vector projected along the direction onto the plane of the normal.</summary>
        public Vector3d ProjectTo(Vector3d planeNormal, Vector3d projectDirection)
        {
            double d = projectDirection.DotProduct(planeNormal);
            if (Math.Abs(d) < 1e-12) throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
            return this - projectDirection * (DotProduct(planeNormal) / d);
        }
    }
}
