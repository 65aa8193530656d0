using System.Linq;
using System.Windows.Forms;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Every log made here is tagged with the product name from Common.ProductConstant.
    /// </summary>
    internal static class Logger
    {
        #region Constants/Variables

        private static string ProductName => Common.ProductConstant;

        #endregion

        #region Logger functions

        /// <summary>
        ///     Creates an EventLoggingDSFunctions using the current product's name.
        /// </summary>
        /// <returns>the EventLoggingDSFunctions object created</returns>
        internal static EventLoggingDSFunctions GetNewEventLogger()
        {
            var retval = new EventLoggingDSFunctions(ProductName, true, true, true);
            return retval;
        }

        /// <summary>
        ///     Shows the EventLoggingDS via the EventLoggingDSReport UI.
        /// </summary>
        /// <param name="ds">the event logging DS object</param>
        /// <param name="path">the logging file path</param>
        /// <param name="owner">the owner form of the EventLogging UI form</param>
        /// <returns>DialogResult of the EventLoggingDSReport UI</returns>
        internal static DialogResult ShowEventLoggingDSReport(EventLoggingDS ds, string path, IWin32Window owner)
        {
            var retval = DialogResult.Cancel;

            // A null or empty log shows no dialog and returns Cancel, so callers cannot tell
            // "nothing to show" from a dismissed report.
            if (ds != null && ds.Event.Any())
            {
                var p = new ReportViewerSettings(ds, path, true, null, null, false);
                var rptUI = new frmEventLoggingDSReport(ProductName, p);
                retval = rptUI.ShowDialog(owner);
            }

            return retval;
        }

        #endregion
    }
}
