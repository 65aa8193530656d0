// Part of the SpreadsheetGear replacement (no SpreadsheetGear counterpart): which rows and columns of a ClosedXML sheet are
// hidden, kept as runs of numbers, since hiding every row past the data one by one in ClosedXML takes seconds.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal class HiddenLines
    {
        private static readonly ConditionalWeakTable<IXLWorksheet, HiddenLines> Rows = new ConditionalWeakTable<IXLWorksheet, HiddenLines>();
        private static readonly ConditionalWeakTable<IXLWorksheet, HiddenLines> Columns = new ConditionalWeakTable<IXLWorksheet, HiddenLines>();

        /// <summary>Hidden runs, first and last number (from zero), in order and apart.</summary>
        private readonly List<int[]> runs = new List<int[]>();

        internal static HiddenLines OfRows(IXLWorksheet sheet) => Rows.GetOrCreateValue(sheet);
        internal static HiddenLines OfColumns(IXLWorksheet sheet) => Columns.GetOrCreateValue(sheet);

        internal bool IsHidden(int index) => runs.Exists(r => r[0] <= index && index <= r[1]);

        internal void Set(int first, int last, bool hidden)
        {
            if (hidden && runs.Count > 0 && runs[runs.Count - 1][1] + 1 >= first && runs[runs.Count - 1][0] <= first)
            {
                runs[runs.Count - 1][1] = System.Math.Max(runs[runs.Count - 1][1], last);
                return;
            }
            var kept = new List<int[]>();
            foreach (int[] r in runs)
            {
                if (r[1] < first || r[0] > last) { kept.Add(r); continue; }
                if (r[0] < first) kept.Add(new[] { r[0], first - 1 });
                if (r[1] > last) kept.Add(new[] { last + 1, r[1] });
            }
            if (hidden) kept.Add(new[] { first, last });
            kept.Sort((a, b) => a[0].CompareTo(b[0]));
            runs.Clear();
            foreach (int[] r in kept)
            {
                if (runs.Count > 0 && runs[runs.Count - 1][1] + 1 >= r[0]) runs[runs.Count - 1][1] = System.Math.Max(runs[runs.Count - 1][1], r[1]);
                else runs.Add(r);
            }
        }
    }
}
