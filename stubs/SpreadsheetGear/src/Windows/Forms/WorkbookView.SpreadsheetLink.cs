// Stands in for SpreadsheetGear.Windows.Forms.WorkbookView (members SpreadsheetLink calls): the view's options (kept),
// its command manager and the end of a cell's edit.
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public partial class WorkbookView
    {
        private CellEndEditEventHandler _cellEndEdit;
        private SpreadsheetGear.Commands.CommandManager _commandManager;

        public bool AllowEditCommands { get; set; } = true;
        public bool BackgroundCalculation { get; set; } = true;

        /// <summary>The view's command manager: the commands executed through it and their undo and redo lists.</summary>
        public SpreadsheetGear.Commands.CommandManager ActiveCommandManager => _commandManager ?? (_commandManager = new SpreadsheetGear.Commands.CommandManager());

        public event CellEndEditEventHandler CellEndEdit
        {
            add
            {
                if (_cellEndEdit == null) grid.CellEndEdit += RaiseCellEndEdit;
                _cellEndEdit += value;
            }
            remove { _cellEndEdit -= value; }
        }

        private void RaiseCellEndEdit(object sender, DataGridViewCellEventArgs e)
            => _cellEndEdit?.Invoke(this, new CellEndEditEventArgs(CellOf(grid[e.ColumnIndex, e.RowIndex]), System.Convert.ToString(grid[e.ColumnIndex, e.RowIndex].Value)));
    }
}
