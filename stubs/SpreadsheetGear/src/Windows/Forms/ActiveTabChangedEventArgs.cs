// Stands in for SpreadsheetGear.Windows.Forms.ActiveTabChangedEventArgs and its handler: the workbook view's active
// sheet changed.
namespace SpreadsheetGear.Windows.Forms
{
    public class ActiveTabChangedEventArgs : System.EventArgs
    {
    }

    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);
}
