// Stands in for SpreadsheetGear.Windows.Forms.WorkbookView (members SpreadsheetLink calls): the view's options (kept;
// the explorers and designer they allow are not part of the replacement), its formula bar (showing the active cell's
// formula), the end of a cell's edit, the active sheet's change and the saved state of the workbook set (kept as given).
using System;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public partial class WorkbookView
    {
        private FormulaBar _formulaBar;
        private CellEndEditEventHandler _cellEndEdit;

        public bool AllowChartExplorer { get; set; } = true;
        public bool AllowEditCommands { get; set; } = true;
        public bool AllowRangeExplorer { get; set; } = true;
        public bool AllowShapeExplorer { get; set; } = true;
        public bool AllowWorkbookDesigner { get; set; } = true;
        public bool AllowWorkbookExplorer { get; set; } = true;
        public bool BackgroundCalculation { get; set; } = true;
        public string WorkbookSetState { get; set; } = string.Empty;

        /// <summary>The bar that shows the active cell's formula.</summary>
        public FormulaBar FormulaBar
        {
            get => _formulaBar;
            set
            {
                if (_formulaBar == null && value != null) grid.CurrentCellChanged += (s, e) => ShowFormula();
                _formulaBar = value;
                ShowFormula();
            }
        }

        public event CellEndEditEventHandler CellEndEdit
        {
            add
            {
                if (_cellEndEdit == null) grid.CellEndEdit += RaiseCellEndEdit;
                _cellEndEdit += value;
            }
            remove { _cellEndEdit -= value; }
        }

        /// <summary>Raised when another sheet of the workbook is made active in the view.</summary>
        public event ActiveTabChangedEventHandler ActiveTabChanged;

        protected virtual void OnActiveTabChanged() => ActiveTabChanged?.Invoke(this, new ActiveTabChangedEventArgs());

        private void RaiseCellEndEdit(object sender, DataGridViewCellEventArgs e) => _cellEndEdit?.Invoke(this, new CellEndEditEventArgs());

        private void ShowFormula()
        {
            if (_formulaBar == null || workbook == null || workbook.ActiveWorksheet == null) return;
            _formulaBar.Text = ActiveCell.Formula;
        }
    }
}
