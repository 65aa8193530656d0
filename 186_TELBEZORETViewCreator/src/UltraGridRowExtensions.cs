/*
 * Extension helpers that read a grid row's cell text, turn it into a Revit element id and test
 * rows against filters. GetElementFromRow depends on GetRowCellElementIdValue to parse the id
 * column, and IsViewTypeMatch builds on GetElementFromRow to compare view types. IsMatch hands its
 * text filtering to OperatorComparer. UpdateBooleanCells writes check states into the boolean
 * columns of rows that are not hidden. A filter with no criterion counts as a match, so an empty
 * search or a null view type lets every row pass.
 */
using Autodesk.Revit.DB;
using Infragistics.Win.UltraWinGrid;
using System;

namespace TELBEZO.RET.ViewCreator
{
    internal static class UltraGridRowExtensions
    {
        /// <summary>
        /// Returns the element only when its runtime type is T. A blank or non-numeric id cell, an
        /// id that resolves to nothing, or an element of another type all give null. The return
        /// type is Object, so callers cast the result with as.
        /// </summary>
        internal static Object GetElementFromRow<T>(this UltraGridRow e, int gridColumnElementIdIndex, Document doc) where T : Element
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc is null");
            }
            if (e == null)
            {
                throw new ArgumentNullException("g is null");
            }

            Object o = null;

            int? elementId = e.GetRowCellElementIdValue(gridColumnElementIdIndex);

            if (elementId.HasValue)
            {
                ElementId id = new ElementId(elementId.Value);

                Element element = doc.GetElement(id);

                // The is test is false for null as well as for other element types, so o stays
                // null in both cases.
                if (element is T)
                {
                    o = element;
                }
            }
            return o;
        }



        /// <summary>
        /// Parses the cell text at the given column index as an Int32. For example, "12345" gives
        /// 12345, while whitespace-only text or "abc" gives null.
        /// </summary>
        internal static int? GetRowCellElementIdValue(this UltraGridRow e, int gridColumnElementIdIndex)
        {
            if (e == null)
            {
                throw new ArgumentNullException("g is null");
            }
            int? elementId = null;

            UltraGridCell c = e.Cells[gridColumnElementIdIndex];
            int parsedInt = 0;
            string text = c.Text;

            if (!String.IsNullOrWhiteSpace(text))
            {
                if (Int32.TryParse(text, out parsedInt))
                {
                    elementId = parsedInt;
                }
            }

            return elementId;
        }

        /// <summary>
        /// A blank search or an Unknown operator returns true before the cell is read, so an empty
        /// filter keeps every row.
        /// </summary>
        internal static bool IsMatch(this UltraGridRow e, string search, int gridColumnElementNameIndex, ComparisonOperator comp)
        {
            if (e == null)
            {
                throw new ArgumentNullException("g is null");
            }
            if (String.IsNullOrWhiteSpace(search)
                || comp == ComparisonOperator.Unknown)
            {
                return true;
            }

            return OperatorComparer(e.Cells[gridColumnElementNameIndex].Text, search, comp);
        }

        /// <summary>
        /// A null view type means no filter and returns true. Otherwise the row must resolve to a
        /// View with the same ViewType, so rows with unparsable ids or non-view elements fail.
        /// </summary>
        internal static bool IsViewTypeMatch(this UltraGridRow e, ViewType? spVt, int gridColumnElementIdIndex, Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc is null");
            }
            if (e == null)
            {
                throw new ArgumentNullException("g is null");
            }

            if (spVt == null)
            {
                return true;
            }

            View v = GetElementFromRow<View>(e, gridColumnElementIdIndex, doc) as View;

            return (v != null && v.ViewType == spVt.Value);
        }

        /// <summary>
        /// Sets every Boolean-typed column of the row to isChecked. Hidden rows are left unchanged,
        /// so a bulk check only touches visible rows.
        /// </summary>
        internal static void UpdateBooleanCells(this UltraGridRow e, bool isChecked)
        {
            if (e == null)
            {
                throw new ArgumentNullException("g is null");
            }

            if (!e.Hidden)
            {
                foreach (UltraGridColumn col in e.Band.Columns)
                {
                    if (col.DataType == typeof(Boolean))
                    {
                        e.Cells[col].Value = isChecked;
                    }
                }
            }
        }

        /// <summary>
        /// Works like the overload above, but only the column whose Index equals dataPreviewIndex
        /// is written, and only if that column is Boolean. An index that matches no Boolean column
        /// changes nothing.
        /// </summary>
        internal static void UpdateBooleanCells(this UltraGridRow e, bool isChecked, int dataPreviewIndex)
        {
            if (e == null)
            {
                throw new ArgumentNullException("g is null");
            }

            if (!e.Hidden)
            {
                foreach (UltraGridColumn col in e.Band.Columns)
                {
                    if (col.DataType == typeof(Boolean) && col.Index == dataPreviewIndex)
                    {
                        e.Cells[col].Value = isChecked;
                    }
                }
            }
        }

        /// <summary>
        /// Both sides are upper-cased with the invariant culture, so the comparison ignores case.
        /// For example, left "Level 1 Plan" with right "level" gives true for StartsWith and false
        /// for EndsWith. left must not be null, because it is upper-cased without a check.
        /// </summary>
        internal static bool OperatorComparer(string left, string right, ComparisonOperator comp)
        {
            if (String.IsNullOrWhiteSpace(right)
                || comp == ComparisonOperator.Unknown)
            {
                return true;
            }

            bool res = false;

            // An operator with no case here leaves res false, so such rows do not match.
            switch (comp)
            {
                case ComparisonOperator.Contains:
                    res = left.ToUpperInvariant().Contains(right.ToUpperInvariant());
                    break;

                case ComparisonOperator.StartsWith:
                    res = left.ToUpperInvariant().StartsWith(right.ToUpperInvariant());
                    break;

                case ComparisonOperator.EndsWith:
                    res = left.ToUpperInvariant().EndsWith(right.ToUpperInvariant());
                    break;

                case ComparisonOperator.Equals:
                    res = left.ToUpperInvariant().Equals(right.ToUpperInvariant());
                    break;
            }

            return res;
        }
    }
}
