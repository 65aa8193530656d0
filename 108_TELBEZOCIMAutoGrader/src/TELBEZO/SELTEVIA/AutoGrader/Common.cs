using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Windows;

using TELBEZO.SELTEVIA.AppLicensingUtils;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;

using CCA = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.SELTEVIA.AutoGrader
{
    /// <SUMMARY>
    /// This module has all of our commonly-used functions
    /// 
    /// Our first code block in the region below must be managed by the development team.
    /// If you change our module at all, you MUST notify the development team about the change
    /// and bump up the build number (e.g. from 18.0.x to 18.0.xx).
    /// </SUMMARY>
    public static class Common
    {
        /// <SUMMARY>
        /// shows the main window modeless instead of modal
        /// </SUMMARY>
        public static bool IsMainWindowModeless = false;

        /// <SUMMARY>
        /// best for most programs to make sure the application namespace/version number matches AssemblyInfo.cs version
        /// </SUMMARY>
        public static string ApplicationNameSpace = "TELBEZO.SELTEVIA.AutoGrader";

        /// <SUMMARY>
        /// we use this Command_Class attribute as a way to tie our Ribbon Button to our WPF window
        /// </SUMMARY>
        public static string RibbonButtonID = "AutoGrader";

        /// <SUMMARY>
        /// we are now using the same GUID for the AutoCAD product ID in the License API and the Licensing Webservice
        /// it needs to match the productGUID in AssemblyInfo.cs file if ProductSKU is being used (needed for licensing from PartnerMarket)
        /// GUID of AutoCAD is: 5F977E4C-0981-4997-B119-E0010EC6E40B
        /// GUID of Civil 3D is: cb5275c4-fd08-4ed1-987b-0683ff4d7987
        /// </SUMMARY>
        internal static System.Guid ProductGUID = new System.Guid("3A893C89-FDFD-42B7-8909-C91A314B376E");

        /// <SUMMARY>
        /// the main user interface window
        /// </SUMMARY>
        public static MainWindow m_MainWindow = null;

        #region FOR LICENSING_-_DON'T_MOVE_THIS_CODE_BLOCK

        /// <SUMMARY>
        /// returns the product description from the product deployment data
        /// </SUMMARY>
        internal static string GetProductDescription()
        {
            return ( GetProductDeploymentData().GetDescription( ProductGUID ) );
        }

        /// <SUMMARY>
        /// returns whether the product deployment data marks this product as free
        /// </SUMMARY>
        internal static bool IsProductFree()
        {
            return ( GetProductDeploymentData().IsFree( ProductGUID ) );
        }

        /// <summary>
        /// The deployment data is cached after the first load.
        /// </summary>
        static TELBEZO.Products.Data.ProductDeploymentData s_ProductDeploymentData = null;

        /// <SUMMARY>
        /// gets product deployment data
        /// </SUMMARY>
        internal static TELBEZO.Products.Data.ProductDeploymentData GetProductDeploymentData()
        {
            // Loaded from the folder holding this assembly on first use. If loading throws, the
            // field stays null and the next call tries again.
            if (s_ProductDeploymentData == null)
            {
                s_ProductDeploymentData = TELBEZO.Products.Data.ProductDeploymentData.LoadFromProductFolder("AutoGrader", Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            }
            return s_ProductDeploymentData;
        }

        /// <SUMMARY>
        /// gets the user guide from the product deployment data in Common.cs
        /// </SUMMARY>
        internal static string GetProductUserGuideLocation()
        {
            try
            {
                // Any failure reading the user guide location is swallowed.
                return GetProductDeploymentData().GetUserGuideLocation();
            }
            catch ( Exception )
            {
            }
            // An empty string means no user guide location could be read.
            return string.Empty;
        }

        #endregion

        #region FOR_PUTTING_LAUNCH_ON_RIBBON_-_DON'T_MOVE_THIS_CODE_BLOCK

        /// <SUMMARY>
        /// this function gives us a common way of getting the application name
        /// </SUMMARY>
        public static string GetApplicationDisplayName()
        {
            return "AutoGrader";
        }

        /// <SUMMARY>
        /// this function gives us a common way of getting the application no vertical name
        /// </SUMMARY>
        public static string GetApplicationShortName()
        {
            // Strips the host suffix from the display name. With the current display name the
            // result is "AutoGrader".
            return GetApplicationDisplayName().Replace(" for Autodesk AutoCAD Civil 3D", string.Empty);
        }

        /// <SUMMARY>
        /// this function gives us a common way of showing our main user interface window
        /// </SUMMARY>
        public static TELBEZO.SELTEVIA.AutoGrader.MainWindow ShowMainWindow()
        {
            // be sure the TELBEZO program can run in the assumed AutoCAD environment
            ValidateEnvironment();

            // if we closed the main window last time, we're going to reconstruct it again on next launch
            if (m_MainWindow != null)
            {
                // make sure none of the other windows still have reference to static m_MainWindow ... just in case
                m_MainWindow = null;
            }

            // reconstruct the main GUI window
            m_MainWindow = new MainWindow();

            // link it to our AutoCAD window, find this function in Common.cs
            m_MainWindow.LinkToAutoCADWindow();

            // show our main window
            if (IsMainWindowModeless)
            {
                // Show returns at once and the window stays open alongside the host.
                m_MainWindow.Show();
            }
            else
            {
                // note: all that's happening is that ShowModalWindow is calling ShowDialog
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(m_MainWindow);
            }

            // In the modal case this is only reached after the window has closed.
            return m_MainWindow;
        }

        /// <SUMMARY>
        /// This function links the WPF window to the AutoCAD/Civil 3D app main window
        /// so your WPF window will stay on top at all times
        /// </SUMMARY>
        internal static IAutoCADAddinWindow LinkToAutoCADWindow(this IAutoCADAddinWindow telbezoWindow)
        {
            // The interop helper lets a WPF window take a Win32 owner handle.
            var windowInteropHelper = new System.Windows.Interop.WindowInteropHelper(telbezoWindow as Window);
            // Owning the window by the host's main window keeps it above the host and ties it to
            // the host window's minimize and close.
            windowInteropHelper.Owner = CCA.MainWindow.Handle;
            return telbezoWindow;
        }

        #endregion

        /// <SUMMARY>common information for connecting to our licensing server</SUMMARY>
        public static string AutoCADVersionNumber { get; set; }

        /// <SUMMARY>common information for connecting to our licensing server</SUMMARY>
        public static string AutoCADVersionBuild { get; set; }

        /// <SUMMARY>common information for connecting to our licensing server</SUMMARY>
        public static string AutoCADVersionMinor { get; set; }

        /// <SUMMARY>common information for connecting to our licensing server</SUMMARY>
        public static string AutoCADVersionMajor { get; set; }

        /// <SUMMARY>common information for connecting to our licensing server</SUMMARY>
        public static string AutoCADLanguage { get; set; }

        /// <SUMMARY>the version of this software</SUMMARY>
        public static string Version
        {
            get { return AutoCADVersionNumber + "." + AutoCADVersionMajor + "." + AutoCADVersionMinor + ".0"; }
        }

        /// <SUMMARY>returns the product settings and log folder as a string</SUMMARY>
        public static string GetApplicationSettingsFolder()
        {
            // CommonApplicationData is shared by all users of the machine.
            var path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO\\" + GetApplicationDisplayName());
            if (!Directory.Exists(path))
            {
                // A failed create is ignored, so the returned path may not exist.
                try { Directory.CreateDirectory(path); } catch { }
            }
            return path;
        }

        /// <SUMMARY>returns the directory of the current user's settings folder</SUMMARY>
        public static string GetUserSettingsFolder()
        {
            // ApplicationData is the current user's roaming folder.
            var path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO\\" + GetApplicationDisplayName());
            if (!Directory.Exists(path))
            {
                // A failed create is ignored, so the returned path may not exist.
                try { Directory.CreateDirectory(path); } catch { }
            }
            return path;
        }

        /// <SUMMARY>returns the encrypted value of the msi authorization key</SUMMARY>
        public static string GetLicensingAuthorizationKey()
        {
            return "<LICENSING_AUTHORIZATION_KEY>";
        }

        /// <SUMMARY>returns the msi authorization key from the AssemblyInfo.cs for licensing validation</SUMMARY>
        public static string GetApplicensingUtilsAuthorizationKey()
        {
            return "<APPLICENSING_UTILS_AUTHORIZATION_KEY>";
        }

        #region DON'T_MOVE_THIS_CODE_BLOCK

        /// <SUMMARY>
        /// this function gives us a common way of setting the version and product name for the program
        /// </SUMMARY>
        public static void ValidateEnvironment()
        {
            // specify the version of SELTEVIA2017 that is supported
            AutoCADVersionNumber = "21";

            // we need to maintain that the version numbers match
            var current = "C3D" + AutoCADVersionNumber + ".0";

            // set our static version variables
            AutoCADVersionMajor = CCA.Version.Major.ToString();
            // These are set before the comparison so the version is known even when the check
            // throws. ShowException passes AutoCADVersionBuild to the error dialog.
            AutoCADVersionMinor = CCA.Version.Minor.ToString();
            AutoCADVersionBuild = CCA.Version.Build.ToString();

            // if the version numbers don't match, then don't launch the main interface
            string check = string.Format("C3D{0}.{1}", CCA.Version.Major, CCA.Version.Minor);
            // Only a host whose major and minor version format to exactly "C3D21.0" passes. A 21.1
            // host gives "C3D21.1" and throws, so a minor release is rejected too.
            if (current != check)
            {
                throw new Exception(string.Format("This version of this application ({0}) only supports AutoCAD Civil 3D release {0} but you are launching it from version {1}.", AutoCADVersionNumber, check));
            }
        }

        /// <SUMMARY>
        /// This fx gets called when we need to launch to the support page of our website
        /// </SUMMARY>
        public static void ContactSupport(TELBEZOSupportType supportType, Window parentWindow)
        {
            try
            {
                // Any failure opening support is reported through the shared exception dialog,
                // owned by the calling window.
                TELBEZOSupport.ContactSupport(supportType, Version, GetApplicationDisplayName(), System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                ShowException(ex, "Unable to launch browser for feedback form", parentWindow);
            }
        }

        /// <SUMMARY>
        /// generic exception handler
        /// </SUMMARY>
        public static void ShowException(Exception ex, string actionBeingTaken, Window parentWindow)
        {
            System.Exception exNew = null;
            // A null, empty or whitespace-only action shows the original exception as it is.
            if (string.IsNullOrEmpty(actionBeingTaken) || string.IsNullOrEmpty(actionBeingTaken.Trim()))
            {
                exNew = ex;
            }
            else
            {
                // The original exception is kept as the inner exception so its details remain
                // available.
                exNew = new System.Exception(string.Format("Exception occurred while {0}: {1}", actionBeingTaken, ex.Message), ex);
            }
            // With no parent window the dialog gets a null owner.
            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(exNew, GetApplicationDisplayName(), System.Reflection.Assembly.GetExecutingAssembly(), AutoCADVersionNumber, AutoCADVersionBuild, AutoCADLanguage, parentWindow == null ? null : new WindowWrapper(parentWindow));
        }

        /// <SUMMARY>
        /// this function checks whether the license is still valid after the user has been licensed
        /// </SUMMARY>
        public static bool LicenseIsStillValid(LicenseManager licenseManager)
        {
            // A null manager is treated as still valid. Only a manager that reports failure
            // returns false.
            if (licenseManager != null)
            {
                string error = string.Empty;
                // The error text is not used; only the result matters.
                if (!licenseManager.IsLicenseStillValid(ref error, true))
                {
                    return false;
                }
            }
            return true;
        }

        /// <SUMMARY>
        /// This function returns the license manager if we are licensed
        /// </SUMMARY>
        internal static void GetLicenseManager(ref LicenseManager licenseManager, ref bool bAllowApplicationToContinueLoading)
        {
            try
            {
                // Reset to false first so that any exception below leaves loading blocked. Only
                // reaching the end of the try sets it to true.
                bAllowApplicationToContinueLoading = false;

                var pi = new ProductInfoFactory(GetApplicensingUtilsAuthorizationKey()).CreateAndFillProductInfo(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), ProductGUID);
                licenseManager = new LicenseManager(GetLicensingAuthorizationKey(), pi);

                // free products are licensed with the free application type
                var appType = ApplicationType.Standard;
                // The deployment data decides whether this product is licensed as free or
                // standard.
                if (IsProductFree())
                {
                    appType = ApplicationType.Free;
                }

                var eLicenseType = licenseManager.GetProductLicense(appType,
                    Common.AutoCADVersionNumber,
                    Common.AutoCADVersionBuild,
                    Common.AutoCADLanguage,
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    null);

                switch (eLicenseType)
                {
                    case LicenseType.NoLicense:
                        // With no license the manager is disposed and the caller's reference
                        // cleared. The caller gets a null manager along with the false flag.
                        licenseManager.Dispose();
                        licenseManager = null;
                        return;

                    default:
                        break;
                }

                // Reached for every license type except NoLicense.
                bAllowApplicationToContinueLoading = true;
            }
            catch (Exception ex)
            {
                // Licensing failures are shown without a parent window and leave loading blocked.
                ShowException(ex, "looking up licensing for this add-in", null);
            }
        }

        /// <SUMMARY>
        /// start the usage tracking open lifecycle
        /// </SUMMARY>
        internal static void StartSessionAnalytics()
        {
            // Does nothing until GetAnalyticsClient has created the client.
            _analyticsClient?.StartSession();
        }

        /// <SUMMARY>
        /// end the usage tracking close lifecycle
        /// </SUMMARY>
        internal static void EndSessionAnalytics()
        {
            // Does nothing until GetAnalyticsClient has created the client.
            _analyticsClient?.EndSession();
        }

        /// <summary>
        /// Built once on first request and reused after that.
        /// </summary>
        private static TELBEZO.Analytics.Clients.AppSessionAnalyticsClient _analyticsClient;
        internal static TELBEZO.Analytics.Clients.AppSessionAnalyticsClient GetAnalyticsClient()
        {
            // initialize only once
            if (_analyticsClient == null)
            {
                // get a product id that matches the one used in deploymentdata.xml products tag - this skus will be used to look up product names
                var telbezoApp = new Analytics.Shared.Models.TelbezoAppInfo(ProductGUID, GetApplicationDisplayName(), System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location)?.FileVersion ?? System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
                // Product id, name and version name come from the cached deployment data.
                var telbezoProd = new TELBEZO.Analytics.Shared.Models.TelbezoProductInfo(GetProductDeploymentData().Id, GetProductDeploymentData().Name, GetProductDeploymentData().VersionName);
                // Reads the host version fields, so call this after ValidateEnvironment has set
                // them.
                var autodesk = new TELBEZO.Analytics.Shared.Models.AutodeskAppInfo(Common.AutoCADVersionNumber, Common.Version, Common.AutoCADVersionBuild, Common.AutoCADLanguage);
                var authenticationTools = new Authentication.AuthenticationTools("<AUTHENTICATION_CLIENT_ID>");
                // Only reached on the first call; later calls return the same client.
                _analyticsClient = new TELBEZO.Analytics.Clients.AppSessionAnalyticsClient("analytics.example", telbezoApp, telbezoProd, autodesk, authenticationTools);
            }
            return _analyticsClient;
        }

        #endregion
    }
}
