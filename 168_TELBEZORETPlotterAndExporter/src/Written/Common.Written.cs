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
        internal static string GetPrintedFileNameHeuristicDescriptionSuffix(ExportFormat exportFormat, System.Data.DataRow viewRow) { return default; }
        internal static string GetExportObjectDisplayName(ExportFormat exportFormat, System.Data.DataRow viewRow) { return default; }
        internal static string APP_SETTINGS_NAME { get; set; }
        internal static string ActivatedLoggingParametersForDAL { get; set; }
        internal static string ActivatedLoggingParametersForFileOpener { get; set; }
        internal static string ActivatedLoggingParametersForFileReader { get; set; }
        internal static string AdditionalParametersDBFolder() { return default; }
        internal static string ApplicationTitle { get; set; }
        internal static string BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE() { return default; }
        internal static bool BlnRunUnderSchedulerMode { get; set; }
        internal static FolderBrowserDialogEx BrowseForFolder { get; set; }
        internal static string BuildExportFilenameWithoutExt(List<FileNamingParameter> combinedFileNamingParameterList, string combinedFileNameSeparator, object s_exportFormat, bool combinedFileNameAppendDateTime, string dateFormat, string replaceInvalidFileCharsWith, bool value6) { return default; }
        internal static string BuildFileName(List<FileNamingParameter> combinedFileNamingParameters, string combinedFileNameSeparator, object exportFormat, bool combinedFileNameAppendDateTime, string dateFormat, string replaceInvalidFileCharsWith, bool value6) { return default; }
        internal static List<string> BuildPrintSettingsList(object value0, bool value1, bool isPath, Form dialogParent) { return default; }
        internal static string BuildResultsFileName(List<FileNamingParameter> fileNamingParameters, string combinedFileNameSeparator, object exportFormat, bool combinedFileNameAppendDateTime, string dateFormat, string replaceInvalidFileCharsWith, bool value6) { return default; }
        internal static string CALLING_APP_SETTINGS_FILE_NAME { get; set; }
        internal static object CIAMGJPOOMGNAECMIHAAGLGDDNHNLGJOCECI() { return default; }
        internal static string CancelledByUserMessage { get; set; }
        internal static void ClearStatus() { }
        internal static List<string> ConstructPrinterInformationList(object value0, bool value1, bool isPath, Form dialogParent) { return default; }
        internal static bool CopyClosestMatchingRTFFileFromRequestorUserOrDesigner { get; set; }
        internal static string CreateNewEventLoggingDS() { return default; }
        internal static string DEFAULT_ADDITIONAL_PARAMETERS_FILENAME { get; set; }
        internal static string DEFAULT_EXCLUDED_SHEET_PARAMETERS_FILENAME { get; set; }
        internal static string DEFAULT_EXCLUDED_VIEW_PARAMETERS_FILENAME { get; set; }
        internal static int DEFAULT_LOG_FILE_AUTO_DELETE_OLDER_THAN_DAYS { get; set; }
        internal static string DEFAULT_WORK_TO_DO_FOLDER_NAME() { return default; }
        internal static string DGN_SEED_FILE_NAME_2D { get; set; }
        internal static string DGN_SEED_FILE_NAME_3D { get; set; }
        internal static string DMHCGLLKDGCPBFHEKIDBKGOHPLPOJPIJFOJA() { return default; }
        internal static object DashboardFilteringDAL() { return default; }
        internal static object DashboardProjectDAL() { return default; }
        internal static int DefaultRevitStartupTimeoutSeconds { get; set; }
        internal static object DeploymentName { get; set; }
        internal static void DisplayErrorMessage(Exception ex, string value1, IWin32Window mainForm) { }
        internal static bool DontShowNavigationButtons() { return default; }
        internal static string EXPORT_CANCELLED_EVENT { get; set; }
        internal static void Error(Exception ex, string value1, IWin32Window value2) { }
        internal static string ExportAlgorithmValidation_ValidateStart { get; set; }
        internal static string ExportAlgorithm_Exporting { get; set; }
        internal static string ExportCSV_ErrorExportNotAvailable { get; set; }
        internal static string ExportCancelledMutexNotObtainedMessage { get; set; }
        internal static string ExportModelCompareCannotSupportAppendVersion { get; set; }
        internal static string ExportNavisworksAtLeastOneFileNameParameterOrAppendDateTimeMustBeDefined { get; set; }
        internal static string ExportNavisworksCombinedMissingTextInParameterCustomText { get; set; }
        internal static string ExportNavisworksErrorCoordinatesOptionsDoesntIncludeValue { get; set; }
        internal static string ExportNavisworksErrorMissingTextInExportableCustomParameterText { get; set; }
        internal static string ExportNavisworksMissingTextInParameterCustomText { get; set; }
        internal static string ExportNavisworksParametersOptionsDoesntIncludeValue { get; set; }
        internal static string ExportNavisworksViewFileNameAtLeastOneParameterOrAppendDateTimeMustBeDefined { get; set; }
        internal static string ExportNavisworks_CurrentNavisworksFileExportCriteriaExportZeroViews { get; set; }
        internal static string ExportNavisworks_DisplayName { get; set; }
        internal static string ExportNavisworks_ExportToFailed { get; set; }
        internal static string ExportNavisworks_ExportViewToFailed { get; set; }
        internal static string ExportNavisworks_Exporting { get; set; }
        internal static string ExportNavisworks_ExportingSheetOrView { get; set; }
        internal static string ExportNavisworks_ExportingViewTo { get; set; }
        internal static string ExportNavisworks_GenericException { get; set; }
        internal static string ExportNavisworks_MissingParameterRequiredToMakeFormula { get; set; }
        internal static string ExportNavisworks_MissingProjectInformationParameterRequiredToMakeFormula { get; set; }
        internal static string ExportNavisworks_Processed { get; set; }
        internal static string ExportSchedulingAlgorithm_CannotFindViewErrorMessage { get; set; }
        internal static string ExportSchedulingAlgorithm_DebugMessageMatchedViewsFound { get; set; }
        internal static string ExportSchedulingAlgorithm_DebugMessageViewAdded { get; set; }
        internal static string ExportSchedulingAlgorithm_DebugMessageViewSheetAdded { get; set; }
        internal static string ExportSchedulingAlgorithm_NoMatchingViewsViewSheetSetErrorMessage { get; set; }
        internal static string ExportSchedulingAlgorithm_SheetNamePlusSheetNumber { get; set; }
        internal static string ExportSchedulingAlgorithm_Sheet_DebugMessageViewSheetAddedSuccess { get; set; }
        internal static string ExportSchedulingAlgorithm_ViewSheetErrorMessage { get; set; }
        internal static string ExportSchedulingAlgorithm_ViewSheetSetCriteria { get; set; }
        internal static string ExportSchedulingTracking_ErrorViewNameAndTypeNotFound { get; set; }
        internal static string ExportSchedulingTracking_ErrorViewNameNonMatchesTheViewTypeOrDiscipline { get; set; }
        internal static string ExportSettings_NameSuffix { get; set; }
        internal static char Exported { get; set; }
        internal static char Exporting { get; set; }
        internal static string ExportingScheduleTracking_DebugFileExists { get; set; }
        internal static bool FBCJFJDBBHILKPMLFEEJHPHJDCECIODNFNIG(object text) { return default; }
        internal static object FileExtensionForEventLogXmlFiles { get; set; }
        internal static List<string> FindPrintSetupsInProjectOrReturnToUser(object currentDoc, bool value1, bool value2, IWin32Window value3) { return default; }
        internal static List<string> FindPrintersOnMachineCurrentRevit(object currentDoc, bool value1, bool value2, IWin32Window value3) { return default; }
        internal static FolderBrowserDialogEx FolderBrowser { get; set; }
        internal static FolderBrowserDialogEx FolderBrowserDialog { get; set; }
        internal static FolderBrowserDialogEx FolderBrowserDialogWithNewFolder { get; set; }
        internal static FolderBrowserDialogEx FolderSelector { get; set; }
        internal static string GBKAKFCJFFKFAMMBIAGGLCECIOBAMNABGGOC { get; set; }
        internal static PlotterAndExporterDefaultSettings GCOBFEKFAOEMJLCJGCMFPCPPPNDHNAJKGDNK() { return default; }
        internal static string GUIInformativeMessageConstant_AutomatedExportUserCanceledMsg { get; set; }
        internal static string GenerateFilename(List<FileNamingParameter> fileNamingParameters, string separator, object exportFormat, bool appendDateTimeStamp, string dateFormat, string replaceInvalidFileCharsWith, bool value6) { return default; }
        internal static void GenericErrorHandler(Exception err, string value1, IWin32Window value2) { }
        internal static string GetAddInSettingsFolder() { return default; }
        internal static string GetAddinName() { return default; }
        internal static List<string> GetAllPrintSettings(object value0, bool value1, bool printerSettingsRequirementsMet, Form parentForm) { return default; }
        internal static List<string> GetAllPrinters(object value0, bool value1, bool printerSettingsRequirementsMet, Form parentForm) { return default; }
        internal static string GetAppLogDirectory() { return default; }
        internal static string GetApplicationDataFolder() { return default; }
        internal static string GetApplicationGeneralSettings() { return default; }
        internal static string GetApplicationName() { return default; }
        internal static string GetAssemblyTitle() { return default; }
        internal static string GetAuthorizationProduct() { return default; }
        internal static List<string> GetAvailablePrintSettings(object value0, bool value1, bool value2, IWin32Window value3) { return default; }
        internal static List<string> GetAvailablePrinters(object value0, bool value1, bool value2, IWin32Window value3) { return default; }
        internal static object GetBaseApplicationName() { return default; }
        internal static string GetCachedEventLoggingDS() { return default; }
        internal static string GetCallingAppSettingsFileFolder() { return default; }
        internal static string GetCombinedFileName(List<FileNamingParameter> combinedFileNaming, string combinedFileNameSeparator, object value2, bool combinedFileNameAppendDateTime, string dateFormat, string replaceInvalidFileCharsWith, bool value6) { return default; }
        internal static ExternalCommandData GetCommandData() { return default; }
        internal static string GetCommonApplicationLocalFolder() { return default; }
        internal static string GetCompanyName() { return default; }
        internal static string GetConfigFileFilter() { return default; }
        internal static Application GetControlledApplication() { return default; }
        internal static string GetCopyright() { return default; }
        internal static UIApplication GetCurrentDB(bool value0) { return default; }
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetCurrentUserPermissions() { return default; }
        internal static string GetDBConnectionString() { return default; }
        internal static DashboardDS GetDashboardDS() { return default; }
        internal static DashboardDS GetDashboardDSModuleData() { return default; }
        internal static PlotterAndExporterDefaultSettings GetDashboardData() { return default; }
        internal static DashboardDS GetDashboardDatasetGlobalCache() { return default; }
        internal static string GetDashboardEventLoggingDS() { return default; }
        internal static string GetDashboardFunctions() { return default; }
        internal static string GetDataFilePath() { return default; }
        internal static string GetDebugAppID() { return default; }
        internal static string GetEmailLogSource() { return default; }
        internal static string GetEmailSettings() { return default; }
        internal static string GetEmbeddedResourceText(string value0) { return default; }
        internal static object GetEulaValue() { return default; }
        internal static string GetEventLogSource() { return default; }
        internal static string GetEventLoggingDS() { return default; }
        internal static string GetEventLoggingDSSourceTable() { return default; }
        internal static string GetEventLoggingSettings() { return default; }
        internal static string GetEventSource() { return default; }
        internal static string GetExeFileTypeFilterText() { return default; }
        internal static string GetExportSubfolderName() { return default; }
        internal static UIApplication GetExternalApplication() { return default; }
        internal static string GetFileName_NotLegalFileNameChars(List<FileNamingParameter> fileNamingParameters, string fileNamingSeparator, object exportFormat, bool fileNamingAddDateTime, string dateFormat, string replaceInvalidFileCharsWith, bool value6) { return default; }
        internal static string GetFileOpenerLogPath() { return default; }
        internal static string GetFileOpenerSettings() { return default; }
        internal static object GetFilterLibraryInformation(bool showAllFiltersRegardlessOfForShortsBeingEnabled) { return default; }
        internal static string GetFormCaption() { return default; }
        internal static string GetJournalFileName() { return default; }
        internal static object GetLicensingManager() { return default; }
        internal static string GetLogFileFolderLocationAndName1() { return default; }
        internal static string GetLogFolder() { return default; }
        internal static string GetLogName() { return default; }
        internal static string GetLoggingContext() { return default; }
        internal static string GetLoggingSettings() { return default; }
        internal static ExternalCommandData GetMasterRevitAppInstance() { return default; }
        internal static string GetModuleData() { return default; }
        internal static string GetMostRecentlyUsedSuiteSettingsPath() { return default; }
        internal static object GetNoHeaderOptionState(bool value0) { return default; }
        internal static string GetOpenRevitDocsWorkingPath() { return default; }
        internal static string GetPersistedDataPath() { return default; }
        internal static ExternalCommandData GetPlatform() { return default; }
        internal static PlotterAndExporterDefaultSettings GetPlotAndExportSettings() { return default; }
        internal static string GetPlotterAndExporterFilterLibraryFolder() { return default; }
        internal static PlotterAndExporterDefaultSettings GetPlotterAndExporterSuiteSettings() { return default; }
        internal static PrinterManager GetPrintingTools(object value0) { return default; }
        internal static string GetProcessorName() { return default; }
        internal static string GetProduct() { return default; }
        internal static TELBEZO.Products.Data.ProductData GetProductConfig() { return default; }
        internal static string GetProductDescription() { return default; }
        internal static string GetProductInfo() { return default; }
        internal static ProductDeploymentData GetProductInfoClient() { return default; }
        internal static string GetProductKey() { return default; }
        internal static string GetProductName() { return default; }
        internal static string GetProductVersion() { return default; }
        internal static string GetProductWebsite() { return default; }
        internal static UIApplication GetRevitApplication() { return default; }
        internal static string GetRevitApplicationFunctions() { return default; }
        internal static Document GetRevitDocument(bool value0) { return default; }
        internal static string GetRevitVersionName() { return default; }
        internal static string GetRevitVersionNumber() { return default; }
        internal static string GetRevitVersionsSupported() { return default; }
        internal static PlotterAndExporterDefaultSettings GetSettings() { return default; }
        internal static string GetSettingsDirectory() { return default; }
        internal static string GetSettingsFolder() { return default; }
        internal static PlotterAndExporterDefaultSettings GetSuiteSettings() { return default; }
        internal static Application GetTaskDialogSettings() { return default; }
        internal static string GetTaskFolderName() { return default; }
        internal static string GetTaskProcessingOrderFilesFolder() { return default; }
        internal static DashboardDS GetTheDashboardDataSetDataAccessor() { return default; }
        internal static UIApplication GetUIApplication() { return default; }
        internal static UIControlledApplication GetUIControlledApplication() { return default; }
        internal static string GetUserSelfDestructToken() { return default; }
        internal static object GetVersionFolderName() { return default; }
        internal static string Get_ApplicationYear() { return default; }
        internal static string Get_CommonDocumentsFolder() { return default; }
        internal static string HNCCLIBKIBELGGCKGGGLKOABIODONIMMENOI(List<FileNamingParameter> namingParameters, string separator, object revitExportFormat, bool appendDateTime, string dateFormat, string replaceInvalidFileCharsWith, bool value6) { return default; }
        internal static char Ha { get; set; }
        internal static void HandleError(Exception ex, string addtoMultipleCheckedPrintSetsTitle, IWin32Window value2) { }
        internal static void HandleException(Exception ex, string value1, IWin32Window value2) { }
        internal static void HandleUnexpectedException(Exception ex, object value1, IWin32Window value2) { }
        internal static void HandleUnknownException(Exception ex, string value1, IWin32Window value2) { }
        internal static bool HandlingEventsOrWithinSplashOrAboutScreen { get; set; }
        internal static char HasurabaTo { get; set; }
        internal static char HasurabiHa { get; set; }
        internal static void IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(object iSSUE, IWin32Window value1) { }
        internal static void InitializeCaches() { }
        internal static void InitializeSession() { }
        internal static void InitializeSettings() { }
        internal static bool IsExportInProgress { get; set; }
        internal static bool IsFileLocked(FileInfo value0) { return default; }
        internal static bool IsValidFileNameEnding(string replaceInvalidFileCharsWith) { return default; }
        internal static void KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(Exception ex, string value1, IWin32Window value2) { }
        internal static void LicenseResourceWithDevCheck(ref object firmLocation, ref bool licenseValid, IWin32Window value2) { }
        internal static PlotterAndExporterDefaultSettings LoadEventConfigurationNoCheck() { return default; }
        internal static void LogAndShowErrorModal(Exception generatedExceptionName, string value1, IWin32Window value2) { }
        internal static void LogAndShowUnHandledException(Exception ex, string value1, IWin32Window value2) { }
        internal static void LogExceptionAndShowExceptionDialog(Exception ex, string value1, IWin32Window value2) { }
        internal static string ModuleName { get; set; }
        internal static string NameUnknown { get; set; }
        internal static string NetworkFilePathToken { get; set; }
        internal static string NoneText { get; set; }
        internal static string OFFMCOHPLNCLCJPPPNIBNBGIHLJAKFNHJKAB(DashboardDS.ProjectViewRow viewRow) { return default; }
        internal static DashboardDS OLJJHPLIJFINONDHPABHPEECBPGCDOOKIBBA() { return default; }
        internal static void OpenHelpForm(object plotterAndExporter, IWin32Window value1) { }
        internal static object PRIVATE_GetTheVersionNumberYouShouldUse() { return default; }
        internal static string PRODUCT_SHORT_NAME() { return default; }
        internal static string ProjectInformationParameter_MissingParameterRequiredToMakeFormula { get; set; }
        internal static void RemoveOldFiles(string outputFolder, bool value1) { }
        internal static void ReportExceptionError(Exception ex, string value1, IWin32Window value2) { }
        internal static void ResetLogFile() { }
        internal static string SCHEDULED_EXECUTABLE_FILE_SETTINGS_FILE_NAME { get; set; }
        internal static string SCHEDULED_EXECUTABLE_SETTINGS_FILE_NAME { get; set; }
        internal static string SCHEDULER_DEFAULT_SETTINGS_FILE_NAME { get; set; }
        internal static SMTPSettingsDS.SMTPSettingsRow SMTPServerAccount { get; set; }
        internal static bool SMTPServerPassword { get; set; }
        internal static string SUITE_NAME { get; set; }
        internal static void SaveSettings() { }
        internal static FolderBrowserDialogEx SelectFolderDialog { get; set; }
        internal static void SetCommandData(ExternalCommandData commandData) { }
        internal static void SetRevitLanguage(string value0) { }
        internal static void SetRevitSubVersionNumber(string subVersionNumber) { }
        internal static void SetRevitVersionBuild(string versionBuild) { }
        internal static void SetRevitVersionNumber(string versionNumber) { }
        internal static void SetUIApplication(UIApplication uiAppFieldValue) { }
        internal static void SetUIControlledApplication(UIControlledApplication value0) { }
        internal static PlotterAndExporterDefaultSettings Settings { get; set; }
        internal static string SheetWildcardDescriptionFormat { get; set; }
        internal static void ShowError(Exception eX, string value1, IWin32Window value2) { }
        internal static void ShowErrorMessage(Exception ex, string value1, IWin32Window value2) { }
        internal static void ShowExceptionMessageBox(Exception ex, string name, IWin32Window value2) { }
        internal static void ShowUnexpectedErrorMsgBox(Exception exUnknown, object saveNavsiworksSettingsHeading, IWin32Window value2) { }
        internal static bool SuppressDialogProcessing { get; set; }
        internal static Guid? TELBEZOAppID { get; set; }
        internal static char ToThe { get; set; }
        internal static string TrapCloudExceptionMessage(Exception ex, string funcName) { return default; }
        internal static string TypeAll { get; set; }
        internal static string UserCanceledProcessingMessage { get; set; }
        internal static string UserCanceledTheOperation { get; set; }
        internal static string UserCancelled { get; set; }
        internal static string UserCancelledProcessingPlotAndExportConfiguration { get; set; }
        internal static void ValidateNetworkLicense(ref LicenseManager licenseManager, ref bool isLicensed, object value2) { }
        internal static string ViewNameWithType_Separator { get; set; }
        internal static string ViewOrSheet_View { get; set; }
        internal static string ViewOrSheet_ViewSheetSet { get; set; }
        internal static string ViewSheetSetNameNotFoundInDocument { get; set; }
        internal static string ViewWildcardDescriptionFormat { get; set; }
        internal static string WORK_IN_PROCESS_DIRECTORY_NAME_BASE { get; set; }
        internal static object _ShowFormCustomTaskDialogNoForm { get; set; }
        internal static FolderBrowserDialogEx commonBrowseFolderDialog { get; set; }
        internal static string emailSettings { get; set; }
        internal static FolderBrowserDialogEx fbd { get; set; }
        internal static FolderBrowserDialogEx fbdFolderBrowserDialog { get; set; }
        internal static FolderBrowserDialogEx m_folderBrowserDialog { get; set; }
        internal static PlotterAndExporterDefaultSettings settings { get; set; }
    }
}
