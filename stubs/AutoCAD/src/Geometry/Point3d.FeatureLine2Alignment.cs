// Part of the stand-in for Autodesk.AutoCAD.Geometry.Point3d: turning a point about an axis through a centre.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point3d
    {
        /// <summary>The point turned by the angle (radians, anticlockwise looking down the axis) about the axis through the centre.</summary>
        public Point3d RotateBy(double angle, Vector3d vector, Point3d centerPoint)
        {
            Vector3d k = vector.GetNormal(), v = this - centerPoint;
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            return centerPoint + v * cos + k.CrossProduct(v) * sin + k * (k.DotProduct(v) * (1 - cos));
        }
    }
}
