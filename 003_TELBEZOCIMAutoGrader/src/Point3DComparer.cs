/*
 * Treats points within AutoCAD's global tolerance as equal; every point gets the comparer's own
 * hash code, so hashed lookups depend on Equals.
 */
#nullable disable
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.AutoGrader
{
    internal class Point3DComparer : EqualityComparer<Point3d>
    {
        public override bool Equals(Point3d x, Point3d y)
        {
            return x.IsEqualTo(y, Tolerance.Global);
        }
        public override int GetHashCode(Point3d obj)
        {
            return base.GetHashCode();
        }
    }
}
