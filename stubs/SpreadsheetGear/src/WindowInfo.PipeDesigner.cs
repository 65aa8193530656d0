// Stands in for SpreadsheetGear's worksheet window settings (members PipeDesigner calls), on the ClosedXML sheet view.
namespace SpreadsheetGear
{
    internal partial class WindowInfo
    {
        public bool DisplayHeadings { get => sheet.ShowRowColHeaders; set => sheet.ShowRowColHeaders = value; }

        public bool DisplayGridlines { get => sheet.ShowGridLines; set => sheet.ShowGridLines = value; }

        public int ScrollRow
        {
            get => sheet.SheetView.TopLeftCellAddress.RowNumber - 1;
            set => sheet.SheetView.TopLeftCellAddress = sheet.Cell(value + 1, System.Math.Max(1, sheet.SheetView.TopLeftCellAddress.ColumnNumber)).Address;
        }
    }
}
