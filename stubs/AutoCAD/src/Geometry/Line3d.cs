// Stand-in for Autodesk.AutoCAD.Geometry.Line3d: an unbounded line through a point along a direction.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class Line3d : IDisposable
    {
        public Line3d(Point3d point, Vector3d direction) { PointOnLine = point; Direction = direction; }

        public Point3d PointOnLine { get; }
        public Vector3d Direction { get; }

        /// <summary>The distance from the point to the line (to the point itself when the direction is zero).</summary>
        public double GetDistanceTo(Point3d point)
        {
            var v = point - PointOnLine;
            double length = Direction.Length;
            return length == 0 ? v.Length : v.CrossProduct(Direction).Length / length;
        }

        public void Dispose() { }
    }
}
