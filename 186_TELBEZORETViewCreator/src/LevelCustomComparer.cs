/*
 * Sorts grid cells that hold level elevation text by the numeric elevation of the matching Level
 * row in the shared ViewCreatorDS, not by the text itself. Each cell's text is matched
 * case-insensitively against the rows' Elevation text, and when both cells match, their
 * ElevationAsDouble values decide the order.
 */
using System;
using System.Collections;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
namespace TELBEZO.RET.ViewCreator
{
    internal class LevelCustomComparer : IComparer
    {
        #region IComparer Members

        int IComparer.Compare(object x, object y)
        {
            // Both arguments must be UltraGridCell objects with non-null values, or the cast or
            // ToString throws.
            var xCell = (UltraGridCell)x;
            var yCell = (UltraGridCell)y;
            string firstValue = xCell.Value.ToString();
            string secondValue = yCell.Value.ToString();
            ViewCreatorDS ds = Common.ViewCreatorDS;
            // Two level rows may have the same elevation text, so the first match is taken.
            var xlevelRow = ds.Level.Where(z => String.Compare(z.Elevation, firstValue, StringComparison.InvariantCultureIgnoreCase) == 0).FirstOrDefault();
            var ylevelRow = ds.Level.Where(z => String.Compare(z.Elevation, secondValue, StringComparison.InvariantCultureIgnoreCase) == 0).FirstOrDefault();
            if (xlevelRow != null && ylevelRow != null)
            {
                var firstElevation = xlevelRow.ElevationAsDouble;
                var secondElevation = ylevelRow.ElevationAsDouble;
                // A negative, zero or positive result places the lower elevation first in
                // ascending order.
                return firstElevation.CompareTo(secondElevation);
            }
            // If either text has no matching level row, the pair counts as equal.
            return 0;
        } // Compare

        #endregion // IComparer Members

    } // class LevelCustomComparer
}
