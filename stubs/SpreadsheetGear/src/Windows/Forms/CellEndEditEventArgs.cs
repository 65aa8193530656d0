// Stands in for SpreadsheetGear.Windows.Forms.CellEndEditEventArgs and its handler: a cell's edit in a workbook view ended;
// the cell edited and the text entered.
namespace SpreadsheetGear.Windows.Forms
{
    public class CellEndEditEventArgs : System.EventArgs
    {
        public CellEndEditEventArgs() { }

        public CellEndEditEventArgs(IRange activeCell, string entry)
        {
            ActiveCell = activeCell;
            Entry = entry;
        }

        public IRange ActiveCell { get; }
        public string Entry { get; }
    }

    public delegate void CellEndEditEventHandler(object sender, CellEndEditEventArgs e);
}
