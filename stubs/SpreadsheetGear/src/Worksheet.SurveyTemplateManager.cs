// Stands in for SpreadsheetGear's worksheet (members SurveyTemplateManager calls).
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Worksheet
    {
        public string Name { get => Sheet.Name; set => Sheet.Name = value; }

        public SheetVisibility Visible
        {
            get => Sheet.Visibility == XLWorksheetVisibility.Visible ? SheetVisibility.Visible
                 : Sheet.Visibility == XLWorksheetVisibility.Hidden ? SheetVisibility.Hidden : SheetVisibility.VeryHidden;
            set => Sheet.Visibility = value == SheetVisibility.Visible ? XLWorksheetVisibility.Visible
                 : value == SheetVisibility.Hidden ? XLWorksheetVisibility.Hidden : XLWorksheetVisibility.VeryHidden;
        }

        public IRange Range => Cells;

        public IWorksheetWindowInfo WindowInfo => new WindowInfo(Sheet);

        public void Select() => Sheet.SetTabActive();
    }

    internal partial class WindowInfo : IWorksheetWindowInfo
    {
        private readonly IXLWorksheet sheet;

        internal WindowInfo(IXLWorksheet sheet) { this.sheet = sheet; }

        public bool FreezePanes
        {
            get => sheet.SheetView.SplitRow > 0 || sheet.SheetView.SplitColumn > 0;
            set
            {
                IXLCell active = sheet.ActiveCell ?? sheet.Cell(1, 1);
                if (value) sheet.SheetView.Freeze(active.Address.RowNumber - 1, active.Address.ColumnNumber - 1);
                else sheet.SheetView.Freeze(0, 0);
            }
        }
    }
}
