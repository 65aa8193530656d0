/*
 * Holds process-wide static state and helpers for the add-in: grid column indices and headers,
 * settings folders, host version checks, error display, support contact, licensing and analytics
 * sessions. ProductData is loaded once from the assembly's folder and then feeds the description,
 * the free/commercial status, the user guide location, licensing and analytics.
 * ValidateEnvironment fills the AutoCAD version and language fields that ShowException,
 * ContactSupport, InitializeLicensing and the analytics client read later; until it runs those
 * fields are null. The LAYER_* indices are mutable, and ResetVariableDefaults puts them and the
 * layer header array back to their starting order.
 */
namespace TELBEZO.CIM.LayerBoss
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices; 
    using System.Windows.Forms;
    using System.Drawing; 
    using System.Diagnostics;
    using System.IO;

    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.ApplicationServices.Core;
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.GraphicsInterface;
    using Autodesk.AutoCAD.Colors;
    using Autodesk.AutoCAD.Internal;
    using Autodesk.AutoCAD.EditorInput;

    using SpreadsheetGear;

    using TELBEZO.Util.CommonDialogs;
    using TELBEZO.CIM.AppLicensingUtils;
    using TELBEZO.RET.AppLicensing;

    using TELBEZO.Products.Data; 
    using TELBEZO.Authentication;
    using TELBEZO.Analytics.Shared;
    using TELBEZO.Analytics.Clients;
    using TELBEZO.Analytics.Shared.Models;


    #region Common Enums, Classes, and Static Variables

    static partial class Common
    {
        #region Class-level Variables
        /// <summary>
        /// When true, ShowMainForm calls Show and returns at once; otherwise ShowDialog blocks
        /// until the form closes.
        /// </summary>
        internal static bool IsMainWindowModeless = false;
        internal static string ApplicationNameSpace = "TELBEZO.CIM.LayerBoss";
        internal static string RibbonButtonID = "Layer Boss";

        // analytics
        internal static Guid ToolId = new Guid("b3e1bb99-b383-48f1-8f51-171259e1e9d8");
        /// <summary>
        /// Null until ProductData is first read, then reused for the rest of the process.
        /// </summary>
        private static ProductDeploymentData m_ProductData  = null;
        /// <summary>
        /// Each index is the position of its header in ObjectLayerColumnHeaders; for example,
        /// OBJECT_VALUE 3 selects "Value" and OBJECT_LOCKED 4 selects "Locked".
        /// </summary>
        internal const int OBJECT_TYPE = 0;
        internal const int OBJECT_LAYER = 1;
        internal const int OBJECT_MODIFIER = 2;
        internal const int OBJECT_VALUE = 3;
        internal const int OBJECT_LOCKED = 4;

        /// <summary>
        /// Created on first access to AnalyticsClient and cached afterwards.
        /// </summary>
        static AppSessionAnalyticsClient _AnalyticsClient;

        internal static string ApplicationDescription
        {
            get
            {
                return ProductData.GetDescription(ToolId); 
            }
        }

        internal static bool AmIFree
        {
            get
            {
                return ProductData.IsFree(ToolId);
            }
        }

        internal static ProductDeploymentData ProductData
        {
            get
            {
                // The lookup uses the directory of the executing assembly, so the deployment data
                // must sit next to the add-in DLL.
                if (m_ProductData == null)
                    m_ProductData = ProductDeploymentData.LoadFromProductFolder("23407EBB-5C68-48A7-AB46-B63A11AB9622",
                                    System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                return m_ProductData;
            }
        }

        /// <summary>
        /// Any exception from the product data turns into an empty string, so callers must handle
        /// "" instead of catching.
        /// </summary>
        internal static string GetUserGuideLocation()
        {
            try
            {
                return Common.ProductData.GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// ShowMainForm dereferences this field, so it must be assigned before that call.
        /// </summary>
        internal static ExportObjectLayerForm m_MainForm = null;
        internal static UserCommand SelectedCommand = UserCommand.None;

        internal static string[] ObjectLayerColumnHeaders = { "Object Type", "Layer", "Modifier", "Value", "Locked" };
        
        /// <summary>
        /// The order must match the LAYER_* indices; for example, LAYER_COLOR 6 points at "Color".
        /// ResetVariableDefaults rebuilds this same twelve-entry array.
        /// </summary>
        internal static string[] DrawingLayersColumnHeaders = { "Name", "On", "Freeze", "New VP Freeze", "Lock", "Plot", "Color", "Linetype", "Line Weight", "Transparency", "Plot Style", "Description" };

        /// <summary>
        /// Both flags are cleared by ResetVariableDefaults.
        /// </summary>
        internal static bool RemoveInvalidColumns { get; set; }

        internal static bool IgnorePlotStyle { get; set; }

        internal static string swapLayer {get; set;}


        // These look confusing.  The array values must match the the [Drawing Layers] header array
        internal static int LAYER_NAME = 0;
        /// <summary>
        /// These indices are static fields rather than constants, so other code can shift them.
        /// ResetVariableDefaults restores the values 0 through 11.
        /// </summary>
        internal static int LAYER_ON = 1;
        internal static int LAYER_FREEZE = 2; 
        internal static int LAYER_NEWVPFREEZE = 3;  
        internal static int LAYER_LOCK = 4;  
        internal static int LAYER_PLOT = 5; 
        internal static int LAYER_COLOR = 6;
        internal static int LAYER_LINETYPE = 7;
        internal static int LAYER_LINEWEIGHT = 8;
        internal static int LAYER_TRANSPARENCY = 9;
        internal static int LAYER_PLOTSTYLE = 10; 
        internal static int LAYER_DESCRIPTION = 11;

        /// <summary>
        /// Display labels for list entries that stand for the active drawing and for no filter.
        /// </summary>
        internal static string CurrentDrawing = "<Current Drawing>";
        internal static string FilterNone = "<None>";
        #endregion


        #region Private Methods
        /// <summary>
        /// This fixed name forms part of the settings folders, the settings file name, dialog
        /// titles, support requests and analytics.
        /// </summary>
        internal static string GetApplicationDisplayName()
        {
            return "Layer Boss";
        }

        /// <summary>
        /// Validation runs first, so an unsupported host version throws before any form appears. In
        /// modeless mode the form is returned while still open.
        /// </summary>
        internal static Form ShowMainForm()
        {
            // Validate Environment
            Common.ValidateEnvironment();

            // figure out if window is modal or modeless
            if (IsMainWindowModeless)
            {
                m_MainForm.Show();
            }
            else
            {
                m_MainForm.ShowDialog();
            }

            // return instance of form
            return m_MainForm;
        }


        internal static string AutoCADVersionNumber { get; set; }
        internal static string AutoCADVersionBuild { get; set; }
        internal static string AutoCADVersionMinor { get; set; }
        internal static string AutoCADVersionMajor { get; set; }
        internal static string AutoCADLanguage { get; set; }
        /// <summary>
        /// For example, number "2020", major "23" and minor "1" give "2020 (23.1)".
        /// </summary>
        internal static string Version
        {
            get
            {
                return AutoCADVersionNumber + " (" + AutoCADVersionMajor + "." + AutoCADVersionMinor + ")";
            }
        }

        /// <summary>
        /// A nonzero result means the "AeccToolSpace" command is registered, which is taken to mean
        /// Civil 3D is loaded.
        /// </summary>
        internal static bool IsCivil
        {
            get
            {
                // Check that the app is Civil 3D
                if (Autodesk.AutoCAD.Internal.Utils.IsCommandNameInUse("AeccToolSpace") != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Restores the flags, the twelve layer column indices and the matching header array
        /// together, so indices and headers agree again.
        /// </summary>
        internal static void ResetVariableDefaults()
        {
            RemoveInvalidColumns = false;
            IgnorePlotStyle = false;
            LAYER_NAME = 0;
            LAYER_ON = 1;
            LAYER_FREEZE = 2; 
            LAYER_NEWVPFREEZE = 3;  
            LAYER_LOCK = 4; 
            LAYER_PLOT = 5;
            LAYER_COLOR = 6;
            LAYER_LINETYPE = 7;
            LAYER_LINEWEIGHT = 8;
            LAYER_TRANSPARENCY = 9;
            LAYER_PLOTSTYLE = 10;
            LAYER_DESCRIPTION = 11;

            DrawingLayersColumnHeaders = new string[12] { "Name", "On", "Freeze", "New VP Freeze", "Lock", "Plot", "Color", "Linetype", "Line Weight", "Transparency", "Plot Style", "Description" };

        }

        /// <summary>
        /// Uses the machine-wide CommonApplicationData folder, for example "...\TELBEZO\Layer
        /// Boss". If creating the folder fails, the error is swallowed and the path is still
        /// returned.
        /// </summary>
        internal static string GetApplicationSettingsFolder()
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO\\" + Common.GetApplicationDisplayName());
            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch
                {

                }
            }
            return folder;
        }

        /// <summary>
        /// Same as the settings folder, but under the per-user ApplicationData folder.
        /// </summary>
        internal static string GetUserSettingsFolder()
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO\\" + Common.GetApplicationDisplayName());
            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch
                {

                }
            }
            return folder;
        }

        #endregion

        /// <summary>
        /// The returned fixed string is passed to the LicenseManager constructor.
        /// </summary>
        internal static string GetLicensingAuthorizationKey()
        {
            return "<LICENSING_AUTHORIZATION_KEY>";
        }

        /// <summary>
        /// The returned fixed string is passed to ProductInfoFactory.
        /// </summary>
        internal static string GetApplicensingUtilsAuthorizationKey()
        {
            return "<APPLICENSING_UTILS_AUTHORIZATION_KEY>";
        }

        internal static void ValidateEnvironment()
        {
            // Check version
            AutoCADVersionNumber = "2020";
            // The host version is compared as "Major.Minor" text. For example, 23.1 passes while
            // 24.0 or 23.10 throws.
            string supportedVersion = "23.1";

            // The version fields are set before the check, so they hold the host's values even
            // when the check throws.
            AutoCADVersionMajor = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString();
            AutoCADVersionMinor = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString();
            AutoCADVersionBuild = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString();
            // Converts the product LCID to a culture's English name; for example, 1033 gives
            // "English (United States)".
            AutoCADLanguage = (new System.Globalization.CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid)).EnglishName;
            string version = string.Format("{0}.{1}", new Object[] { AutoCADVersionMajor, AutoCADVersionMinor });
            if (supportedVersion != version)
            {
                throw new System.Exception(string.Format("This add-in only works in Civil 3D {0}.  (Internal app version found = {1})", AutoCADVersionNumber, version));
            }
        }


        /// <summary>
        /// A null, empty or whitespace-only action shows ex unchanged. Otherwise ex is wrapped with
        /// the message "An error occurred when &lt;action&gt; -- &lt;message&gt;", and the original
        /// is kept as the inner exception.
        /// </summary>
        internal static void ShowException(System.Exception ex, string actionBeingTaken, System.Windows.Forms.IWin32Window parentWindow = null)
        {
            System.Exception showEx = null;
            if(String.IsNullOrEmpty(actionBeingTaken) || String.IsNullOrEmpty(actionBeingTaken.Trim()))
            {
                showEx = ex;
            }
            else
            {
                showEx = new System.Exception(string.Format("An error occurred when {0} -- {1}", actionBeingTaken, ex.Message), ex);
            }
            ExceptionDialog.ShowDialog(showEx, GetApplicationDisplayName(), System.Reflection.Assembly.GetExecutingAssembly(),
                                        AutoCADVersionNumber, AutoCADVersionBuild, AutoCADLanguage, parentWindow);

        }

        /// <summary>
        /// Failures while contacting support are shown in the error dialog instead of being thrown.
        /// </summary>
        internal static void ContactSupport(TELBEZOSupportType supportType, System.Windows.Forms.IWin32Window parentForm)
        {
            try
            {
                TELBEZOSupport.ContactSupport(supportType, Common.Version, GetApplicationDisplayName(), System.Reflection.Assembly.GetExecutingAssembly() );

            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "contacting support", parentForm);
            }
        }

        /// <summary>
        /// A null manager counts as valid. Otherwise the manager decides; its returned message is
        /// discarded, and true is passed as the second argument.
        /// </summary>
        internal static bool LicenseIsStillValid(LicenseManager licenseManager)
        {
            if (licenseManager != null)
            {
                string ignore = string.Empty;
                if (licenseManager.IsLicenseStillValid(ref ignore, true) == false)
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Results come back through the ref parameters. An invalid license disposes the manager
        /// and leaves it null. Any exception is shown in a dialog with licenseAcquired left false,
        /// but licenseManager keeps whatever was assigned before the failure.
        /// </summary>
        internal static void InitializeLicensing(ref LicenseManager licenseManager, ref bool licenseAcquired)
        {
            try
            {
                licenseAcquired = false;
                // setup the productinfo with authKey and initial value
                ProductInfoFactory pif = new ProductInfoFactory(GetApplicensingUtilsAuthorizationKey());
                ProductInfo productInfo = pif.CreateAndFillProductInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ToolId);
                // create new license manager

                licenseManager = new LicenseManager(GetLicensingAuthorizationKey(), productInfo);
                // determine type of application
                ApplicationType appType = ApplicationType.Free;
                // Reading AmIFree loads ProductData if needed; any product that is not free
                // requests a commercial license.
                if (!AmIFree)
                    appType = ApplicationType.Commercial;


                // get product license
                LicenseType licenseType = licenseManager.GetProductLicense(appType, Common.AutoCADVersionNumber, Common.AutoCADVersionBuild, Common.AutoCADLanguage, System.Reflection.Assembly.GetExecutingAssembly(), null);
                // The manager is discarded here so callers can test licenseManager for null as
                // well as licenseAcquired.
                if (licenseType == LicenseType.InvalidLicense)
                {
                    licenseManager.Dispose();
                    licenseManager = null;
                    licenseAcquired = false;
                    return;
                }

                licenseAcquired = true;

            }
            catch(System.Exception ex)
            {
                ShowException(ex, "acquiring a license", null);  // no parent form yet, show what we can
            }
        }


        #region SESSION LOGGING

        /// <summary>
        /// The version and language fields are read only when the client is first built. If
        /// ValidateEnvironment has not run by then, the cached client keeps null values. The file
        /// version falls back to the assembly version when FileVersion is null.
        /// </summary>
        internal static AppSessionAnalyticsClient AnalyticsClient                                                                                               
        {
            get
            {
                if (_AnalyticsClient == null)
                {
                    var appInfo = new TelbezoAppInfo(ToolId, 
                                                 Common.GetApplicationDisplayName(), 
                                                 System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion ?? 
                                                  System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

                    var prodInfo = new TelbezoProductInfo(Common.ProductData.Id, Common.ProductData.Name, Common.ProductData.VersionName);

                    var autodeskInfo = new AutodeskAppInfo(AutoCADVersionNumber, 
                                                            Common.Version, 
                                                            AutoCADVersionBuild, 
                                                            AutoCADLanguage);

                    var authTools = new AuthenticationTools("<AUTHENTICATION_APP_KEY>");

                    _AnalyticsClient = new AppSessionAnalyticsClient("<ANALYTICS_PRODUCT_KEY>", appInfo, prodInfo, autodeskInfo, authTools);
                }

                return _AnalyticsClient;
            }
        }

        internal static void StartSession()
        {
            // The first call builds the analytics client through the AnalyticsClient getter, so
            // product data must be loadable at this point.
            AnalyticsClient?.StartSession();
        }

        internal static void EndSession()
        {
            AnalyticsClient?.EndSession();
        }
        #endregion
    }
    #endregion
}
