using TELBEZO.Products.Data;
using TELBEZO.Util.LoggingTools;
using System;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

namespace TELBEZO.Licensing.Client
{
    // Shows the given exception in the exception dialog, pausing the floating license heartbeats meanwhile.
    internal static partial class ShowExceptions
    {
        internal static void LogAndShowException(LicenseManager licenseManager, Exception exception, IWin32Window owner)
        {
            // nothing to show without an exception, and nothing while a license switch is being imposed
            if (exception == null)
            {
                return;
            }
            if (licenseManager == null)
            {
                // A null manager is rejected only after the null-exception check, so a call with
                // no exception never throws.
                throw new ArgumentNullException("licenseManager", "Please make sure that license manager is not null.");
            }
            if (licenseManager.IsImposeLicenseSwitch)
            {
                return;
            }

            // The running state is captured before stopping, so heartbeats are restarted only if
            // they were running when the dialog opened.
            bool heartBeat = licenseManager.HeartbeatsAreRunning;
            if (heartBeat)
                licenseManager.StopNetworkFloatingLicensingHeartbeats();

            // The cursor is reset and shown so the modal dialog stays usable even if a wait cursor
            // was active or the cursor was hidden.
            Cursor.Current = Cursors.Default;
            Cursor.Show();
            ExceptionDialog.ShowDialog(exception, licenseManager.ExceptionDisplayMessage, owner);

            // Heartbeats resume only for a network floating license that has not been lost; a lost
            // license must not start sending heartbeats again.
            if ((licenseManager.LicenseType == LicenseType.NetworkFloating && !licenseManager.IsLicenseLost) && heartBeat)
            {
                licenseManager.StartNetworkFloatingLicensingHeartbeats();
            }
        }
    }
}
