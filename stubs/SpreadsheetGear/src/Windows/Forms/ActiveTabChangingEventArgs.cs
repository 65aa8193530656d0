// Stands in for SpreadsheetGear.Windows.Forms.ActiveTabChangingEventArgs and its handler: a workbook view's active sheet
// tab is about to change to the sheet at TabIndex; the handler may cancel it.
using System.ComponentModel;

namespace SpreadsheetGear.Windows.Forms
{
    public delegate void ActiveTabChangingEventHandler(object sender, ActiveTabChangingEventArgs e);

    public class ActiveTabChangingEventArgs : CancelEventArgs
    {
        public ActiveTabChangingEventArgs(int tabIndex) { TabIndex = tabIndex; }

        public int TabIndex { get; }
    }
}
