using System;
using System.IO;
using System.Reflection;
using TELBEZO.RET.AppLicensing;

namespace TELBEZO.CIM.PointFileConverter
{
    /// <summary>
    /// The program's licence (written from its caller, MainViewModel). The licensing key is not in the tree;
    /// its getter gives a stand-in text made from its name, which the licensing library refuses.
    /// </summary>
    internal static partial class Common
    {
        private static LicenseManager _licenseManager;

        internal static string GetLicensingAuthorizationKey() => "LicensingAuthorizationKey";

        internal static void EnsureLicensedForProduct(ref LicenseManager licenseManager, ref bool licenseAcquired)
        {
            licenseAcquired = false;
            try
            {
                var productInfo = new ProductInfo(GetLicensingAuthorizationKey())
                {
                    ToolId = ToolId,
                    ApplicationDisplayName = Properties.Resources.ApplicationName,
                    ApplicationInstallationFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                };
                licenseManager = new LicenseManager(GetLicensingAuthorizationKey(), productInfo);
                var licenseType = licenseManager.GetProductLicense(ApplicationType.Paid, string.Empty, string.Empty, string.Empty, Assembly.GetExecutingAssembly(), null);
                if (licenseType == LicenseType.Invalid || licenseType == LicenseType.Unknown)
                {
                    licenseManager.Dispose();
                    licenseManager = null;
                    return;
                }
                _licenseManager = licenseManager;
                licenseAcquired = true;
            }
            catch (Exception ex)
            {
                ShowException(ex, "acquiring a license", null);
            }
        }

        /// <summary>Asks again, without dialogs, whether the licence acquired is still valid.</summary>
        internal static void ExecuteSilentLicenseCheck()
        {
            string statusMessage = string.Empty;
            if (_licenseManager != null && !_licenseManager.IsLicenseStillValid(ref statusMessage, false))
            {
                throw new Exception(statusMessage);
            }
        }
    }
}
