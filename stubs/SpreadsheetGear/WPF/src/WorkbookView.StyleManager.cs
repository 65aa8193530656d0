// Stands in for more of SpreadsheetGear.Windows.Controls.WorkbookView (members StyleManager calls): RangeChanged after
// a cell's entry is entered, RangeSelectionChanged after the selection changed, the workbook's and the active sheet's
// window settings, the shown range (DisplayReference) and Copy, Cut and Paste of the selection within the view.

namespace SpreadsheetGear.Windows.Controls
{
    public partial class WorkbookView
    {
        private IRange clipboard;
        private bool clipboardCut;

        public event RangeChangedEventHandler RangeChanged;
        public event RangeSelectionChangedEventHandler RangeSelectionChanged;

        public IWorkbookWindowInfo ActiveWorkbookWindowInfo => workbook.WindowInfo;
        public IWorksheetWindowInfo ActiveWorksheetWindowInfo => ActiveWorksheet.WindowInfo;

        /// <summary>The range the view shows (A1 address), and the name it is kept under.</summary>
        public string DisplayReference { get; set; }
        public string DisplayReferenceName { get; set; }

        public void Copy() { clipboard = RangeSelection; clipboardCut = false; }

        public void Cut() { clipboard = RangeSelection; clipboardCut = true; }

        /// <summary>Pastes the copied or cut cells at the active cell; cut cells are cleared once pasted.</summary>
        public void Paste()
        {
            if (clipboard == null) return;
            WithLock(() =>
            {
                IRange target = ActiveCell;
                clipboard.Copy(target);
                if (clipboardCut) { clipboard.ClearContents(); clipboard = null; }
            });
            OnRangeChanged(ActiveCell);
        }

        private void OnRangeChanged(IRange range) => RangeChanged?.Invoke(this, new RangeChangedEventArgs(range));

        private void OnRangeSelectionChanged(IRange range) => RangeSelectionChanged?.Invoke(this, new RangeSelectionChangedEventArgs(range));
    }
}
