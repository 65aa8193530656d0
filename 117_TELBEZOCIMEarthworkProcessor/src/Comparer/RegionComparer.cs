/*
 * Regions count as equal when their handles are equal; hashing that same handle keeps sets and
 * Distinct consistent with Equals.
 */
using TELBEZO.CIM.EarthworkProcessor.Models;
using System.Collections.Generic;

namespace TELBEZO.CIM.EarthworkProcessor.Comparer
{
    class RegionComparer : IEqualityComparer<Region>
    {
        public bool Equals(Region x, Region y) => x.Handle.Equals(y.Handle);
        public int GetHashCode(Region obj) => obj.Handle.GetHashCode();
    }
}
