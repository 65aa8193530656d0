/*
 * Computes the center of a 3D extents box by adding the min corner to the max corner and halving,
 * e.g. (0,0,0) and (4,2,6) give (2,1,3).
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Runtime.CompilerServices;

namespace TELBEZO.C3D.Shared.Extension
{
    public static class GeometryExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3d GetCentroid(this Extents3d extents)
        {
            return (extents.MaxPoint + (extents.MinPoint.GetAsVector())) / 2.0;
        }
    }
}
