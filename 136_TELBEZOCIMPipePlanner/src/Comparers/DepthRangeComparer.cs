/*
 * Lets hash-based collections and LINQ set operations treat two DepthRange values as the same
 * range when both their start and their end match, with a multiply-and-add hash built from those
 * fields.
 */
using TELBEZO.CIM.PipePlanner.Classes;
using System.Collections.Generic;

namespace TELBEZO.CIM.PipePlanner.Comparers
{
    class DepthRangeComparer : IEqualityComparer<DepthRange>
    {
        public bool Equals(DepthRange b, DepthRange c)
        {
            // The doubles are compared exactly, so 1.0 and 1.0000001 count as different ranges.
            if (b.RangeStart == c.RangeStart && b.RangeEnd == c.RangeEnd)
                return true;
            else
                return false;
        }

        public int GetHashCode(DepthRange d)
        {
            int hCode = 789305125;
            hCode = hCode * -1521134295 + d.RangeStart.GetHashCode();
            hCode = hCode * -1521134295 + EqualityComparer<double>.Default.GetHashCode(d.RangeStart);
            hCode = hCode * -1521134295 + EqualityComparer<double>.Default.GetHashCode(d.RangeEnd);
            return hCode;
        }
    }
}
