// Stands in for SpreadsheetGear's workbook set (members StyleManager calls): the set a workbook belongs to, and A1
// addresses.
using System.Runtime.CompilerServices;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class WorkbookSet
    {
        private static readonly ConditionalWeakTable<XLWorkbook, WorkbookSet> Sets = new ConditionalWeakTable<XLWorkbook, WorkbookSet>();

        /// <summary>The set of a workbook: one for each workbook, made when first asked for.</summary>
        internal static WorkbookSet Of(XLWorkbook book) => Sets.GetValue(book, b => new WorkbookSet());

        public string GetAddress(int row, int column)
        {
            string letters = string.Empty;
            for (int c = column + 1; c > 0; c = (c - 1) / 26) letters = (char)('A' + (c - 1) % 26) + letters;
            return letters + (row + 1);
        }
    }
}
