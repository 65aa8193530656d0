// Written from its callers: the key check and the exception dialog of this library. The key and the keys it hands
// to the libraries it calls are not in the tree: stand-in texts named after their accessors.
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System;
    using System.Windows.Forms;
    using TELBEZO.Util.CommonDialogs;

    internal static class Common
    {
        internal static string GetExpectedValue() => "GetExpectedValue";
        internal static string GetCaptionText() => "GetCaptionText";
        internal static string GetHelpText() => "GetHelpText";
        internal static string GetTitleText() => "GetTitleText";
        internal static string GetWarningText() => "GetWarningText";

        internal static void ValidateExpectedValue(string e)
        {
            if (string.IsNullOrWhiteSpace(e) || e != GetExpectedValue())
            {
                throw new ArgumentOutOfRangeException("ValidateExpectedValue");
            }
        }

        internal static void ShowExceptionDialog(Exception ex, string message, IWin32Window owner)
        {
            var shown = string.IsNullOrWhiteSpace(message) ? ex : new Exception(message + "\r\n\r\n" + ex.Message, ex);
            ExceptionDialog.ShowDialog(shown, owner);
        }
    }
}
