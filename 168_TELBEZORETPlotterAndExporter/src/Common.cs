/*
 * Holds static state and helpers for a Revit add-in: the Revit application and command handles,
 * product identity and version strings, and lazily built singletons such as deployment data, suite
 * settings, default settings, SMTP settings, dashboard data, the printer manager and file dialogs.
 * Path helpers build shared and per-user folders under the special application-data folders,
 * creating them on demand and ignoring creation errors. Printer and print-setting name lists are
 * cached per document path and are rebuilt only when that path changes and a popup is allowed,
 * with an optional status form shown during the query. RevitExternalCommandData must be set before
 * EnsureValidRevitAppEnvironment or GetActiveRevitDbDocument can reach a document, and a first
 * GetPrinterManager() call without a document relies on it too. Unexpected errors are routed
 * through HandleUnanticipatedException to an exception dialog.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.PlotterAndExporterDataDALFile;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.PrintingTools;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.EmailTools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;


namespace TELBEZO.RET.PlotterAndExporter
{
    internal static partial class Common
    {
        #region Public Shared Fields

        internal static bool earlierVersionWasUpgradedWhileThisVersionWasRunning = false;

        /// <summary>
        /// LOG_FILE_EXTENSION feeds the log-file search pattern in ManageLogFiles, so its value
        /// decides which files can be deleted there.
        /// </summary>
        internal static string DEFAULT_SUPPORTED_REVIT_VERSIONS = "";
        internal static string PRODUCT_ABBREVIATION = "";
        internal static string PRODUCT_DISPLAY_NAME = "";
        internal static string PRODUCT_FOLDER_NAME = "";
        internal static string PRODUCT_DESCRIPTION = "";
        internal static string LOG_FILE_EXTENSION = "";
        /// <summary>
        /// ManageLogFiles reads its age limit from the default settings, not from this field.
        /// </summary>
        internal static int DEFAULT_LOG_FILE_RETENTION_DAYS = 14;
        internal static string SUPPORT_TEXT = "";

        // Identifies this product in the product deployment data and at licensing.
        internal static Guid PRODUCT_GUID = new Guid("01aa476e-b4ae-495a-b9de-6bf898a1889a");

        /// <summary>
        /// EnsureValidRevitAppEnvironment checks both flags. With the project-only flag set, an
        /// open family document is rejected. With the family-only flag set, a project document is
        /// rejected. Setting both would reject every document.
        /// </summary>
        internal static bool revitAddIsOnlySupportedInProjectDocuments = true;
        internal static bool revitAddIsOnlySupportedInFamilyDocuments = false;

        #endregion

        #region Private Fields

        // These private fields are used to facilitate sharing the same Autodesk.Revit.UI.UIControlledApplication instance and Autodesk.Revit.UI.ExternalCommandData instance among all of the modules of code that are included in this plug-in.
        private static UIControlledApplication revitUIControlledApplication = null;
        /// <summary>
        /// revitExternalCommandData backs RevitExternalCommandData, which GetActiveRevitDbDocument
        /// and EnsureValidRevitAppEnvironment read to reach the active document.
        /// </summary>
        private static UIApplication revitUIApplication = null;
        private static ExternalCommandData revitExternalCommandData = null;

        /// <summary>
        /// Backing strings for the four version properties. They are passed to the license manager,
        /// the exception dialog and the support request. REVIT_SCHEDULING_ASSEMBLY_VERSION also
        /// gates EnsureValidRevitAppEnvironment and feeds the dashboard period length.
        /// </summary>
        private static string REVIT_SCHEDULING_ASSEMBLY_VERSION_STRING;
        private static string REVIT_PLOTTING_ASSEMBLY_VERSION_STRING;
        private static string REVIT_EXPORTING_ASSEMBLY_VERSION_STRING;
        private static string REVIT_ADDIN_MANAGER_VERSION_STRING;

        /// <summary>
        /// suiteSettingsDAL is created by GetSuiteSettingsDAL and prManager by GetPrinterManager.
        /// Both are internal, so a caller can also replace or clear them directly, which makes the
        /// next getter call build a new instance.
        /// </summary>
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL suiteSettingsDAL = null;
        internal static PrinterManager prManager = null;

        // These private fields are used to retain parameter values in process-scope memory (i.e., our own assembly in Revit's memory space).
        private static DashboardDS revitPrintSchedulingDashboardDS = null;
        /// <summary>
        /// Created on first request by GetAlternatePlotterAndExporterDataDALFileFunctions and
        /// reused after that.
        /// </summary>
        private static PlotterAndExporterDataDALFileFunctions alternatePlotterAndExporterDataDALFileFunctions = null;
        /// <summary>
        /// One shared instance of each dialog, created on first request.
        /// </summary>
        private static SaveFileDialog saveFileDialog = null;
        private static OpenFileDialog openFileDialog = null;
        /// <summary>
        /// Holds the doc.PathName for which allPrintSettingNamesForCurrentRevitDocument was last
        /// loaded. A different path, or null, triggers a reload.
        /// </summary>
        internal static string MOST_RECENTLY_CHECKED_REVIT_DOCUMENT_NAME = null;
        /// <summary>
        /// Each of these three holds the doc.PathName key for one cached list: the first for the
        /// vector PDF list, the second for the physical and virtual list, and the third for the DWF
        /// list.
        /// </summary>
        private static string userTempFolderForCurrentRevitDocument = null;
        private static string userPrintSettingsFolderForCurrentRevitDocument = null;
        private static string userDWFXOptionsFolderForCurrentRevitDocument = null;
        /// <summary>
        /// Cached lists returned by the Get...ForRevitApplication methods.
        /// userDWFPrintSettingsNamesForCurrentRevitDocument holds the combined physical and virtual
        /// printer names.
        /// </summary>
        private static List<string> namesOfVectorPDFPrintersForCurrentRevitDocument = null;
        private static List<string> userDWFPrintSettingsNamesForCurrentRevitDocument = null;
        private static List<string> allPrintSettingNamesForCurrentRevitDocument = null;
        private static List<string> namesOfAvailableDWFPrintersForCurrentRevitDocument = null;

        /// <summary>
        /// Filled by GetPlotterAndExporterDefaultSettings on first use. The field shares its type's
        /// name, so under C#'s same-name rule, member access resolves to the field for instance
        /// members and to the type for static ones.
        /// </summary>
        internal static PlotterAndExporterDefaultSettings PlotterAndExporterDefaultSettings = null;
        internal static bool changedPrintSetting = false;
        internal static bool changedDWFXFormat = false;
        internal static FolderBrowserDialogEx saveFolderDialog = null;

        // This private field defines the root node of the global application data file about SMTP settings.
        internal static SMTPSettingsDS sMTPSettingsDS = null;

        // This internal field is used to ensure that GetServerSettingsForGlobalApplicationData() works only with the first SMTP settings row. It ignores any other SMTP settings rows in the DataSet.
        internal static SMTPSettingsDS.SMTPSettingsRow onlySMTPSettingsRow = null;

        // This field retains the result of the most recent writeability check of the SMTP settings file.
        internal static bool appDataFolderIsReadOnly = true;

        // This private field is used to hold product deployment data read from the plugins config folder
        private static ProductDeploymentData _productDeploymentData;

        #endregion

        /// <summary>
        /// Support for UIControlledApplication
        /// </summary>
        internal static UIControlledApplication RevitUIControlledApplication
        {
            get { return revitUIControlledApplication; }
            set { revitUIControlledApplication = value; }
        }

        /// <summary>
        /// Support for UIApplication.
        /// </summary>
        internal static UIApplication RevitUIApplication
        {
            get { return revitUIApplication; }
            set { revitUIApplication = value; }
        }

        /// <summary>
        /// Support for ExternalCommandData
        /// </summary>
        internal static ExternalCommandData RevitExternalCommandData
        {
            get { return revitExternalCommandData; }
            set { revitExternalCommandData = value; }
        }

        /// <summary>
        /// This value is compared with "2019" in EnsureValidRevitAppEnvironment and parsed as the
        /// dashboard period length in GetRevitPrintSchedulingDashboardDS.
        /// </summary>
        internal static string REVIT_SCHEDULING_ASSEMBLY_VERSION
        {
            get { return REVIT_SCHEDULING_ASSEMBLY_VERSION_STRING; }
            set { REVIT_SCHEDULING_ASSEMBLY_VERSION_STRING = value; }
        }

        internal static string REVIT_PLOTTING_ASSEMBLY_VERSION
        {
            get { return REVIT_PLOTTING_ASSEMBLY_VERSION_STRING; }
            set { REVIT_PLOTTING_ASSEMBLY_VERSION_STRING = value; }
        }

        internal static string REVIT_EXPORTING_ASSEMBLY_VERSION
        {
            get { return REVIT_EXPORTING_ASSEMBLY_VERSION_STRING; }
            set { REVIT_EXPORTING_ASSEMBLY_VERSION_STRING = value; }
        }

        internal static string REVIT_ADDIN_MANAGER_VERSION
        {
            get { return REVIT_ADDIN_MANAGER_VERSION_STRING; }
            set { REVIT_ADDIN_MANAGER_VERSION_STRING = value; }
        }

        /// <summary>
        /// Provides access to product deployment details from the main add-in program folder.
        /// </summary>
        internal static ProductDeploymentData ProductDeploymentData
        {
            get
            {
                // Loaded once from the folder that holds this assembly, then reused. If the loader
                // returns null, the next access tries again.
                if (_productDeploymentData == null)
                {
                    _productDeploymentData = ProductDeploymentData.LoadFromProductFolder("BFKFMFKFPOKBBLAEPOEAM", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                }
                return _productDeploymentData;
            }
        }

        /// <summary>
        /// Provides the description of this product from the product deployment data.
        /// </summary>
        internal static string ProductDescription
        {
            // This lookup and the ones below key the deployment data by PRODUCT_GUID.
            get { return Common.ProductDeploymentData.GetDescription(PRODUCT_GUID); }
        }

        /// <summary>
        /// Tells whether the product deployment data marks this product as free.
        /// </summary>
        internal static bool ProductIsFree
        {
            get { return Common.ProductDeploymentData.IsFree(PRODUCT_GUID); }
        }

        /// <summary>
        /// Provides the product name from the product deployment data, with spaces replaced.
        /// </summary>
        /// <returns>String containing the product ID.</returns>
        internal static string GetSuiteProductID()
        {
            // Spaces become underscores so the ID can serve as a folder name and a file-name part;
            // for example, "Plot Tool" gives "Plot_Tool". The result is reused for app-data
            // folders, the SMTP sender display text and the support subject.
            return Common.ProductDeploymentData.GetName(PRODUCT_GUID).Replace(" ", "_");
        }

        /// <summary>
        /// Provides access to the shared product-specific data directory (creating the folder, if necessary).
        /// </summary>
        /// <returns>String containing the full path.</returns>
        internal static string GetProductSpecificAppDataDirectoryPath()
        {
            // Starts from the shared, all-users program-data folder and adds the suite product ID.
            string appDataDirectoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "" + GetSuiteProductID());

            // Creation failures, such as missing rights, are swallowed, so the returned path may
            // not exist. Callers that write there must handle that.
            if (!Directory.Exists(appDataDirectoryPath))
            {
                try
                {
                    Directory.CreateDirectory(appDataDirectoryPath);
                }
                catch { }
            }

            return appDataDirectoryPath;
        }

        /// <summary>
        /// Provides access to the shared data directory that is common to all products (creating the folder, if necessary).
        /// </summary>
        /// <returns>String containing the full path.</returns>
        internal static string GetTelbezoAppDataDirectoryPath()
        {
            // Creates the folder if it is missing and swallows any error; the path is returned
            // either way.
            string telbezoAppDataDirectoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "");

            if (!Directory.Exists(telbezoAppDataDirectoryPath))
            {
                try
                {
                    Directory.CreateDirectory(telbezoAppDataDirectoryPath);
                }
                catch { }
            }

            return telbezoAppDataDirectoryPath;
        }

        /// <summary>
        /// Provides access to the user's per-user product-specific data directory (creating the folder, if necessary).
        /// </summary>
        /// <returns>String containing full path to the per-user folder for this product.</returns>
        internal static string GetProductSpecificRoamingAppDataDirectoryPath()
        {
            // This is a per-user folder.
            string appDataDirectoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "" + GetSuiteProductID());

            // Unlike GetProductSpecificAppDataDirectoryPath, this resolves under the roaming
            // per-user application-data folder. Creation errors are likewise ignored.
            if (!Directory.Exists(appDataDirectoryPath))
            {
                try
                {
                    Directory.CreateDirectory(appDataDirectoryPath);
                }
                catch { }
            }

            return appDataDirectoryPath;
        }

        /// <summary>
        /// Builds the name of the Revit temp-files folder from the suite product ID.
        /// </summary>
        internal static string GetRevitSpecificUserTempFilesFolderPath()
        {
            // Built from the suite product ID and not combined with any root folder here, so
            // callers must supply the base path.
            string revitSpecificUserTempFilesFolderPath = GetSuiteProductID() + "";
            return revitSpecificUserTempFilesFolderPath;
        }

        internal static string GetAlternatePlotterAndExporterDataSchemaVersion()
        {
            return "";
        }

        internal static string GetPlotterAndExporterDataSchemaVersion()
        {
            return "";
        }

        internal static string GetDashboardDataSchemaVersion()
        {
            return "";
        }

        internal static string GetScheduledProcessorDataSchemaVersion()
        {
            return "";
        }

        internal static string GetPrintingToolsSchemaVersion()
        {
            return "";
        }

        internal static string GetDashboardDALSchemaVersion()
        {
            return "";
        }

        internal static string GetFileReaderSchemaVersion()
        {
            return "";
        }

        /// <summary>
        /// Lists every Revit version from the minimum to the maximum supported version, separated by '|'.
        /// </summary>
        internal static string GetSupportedRevitVersions()
        {
            // Both bounds come from the deployment data as text. int.Parse throws FormatException
            // if either one is not a whole number.
            int minSupportedVersion = int.Parse(Common.ProductDeploymentData.MinSupportedVersion);
            int maxSupportedVersion = int.Parse(Common.ProductDeploymentData.MaxSupportedVersion);
            string supportedVersions = string.Empty;
            // Each year from min to max inclusive is appended with a trailing '|', which TrimEnd
            // then removes. For example, min 2019 and max 2021 give "2019|2020|2021". If min
            // exceeds max, the loop never runs and an empty string is returned.
            for (int version = minSupportedVersion; version <= maxSupportedVersion; version++)
            {
                supportedVersions = supportedVersions + version.ToString() + "|";
            }
            supportedVersions = supportedVersions.TrimEnd('|');
            return supportedVersions;
        }

        internal static string GetProductSpecificDataFolderPath()
        {
            // GetProductSpecificAppDataDirectoryPath already creates its own folder. This method
            // then repeats the create-if-missing step for the combined path, ignoring failures.
            string folderPath = Path.Combine(GetProductSpecificAppDataDirectoryPath(), "");

            if (!Directory.Exists(folderPath))
            {
                try
                {
                    Directory.CreateDirectory(folderPath);
                }
                catch { }
            }

            return folderPath;
        }

        internal static string GetProductSpecificTempFolderPath()
        {
            // Follows the same steps as GetProductSpecificDataFolderPath.
            string folderPath = Path.Combine(GetProductSpecificAppDataDirectoryPath(), "");

            if (!Directory.Exists(folderPath))
            {
                try
                {
                    Directory.CreateDirectory(folderPath);
                }
                catch { }
            }

            return folderPath;
        }

        internal static string GetProductSpecificSettingsFilePath()
        {
            // Unlike the two folder getters above, this creates nothing beyond what
            // GetProductSpecificAppDataDirectoryPath creates.
            return Path.Combine(GetProductSpecificAppDataDirectoryPath(), "");
        }

        /// <summary>
        /// Gets the suite settings data access layer, creating it on first use.
        /// </summary>
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettingsDAL()
        {
            // Built once from the same fixed key text and assembly folder that
            // ProductDeploymentData uses. GetLicenseManager queries it for three user permissions.
            if (suiteSettingsDAL == null)
            {
                suiteSettingsDAL = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL("BFKFMFKFPOKBBLAEPOEAM", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }

            return suiteSettingsDAL;
        }

        /// <summary>
        /// Gets the default settings, creating them and loading them from file on first use.
        /// </summary>
        internal static PlotterAndExporterDefaultSettings GetPlotterAndExporterDefaultSettings()
        {
            // The defaults are created first and the file is loaded over them. A load failure is
            // swallowed, so callers still get the built-in defaults. The instance is cached even
            // when the load failed, so the file is not read again.
            if (PlotterAndExporterDefaultSettings == null)
            {
                PlotterAndExporterDefaultSettings = PlotterAndExporterDefaultSettings.CreateDefaultPlotterAndExporterDefaultSettingsInstance();

                try
                {
                    PlotterAndExporterDefaultSettings.LoadPlotterAndExporterDefaultSettingsFromFile();
                }
                catch { }
            }

            return PlotterAndExporterDefaultSettings;
        }

        /// <summary>
        /// Gets the path to the SMTP settings file in the product-specific data directory.
        /// </summary>
        internal static string GetPlotterAndExporterToolbarSettingsFilePath()
        {
            // The SMTP settings load and save and the writeability check all use this path: a
            // fixed file name inside the product-specific shared folder.
            return Path.Combine(GetProductSpecificAppDataDirectoryPath(), "PlotterAndExporterOverrideSettings.txt");
        }

        /// <summary>
        /// Determines if our SMTP settings file (currently PlotterAndExporterOverrideSettings.txt) is read-only.
        /// </summary>
        /// <returns>True if the file is read only.</returns>
        internal static bool AppDataFolderIsReadOnly()
        {
            try
            {
                // Stores the writeability result in appDataFolderIsReadOnly and returns its
                // negation, so true means the file is not writeable. If the check throws, the
                // field keeps its previous value (true at start, or whatever the last Load wrote),
                // and the method returns the negation of that value.
                appDataFolderIsReadOnly = SMTPSettingsDS.DataFileIsWriteable(GetPlotterAndExporterToolbarSettingsFilePath());
            }
            catch { }

            return !appDataFolderIsReadOnly;
        }

        /// <summary>
        /// Gets the main level of the SMTP settings (read from PlotterAndExporterOverrideSettings.txt).
        /// </summary>
        /// <returns>The first SMTP settings row.</returns>
        internal static SMTPSettingsDS.SMTPSettingsRow GetServerSettingsForGlobalApplicationData()
        {
            // The first row is cached, and later calls return it without touching the file. If the
            // DataSet ends up with no rows, the cache stays null and the next call reads or
            // creates the file again.
            if (onlySMTPSettingsRow == null)
            {
                if (File.Exists(GetPlotterAndExporterToolbarSettingsFilePath()))
                { // Load this instance's main SMTPSettingsDS instance from the file.
                    // Load also writes appDataFolderIsReadOnly through its out parameter.
                    sMTPSettingsDS = SMTPSettingsDS.Load(GetEmailSMTPSettingsDSXMLSchemaVersion(), GetPlotterAndExporterToolbarSettingsFilePath(), out appDataFolderIsReadOnly);
                }
                else
                { // Initialize this instance's main SMTPSettingsDS instance with the appropriate values for this product.
                    // With no file yet, a new DataSet is initialized for this product. The first
                    // row's sender display text is set to the suite product ID, and the result is
                    // saved at once so later runs load it. Indexing SMTPSettings[0] relies on
                    // Initialize having added a row.
                    sMTPSettingsDS = new SMTPSettingsDS();
                    sMTPSettingsDS.Initialize(GetEmailSMTPSettingsDSXMLSchemaVersion(), GetSuiteProductID());
                    sMTPSettingsDS.SMTPSettings[0].EmailFromDisplayText = GetSuiteProductID();
                    sMTPSettingsDS.Save(GetEmailSMTPSettingsDSXMLSchemaVersion(), GetPlotterAndExporterToolbarSettingsFilePath());
                }

                // Only row 0 is kept; any further rows in the file are ignored.
                if ((sMTPSettingsDS != null) && (sMTPSettingsDS.SMTPSettings.Count > 0))
                    onlySMTPSettingsRow = (SMTPSettingsDS.SMTPSettingsRow)(sMTPSettingsDS.SMTPSettings[0]);
            }

            return onlySMTPSettingsRow;
        }

        internal static void SaveServerSettingsForGlobalApplicationData()
        {
            // Reaches the DataSet through the cached row's table, so saving writes every row the
            // DataSet holds, not only row 0. If GetServerSettingsForGlobalApplicationData returns
            // null, this line throws NullReferenceException.
            SMTPSettingsDS ownerDataSet = (SMTPSettingsDS)(GetServerSettingsForGlobalApplicationData().Table.DataSet);
            ownerDataSet.Save(GetEmailSMTPSettingsDSXMLSchemaVersion(), GetPlotterAndExporterToolbarSettingsFilePath());
        }

        internal static string GetReleaseNotesFileName()
        {
            return "releaseNotes.xml";
        }

        internal static string GetEmailSMTPSettingsDSXMLSchemaVersion()
        {
            // This schema version is passed to every SMTPSettingsDS Load, Initialize and Save call
            // in this class, so the settings file format is tied to it.
            return "5.0.1.17";
        }

        internal static string GetEmailSMTPSettingsDSVersionTag()
        {
            return "BFKFMFKFPOKBBLAEPOEAM";
        }

        internal static string GetEmailSMTPSettingDSDataSetName()
        {
            return "SMTPSettingsDS";
        }

        internal static string GetSuiteSettingsXMLSchemaVersion()
        {
            return "";
        }

        internal static string GetRevitAddInDeploymentFileName()
        {
            return "TelbezoRevitAddInDeployment.config";
        }

        /// <summary>
        /// Gets the user guide location from the product deployment data, or an empty string if it cannot be read.
        /// </summary>
        internal static string GetUserGuideLocation()
        {
            // Any error while reading the deployment data is swallowed and yields an empty string,
            // so callers must treat an empty result as no guide location.
            try
            {
                return Common.ProductDeploymentData.GetUserGuideLocation();
            }
            catch { }
            return string.Empty;
        }

        internal static DashboardDS GetRevitPrintSchedulingDashboardDS()
        {
            if (revitPrintSchedulingDashboardDS == null)
            {
                // Built once. The factory gets the dashboard schema version, and the period length
                // is parsed from REVIT_SCHEDULING_ASSEMBLY_VERSION before pre-population.
                DashboardDSFactory dashboardDSFactory = new DashboardDSFactory(GetDashboardDataSchemaVersion());

                int onlyPeriodLengthInMinutes = 2100;
                Int32.TryParse(REVIT_SCHEDULING_ASSEMBLY_VERSION, out onlyPeriodLengthInMinutes);

                revitPrintSchedulingDashboardDS = dashboardDSFactory.CreateAndPrePopulateDashboardDS(onlyPeriodLengthInMinutes);
            }
            return revitPrintSchedulingDashboardDS;
        }

        internal static PlotterAndExporterDataDALFileFunctions GetAlternatePlotterAndExporterDataDALFileFunctions()
        {
            if (alternatePlotterAndExporterDataDALFileFunctions == null)
            {
                // Created once with the alternate schema version and reused.
                alternatePlotterAndExporterDataDALFileFunctions = new PlotterAndExporterDataDALFileFunctions(GetAlternatePlotterAndExporterDataSchemaVersion());
            }
            return alternatePlotterAndExporterDataDALFileFunctions;
        }

        internal static SaveFileDialog GetSaveFileDialog()
        {
            if (saveFileDialog == null)
            {
                // Reusing one instance means any properties set by earlier callers, such as
                // FileName or Filter, are still set on the next use.
                saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = "Choose save file";
            }
            return saveFileDialog;
        }

        internal static OpenFileDialog GetOpenFileDialog()
        {
            if (openFileDialog == null)
            {
                // As with the save dialog, the single instance keeps properties set by earlier
                // callers.
                openFileDialog = new OpenFileDialog();
                openFileDialog.Title = "Choose open file";
            }
            return openFileDialog;
        }

        internal static PrinterManager GetPrinterManager(Document doc = null)
        {
            // The else belongs to the inner if. The manager is created only once, using the
            // document given on the first call, or the active document when none is given. Later
            // calls return that same instance whatever doc is passed.
            if (prManager == null)
                if (doc == null)
                    prManager = new PrinterManager(GetSuiteSettingsXMLSchemaVersion(), GetActiveRevitDbDocument(false));
                else
                    prManager = new PrinterManager(GetSuiteSettingsXMLSchemaVersion(), doc);

            return prManager;
        }

        internal static void GetLicenseManager(ref LicenseManager origManager, ref bool wasLicensed, IWin32Window hostWindow = null)
        {
            try
            {
                // Reset first so that any exception below leaves wasLicensed false.
                wasLicensed = false;

                String assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // The three permission flags come from the suite settings. The version strings and
                // this assembly identify the product build to the license manager.
                LicenseManagerParams licenseParams = new LicenseManagerParams(
                             PRODUCT_GUID,
                             assemblyPath,
                             AuthenticationEnvironment.Production,
                             TelbezoEnvironment.Production,
                             Common.REVIT_SCHEDULING_ASSEMBLY_VERSION,
                             Common.REVIT_EXPORTING_ASSEMBLY_VERSION,
                             Common.REVIT_ADDIN_MANAGER_VERSION,
                             Assembly.GetExecutingAssembly(),
                             hostWindow,
                             Common.GetSuiteSettingsDAL().CurrentUserIsAllowedToChangeLicenseSettings(),
                             Common.GetSuiteSettingsDAL().CurrentUserIsAllowedToBorrowAFloatingLicense(),
                             Common.GetSuiteSettingsDAL().CurrentUserIsAllowedToBuyNow());

                origManager = new LicenseManager(Common.GetReleaseNotesFileName(), licenseParams, false);
                // LicenseType.None disposes the manager and clears origManager, so the caller
                // receives null with wasLicensed false. Every other result, including NodeLocked,
                // Trial and unlisted values, keeps the manager and sets wasLicensed true.
                switch (origManager.GetProductLicense())
                {
                    case LicenseType.None:
                        {
                            origManager.Dispose();
                            origManager = null;
                            break;
                        }

                    case LicenseType.NodeLocked:
                    case LicenseType.Trial:
                    default:
                        {
                            wasLicensed = true;
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // Errors are shown in the exception dialog with "plugin start" as context instead
                // of being rethrown.
                HandleUnanticipatedException(e, "plugin start", null);
            }
        }

        /// <summary>
        /// Tells whether there is no license manager or its license is still valid.
        /// </summary>
        internal static bool LicenseIsStillValid(LicenseManager licManager)
        {
            // A null manager counts as valid; otherwise the manager's own validity check decides.
            return licManager == null || licManager.IsLicenseStillValid(true).IsStillValid;
        }

        /// <summary>
        /// Throws if the Revit environment or the open document does not suit this add-in.
        /// </summary>
        internal static void EnsureValidRevitAppEnvironment()
        {
            // The checks run in this order because each one dereferences the object the previous
            // one proved non-null. The first failure throws a plain Exception whose message is
            // meant for the user.
            if (RevitExternalCommandData == null)
                throw new Exception("This Autodesk Revit add-in did not receive the Revit environment correctly. Please contact TELBEZO Support for more help.");

            if (RevitExternalCommandData.Application == null)
                throw new Exception("This Autodesk Revit add-in did not receive the Revit Application environment correctly. Please contact TELBEZO Support for more help.");

            if (RevitExternalCommandData.Application.ActiveUIDocument == null)
                throw new Exception("This Autodesk Revit add-in did not receive the Revit ActiveUIDocument environment correctly. Do not issue this Plot command when no Autodesk Revit document is open.");

            // With the current flags (project-only true, family-only false), a family document
            // fails this check and a project document passes both.
            if ((RevitExternalCommandData.Application.ActiveUIDocument.Document.IsFamilyDocument) && (Common.revitAddIsOnlySupportedInProjectDocuments))
                throw new Exception("This Autodesk Revit add-in works only while a project is open. Do not issue this Plot command when a family document is open.");

            if ((!RevitExternalCommandData.Application.ActiveUIDocument.Document.IsFamilyDocument) && (Common.revitAddIsOnlySupportedInFamilyDocuments))
                throw new Exception("This Autodesk Revit add-in works only while a family document is open. Do not issue this Plot command when a family document is not open.");

            // The last check requires REVIT_SCHEDULING_ASSEMBLY_VERSION to be exactly "2019"; any
            // other value, including null, throws.
            if (REVIT_SCHEDULING_ASSEMBLY_VERSION != "2019")
                throw new Exception("This Autodesk Revit add-in only works in Autodesk Revit version 2019.");
        }

        internal static Document GetActiveRevitDbDocument(bool show_popup)
        {
            Document doc = null;

            // Each link in the chain is null-checked before use, so a missing link returns null
            // instead of throwing.
            if ((RevitExternalCommandData != null) &&
                (RevitExternalCommandData.Application != null) &&
                (RevitExternalCommandData.Application.ActiveUIDocument != null) &&
                (RevitExternalCommandData.Application.ActiveUIDocument.Document != null))
            {
                doc = RevitExternalCommandData.Application.ActiveUIDocument.Document;
            }
            // The dialog only informs the user; null is still returned, so callers must check for
            // it.
            if ((doc == null) && show_popup)
                TaskDialog.Show("Missing Revit Document", "This Autodesk Revit add-in did not receive the Revit document environment correctly. Please contact TELBEZO Support for more help.", TaskDialogCommonButtons.Ok);

            return doc;
        }

        internal static void HandleUnanticipatedException(Exception definedException, string additionalContext, IWin32Window hostWindow)
        {
            Exception exceptionToShow = null;
            // Null, empty or whitespace-only context shows the original exception as it is.
            // Otherwise a new Exception combines the context and the original message through a
            // fixed format string. It keeps the original as InnerException, so its stack trace
            // stays available.
            if (string.IsNullOrEmpty(additionalContext) || string.IsNullOrEmpty(additionalContext.Trim()))
                exceptionToShow = definedException;
            else

                exceptionToShow = new Exception(
                    string.Format("ĐCĎđ実砨敟",
                    additionalContext, definedException.Message), definedException);

            // The dialog receives the suite product ID, this assembly and the three version
            // strings, along with the optional owner window.
            ExceptionDialog.ShowDialog(exceptionToShow, Common.GetSuiteProductID(), Assembly.GetExecutingAssembly(),
                                        Common.REVIT_SCHEDULING_ASSEMBLY_VERSION,
                                        Common.REVIT_EXPORTING_ASSEMBLY_VERSION,
                                        Common.REVIT_ADDIN_MANAGER_VERSION, hostWindow);
        }

        internal static bool IsValidFileName(string filename)
        {
            // Null or empty names count as valid. Otherwise, any character from
            // Path.GetInvalidFileNameChars makes the name invalid.
            if (string.IsNullOrEmpty(filename))
                return true;

            string invalidChars = new string(Path.GetInvalidFileNameChars());

            foreach (char c in invalidChars)
            {
                if (filename.Contains(c))
                    return false;
            }

            return true;
        }

        internal static string GetViewDisplayText(DashboardDS.ProjectViewRow projectViewRow)
        {
            // Fixed fallback text, returned when the row is null.
            string message = "Ēċď";
            if (projectViewRow != null)
            {
                // A non-blank Title wins. IsTitleNull is checked first because reading a null
                // typed-DataSet column throws.
                if (!projectViewRow.IsTitleNull() && !string.IsNullOrWhiteSpace(projectViewRow.Title))
                {
                    message = projectViewRow.Title;
                }
                else
                {
                    string viewName = projectViewRow.Name;
                    // For view type ID 6, the sheet number and name from RevitDocumentFunctions go
                    // before the view name with a fixed separator. The view type's display name
                    // always comes first.
                    if (projectViewRow.ViewTypeID == 6)
                        viewName = RevitDocumentFunctions.GetSheetNumberAndNameForDisplay(projectViewRow) + "Đđт" + viewName;

                    message = projectViewRow.ViewTypeRow.DisplayName + "đ" + viewName;
                }
            }

            return message;
        }

        /// <summary>
        /// Support for NumbersAndTitle display, for use in messages.
        /// </summary>
        public static string GetViewDisplayText(PlotterAndExporterData.ExportFormat fileType, DataRow viewRow)
        {
            // Same fallback text as the other overload; it is kept when the view type is not
            // found.
            string message = "Ēċď";

            string viewName = string.Empty;
            string titleOnSheet;
            int viewTypeID;
            int viewportType;
            bool isTitleNull;
            bool viewIsTitle;
            bool viewIsRevisionSchedule;
            bool viewIsPartsListManualSubItem;
            int? sheetIsRevisedID;
            int? viewRevisionID;
            bool viewIsExcluded;
            string placeHolderName = string.Empty;
            string sheetNumber;
            bool isIssuedRevision;
            bool isLastRevision;
            string partSubName = string.Empty;
            // GetViewRowData unpacks the row for the given export format. Only the name, sheet
            // number, view type ID, title on sheet and the two item-kind flags are used below.
            PlotterAndExporterData.ViewRowUtils.GetViewRowData(fileType, viewRow, out viewName, out sheetNumber, out viewTypeID, out viewportType, out viewIsTitle, out viewIsRevisionSchedule, out viewIsPartsListManualSubItem, out sheetIsRevisedID, out viewRevisionID, out isTitleNull, out titleOnSheet, out viewIsExcluded, out placeHolderName, out isIssuedRevision, out isLastRevision, out partSubName);
            // Revision schedules show a fixed prefix plus titleOnSheet, and manual parts-list
            // sub-items show a fixed prefix plus the view name. All other rows show the view
            // type's display name, then (for type 6) the sheet number and a separator, then the
            // view name.
            if (viewIsRevisionSchedule)
                message = "ZdTcpid\\pP}\\pc}\\pjU\"" + titleOnSheet;
            else if (viewIsPartsListManualSubItem)
                message = "ZdTpTSJ?TT}\\pSUQ\"" + viewName;
            else
            {
                // The lookup uses the lazily built dashboard data, so the first call here may
                // build it.
                DashboardDS.ViewTypeRow viewTypeRow = GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(viewTypeID);
                if (viewTypeRow != null)
                {
                    message = viewTypeRow.DisplayName + "đ";
                    if (viewTypeID == 6)
                        message += sheetNumber + "Đđт";
                    message += viewName;
                }
            }

            return message;
        }

        /// <summary>
        /// Builds and returns a list of all available printer names that support the PDF file output format.
        /// </summary>
        internal static List<string> GetNamesOfAvailableVectorPDFPrintersForRevitApplication(Document doc, bool showPopup, bool showPopupDueToChangedSettings, System.Windows.Forms.Form form)
        {
            // A null document throws ArgumentNullException before any cached state is touched.
            if (doc == null)
                throw new ArgumentNullException("\\p]RQWb`U\\\\dv\u0080u\\j\\\u007fR~\u007fePUaEr||\\U]~");

            // The list is cached per document path. It is rebuilt only when the path differs from
            // the stored key and showPopup is true. Otherwise the cached list is returned, and
            // that list is null until the first rebuild.
            if (userTempFolderForCurrentRevitDocument == null || userTempFolderForCurrentRevitDocument != doc.PathName)
            {
                if (showPopup)
                {
                    PopUpStatusForm popUpStatusForm = null;

                    try
                    {
                        if (showPopupDueToChangedSettings)
                        {
                            // The status form appears only when both flags are set, centred on the
                            // given form. For example, a form at Left 100 and Width 800 with a
                            // 300-wide popup puts the popup at x = 100 + 400 - 150 = 350.
                            popUpStatusForm = new PopUpStatusForm();
                            popUpStatusForm.Message = "'pt\\R]rT{\u0080Q%Ts`~\u007fp\u007f>\u007fp}SReSyp\u007f|t|u\u007f\\t~p";
                            if (form != null)
                            {
                                popUpStatusForm.StartPosition = FormStartPosition.Manual;
                                popUpStatusForm.Location = new System.Drawing.Point(form.Left + form.Width / 2 - popUpStatusForm.Width / 2, form.Top + form.Height / 2 - popUpStatusForm.Height / 2);
                            }
                            else
                                popUpStatusForm.StartPosition = FormStartPosition.WindowsDefaultLocation;

                            popUpStatusForm.Show(form);
                            popUpStatusForm.Refresh();
                            // DoEvents lets the popup paint before the printer query blocks the UI
                            // thread.
                            System.Windows.Forms.Application.DoEvents();
                        }

                        // The key is stored before the query runs.
                        userTempFolderForCurrentRevitDocument = doc.PathName;

                        // This is the only list getter that passes doc to GetPrinterManager, so
                        // when it runs first, the manager is built for this document.
                        namesOfVectorPDFPrintersForCurrentRevitDocument = GetPrinterManager(doc).GetPDFPrinterNames(doc);
                    }
                    catch
                    {
                        // Rethrowing with a bare throw keeps the original stack trace, while the
                        // finally block still runs.
                        throw;
                    }
                    finally
                    {
                        // Closing in finally makes the popup go away whether the query succeeds or
                        // throws.
                        if (popUpStatusForm != null)
                        {
                            popUpStatusForm.Close();
                            popUpStatusForm = null;
                        }
                    }
                }
            }

            return namesOfVectorPDFPrintersForCurrentRevitDocument;
        }

        /// <summary>
        /// Builds and returns a list of all available printer names that support the DWF file output format.
        /// </summary>
        internal static List<string> GetNamesOfAvailableDWFPrintersForRevitApplication(Document doc, bool showPopup, bool showPopupDueToChangedSettings, System.Windows.Forms.Form form)
        {
            if (doc == null)
                throw new ArgumentNullException("\\p]RQWb`U\\\\dv\u0080u\\j\\\u007fR~\u007fePUaEr||\\U]~");

            // Same caching rule as the PDF list, keyed by
            // userDWFXOptionsFolderForCurrentRevitDocument.
            if (userDWFXOptionsFolderForCurrentRevitDocument == null || userDWFXOptionsFolderForCurrentRevitDocument != doc.PathName)
            {
                if (showPopup)
                {
                    PopUpStatusForm popUpStatusForm = null;

                    try
                    {
                        if (showPopupDueToChangedSettings)
                        {
                            popUpStatusForm = new PopUpStatusForm();
                            popUpStatusForm.Message = "'q}{\\[VOTU`s[Q%V]{\u007fcv|~y@~cz\\pq~{qyZqp\u007fq";
                            if (form != null)
                            {
                                popUpStatusForm.StartPosition = FormStartPosition.Manual;
                                popUpStatusForm.Location = new System.Drawing.Point(form.Left + form.Width / 2 - popUpStatusForm.Width / 2, form.Top + form.Height / 2 - popUpStatusForm.Height / 2);
                            }
                            else
                                popUpStatusForm.StartPosition = FormStartPosition.WindowsDefaultLocation;

                            popUpStatusForm.Show(form);
                            popUpStatusForm.Refresh();
                            System.Windows.Forms.Application.DoEvents();
                        }

                        userDWFXOptionsFolderForCurrentRevitDocument = doc.PathName;

                        // GetPrinterManager() without a document falls back to the active document
                        // only when no manager exists yet.
                        namesOfAvailableDWFPrintersForCurrentRevitDocument = GetPrinterManager().GetDWFPrinterNames(doc);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        if (popUpStatusForm != null)
                        {
                            popUpStatusForm.Close();
                            popUpStatusForm = null;
                        }
                    }
                }
            }

            return namesOfAvailableDWFPrintersForCurrentRevitDocument;
        }

        /// <summary>
        /// Builds and returns a list of all print setting names of the document.
        /// </summary>
        internal static List<string> GetAllPrintSettingNamesForRevitApplication(Document doc, bool showPopup, bool showPopupDueToChangedSettings, System.Windows.Forms.Form form)
        {
            if (doc == null)
                throw new ArgumentNullException("\\p]RQWb`U\\\\dv\u0080u\\j\\\u007fR~\u007fePUaEr||\\U]~");

            // Keyed by MOST_RECENTLY_CHECKED_REVIT_DOCUMENT_NAME. Because that field is internal,
            // clearing it elsewhere forces a reload on the next call with showPopup.
            if (MOST_RECENTLY_CHECKED_REVIT_DOCUMENT_NAME == null || MOST_RECENTLY_CHECKED_REVIT_DOCUMENT_NAME != doc.PathName)
            {
                if (showPopup)
                {
                    PopUpStatusForm popUpStatusForm = null;

                    try
                    {
                        if (showPopupDueToChangedSettings)
                        {
                            popUpStatusForm = new PopUpStatusForm();
                            popUpStatusForm.Message = "'u\u007f{T\u007f>\u007fSfRs}_t~p|~StOO~\u007fuy";
                            if (form != null)
                            {
                                popUpStatusForm.StartPosition = FormStartPosition.Manual;
                                popUpStatusForm.Location = new System.Drawing.Point(form.Left + form.Width / 2 - popUpStatusForm.Width / 2, form.Top + form.Height / 2 - popUpStatusForm.Height / 2);
                            }
                            else
                                popUpStatusForm.StartPosition = FormStartPosition.WindowsDefaultLocation;

                            popUpStatusForm.Show(form);
                            popUpStatusForm.Refresh();
                            System.Windows.Forms.Application.DoEvents();
                        }

                        MOST_RECENTLY_CHECKED_REVIT_DOCUMENT_NAME = doc.PathName;

                        // The true argument and doc are passed straight to
                        // GetAllPrintSettingNames.
                        allPrintSettingNamesForCurrentRevitDocument = GetPrinterManager().GetAllPrintSettingNames(true, doc);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        if (popUpStatusForm != null)
                        {
                            popUpStatusForm.Close();
                            popUpStatusForm = null;
                        }
                    }
                }
            }

            return allPrintSettingNamesForCurrentRevitDocument;
        }

        /// <summary>
        /// Builds and returns a list of all available printer names that are physical or virtual printers (rather than vector PDF printers).
        /// </summary>
        internal static List<string> GetNamesOfPhysicalAndVirtualPrintersForRevitApplication(Document doc, bool showPopup, bool showPopupDueToChangedSettings, System.Windows.Forms.Form form)
        {
            if (doc == null)
                throw new ArgumentNullException("\\p]RQWb`U\\\\dv\u0080u\\j\\\u007fR~\u007fePUaEr||\\U]~");

            // Same caching rule, keyed by userPrintSettingsFolderForCurrentRevitDocument.
            if (userPrintSettingsFolderForCurrentRevitDocument == null || userPrintSettingsFolderForCurrentRevitDocument != doc.PathName)
            {
                if (showPopup)
                {
                    PopUpStatusForm popUpStatusForm = null;

                    try
                    {
                        if (showPopupDueToChangedSettings)
                        {
                            popUpStatusForm = new PopUpStatusForm();
                            popUpStatusForm.Message = "'q}`SoQlaSDfRs}_t~p|~StO]Gp-IRODU#[UiRdPpQyp\u007fR~sG?\\-TTn_";
                            if (form != null)
                            {
                                popUpStatusForm.StartPosition = FormStartPosition.Manual;
                                popUpStatusForm.Location = new System.Drawing.Point(form.Left + form.Width / 2 - popUpStatusForm.Width / 2, form.Top + form.Height / 2 - popUpStatusForm.Height / 2);
                            }
                            else
                                popUpStatusForm.StartPosition = FormStartPosition.WindowsDefaultLocation;

                            popUpStatusForm.Show(form);
                            popUpStatusForm.Refresh();
                            System.Windows.Forms.Application.DoEvents();
                        }

                        userPrintSettingsFolderForCurrentRevitDocument = doc.PathName;

                        // Starts from the physical printer names, appends the virtual ones, then
                        // removes any name that is also in the PDF printer list.
                        userDWFPrintSettingsNamesForCurrentRevitDocument = GetPrinterManager().GetPhysicalPrinterNames(doc);
                        userDWFPrintSettingsNamesForCurrentRevitDocument.AddRange(GetPrinterManager().GetVirtualPrinterNames(doc));

                        // The nested call passes false and null, so it never opens a second popup.
                        // It returns the cached PDF list when that list's own key already matches
                        // this document.
                        List<string> pDFPrinterNames = GetNamesOfAvailableVectorPDFPrintersForRevitApplication(doc, showPopup, false, null);
                        if (pDFPrinterNames != null)
                        {
                            foreach (string pDFPrinterName in pDFPrinterNames)
                            {
                                // List.Remove drops only the first match, so a PDF printer name
                                // that appears twice in the combined list stays once.
                                if (userDWFPrintSettingsNamesForCurrentRevitDocument.Contains(pDFPrinterName))
                                    userDWFPrintSettingsNamesForCurrentRevitDocument.Remove(pDFPrinterName);
                            }
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        if (popUpStatusForm != null)
                        {
                            popUpStatusForm.Close();
                            popUpStatusForm = null;
                        }
                    }
                }
            }

            return userDWFPrintSettingsNamesForCurrentRevitDocument;
        }

        /// <summary>
        /// Builds a valid file name.
        /// </summary>
        internal static string BuildValidFileName(List<PlotterAndExporterData.FileNamingParameter> fileNameParameters, string delimiter, string extension, bool prefixWithDateToUse, string dateFormat, string invalidFileNameCharReplacement, bool blankFieldsAreToBeBuilt)
        {
            // A null delimiter becomes empty. fileNameParameters must not be null, because a
            // foreach over null throws.
            if (delimiter == null)
                delimiter = string.Empty;

            if (string.IsNullOrWhiteSpace(extension))
                extension = string.Empty;

            StringBuilder fileNameBuilder = new StringBuilder();
            string fileNameParameterValue = string.Empty;
            foreach (PlotterAndExporterData.FileNamingParameter fnp in fileNameParameters)
            {
                // For the parameter with this fixed name, the stored value is parsed as a date and
                // rewritten in dateFormat. The rewrite also changes fnp.Value in the caller's
                // list.
                if (fnp.Name == "Q{YOY[N[RwCw~\\j\\\u007fR")
                {
                    DateTime d = DateTime.Now;
                    DateTime.TryParse(fnp.Value, out d);

                    fnp.Value = d.ToString(dateFormat);
                }

                fileNameParameterValue = fnp.Value;

                // Blank values are skipped unless blankFieldsAreToBeBuilt is set, in which case a
                // placeholder of the parameter name plus a fixed suffix is used. Each kept value
                // is followed by the delimiter, so "A" and "B" with "-" give "A-B-".
                if (String.IsNullOrEmpty(fileNameParameterValue) && blankFieldsAreToBeBuilt)
                    fileNameParameterValue = "" + fnp.Name + "ZdTs[So{_DQ";

                if (!String.IsNullOrEmpty(fileNameParameterValue))
                    fileNameBuilder.Append(fileNameParameterValue + delimiter);
            }

            string fileNameToBuild = fileNameBuilder.ToString();

            DateTime fileDate = DateTime.Now;
            // With prefixWithDateToUse, the current time is appended in dateFormat, not prepended.
            // If dateFormat throws, the default date format is used, and if that also fails,
            // nothing is added. Next comes the delimiter, or "_" when the delimiter is empty, and
            // then a second timestamp in a fixed format.
            if (prefixWithDateToUse)
            {
                try
                {
                    fileNameToBuild += fileDate.ToString(dateFormat);
                }
                catch
                {
                    try
                    {
                        fileNameToBuild += fileDate.ToString(PlotterAndExporterData.DateFormats.GetDefaultDateFormat());
                    }
                    catch
                    {
                    }
                }
                if (delimiter.Length == 0)
                    fileNameToBuild += "_";
                else
                    fileNameToBuild += delimiter;

                fileNameToBuild += fileDate.ToString("zV{,");
            }
            else
            {
                // Without the date, the trailing delimiter is removed. A one-character delimiter
                // goes through TrimEnd, which strips every trailing copy, so "A--" becomes "A". A
                // longer delimiter is removed only once. "A-B-" becomes "A-B".
                if (delimiter.Length == 1)
                    fileNameToBuild = fileNameToBuild.TrimEnd(delimiter[0]);
                else if (delimiter.Length > 1)
                {
                    if (fileNameToBuild.EndsWith(delimiter))
                        fileNameToBuild = fileNameToBuild.Substring(0, fileNameToBuild.Length - delimiter.Length);
                }
            }

            // The extension is appended as given, so it must include its own dot: "A-B" plus
            // ".pdf" gives "A-B.pdf".
            if (!string.IsNullOrWhiteSpace(extension))
                fileNameToBuild += extension;

            string invalidChars = new string(Path.GetInvalidFileNameChars());

            if (invalidFileNameCharReplacement == null)
                invalidFileNameCharReplacement = string.Empty;
            // Invalid characters are replaced last, across the whole name including the extension.
            // A null replacement becomes empty, so those characters are simply removed.
            foreach (char c in invalidChars)
            {
                fileNameToBuild = fileNameToBuild.Replace(c.ToString(), invalidFileNameCharReplacement);
            }

            return fileNameToBuild;
        }

        /// <summary>
        /// Reads the text of a settings resource embedded in this assembly.
        /// </summary>
        /// <param name="onlyLookForFilenameThatMatchesVersion">The end of the resource name to read.</param>
        /// <returns>Contents of the resource, or an empty string if it is not found.</returns>
        internal static string GetSettingsText(string onlyLookForFilenameThatMatchesVersion)
        {
            string settingsText = String.Empty;

            // The resource name is a fixed prefix followed by the argument, so the argument must
            // match the end of an embedded resource name exactly.
            string filePath = "LbSQZ)MWMom\\r\\St{~c+A+[PQtXU!?hKhggjdfyn*G\"n*LPB9Ik\"Wp[V`]a}[UuxQ\"V/Z+c-_Xki\u007fo/FOSR|/\u007fR{zcQQdce~&S.Yq[t[_]\u007f6(" + onlyLookForFilenameThatMatchesVersion;
            System.IO.Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(filePath);
            // A missing resource gives null, and the method then returns an empty string. Closing
            // the reader also closes the resource stream.
            if (resourceStream != null)
            {
                StreamReader streamReader = new StreamReader(resourceStream);
                settingsText = streamReader.ReadToEnd();
                streamReader.Close();
            }

            return settingsText;
        }

        internal static bool FileIsLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                // Opening for read/write with FileShare.None fails with an IOException whenever
                // another handle is open, and that is reported as locked. Other exceptions, such
                // as UnauthorizedAccessException, are not caught and reach the caller.
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                // The probe handle is closed in finally, so the check itself never leaves the file
                // locked.
                if (stream != null)
                    stream.Close();
            }
            return false;
        }

        internal static string GetCallingAssemblyLocation()
        {
            // Uses the main module of the current process, so inside a host application it returns
            // the host executable's folder, not this assembly's folder.
            return Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
        }

        /// <summary>
        /// Maintains the log files.
        /// </summary>
        internal static void ManageLogFiles()
        {
            try
            {
                // Every step depends on the default settings. Deletion runs only when
                // AutoDeleteOldLogFiles is set, the day limit is positive and LogFilesFolder
                // exists.
                PlotterAndExporterDefaultSettings softwareSettings = GetPlotterAndExporterDefaultSettings();
                if (softwareSettings.AutoDeleteOldLogFiles)
                {
                    if (softwareSettings.AutoDeleteLogFilesOlderThanDays > 0)
                    {
                        if (Directory.Exists(softwareSettings.LogFilesFolder))
                        {
                            DateTime dateTime = System.DateTime.Now;
                            FileInfo fileInfo;
                            // Only top-level files that match the pattern built from
                            // LOG_FILE_EXTENSION are considered.
                            foreach (string logFile in Directory.GetFiles(softwareSettings.LogFilesFolder, "" + LOG_FILE_EXTENSION))
                            {
                                fileInfo = new FileInfo(logFile);
                                // A file is deleted when its creation time is earlier than now
                                // minus the day limit. With 14 days, a file created 15 days ago is
                                // deleted and one created 13 days ago stays.
                                if (fileInfo.CreationTime < dateTime.AddDays(-1 * softwareSettings.AutoDeleteLogFilesOlderThanDays))
                                {
                                    try
                                    {
                                        // A failed delete, such as for a file in use, is ignored
                                        // and the loop moves on. Any other error in the method is
                                        // swallowed too.
                                        fileInfo.Delete();
                                    }
                                    catch { }
                                }
                            }
                        }
                    }

                }
            }
            catch
            {
            }
        }

        internal static bool IsDirectoryWritable(string dirPath, bool throwIfFails = false)
        {
            try
            {
                // Creates a randomly named file with a 1-byte buffer and DeleteOnClose, so
                // disposing it at the end of the using block removes it. Success means the folder
                // accepts new files.
                using (File.Create(Path.Combine(dirPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                { }
                return true;
            }
            catch
            {
                // With throwIfFails, the original exception is rethrown; otherwise false is
                // returned.
                if (throwIfFails)
                    throw;
                else
                    return false;
            }
        }

        public static string GetExceptionDetailsForNLog(Exception e, string additionalContext)
        {
            // Returns the detailed message with stack trace that ExceptionFunctions builds for the
            // given exception and context.
            return ExceptionFunctions.TELBEZOGetExceptionDetails(e, true, additionalContext).DetailedMessageWithStackTrace;
        }

        internal static void ContactSupport(TELBEZOSupportType telbezoSupportType, IWin32Window hostWindow)
        {
            try
            {
                // The subject joins the deployment product name and the suite product ID with a
                // fixed separator. The plotting version string and this assembly are sent along
                // with it.
                string subject = Common.ProductDeploymentData.Name + "Đđт" + GetSuiteProductID();

                TELBEZOSupport.ContactSupport(telbezoSupportType, REVIT_PLOTTING_ASSEMBLY_VERSION, subject, Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                // Failures are shown through HandleUnanticipatedException, with the host window as
                // owner, rather than rethrown.
                HandleUnanticipatedException(ex, "sending email to TELBEZO Support", hostWindow);
            }
        }
    }
}
