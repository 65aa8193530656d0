/*
 * Compares AutoCAD 3D points as equal when they lie within the global tolerance of each other, not
 * only when their coordinates match exactly.
 */
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.C3D.Shared.Comparer
{
    public class Point3DComparer : EqualityComparer<Point3d>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(Point3d x, Point3d y)
        {
            return x.IsEqualTo(y, Tolerance.Global);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode(Point3d obj)
        {
            return base.GetHashCode();
        }
    }
}
