/*
 * Shared static helpers for an add-in running inside AutoCAD: they cache product deployment data,
 * record the host's version and language, resolve licenses, open the command windows, report
 * errors and run analytics sessions. HandleAddinCommand first calls
 * GetProductAndLicensStringException, which fills the version and language properties that
 * HandleException, GetLicenseManager, support requests and the analytics client later read.
 * Deployment data and the analytics client are built on first use and then kept in static fields.
 * All state here is static and shared by every caller in the session.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using TELBEZO.Analytics;
using TELBEZO.Analytics.Clients;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.Products.Data;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.BureauUtilities;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.CommonDialogs.Views;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.DataWizard {
    /// <summary>
    /// Static so its state lives for the whole AutoCAD session and is reachable from any command
    /// handler.
    /// </summary>
    internal static class Common {
        /// <summary>
        /// Chooses how HandleAddinCommand shows its window: true gives a modeless Show, false a
        /// modal ShowDialog that blocks until the window closes.
        /// </summary>
        internal static bool HIDEMENU = false;
        internal static string APPNAME = "DataWizard";
        internal static string ABOUT = "Data Wizard";
        internal static Guid PRODUCTGUID = new Guid("653e6b31-15d2-45b9-bdaf-6842eb7c0d99");
        /// <summary>
        /// Cache filled by GetProductDeployment on its first call; null until then.
        /// </summary>
        static ProductDeploymentData _prodDeploy = null;
        /// <summary>
        /// Holds the window most recently opened by HandleAddinCommand.
        /// </summary>
        internal static IAutoCADAddinWindow AutoCADAddinWindow = null;
        static string _telbezoDevAcct;
        static string _acadBuildVersion;
        static string _acadMinorVersion;
        static string _acadMajorVersion;
        static string _acadLanguage;
        static AppSessionAnalyticsClient _analyticsClient;

        #region Product Deployment Helpers
        internal static string ProductLongNameWithVersionNumber => GetProductDeployment().GetDescription(PRODUCTGUID);

        internal static bool IsLicenseFree => GetProductDeployment().IsFree(PRODUCTGUID);

        /// <summary>
        /// Loads the deployment data from the folder holding the executing assembly, once; later
        /// calls return the cached instance.
        /// </summary>
        internal static ProductDeploymentData GetProductDeployment()
            => _prodDeploy ?? (_prodDeploy = ProductDeploymentData.LoadFromProductFolder(@"DataWizard", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)));

        /// <summary>
        /// Returns the user guide location, or an empty string when reading the deployment data or
        /// the location throws, so callers never see an exception from here.
        /// </summary>
        internal static string GetCommandLineHelp() {
            try {
                return GetProductDeployment().GetUserGuideLocation();
            } catch {

            }
            return string.Empty;
        }

        internal static string GetProductName() {
            return "Data Wizard";
        }
        #endregion

        #region DynamcicAppInformation
        internal static string TELBEZODevAcct { set => _telbezoDevAcct = value; get => _telbezoDevAcct; }
        internal static string AcadBuildVersion {
            set => _acadBuildVersion = value;
            get => _acadBuildVersion;
        }
        internal static string AcadMinorVersion {
            set => _acadMinorVersion = value;
            get => _acadMinorVersion;
        }
        internal static string AcadMajorVersion {
            set => _acadMajorVersion = value;
            get => _acadMajorVersion;
        }
        internal static string AcadLanguage {
            set => _acadLanguage = value;
            get => _acadLanguage;
        }

        /// <summary>
        /// Joins TELBEZODevAcct with the major and minor version, so it reflects whatever values
        /// were last recorded by GetProductAndLicensStringException.
        /// </summary>
        internal static string AcadVersionInfo => TELBEZODevAcct + "" + AcadMajorVersion + "" + AcadMinorVersion + "";
        #endregion


        #region DirectorySpecificationHelpers
        /// <summary>
        /// Builds the folder under the machine-wide application data folder named after the product
        /// and tries to create it; a failed creation is ignored and the path is still returned, so
        /// callers must cope with a missing folder.
        /// </summary>
        internal static string GetProgramDataPath() {
            string directoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "" + GetProductName());
            if (!Directory.Exists(directoryPath)) {
                try {
                    Directory.CreateDirectory(directoryPath);
                } catch {
                }
            }
            return directoryPath;
        }

        /// <summary>
        /// Same as GetProgramDataPath but under the current user's roaming application data folder.
        /// </summary>
        internal static string GetUserDataPath() {
            string directoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "" + GetProductName());

            if (!Directory.Exists(directoryPath)) {
                try {
                    Directory.CreateDirectory(directoryPath);
                } catch {
                }
            }
            return directoryPath;
        }

        internal static string GetDeploymentStatus() {
            return "";
        }

        internal static string GetLicenseProductName() {
            return "";
        }

        /// <summary>
        /// Records the host's major, minor and build version and its language name from the product
        /// LCID, then compares a formatted string with the expected one and throws with a support
        /// message when they differ.
        /// </summary>
        internal static void GetProductAndLicensStringException() {
            TELBEZODevAcct = "TELBEZODev-P";
            string expectedVersion = "";
            AcadMajorVersion = AcadApplication.Version.Major.ToString();
            AcadMinorVersion = AcadApplication.Version.Minor.ToString();
            AcadBuildVersion = AcadApplication.Version.Build.ToString();
            AcadLanguage = new CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid)?.EnglishName;
            string s5 = String.Format("", AcadMajorVersion, AcadMinorVersion);
            if (expectedVersion != s5) {
                throw new Exception(String.Format("productinfo.xml/license.xml: No valid license found for: {0}!\nPlease contact TELBEZO Support!\n  License string: {1}", TELBEZODevAcct, s5));
            }
        }
        #endregion

        internal static string GetLicenseString() {
            return "";
        }
        /// <summary>
        /// A blank or whitespace-only append shows the original exception unchanged; otherwise it
        /// is wrapped, e.g. append "Save failed" with message "Disk full" gives "Save failed\nDisk
        /// full" with the original as inner exception.
        /// </summary>
        internal static void HandleException(Exception ex, string append, Window window) {
            Exception finalException = null;
            if (string.IsNullOrEmpty(append) || String.IsNullOrEmpty(append.Trim())) {
                finalException = ex;
            } else {
                finalException = new Exception(String.Format("{0}\n{1}", append, ex.Message), ex);
            }
            // The owner wrapper is only built for a non-null window, so null shows the dialog
            // without an owner.
            ExceptionDialog.ShowDialog(finalException, GetProductName(), Assembly.GetExecutingAssembly(), TELBEZODevAcct, AcadBuildVersion, AcadLanguage, window == null ? null : new WindowWrapper(window));
        }

        /// <summary>
        /// Runs the version check first, because the window constructors and later error reports
        /// rely on the version and language fields it sets; if it throws, no window opens.
        /// </summary>
        internal static IAutoCADAddinWindow HandleAddinCommand(AddinCommand command) {
            GetProductAndLicensStringException();
            Document doc = AcadApplication.DocumentManager.CurrentDocument;
            // A command matching none of the three branches leaves AutoCADAddinWindow holding its
            // earlier value.
            if (command == AddinCommand.Upload)
                AutoCADAddinWindow = new MainWindow(doc);
            else if (command == AddinCommand.UpdateTable)
                AutoCADAddinWindow = new UpdateTableWindow(doc, DataWizard.DetermineTable(doc, true));
            else if (command == AddinCommand.FromTemplate)
                AutoCADAddinWindow = new FromTemplateWindow(doc);
            // Parents the window to AutoCAD before showing it, so it stays above the main AutoCAD
            // window.
            AutoCADAddinWindow.LinkToParentWdw();
            if (HIDEMENU) {
                AutoCADAddinWindow.Show();
            } else {
                AutoCADAddinWindow.ShowDialog();
            }
            return AutoCADAddinWindow;
        }
        /// <summary>
        /// Sets the WPF window's owner to AutoCAD's main window handle and returns the same window
        /// so calls can be chained; the window must derive from Window, as the cast otherwise
        /// yields null.
        /// </summary>
        internal static IAutoCADAddinWindow LinkToParentWdw(this IAutoCADAddinWindow addinWdw) {
            WindowInteropHelper helper = new WindowInteropHelper(addinWdw as Window);
            helper.Owner = AcadApplication.MainWindow.Handle;
            return addinWdw;
        }
        /// <summary>
        /// Errors from the support request go through HandleException with a fixed prefix, so they
        /// are shown to the user rather than thrown.
        /// </summary>
        internal static void HandleSupportRequest(TELBEZOSupportType mailType, Window window) {
            try {
                TELBEZOSupport.ContactSupport(mailType, AcadVersionInfo, GetProductName(), System.Reflection.Assembly.GetExecutingAssembly());
            } catch (Exception ex) {
                Common.HandleException(ex, "There was an error while processing your contact support request", window);
            }
        }
        /// <summary>
        /// A null manager counts as valid; only a present manager reporting an expired license
        /// returns false, and its error text is discarded.
        /// </summary>
        internal static bool IsLicenseValid(LicenseManager licManager) {
            if (licManager != null) {
                String error = String.Empty;
                if (!licManager.IsLicenseStillValid(ref error)) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// enableMenu is cleared first and set true only after a non-Invalid license is obtained,
        /// so any exception or Invalid result leaves the menu disabled.
        /// </summary>
        internal static void GetLicenseManager(ref LicenseManager licManager, ref bool enableMenu) {
            try {
                enableMenu = false;
                ProductInfo productInfo = new ProductInfoFactory(GetLicenseProductName()).CreateAndFillProductInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), PRODUCTGUID);
                licManager = new LicenseManager(GetDeploymentStatus(), productInfo);

                ApplicationType applicationType = ApplicationType.AutoCADArx;
                // Free products request the Free application type instead of the AutoCAD ARX type.
                if (IsLicenseFree) {
                    applicationType = ApplicationType.Free;
                }

                LicenseType licenseType = licManager.GetProductLicense(
                        applicationType,
                        TELBEZODevAcct,
                        AcadBuildVersion,
                        AcadLanguage,
                        Assembly.GetExecutingAssembly(), null);


                switch (licenseType) {
                    case LicenseType.Invalid:
                        // An Invalid license disposes the manager and returns null to the caller;
                        // an exception thrown after construction can still leave a non-null
                        // manager assigned.
                        licManager.Dispose();
                        licManager = null;
                        return;
                    default:
                        break;
                }
                enableMenu = true;
            } catch (Exception ex) {
                Common.HandleException(ex, "Error opening LicenseManager for AutoCAD Assembly", null);
            }
        }

        /// <summary>
        /// Does nothing when showMessageBox is false; otherwise shows a stop-icon box titled with
        /// APPNAME.
        /// </summary>
        internal static void PostActionMessage(string message, bool showMessageBox = true) {
            if (showMessageBox)
                ShowMessage(message, APPNAME, MessageBoxImage.Hand);
        }

        internal static void ShowMessage(string message, string title, MessageBoxImage messageBoxImage) {
            System.Windows.MessageBox.Show(message, title, MessageBoxButton.OK, messageBoxImage);
        }

        /// <summary>
        /// Uses the product name as title and an exclamation icon.
        /// </summary>
        internal static void ShowMessage(string message) {
            ShowMessage(message, GetProductName(), MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Built on first access from the assembly's file version, falling back to the assembly
        /// version when no file version is present, plus deployment data and the recorded host
        /// info; later reads return the same instance, so host fields recorded afterwards are not
        /// picked up.
        /// </summary>
        internal static AppSessionAnalyticsClient AnalyticsClient {
            get {
                if (_analyticsClient == null) {
                    var telbezoAppInfo = new TelbezoAppInfo(PRODUCTGUID, GetProductName(), (FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString()));
                    var productInfo = new TelbezoProductInfo(GetProductDeployment().Id, GetProductDeployment().Name, GetProductDeployment().VersionName);
                    var appInfo = new AutodeskAppInfo(TELBEZODevAcct, AcadVersionInfo, AcadBuildVersion, AcadLanguage);
                    var authenticationInfo = new AuthenticationTools("https://analytics.example/");
                    _analyticsClient = new AppSessionAnalyticsClient("https://analytics.example/", telbezoAppInfo, productInfo, appInfo, authenticationInfo);
                }
                return _analyticsClient;
            }
        }

        /// <summary>
        /// Starting and ending a session both go through the lazy property, so either call creates
        /// the client if it does not exist yet.
        /// </summary>
        internal static void StartAnalyticsClientSession() {
            AnalyticsClient?.StartSession();
        }

        internal static void EndAnalyticsClientSession() {
            AnalyticsClient?.EndSession();
        }

    }
}
