/*
 * Keeps the add-in's shared static state and helpers for running inside AutoCAD: product
 * deployment data, host version details, licensing, error display, support contact and a usage
 * analytics client. ValidateAutodeskVersion fills Name, MajorVersion, Version, API and Language
 * from the running host, and ShowError, GetLicense, CoreVersion and the analytics client all read
 * those values, so it needs to run first. RequestLicense fills the shared licenseMan through
 * GetLicense and then starts an analytics session. ReleaseLicense ends the session and disposes
 * that manager. Product data and the analytics client are each built lazily on first access and
 * cached in static fields.
 */
using System;

namespace TELBEZO.CIM.CorridorMapper
{
    static partial class Common
    {
        internal static bool IsDebugMode = false;
        internal static string ProductTitle = "CIM Corridor Mapper";
        internal static string ApplicationName = "Corridor Mapper";
        internal static System.Guid ProductGuid = new System.Guid("00000000-0000-0000-0000-000000000000");
        internal static System.Windows.Forms.Form MapTargetsDialog = null;

        /// <summary>
        /// Reading this or LicenseIsFree triggers the lazy load of ProductInfo if that load has not
        /// happened yet.
        /// </summary>
        internal static string ProductDescription
            => ProductInfo.GetDescription(ProductGuid)
        ;
        internal static bool LicenseIsFree
            => ProductInfo.IsFree(ProductGuid)
        ;
        /// <summary>
        /// Loads deployment data from the folder that holds the executing assembly and caches it in
        /// productInfo. If the load yields null, the next access tries again.
        /// </summary>
        internal static TELBEZO.Products.Data.ProductDeploymentData ProductInfo
        {
            get
            {
                if (null == productInfo)
                    productInfo = TELBEZO.Products.Data.ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", System.IO.Path.GetDirectoryName((System.Reflection.Assembly.GetExecutingAssembly()).Location));
                return productInfo;
            }
        }
        private static TELBEZO.Products.Data.ProductDeploymentData productInfo = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetLocalSettingsPath()
        {
            // With AppName() returning "Corridor Mapper", the folder is
            // ApplicationData\Corridor_Mapper_Corridor Mapper.
            string settingsFolder = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Corridor_Mapper_" + AppName());
            if (!System.IO.Directory.Exists(settingsFolder))
            {
                // A failed create is swallowed and the path is still returned, so callers cannot
                // assume the folder exists.
                try
                {
                    System.IO.Directory.CreateDirectory(settingsFolder);
                }
                catch { }
            }
            return settingsFolder;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetUserGuideLocation()
        {
            // Any exception, including one raised while loading ProductInfo, becomes an empty
            // string, so callers should treat an empty result as no guide available.
            try
            {
                return ProductInfo.GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string AppName() => "Corridor Mapper";
        internal static string Name { get; set; }
        internal static string MajorVersion { get; set; }
        internal static string Version { get; set; }
        internal static string API { get; set; }
        internal static string Language { get; set; }
        /// <summary>
        /// For example, Name "AutoCAD", MajorVersion "23" and Version "1" give "AutoCAD 23 (1)".
        /// Before ValidateAutodeskVersion runs, the null parts concatenate as empty, leaving only
        /// the spaces and parentheses.
        /// </summary>
        internal static string CoreVersion => Common.Name + " " + Common.MajorVersion + " (" + Common.Version + ")";
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ModifiedBy() => "2022 Contoso Labs";
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string LicensingAppName() => "Corridor Mapper";

        /// <summary>
        /// Records host details into the shared properties and throws if the major and minor
        /// version, joined by a space, differ from the single supported label. The properties are
        /// already set when it throws, so ShowError can still report them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ValidateAutodeskVersion()
        {
            Name = "AutoCAD";

            string ModelerLabel = "23 1";

            MajorVersion = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString();
            Version = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString();
            API = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString();
            // The product LCID is turned into a culture, so Language holds its English name, such
            // as "English (United States)" for LCID 1033.
            Language = (new System.Globalization.CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid)).EnglishName;

            string ActiveModelerLabel = string.Format("{0} {1}", MajorVersion, Version);

            // For example, host version 23.1 gives "23 1" and passes, while 24.0 gives "24 0" and
            // throws "AutoCAD 24 0 is not supported by this version of the application."
            if (ModelerLabel != ActiveModelerLabel)
                throw new System.Exception(string.Format("{0} {1} is not supported by this version of the application.", Name, ActiveModelerLabel));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowError(System.Exception exception, string customMessage,
            System.Windows.Forms.IWin32Window TopForm)
        {
            System.Exception showEx = null;
            // An empty or whitespace-only message shows the original exception unchanged.
            // Otherwise the exception is wrapped with the original kept as its inner exception.
            // For example, "Unable to contact support." with the message "timeout" shows the
            // custom text, a blank line, then "timeout".
            if (string.IsNullOrEmpty(customMessage) || string.IsNullOrEmpty(customMessage.Trim()))
                showEx = exception;
            else
                showEx = new System.Exception(string.Format("{0}\r\n\r\n{1}", customMessage, exception.Message), exception);
            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(showEx, AppName(), System.Reflection.Assembly.GetExecutingAssembly(), Name, API, Language, TopForm);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ContactTelbezoSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType supportType, System.Windows.Forms.IWin32Window owner)
        {
            try
            {
                // Failures here, including the ProductInfo load, are reported through ShowError
                // with the caller's owner window instead of being propagated.
                string programName = ProductInfo.Name + " " + AppName();
                TELBEZO.Util.CommonDialogs.TELBEZOSupport.ContactSupport(
                    supportType,
                    Common.CoreVersion,
                    programName,
                    System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to contact support.", owner);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLicenseOk(TELBEZO.Licensing.Client.LicenseManager licMan)
        {
            // A null manager counts as valid. Otherwise the manager's own validity check decides.
            return licMan == null || licMan.IsLicenseStillValid(true).IsStillValid;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RequestLicense()
        {
            // GetLicense reports its own errors and leaves the flag false, so a failed lookup or a
            // timed-trial result reaches the throw below.
            bool isFreeEdition = false;
            GetLicense(ref licenseMan, ref isFreeEdition, null);
            if (!isFreeEdition)
                throw new Exception("A valid license could not be obtained.");

            // This runs only after the flag check has passed.
            StartAnalyticsSessionIfNeeded(); // for intial launch after license is validated...
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GetLicense(ref TELBEZO.Licensing.Client.LicenseManager licenseManager, ref bool isFreeEdition, System.Windows.Forms.IWin32Window owner = null)
        {
            try
            {
                // The flag is reset first, so a stale true from the caller cannot survive a
                // failure that happens before the switch.
                isFreeEdition = false;

                string pluginDllFolder = System.IO.Path.GetDirectoryName((System.Reflection.Assembly.GetExecutingAssembly()).Location);
                TELBEZO.Licensing.Client.LicenseManagerParams licParams = new TELBEZO.Licensing.Client.LicenseManagerParams(ProductGuid, pluginDllFolder,
                                                                TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production,
                                                                TELBEZO.Client.Shared.TelbezoEnvironment.DevProd,
                                                                Name, API, Language,
                                                                System.Reflection.Assembly.GetExecutingAssembly(), owner,
                                                                true, true, true);

                licenseManager = new TELBEZO.Licensing.Client.LicenseManager(LicensingAppName(), licParams, false);
                TELBEZO.Licensing.Client.LicenseType licenseType = licenseManager.GetProductLicense();
                switch (licenseType)
                {
                    // A timed-trial result disposes the new manager and hands back null with the
                    // flag still false, which makes RequestLicense throw.
                    case TELBEZO.Licensing.Client.LicenseType.FREE_TIMED_TRIAL:
                        licenseManager.Dispose();
                        licenseManager = null;
                        break;
                    // FREE, NODE_LOCKED and any other license type keep the manager and set the
                    // flag.
                    case TELBEZO.Licensing.Client.LicenseType.FREE:
                    case TELBEZO.Licensing.Client.LicenseType.NODE_LOCKED:
                    default:
                        isFreeEdition = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown with no owner window even when one was passed. The flag stays
                // false, and licenseManager may already hold the manager created above.
                Common.ShowError(ex, "Unable to obtain a license.", null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReleaseLicense()
        {
            // Analytics is ended whether or not a manager is currently held.
            EndAnalyticsSessionIfNeeded();
            // Disposing and then nulling the field means a second call skips disposal.
            if (licenseMan != null)
            {
                licenseMan.Dispose();
                licenseMan = null;
            }
        }

        /// <summary>
        /// The shared manager is filled by RequestLicense and cleared by ReleaseLicense.
        /// IsLicenseOk treats a null value as valid.
        /// </summary>
        internal static TELBEZO.Licensing.Client.LicenseManager licenseMan = null;

        #region ANALYTICS
        static TELBEZO.Analytics.Shared.IAppAnalyticsClient analyticsClient = null;
        /// <summary>
        /// The first access gathers product, app and AutoCAD host details, tries to attach the
        /// signed-in user, then creates the client and starts a session. Later accesses return the
        /// cached client.
        /// </summary>
        internal static TELBEZO.Analytics.Shared.IAppAnalyticsClient AnalyticsService
        {
            get
            {
                if (null == analyticsClient)
                {
                    string productVersion = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(System.IO.Path.GetDirectoryName((System.Reflection.Assembly.GetExecutingAssembly()).Location));
                    var telbezoProduct = new TELBEZO.Analytics.Shared.Models.TelbezoProductInfo(ProductInfo.Id, ProductInfo.Name, productVersion);
                    var telbezoApp = new TELBEZO.Analytics.Shared.Models.TelbezoAppInfo(Common.ProductGuid, AppName(), productVersion);
                    // Reads CoreVersion, API and Language, so if ValidateAutodeskVersion has not
                    // run yet these are empty or null.
                    var autodeskApp = new TELBEZO.Analytics.Shared.Models.AutodeskAppInfo(Name, CoreVersion, API, Language);
                    TELBEZO.Analytics.Shared.Models.TelbezoUserInfo telbezoUser;
                    // If fetching the signed-in user fails for any reason, analytics continues
                    // with a null user rather than failing.
                    try
                    {
                        var signedInUser = new TELBEZO.Authentication.AddIns.AddInAuthentication("SSO Test client - Contosocim", TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production).GetSignedInUser();
                        var organization = new TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo(signedInUser.OrganizationId, signedInUser.OrganizationName);
                        telbezoUser = new TELBEZO.Analytics.Shared.Models.TelbezoUserInfo(signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, organization);
                    }
                    catch
                    {
                        telbezoUser = null;
                    }
                    analyticsClient = new TELBEZO.Analytics.Client.AppAnalyticsClient(
                        "YOUR_ANALYTICS_APP_KEY",
                            telbezoApp, telbezoProduct, autodeskApp, telbezoUser);

                    analyticsClient.StartSession();
                }

                return analyticsClient;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StartAnalyticsSessionIfNeeded() => AnalyticsService?.StartSession();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndAnalyticsSessionIfNeeded() => AnalyticsService?.EndSession();
        #endregion
    }
}
