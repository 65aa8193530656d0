using System;
using System.Windows.Forms;

namespace TELBEZO.Util.ExceptionReporting
{
    /// <summary>Tells the user of an error that stopped a command.</summary>
    public static class ErrorReporting
    {
        /// <summary>Shows the exception's message in an error box.</summary>
        public static void ShowError(Exception ex)
        {
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
