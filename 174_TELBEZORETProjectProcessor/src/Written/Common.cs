using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The add-in's shared state and services, written from its callers: the Revit session the command hands over,
    /// the product data and suite settings, the licence check through TELBEZO.Licensing.Client, the dashboard
    /// constants, the settings folder, the texts of the about box and the error and support dialogs.
    /// </summary>
    internal static class Common
    {
        internal const string ProductName = "TELBEZO RET ProjectProcessor";
        private const string ProductBaseName = "TELBEZO.RET.ProjectProcessor";
        private const string SuiteName = "TELBEZO RET Suite";

        /// <summary>The key the product hands the product data and the project utilities (a hidden string in this build).</summary>
        private const string AuthorizationKey = "AUTHORIZATION-KEY-PLACEHOLDER";

        private static ExternalCommandData _commandData;
        private static ProductDeploymentData _productData;
        private static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL _suiteSettings;
        private static DashboardDS _ds;

        /// <summary>The licence granted by the last check (Unknown until one is granted).</summary>
        internal static LicenseType LicenseType { get; private set; } = LicenseType.Unknown;

        internal static void SetExternalCommandData(ExternalCommandData commandData)
        {
            _commandData = commandData;
        }

        /// <summary>The active document of the Revit session, or null.</summary>
        internal static UIDocument GetDoc() => _commandData?.Application?.ActiveUIDocument;

        /// <summary>The running Revit.</summary>
        internal static Autodesk.Revit.ApplicationServices.Application GetRevitApplication() => _commandData?.Application?.Application;

        /// <summary>The add-in as the window's view model knows it: its environment, Revit's, its error dialog and log.</summary>
        internal static TELBEZO.Wpf.Shared.AddIn GetAddIn()
        {
            TELBEZO.Wpf.Shared.AddInEnvironment environment = new TELBEZO.Wpf.Shared.AddInEnvironment(false, false, "Project Processor", ProductBaseName, Assembly.GetExecutingAssembly(), AssemblyFolder(), Guid.Empty);
            Autodesk.Revit.ApplicationServices.Application revit = GetRevitApplication();
            TELBEZO.Wpf.Shared.AutodeskEnvironment autodesk = new TELBEZO.Wpf.Shared.AutodeskEnvironment(revit?.Language.ToString(), revit?.SubVersionNumber, revit?.VersionBuild ?? string.Empty, revit?.VersionNumber ?? string.Empty);
            TELBEZO.Wpf.Shared.Logging.AddInFileLogger logger = new TELBEZO.Wpf.Shared.Logging.AddInFileLogger(environment);
            return new TELBEZO.Wpf.Shared.AddIn(environment, autodesk, new TELBEZO.Wpf.Shared.Exceptions.AddInExceptionHandler(environment, autodesk, logger), logger);
        }

        /// <summary>The key the project utilities are created with (their callers' first argument).</summary>
        internal static string GetApplication() => AuthorizationKey;

        /// <summary>The dashboard's constants tables (spec and group type ids).</summary>
        internal static DashboardDS DS
        {
            get { return _ds ?? (_ds = new TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory(AuthorizationKey).CreateAndPrePopulateDashboardDS()); }
        }

        /// <summary>The product data beside the add-in, read once: the download and buy-now addresses.</summary>
        internal static ProductDeploymentData GetLicensing()
        {
            if (_productData == null)
            {
                _productData = ProductDeploymentData.LoadFromProductFolder(AuthorizationKey, AssemblyFolder());
            }
            return _productData;
        }

        /// <summary>The suite's settings: what the current user may do (download, buy, change licensing).</summary>
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetAccounts()
        {
            if (_suiteSettings == null)
            {
                _suiteSettings = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL(SuiteName, AssemblyFolder());
            }
            return _suiteSettings;
        }

        /// <summary>This add-in's tool in the product data: the one whose command is this assembly's.</summary>
        private static ToolData GetToolData()
        {
            string assemblyFile = Path.GetFileName(Assembly.GetExecutingAssembly().Location);
            return GetLicensing().Tools?.FirstOrDefault(t => t.Commands != null && t.Commands.Any(c => string.Equals(c.AssemblyName, assemblyFile, StringComparison.OrdinalIgnoreCase)))
                ?? throw new Exception("The product data names no tool of " + assemblyFile + ".");
        }

        /// <summary>
        /// Asks the licence library for this product's licence. On return isLicensed is true only when a licence of
        /// some type was granted; the manager then holds it, otherwise the manager is disposed and null. A failure is
        /// shown and leaves isLicensed false.
        /// </summary>
        internal static void CheckLicense(ref LicenseManager licenseManager, ref bool isLicensed)
        {
            isLicensed = false;
            LicenseType = LicenseType.Unknown;
            try
            {
                var suite = GetAccounts();
                Autodesk.Revit.ApplicationServices.Application revit = GetRevitApplication();
                LicenseManagerParams licenseManagerParams = new LicenseManagerParams(
                    GetToolData().Id,
                    AssemblyFolder(),
                    TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production,
                    TELBEZO.Client.Shared.TelbezoEnvironment.Production,
                    revit?.VersionNumber,
                    revit?.VersionBuild,
                    revit?.Language.ToString(),
                    Assembly.GetExecutingAssembly(),
                    null,
                    suite.CurrentUserIsAllowedToChangeLicenseSettings(),
                    suite.CurrentUserIsAllowedToBorrowAFloatingLicense(),
                    suite.CurrentUserIsAllowedToBuyNow());
                licenseManager = new LicenseManager(ProductName, licenseManagerParams, false);
                LicenseType = licenseManager.GetProductLicense();
                if (LicenseType == LicenseType.Unknown)
                {
                    licenseManager.Dispose();
                    licenseManager = null;
                }
                else
                {
                    isLicensed = true;
                }
            }
            catch (Exception ex)
            {
                ShowError(ex, "Error validating the product licensing.");
            }
        }

        #region The about box's texts (the callers hand them on as the application's name, description, Revit version, build and language, and the user guide)

        internal static string GetUserFirstName() => ProductName;

        internal static string GetUserLastName()
        {
            try
            {
                return GetLicensing().GetDescription(GetToolData().Id);
            }
            catch
            {
                return string.Empty;
            }
        }

        internal static string GetUserEmail() => GetRevitApplication()?.VersionNumber ?? string.Empty;

        internal static string GetUserPhone() => GetRevitApplication()?.VersionBuild ?? string.Empty;

        internal static string GetSubscriptionExpirationDisplayText() => GetRevitApplication()?.Language.ToString() ?? string.Empty;

        internal static string GetHelpLocation()
        {
            try
            {
                return GetLicensing().GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }

        #endregion

        /// <summary>Shows an error of the window (what was being done, the error and its details) in Revit's dialog.</summary>
        internal static void SendBugReport(Exception ex, string message, object owner)
        {
            ShowError(ex, message);
        }

        /// <summary>Opens the support page for a bug report, a feature request or a question.</summary>
        internal static void SendFeedback(TELBEZOSupportType supportType, object owner)
        {
            try
            {
                TELBEZOSupport.ContactSupport(supportType, GetRevitApplication()?.VersionNumber, ProductName, Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                ShowError(ex, "Error contacting support.");
            }
        }

        internal static void ShowError(Exception ex, string message)
        {
            new TaskDialog(ProductName)
            {
                MainInstruction = message,
                MainContent = ex.Message,
                ExpandedContent = ex.ToString(),
                MainIcon = TaskDialogIcon.TaskDialogIconError,
                CommonButtons = TaskDialogCommonButtons.Ok
            }.Show();
        }

        /// <summary>The current user's settings folder.</summary>
        internal static string GetSettingsFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO", ProductBaseName);
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string AssemblyFolder() => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    }
}
