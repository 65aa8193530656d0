/*
 * Gathers the add-in's product identity, host-version check, licensing, error reporting and usage
 * analytics into one static helper. VerifyVersionInfo reads the host application's version into
 * the product code and version fields, and the display name, error dialog, license request and
 * analytics client all read those fields later. So VerifyVersionInfo should run first, or those
 * values are still null when used. Product deployment data and the analytics client are each built
 * on first request and reused.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using TELBEZO.Products.Data;
using System.IO;
using TELBEZO.Util.CommonDialogs;
using Autodesk.AutoCAD.ApplicationServices.Core;
using TELBEZO;
using TELBEZO.RET.AppLicensing;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.Analytics.Clients;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.StructureTagger
{
    static class Common
    {
        /// <summary>
        /// Starts false and nothing in this class changes it.
        /// </summary>
        internal static bool IsEnabled = false;
        internal static string AppTitle = StringResources.StringResources.GetString(1080);
        internal static string DefaultProductName = StringResources.StringResources.GetString(372);
        /// <summary>
        /// These initializers run when the class is first touched; if the resource text is not a
        /// valid GUID the constructor throws and the type fails to initialize.
        /// </summary>
        internal static Guid ProductGuid = new Guid(StringResources.StringResources.GetString(1130));
        internal static string SupportUrl = StringResources.StringResources.GetString(1206);

        #region private static Properties
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductDescription()
        {
            return GetProductData().GetDescription(ProductGuid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsProductFree()
        {
            return GetProductData().IsFree(ProductGuid);
        }

        /// <summary>
        /// Null until the first GetProductData call, then kept for the process lifetime.
        /// </summary>
        private static ProductDeploymentData _productData;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ProductDeploymentData GetProductData()
        {
            // If loading throws, the field stays null and the next call tries again; the folder is
            // the one holding the executing assembly.
            if (object.ReferenceEquals(_productData, null))
                _productData = ProductDeploymentData.LoadFromProductFolder(StringResources.StringResources.GetString(296), Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            return _productData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetUserGuideLocationOrEmpty()
        {
            try
            {
                // Any failure, including failing to load the product data itself, comes back as an
                // empty string, so callers test for empty instead of catching.
                return GetProductData().GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductName()
        {
            // Reads the same resource as DefaultProductName, but fetches it again on every call.
            return StringResources.StringResources.GetString(372);
        }

        #endregion " private static Properties "

        #region private static TELBEZO Inits ()
        #region " uses private static properties_ "

        /// <summary>
        /// This and the version fields below stay null until VerifyVersionInfo or the matching
        /// setter runs.
        /// </summary>
        private static string _productCode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductCode()
        {
            return _productCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductCode(string value)
        {
            _productCode = value;
        }

        private static string _buildNumber;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetBuildNumber()
        {
            return _buildNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBuildNumber(string value)
        {
            _buildNumber = value;
        }

        private static string _minorVersion;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetMinorVersion()
        {
            return _minorVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinorVersion(string value)
        {
            _minorVersion = value;
        }

        private static string _majorVersion;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetMajorVersion()
        {
            return _majorVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMajorVersion(string value)
        {
            _majorVersion = value;
        }

        /// <summary>
        /// VerifyVersionInfo does not set this, so it stays null unless some caller uses
        /// SetProductVariant.
        /// </summary>
        private static string _productVariant;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductVariant()
        {
            return _productVariant;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductVariant(string value)
        {
            _productVariant = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductDisplayName()
        {
            // Null parts concatenate as empty text, so before VerifyVersionInfo this yields only
            // the resource separators; with major 24 and minor 3 the numbers appear between those
            // separators.
            return GetProductCode() + StringResources.StringResources.GetString(408) + GetMajorVersion() + StringResources.StringResources.GetString(416) + GetMinorVersion() + StringResources.StringResources.GetString(422);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLicenseServerUrl()
        {
            return StringResources.StringResources.GetString(428);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductInfoKey()
        {
            return StringResources.StringResources.GetString(504);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void VerifyVersionInfo()
        {
            // The code is stored first so the mismatch message below can include it.
            SetProductCode(StringResources.StringResources.GetString(580));
            // The expected text is compared exactly, case and all, against the host version
            // formatted by the resource at 604.
            string appver = StringResources.StringResources.GetString(592);

            // Major, Minor and Build come from a System.Version, where Build is -1 if the host
            // version has none; all three are stored before the check, so they stay set even when
            // it throws.
            SetMajorVersion(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString());
            SetMinorVersion(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString());
            SetBuildNumber(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString());

            // check the version
            string where_am_i = string.Format(StringResources.StringResources.GetString(604), GetMajorVersion(), GetMinorVersion());
            if (appver != where_am_i) // we have a mismatch on the version, throw
            {
                throw new Exception(string.Format(StringResources.StringResources.GetString(622), GetProductCode(), where_am_i));
            }
        }
        #endregion "//INITIALIZE_COMMON_VARIABLES"
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowErrorDialog(Exception ex, string notes, IWin32Window owner)
        {
            Exception exUsed = null;
            // Notes that are null, empty or only whitespace count as absent, and the original
            // exception is shown unchanged.
            if (string.IsNullOrEmpty(notes) || string.IsNullOrEmpty(notes.Trim()))
            {
                exUsed = ex;
            }
            else
            {
                // The wrapper keeps the original as its inner exception, so the dialog can still
                // reach its details.
                exUsed = new Exception(string.Format(StringResources.StringResources.GetString(776), notes, ex.Message), ex);
            }

            // Identification values are read at display time, so they are null if
            // VerifyVersionInfo never ran.
            ExceptionDialog.ShowDialog(
                exUsed,
                Common.GetProductName(),
                Assembly.GetExecutingAssembly(),
                Common.GetProductCode(),
                Common.GetBuildNumber(),
                Common.GetProductVariant(),
                owner);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ContactSupport(TELBEZOSupportType supportType, IWin32Window owner)
        {
            // A failure to open support is shown in the error dialog and not passed on to the
            // caller.
            try
            { TELBEZOSupport.ContactSupport(supportType, Common.GetProductDisplayName(), Common.GetProductName(), Assembly.GetExecutingAssembly()); }
            catch (Exception ex)
            { ShowErrorDialog(ex, StringResources.StringResources.GetString(846), owner); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLicenseValid(LicenseManager appLicManager)
        {
            // A null manager counts as valid: no check is made and true is returned.
            if (appLicManager != null)
            {
                string errorMessage = string.Empty;

                // The error text the call fills in is dropped; only the boolean outcome is used.
                if (true != appLicManager.IsLicenseStillValid(ref errorMessage, true))
                {
                    return false;
                }
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TryAcquireLicense(ref LicenseManager appLicManager, ref bool licCheckOk)
        {
            try
            {
                // Cleared first so that an early return or any exception leaves it false; if a
                // later step throws, the manager already assigned to the ref stays with the
                // caller.
                licCheckOk = false;
                ProductInfo productInfo = new ProductInfoFactory(Common.GetProductInfoKey()).CreateAndFillProductInfo(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Common.ProductGuid);
                appLicManager = new LicenseManager(Common.GetLicenseServerUrl(), productInfo);
                // custom app types
                ApplicationType apptypeParam = ApplicationType.PaidApp;
                // Deciding free versus paid loads the product data if it is not cached yet.
                if (Common.IsProductFree())
                {
                    apptypeParam = ApplicationType.FreeApp;
                }
                LicenseType licenseType = appLicManager.GetProductLicense(apptypeParam, Common.GetProductCode(), Common.GetBuildNumber(), Common.GetProductVariant(), Assembly.GetExecutingAssembly(), null);

                // Only InvalidLicenseInfo fails; every other value, including any not listed,
                // falls through to success.
                switch (licenseType)
                {
                    case LicenseType.InvalidLicenseInfo:
                        // The manager is disposed and cleared, so a later IsLicenseValid on it
                        // returns true; licCheckOk being false is what records this outcome.
                        appLicManager.Dispose();
                        appLicManager = null;
                        return;

                    case LicenseType.LicenseValid:
                    case LicenseType.PerpetualLicense:
                    case LicenseType.TimedDurationLicense:
                    default:
                        break;
                }
                licCheckOk = true;
            }
            catch (Exception ex)
            {
                // Errors are shown without an owner window and not rethrown, leaving licCheckOk
                // false.
                ShowErrorDialog(ex, StringResources.StringResources.GetString(886), null);
            }
        }

        /// <summary>
        /// Built once on first request and reused by the session start and end calls.
        /// </summary>
        private static AppSessionAnalyticsClient _analyticsClient;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AppSessionAnalyticsClient GetAnalyticsClient()
        {
            if (_analyticsClient == null)
            {
                // Product code, build and variant are captured when the client is first built, so
                // values set after that are not picked up.
                var appInfo = new TelbezoAppInfo(Common.ProductGuid, Common.GetProductName(), Assembly.GetExecutingAssembly().GetName().Version.ToString());
                var productInfo = new TelbezoProductInfo(GetProductData().Id, GetProductData().Name, GetProductData().VersionName);
                var appInfoAd = new AutodeskAppInfo(Common.GetProductCode(), Common.GetProductDisplayName(), Common.GetBuildNumber(), Common.GetProductVariant());
                IAuthenticationTools authTools = new AuthenticationTools(StringResources.StringResources.GetString(928));
                _analyticsClient = new AppSessionAnalyticsClient(StringResources.StringResources.GetString(1004), appInfo, productInfo, appInfoAd, authTools);
            }
            return _analyticsClient;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartAnalyticsSession()
        {
            // The first call creates the client through GetAnalyticsClient before starting the
            // session.
            GetAnalyticsClient()?.StartSession(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndAnalyticsSession()
        {
            // Ends the session on the cached client; calling this before any start still creates a
            // client first.
            GetAnalyticsClient()?.EndSession();
        }
    }
}
