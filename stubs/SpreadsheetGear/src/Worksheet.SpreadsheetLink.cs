// Part of the SpreadsheetGear replacement (SpreadsheetLink): a worksheet's workbook set and its position among the sheets, its auto filter.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Worksheet
    {
        public IWorkbookSet WorkbookSet => SpreadsheetGear.WorkbookSet.Of((XLWorkbook)Sheet.Workbook);

        public int Index => Sheet.Position - 1;

        public void MoveBefore(object sheet) => Sheet.Position = ((Worksheet)sheet).Sheet.Position;

        public bool AutoFilterMode
        {
            get => Sheet.AutoFilter.IsEnabled;
            set { if (!value) Sheet.AutoFilter.Clear(); else if (!Sheet.AutoFilter.IsEnabled) Sheet.RangeUsed()?.SetAutoFilter(); }
        }

        public void MoveAfter(object sheet)
        {
            IXLWorksheet other = ((Worksheet)sheet).Sheet;
            Sheet.Position = Sheet.Position < other.Position ? other.Position : other.Position + 1;
        }
    }
}
