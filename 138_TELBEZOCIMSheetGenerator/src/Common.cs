/*
 * Shared static helpers for the sheet generator running inside AutoCAD: lazy-loaded deployment
 * data, product and version fields, data folders, message and exception dialogs, licensing and
 * session analytics. Reinitialize fills the product name, version and language fields that
 * ConnectionString, ShowException, GetLicenseManager and the analytics client all read, so it
 * should run before them; ShowFormBrowser calls it first. Deployment data and the analytics client
 * are created on first use and cached in static fields for the session.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using TELBEZO.Analytics.Clients;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.Products.Data;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static class Common
    {
        internal static bool mbFirstTimeLoaded = true;
        internal static string msSheetGeneratorDialogOptionName = "SheetGeneratorDialogOption";
        internal static string msSheetGeneratorLayoutName = "CS_";
        /// <summary>
        /// Product key passed to the deployment-data lookups, the product-info factory and the
        /// analytics app info.
        /// </summary>
        internal static Guid guidCTCPRODUCTID = new Guid("00000000-0000-0000-0000-000000000000");
        private static ProductDeploymentData mProductDeploymentData;
        private static Form mFormBrowser;
        private static ACADWindowHandle mACADMain;
        private static string msProductName;
        private static string currentProductVersion;
        private static string currentProductMajorVersion;
        private static string currentProductMinorVersion;
        private static string prjectLanguage;
        private static AppSessionAnalyticsClient _appSessionAnalyticsClient;

        internal static string ProductVersion_GenPrjName => DefaultProductDeploymentData.GetDescription(guidCTCPRODUCTID);

        internal static bool IsProductVersionGenPrjName => DefaultProductDeploymentData.IsFree(guidCTCPRODUCTID);

        /// <summary>
        /// Loaded on first access from the folder holding this assembly and cached; if loading
        /// returns null, the next access tries again.
        /// </summary>
        internal static ProductDeploymentData DefaultProductDeploymentData
        {
            get
            {
                if (mProductDeploymentData == null)
                {
                    mProductDeploymentData = ProductDeploymentData.LoadFromProductFolder("CIM_AUTO_SME2_KU_S",
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

                }
                return mProductDeploymentData;
            }
        }

        /// <summary>
        /// Any failure, including a failure to load the deployment data, yields an empty string
        /// instead of an exception.
        /// </summary>
        internal static string GetHelpFileName()
        {
            try
            {
                return DefaultProductDeploymentData.GetUserGuideLocation();
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// Absolute tolerance of 1e-8, so IsEqual(1.0, 1.000000005) is true (difference 5e-9) while
        /// IsEqual(1.0, 1.00000002) is false.
        /// </summary>
        internal static bool IsEqual(double a, double b)
        {
            return Math.Abs(a - b) < 0.00000001;
        }

        internal static string GetPrefix()
        {
            return "CS_";
        }

        /// <summary>
        /// Only one form is tracked; showing a new one hides and disposes the previous one if it is
        /// still alive. Reinitialize runs first, so a version mismatch throws before the old form
        /// is touched.
        /// </summary>
        internal static void ShowFormBrowser(Form frm, bool modeless)
        {
            Reinitialize();
            if (mFormBrowser != null && !mFormBrowser.IsDisposed)
            {
                mFormBrowser.Hide();
                mFormBrowser.Dispose();
            }

            mFormBrowser = frm;
            // The AutoCAD main-window handle is created once and reused as owner for every
            // modeless form.
            if (mACADMain == null)
            {
                mACADMain = new ACADWindowHandle();
            }
            if (modeless)
            {
                mFormBrowser.Show(mACADMain);
            }
            else
            {
                // The modal path calls ShowDialog without an owner and blocks until the form
                // closes.
                mFormBrowser.ShowDialog();
            }
        }

        internal static string ProductName
        {
            get { return msProductName; }
            set { msProductName = value; }
        }

        internal static string ProductVersion
        {
            get { return currentProductVersion; }
            set { currentProductVersion = value; }
        }

        internal static string ProductMajorVersion
        {
            get { return currentProductMajorVersion; }
            set { currentProductMajorVersion = value; }
        }

        internal static string ProductMinorVersion
        {
            get { return currentProductMinorVersion; }
            set { currentProductMinorVersion = value; }
        }

        internal static string ProjectLanguage
        {
            get { return prjectLanguage; }
            set { prjectLanguage = value; }
        }

        /// <summary>
        /// Joins name, major and minor version with semicolons and a trailing one, e.g.
        /// "SheetGenerator;&lt;major&gt;;&lt;minor&gt;;". Parts are empty if Reinitialize has not
        /// run yet.
        /// </summary>
        internal static string ConnectionString
        {
            get
            {
                return ProductName
                       + ";"
                       + ProductMajorVersion
                       + ";"
                       + ProductMinorVersion
                       + ";";
            }
        }

        /// <summary>
        /// Folder under the machine-wide application data path, named with the "CS_" prefix. A
        /// failed create is swallowed, so callers may get a path that does not exist.
        /// </summary>
        internal static string GetCommonApplicationDataFolder()
        {
            string commonFolder = Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
                "TELBEZO" + GetPrefix());
            if (!Directory.Exists(commonFolder))
            {
                try
                {
                    Directory.CreateDirectory(commonFolder);
                }
                catch
                {
                }
            }
            return commonFolder;
        }

        /// <summary>
        /// Same as the common folder but under the current user's roaming application data;
        /// creation errors are also ignored.
        /// </summary>
        internal static string GetUserApplicationDataFolder()
        {
            string userFolder = Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "TELBEZO" + GetPrefix());
            if (!Directory.Exists(userFolder))
            {
                try
                {
                    Directory.CreateDirectory(userFolder);
                }
                catch
                {
                }
            }
            return userFolder;
        }

        /// <summary>
        /// Product fields are assigned before the version check, so the error message can name the
        /// running version and the fields stay filled even when it throws.
        /// </summary>
        internal static void Reinitialize()
        {
            ProductName = "SheetGenerator";
            string actualVer = "21 0";

            ProductMajorVersion = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString();
            ProductMinorVersion = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString();
            ProductVersion = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString();
            ProjectLanguage = new
                System.Globalization.CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker
                    .ProductLcid)?.EnglishName;
            // The running major and minor numbers are joined with a space and must match the fixed
            // string above exactly, otherwise the method throws and the layout switch below is
            // skipped.
            string expectedVer = string.Format("{0} {1}", ProductMajorVersion, ProductMinorVersion);
            if (actualVer != expectedVer)
            {
                throw new Exception(string.Format("{0} is not the right dll for this version of AutoCAD. Please use {1}.",
                    ProductName, expectedVer));
                
            }
            // Leaves the drawing in model space whenever this runs, including before every form
            // shown through ShowFormBrowser.
            if (LayoutManager.Current.CurrentLayout != "Model")
            {
                LayoutManager.Current.CurrentLayout = "Model";
            }
        }

        /// <summary>
        /// Shown with the "Warning" title and the error icon, and only when showMessage is true.
        /// </summary>
        internal static void ShowWarningMessage(string message, bool showMessage = true)
        {
            if (showMessage)
            { ShowMessage(message, "Warning", MessageBoxIcon.Error); }
        }

        internal static void ShowMessage(string message, string title, MessageBoxIcon messageBoxIcon)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, messageBoxIcon);
        }

        internal static void ShowMessage(string message)
        {
            ShowMessage(message, "Information", MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// A null, empty or whitespace-only message shows the original exception unchanged;
        /// otherwise it is wrapped with the message and the original text, keeping the original as
        /// inner exception.
        /// </summary>
        internal static void ShowException(Exception ex, string message, IWin32Window owner)
        {
            Exception finalEx = null;

            if (string.IsNullOrEmpty(message) || string.IsNullOrEmpty(message.Trim()))
            {
                finalEx = ex;
            }
            else
            {
                finalEx = new Exception(string.Format("{0}\nError message: {1}", message, ex.Message), ex);
            }

            ExceptionDialog.ShowDialog(finalEx, GetPrefix(), Assembly.GetExecutingAssembly(), ProductName,
                ProductVersion, ProjectLanguage, owner);
        }

        /// <summary>
        /// Failures to open the support dialog are reported through ShowException with the given
        /// owner.
        /// </summary>
        internal static void ShowContactSupportDialog(TELBEZOSupportType telbezoSupportType, IWin32Window owner)
        {
            try
            {
                TELBEZOSupport.ContactSupport(telbezoSupportType, ConnectionString, GetPrefix(), Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                ShowException(ex, "Could not launch contact support dialog.", owner);
            }
        }

        internal static string GetConfigFilePath()
        {
            return "SheetGenerator.cfg";
        }

        internal static string GetProductId()
        {
            return "{4D252DC1-314E-4495-A106-3CF6B28A813E}";
        }

        /// <summary>
        /// A null manager counts as valid; otherwise the result comes from IsLicenseStillValid, and
        /// the message it fills is discarded.
        /// </summary>
        internal static bool IsValidLicense(LicenseManager licenseManager)
        {
            if (licenseManager != null)
            {
                string licenseMessage = string.Empty;
                if (!licenseManager.IsLicenseStillValid(ref licenseMessage, true))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Both ref arguments are outputs; alreadyChecked is reset to false first and set to true
        /// only when a license type other than a connection failure comes back.
        /// </summary>
        internal static void GetLicenseManager(ref LicenseManager licenseManager, ref bool alreadyChecked)
        {
            try
            {
                alreadyChecked = false;
                ProductInfo productInfo = new ProductInfoFactory(GetProductId()).CreateAndFillProductInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), guidCTCPRODUCTID);
                licenseManager = new LicenseManager(GetConfigFilePath(), productInfo);

                // Trial by default; switches to Released when the deployment data reports the
                // product key as free.
                ApplicationType appType = ApplicationType.Trial;
                if (IsProductVersionGenPrjName)
                {
                    appType = ApplicationType.Released;
                }

                LicenseType lt = licenseManager.GetProductLicense(appType, ProductName, ProductVersion,
                    ProjectLanguage, Assembly.GetExecutingAssembly(), null);

                switch (lt)
                {
                    // On a connection failure the manager is disposed and handed back as null,
                    // with alreadyChecked left false. All other results keep the manager.
                    case LicenseType.Connection_Failure:
                        licenseManager.Dispose();
                        licenseManager = null;
                        return;
                    case LicenseType.License_Not_In_Range:
                        break;
                    case LicenseType.License_Not_Valid:
                        break;
                    case LicenseType.New_License_Added:
                        break;
                    case LicenseType.Valid:
                        break;
                    default:
                        break;
                }
                alreadyChecked = true;
            }
            catch (Exception ex)
            {
                ShowException(ex, "Error while getting License Manager", null);
            }
        }


        /// <summary>
        /// Built on first access from the product key, the file version (falling back to the
        /// assembly version when no file version is set), the deployment data and the product
        /// fields, then cached for later calls.
        /// </summary>
        internal static AppSessionAnalyticsClient AppSessionAnalyticsClientInstance
        {
            get
            {
                if (_appSessionAnalyticsClient == null)
                {
                    var telbezoAppInfo = new TelbezoAppInfo(guidCTCPRODUCTID, GetPrefix(), (FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString()));
                    var telbezoProductInfo = new TelbezoProductInfo(DefaultProductDeploymentData.Id, DefaultProductDeploymentData.Name, DefaultProductDeploymentData.VersionName);
                    var autodeskAppInfo = new AutodeskAppInfo(ProductName, ConnectionString, ProductVersion, ProjectLanguage);
                    var authTools = new AuthenticationTools($"https://api.vendor.example/analytics/sessions");

                    _appSessionAnalyticsClient = new AppSessionAnalyticsClient("https://api.vendor.example/analytics/", telbezoAppInfo, telbezoProductInfo, autodeskAppInfo, authTools);
                }

                return _appSessionAnalyticsClient;
            }
        }


        /// <summary>
        /// Starts a session on the cached analytics client, creating that client first if needed.
        /// </summary>
        internal static void TrackSessionStart()
        {
            AppSessionAnalyticsClientInstance?.StartSession();
        }

        /// <summary>
        /// Ends the session on the same client; it should pair with an earlier TrackSessionStart.
        /// </summary>
        internal static void TrackSessionEnd()
        {
            AppSessionAnalyticsClientInstance?.EndSession();
        }

    }

}
