/*
 * Defines equality for DepthRange values by exact comparison of RangeStart and RangeEnd, so
 * hash-based collections or LINQ set operations treat two ranges with the same bounds as one item.
 */
#region Using Directives

using System.Collections;
using System.Collections.Generic;
using TELBEZO.CIM.PipePlanner.Classes;

#endregion
namespace TELBEZO.CIM.PipePlanner.Comparers
{
    class DepthRangeComparer : IEqualityComparer<DepthRange>
    {
        #region Public Methods

        public bool Equals(DepthRange x, DepthRange y)
        {
            return x.RangeStart == y.RangeStart && x.RangeEnd == y.RangeEnd;
        }

        public int GetHashCode(DepthRange obj)
        {
            // unchecked lets the multiply-and-add wrap on overflow instead of throwing, so large
            // intermediate hash values stay usable.
            unchecked
            {
                int hash = 789305125;
                hash = hash * -1521134295 + obj.RangeStart.GetHashCode();
                hash = hash * -1521134295 + EqualityComparer<double>.Default.GetHashCode(obj.RangeStart);
                hash = hash * -1521134295 + EqualityComparer<double>.Default.GetHashCode(obj.RangeEnd);
                return hash;
            }
        }
        #endregion
    }
}
