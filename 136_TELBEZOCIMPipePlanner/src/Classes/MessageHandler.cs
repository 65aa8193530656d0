/*
 * Shows modal Windows Forms message boxes that all use the same caption, either as an OK-only
 * notice or as a yes/no question whose answer comes back as a bool.
 */
using System.Windows.Forms;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    internal static partial class MessageHandler
    {
        internal static void ShowMessage(string message, MessageBoxIcon messageBoxIcon)
        {
            MessageBox.Show(message, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1862), MessageBoxButtons.OK, messageBoxIcon);
        }

        internal static bool AskYesNo(string message, MessageBoxIcon messageBoxIcon)
        {
            // Only a Yes result returns true; No or any other dialog result gives false.
            if (DialogResult.Yes == MessageBox.Show(message, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1862), MessageBoxButtons.YesNo, messageBoxIcon))
            {
                return true;
            }
            return false;
        }
    }
}
