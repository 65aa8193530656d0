// Part of the SpreadsheetGear replacement (SpreadsheetLink): sorting the range's rows by
// keys (each a column of the range): the rows' values are read, ordered and written back. A key compares numbers as
// numbers, and with TextAsNumbers also text that reads as a number; other text compares as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SpreadsheetGear.Sorting;

namespace SpreadsheetGear
{
    internal partial class Range
    {
        public void Sort(SortOrientation orientation, bool ignoreCase, params SortKey[] keys)
        {
            if (orientation != SortOrientation.Rows) throw new NotSupportedException("Only rows are sorted.");
            var rows = Enumerable.Range(0, rowCount)
                .Select(r => Enumerable.Range(0, columnCount).Select(c => this[r, c].Formula).ToArray()).ToList();
            StringComparer text = ignoreCase ? StringComparer.CurrentCultureIgnoreCase : StringComparer.CurrentCulture;
            Comparison<string[]> compare = (a, b) =>
            {
                foreach (SortKey key in keys)
                {
                    int result = CompareCells(a[key.Key], b[key.Key], key.DataOption, text);
                    if (result != 0) return key.Order == SortOrder.Ascending ? result : -result;
                }
                return 0;
            };
            List<string[]> sorted = rows.Select((values, index) => (values, index))
                .OrderBy(x => x.values, Comparer<string[]>.Create(compare)).ThenBy(x => x.index).Select(x => x.values).ToList();
            for (int r = 0; r < rowCount; r++)
                for (int c = 0; c < columnCount; c++)
                    this[r, c].Formula = sorted[r][c];
        }

        private static int CompareCells(string a, string b, SortDataOption option, StringComparer text)
        {
            bool aNumber = double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out double x);
            bool bNumber = double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out double y);
            if (aNumber && bNumber) return x.CompareTo(y);
            if (option == SortDataOption.TextAsNumbers && (aNumber || bNumber)) return aNumber ? -1 : 1;
            return text.Compare(a ?? string.Empty, b ?? string.Empty);
        }
    }
}
