using System;
using System.IO;
using System.Reflection;
using System.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.RET.AppLicensing;

namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// The members of Common the other files call and Common.cs lacks (written from those callers).
    /// </summary>
    internal static partial class Common
    {
        /// <summary>The active drawing's database.</summary>
        internal static Database GetDrawingDb() => EarthworkProcessor.CurrentAcDocument.Database;

        /// <summary>The name the earthwork processor keeps its data under in a drawing's dictionaries.</summary>
        internal static string GetExtension() => "EarthworkProcessor";

        /// <summary>The product's name, as its add-in environment gives it.</summary>
        internal static string GetProductName() => Commands.GetAddIn()?.Environment.ApplicationDisplayName ?? "EarthworkProcessor";

        /// <summary>The window the settings dialogs belong to: the main window.</summary>
        internal static Window SettingParentWindow => MainWindow.GetInstance();

        internal static T SetOwnerWindow<T>(T window) where T : Window => window.WithAutocadAsParent();

        /// <summary>
        /// Asks the licence library for the product's licence; licenseAcquired tells whether there is one. Without
        /// one the manager is released and left null.
        /// </summary>
        internal static void InitializeLicensing(ref LicenseManager licenseManager, ref bool licenseAcquired)
        {
            licenseAcquired = false;
            try
            {
                var productInfo = new ProductInfo(GetLicensingProductId())
                {
                    ToolId = Commands.GetAddIn().Environment.ToolId,
                    ApplicationDisplayName = GetProductName(),
                    ApplicationInstallationFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                };
                licenseManager = new LicenseManager(GetLicensingProductId(), productInfo);
                var licenseType = licenseManager.GetProductLicense(ApplicationType.Paid, string.Empty, string.Empty, string.Empty, Assembly.GetExecutingAssembly(), null);
                if (licenseType == LicenseType.Invalid || licenseType == LicenseType.Unknown)
                {
                    licenseManager.Dispose();
                    licenseManager = null;
                    return;
                }

                licenseAcquired = true;
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "acquiring a license", null);
            }
        }
    }
}
