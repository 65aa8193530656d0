// Stands in for SpreadsheetGear's worksheet window settings (members StyleManager calls), on the ClosedXML sheet view.
namespace SpreadsheetGear
{
    internal partial class WindowInfo
    {
        public int SplitRows { get => sheet.SheetView.SplitRow; set => sheet.SheetView.SplitRow = value; }
    }
}
