using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Revit.DashboardDALFile;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.ModelCompare
{
    // The members of Common that the pieces call and Common.cs does not hold (written from their callers). Where
    // Common.cs holds the member under another name, the caller's name hands on to it.
    internal sealed class RevitSession
    {
        internal RevitSession(UIApplication application) { Application = application; }
        internal UIApplication Application { get; }
        public static implicit operator UIApplication(RevitSession session) => session?.Application;
    }

    internal static partial class Common
    {
        internal static MainForm ActiveMainForm;
        internal static DashboardDALFileFunctions DashboardFileFunctions;
        /// <summary>The window opens modeless (through the application's external event) once the application has started.</summary>
        internal static bool UseModelessForm => App.Instance != null;
        // The values MainForm hands the scheduled processor's and the scheduler's settings under these names: in the
        // places its calls give them they are the days (or seconds) to wait, the log age, and a flag that stays off.
        internal static int DefaultNotificationAddress => GetDeployableUtilitySettings_STATIC().AutoDeleteLogFilesOlderThanDays;
        internal static bool DefaultReportFormat = false;
        internal static string ConfigurationFilesDlgDescription = "Scheduler configuration files (*.xml)|*.xml|All files (*.*)|*.*";
        internal static string PerformanceIndicatorFileExtension = "Performance";
        internal static string SuiteFolderShortName = "TELBEZO";
        internal static string SuiteAddinFileShortName = "TELBEZO.RET.SuiteExternalApp.addin";
        internal static Guid AppGuid => PRODUCT_ID;
        internal static SnapshotFiles SnapshotFileManager = new SnapshotFiles();
        internal static SnapshotFiles fileUtil => SnapshotFileManager;

        private static string revitVersionBuild = string.Empty;
        private static string revitVersionNumber = string.Empty;
        private static string revitSubVersionNumber = string.Empty;
        private static string revitLanguage = string.Empty;
        private static bool differencesFound;
        private static bool snapshotMode;

        // Licence: the check that Common.cs holds under its obfuscated name.
        internal static void CheckLicense(ref LicenseManager licenseManager, ref bool licenseValid, IWin32Window owner)
        {
            GetDAlL_for_ANALYTICAL_OBJECT(ref licenseManager, ref licenseValid, owner);
        }

        /// <summary>The licence is checked again before a job goes on.</summary>
        internal static bool CheckForLicenseBeforeContinuing(LicenseManager licenseManager) => IsLicensed(licenseManager);

        internal static bool IsLicensed(LicenseManager licenseManager) => licenseManager != null && ThisUtilityHasValidLicense(licenseManager);

        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetLicenseManager() => GetSuiteSettings_STATIC();
        internal static ProductDeploymentData GetLicenseProcess() => GetPRODUCT_DEPLOYMENT_DATA_STATIC();
        internal static ToolData GetProduct() => GetPRODUCT_DEPLOYMENT_DATA_STATIC().TryGetToolData(PRODUCT_ID);
        internal static string GetProductId() => PRODUCT_ID.ToString();

        // Errors: each form of the report goes to the exception dialog.
        internal static void ErrorReporter(Exception ex, string message, IWin32Window owner) => HandleException(ex, message, owner);
        internal static void HandleAppError(Exception ex, string message, IWin32Window owner) => HandleException(ex, message, owner);
        internal static void ShowError(Exception ex, string message, IWin32Window owner) => HandleException(ex, message, owner);
        internal static void ShowException(Exception ex, string message, IWin32Window owner) => HandleException(ex, message, owner);
        internal static void ReportExceptionMessage(Exception ex, string message, IWin32Window owner) => HandleException(ex, message, owner);
        internal static void ProcessException(Exception ex, string message, IWin32Window owner) => HandleException(ex, message, owner);

        // Revit session.
        internal static void SetCommandData(ExternalCommandData commandData) => SetExternalCommandData_STATIC(commandData);
        internal static void InitializeApplication(UIControlledApplication application) => SetUIControlledApplication_STATIC(application);
        internal static void RegisterCommandEvents(UIApplication uiApplication) => SetUIApplication_STATIC(uiApplication);
        internal static UIApplication CurrentUIApplication => GetExternalCommandData_STATIC()?.Application ?? GetUIApplication_STATIC();
        /// <summary>The session's UI application, as the pieces read it: itself (handed to the file opener) or through
        /// its Application (as from the command data).</summary>
        internal static RevitSession GetUIApplication() => CurrentUIApplication == null ? null : new RevitSession(CurrentUIApplication);
        /// <summary>The key the add-in hands the file opener and the filter library: its add-in id.</summary>
        internal static string GetApplication() => GetREVIT_ADDIN_GUID_STATIC();
        internal static Document GetApplication(bool throwExceptions) => GetCurrentActiveDOCFromRevit(throwExceptions);
        internal static Document GetActiveDocument(bool throwExceptions)
        {
            Document document = GetCurrentActiveDOCFromRevit(false) ?? CurrentUIApplication?.ActiveUIDocument?.Document;
            if (document == null && throwExceptions) GetCurrentActiveDOCFromRevit(true);
            return document;
        }
        internal static Document GetCurrentDocModelLocation(bool throwExceptions) => GetActiveDocument(throwExceptions);
        internal static Element GetSelectedElement(Document doc, ElementId id) => GetElementFromIdSafely(doc, id);
        internal static void SetRevitVersionBuild(string value) => revitVersionBuild = value;
        internal static void SetRevitVersionNumber(string value) => revitVersionNumber = value;
        internal static void SetRevitSubVersionNumber(string value) => revitSubVersionNumber = value;
        internal static void SetRevitLanguage(string value) => revitLanguage = value;
        internal static void SetDifferencesFound(bool value) => differencesFound = value;
        internal static void SetSnapshotMode(bool value) => snapshotMode = value;
        internal static string GetHostAppName() => "Autodesk Revit";
        internal static string GetHostAppVersion() => revitVersionNumber;
        internal static string GetHostAppBuild() => revitVersionBuild;
        internal static string GetHostAppLanguage() => revitLanguage;
        internal static string GetPipeDelimitedRevitVersions() => RELATED_REVIT_VERSIONS.Replace(',', '|');
        internal static string GetDefaultHostName() => Environment.MachineName;
        internal static IWin32Window OwnerWindowForAnyForms => ActiveMainForm;

        // Names.
        internal static string GetApplicationTitle() => GetTargetProductVersionName_STATIC();
        internal static string GetApplicationName() => GetTargetProductName_STATIC();
        internal static string GetAppName() => GetTargetProductName_STATIC();
        internal static string GetCallingAppName() => GetTargetProductName_STATIC();
        // The add-in's own name (its assembly's): the event logs' source and the name of its settings' ini file.
        internal static string GetModelCompareRevitAddInName() => GetAssemblyName();
        internal static string GetAssemblyName() => Assembly.GetExecutingAssembly().GetName().Name;
        internal static string GetLoggingSource() => GetAssemblyName();
        internal static string GetPublishedEventLog() => GetAssemblyName();
        internal static string GetProductCode() => PRODUCT_ID.ToString();
        internal static string GetApplicationProductNumber() => PRODUCT_ID.ToString();
        internal static string GetApplicationLicenseBillingInfo() => string.Empty;
        internal static string GetApplicationLicenseFeatures() => string.Empty;
        internal static string GetApplicationSupportContactInfo() => string.Empty;

        // Keys the libraries are handed: the dashboard's is the one Common.cs authorizes it with.
        internal static string GetDashboardContext() => GetDashboardGuiEndptUrl();
        internal static string GetProductDataDescriptor() => GetDashboardGuiEndptUrl();
        internal static string GetCommonAssemblyData() => GetSMTPSettingsProductKey();
        internal static string GetCommonIV() => GetSMTPSettingsProductKey();
        internal static string GetDataSetFunctionsResultList() => GetDashboardGuiEndptUrl();
        internal static int GetSchemaLoadingDataTypes() => GetRevitAddInVersionNumber_STATIC();

        // Settings.
        internal static DeployableModelCompareSettings GetDeployableSettings() => GetDeployableUtilitySettings_STATIC();
        internal static DeployableModelCompareSettings GetSettings() => GetDeployableUtilitySettings_STATIC();
        internal static DeployableModelCompareSettings GetSuiteSettings() => GetDeployableUtilitySettings_STATIC();
        internal static DeployableModelCompareSettings GetExportDataSettings() => GetDeployableUtilitySettings_STATIC();
        internal static TELBEZO.Revit.DashboardDAL.GetProjectDataFilters GetDefaultFilters() => GetDefaultSnapshotFilters_STATIC();
        internal static void SetDefaultFilters(TELBEZO.Revit.DashboardDAL.GetProjectDataFilters filters) => SetDefaultSnapshotFilters_STATIC(filters);
        internal static TELBEZO.Revit.DashboardData.DashboardDS GetDashboardDS() => GetTheDashboardDS();
        internal static TELBEZO.Revit.DashboardData.DashboardDS GetPrePopulatedDashboardDS() =>
            new TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory(GetDashboardContext()).CreateAndPrePopulateDashboardDS(GetRevitAddInVersionNumber_STATIC());
        internal static bool IsRestrictedMode() => false;
        /// <summary>The user's preferences the form binds: read from the user's settings file, or set to their defaults (and saved) on the first start.</summary>
        internal static UserSettings DefaultUserPreferences() => UserSettings.Default;
        internal static void ReadApplicationSettings() => GetDeployableUtilitySettings_STATIC();
        internal static SeverityLevel GetShowMessageBoxFromSeverityLevel() => SeverityLevel.Error;

        // Folders.
        internal static string GetAppSettingsFolder() => GetLocalApplicationDataFolder();
        internal static string GetUserSettingsFolder() => GetRoamingApplicationDataFolder();
        internal static string GetUserSettingsDirectoryPath() => GetRoamingApplicationDataFolder();
        internal static string GetUserFriendlyAppDataFolderPath() => GetRoamingApplicationDataFolder();
        internal static string GetProductConfigFolder() => GetRoamingApplicationDataFolder();
        internal static string GetAddInSettingsFile() => Path.Combine(GetRoamingApplicationDataFolder(), GetUserSettingsFilename());
        internal static string GetPluginsFolder() => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        internal static string GetLogFolder() => GetDeployableUtilitySettings_STATIC().ScheduledSnapshotLogFilesFolder;
        internal static string GetSchedulerConfigFolder() => GetDeployableUtilitySettings_STATIC().SchedulerConfigurationsLibraryFolder;
        internal static string GetTaskProcessingOrderFilesFolder() => Path.Combine(GetLocalApplicationDataFolder(), "TaskProcessingOrder");
        internal static string GetDashboardDataFolder() => Path.Combine(GetLocalApplicationDataFolder(), "Snapshots");
        internal static void InitializeAppSettingsFolder() => Directory.CreateDirectory(GetLocalApplicationDataFolder());
        internal static void InitializeUserSettingsFolder() => Directory.CreateDirectory(GetRoamingApplicationDataFolder());

        // Mail settings.
        // frmOptions hands the mail settings editor these in its order: the key, the user's settings, whether they are locked.
        internal static string GetSmtpSettings() => GetSMTPSettingsProductKey();
        internal static SMTPSettingsDS.SMTPSettingsRow GetSmtpSettingsFileName() => GetTheUsersCurrentSMTPSettings();
        internal static bool IsSmtpSettingsReadOnly() => m_SMTPSettings_File_ReadOnly;
        internal static void SaveSmtpSettings() => SaveTheUsersCurrentSMTPSettings();

        // What the scheduled processing reads (ScheduledProcessingTools' names): the log source, the file reader's and the
        // file opener's keys (the add-in id), the task dialog settings file, the session's UI application and document.
        internal static string KNPKCGCBJIFOOKGAJLIAFODLIEMDIHNCANJM() => GetApplication();
        internal static string MNKAOHMFCBJCCDNCEIBNHPEPDGFKPNHECIAB() => GetApplication();
        internal static string GetTaskDialogSettingsFile() => Path.Combine(GetLocalApplicationDataFolder(), "TaskDialogSettings.xml");

        // Support.
        internal static void LaunchSupportSite(TELBEZOSupportType supportType, IWin32Window owner) => ShowAndLogContactSupport(supportType, owner);
        internal static void ShowSupportForm(TELBEZOSupportType supportType, IWin32Window owner) => ShowAndLogContactSupport(supportType, owner);
    }
}
