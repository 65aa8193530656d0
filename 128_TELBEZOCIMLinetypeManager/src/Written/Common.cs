using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.CIM.DataWizard;
using TELBEZO.Products.Data;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// What the add-in's files call on Common and none holds (written from the callers): the main window's command
    /// names and file filter, the product's details from its deployment data, the host's version, the licence check
    /// (on TELBEZO.RET.AppLicensing, as the other CIM add-ins make it), the analytics session, the settings folders,
    /// the error dialog and the hidden-string accessor.
    /// </summary>
    internal static class Common
    {
        internal const string OPEN = "Open";
        internal const string SAVE = "Save";
        internal const string SAVE_AS = "Save As";
        internal const string NEW = "New";
        internal const string NEW_LINETYPE = "New Linetype";
        internal const string EDIT = "Edit";
        internal const string COPY = "Copy";
        internal const string INSERT = "Insert";

        /// <summary>The open and save dialogs' filter.</summary>
        internal const string FILTER = "Linetype files (*.lin)|*.lin|All files (*.*)|*.*";

        /// <summary>The start of the add-in's file names in the local data folder.</summary>
        internal const string MyLocalDataFolderPath = "LinetypeManager";

        internal static readonly Guid ProductId = new Guid("{6D0E7C3A-5B2F-4C1E-9A47-128B1E7D0C55}");

        /// <summary>The key TELBEZO.RET.AppLicensing checks, and the one TELBEZO.CIM.AppLicensingUtils checks.</summary>
        private const string LicenseSource = "<LICENSING_AUTHORIZATION_KEY>";
        private const string ProductInfoSource = "D959E091-185F-49CA-A394-E7B5A9A71874";

        private static ProductDeploymentData productData;
        private static Analytics.Clients.AppSessionAnalyticsClient analyticsClient;

        /// <summary>Hidden strings: a stand-in text made from the id alone.</summary>
        internal static string GetString(int id) => id.ToString();

        /// <summary>The product's deployment data, loaded once from the folder holding this assembly.</summary>
        internal static ProductDeploymentData GetProductData()
        {
            if (productData == null)
            {
                productData = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
            return productData;
        }

        internal static string GetApplicationName() => MyLocalDataFolderPath;
        internal static string GetProductName() => GetProductData().GetName(ProductId);
        internal static string GetProductTitle() => GetProductData().Name;
        internal static string GetProductDescription() => GetProductData().GetDescription(ProductId);
        internal static string GetUserGuideName() => GetProductData().GetUserGuideLocation();
        internal static string GetCopyright() => Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? string.Empty;

        /// <summary>The AutoCAD version the add-in runs in, "major.minor".</summary>
        internal static string GetProductVersion()
        {
            Version version = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version;
            return version.Major + "." + version.Minor;
        }

        private static string GetHostBuild() => Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString();

        private static string GetLanguage() => new CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid).EnglishName;

        /// <summary>The user's settings folder of the add-in (roaming), made when missing.</summary>
        internal static string GetSettingsFolder() => Folder(Environment.SpecialFolder.ApplicationData);

        /// <summary>The add-in's folder of local data, made when missing.</summary>
        internal static string GetLocalDataFolder() => Folder(Environment.SpecialFolder.LocalApplicationData);

        private static string Folder(Environment.SpecialFolder root)
        {
            string folder = Path.Combine(Environment.GetFolderPath(root), "TELBEZO Software", GetApplicationName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Asks the licence library for the product's licence: isLicenseValid ends true only when it gives a usable
        /// one; an Unknown or Invalid one disposes the manager and leaves it null. A failure is shown and counts as no
        /// licence.
        /// </summary>
        internal static void ValidateLicense(ref LicenseManager licenseManager, ref bool isLicenseValid)
        {
            try
            {
                isLicenseValid = false;
                ProductInfo productInfo = new ProductInfoFactory(ProductInfoSource).CreateAndFillProductInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ProductId);
                licenseManager = new LicenseManager(LicenseSource, productInfo);
                ApplicationType applicationType = GetProductData().IsFree(ProductId) ? ApplicationType.Trial : ApplicationType.NamedUser;
                LicenseType licenseType = licenseManager.GetProductLicense(applicationType, GetProductName(), GetHostBuild(), GetLanguage(), Assembly.GetExecutingAssembly(), null);
                if (licenseType == LicenseType.Unknown || licenseType == LicenseType.Invalid)
                {
                    licenseManager.Dispose();
                    licenseManager = null;
                    return;
                }
                isLicenseValid = true;
            }
            catch (Exception ex)
            {
                ShowError(ex, "License Check Error:", null);
            }
        }

        /// <summary>The main window's analytics session starts with the window.</summary>
        internal static void StartSession()
        {
            if (analyticsClient == null)
            {
                var appInfo = new Analytics.Shared.Models.TelbezoAppInfo(ProductId, GetApplicationName(),
                    FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString());
                var productInfo = new Analytics.Shared.Models.TelbezoProductInfo(GetProductData().Id, GetProductData().Name, GetProductData().VersionName);
                var hostInfo = new Analytics.Shared.Models.AutodeskAppInfo(GetProductName(), GetProductVersion(), GetHostBuild(), GetLanguage());
                var authenticationTools = new Authentication.AuthenticationTools("https://login.example/.well-known/openid-configuration");
                analyticsClient = new Analytics.Clients.AppSessionAnalyticsClient("https://analytics.example/Dev", appInfo, productInfo, hostInfo, authenticationTools);
            }
            analyticsClient.StartSession();
        }

        /// <summary>Ends the session when the main window closes.</summary>
        internal static void EndSession() => analyticsClient?.EndSession();

        /// <summary>Opens the support page of the given kind for the product.</summary>
        internal static void ShowSupport(TELBEZOSupportType supportType, Window owner)
        {
            try
            {
                TELBEZOSupport.ContactSupport(supportType, GetProductVersion(), GetApplicationName(), Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                ShowException(ex, "Unable to Contact Support.", owner);
            }
        }

        /// <summary>Shows the error dialog over a window; a caption, when given, goes on a line above the exception's message.</summary>
        internal static void ShowException(Exception ex, string caption, Window owner)
        {
            ShowError(ex, caption, owner == null ? null : new WindowWrapper(owner));
        }

        private static void ShowError(Exception ex, string caption, System.Windows.Forms.IWin32Window owner)
        {
            Exception shown = string.IsNullOrWhiteSpace(caption) ? ex : new Exception(caption + Environment.NewLine + ex.Message, ex);
            ExceptionDialog.ShowDialog(shown, GetApplicationName(), Assembly.GetExecutingAssembly(), GetProductVersion(), GetHostBuild(), GetLanguage(), owner);
        }

        /// <summary>Writes the exception to the add-in's log.</summary>
        internal static void LogException(Exception ex)
        {
            AppLicensingUtils.Common.WriteToLog(ex, GetApplicationName(), null);
        }
    }
}
