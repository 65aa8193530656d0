// Stands in for SpreadsheetGear.Windows.Controls.CellBeginEditEventArgs: a cell edit about to start; Cancel stops it.
using System.ComponentModel;

namespace SpreadsheetGear.Windows.Controls
{
    public partial class CellBeginEditEventArgs : CancelEventArgs
    {
    }

    public delegate void CellBeginEditEventHandler(object sender, CellBeginEditEventArgs e);
}
