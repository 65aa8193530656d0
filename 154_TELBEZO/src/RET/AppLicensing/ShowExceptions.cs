using System;
using System.Windows.Forms;
using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.AppLicensing
{
    /// <summary>
    /// Shows an exception of the application licensing in the licensing client's exception dialog,
    /// pausing the floating licence heartbeat meanwhile (the licensing client's ShowExceptions does
    /// the same for its own license manager).
    /// </summary>
    internal static class ShowExceptions
    {
        internal static void ShowException(LicenseManagerCore licenseManager, Exception exception, IWin32Window owner)
        {
            if (exception == null)
                return;
            if (licenseManager == null)
                throw new ArgumentNullException("licenseManager");
            bool heartbeat = licenseManager.IsHeartbeatEnabled;
            if (heartbeat)
                licenseManager.StopHeartbeat();
            Cursor.Current = Cursors.Default;
            ExceptionDialog.Show(exception, licenseManager.applicationName, owner);
            if (heartbeat && licenseManager.currentLicenseType == LicenseType.NetworkFloating)
                licenseManager.StartHeartbeat();
        }

        internal static void ShowExceptionsMethod(LicenseManagerCore licenseManager, Exception exception, IWin32Window owner) => ShowException(licenseManager, exception, owner);
    }
}
