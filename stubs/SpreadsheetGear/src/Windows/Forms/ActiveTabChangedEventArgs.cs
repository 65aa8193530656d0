// Stands in for SpreadsheetGear.Windows.Forms.ActiveTabChangedEventArgs and its handler: a workbook view's active sheet
// tab has changed.
using System;

namespace SpreadsheetGear.Windows.Forms
{
    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);

    public class ActiveTabChangedEventArgs : EventArgs
    {
    }
}
