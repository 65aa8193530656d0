using System.Windows.Forms;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// The yes/no question under the names its callers use.
    /// </summary>
    internal static partial class MessageHandler
    {
        internal static bool ShowMessageResult(string message, MessageBoxIcon messageBoxIcon) => AskYesNo(message, messageBoxIcon);

        internal static bool ShowConfirmation(string message, MessageBoxIcon messageBoxIcon) => AskYesNo(message, messageBoxIcon);
    }
}
