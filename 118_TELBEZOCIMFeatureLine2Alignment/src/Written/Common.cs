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

namespace TELBEZO.CIM.FeatureLine2Alignment
{
    /// <summary>
    /// What FL2A and its window share (written from their callers): the add-in's and the host's details, the licence
    /// check (on TELBEZO.RET.AppLicensing, as the other CIM add-ins make it), the analytics session, support and the
    /// error dialog.
    /// </summary>
    internal static class Common
    {
        internal const string PluginName = "Feature Line 2 Alignment";
        internal static Guid ProductId = new Guid("DF84E380-0C47-4B3F-A6F1-0565CC06DFD3");

        /// <summary>The key TELBEZO.RET.AppLicensing checks, and the one TELBEZO.CIM.AppLicensingUtils checks.</summary>
        private const string LicenseSource = "<LICENSING_AUTHORIZATION_KEY>";
        private const string ProductInfoSource = "D959E091-185F-49CA-A394-E7B5A9A71874";

        private static ProductDeploymentData productDeploymentData;
        private static Analytics.Clients.AppSessionAnalyticsClient analyticsClient;

        #region Add-in and host

        /// <summary>Loaded once from the folder holding this assembly.</summary>
        private static ProductDeploymentData GetProductData()
        {
            if (productDeploymentData == null)
            {
                productDeploymentData = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
            return productDeploymentData;
        }

        private static Version HostVersion => Autodesk.AutoCAD.ApplicationServices.Core.Application.Version;

        internal static string GetAddOnName() => PluginName;

        /// <summary>The product's name in its deployment data.</summary>
        internal static string GetProductName() => GetProductData().GetDescription(ProductId);

        /// <summary>The host's version, build and language, as the about box shows them.</summary>
        internal static string GetProductVersion() => HostVersion.Major + "." + HostVersion.Minor;
        internal static string GetProductDescription() => HostVersion.Build.ToString();
        internal static string GetProductCode() => new CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid).EnglishName;

        /// <summary>Where the user guide is; empty when the deployment data can't tell.</summary>
        internal static string GetUserGuideName()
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

        /// <summary>The deployment data, which gives the purchase and installer links.</summary>
        internal static ProductDeploymentData GetLicenseInfo() => GetProductData();

        /// <summary>A free product has no licence to manage, so the window hides its licence menu item.</summary>
        internal static bool ShouldHideMenuItem() => GetProductData().IsFree(ProductId);

        #endregion

        #region Licence and analytics

        /// <summary>FL2A's check before it starts: throws when the add-in has no licence on this computer.</summary>
        internal static void CheckLicense()
        {
            LicenseManager lm = null;
            bool hasLicense = false;
            InitializeLicense(ref lm, ref hasLicense);
            lm?.Dispose();
            if (!hasLicense)
            {
                throw new Exception(string.Format("{0} has no valid license on this computer.", PluginName));
            }
        }

        /// <summary>Whether the window's licence still holds (none when it got no licence manager).</summary>
        internal static bool CheckLicense(LicenseManager lm)
        {
            string statusMessage = string.Empty;
            return lm != null && lm.IsLicenseStillValid(ref statusMessage, true);
        }

        /// <summary>
        /// hasLicense ends true only when the licence library gives a usable licence; an Unknown or Invalid one disposes
        /// the manager and leaves lm null. A failure is shown and counts as no licence.
        /// </summary>
        internal static void InitializeLicense(ref LicenseManager lm, ref bool hasLicense)
        {
            try
            {
                hasLicense = false;
                ProductInfo productInfo = new ProductInfoFactory(ProductInfoSource).CreateAndFillProductInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ProductId);
                lm = new LicenseManager(LicenseSource, productInfo);
                ApplicationType appType = GetProductData().IsFree(ProductId) ? ApplicationType.Trial : ApplicationType.NamedUser;
                LicenseType licenseType = lm.GetProductLicense(appType, GetProductName(), GetProductDescription(), GetProductCode(), Assembly.GetExecutingAssembly(), null);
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
                ShowException(ex, "License Check Error:", null);
            }
        }

        /// <summary>Reads the deployment data again, with the tools and licensing it gives.</summary>
        internal static void LoadPackages(LicenseManager lm)
        {
            productDeploymentData = null;
            GetProductData();
        }

        /// <summary>The window is made behind the licence: its analytics session starts.</summary>
        internal static void InitializeAnalytics()
        {
            if (analyticsClient == null)
            {
                var appInfo = new Analytics.Shared.Models.TelbezoAppInfo(ProductId, PluginName,
                    FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString());
                var productInfo = new Analytics.Shared.Models.TelbezoProductInfo(GetProductData().Id, GetProductData().Name, GetProductData().VersionName);
                var hostInfo = new Analytics.Shared.Models.AutodeskAppInfo(GetProductName(), GetProductVersion(), GetProductDescription(), GetProductCode());
                var authenticationTools = new Authentication.AuthenticationTools("https://login.example/.well-known/openid-configuration");
                analyticsClient = new Analytics.Clients.AppSessionAnalyticsClient("https://analytics.example/Dev", appInfo, productInfo, hostInfo, authenticationTools);
            }
            analyticsClient.StartSession();
        }

        /// <summary>The window is closed: its analytics session ends.</summary>
        internal static void ReleaseResources()
        {
            analyticsClient?.EndSession();
        }

        #endregion

        #region Support and errors

        internal static void ShowTechnicalSupport(TELBEZOSupportType supportType, IWin32Window owner)
        {
            TELBEZOSupport.ContactSupport(supportType, GetProductVersion(), GetProductName(), Assembly.GetExecutingAssembly());
        }

        /// <summary>Shows the error dialog; a message, when given, goes on a line above the exception's own.</summary>
        internal static void ShowException(Exception ex, string message, IWin32Window owner)
        {
            Exception shown = string.IsNullOrWhiteSpace(message) ? ex : new Exception(message + Environment.NewLine + ex.Message, ex);
            ExceptionDialog.ShowDialog(shown, PluginName, Assembly.GetExecutingAssembly(), GetProductVersion(), GetProductDescription(), GetProductCode(), owner);
        }

        internal static void ShowError(Exception ex, string message, IWin32Window owner) => ShowException(ex, message, owner);

        #endregion
    }
}
