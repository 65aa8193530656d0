// Stands in for SpreadsheetGear's range (members StyleManager calls) over a ClosedXML worksheet.
using System;
using System.Linq;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Range
    {
        public void Copy(IRange destination)
        {
            var target = (Range)destination;
            // Whole columns are copied over the rows in use, which is all a whole column holds.
            int rows = WholeColumns ? (sheet.LastRowUsed()?.RowNumber() ?? 1) - row : rowCount;
            sheet.Range(row + 1, column + 1, row + rows, column + columnCount).CopyTo(target.sheet.Cell(target.row + 1, target.column + 1));
        }

        public int Replace(string what, string replacement, LookAt lookAt, SearchOrder searchOrder, bool matchCase)
        {
            if (string.IsNullOrEmpty(what)) return 0;
            StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int changed = 0;
            foreach (IXLCell cell in sheet.CellsUsed(c => !c.HasFormula && c.Address.RowNumber > row && c.Address.RowNumber <= row + rowCount
                                                          && c.Address.ColumnNumber > column && c.Address.ColumnNumber <= column + columnCount).ToList())
            {
                string text = cell.GetString();
                string result = lookAt == LookAt.Whole ? (string.Equals(text, what, comparison) ? replacement : text) : ReplaceAll(text, what, replacement ?? "", comparison);
                if (result == text) continue;
                cell.Value = result;
                changed++;
            }
            return changed;
        }

        private static string ReplaceAll(string text, string what, string replacement, StringComparison comparison)
        {
            int at = text.IndexOf(what, comparison);
            if (at < 0) return text;
            return text.Substring(0, at) + replacement + ReplaceAll(text.Substring(at + what.Length), what, replacement, comparison);
        }

        public string Entry => Formula;

        public bool HasValidation => sheet.DataValidations.GetAllInRange(XLRange.RangeAddress).Any();

        public IWorkbookSet WorkbookSet => SpreadsheetGear.WorkbookSet.Of(sheet.Workbook);

        public void Delete(DeleteShiftDirection shiftDirection)
        {
            if (WholeColumns || WholeRows) Delete();
            else XLRange.Delete(shiftDirection == DeleteShiftDirection.Left ? XLShiftDeletedCells.ShiftCellsLeft : XLShiftDeletedCells.ShiftCellsUp);
        }
    }
}
