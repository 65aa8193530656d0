/*
 * Holds the add-in's shared state and helpers: host version data, deployment and license lookups,
 * window launching, message and error dialogs, support contact and analytics sessions.
 * LaunchWindow calls SetMainData first, which fills the AppName, BODID, TelbezoProduct, AppInfo
 * and AppInformation statics. ProductInfo, ShowException, the license check and the analytics
 * client later read those statics. Deployment data and the analytics client are each built once,
 * on first use, and then reused from static fields.
 */
using System;
using System.Globalization;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using TELBEZO.Util.CommonDialogs;
using System.Windows.Forms;
using TELBEZO.Products.Data;
using TELBEZO.Products;
using Autodesk.AutoCAD;
using TELBEZO.RET.AppLicensing;
using TELBEZO.CIM.AppLicensingUtils;
using System.Reflection.Emit;
using TELBEZO.Analytics.Clients;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication;
using System.Diagnostics;

namespace TELBEZO.CIM.DataWizard
{
    internal static partial class Common
    {
        internal static bool Debug;

        internal static string TemplatePath = @"Templates";
        internal static string AppProcessName = "Data-Wizard";

        /// <summary>
        /// Identifies this app to the deployment data, the license factory and the analytics
        /// client.
        /// </summary>
        internal static Guid AppGuid = new Guid("00000000-0000-0000-0000-000000000000");

        /// <summary>
        /// Cached by CurrDeploymentInfo; stays null until the first call.
        /// </summary>
        private static ProductDeploymentData currDeploymentInfo;
        internal static IAutoCADAddinWindow mMainWindow = null;
        private static string _appName;
        private static string _appInfo;
        private static string _telbezoProduct;
        private static string _bODID;
        private static string _appInformation;
        private static AppSessionAnalyticsClient _appSessionAnalyticsClient;

        /// <summary>
        /// Reads the deployment data, so the first call triggers the lazy load.
        /// </summary>
        internal static string AppDescription()
        {
            return CurrDeploymentInfo().GetDescription(AppGuid);
        }

        internal static bool IsFree()
        {
            return CurrDeploymentInfo().IsFree(AppGuid);
        }

        /// <summary>
        /// Loads the deployment data from the folder holding the executing assembly on the first
        /// call and caches it. AppDescription, IsFree, UserGuide and the analytics client all reuse
        /// that same instance.
        /// </summary>
        internal static ProductDeploymentData CurrDeploymentInfo()
        {
            if (currDeploymentInfo == null)
            {
                currDeploymentInfo = ProductDeploymentData.LoadFromProductFolder("00000000-0000-0000-0000-000000000000", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
            return currDeploymentInfo;
        }


        /// <summary>
        /// Any exception, including one thrown while loading the deployment data, yields an empty
        /// string instead of propagating.
        /// </summary>
        internal static string UserGuide()
        {
            try
            {
                return CurrDeploymentInfo().GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns its own literal rather than reading AppProcessName, so changing that field does
        /// not change data paths, dialog titles or analytics names.
        /// </summary>
        internal static string GetAppProcessName()
        {
            return "Data-Wizard";
        }

        internal static string AppName
        {
            get
            {
                return _appName;
            }
            set
            {
                _appName = value;
            }
        }

        internal static string AppInfo
        {
            get
            {
                return _appInfo;
            }
            set
            {
                _appInfo = value;
            }
        }

        internal static string TelbezoProduct
        {
            get
            {
                return _telbezoProduct;
            }
            set
            {
                _telbezoProduct = value;
            }
        }

        internal static string BODID
        {
            get
            {
                return _bODID;
            }
            set
            {
                _bODID = value;
            }
        }

        internal static string AppInformation
        {
            get
            {
                return _appInformation;
            }
            set
            {
                _appInformation = value;
            }
        }

        /// <summary>
        /// Builds a support and analytics label. For example, AppName "X", BODID "24" and
        /// TelbezoProduct "2" give "X 24 (2)". Values are null until SetMainData runs, and null
        /// strings concatenate as empty.
        /// </summary>
        internal static string ProductInfo()
        {
            return AppName + @" " + BODID + @" (" + TelbezoProduct + @")";
        }

        /// <summary>
        /// Path of the local application data, created if it does not exist
        /// </summary>
        internal static string LocalApplicationDataPath()
        {
            // Resolves to the machine-wide common data folder plus TELBEZO and the process name.
            string appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"TELBEZO\" + GetAppProcessName());
            if (!Directory.Exists(appDataPath))
            {
                try
                {
                    // A creation failure is swallowed, so callers can receive a path that does not
                    // exist.
                    Directory.CreateDirectory(appDataPath);
                }
                catch { }
            }

            return appDataPath;
        }


        /// <summary>
        /// Path of the user application data, created if it does not exist
        /// </summary>
        internal static string UserApplicationDataPath()
        {
            // Same as LocalApplicationDataPath, but under the per-user roaming application data
            // folder.
            string appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"TELBEZO\" + GetAppProcessName());
            if (!Directory.Exists(appDataPath))
            {
                try
                {
                    Directory.CreateDirectory(appDataPath);
                }
                catch { }
            }

            return appDataPath;
        }

        internal static string LogFile()
        {
            return @"C:\tmp\logFile.txt";
        }

        internal static string AutoCADMinVersion()
        {
            return @"AutoCAD 2018";
        }

        internal static void SetMainData()
        {
            AppName = "<app name>";

            string requiredVersion = "<required version>";

            // BODID, TelbezoProduct and AppInfo hold the host's major, minor and build numbers,
            // not product names; ProductInfo and the license and analytics calls receive these
            // values as they stand.
            BODID = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString();
            TelbezoProduct = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString();
            AppInfo = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString();

            // The host's product LCID selects the culture whose English name is stored in
            // AppInformation.
            CultureInfo culture = new CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid);

            AppInformation = culture?.EnglishName;

            // Only major and minor are compared, as an exact string. For example, host 24.2 gives
            // "24.2", which would not match "24.20".
            string appInfo = string.Format("{0}.{1}", BODID, TelbezoProduct);

            if (requiredVersion != appInfo)
            {
                // Throwing here aborts LaunchWindow before any window is created.
                throw new Exception(String.Format
                ("{0} does not support this host version ({1}).", AppName, appInfo));
            }
        }

        internal static string About()
        {
            return "<about>";
        }

        internal static void ShowException(Exception ex, string message, Window owner)
        {
            Exception e;
            // A whitespace-only message counts as empty, so the original exception is shown
            // unwrapped.
            if (string.IsNullOrEmpty(message) || string.IsNullOrEmpty(message.Trim()))
            {
                e = ex;
            }
            else
            {
                // Wraps the exception so the dialog shows the context first while keeping the
                // original as InnerException. For example, "Unable to check the license: File not
                // found".
                e = new Exception(String.Format("{0}: {1}", message, ex.Message), ex);
            }

            // A null owner passes a null wrapper, leaving the dialog without an owner window.
            ExceptionDialog.ShowDialog(e, GetAppProcessName(), Assembly.GetExecutingAssembly(), AppName, AppInfo, AppInformation, owner == null ? null : new WindowWrapper(owner));
        }

        internal static IAutoCADAddinWindow LaunchWindow(AddinCommand opt)
        {
            // Runs first because the windows and later license or analytics calls depend on the
            // statics it sets, and it throws on an unsupported host.
            SetMainData();

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument;
            
            if (opt == AddinCommand.MainCommand
                )
            {
                mMainWindow = new MainWindow(doc);
            }
            else if(opt ==AddinCommand.UpdateTable)
            {
                // The update window receives the table that DataWizard.GetPreselectedTable finds
                // in the current document.
                mMainWindow = new UpdateTableWindow(doc, DataWizard.GetPreselectedTable(doc, true));
            }
            else if (opt == AddinCommand.FromTemplate)
            {
                mMainWindow = new FromTemplateWindow(doc);
            }
            
            SetOwner(mMainWindow);
            
            // In debug mode the window is modeless and the method returns at once. Otherwise
            // ShowDialog blocks until the window closes.
            if(Debug)
            {
                mMainWindow.Show();
            }
            else
            {
                mMainWindow.ShowDialog();
            }
            return mMainWindow;
        }

        /// <summary>
        /// Extension method. Parenting the WPF window to the host main window's handle keeps it in
        /// front of the host and tied to it.
        /// </summary>
        internal static IAutoCADAddinWindow SetOwner(this IAutoCADAddinWindow window)
        {
            WindowInteropHelper helper = new WindowInteropHelper(window as Window);

            helper.Owner = Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle;

            return window;
        }

        internal static void ContactSupportClick(TELBEZOSupportType supportType, Window owner)
        {
            try
            {
                string emailSubject = ProductInfo();

                TELBEZOSupport.ContactSupport(supportType, emailSubject, GetAppProcessName(), Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                ShowException(ex, "Unable to contact support", owner);
            }
        }

        /// <summary>
        /// <para>Gets whether the app has a valid license.</para>
        /// </summary>
        /// <param name="licenseManager"></param>
        /// <returns>True/False based on application is licensed</returns>
        internal static bool IsLicenseStillValid(LicenseManager licenseManager)
        {
            // A null manager counts as valid. The error message filled by the manager is
            // discarded.
            if (licenseManager != null)
            {
                String errorMessage = "";
                if (!licenseManager.IsLicenseStillValid(ref errorMessage, true))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// <para>Check for a valid license</para>
        /// </summary>
        /// <param name="licenseManager"></param>
        /// <param name="licensed">Is a valid, running license</param>
        internal static void CheckLicense(ref LicenseManager licenseManager, ref bool licensed)
        {
            try
            {
                // Reset first, so any exception below leaves licensed false.
                licensed = false;
                string productVersion = AutoCADMinVersion();
                ProductInfoFactory productInfoFactory = new ProductInfoFactory(productVersion);

                ProductInfo licenseInfo = productInfoFactory.CreateAndFillProductInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), AppGuid);

                // Get reference to the license manager
                licenseManager = new LicenseManager(LogFile(), licenseInfo);

                
                ApplicationType appType = ApplicationType.AutoCAD;
                // Free deployments request the free application type instead of the plain AutoCAD
                // one.
                if(IsFree())
                {
                    appType = ApplicationType.AutoCADCivil3DFree;
                }
                // Check out a license
                LicenseType licenseType;
                licenseType = licenseManager.GetProductLicense(appType, AppName, AppInfo, AppInformation, Assembly.GetExecutingAssembly(), null);
                switch (licenseType)
                {
                    // On NotLicensed the manager is disposed and the ref is cleared, so callers
                    // receive null. Every other license type falls through and counts as licensed.
                    case LicenseType.NotLicensed:
                        // Indicate not licensed
                        licenseManager.Dispose();
                        licenseManager = null;
                        return;
                }
                licensed = true;
            }
            catch (Exception ex)
            {
                ShowException(ex, "Unable to check the license", null);
            }
        }
        /// <summary>
        /// Shows an "Error" box only when show is true. A call passing only a message binds to the
        /// one-parameter overload below instead of this one, by C# overload rules.
        /// </summary>
        internal static void ShowMessage(string message, bool show = true)
        {
            if(show)
            {
                ShowMessage(message, "Error", System.Windows.MessageBoxImage.Hand);
            }
        } 

        internal static void ShowMessage(string message, string title, System.Windows.MessageBoxImage messageBoxImage)
        {
            System.Windows.MessageBox.Show(message, title, MessageBoxButton.OK, messageBoxImage);
        }

        /// <summary>
        /// Titled with the process name and uses the exclamation icon.
        /// </summary>
        internal static void ShowMessage(string message)
        {
            ShowMessage(message, GetAppProcessName(), MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Gets the AppSessionAnalyticsClient. Performs lazy initialization of the AppSessionAnalyticsClient object.
        /// </summary>
        internal static AppSessionAnalyticsClient AppSessionAnalyticsClient
        {
            get
            {
                // The app, product and host info are captured once, at construction. If this runs
                // before SetMainData, those values stay null for the client's lifetime.
                if (_appSessionAnalyticsClient == null)
                {
                    // Create the Analytics Client
                    var appInfo = new TelbezoAppInfo(AppGuid, GetAppProcessName(), FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString());
                    var productInfo = new TelbezoProductInfo(CurrDeploymentInfo().Id, CurrDeploymentInfo().Name, CurrDeploymentInfo().VersionName);
                    var autoDeskAppInfo = new AutodeskAppInfo(AppName, ProductInfo(), AppInfo, AppInformation);
                    var authenticationTools = new AuthenticationTools("<authentication-client-id>");

                    _appSessionAnalyticsClient = new AppSessionAnalyticsClient("<analytics-app-key>", appInfo, productInfo, autoDeskAppInfo, authenticationTools);
                }

                return _appSessionAnalyticsClient;
            }
        }

        /// <summary>
        /// Sends the Analytics "Session Start" event.
        /// </summary>
        internal static void StartAppSession()
        {
            // Reading the property creates the client on first use if it does not exist yet.
            AppSessionAnalyticsClient?.StartSession();
        }

        /// <summary>
        /// Sends the Analytics "Session End" event.
        /// </summary>
        internal static void EndAppSession()
        {
            // Uses the same cached client as StartAppSession, so both events belong to one session
            // object.
            AppSessionAnalyticsClient?.EndSession();
        }
    }
}
