/*
 * Holds the shared static state and helpers of a Revit add-in: product deployment data and suite
 * settings that are loaded on first use, per-machine and per-user data folders, the Revit
 * application objects stored by the entry points, licence checks, checks on the active document,
 * and error and support dialogs. The entry points must call the setters before the getters are
 * read. ToolDescription, ToolVersion and SupportFormUrl feed both the licence parameters and the
 * exception dialog. CommandData must be set before ValidateActiveDocument or GetActiveDocument
 * runs. Failures in licensing and support go through ShowException.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Analytics.Client;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Products.Data;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal static partial class Common
    {
        #region Private Members
        /// <summary>
        /// Joined with the tool name to form the subfolder under both application data roots, e.g.
        /// a tool named "Flow Tool" gives "Vendor\Flow_Tool".
        /// </summary>
        private const string DataFolderPrefix = @"Vendor\";
        /// <summary>
        /// Stays null until DeploymentData is first read, then holds the loaded data for the rest
        /// of the session.
        /// </summary>
        private static ProductDeploymentData _productDeploymentData;
        private static UIControlledApplication _controlledApplication;
        private static UIApplication _uiApplication;
        private static ExternalCommandData _commandData;
        private static string _toolDescription;
        private static string _toolVersion;
        private static string _supportFormURL;
        private static string _supportEmail;
        #endregion

        #region Public Members
        internal static bool CreateCustomTestContent = true;
        internal static string LegacyProductId = "267C57D8";
        internal static string SupportShortFormUrl = @"https://support.example/support/ShortForm?{0}";
        internal static string SupportContactEmail = @"support@vendor.example";
        /// <summary>
        /// Read only by ValidateActiveDocument: with these defaults, family documents are rejected
        /// and model documents pass.
        /// </summary>
        internal static bool BlockFamilyDocuments = true;
        internal static bool RequireFamilyDocument = false;
        /// <summary>
        /// The name, description, free flag and licence lookups are all keyed by this value.
        /// </summary>
        internal static Guid ProductGuid = new Guid("724B4136-751C-44E9-BA65-FC781E6AA6AE"); //Particular to this tool, and used in conjunction to the license manager.
        #endregion

        #region Productization Properties

        internal static ProductDeploymentData DeploymentData
        {
            get
            {
                if (_productDeploymentData == null)
                {
                    // Loaded from the folder that holds the executing assembly, so the product
                    // data must sit beside the add-in DLL.
                    _productDeploymentData = ProductDeploymentData.LoadFromProductFolder("Occupant_Flow_Analyzer_2021", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                }
                return _productDeploymentData;
            }
        }

        internal static string ProductDescription => DeploymentData.GetDescription(ProductGuid);

        internal static bool IsFree => DeploymentData.IsFree(ProductGuid);

        internal static string GetToolName()
        {
            // Spaces become underscores so the name can serve as a folder segment, e.g. "Flow
            // Tool" becomes "Flow_Tool".
            return DeploymentData.GetName(ProductGuid).Replace(" ", "_");
        }

        internal static string GetCommonDataFolder()
        {
            // Machine-wide location under the common application data root, shared by all users.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DataFolderPrefix + GetToolName());

            if (!Directory.Exists(path))
            {
                // Errors while creating the folder are swallowed, so the path is returned whether
                // or not the folder exists; callers must handle a missing folder.
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                }
            }

            return path;
        }

        internal static string GetUserDataFolder()
        {
            // Per-user counterpart of GetCommonDataFolder, with the same creation and error
            // handling.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), DataFolderPrefix + GetToolName());

            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                }
            }

            return path;
        }

        #endregion

        #region External Command Members
        /// <summary>
        /// These hold whatever the last setter call stored, and stay null until an entry point sets
        /// them.
        /// </summary>
        internal static UIControlledApplication ControlledApplication => _controlledApplication;

        internal static void SetControlledApplication(UIControlledApplication value)
        {
            _controlledApplication = value;
        }

        internal static UIApplication UiApplication => _uiApplication;

        internal static void SetUiApplication(UIApplication value)
        {
            _uiApplication = value;
        }

        internal static ExternalCommandData CommandData => _commandData;

        internal static void SetCommandData(ExternalCommandData value)
        {
            _commandData = value;
        }

        #endregion

        #region Plugin Statics

        internal static string ToolDescription => _toolDescription;

        internal static void SetToolDescription(string value)
        {
            _toolDescription = value;
        }

        internal static string SupportEmail => _supportEmail;

        internal static void SetSupportEmail(string value)
        {
            _supportEmail = value;
        }

        internal static string ToolVersion => _toolVersion;

        internal static void SetToolVersion(string value)
        {
            _toolVersion = value;
        }

        internal static string SupportFormUrl => _supportFormURL;

        internal static void SetSupportFormUrl(string value)
        {
            _supportFormURL = value;
        }


        /// <summary>
        /// Returns an empty string when the lookup throws, so callers test for empty instead of
        /// catching.
        /// </summary>
        internal static string GetUserGuideLocation()
        {
            try
            {
                return DeploymentData.GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Cached on first GetSuiteSettings call, using the same product folder name and assembly
        /// directory as the deployment data.
        /// </summary>
        internal static SuiteSettingsDAL.SuiteSettingsDAL SuiteSettingsInstance;
        internal static SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettings()
        {
            if (SuiteSettingsInstance == null)
            {
                SuiteSettingsInstance = new SuiteSettingsDAL.SuiteSettingsDAL("Occupant_Flow_Analyzer_2021", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
            return SuiteSettingsInstance;
        }

        internal static string GetLicensingTalkUrl() => "https://licensing.example/LicensingClientApi/services/apexrest/distribution/distribute_3_4/talk/";
        internal static string GetLicensingListenUrl() => "https://licensing.example/LicensingClientApi/services/apexrest/distribution/distribute_3_4/listen/";
        internal static string GetLicensingDoubleUrl() => "https://licensing.example/LicensingClientApi/services/apexrest/distribution/distribute_3_4/double/";

        /// <summary>
        /// Results come back through the ref parameters. The manager is kept only when a licence is
        /// found.
        /// </summary>
        internal static void CheckLicense(ref LicenseManager licenseManager, ref bool isLicensed, IWin32Window owner = null)
        {
            try
            {
                // Reset first, so any exception below leaves the caller with isLicensed false.
                isLicensed = false;
                var execAssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The last three arguments are the suite settings permissions for changing licence
                // settings, borrowing a floating licence and buying.
                var licenseManagerParams = new LicenseManagerParams(
                    ProductGuid,
                    execAssemblyPath,
                    AuthenticationEnvironment.Production,
                    TelbezoEnvironment.Production,
                    ToolDescription,
                    ToolVersion,
                    SupportFormUrl,
                    Assembly.GetExecutingAssembly(),
                    owner,
                    GetSuiteSettings().CurrentUserIsAllowedToChangeLicenseSettings(),
                    GetSuiteSettings().CurrentUserIsAllowedToBorrowAFloatingLicense(),
                    GetSuiteSettings().CurrentUserIsAllowedToBuyNow()
                );
                licenseManager = new LicenseManager(GetLicensingDoubleUrl(), licenseManagerParams, false);

                var productLicense = licenseManager.GetProductLicense();

                // LicenseType.None disposes the manager and hands back null. Every other licence
                // type counts as licensed and keeps the manager for later IsLicenseStillValid
                // calls.
                switch (productLicense)
                {
                    case LicenseType.None:
                        licenseManager.Dispose();
                        licenseManager = null;
                        break;
                    default:
                        isLicensed = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowException(ex, "Unable to check the license.", null);
            }
        }

        internal static bool IsLicenseStillValid(LicenseManager licenseManager)
        {
            // A null manager counts as valid. The check returns false only when a manager exists
            // and reports that its licence is no longer valid.
            return (licenseManager == null || licenseManager.IsLicenseStillValid(true).IsStillValid);
        }
        #endregion

        #region External Command Helpers

        /// <summary>
        /// Throws on the first failed check, in this order: command data and application chain, the
        /// family and model flags, at least one spatial element, and free disk space.
        /// </summary>
        internal static void ValidateActiveDocument()
        {
            if (CommandData == null)
                throw new Exception("ExternalCommandData object is not instantiated.");

            if (CommandData.Application == null)
                throw new Exception("Application object is not instantiated.");

            if (CommandData.Application.ActiveUIDocument == null)
                throw new Exception("ActiveUIDocument object is not instantiated.");

            if (CommandData.Application.ActiveUIDocument.Document.IsFamilyDocument && BlockFamilyDocuments)
                throw new Exception("Active Revit document is a family instance.");

            if (!CommandData.Application.ActiveUIDocument.Document.IsFamilyDocument && RequireFamilyDocument)
                throw new Exception("Active Revit document is a model instance.");

            // Count() walks the whole sequence; any result of zero items rejects the document.
            if (OFA.GetSpatialElements(CommandData.Application.ActiveUIDocument.Document, null).Count() == 0)
                throw new Exception("No rooms are present in your model.");

            // The check runs on the drive that holds the common application data folder, e.g. the
            // root "C:\" for a folder under C:; it needs more than zero free bytes.
            if (new DriveInfo(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData))).AvailableFreeSpace <= 0)
                throw new Exception("Plugin failed OS Startup Disk Space check.");
        }

        /// <param name="alert"></param>
        /// <returns></returns>
        internal static Document GetActiveDocument(bool alert)
        {
            // Unlike ValidateActiveDocument, this returns null instead of throwing when any link
            // in the chain is missing.
            Document doc = null;
            if (CommandData != null && CommandData.Application != null && CommandData.Application.ActiveUIDocument != null && CommandData.Application.ActiveUIDocument.Document != null)
            {
                doc = CommandData.Application.ActiveUIDocument.Document;
            }

            // The dialog appears only when the caller asks for it; null is returned either way.
            if (doc == null && alert)
            {
                TaskDialog.Show("Missing Required Data", "The active document is not available.  If a family is available, open it in the Family Editor and switch to the model in context. ", TaskDialogCommonButtons.Ok);
            }
            return doc;
        }

        #endregion

        #region Exception Messaging
        /// <param name="ex"></param>
        /// <param name="toolName"></param>
        /// <param name="owner"></param>
        internal static void ShowException(Exception ex, string toolName, IWin32Window owner)
        {
            Exception exceptionToShow;

            // A null, empty or whitespace-only name shows the exception unchanged.
            if (string.IsNullOrEmpty(toolName) || string.IsNullOrEmpty(toolName.Trim()))
            {
                exceptionToShow = ex;
            }
            else
            {
                // Wraps the original as the inner exception, e.g. name "contacting support" and
                // message "X" give "The contacting support tool failed with the error message: X".
                exceptionToShow = new Exception(string.Format("The {0} tool failed with the error message: {1}", toolName, ex.Message), ex);

            }

            ExceptionDialog.ShowDialog(exceptionToShow, GetToolName(), Assembly.GetExecutingAssembly(), Common.ToolDescription, Common.ToolVersion, Common.SupportFormUrl, owner);
        }
        #endregion

        internal static void ShowSummary(
            string summary, 
            bool isFamily)
        {
            // Nothing is shown for family documents.
            if (!isFamily)
                TaskDialog.Show(
                    "Running Elements for Rooms & Areas in...",
                    summary
                    );
        }

        internal static void ContactSupport(
            TELBEZOSupportType type,
            IWin32Window owner)
        {
            try
            {
                // Joins the deployment name and the underscored tool name with " - ".
                var description =
                    DeploymentData.Name + " - " +
                    GetToolName();

                TELBEZOSupport.ContactSupport(
                    type,
                    SupportEmail,
                    description,
                    Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                ShowException(ex, "contacting support", owner);
            }
        }
    }
}
