/*
 * Adds a license manager and an analytics session client to the bare view model and releases both
 * in Dispose. Each release swallows any exception and sets its field to null, so repeated calls do
 * nothing. The license manager is also read by the relay command's license check before a command
 * runs.
 */
using TELBEZO.Analytics.Clients;
using TELBEZO.RET.AppLicensing;
using System;
using System.Windows;

namespace TELBEZO.Revit.WPF
{
    public abstract class RevitAddInViewModelBase : RevitAddInBareViewModelBase, IDisposable
    {
        protected internal LicenseManager m_LicenseManager;
        protected internal IAppSessionAnalyticsClient m_AppSessionAnalyticsClient;

        // Abstract properties that are overridden with settings that work within each app's context
        public abstract Visibility LicensingVisibility { get; }

        /// <summary>
        /// Any exception from Dispose is swallowed, and the field is cleared only when Dispose
        /// returns normally.
        /// </summary>
        public void DisposeLicenseManager()
        {
            try
            {
                if (m_LicenseManager != null)
                {
                    m_LicenseManager.Dispose();
                    m_LicenseManager = null;
                }
            }
            catch
            { }
        }

        public void EndAnalyticsSession()
        {
            try
            {
                if (m_AppSessionAnalyticsClient != null)
                {
                    m_AppSessionAnalyticsClient.EndSession();
                    m_AppSessionAnalyticsClient = null;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Relies on m_LicenseManager being set; after DisposeLicenseManager the field is null.
        /// </summary>
        public void ChangeLicensing()
        {
            m_LicenseManager.ChangeLicensing();
        }

        /// <summary>
        /// License manager first, then the analytics session; a failure in one does not stop the
        /// other because each method catches its own exceptions.
        /// </summary>
        public void Dispose()
        {
            DisposeLicenseManager();
            EndAnalyticsSession();
        }

        protected RevitAddInViewModelBase() { }
    }
}
