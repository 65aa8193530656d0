// Stands in for SpreadsheetGear.Windows.Forms.WorkbookView (members SpreadsheetLink calls): the view's options (kept)
// and the end of a cell's edit.
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public partial class WorkbookView
    {
        private CellEndEditEventHandler _cellEndEdit;

        public bool AllowEditCommands { get; set; } = true;
        public bool BackgroundCalculation { get; set; } = true;

        public event CellEndEditEventHandler CellEndEdit
        {
            add
            {
                if (_cellEndEdit == null) grid.CellEndEdit += RaiseCellEndEdit;
                _cellEndEdit += value;
            }
            remove { _cellEndEdit -= value; }
        }

        private void RaiseCellEndEdit(object sender, DataGridViewCellEventArgs e) => _cellEndEdit?.Invoke(this, new CellEndEditEventArgs());
    }
}
