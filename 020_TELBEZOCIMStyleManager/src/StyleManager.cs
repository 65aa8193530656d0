/*
 * Shows a message box saying that no message data was found, with the given id formatted into the
 * text.
 */
using System;
using System.Windows.Forms;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.StyleManager
{
    internal partial class StyleManager : ProgressReporter
    {
        internal static void ShowMissingMessage(object id)
        {
            System.Windows.MessageBox.Show(String.Format("No message data found. " + "\r\n" + "ID: {0}", id));
        }

    }
}
