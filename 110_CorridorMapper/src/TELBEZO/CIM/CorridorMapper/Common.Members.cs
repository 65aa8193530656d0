using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.Util.CommonDialogs;
using AppLicensing = TELBEZO.RET.AppLicensing;

namespace TELBEZO.CIM.CorridorMapper
{
    /// <summary>
    /// The members of Common that the commands and forms call and Common.cs doesn't hold (written from
    /// their calls): other names of its error report, support, product and licence members, the
    /// assembly's own data, and the licence check of the setup and mapping windows, which ask the
    /// licence library on this machine (TELBEZO.RET.AppLicensing) as the other CIM add-ins do.
    /// </summary>
    static partial class Common
    {
        #region Error reports and support

        internal static void HandleError(Exception exception, string customMessage, IWin32Window owner) => ShowError(exception, customMessage, owner);
        internal static void HandleException(Exception exception, string customMessage, IWin32Window owner) => ShowError(exception, customMessage, owner);
        internal static void ShowExceptionError(Exception exception, string customMessage, IWin32Window owner) => ShowError(exception, customMessage, owner);
        internal static void ReportError(Exception exception, string customMessage, IWin32Window owner) => ShowError(exception, customMessage, owner);
        internal static void DisplayError(Exception exception, string customMessage, IWin32Window owner) => ShowError(exception, customMessage, owner);

        internal static void ShowSupport(TELBEZOSupportType supportType, IWin32Window owner) => ContactTelbezoSupport(supportType, owner);
        internal static void ShowSupportBuy(TELBEZOSupportType supportType, IWin32Window owner) => ContactTelbezoSupport(supportType, owner);

        #endregion

        #region Product and assembly

        internal static TELBEZO.Products.Data.ProductDeploymentData GetProductInfo() => ProductInfo;
        internal static TELBEZO.Products.Data.ProductDeploymentData GetLicenseClient() => ProductInfo;
        internal static TELBEZO.Products.Data.ProductDeploymentData EqLicMgr() => ProductInfo;

        internal static string GetProductName() => ApplicationName;
        internal static string GetProductTitle() => ProductTitle;
        internal static string GetProductShortName() => AppName();
        internal static string GetPackageName() => ProductTitle;
        internal static string GetProductDescription() => ProductDescription;
        internal static string GetProductVersion() => GetAssiblyProducVersion();
        internal static string GetProductEdition() => GetLicenseType();
        internal static string GetHostVersion() => CoreVersion;
        internal static string GetUserGuideName() => GetUserGuideLocation();
        internal static string GetUserGuideUrl() => GetUserGuideLocation();

        private static Assembly ThisAssembly => Assembly.GetExecutingAssembly();

        internal static string GetAssiblyProducVersion() => System.Diagnostics.FileVersionInfo.GetVersionInfo(ThisAssembly.Location).ProductVersion;
        internal static string GetAssiblyBuildVersion() => ThisAssembly.GetName().Version.ToString();
        internal static string GetAssiblyBuildNumber() => ThisAssembly.GetName().Version.Build.ToString();
        internal static string GetAssiblyName() => ThisAssembly.GetName().Name;
        internal static string GetAssiblyCopyRight() => ThisAssembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;

        /// <summary>True when the product data names a Corridor Modeling Pro tool beside this one.</summary>
        internal static bool IsCorridorModelingProEnabled()
        {
            try
            {
                return ProductInfo.Tools?.Any(t => t.Name == "Corridor Modeling Pro") == true;
            }
            catch
            {
                return false;
            }
        }

        internal static bool IsUserAdmin() => new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);

        #endregion

        #region Licence (TELBEZO.Licensing.Client, the wizards')

        /// <summary>Text the rename wizard adds to the product's name when no licence was obtained.</summary>
        internal static string strData => ": a valid license could not be obtained.";

        internal static TELBEZO.Licensing.Client.LicenseManager Licensing => licenseMan;

        internal static void RefreshLicenseInfo(ref TELBEZO.Licensing.Client.LicenseManager licenseManager, ref bool isLicensed, IWin32Window owner) =>
            GetLicense(ref licenseManager, ref isLicensed, owner);

        /// <summary>A product whose tool is free has no licensing to show or change.</summary>
        internal static bool IsLicensingHidden() => LicenseIsFree;
        internal static bool IsChangeLicensingHidden() => IsLicensingHidden();

        internal static string GetLicenseType() => (licenseMan?.LicenseTypeAcquired ?? TELBEZO.Licensing.Client.LicenseType.Unknown).ToString();
        internal static string GetLicenseInfo() => GetLicenseType();
        internal static string GetLicenseStatus() => licenseMan?.GetLicenseStatusDisplayText() ?? string.Empty;
        internal static string GetLicenseExpiration() => licenseMan?.GetGoodUntilDate() ?? string.Empty;

        /// <summary>Whether a wizard that renames feature lines is open.</summary>
        internal static bool MapperCommandActive { get; private set; }
        internal static void MapperCommandEnable() => MapperCommandActive = true;
        internal static void MapperCommandDisable() => MapperCommandActive = false;

        internal static void SendAnalytics() => EndAnalyticsSessionIfNeeded();

        #endregion

        #region Licence (TELBEZO.RET.AppLicensing, the setup and mapping windows')

        /// <summary>The keys the licence library and TELBEZO.CIM.AppLicensingUtils take from the CIM add-ins.</summary>
        private const string LicensingAuthorizationKey = "<LICENSING_AUTHORIZATION_KEY>";
        private const string ProductInfoAuthorizationKey = "D959E091-185F-49CA-A394-E7B5A9A71874";

        /// <summary>
        /// Asks the licence library for the tool's licence (a trial one for a free tool). isLicensed ends
        /// true only when a licence was granted; otherwise the manager is disposed and cleared, and an
        /// error on the way is shown.
        /// </summary>
        internal static void IsCivil3dLicensed(ref AppLicensing.LicenseManager licenseManager, ref bool isLicensed)
        {
            isLicensed = false;
            try
            {
                string folder = Path.GetDirectoryName(ThisAssembly.Location);
                AppLicensing.ProductInfo productInfo = new ProductInfoFactory(ProductInfoAuthorizationKey).CreateAndFillProductInfo(folder, ProductGuid);
                licenseManager = new AppLicensing.LicenseManager(LicensingAuthorizationKey, productInfo);
                AppLicensing.ApplicationType applicationType = productInfo.SupportsTrialLicensing && LicenseIsFree ? AppLicensing.ApplicationType.Trial : AppLicensing.ApplicationType.NamedUser;
                AppLicensing.LicenseType licenseType = licenseManager.GetProductLicense(applicationType, Name, API, Language, ThisAssembly, null);
                if (licenseType == AppLicensing.LicenseType.Unknown || licenseType == AppLicensing.LicenseType.Invalid)
                {
                    licenseManager.Dispose();
                    licenseManager = null;
                    return;
                }
                isLicensed = true;
            }
            catch (Exception ex)
            {
                ShowError(ex, "Unable to obtain a license.", null);
            }
        }

        private static Timer licensingTimer;

        /// <summary>
        /// The mapping window's licence: granted as IsCivil3dLicensed grants it, then checked every ten
        /// minutes (a lost floating licence is reported) until CleanupLicensingTimer.
        /// </summary>
        internal static void InitializeLicensing(out AppLicensing.LicenseManager licenseManager, out bool isLicensed)
        {
            licenseManager = null;
            isLicensed = false;
            IsCivil3dLicensed(ref licenseManager, ref isLicensed);
            if (!isLicensed)
                return;

            AppLicensing.LicenseManager checkedManager = licenseManager;
            licensingTimer = new Timer { Interval = 600000 };
            licensingTimer.Tick += (sender, e) =>
            {
                string message = string.Empty;
                if (!checkedManager.IsLicenseStillValid(ref message, true))
                    MessageBox.Show(message, ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            };
            licensingTimer.Start();
        }

        internal static void CleanupLicensingTimer()
        {
            licensingTimer?.Dispose();
            licensingTimer = null;
        }

        /// <summary>The mapping window needs a signed-in TELBEZO account.</summary>
        internal static void CheckProductAuthentication()
        {
            if (new TELBEZO.Authentication.AddIns.AddInAuthentication("SSO Test client - Contosocim", TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production).GetSignedInUser() == null)
                throw new Exception("Sign in to your TELBEZO account to use " + ApplicationName + ".");
        }

        /// <summary>A free tool: tells the user what the paid one adds.</summary>
        internal static void InformAboutExtendedCapabilities()
        {
            if (LicenseIsFree)
                MessageBox.Show(ApplicationName + " is running as its free edition; a licensed edition has more capabilities.",
                    ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
