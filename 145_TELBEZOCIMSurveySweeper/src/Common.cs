/*
 * Holds the plug-in's shared product, host, licensing and analytics state, all kept in static
 * fields. VerifyHostVersion fills the product name, version, build and locale from the running
 * AutoCAD host and throws on a mismatched host. AcquireLicense and GetAnalyticsClient read those
 * values, so VerifyHostVersion has to run first or they pass nulls along. Product deployment data
 * and the analytics client are each built on first use and then reused. Errors are shown to the
 * user through ShowExceptionDialog, which adds an optional context line.
 */
#region Namespaces

using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Diagnostics;

using Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using TELBEZO;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.Products.Data;
using TELBEZO.RET;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
#endregion

namespace TELBEZO.CIM.SurveySweeper {
    internal static class Common {
        #region Constants

        internal static bool IsEnabled = false;

        internal static string DefaultTitle = ".pdd";
        internal static string ApplicationName = CIM.Common.PluginName;
        internal static Guid ProductId = new Guid("F3DB4A3E-4CA2-4A06-9574-584A3D4F6A21");
        
        private static ProductDeploymentData productDeploymentData = null;
        /// <summary>
        /// Set only through the setters below, which VerifyHostVersion calls; each stays null until
        /// then.
        /// </summary>
        private static string AppProductName = null;
        private static string AppBuildNumber = null;
        private static string AppMajorVersion = null;
        private static string AppMinorVersion = null;
        private static string AppLocaleName = null;
        private static TELBEZO.Analytics.Clients.AppSessionAnalyticsClient analyticsClient = null;

        #endregion

        #region Methods

        internal static string GetProductDescription() {
            return GetProductData().GetDescription(ProductId);
        }

        internal static bool IsProductFree() {
            return GetProductData().IsFree(ProductId);
        }

        /// <summary>
        /// Loads the deployment data from the folder holding this assembly and caches it. If
        /// loading throws, the field stays null and the next call tries again.
        /// </summary>
        internal static ProductDeploymentData GetProductData() {
            if (productDeploymentData == null) {
                productDeploymentData = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            }

            return productDeploymentData;
        }

        /// <summary>
        /// Any exception, including a failed first load of the product data, gives an empty string
        /// instead of a path.
        /// </summary>
        internal static string GetUserGuidePath() {
            try {
                return GetProductData().GetUserGuideLocation();
            }
            catch {
                return string.Empty;
            }
        }

        internal static string GetApplicationName() {
            return CIM.Common.PluginName;
        }

        internal static string GetProductName() {
            return AppProductName;
        }

        internal static void SetProductName(string value) {
            AppProductName = value;
        }

        internal static string GetBuildNumber() {
            return AppBuildNumber;
        }

        internal static void SetBuildNumber(string value) {
            AppBuildNumber = value;
        }

        internal static string GetMajorVersion() {
            return AppMajorVersion;
        }

        internal static void SetMajorVersion(string value) {
            AppMajorVersion = value;
        }

        internal static string GetMinorVersion() {
            return AppMinorVersion;
        }

        internal static void SetMinorVersion(string value) {
            AppMinorVersion = value;
        }

        internal static string GetLocaleName() {
            return AppLocaleName;
        }

        internal static void SetLocaleName(string value) {
            AppLocaleName = value;
        }

        /// <summary>
        /// Null parts become empty text, so before VerifyHostVersion this returns " ." instead of
        /// throwing. With product name P, major 25 and minor 0 it gives "P 25.0".
        /// </summary>
        internal static string GetProductVersionString() {
            return GetProductName() + " " + GetMajorVersion() + "." + GetMinorVersion();
        }

        internal static string GetLicenseSource() {
            return CIM.Common.TelbezoRegAppIdGroup;
        }

        internal static string GetProductInfoSource() {
            return CIM.Common.TelbezoRegAppProductCodeGroup;
        }

        /// <summary>
        /// The version fields are set before the check, so they keep the host's values even when
        /// the host is refused and the method throws.
        /// </summary>
        internal static void VerifyHostVersion() {
            SetProductName(GetProductDescription());
            // The AutoCAD/Civil 3D release this build supports (2025, internal version 25.0, as its product
            // data names it); a host of any other major.minor is refused below.
            string appVer = "25.0";
            SetMajorVersion(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString());
            SetMinorVersion(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString());
            SetBuildNumber(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString());
            SetLocaleName(new CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid).EnglishName);

            // Built from the same Major and Minor as the stored fields, so a 24.3 host gives
            // "24.3". That does not equal "25.0", so the exception is thrown and its message shows
            // "24.3".
            string appAcadVer = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major + "." + Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor;
            if (appVer != appAcadVer) {
                throw new System.Exception(string.Format("The current version of {0} does not support this version of AutoCAD/Civil 3D. " + Environment.NewLine + "Please update your application to {0} {1}.", GetProductName(), appAcadVer));
            }
        }

        internal static void ShowExceptionDialog(System.Exception ex, string exceptionMsg, System.Windows.Forms.IWin32Window owner) {
            System.Exception newEx = null;
            // A null, empty or whitespace-only message passes the original exception through
            // unchanged.
            if (string.IsNullOrEmpty(exceptionMsg) || string.IsNullOrEmpty(exceptionMsg.Trim())) {
                newEx = ex;
            } else {
                // Wraps the original exception as the inner exception, so the dialog shows the
                // context line first and then the original message on the next line, for example
                // "License Check Error:".
                newEx = new System.Exception($"{exceptionMsg}{Environment.NewLine}{ex.Message}", ex);
            }
            ExceptionDialog.ShowDialog(newEx, GetApplicationName(), Assembly.GetExecutingAssembly(), GetMajorVersion() + "." + GetMinorVersion(), GetBuildNumber(), GetLocaleName(), owner);
        }

        /// <summary>
        /// A null manager counts as valid. Otherwise the manager's own validity check decides, and
        /// the expiry message it fills in is discarded.
        /// </summary>
        internal static bool IsLicenseValid(LicenseManager lm) {

            if (lm != null) {
                string expiryDateMsg = string.Empty;
                bool returnValue = lm.IsLicenseStillValid(ref expiryDateMsg, true);
                if (!returnValue) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// hasProductLicense is reset to false first and becomes true only when the switch is
        /// passed without an early return. It depends on the product name, build and locale that
        /// VerifyHostVersion sets.
        /// </summary>
        internal static void AcquireLicense(ref LicenseManager lm, ref bool hasProductLicense) {

            try {
                hasProductLicense = false;
                ProductInfo productInfo = new ProductInfoFactory(GetProductInfoSource()).CreateAndFillProductInfo(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), ProductId);
                lm = new LicenseManager(GetLicenseSource(), productInfo);
                // A product whose deployment data marks it free asks for a trial license. Every
                // other product asks for a named-user license.
                ApplicationType appType = ApplicationType.NamedUser;
                if (Common.IsProductFree()) {
                    appType = ApplicationType.Trial;
                }

                LicenseType licenseType = lm.GetProductLicense(appType, Common.GetProductName(), Common.GetBuildNumber(), Common.GetLocaleName(), Assembly.GetExecutingAssembly(), null);

                // Only Unknown and Invalid reject the license. Every other value, listed here or
                // not, falls through to granting it.
                switch (licenseType) {
                    case LicenseType.Trial:
                        break;
                    case LicenseType.Paid:
                        break;
                    case LicenseType.Grace:
                        break;
                    case LicenseType.NetworkAdmin:
                        break;
                    case LicenseType.Unknown:
                        // The rejected manager is disposed and cleared, so the caller gets a null
                        // lm with hasProductLicense still false.
                        lm.Dispose();
                        lm = null;
                        return;
                    case LicenseType.Invalid:
                        lm.Dispose();
                        lm = null;
                        return;
                    default:
                        break;
                }

                hasProductLicense = true;
            }
            catch (System.Exception ex) {
                ShowExceptionDialog(ex, "License Check Error:", null);
            }
        }

        /// <summary>
        /// Builds the client once, from the host values set by VerifyHostVersion, and caches them.
        /// If those were still null on the first call, the client keeps the nulls.
        /// </summary>
        internal static TELBEZO.Analytics.Clients.AppSessionAnalyticsClient GetAnalyticsClient()
        {
            if(analyticsClient == null)
            {
                Analytics.Shared.Models.TelbezoAppInfo telbezoAppInfo = new Analytics.Shared.Models.TelbezoAppInfo(
                Common.ProductId,
                Common.GetApplicationName(),
                FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion ??
                Assembly.GetExecutingAssembly().GetName().Version.ToString()
                );
                Analytics.Shared.Models.TelbezoProductInfo telbezoProductInfo = new Analytics.Shared.Models.TelbezoProductInfo(
                    Common.GetProductData().Id, Common.GetProductData().Name, Common.GetProductData().VersionName
                );
                Analytics.Shared.Models.AutodeskAppInfo autodeskAppInfo = new Analytics.Shared.Models.AutodeskAppInfo(
                    Common.GetProductName(),
                    Common.GetProductVersionString(),
                    Common.GetBuildNumber(),
                    Common.GetLocaleName()
                );

                Authentication.AuthenticationTools authenticationTools = new Authentication.AuthenticationTools("https://login.example/.well-known/openid-configuration");

                analyticsClient = new Analytics.Clients.AppSessionAnalyticsClient(
                    "https://analytics.example/Dev",
                    telbezoAppInfo,
                    telbezoProductInfo,
                    autodeskAppInfo,
                    authenticationTools
                );
            }

            return analyticsClient;
        }

        /// <summary>
        /// Both session calls share the same cached client, so a session is started and ended
        /// against the same instance.
        /// </summary>
        internal static void StartAnalyticsSession()
        {
            GetAnalyticsClient()?.StartSession();
        }

        internal static void EndAnalyticsSession()
        {
            GetAnalyticsClient()?.EndSession();
        }

        #endregion
    }
}
