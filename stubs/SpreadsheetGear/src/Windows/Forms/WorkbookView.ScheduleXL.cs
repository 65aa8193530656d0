// Stands in for SpreadsheetGear.Windows.Forms.WorkbookView (members ScheduleXL calls): the active worksheet set by the
// form, its formula bar, the sheet tab events, the designer switches, the workbook set's saved state, and cut, copy
// and paste of the selection (through an in-memory clipboard of cell formulas).

namespace SpreadsheetGear.Windows.Forms
{
    public enum PasteType { All, Formulas, Values, Formats, ValuesAndNumberFormats }
    public enum PasteOperation { None, Add, Subtract, Multiply, Divide }

    public partial class WorkbookView
    {
        private FormulaBar formulaBar;
        private string[,] clipboard, clipboardTexts;
        private IRange cutFrom;

        public event ActiveTabChangedEventHandler ActiveTabChanged;
        public event ActiveTabChangingEventHandler ActiveTabChanging;

        public bool AllowChartExplorer { get; set; } = true;
        public bool AllowRangeExplorer { get; set; } = true;
        public bool AllowShapeExplorer { get; set; } = true;
        public bool AllowWorkbookDesigner { get; set; } = true;
        public bool AllowWorkbookExplorer { get; set; } = true;

        /// <summary>The designer's saved state of the workbook set (kept, not interpreted).</summary>
        public string WorkbookSetState { get; set; }

        public FormulaBar FormulaBar
        {
            get => formulaBar;
            set { formulaBar = value; formulaBar?.Show(this); }
        }

        /// <summary>Makes a sheet active as its tab would: the tab-changing handlers may cancel it; the changed handlers follow.</summary>
        public void ActivateTab(int index)
        {
            ActiveTabChangingEventArgs changing = new ActiveTabChangingEventArgs(index);
            ActiveTabChanging?.Invoke(this, changing);
            if (changing.Cancel) return;
            ActiveWorksheet = workbook.Worksheets[index];
            ActiveTabChanged?.Invoke(this, new ActiveTabChangedEventArgs());
        }

        public void Copy() { clipboard = Read(RangeSelection, true); clipboardTexts = Read(RangeSelection, false); cutFrom = null; }

        public void Cut() { Copy(); cutFrom = RangeSelection; }

        public void Paste() => Write(clipboard);

        /// <summary>Values (with or without number formats) pastes the copied cells' texts, anything else their formulas.</summary>
        public void PasteSpecial(PasteType type, PasteOperation operation, bool skipBlanks, bool transpose) => Write(type == PasteType.Values || type == PasteType.ValuesAndNumberFormats ? clipboardTexts : clipboard);

        private static string[,] Read(IRange range, bool formulas)
        {
            string[,] cells = new string[range.RowCount, range.ColumnCount];
            for (int r = 0; r < range.RowCount; r++)
                for (int c = 0; c < range.ColumnCount; c++) cells[r, c] = formulas ? range[r, c].Formula : range[r, c].Text;
            return cells;
        }

        private void Write(string[,] cells)
        {
            if (cells == null) return;
            IRange target = ActiveCell;
            GetLock();
            try
            {
                if (cutFrom != null) { cutFrom.ClearContents(); }
                for (int r = 0; r < cells.GetLength(0); r++)
                    for (int c = 0; c < cells.GetLength(1); c++) target[r, c].Formula = cells[r, c];
                cutFrom = null;
            }
            finally { ReleaseLock(); }
        }
    }
}
