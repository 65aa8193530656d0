// Stands in for SpreadsheetGear.Windows.Controls.CalculateEventArgs: raised after an entry changed the workbook.
using System;

namespace SpreadsheetGear.Windows.Controls
{
    public class CalculateEventArgs : EventArgs
    {
    }

    public delegate void CalculateEventHandler(object sender, CalculateEventArgs e);
}
