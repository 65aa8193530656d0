/*
 * Holds process-wide static state and helpers for an AutoCAD add-in: session flags, export column
 * order, the cached AutoCAD version and locale strings, and lazily built deployment, license and
 * analytics objects. InitApplicationUsingVersion fills the product short name and the version and
 * locale strings, which licensing, the exception dialog, support contact, ProductDisplayVersion
 * and the analytics client all read, so it must run before them; RunLayerBoss calls it first. The
 * deployment data and the analytics client are each created on first access and cached in static
 * fields. The analytics client keeps the strings it was built with, so reading it before
 * initialisation caches null values. Licensing goes through GetProductLicense, which hands a
 * manager back by ref only when the license is not invalid.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Internal;
using TELBEZO.Analytics.Clients;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication;
using TELBEZO.SELTEVIA.AppLicensingUtils;
using TELBEZO.Products.Data;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.SELTEVIA.LayerBoss
{
    internal static class Common
    {
        #region Private Variables

        /// <summary>
        /// Chooses how RunLayerBoss shows the report form: true gives a modeless Show, false gives
        /// a modal ShowDialog.
        /// </summary>
        internal static bool LayerBossInDialogMode = false;

        internal static string CurrentTBLFilePath = "";
        internal static string CurrentTBLFileDirectory = "";

        /// <summary>
        /// Key shared by the deployment lookups (CorporateID, CorporateIsFree), the license product
        /// info and the analytics app info.
        /// </summary>
        internal static Guid LayerBossAppGuid = new Guid("{00000000-0000-0000-0000-000000000000}");

        /// <summary>
        /// Backing cache for ProductDeploymentInfo; it stays null until the first successful load.
        /// </summary>
        private static ProductDeploymentData ProductDeploymentData = null;
        internal static ExportObjectLayerForm LayerReport = null;
        internal static UserCommand TemplateArguements = UserCommand.None;

        /// <summary>
        /// Five report type name slots; unlike ExportColumnNames, ResetGlobals does not touch them.
        /// </summary>
        internal static string[] ReportTypeNames = new string[] { "", "", "", "", "" };
        /// <summary>
        /// Twelve export column name slots, one for each ColumnIndex0 to ColumnIndex11 field;
        /// ResetGlobals replaces the whole array, so code holding the old array reference keeps the
        /// old names.
        /// </summary>
        internal static string[] ExportColumnNames = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };

        /// <summary>
        /// Mutable column positions that start as the identity order 0 to 11 and are restored to
        /// that order by ResetGlobals.
        /// </summary>
        internal static int ColumnIndex0 = 0;
        internal static int ColumnIndex1 = 1;
        internal static int ColumnIndex2 = 2;
        internal static int ColumnIndex3 = 3;
        internal static int ColumnIndex4 = 4;
        internal static int ColumnIndex5 = 5;
        internal static int ColumnIndex6 = 6;
        internal static int ColumnIndex7 = 7;
        internal static int ColumnIndex8 = 8;
        internal static int ColumnIndex9 = 9;
        internal static int ColumnIndex10 = 10;
        internal static int ColumnIndex11 = 11;
        #endregion Private Variables

        #region Internal Properties

        #region ProductDeploymentData Related

        /// <summary>
        /// Both corporate properties go through ProductDeploymentInfo, so reading either one may
        /// trigger the deployment file load.
        /// </summary>
        internal static string CorporateID
        {
            get
            {
                return ProductDeploymentInfo.GetDescription(LayerBossAppGuid);
            }
        }

        internal static bool CorporateIsFree
        {
            get
            {
                return ProductDeploymentInfo.IsFree(LayerBossAppGuid);
            }
        }

        /// <summary>
        /// This property is the ONLY way of accessing the <see cref="ProductDeploymentData"/> class.
        /// This is a special read-only property that will AUTOMATICALLY load the
        /// deployment file from the deoplyment code folder, WHEN the first attempt to retrieve it
        /// is made.  Therefore, this property, and its associated object is ONLY available AFTER this file,
        /// "ProductDeployment.{productGUID}", has been created. 
        /// </summary>
        internal static ProductDeploymentData ProductDeploymentInfo
        {
            get
            {
                // Loads from the folder of the executing assembly using a fixed product key; if
                // the load yields null, the next access tries again.
                if (Common.ProductDeploymentData == null)
                    ProductDeploymentData = ProductDeploymentData.LoadFromProductFolder(
                        "{15B3A25C-979A-4420-88C3-6CC6B7795DA2}",
                        System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

                return ProductDeploymentData;
            }
        }

        /// <summary>
        /// This method attempts to retireve the user guide that is specific to this
        /// deployment.
        /// </summary>
        internal static string GetUserGuideLocation()
        {
            // Any exception, including one from the lazy deployment load, becomes an empty string,
            // so callers must treat empty as "no guide available".
            try
            {
                return Common.ProductDeploymentInfo.GetUserGuideLocation();
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }
        #endregion ProductDeploymentData Related

        internal static bool RegisterNewRecord
        {
            get
            {
                return m_RegisterNewRecord;
            }
            set
            {
                m_RegisterNewRecord = value;
            }
        }

        internal static bool DeleteFromExplorer
        {
            get
            {
                return m_DeleteFromExplorer;
            }
            set
            {
                m_DeleteFromExplorer = value;
            }
        }

        internal static string ActiveKeyRecord
        {
            get
            {
                return m_ActiveKeyRecord;
            }
            set
            {
                m_ActiveKeyRecord = value;
            }
        }

        internal static string ProductShortName
        {
            get { return m_ProductShortName; }
            set { m_ProductShortName = value; }
        }

        internal static string AutoCADBuildVersion
        {
            get { return m_LayerBossAutoCADRelBuildVersionString; }
            set { m_LayerBossAutoCADRelBuildVersionString = value; }
        }

        internal static string AutoCADMinorVersion
        {
            get { return m_LayerBossAutoCADMinorVersionString; }
            set { m_LayerBossAutoCADMinorVersionString = value; }
        }

        internal static string AutoCADMajorVersion
        {
            get { return m_LayerBossAutoCADMajorVersionString; }
            set { m_LayerBossAutoCADMajorVersionString = value; }
        }

        internal static string AutoCADLocale
        {
            get { return m_LayerBossOSLocaleString; }
            set { m_LayerBossOSLocaleString = value; }
        }

        /// <summary>
        /// Determines if the command is currently registered in AutoCAD
        /// </summary>
        /// <returns>True/False</returns>
        internal static bool IsCommandInUse
        {
            get
            {
                // Any non-default CommandTypeFlags value from the lookup counts as registered.
                if (Utils.IsCommandNameInUse("") != default(CommandTypeFlags))
                    return true;
                return false;
            }
        }
        #endregion Internal Properties

        #region Methods

        /// <summary>
        /// Return the product name used for support, errors and the data folders
        /// </summary>
        internal static string GetProductName()
        {
            return "";
        }

        /// <summary>
        /// Launch the Layer Boss report dialog
        /// </summary>
        internal static Form RunLayerBoss()
        {
            // Runs the version check first, so a mismatched AutoCAD release throws before any form
            // is shown.
            InitApplicationUsingVersion();

            // User launching in dialog mode
            if (Common.LayerBossInDialogMode)
            {
                // Modeless: returns at once and the form stays open alongside the editor.
                LayerReport.Show();
            }
            else
            {
                // Modal: blocks until the user closes the form, so the returned form is already
                // closed.
                LayerReport.ShowDialog();
            }

            return LayerReport;
        }

        /// <summary>
        /// Reset the session flags and the export column settings
        /// </summary>
        internal static void ResetGlobals()
        {
            // Clears both session flags before restoring the default column order and names.
            RegisterNewRecord = false;
            DeleteFromExplorer = false;
            ColumnIndex0 = 0;
            ColumnIndex1 = 1;
            ColumnIndex2 = 2;
            ColumnIndex3 = 3;
            ColumnIndex4 = 4;
            ColumnIndex5 = 5;
            ColumnIndex6 = 6;
            ColumnIndex7 = 7;
            ColumnIndex8 = 8;
            ColumnIndex9 = 9;
            ColumnIndex10 = 10;
            ColumnIndex11 = 11;
            // A fresh array of twelve names, matching the twelve column index fields reset above.
            ExportColumnNames = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };
        }

        /// <summary>
        /// Return the folder path where we write share copies of the corporate settings
        /// </summary>
        internal static string GetCorporateDataDirectory()
        {
            // Shared machine-wide folder under CommonApplicationData, as opposed to the per-user
            // ApplicationData folder below.
            string fldr = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Layer Boss" + GetProductName());

            if (!Directory.Exists(fldr))
            {
                // Creation failures (for example, no write access) are swallowed.
                try
                {
                    Directory.CreateDirectory(fldr);
                }
                catch
                {
                }
            }
            // The path is returned whether or not the folder exists, so callers must cope with a
            // missing directory.
            return fldr;
        }

        /// <summary>
        /// Return the folder path where we write the current users copies of the corporate settings, 
        /// unless they modify them and then save them explicitly
        /// </summary>
        internal static string GetUserDataDirectory()
        {
            // Per-user roaming folder; the same swallow-and-return rule as the corporate folder
            // applies.
            string fldr = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Layer Boss" + GetProductName());

            if (!Directory.Exists(fldr))
            {
                try
                {
                    Directory.CreateDirectory(fldr);
                }
                catch
                {
                }
            }
            return fldr;
        }

        /// <summary>
        /// Return the corporate id used by the license manager
        /// </summary>
        internal static string GetLicenseCorporateId()
        {
            return "{00000000-0000-0000-0000-000000000000}";
        }

        /// <summary>
        /// Return the license file name for this product
        /// </summary>
        internal static string GetLicenseFilename()
        {
            return "{00000000-0000-0000-0000-000000000000}";
        }

        /// <summary>
        /// Confirm whether we are running the correct version of AutoCAD, and that
        /// I haven't deployed incorrectly
        /// </summary>
        internal static void InitApplicationUsingVersion()
        {
            Common.ProductShortName = "Shared";
            // The expected "major.minor" string that the running AutoCAD version must match.
            string hlpfileVerString = LayerBossConstants.AutoCADVersionForHelp;

            AutoCADMajorVersion = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString();
            AutoCADMinorVersion = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString();
            AutoCADBuildVersion = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString();
            // Turns AutoCAD's product LCID into a culture's English name; for example, LCID 1033
            // gives "English (United States)".
            AutoCADLocale = new CultureInfo((int)Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid).EnglishName;

            // Override the AutoCAD active version, as the version/build are wrong
            //  when using AutoCAD versions, with hot-fixes..
            string helpfileVersionString = string.Format("{0}.{1}", AutoCADMajorVersion, AutoCADMinorVersion);

            // Only major and minor are compared, so hot-fix releases that differ only in build
            // still pass; for example, Version 24.3 with any build gives "24.3".
            if (hlpfileVerString != helpfileVersionString)
            {
                throw new System.Exception(string.Format("{0} is NOT set up for exercises with AutoCAD version: '{1}', therefore cannot continue.", ProductShortName, helpfileVersionString));
            }
        }

        /// <summary>
        /// Display an exception, optionally prefixed with additional message text.
        /// </summary>
        internal static void ShowException(System.Exception theException, string addMessageText, System.Windows.Forms.IWin32Window parent)
        {
            System.Exception ex = null;
            // A null, empty or whitespace-only prefix shows the original exception unchanged.
            if ((string.IsNullOrEmpty(addMessageText)) || (string.IsNullOrEmpty(addMessageText.Trim())))
            {
                ex = theException;
            }
            else
            {
                // Wraps the original as the inner exception; prefix "ShowSupport() routine" with
                // message "X" shows "ShowSupport() routine ... X".
                ex = new System.Exception(string.Format("{0} ... {1}", addMessageText, theException.Message), theException);
            }

            // Passes the cached short name, build and locale, so these are null if
            // InitApplicationUsingVersion has not run.
            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(ex,
                                                GetProductName(),
                                                Assembly.GetExecutingAssembly(),
                                                ProductShortName,
                                                AutoCADBuildVersion,
                                                AutoCADLocale, parent);
        }

        ///<summary>Launch the support form. </summary>
        internal static void ShowSupport(TELBEZOSupportType type, IWin32Window parent)
        {
            try
            {
                // ProductDisplayVersion is built from the cached strings, so it is only meaningful
                // after initialisation.
                TELBEZOSupport.ContactSupport(type, ProductDisplayVersion, GetProductName(), Assembly.GetExecutingAssembly());
            }
            catch (System.Exception ex)
            {
                // Failures are reported through the same exception dialog, owned by the caller's
                // window.
                ShowException(ex, "ShowSupport() routine", parent);
            }
        }

        /// <summary>
        /// This method confirms that the current license is still valid
        /// </summary>
        /// <param name="licenseManager"></param>
        /// <returns>
        /// True/False - Is the license still valid
        /// </returns>
        internal static bool ShowMyAccount(LicenseManager licenseManager)
        {
            // A null manager counts as valid, so callers without a license manager are never
            // blocked.
            if (null != licenseManager)
            {
                string msg = string.Empty;
                // The message filled in by the check is discarded; only the boolean result is
                // used.
                if (!licenseManager.IsLicenseStillValid(ref msg))
                    return false;
            }

            return true;
        }

        internal static void GetProductLicense(ref LicenseManager licenseManager, ref bool validLicense)
        {
            try
            {
                // Set before any work, so an exception anywhere below leaves the flag false.
                validLicense = false;
                ProductInfo productInfo = new ProductInfoFactory(GetLicenseFilename()).CreateAndFillProductInfo(
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), LayerBossAppGuid);

                licenseManager = new LicenseManager(GetLicenseCorporateId(), productInfo);

                // A deployment marked free requests the FreeFDO application type; otherwise it
                // requests RetailOnly.
                ApplicationType appType = ApplicationType.RetailOnly;
                if (Common.CorporateIsFree)
                    appType = ApplicationType.FreeFDO;
                LicenseType licenseType = licenseManager.GetProductLicense(appType, ProductShortName, AutoCADBuildVersion, AutoCADLocale, Assembly.GetExecutingAssembly(), null);

                // Only Invalid is treated as a failure; every other LicenseType counts as a valid
                // license.
                switch (licenseType)
                {
                    // Disposes the manager and nulls the caller's reference, so a failed license
                    // never leaves a live manager behind.
                    case LicenseType.Invalid:
                        licenseManager.Dispose();
                        licenseManager = null;

                        return;

                    default:
                        validLicense = true;
                        return;
                }
            }
            catch (System.Exception ex)
            {
                // If the exception comes after the manager was created, the caller's reference
                // still holds it while validLicense stays false; the dialog has no owner window.
                ShowException(ex, "GetProductLicense(::", null);
            }
        }


        /// <summary>
        /// Retrieve the Analytics client for the current session.
        /// </summary>
        internal static AppSessionAnalyticsClient AppAnalytics
        {
            get
            {
                // Built once per process; later changes to the version or locale strings do not
                // reach the cached client.
                if (m_AppAnalytics == null)
                {
                    // Uses the file version of the assembly and falls back to the assembly version
                    // when the file version is null.
                    TelbezoAppInfo appInfo = new TELBEZO.Analytics.Shared.Models.TelbezoAppInfo(
                            LayerBossAppGuid, 
                            GetProductName(), 
                            System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location)?.FileVersion ?? System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

                    TelbezoProductInfo productInfo = new TelbezoProductInfo(
                            ProductDeploymentInfo.Id,
                            ProductDeploymentInfo.Name,
                            ProductDeploymentInfo.VersionName);

                    // Reads the cached AutoCAD strings, so reading this property before
                    // InitApplicationUsingVersion stores null values in the client for good.
                    AutodeskAppInfo autodeskAppInfo = new AutodeskAppInfo(
                            ProductShortName,
                            ProductDisplayVersion,
                            AutoCADBuildVersion,
                            AutoCADLocale);

                    var authTools = new TELBEZO.Authentication.AuthenticationTools("TELBEZO.SELTEVIA.LayerBoss");

                    // Combines app, deployment product and AutoCAD host details with
                    // authentication tools into one session client.
                    m_AppAnalytics = new AppSessionAnalyticsClient("PRB", appInfo,
                        productInfo, autodeskAppInfo, authTools);
                }
                return m_AppAnalytics;
            }
        }

        /// <summary>
        /// Start analytics session for the application
        /// </summary>
        internal static void StartAnalyticsSession()
        {
            // Creates the client on first use, then starts its session; call EndAnalyticsSession
            // to close it.
            AppAnalytics?.StartSession();
        }

        /// <summary>
        /// End analytics session for the application
        /// </summary>
        internal static void EndAnalyticsSession()
        {
            AppAnalytics?.EndSession();
        }
        #endregion Methods

        #region Private Variables

        internal static string AcadReleaseLocale = "";

        internal static string AutoCadReleaseString = "C3D";

        private static bool m_RegisterNewRecord;
        private static bool m_DeleteFromExplorer;

        /// <summary>
        /// The fields below back the properties above, stay null until assigned, and are mostly
        /// filled by InitApplicationUsingVersion.
        /// </summary>
        private static string m_ActiveKeyRecord = null;

        private static string m_ProductShortName = null;
        private static string m_LayerBossAutoCADRelBuildVersionString = null;
        private static string m_LayerBossAutoCADMinorVersionString = null;
        private static string m_LayerBossAutoCADMajorVersionString = null;
        private static string m_LayerBossOSLocaleString = null;

        private static TELBEZO.Analytics.Clients.AppSessionAnalyticsClient m_AppAnalytics = null;
        #endregion Private Variables

        #region Version Constant

        internal static string ProductDisplayVersion
        {
            // Example: short name "Shared" with AutoCAD 24.3 gives "Shared 24.3".
            get { return ProductShortName + " " + AutoCADMajorVersion + "." + AutoCADMinorVersion; }
        }
        #endregion Version Constant
    }
}
