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

namespace TELBEZO.CIM.PartsSwapper
{
    /// <summary>
    /// What the window shares (written from its callers): the product and host details, the licence check (on
    /// TELBEZO.RET.AppLicensing, as the other CIM add-ins make it), the analytics session and the error dialog.
    /// </summary>
    internal static class Common
    {
        internal const string PluginName = "Parts Swapper";
        internal static Guid ProductId = new Guid("3A581273-7AF9-4E2A-91AA-3440273A0291");

        /// <summary>The key TELBEZO.RET.AppLicensing checks, and the one TELBEZO.CIM.AppLicensingUtils checks.</summary>
        private const string LicenseSource = "<LICENSING_AUTHORIZATION_KEY>";
        private const string ProductInfoSource = "D959E091-185F-49CA-A394-E7B5A9A71874";

        /// <summary>The raw links of the about box's feature request and bug report.</summary>
        internal const string FeatureRequestId = "https://support.example/feature-request";
        internal const string BugReportId = "https://support.example/bug-report";

        private static ProductDeploymentData productDeploymentData;
        private static string productName;
        private static string hostVersion;
        private static string buildNumber;
        private static string localeName;
        private static Analytics.Clients.AppSessionAnalyticsClient analyticsClient;

        /// <summary>Loaded once from the folder holding this assembly.</summary>
        private static ProductDeploymentData GetProductData()
        {
            if (productDeploymentData == null)
            {
                productDeploymentData = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
            return productDeploymentData;
        }

        /// <summary>Reads the product's name from the deployment data and the version, build and locale from the host.</summary>
        internal static void Initialize()
        {
            productName = GetProductData().GetDescription(ProductId);
            Version version = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version;
            hostVersion = version.Major + "." + version.Minor;
            buildNumber = version.Build.ToString();
            localeName = new CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid).EnglishName;
        }

        /// <summary>The deployment data, which gives the purchase and installer links.</summary>
        internal static ProductDeploymentData GetLicenseManager() => GetProductData();

        internal static string GetProductName() => productName;
        internal static string GetProductTitle() => GetProductData().GetName(ProductId);
        internal static string GetProductVersion() => hostVersion;
        internal static string GetProductDetails() => buildNumber;
        internal static string GetProductCode() => localeName;
        internal static string GetHelpFileName() => GetProductData().GetUserGuideLocation();

        /// <summary>A free product has no licence to manage, so the window hides its licence menu item.</summary>
        internal static bool ShouldHideMenuItem() => GetProductData().IsFree(ProductId);

        /// <summary>
        /// hasLicense ends true only when the licence library gives a usable licence; an Unknown or Invalid one disposes
        /// the manager and leaves lm null. A failure is shown and counts as no licence.
        /// </summary>
        internal static void CheckLicense(ref LicenseManager lm, ref bool hasLicense)
        {
            try
            {
                hasLicense = false;
                ProductInfo productInfo = new ProductInfoFactory(ProductInfoSource).CreateAndFillProductInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ProductId);
                lm = new LicenseManager(LicenseSource, productInfo);
                ApplicationType appType = GetProductData().IsFree(ProductId) ? ApplicationType.Trial : ApplicationType.NamedUser;
                LicenseType licenseType = lm.GetProductLicense(appType, GetProductName(), buildNumber, localeName, Assembly.GetExecutingAssembly(), null);
                if (licenseType == LicenseType.Unknown || licenseType == LicenseType.Invalid)
                {
                    lm.Dispose();
                    lm = null;
                    return;
                }
                hasLicense = true;
            }
            catch (Exception ex)
            {
                HandleException(ex, "License Check Error:", null);
            }
        }

        /// <summary>The window is made behind the licence: its analytics session starts.</summary>
        internal static void OnFormCreated()
        {
            if (analyticsClient == null)
            {
                var appInfo = new Analytics.Shared.Models.TelbezoAppInfo(ProductId, PluginName,
                    FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString());
                var productInfo = new Analytics.Shared.Models.TelbezoProductInfo(GetProductData().Id, GetProductData().Name, GetProductData().VersionName);
                var hostInfo = new Analytics.Shared.Models.AutodeskAppInfo(GetProductName(), hostVersion, buildNumber, localeName);
                var authenticationTools = new Authentication.AuthenticationTools("https://login.example/.well-known/openid-configuration");
                analyticsClient = new Analytics.Clients.AppSessionAnalyticsClient("https://analytics.example/Dev", appInfo, productInfo, hostInfo, authenticationTools);
            }
            analyticsClient.StartSession();
        }

        /// <summary>Shows the error dialog; a message, when given, goes on a line above the exception's own.</summary>
        internal static void HandleException(Exception ex, string message, IWin32Window owner)
        {
            Exception shown = string.IsNullOrWhiteSpace(message) ? ex : new Exception(message + Environment.NewLine + ex.Message, ex);
            ExceptionDialog.ShowDialog(shown, PluginName, Assembly.GetExecutingAssembly(), GetProductVersion(), buildNumber, localeName, owner);
        }

        internal static void SaveErrLog(Exception ex, string message, IWin32Window owner) => HandleException(ex, message, owner);
    }
}
