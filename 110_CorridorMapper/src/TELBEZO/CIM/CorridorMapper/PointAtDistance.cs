/*
 * Pairs a 3D point with a distance value in one mutable record. The constructor simply stores
 * both.
 */
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.CorridorMapper
{
    internal class PointAtDistance
    {
        internal Point3d Point;
        internal double Distance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PointAtDistance(Point3d point, double distance)
        {
            Point = point;
            Distance = distance;
        }
    }
}
