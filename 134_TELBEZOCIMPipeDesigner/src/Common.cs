using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.Products.Data;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.PipeDesigner
{
    /// <summary>
    /// What the add-in shares: the open dialog, the product and host details, the licence check (on
    /// TELBEZO.RET.AppLicensing, as the other CIM add-ins make it), the error dialog, the analytics session,
    /// the sheet's default column orders and the settings folder.
    /// </summary>
    internal static class Common
    {
        internal const string PluginName = "Pipe Designer";
        internal static Guid ProductId = new Guid("C4AA846F-5657-45D4-9CD0-F1ED1F60857D");

        /// <summary>The key TELBEZO.RET.AppLicensing checks, and the one TELBEZO.CIM.AppLicensingUtils checks.</summary>
        private const string LicenseSource = "<LICENSING_AUTHORIZATION_KEY>";
        private const string ProductInfoSource = "D959E091-185F-49CA-A394-E7B5A9A71874";

        /// <summary>The dialog PipeDes shows, kept while the command runs.</summary>
        internal static MainForm m_MainForm;

        internal static LicenseManager licenseManager;

        private static ProductDeploymentData productDeploymentData;
        private static string productName;
        private static string buildNumber;
        private static string majorVersion;
        private static string minorVersion;
        private static string localeName;
        private static Analytics.Clients.AppSessionAnalyticsClient analyticsClient;

        #region Product and host

        /// <summary>Loaded once from the folder holding this assembly.</summary>
        internal static ProductDeploymentData GetProductData()
        {
            if (productDeploymentData == null)
            {
                productDeploymentData = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
            return productDeploymentData;
        }

        /// <summary>The deployment data, which gives the purchase and installer links.</summary>
        internal static ProductDeploymentData GetLicenseManager() => GetProductData();

        internal static string GetProductDescription() => GetProductData().GetDescription(ProductId);

        internal static bool IsProductFree() => GetProductData().IsFree(ProductId);

        /// <summary>Where the user guide is; empty when the deployment data can't tell.</summary>
        internal static string GetProductCode()
        {
            try
            {
                return GetProductData().GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }

        internal static string GetProductName() => productName;

        internal static string GetProductVersion() => majorVersion + "." + minorVersion;

        internal static string GetCompanyName() => "TELBEZO";

        internal static string GetCopyright() => "Copyright © TELBEZO";

        internal static string getPluginName() => PluginName;

        /// <summary>The user's settings folder of the add-in, made when missing.</summary>
        internal static string GetConfigDir()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), GetCompanyName(), PluginName);
            Directory.CreateDirectory(folder);
            return folder;
        }

        internal static string getSettingDataFolder() => GetConfigDir();

        /// <summary>
        /// Reads the product name from the deployment data and the version, build and locale from the host,
        /// which the licence check, the error dialog and analytics report.
        /// </summary>
        internal static void VerifyHostVersion()
        {
            productName = GetProductDescription();
            Version version = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version;
            majorVersion = version.Major.ToString();
            minorVersion = version.Minor.ToString();
            buildNumber = version.Build.ToString();
            localeName = new CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid).EnglishName;
        }

        #endregion

        #region Licence and analytics

        /// <summary>
        /// Reads the host, acquires the licence and starts the analytics session; throws when the product
        /// has no licence, so the command stops.
        /// </summary>
        internal static void UpdateLicensingAndAnalytics()
        {
            VerifyHostVersion();
            bool hasProductLicense = false;
            AcquireLicense(ref licenseManager, ref hasProductLicense);
            if (!hasProductLicense)
            {
                throw new Exception(string.Format("{0} has no valid license on this computer.", GetProductName()));
            }
            GetAnalyticsClient().StartSession();
        }

        /// <summary>
        /// hasProductLicense ends true only when the licence library gives a usable licence; an Unknown or
        /// Invalid one disposes the manager and leaves lm null. A failure is shown and counts as no licence.
        /// </summary>
        internal static void AcquireLicense(ref LicenseManager lm, ref bool hasProductLicense)
        {
            try
            {
                hasProductLicense = false;
                ProductInfo productInfo = new ProductInfoFactory(ProductInfoSource).CreateAndFillProductInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ProductId);
                lm = new LicenseManager(LicenseSource, productInfo);
                ApplicationType appType = IsProductFree() ? ApplicationType.Trial : ApplicationType.NamedUser;
                LicenseType licenseType = lm.GetProductLicense(appType, GetProductName(), buildNumber, localeName, Assembly.GetExecutingAssembly(), null);
                if (licenseType == LicenseType.Unknown || licenseType == LicenseType.Invalid)
                {
                    lm.Dispose();
                    lm = null;
                    return;
                }
                hasProductLicense = true;
            }
            catch (Exception ex)
            {
                ShowError(ex, "License Check Error:", null);
            }
        }

        internal static Analytics.Clients.AppSessionAnalyticsClient GetAnalyticsClient()
        {
            if (analyticsClient == null)
            {
                var appInfo = new Analytics.Shared.Models.TelbezoAppInfo(ProductId, PluginName,
                    FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString());
                var productInfo = new Analytics.Shared.Models.TelbezoProductInfo(GetProductData().Id, GetProductData().Name, GetProductData().VersionName);
                var hostInfo = new Analytics.Shared.Models.AutodeskAppInfo(GetProductName(), GetProductVersion(), buildNumber, localeName);
                var authenticationTools = new Authentication.AuthenticationTools("https://login.example/.well-known/openid-configuration");
                analyticsClient = new Analytics.Clients.AppSessionAnalyticsClient("https://analytics.example/Dev", appInfo, productInfo, hostInfo, authenticationTools);
            }
            return analyticsClient;
        }

        #endregion

        #region Errors

        /// <summary>Shows the error dialog; a message, when given, goes on a line above the exception's own.</summary>
        internal static void ShowError(Exception ex, string message, IWin32Window owner)
        {
            Exception shown = string.IsNullOrWhiteSpace(message) ? ex : new Exception(message + Environment.NewLine + ex.Message, ex);
            ExceptionDialog.ShowDialog(shown, PluginName, Assembly.GetExecutingAssembly(), GetProductVersion(), buildNumber, localeName, owner);
        }

        internal static void LogException(Exception ex, string message, IWin32Window owner) => ShowError(ex, message, owner);
        internal static void HandleException(Exception ex, string message, IWin32Window owner) => ShowError(ex, message, owner);
        internal static void CaptureException(Exception ex, string message, IWin32Window owner) => ShowError(ex, message, owner);
        internal static void CatchToEventLog(Exception ex, string message, IWin32Window owner) => ShowError(ex, message, owner);
        internal static void DisplayCallStack(Exception ex, string message, IWin32Window owner) => ShowError(ex, message, owner);

        #endregion

        #region Sheet

        /// <summary>The addition operator of the sheet's formulas.</summary>
        internal static string GetPlusSign() => "+";

        internal static string GetAdditionOperator() => GetPlusSign();

        /// <summary>The separator of formula arguments, as the user's culture writes lists.</summary>
        internal static string GetListSeparator() => CultureInfo.CurrentCulture.TextInfo.ListSeparator;

        /// <summary>The default header order of the 24 shown columns for each pipe method (as ApplyColumnOrder writes it).</summary>
        internal static readonly string[] PIPE_CENTERLINE_COLUMNS = ColumnOrder(1816, 1850);
        internal static readonly string[] PIPE_CROWN_COLUMNS = ColumnOrder(1986, 2004);
        internal static readonly string[] PIPE_TOP_COLUMNS = ColumnOrder(2022, 2036);

        internal static string[] FlowLineColumnOrder => PIPE_CENTERLINE_COLUMNS;
        internal static string[] CrownColumnOrder => PIPE_CROWN_COLUMNS;
        internal static string[] TopColumnOrder => PIPE_TOP_COLUMNS;

        private static string[] ColumnOrder(int startHeader, int endHeader)
        {
            int[] ids = { 1584, 1606, 1632, 1664, 1680, 1690, 1702, 1716, 1728, 1746, 1762, 1778, 1804, 1606, 1632, startHeader, 1836, endHeader, 1870, 1886, 1906, 1928, 1950, 1970 };
            return Array.ConvertAll(ids, StringResources.MenuStrings.GetString);
        }

        #endregion
    }
}
