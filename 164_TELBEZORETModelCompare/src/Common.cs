/*
 * Holds the add-in's shared state and helpers as static members: the Revit application and command
 * objects, a user message and three parameter strings, and lazily built single instances of
 * deployment data, utility settings, suite settings, the dashboard dataset and SMTP settings.
 * Startup and command code must call the setters first, above all SetExternalCommandData_STATIC,
 * because ValidateExternalAPISetup, GetCurrentActiveDOCFromRevit and AuthorizeDashboardDAL reach
 * the active document through the stored command data. The message and parameter strings flow into
 * license checks, the exception dialog and support requests. Folder helpers build per-product
 * paths under common and roaming application data, and several helpers swallow I/O errors and fall
 * back to defaults instead of throwing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Revit.DashboardDALFile;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Products.Data;
using TELBEZO.Licensing.Client;
using TELBEZO.Client.Shared;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Analytics.Client;
using TELBEZO.Util.EmailTools;
using TELBEZO.Analytics.Shared;
using TELBEZO.Authentication.Shared;
using System.Reflection;
using System.Runtime.CompilerServices;


namespace TELBEZO.RET.ModelCompare
{
    internal static partial class Common
    {


        #region Constants

        internal static string RELATED_REVIT_VERSIONS = "2015,2016R1,2016R2,2017R1,2017R2";
        /// <summary>
        /// Appended to the "SnapshotLogFile_*" prefix in CleanUpOldLogFilesInTheLocalFolder, so the
        /// search pattern there becomes SnapshotLogFile_*TextLogFile*.txt; changing this value
        /// changes which log files get deleted.
        /// </summary>
        internal static string LOG_FILE_FILTER = "TextLogFile*.txt";

        #endregion

        #region External Application Typical Code


        /// <summary>
        /// NoInlining keeps the JIT from inlining this accessor, so every caller makes a real call
        /// into it; the same attribute is applied to each method in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetREVIT_ADDIN_GUID_STATIC()
        {
            return "ReplaceWithREVIT_ADDIN_GUID";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetTargetProductName_STATIC()
        {
            // The first call to any of these product accessors triggers the one-time load of
            // deployment data from the add-in's folder, so a failed load surfaces here as an
            // exception.
            return GetPRODUCT_DEPLOYMENT_DATA_STATIC().GetDescription(PRODUCT_ID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CurrentProductIsFreeVersion_STATIC()
        {
            return GetPRODUCT_DEPLOYMENT_DATA_STATIC().IsFree(PRODUCT_ID);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetTargetProductVersionName_STATIC()
        {
            // Every "_Setup" occurrence is removed, so a deployment name of "X_Setup" yields "X";
            // this result names the local and roaming data folders, so changing it moves where
            // settings and temp files live.
            return GetPRODUCT_DEPLOYMENT_DATA_STATIC().GetName(PRODUCT_ID).Replace("_Setup", "");
        }

        // Full static access to the UIControlledApplication instance used in the startup routine of our External Application
        private static UIControlledApplication m_uiControlledApplication;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UIControlledApplication GetUIControlledApplication_STATIC()
        {
            return m_uiControlledApplication;
        }
        /// <summary>
        /// Only stores the reference; no null check is made, so passing null makes the getter
        /// return null afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUIControlledApplication_STATIC(UIControlledApplication e)
        {
            m_uiControlledApplication = e;
        }

        // Full static access to the UIApplication.
        private static UIApplication m_UIApplication;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UIApplication GetUIApplication_STATIC()
        {
            return m_UIApplication;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUIApplication_STATIC(UIApplication e)
        {
            m_UIApplication = e;
        }

        // Full static access to the ExternalCommandData instance last used to call our external command
        private static Autodesk.Revit.UI.ExternalCommandData m_ExternalCommandData;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Autodesk.Revit.UI.ExternalCommandData GetExternalCommandData_STATIC()
        {
            return m_ExternalCommandData;
        }
        /// <summary>
        /// Must be called with the current command's data before ValidateExternalAPISetup, which
        /// throws code 5056 when this is null, and before GetCurrentActiveDOCFromRevit, which
        /// returns null without it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExternalCommandData_STATIC(Autodesk.Revit.UI.ExternalCommandData e)
        {
            m_ExternalCommandData = e;
        }

        /// <summary>
        /// Passed into LicenseManagerParams and the exception dialog, and ValidateExternalAPISetup
        /// requires it to equal a fixed check string exactly, so a null or different value stops
        /// every validated command.
        /// </summary>
        private static string m_UserMessage;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetUserMessage_STATIC()
        {
            return m_UserMessage;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUserMessage_STATIC(string e)
        {
            m_UserMessage = e;
        }

        /// <summary>
        /// Within this class this value is read only by ShowAndLogContactSupport, which hands it to
        /// the support dialog.
        /// </summary>
        private static string m_Parameter1Value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetParameter1Value_STATIC()
        {
            return m_Parameter1Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameter1Value_STATIC(string e)
        {
            m_Parameter1Value = e;
        }

        /// <summary>
        /// Parameter2 and Parameter3 travel together into LicenseManagerParams and
        /// ExceptionDialog.ShowDialog, in that order after the user message.
        /// </summary>
        private static string m_Parameter2Value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetParameter2Value_STATIC()
        {
            return m_Parameter2Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameter2Value_STATIC(string e)
        {
            m_Parameter2Value = e;
        }

        private static string m_Parameter3Value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetParameter3Value_STATIC()
        {
            return m_Parameter3Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameter3Value_STATIC(string e)
        {
            m_Parameter3Value = e;
        }

        #endregion

        #region Global Variables

        // Establish failure handling level
        internal static bool EXCEPTIONS_USE_SHOW_DIALOG = true;
        internal static string UTILITY_FOLDER_NAME = "MC05v22";
        internal static string LOG_FILE_NAME_STUB = "TextLogFile";
        internal static int LOG_FILE_HOUR_OFFSET = 14;
        /// <summary>
        /// GetTMPLocalAppDirectory and GetSMTPSettingsFilesLocation use their own string literals
        /// rather than these fields, so editing TEMP_DIRECTORY_NAME or SMTP_SETTINGS_FILE_NAME
        /// alone does not move those files.
        /// </summary>
        internal static string SMTP_SETTINGS_FILE_NAME = "SMTPSettings.xml";
        internal static string TEMP_DIRECTORY_NAME = "TEMP FILES";
        internal static string DEFAULT_SNAPSHOT_FILTER_SETTINGS_FILE_NAME = "DefaultSnapshotFilterSettings.xml";
        internal static string DB_PRODUCT_NAME = "MC05 Model Compare";

        /// <summary>
        /// Read by ValidateExternalAPISetup: with these defaults a family document is rejected and
        /// a model document passes; setting both to true rejects every document.
        /// </summary>
        internal static bool CommandShouldNotUseFamilyDocument = true;
        internal static bool CommandShouldOnlyUseFamilyDocument = false;

        internal static DashboardDALFileFunctions DASHBOARD_FILE_DATAACCESS_STATIC = null;
        /// <summary>
        /// Cache for GetTheDashboardDS; stays null until the first call builds the dataset.
        /// </summary>
        private static TELBEZO.Revit.DashboardData.DashboardDS m_DashboardDS = null;
        internal static TELBEZO.Util.EmailTools.SMTPSettingsDS m_SMTPSettingsDS = null;
        internal static TELBEZO.Util.EmailTools.SMTPSettingsDS.SMTPSettingsRow m_LoadedSMTPSettings = null;
        /// <summary>
        /// Starts true and is overwritten by the out argument of SMTPSettingsDS.Load when
        /// GetTheUsersCurrentSMTPSettings reads an existing settings file.
        /// </summary>
        internal static bool m_SMTPSettings_File_ReadOnly = true;

        internal static MainForm TheMainForm = null;

        #endregion

        #region License / Deployment / Settings Info

        /// <summary>
        /// Key for the GetDescription, IsFree and GetName lookups on deployment data and the
        /// product identity passed to LicenseManagerParams.
        /// </summary>
        internal static Guid PRODUCT_ID = new Guid("00000000-0000-0000-0000-000000000000");
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ProductDeploymentData GetPRODUCT_DEPLOYMENT_DATA_STATIC()
        {
            // Loaded on first use and then reused; if LoadFromProductFolder throws, the field
            // stays null, the exception reaches the caller and the next call tries again.
            if (m_productDeploymentData == null)
            {
                // The folder searched is the directory of the executing assembly, so the
                // deployment data has to sit beside the add-in DLL.
                m_productDeploymentData = ProductDeploymentData.LoadFromProductFolder(
                    "ReplaceWithPRODUCT_ID_Number", Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            }
            return m_productDeploymentData;
        }
        private static ProductDeploymentData m_productDeploymentData;

        private static DeployableModelCompareSettings m_Settings = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DeployableModelCompareSettings GetDeployableUtilitySettings_STATIC()
        {
            if (m_Settings == null)
            {
                // The instance is stored before LoadSettings runs, so a failed load still caches
                // the defaults from CreateInstance and loading is never retried in this session.
                m_Settings = DeployableModelCompareSettings.CreateInstance();
                try
                {
                    m_Settings.LoadSettings();
                }
                catch (Exception)
                {
                }
            }

            return m_Settings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TELBEZO.Revit.DashboardDAL.GetProjectDataFilters GetDefaultSnapshotFilters_STATIC()
        {
            TELBEZO.Revit.DashboardDAL.GetProjectDataFilters newFilters = null;

            // Authorization runs before any filter file is touched and receives the active
            // document, or null when no command data is stored.
            AuthorizeDashboardDAL();

            string filterSettingsFile = GetDeployableUtilitySettings_STATIC().DefaultSnapshotFilterSettingsFile;
            // A missing file is replaced by fresh default filters that are written out; a failed
            // write is ignored and the caller still gets the in-memory defaults, while loading an
            // existing file has no catch, so a bad file throws to the caller.
            if (!File.Exists(filterSettingsFile))
            {
                newFilters = new TELBEZO.Revit.DashboardDAL.GetProjectDataFilters();
                
                //Save new file.
                try
                {
                    newFilters.Save(filterSettingsFile);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                newFilters = TELBEZO.Revit.DashboardDAL.GetProjectDataFilters.Load(filterSettingsFile);
            }
            return newFilters;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDefaultSnapshotFilters_STATIC(TELBEZO.Revit.DashboardDAL.GetProjectDataFilters settingsFile)
        {
            // Null is rejected before any file is touched; unlike the getter, errors from Save are
            // not caught and reach the caller.
            if (settingsFile == null)
            {
                throw new ArgumentNullException("filter settings");
            }

            string filterSettingsFile = GetDeployableUtilitySettings_STATIC().DefaultSnapshotFilterSettingsFile;
            settingsFile.Save(filterSettingsFile);
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static String GetLocalApplicationDataFolder()
        {
            // Builds CommonApplicationData, then a fixed top-level folder, then the product
            // version name, giving a nested folder per product version.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO");
            folder = Path.Combine(folder, GetTargetProductVersionName_STATIC());

            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch
                {
                    // If the folder cannot be created, the system temp path is returned instead,
                    // so the SMTP settings file, the filter log settings file and TEMP FILES would
                    // then land directly under temp.
                    folder = Path.GetTempPath();
                }
            }

            return folder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static String GetRoamingApplicationDataFolder()
        {
            // The fixed prefix and the version name are joined into one folder name, not nested as
            // in GetLocalApplicationDataFolder; a creation failure is ignored, so the returned
            // path may not exist.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO" + GetTargetProductVersionName_STATIC());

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDashboardFileFilterLogSettingsFile()
        {
            // This path sits under the local data folder and is separate from the
            // DefaultSnapshotFilterSettingsFile setting used by
            // Get/SetDefaultSnapshotFilters_STATIC.
            return Path.Combine(GetLocalApplicationDataFolder(), "DefaultSnapshotFilterSettings.xml");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSnapshotCodebaseEndptUrlSetting()
        {
            return "http://api.snapshot.example/MC05_v2";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetOnlineUserGuideUrlSetting()
        {
            try
            {
                // Any exception, including a failed deployment-data load, turns into an empty
                // string, so callers must handle an empty URL.
                return GetPRODUCT_DEPLOYMENT_DATA_STATIC().GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetShownCompanyAnalysisID()
        {
            return "TELBEZO_MC05";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetAnalyticsProductKey()
        {
            return "ReplaceWithANALYTICS_PRODUCT_KEY";
        }

        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL SuiteSettings;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettings_STATIC()
        {
            // Built once, from the relative user settings file name and the add-in's assembly
            // directory, and reused for every later call.
            if (SuiteSettings == null)
            {
                SuiteSettings = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL(GetUserSettingsFilename(), Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            }
            return SuiteSettings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetUserSettingsFilename()
        {
            return "UserSettings.xml";
        }

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDashboardGuiStaticIPAddress()
        {
            return "203.0.113.10";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDashboardGuiEndptUrl()
        {
            return "http://dashboard.example/gui/services/updatebasicprogress/update";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDashboardGui()
        {
            return "http://dashboard.example/gui/";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDashboardGuiInstancePlanURL()
        {
            return "http://dashboard.example/gui/instanceplan.html";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSMTPSettingsProductKey()
        {
            return "ReplaceWithSMTP_SETTINGS_KEY";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AuthorizeDashboardDAL()
        {
            // Passes false so no "Document Is Closed" dialog appears; without stored command data
            // the document argument is null.
            TELBEZO.Revit.DashboardDAL.Authorization.Authorize(GetDashboardGuiEndptUrl(), GetCurrentActiveDOCFromRevit(false));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDashboardGuiMapBinsURL()
        {
            return "http://dashboard.example/gui/mapbins.html";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetTMPLocalAppDirectory()
        {
            // Creation failure is ignored and the path is returned anyway; if the local data
            // folder fell back to temp, this folder is created under temp.
            string folder = Path.Combine(GetLocalApplicationDataFolder(), "TEMP FILES");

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetCODEBASEEndptUrl_STATIC()
        {
            return "http://codebase.example/api";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GetDAlL_for_ANALYTICAL_OBJECT(ref LicenseManager theLicenseManager, ref bool licenseIsValidForThisSession, IWin32Window owner = null)
        {
            try
            {
                // Reset to false first so that an early return or any exception leaves the caller
                // with an invalid license.
                licenseIsValidForThisSession = false;
                string assemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The three permission flags from suite settings are read now and fixed into the
                // parameters for this manager.
                LicenseManagerParams DllConInstAnalyticalObject = new LicenseManagerParams(
                                                     PRODUCT_ID,
                                                     assemblyDirectory,
                                                     AuthenticationEnvironment.PROD,
                                                     TelbezoEnvironment.GLOBAL_PRODUCTION,
                                                     GetUserMessage_STATIC(),
                                                     GetParameter2Value_STATIC(),
                                                     GetParameter3Value_STATIC(),
                                                     Assembly.GetExecutingAssembly(),
                                                     owner,
                                                     GetSuiteSettings_STATIC().CurrentUserIsAllowedToChangeLicenseSettings(),
                                                     GetSuiteSettings_STATIC().CurrentUserIsAllowedToBorrowAFloatingLicense(),
                                                     GetSuiteSettings_STATIC().CurrentUserIsAllowedToBuyNow());
                theLicenseManager = new LicenseManager(
                                                  GetCODEBASEEndptUrl_STATIC(),
                                                  DllConInstAnalyticalObject, false);

                LicenseType licenseTypePerLiveMgrInst = theLicenseManager.GetProductLicense();
                // An INVALID result disposes the manager and nulls the caller's reference, so
                // callers see a null manager with the flag still false.
                if (licenseTypePerLiveMgrInst == LicenseType.INVALID)
                {
                    theLicenseManager.Dispose();
                    theLicenseManager = null;
                    return;
                }

                licenseIsValidForThisSession = true;
            }
            catch (Exception ex)
            {
                // Errors are shown in the exception dialog with no owner window and are not
                // rethrown; the caller learns of the failure only through the false flag.
                HandleException(ex, "in AR-RevitSvc - GetDAlL_for_ANALYTICAL_OBJECT", null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ThisUtilityHasValidLicense(LicenseManager e)
        {
            return e == null || e.IsLicenseStillValid(true).IsStillValid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRevitAddInVersionNumber_STATIC()
        {
            // Fixed add-in version number; GetTheDashboardDS passes it to the dashboard factory to
            // prepopulate the dataset.
            return 2019;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateExternalAPISetup(bool e)
        {
            // The checks run in this order because each later one dereferences the links the
            // earlier ones proved non-null; the code in each message tells which link was missing.
            if (GetExternalCommandData_STATIC() == null)
            {
                throw new Exception("Application Setup Error - Code = 5056" +
                "\r\n" +
                "\r\n" +
                "5056 - GetExternalCommanderData_STATIC() returned nothing unexpectedly" +
                "\r\n" +
                "\r\n" +
                "Typically, this error should not occur." +
                "\r\n" +
                "\r\n" +
                "Please check your installation of the product " +
                "\r\n" +
                "and " +
                "\r\n" +
                "contact support");
            }

            if (GetExternalCommandData_STATIC().Application == null)
            {
                throw new Exception("Application Setup Error - Code = 5696" +
                "\r\n" +
                "\r\n" +
                "5696 - GetExternalCommanderData_STATIC().Application returned nothing unexpectedly" +
                "\r\n" +
                "\r\n" +
                "Typically, this error should not occur." +
                "\r\n" +
                "\r\n" +
                "Please check your installation of the product " +
                "\r\n" +
                "and " +
                "\r\n" +
                "contact support");
            }

            if (GetExternalCommandData_STATIC().Application.ActiveUIDocument == null)
            {
                throw new Exception("Application Setup Error - Code=5952" +
                "\r\n" +
                "\r\n" +
                "5952 - GetExternalCommanderData_STATIC().Application.ActiveUIDocument returned nothing unexpectedly" +
                "\r\n" +
                "\r\n" +
                "Typically, this error should not occur." +
                "\r\n" +
                "\r\n" +
                "Please check your installation of the product " +
                "\r\n" +
                "and " +
                "\r\n" +
                "contact support");
            }



            // Document itself is not null-checked here, unlike in GetCurrentActiveDOCFromRevit, so
            // a null Document throws a NullReferenceException instead of a setup message.
            if (GetExternalCommandData_STATIC().Application.ActiveUIDocument.Document.IsFamilyDocument &&
                CommandShouldNotUseFamilyDocument)
            {
                throw new Exception("please close family document" +
                                    "\r\n" +
                                    "\r\n" +
                                    "This tool is used at the model document level and does not work with family documents" +
                                    "\r\n" +
                                    "\r\n" +
                                    "Please open a building model and re-run this tool");
            }

            if (!GetExternalCommandData_STATIC().Application.ActiveUIDocument.Document.IsFamilyDocument &&
                CommandShouldOnlyUseFamilyDocument)
            {
                throw new Exception("please open a family document before attempting this task" +
                                    "\r\n" +
                                    "\r\n" +
                                    "This tool is is used at the family document level and does not work with building model documents" +
                                    "\r\n" +
                                    "\r\n" +
                                    "Please open a building model, then go to Manage tab and use command - Edit Family");
            }


            // A plain string inequality: the match is exact and case-sensitive, and a null user
            // message also throws.
            if (GetUserMessage_STATIC() != "ReplaceWithSETUP_CHECK_VALUE")
            {
                throw new Exception("Map Bins are not created yet for this Revit API build. Please contact support team.");
            }



            // When e is true the document must have a file path, and unsaved changes must be saved
            // or the command stops.
            if (e == true)
            {
                // A never-saved document has an empty or whitespace PathName, which is caught here
                // before the save prompt.
                if (string.IsNullOrWhiteSpace(GetExternalCommandData_STATIC().Application.ActiveUIDocument.Document.PathName))
                {
                    throw new Exception("Please save the model document before attempting to process this command");
                }

                if (GetExternalCommandData_STATIC().Application.ActiveUIDocument.Document.IsModified)
                {
                    TaskDialog questionDialog = new TaskDialog("Save Document?")
                    {
                        MainInstruction = "Save Document Now?",
                        MainContent = "This document must be saved before continuing" +
                                  "\r\n" +
                                  "\r\n" +
                                  "Please press OK to continue or press Cancel to stop processing this command",
                        CommonButtons = Autodesk.Revit.UI.TaskDialogCommonButtons.Yes |
                                        Autodesk.Revit.UI.TaskDialogCommonButtons.No,
                        DefaultButton = Autodesk.Revit.UI.TaskDialogResult.No,
                        MainIcon = Autodesk.Revit.UI.TaskDialogIcon.TaskDialogIconWarning
                    };
                    // No throws and stops the command; Yes saves in place; any other result falls
                    // through without saving or throwing.
                    Autodesk.Revit.UI.TaskDialogResult saveAnswer = questionDialog.Show();
                    if (saveAnswer == Autodesk.Revit.UI.TaskDialogResult.No)
                    {
                        throw new Exception("You must save the model document before continuing...");
                    }
                    if (saveAnswer == Autodesk.Revit.UI.TaskDialogResult.Yes)
                    {
                        // Errors from Save are not caught and propagate to the calling command.
                        GetExternalCommandData_STATIC().Application.ActiveUIDocument.Document.Save();
                    }
                }
            }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Document GetCurrentActiveDOCFromRevit(bool throwExceptions)
        {
            Document outputDoc = null;
            // Each condition calls the getter again and relies on short-circuit && so that no link
            // is read after a null one.
            if (GetExternalCommandData_STATIC()            != null
                && GetExternalCommandData_STATIC().Application        != null
                && GetExternalCommandData_STATIC().Application.ActiveUIDocument != null
                && GetExternalCommandData_STATIC().Application.ActiveUIDocument.Document != null)
            {
                outputDoc = GetExternalCommandData_STATIC().Application.ActiveUIDocument.Document;
            }

            if (outputDoc == null)
            {
                // Despite its name, throwExceptions only shows a dialog; null is returned in both
                // cases, so callers must check the result.
                if (throwExceptions)
                {
                    TaskDialog.Show("Document Is Closed", "Please open a document to use this tool", TaskDialogCommonButtons.Ok);
                }
            }
            return outputDoc;
        }

        // Top Most ExternalApplication/IExternalCommand
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleException(Exception ex, string exMessage, IWin32Window owner)
        {
            // Only one level of wrapping is removed; deeper inner exceptions stay nested inside
            // outerEx.
            Exception outerEx = ex;
            if (ex.InnerException != null)
            {
                outerEx = ex.InnerException;
            }
            Exception displayEx = null;
            // A null, empty or blank label shows outerEx unchanged; otherwise a new exception is
            // built, so a label "in BtnRun" and a message "Timeout" become "in BtnRun - Timeout"
            // with outerEx as its inner exception.
            if (string.IsNullOrEmpty(exMessage) || (string.IsNullOrEmpty(exMessage.Trim())))
            {
                displayEx = outerEx;
            }
            else
            {
                displayEx = new Exception(string.Format("{0} - {1}", exMessage, ex.Message), outerEx);
            }
            // The dialog gets the product version name, the executing assembly and the message and
            // parameter strings; owner may be null, as GetDAlL_for_ANALYTICAL_OBJECT passes.
            ExceptionDialog.ShowDialog(displayEx,
                                       GetTargetProductVersionName_STATIC(),
                                       Assembly.GetExecutingAssembly(),
                                       GetUserMessage_STATIC(),
                                       GetParameter2Value_STATIC(),
                                       GetParameter3Value_STATIC(),
                                       owner);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TELBEZO.Revit.DashboardData.DashboardDS GetTheDashboardDS()
        {
            if (m_DashboardDS == null)
            {
                // Built once: the factory is bound to the dashboard endpoint and the dataset is
                // prepopulated for the fixed add-in version, then cached in m_DashboardDS.
                TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory factory = new TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory(GetDashboardGuiEndptUrl());
                m_DashboardDS = factory.CreateAndPrePopulateDashboardDS(Common.GetRevitAddInVersionNumber_STATIC());
            }
            return m_DashboardDS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Autodesk.Revit.DB.Element GetElementFromIdSafely(Autodesk.Revit.DB.Document doc, Autodesk.Revit.DB.ElementId theId)
        {
            Autodesk.Revit.DB.Element theElem = null;
            // A null document is a caller error and throws, while a null id is treated as no
            // element and returns null.
            if (doc == null) { throw new ArgumentNullException("doc"); }
            if (theId == null) { return null; }
            try
            {
                // Any exception from GetElement is swallowed, so null means either no such element
                // or a failed lookup.
                theElem = doc.GetElement(theId);
            }
            catch
            {
            }

            return theElem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSMTPSettingsFilesLocation()
        {
            // The SMTP settings file lives in the local data folder, or in temp when that folder
            // could not be created.
            return Path.Combine(GetLocalApplicationDataFolder(), "SMTPSettings.xml");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UserPen_File_Issues()
        {
            try
            {
                m_SMTPSettings_File_ReadOnly = SMTPSettingsDS.DataFileIsWriteable(GetSMTPSettingsFilesLocation());

            }
            catch
            {
            }
            return !m_SMTPSettings_File_ReadOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SMTPSettingsDS.SMTPSettingsRow GetTheUsersCurrentSMTPSettings()
        {
            if (m_LoadedSMTPSettings == null)
            {

                // Settings are read once per session; after the first row is cached, later calls
                // return it without touching the file.
                if (File.Exists(GetSMTPSettingsFilesLocation()))
                {
                    m_SMTPSettingsDS = SMTPSettingsDS.Load(GetTargetProductName_STATIC(), GetSMTPSettingsFilesLocation(), out m_SMTPSettings_File_ReadOnly);
                }
                else
                {
                    // With no file, a new dataset is initialized with the product name, its first
                    // row gets the product name as sender display text, and the result is written
                    // out at once, so the next session finds a file.
                    m_SMTPSettingsDS = new SMTPSettingsDS();
                    m_SMTPSettingsDS.Initialize(GetTargetProductName_STATIC(),GetTargetProductName_STATIC());
                    m_SMTPSettingsDS.SMTPSettings[0].EmailFromDisplayText = GetTargetProductName_STATIC();
                    m_SMTPSettingsDS.Save(GetTargetProductName_STATIC(), GetSMTPSettingsFilesLocation());
                }
                // Only a dataset with at least one row is cached; with zero rows the method
                // returns null and the next call repeats the load.
                if ((m_SMTPSettingsDS != null) && (m_SMTPSettingsDS.SMTPSettings.Count > 0))
                {
                    m_LoadedSMTPSettings = m_SMTPSettingsDS.SMTPSettings[0];
                }

            }
            return m_LoadedSMTPSettings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveTheUsersCurrentSMTPSettings()
        {
            // Reaches the dataset through the cached row's table, so a null result from
            // GetTheUsersCurrentSMTPSettings makes this line throw.
            SMTPSettingsDS workingDS = (SMTPSettingsDS)GetTheUsersCurrentSMTPSettings().Table.DataSet;
            // Writes the whole dataset, so edits made directly on the cached row are persisted
            // here.
            workingDS.Save(GetSMTPSettingsProductKey(), GetSMTPSettingsFilesLocation());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetEndUserFriendlyFormattedVersionOfRelatedRevitVersions()
        {
            string tempRelatedRevitVersions = RELATED_REVIT_VERSIONS;
            // Int32.Parse throws FormatException if the deployment data holds a non-numeric
            // version, and the exception reaches the caller.
            int minVersion = Int32.Parse(GetPRODUCT_DEPLOYMENT_DATA_STATIC().MinSupportedVersion);
            int maxVersion = Int32.Parse(GetPRODUCT_DEPLOYMENT_DATA_STATIC().MaxSupportedVersion);


            {
                tempRelatedRevitVersions = "";
                // With minimum 2017 and maximum 2019 the loop builds "2017|2018|2019|" and TrimEnd
                // leaves "2017|2018|2019"; a minimum above the maximum returns an empty string.
                for (int i = minVersion; i <= maxVersion; i++)
                {
                    tempRelatedRevitVersions = tempRelatedRevitVersions + i.ToString() + "|";
                }

                tempRelatedRevitVersions = tempRelatedRevitVersions.TrimEnd(new char[] { '|' });
            }
            return tempRelatedRevitVersions;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool VerifyDirWriteable(string dirPath, bool throwEx = false)
        {
            try
            {
                // Creates a randomly named file with a one-byte buffer and DeleteOnClose, so
                // disposing it at the end of the using block removes the file again.
                using (File.Create(Path.Combine(dirPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                { }

                return true;
            }
            catch
            {
                // throw; rethrows the original exception with its stack; otherwise any failure,
                // including a missing directory, reports false.
                if (throwEx)
                    throw;
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CleanUpOldLogFilesInTheLocalFolder()
        {
            DateTime currentDateTime;
            DateTime minLogFileDateTime;

            FileInfo fileInfoObj;

            try
            {
                DeployableModelCompareSettings settings = GetDeployableUtilitySettings_STATIC();

                //First create/get "now" only once for this function
                currentDateTime = DateTime.Now;

                // All three must hold: auto-delete on, a positive day count and an existing log
                // folder; zero or a negative count turns cleanup off.
                if (settings.AutoDeleteOldLogFiles == true &&
                    settings.AutoDeleteLogFilesOlderThanDays > 0 &&
                    Directory.Exists(settings.ScheduledSnapshotLogFilesFolder))
                {
                    //Next create the cutoff date/time
                    minLogFileDateTime = currentDateTime.AddDays(-1 * settings.AutoDeleteLogFilesOlderThanDays);

                    // Only the top level of the log folder is searched; with 30 days set, a file
                    // created 31 days ago is deleted and one created 29 days ago is kept, judged
                    // by CreationTime.
                    string[] files = Directory.GetFiles(settings.ScheduledSnapshotLogFilesFolder, "SnapshotLogFile_*" + LOG_FILE_FILTER);
                    foreach (string file in files)
                    {
                        fileInfoObj = new FileInfo(file);
                        //if file CreationTime is less than MinLogFileDateTime, then kill the file
                        if (fileInfoObj.CreationTime < minLogFileDateTime)
                        {
                            try
                            {
                                // A failed delete is ignored per file so one locked file does not
                                // stop the rest; the outer catch also hides errors from settings
                                // or directory listing.
                                fileInfoObj.Delete();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowAndLogContactSupport(TELBEZOSupportType supportType, IWin32Window owner)
        {            
            try
            {
                // The text sent to support is the deployment name, a space, and the version name
                // with "_Setup" removed.
                string utilityNameAndVersion = GetPRODUCT_DEPLOYMENT_DATA_STATIC().Name + " " + GetTargetProductVersionName_STATIC();

                TELBEZO.Util.CommonDialogs.TELBEZOSupport.ContactSupport(supportType, GetParameter1Value_STATIC(), utilityNameAndVersion, Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                // Failures are reported through HandleException with the caller's window as owner
                // instead of being rethrown.
                HandleException(ex,
                                "in MC05_Model_Compare - BtnContactSupport", owner);
            }
        }

        #endregion

        #region  Static Fields

        internal static string ABOUT_SLOGAN = "Revit Model Snapshot Analysis & Reporting";
        internal static string CSI_PRODUCT_ID = "MC05";

        #endregion
    }
}
