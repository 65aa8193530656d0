using System;
using System.IO;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.RET.AppLicensing;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.LabelGenie
{
    /// <summary>
    /// The members of Common the other files call and Common.cs lacks (written from those callers).
    /// </summary>
    internal static partial class Common
    {
        /// <summary>The active drawing's database.</summary>
        internal static Database ActiveDB => Application.DocumentManager.MdiActiveDocument.Database;

        /// <summary>The add-in's settings folder, where the sign-in library keeps the add-in's settings.</summary>
        internal static string ToolSettingsPath => Commands.GetAddIn().Environment.ApplicationSettingsFolder;

        /// <summary>The folder of the user's label settings files (made when missing).</summary>
        internal static string GetDataDirectory()
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TELBEZO Software", GetProductName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Whether a licence checker keeps the licence for the add-in, so that the licensing menu is hidden: only once a
        /// licence manager has been made.
        /// </summary>
        internal static bool IsLicenseCheckerSubscribed() => _licenseManager != null;

        private static LicenseManager _licenseManager;

        /// <summary>
        /// Asks the licence library for the product's licence; licenseAcquired tells whether there is one. Without one
        /// the manager is released and left null.
        /// </summary>
        internal static void TryGetLicenseManagerInstance(ref LicenseManager licenseManager, ref bool licenseAcquired)
        {
            licenseAcquired = false;
            try
            {
                var productInfo = new ProductInfo(GetApplicationId())
                {
                    ToolId = Commands.GetAddIn()?.Environment.ToolId ?? Guid.Empty,
                    ApplicationDisplayName = GetProductName(),
                    ApplicationInstallationFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                };
                licenseManager = new LicenseManager(GetApplicationId(), productInfo);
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
                LogErrorAndNotifyUser(ex, "acquiring a license", null);
            }
        }

        /// <summary>Whether the licence a command runs under still holds.</summary>
        internal static bool IsValidLicense(LicenseManager licenseManager)
        {
            if (licenseManager == null)
            {
                return false;
            }

            string message = string.Empty;
            return licenseManager.IsLicenseStillValid(ref message, true);
        }

        /// <summary>Logs the error and shows it to the user through the add-in's exception handler.</summary>
        internal static void LogErrorAndNotifyUser(Exception exception, string message, System.Windows.Window owner)
        {
            Commands.GetAddIn().ExceptionHandler.Show(exception, message);
        }
    }
}
