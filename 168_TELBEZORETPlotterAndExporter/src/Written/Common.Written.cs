using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinTree;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Revit.PrintingTools;
using TELBEZO.Products.Data;
using View = Autodesk.Revit.DB.View;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.RET.PlotterAndExporter
{
    // Members Common's callers use that no piece declares, written from those calls.
    partial class Common
    {
        // The Revit version the command hands over, kept for the calls that follow.
        private static string revitVersionBuild, revitVersionNumber, revitLanguage, revitSubVersionNumber;
        /// <summary>The text of a format's entry in the formats tree, as the entry is named when it is added: a sheet set by the
        /// sheet sets' heading and its name, a wildcard search by its description, a sheet by its number and name, a view by
        /// its name.</summary>
        internal static string GetExportObjectDisplayName(ExportFormat exportFormat, System.Data.DataRow viewRow)
        {
            if ((bool)viewRow["IsNameViewSheetSet"]) return Resources.ViewSheetSets + viewRow["Name"];
            if ((bool)viewRow["IsNameWildcard"]) return "Wildcard: " + viewRow["WildcardDescription"];
            string sheetNumber = viewRow["SheetNumber"] as string;
            if ((int)viewRow["ViewType"] == (int)ViewType.DrawingSheet && !string.IsNullOrWhiteSpace(sheetNumber)) return sheetNumber + " / " + viewRow["Name"];
            return (string)viewRow["Name"];
        }
        internal static string APP_SETTINGS_NAME => GetProductName();
        internal static string ActivatedLoggingParametersForDAL { get; set; }
        internal static string ActivatedLoggingParametersForFileOpener { get; set; }
        internal static string ActivatedLoggingParametersForFileReader { get; set; }
        internal static string AdditionalParametersDBFolder() { return Path.Combine(Path.GetDirectoryName(PlotterAndExporterDefaultSettings.SideBySideMasterPDFDefaultSettingsFile()), "AdditionalParameters"); }
        internal static string ApplicationTitle => GetProductName();
        internal static bool BlnRunUnderSchedulerMode { get; set; }
        internal static FolderBrowserDialogEx BrowseForFolder { get { return FolderBrowser; } set { FolderBrowser = value; } }
        internal static string CALLING_APP_SETTINGS_FILE_NAME => "CallingAppSettings.xml";
        internal static string CancelledByUserMessage => "Cancelled by user message";
        // The status shown while the window loads is the wait cursor, which the caller puts back itself: nothing to clear.
        internal static void ClearStatus() { }
        internal static bool CopyClosestMatchingRTFFileFromRequestorUserOrDesigner { get; set; }
        internal static string DEFAULT_ADDITIONAL_PARAMETERS_FILENAME => "AdditionalParameters.xml";
        internal static string DEFAULT_EXCLUDED_SHEET_PARAMETERS_FILENAME => "ExcludedSheetParameters.xml";
        internal static string DEFAULT_EXCLUDED_VIEW_PARAMETERS_FILENAME => "ExcludedViewParameters.xml";
        internal static int DEFAULT_LOG_FILE_AUTO_DELETE_OLDER_THAN_DAYS { get; } = DEFAULT_LOG_FILE_RETENTION_DAYS;
        /// <summary>The folder scheduled work is handed over in, beside the shared settings.</summary>
        internal static string DEFAULT_WORK_TO_DO_FOLDER_NAME() { return Path.Combine(Path.GetDirectoryName(PlotterAndExporterDefaultSettings.SideBySideMasterPDFDefaultSettingsFile()), "WorkToDo"); }
        internal static string DGN_SEED_FILE_NAME_2D => "Seed2D.dgn";
        internal static string DGN_SEED_FILE_NAME_3D => "Seed3D.dgn";
        /// <summary>The owner the dashboard's data access is made for: this product.</summary>
        internal static object DashboardFilteringDAL() { return GetProductName(); }
        internal static object DashboardProjectDAL() { return GetProductName(); }
        internal static int DefaultRevitStartupTimeoutSeconds { get; set; }
        // The deployment the run's log file names: the product's.
        internal static string DeploymentName => GetProductName();
        /// <summary>No setting hides the navigation header: it is shown.</summary>
        internal static bool DontShowNavigationButtons() { return false; }
        internal static string EXPORT_CANCELLED_EVENT => "Export cancelled";
        internal static string ExportAlgorithmValidation_ValidateStart => "Export algorithm validation validate start";
        internal static string ExportAlgorithm_Exporting => "Export algorithm exporting";
        internal static string ExportCSV_ErrorExportNotAvailable => "Export csv error export not available";
        internal static string ExportCancelledMutexNotObtainedMessage => "Export cancelled mutex not obtained message";
        internal static string ExportModelCompareCannotSupportAppendVersion => "Export model compare cannot support append version";
        internal static string ExportNavisworksAtLeastOneFileNameParameterOrAppendDateTimeMustBeDefined => "Export navisworks at least one file name parameter or append date time must be defined";
        internal static string ExportNavisworksCombinedMissingTextInParameterCustomText => "Export navisworks combined missing text in parameter custom text {0}";
        internal static string ExportNavisworksErrorCoordinatesOptionsDoesntIncludeValue => "Export navisworks error coordinates options doesnt include value {0}";
        internal static string ExportNavisworksErrorMissingTextInExportableCustomParameterText => "Export navisworks error missing text in exportable custom parameter text";
        internal static string ExportNavisworksMissingTextInParameterCustomText => "Export navisworks missing text in parameter custom text {0}";
        internal static string ExportNavisworksParametersOptionsDoesntIncludeValue => "Export navisworks parameters options doesnt include value {0}";
        internal static string ExportNavisworksViewFileNameAtLeastOneParameterOrAppendDateTimeMustBeDefined => "Export navisworks view file name at least one parameter or append date time must be defined";
        internal static string ExportNavisworks_CurrentNavisworksFileExportCriteriaExportZeroViews => "Export navisworks current navisworks file export criteria export zero views";
        internal static string ExportNavisworks_DisplayName => "Export navisworks display name";
        internal static string ExportNavisworks_ExportToFailed => "Export navisworks export to failed {0} {1}";
        internal static string ExportNavisworks_ExportViewToFailed => "Export navisworks export view to failed {0} {1}";
        internal static string ExportNavisworks_Exporting => "Export navisworks exporting {0}";
        internal static string ExportNavisworks_ExportingSheetOrView => "Export navisworks exporting sheet or view {0} {1} {2}";
        internal static string ExportNavisworks_ExportingViewTo => "Export navisworks exporting view to {0} {1}";
        internal static string ExportNavisworks_GenericException => "Export navisworks generic exception {0}";
        internal static string ExportNavisworks_MissingParameterRequiredToMakeFormula => "Export navisworks missing parameter required to make formula {0}";
        internal static string ExportNavisworks_MissingProjectInformationParameterRequiredToMakeFormula => "Export navisworks missing project information parameter required to make formula {0}";
        internal static string ExportNavisworks_Processed => "Export navisworks processed";
        internal static string ExportSchedulingAlgorithm_CannotFindViewErrorMessage => "Export scheduling algorithm cannot find view error message {0} {1}";
        internal static string ExportSchedulingAlgorithm_DebugMessageMatchedViewsFound => "Export scheduling algorithm debug message matched views found {0} {1}";
        internal static string ExportSchedulingAlgorithm_DebugMessageViewAdded => "Export scheduling algorithm debug message view added {0} {1}";
        internal static string ExportSchedulingAlgorithm_DebugMessageViewSheetAdded => "Export scheduling algorithm debug message view sheet added {0}";
        internal static string ExportSchedulingAlgorithm_NoMatchingViewsViewSheetSetErrorMessage => "Export scheduling algorithm no matching views view sheet set error message {0} {1}";
        internal static string ExportSchedulingAlgorithm_SheetNamePlusSheetNumber => "Export scheduling algorithm sheet name plus sheet number {0} {1}";
        internal static string ExportSchedulingAlgorithm_Sheet_DebugMessageViewSheetAddedSuccess => "Export scheduling algorithm sheet debug message view sheet added success {0} {1}";
        internal static string ExportSchedulingAlgorithm_ViewSheetErrorMessage => "Export scheduling algorithm view sheet error message {0}";
        internal static string ExportSchedulingAlgorithm_ViewSheetSetCriteria => "Export scheduling algorithm view sheet set criteria {0}";
        internal static string ExportSchedulingTracking_ErrorViewNameAndTypeNotFound => "Export scheduling tracking error view name and type not found {0} {1}";
        internal static string ExportSchedulingTracking_ErrorViewNameNonMatchesTheViewTypeOrDiscipline => "Export scheduling tracking error view name non matches the view type or discipline {0} {1} {2}";
        internal static string ExportSettings_NameSuffix => " Export Settings";
        internal static char Exported { get; set; }
        internal static char Exporting { get; set; }
        internal static string ExportingScheduleTracking_DebugFileExists => "Exporting schedule tracking debug file exists {0}";
        // The event logs are XML files (the open dialog's filter names their extension).
        internal static string FileExtensionForEventLogXmlFiles => "xml";
        internal static FolderBrowserDialogEx FolderBrowser { get; set; }
        internal static FolderBrowserDialogEx FolderBrowserDialog { get { return FolderBrowser; } set { FolderBrowser = value; } }
        internal static FolderBrowserDialogEx FolderBrowserDialogWithNewFolder { get { return FolderBrowser; } set { FolderBrowser = value; } }
        internal static FolderBrowserDialogEx FolderSelector { get { return FolderBrowser; } set { FolderBrowser = value; } }
        internal static string GUIInformativeMessageConstant_AutomatedExportUserCanceledMsg => "Guiinformative message constant automated export user canceled msg";
        /// <summary>The user's own settings folder, where the window keeps its backup of the configuration.</summary>
        internal static string GetAddInSettingsFolder() { return GetPersistedDataPath(); }
        internal static string GetAddinName() { return GetProductName(); }
        internal static string GetAppLogDirectory() { return GetLogFolder(); }
        /// <summary>The machine's common application data, where the product's shared files are kept.</summary>
        internal static string GetApplicationDataFolder() { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); }
        internal static string GetAssemblyTitle() { return typeof(Common).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false).OfType<System.Reflection.AssemblyTitleAttribute>().Select(a => a.Title).FirstOrDefault() ?? GetProductName(); }
        /// <summary>The key the product hands the dashboard library (the schema version texts are the keys Common hands its libraries).</summary>
        internal static string GetAuthorizationProduct() { return GetDashboardDALSchemaVersion(); }
        /// <summary>The scheduler's settings files are kept with the product's shared settings.</summary>
        internal static string GetCallingAppSettingsFileFolder() { return GetSettingsDirectory(); }
        /// <summary>The product's folder in the machine's common application data, where the shared settings are kept.</summary>
        internal static string GetCommonApplicationLocalFolder() { return Path.GetDirectoryName(PlotterAndExporterDefaultSettings.SideBySideMasterPDFDefaultSettingsFile()); }
        internal static string GetCompanyName() { return typeof(Common).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false).OfType<System.Reflection.AssemblyCompanyAttribute>().Select(a => a.Company).FirstOrDefault() ?? string.Empty; }
        /// <summary>The configuration files' filter of the open and save dialogs.</summary>
        internal static string GetConfigFileFilter() { return "Plotter and Exporter configurations (*.xml)|*.xml|All files (*.*)|*.*"; }
        internal static Application GetControlledApplication() { return RevitUIApplication?.Application; }
        internal static string GetCopyright() { return typeof(Common).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false).OfType<System.Reflection.AssemblyCopyrightAttribute>().Select(a => a.Copyright).FirstOrDefault() ?? string.Empty; }
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetCurrentUserPermissions() { return GetSuiteSettingsDAL(); }
        /// <summary>The key the product hands the e-mail library, as ExportDocument does.</summary>
        internal static string GetDBConnectionString() { return GetProductName(); }
        /// <summary>The application name the event log report shows.</summary>
        internal static string GetDashboardFunctions() { return GetProductName(); }
        /// <summary>The key the product hands its configuration file library, as Common does for the alternate one.</summary>
        internal static string GetDataFilePath() { return GetPlotterAndExporterDataSchemaVersion(); }
        internal static string GetEmailSettings() { return GetDBConnectionString(); }
        /// <summary>The text of a file the assembly carries (found by the end of its resource name).</summary>
        internal static string GetEmbeddedResourceText(string fileName)
        {
            System.Reflection.Assembly assembly = typeof(Common).Assembly;
            string resource = assembly.GetManifestResourceNames().FirstOrDefault(name => name.EndsWith(fileName, StringComparison.OrdinalIgnoreCase));
            if (resource == null) throw new FileNotFoundException("The add-in carries no file " + fileName + ".", fileName);
            using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(resource))) return reader.ReadToEnd();
        }
        // The filter library editor is given the session's application, as ModelCompare gives it.
        internal static object GetEulaValue() { return RevitUIApplication?.Application; }
        internal static string GetExeFileTypeFilterText() { return "Programs (*.exe)|*.exe|All files (*.*)|*.*"; }
        internal static string GetExportSubfolderName() { return PRODUCT_SHORT_NAME(); }
        /// <summary>The task dialog file the file opener logs to, as the batch gives it.</summary>
        internal static string GetFileOpenerLogPath() { return GetUserSelfDestructToken(); }
        /// <summary>The key the product hands the file opener, as the batch gives it.</summary>
        internal static string GetFileOpenerSettings() { return ActivatedLoggingParametersForFileOpener; }
        // ... and the document the filters are for.
        internal static object GetFilterLibraryInformation(bool showAllFiltersRegardlessOfForShortsBeingEnabled) { return GetActiveRevitDbDocument(false); }
        internal static string GetJournalFileName() { return RevitUIApplication?.Application.RecordingJournalFilename; }
        /// <summary>What the data set factory is made with: the data library's licence key, as MainForm.ViewTree hands it.</summary>
        internal static object GetLicensingManager() { return TELBEZO.RET.PlotterAndExporterData.Common.CIAMGJPOOMGNAECMIHAAGLGDDNHNLGJOCECI(); }
        /// <summary>The folder the batch logs go to: the settings' log folder (made if missing).</summary>
        internal static string GetLogFileFolderLocationAndName1()
        {
            string folder = PlotterAndExporterDefaultSettings.GetSettings().LogFilesFolder;
            try { Directory.CreateDirectory(folder); } catch (Exception) { }
            return folder;
        }
        internal static string GetLogFolder() { return GetLogFileFolderLocationAndName1(); }
        /// <summary>The user's settings folder the scheduler's settings name.</summary>
        internal static string GetMostRecentlyUsedSuiteSettingsPath() { return GetPersistedDataPath(); }
        // The export document's diagnostics (no header, no data) state: none is kept, so the state asked for is the one used.
        internal static bool GetNoHeaderOptionState(bool state) { return state; }
        /// <summary>The folder the user's own settings are kept in: the product's folder in the user's application data.</summary>
        /// <summary>The folder the product works in while it processes documents (its DGN seed files too): the product's folder in the temporary folder (made if missing).</summary>
        internal static string GetOpenRevitDocsWorkingPath() { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), GetProductName())).FullName; }
        internal static string GetPersistedDataPath() { return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), GetProductName())).FullName; }
        /// <summary>The model compare snapshot filters' library, beside the shared settings.</summary>
        internal static string GetPlotterAndExporterFilterLibraryFolder() { return Path.Combine(GetSettingsDirectory(), "SnapshotFilters"); }
        /// <summary>The product as the deployment data describe it.</summary>
        internal static TELBEZO.Products.Data.ProductData GetProductConfig() { return new TELBEZO.Products.Data.ProductData { Id = ProductDeploymentData.Id, Name = ProductDeploymentData.Name }; }
        internal static string GetProductDescription() { return ProductDescription; }
        /// <summary>The key the product hands the user controls library (its name, as it hands the e-mail library).</summary>
        internal static string GetProductInfo() { return GetProductName(); }
        internal static ProductDeploymentData GetProductInfoClient() { return ProductDeploymentData; }
        /// <summary>Where the user guide is (the about form and the guide's opener are given it).</summary>
        internal static string GetProductKey() { return GetUserGuideLocation(); }
        /// <summary>The product's name: the assembly's.</summary>
        internal static string GetProductName() { return typeof(Common).Assembly.GetName().Name; }
        internal static string GetProductVersion() { return typeof(Common).Assembly.GetName().Version.ToString(); }
        internal static string GetProductWebsite() { return "https://www.product.example"; }
        internal static string GetRevitApplicationFunctions() { return GetProductInfo(); }
        internal static string GetRevitVersionName() { return RevitUIApplication?.Application.VersionName; }
        internal static string GetRevitVersionNumber() { return revitVersionNumber ?? RevitUIApplication?.Application.VersionNumber; }
        internal static string GetRevitVersionsSupported() { return GetSupportedRevitVersions(); }
        /// <summary>The product's settings folder: the one its shared settings are kept in.</summary>
        internal static string GetSettingsDirectory() { return GetCommonApplicationLocalFolder(); }
        internal static string GetSettingsFolder() { return GetSettingsDirectory(); }
        /// <summary>The folder of the scheduled work files the task list shows.</summary>
        internal static string GetTaskFolderName() { return GetTaskProcessingOrderFilesFolder(); }
        /// <summary>The folder the scheduled work is handed over in: the shared settings' work folder.</summary>
        internal static string GetTaskProcessingOrderFilesFolder() { return PlotterAndExporterDefaultSettings.GetSettings().WorkToDoFolder; }
        /// <summary>The task dialog file the file opener's dialog processor is given: the one the export's processor logs to.</summary>
        internal static string GetUserSelfDestructToken() { return Path.Combine(GetLogFolder(), "TaskDialogLog.txt"); }
        // The Revit version names the version's folders of shared files.
        internal static string GetVersionFolderName() { return GetRevitVersionNumber(); }
        internal static string Get_ApplicationYear() { return GetRevitVersionNumber(); }
        internal static string Get_CommonDocumentsFolder() { return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments); }
        internal static char Ha { get; set; }
        internal static bool HandlingEventsOrWithinSplashOrAboutScreen { get; set; }
        internal static char HasurabaTo { get; set; }
        internal static char HasurabiHa { get; set; }
        /// <summary>The printers and print settings read for a document are read anew for the window.</summary>
        internal static void InitializeCaches()
        {
            userTempFolderForCurrentRevitDocument = userPrintSettingsFolderForCurrentRevitDocument = userDWFXOptionsFolderForCurrentRevitDocument = MOST_RECENTLY_CHECKED_REVIT_DOCUMENT_NAME = null;
        }
        /// <summary>A window's session starts with no export running and Revit's dialogs handled.</summary>
        internal static void InitializeSession()
        {
            IsExportInProgress = false;
            SuppressDialogProcessing = false;
        }
        /// <summary>Reads the product's default settings (made with their defaults when there is no settings file).</summary>
        internal static void InitializeSettings() { PlotterAndExporterDefaultSettings = PlotterAndExporterDefaultSettings.GetSettings(); }
        internal static bool IsExportInProgress { get; set; }
        /// <summary>Whether the text can end a Windows file name: no character a file name may not hold, and no trailing period or space.</summary>
        internal static bool IsValidFileNameEnding(string text) { return text != null && text.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && text.IndexOfAny("\\/:*?\"<>|".ToCharArray()) < 0 && !text.EndsWith(".") && !text.EndsWith(" "); }
        /// <summary>Asks the licence manager for the product's licence; licenseValid tells whether one was granted.</summary>
        internal static void LicenseResourceWithDevCheck(ref object firmLocation, ref bool licenseValid, IWin32Window owner)
        {
            TELBEZO.Licensing.Client.LicenseManager manager = null;
            bool licensed = false;
            GetLicenseManager(ref manager, ref licensed, owner);
            licenseValid = licensed;
            firmLocation = manager;
        }
        internal static string ModuleName { get { return GetProductName(); } }
        internal static string NameUnknown => "Name unknown";
        // A work file names a cloud model by a path starting with this (the first three characters are compared).
        internal static string NetworkFilePathToken { get; } = "BIM";
        internal static string NoneText => "None text";
        internal static string PRIVATE_GetTheVersionNumberYouShouldUse() { return GetRevitVersionNumber(); }
        internal static string PRODUCT_SHORT_NAME() { return "PlotterAndExporter"; }
        internal static string ProjectInformationParameter_MissingParameterRequiredToMakeFormula => "Project information parameter missing parameter required to make formula {0}";
        /// <summary>Deletes the files of the folder made longer ago than the shared settings keep logs (when they delete old logs at
        /// all), as ManageLogFiles does for the log folder; with logFilesOnly only the XML logs the batch writes.</summary>
        internal static void RemoveOldFiles(string outputFolder, bool logFilesOnly)
        {
            PlotterAndExporterDefaultSettings settings = GetPlotterAndExporterDefaultSettings();
            if (!settings.AutoDeleteOldLogFiles || settings.AutoDeleteLogFilesOlderThanDays <= 0) return;
            DateTime oldest = DateTime.Now.AddDays(-settings.AutoDeleteLogFilesOlderThanDays);
            foreach (string file in Directory.GetFiles(outputFolder, logFilesOnly ? "*" + UserSettings.Identification.XmlFileExtension : "*"))
            {
                if (File.GetCreationTime(file) < oldest) File.Delete(file);
            }
        }
        /// <summary>The log files follow the settings just saved (old ones deleted as they say).</summary>
        internal static void ResetLogFile() { ManageLogFiles(); }
        internal static string SCHEDULED_EXECUTABLE_FILE_SETTINGS_FILE_NAME => "ScheduledExecutableFileSettings.xml";
        internal static string SCHEDULED_EXECUTABLE_SETTINGS_FILE_NAME => "ScheduledExecutableSettings.xml";
        internal static string SCHEDULER_DEFAULT_SETTINGS_FILE_NAME => "SchedulerDefaultSettings.xml";
        internal static SMTPSettingsDS.SMTPSettingsRow SMTPServerAccount { get; set; }
        internal static bool SMTPServerPassword { get; set; }
        internal static string SUITE_NAME => GetProductName();
        internal static FolderBrowserDialogEx SelectFolderDialog { get { return FolderBrowser; } set { FolderBrowser = value; } }
        internal static void SetCommandData(ExternalCommandData data) { RevitExternalCommandData = data; if (data != null) RevitUIApplication = data.Application; }
        internal static void SetRevitLanguage(string language) { revitLanguage = language; }
        internal static void SetRevitSubVersionNumber(string subVersionNumber) { revitSubVersionNumber = subVersionNumber; }
        internal static void SetRevitVersionBuild(string versionBuild) { revitVersionBuild = versionBuild; }
        internal static void SetRevitVersionNumber(string versionNumber) { revitVersionNumber = versionNumber; }
        internal static string SheetWildcardDescriptionFormat => "Sheet wildcard description format {0}";
        internal static bool SuppressDialogProcessing { get; set; }
        internal static Guid? TELBEZOAppID { get; set; }
        internal static char ToThe { get; set; }
        internal static string TrapCloudExceptionMessage(Exception ex, string funcName) { return ex.Message; }
        internal static string TypeAll => "Type all";
        internal static string UserCanceledProcessingMessage => "User canceled processing message";
        internal static string UserCanceledTheOperation => "User canceled the operation";
        internal static string UserCancelled => "User cancelled";
        internal static string UserCancelledProcessingPlotAndExportConfiguration => "User cancelled processing plot and export configuration";
        /// <summary>A scheduled export's licence: the licence manager's, as the command asks for it.</summary>
        internal static void ValidateNetworkLicense(ref LicenseManager licenseManager, ref bool isLicensed, object value2) { GetLicenseManager(ref licenseManager, ref isLicensed, value2 as IWin32Window); }
        internal static string ViewNameWithType_Separator => " - ";
        internal static string ViewOrSheet_View => "View or sheet view";
        internal static string ViewOrSheet_ViewSheetSet => "View or sheet view sheet set";
        internal static string ViewSheetSetNameNotFoundInDocument => "View sheet set name not found in document {0}";
        internal static string ViewWildcardDescriptionFormat => "View wildcard description format {0}";
        internal static string WORK_IN_PROCESS_DIRECTORY_NAME_BASE => "WorkInProcess";
        internal static object _ShowFormCustomTaskDialogNoForm { get; set; }
        internal static FolderBrowserDialogEx commonBrowseFolderDialog { get { return FolderBrowser; } set { FolderBrowser = value; } }
        internal static string emailSettings { get; set; }
        internal static FolderBrowserDialogEx fbd { get { return FolderBrowser; } set { FolderBrowser = value; } }
        internal static FolderBrowserDialogEx fbdFolderBrowserDialog { get { return FolderBrowser; } set { FolderBrowser = value; } }
        internal static FolderBrowserDialogEx m_folderBrowserDialog { get { return FolderBrowser; } set { FolderBrowser = value; } }
    }
}
