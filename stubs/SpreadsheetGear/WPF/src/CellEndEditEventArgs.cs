// Stands in for SpreadsheetGear.Windows.Controls.CellEndEditEventArgs: the cell being edited and the text typed into
// it, which the handler may change before it is entered; Cancel keeps the edit from being entered.
using System.ComponentModel;

namespace SpreadsheetGear.Windows.Controls
{
    public class CellEndEditEventArgs : CancelEventArgs
    {
        public CellEndEditEventArgs(IRange activeCell, string entry)
        {
            ActiveCell = activeCell;
            Entry = entry;
        }

        public IRange ActiveCell { get; }

        public string Entry { get; set; }
    }

    public delegate void CellEndEditEventHandler(object sender, CellEndEditEventArgs e);
}
