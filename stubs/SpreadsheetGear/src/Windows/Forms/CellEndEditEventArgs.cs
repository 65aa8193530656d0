// Stands in for SpreadsheetGear.Windows.Forms.CellEndEditEventArgs and its handler: a cell's edit in a workbook view ended.
namespace SpreadsheetGear.Windows.Forms
{
    public class CellEndEditEventArgs : System.EventArgs
    {
    }

    public delegate void CellEndEditEventHandler(object sender, CellEndEditEventArgs e);
}
