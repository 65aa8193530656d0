using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Xml.Serialization;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Licensing.Client;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Revit.FamilyUtils;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Products.Data;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.ParameterJammer
{
    internal static partial class Common
    {

        #region Static Fields
        /// <summary>
        /// These flags are plain mutable statics. CheckArguments reads the two document-kind flags
        /// on every call, so changing them alters which documents are accepted.
        /// </summary>
        internal static bool IsLicensedProduct = true;
        internal static string LicenseConflictProductName = Constants.k_EDIT_EXCEPTION_PRODUCT_NAME;
        internal static string LicenseConflictMessage = Constants.k_EDIT_EXCEPTION_LICENSE_CONFLICT;
        internal static string LicenseConflictResolutionUrl = Constants.k_LICENSING_EDIT_CONFLICT_RESOLUTION_URL;
        internal static bool RequiresModelDocument = true;
        internal static bool RequiresFamilyDocument = false;

        // Product ID. This must be set in each project as there isn't really a way to get it from an attribute
        internal static Guid ProductGUID = new Guid(Constants.k_PRODUCT_GUID);

        private static DashboardDS s_DashboardDS = null;
        private static ParameterJammerSettings s_Settings = new ParameterJammerSettings();
        internal static bool SettingsSaveFailed = false;
        internal static ParameterFunctions s_ParameterFunctions = null;
        private static ProductDeploymentData s_ProductData = null;
        private static ExternalCommandData s_PassedInCommandData;

        private static string s_PassedInParametersFilePath, s_PassedInNamespaceItemName, s_PassedInNamespaceAssemblyPath, s_PassedInNamespaceManagerFullName;

        internal static SuiteSettingsDAL.SuiteSettingsDAL s_SuiteSettingsDAL;
        #endregion Static Fields

        #region Properties

        /// <summary>
        /// Get the Product Data
        /// </summary>
        internal static ProductDeploymentData ProductData
        {
            get
            {
                // The product data is loaded lazily on first access from the folder containing
                // this assembly. There is no locking, so concurrent first calls could each load
                // it, and the last assignment wins.
                if (s_ProductData == null)
                    s_ProductData = ProductDeploymentData.LoadFromProductFolder(Constants.k_PRODUCT_DATA_ID, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                return s_ProductData;
            }
        }

        /// <summary>
        /// The description of the product from the product data.
        /// </summary>
        internal static string ProductName { get { return ProductData.GetDescription(ProductGUID); } }

        /// <summary>
        /// Is the current product a Free version
        /// </summary>
        internal static bool IsFree { get { return ProductData.IsFree(ProductGUID); } }

        /// <summary>
        /// Return the Product Name with its special symbol replaced
        /// </summary>
        /// <returns></returns>
        internal static string LicProductName()
        {
            // The special character in the product name is replaced before the name is used. Both
            // the per-user settings folder name and the exception dialog rely on this replaced
            // form.
            return ProductData.GetName(ProductGUID).Replace(Constants.k_PRODUCT_NAME_SPECIAL_CHARACTER, Constants.k_PRODUCT_NAME_SPECIAL_CHARACTER_REPLACEMENT);
        }

        /// <summary>
        /// Create and return the editable settings location of this product.
        /// </summary>
        /// <returns></returns>
        internal static string ProductEditableSettingsLocationTopLevel()
        {
            string location = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Constants.k_EDITABLE_SETTINGS_FOLDER_PREFIX + LicProductName());
            // Creation failures are swallowed, so the returned path may not exist. Unlike the
            // common settings folder, this method has no fallback location.
            if (!Directory.Exists(location))
            {
                try
                {
                    Directory.CreateDirectory(location);
                }
                catch
                {
                }
            }
            return location;
        }

        /// <summary>
        /// Gets the ExternalCommandData data set from the spinner invoker
        /// </summary>
        internal static ExternalCommandData PassedInCommandData
        {
            get
            {
                return s_PassedInCommandData;
            }
            set
            {
                s_PassedInCommandData = value;
            }
        }

        /// <summary>
        /// Gets or sets the first value passed in by the caller
        /// </summary>
        internal static string PassedInParametersFilePath
        {
            get
            {
                return s_PassedInParametersFilePath;
            }
            set
            {
                s_PassedInParametersFilePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the second value passed in by the caller
        /// </summary>
        internal static string PassedInNamespaceItemName
        {
            get
            {
                return s_PassedInNamespaceItemName;
            }
            set
            {
                s_PassedInNamespaceItemName = value;
            }
        }

        /// <summary>
        /// Gets or sets the third value passed in by the caller
        /// </summary>
        internal static string PassedInNamespaceAssemblyPath
        {
            get
            {
                return s_PassedInNamespaceAssemblyPath;
            }
            set
            {
                s_PassedInNamespaceAssemblyPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the fourth value passed in by the caller
        /// </summary>
        internal static string PassedInNamespaceManagerFullName
        {
            get
            {
                return s_PassedInNamespaceManagerFullName;
            }
            set
            {
                s_PassedInNamespaceManagerFullName = value;
            }
        }
        #endregion Properties

        #region Public Static Methods

        /// <summary>
        /// Get the user guide
        /// </summary>
        /// <returns></returns>
        internal static string GetUserGuideLocation()
        {
            try
            {
                return ProductData.GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Dashboard version to use.
        /// </summary>
        /// <returns></returns>
        internal static string GetDashboardVersionToUse()
        {
            return Constants.k_DASHBOARD_VERSION_TO_USE;
        }

        /// <summary>
        /// Get the Common Settings Path
        /// </summary>
        /// <returns></returns>
        internal static string ProductEditableCommonSettingsLocation()
        {
            return Path.Combine(GetCommonSettingsFolder(), Constants.k_EDIT_COMMON_SETTINGS_FOLDER_NAME);
        }

        /// <summary>
        /// Gets the singleton instance of SuiteSettingsDAL.
        /// </summary>
        /// <returns></returns>
        internal static SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettingsDAL()
        {
            // The DAL is created lazily and cached for the life of the process. Its settings base
            // name is resolved against this assembly's folder.
            if (s_SuiteSettingsDAL == null)
            {
                s_SuiteSettingsDAL = new SuiteSettingsDAL.SuiteSettingsDAL(Constants.k_SUITE_SETTING_FILE_BASE_NAME, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }

            return s_SuiteSettingsDAL;
        }
        /// <summary>
        /// Get the Common VSTOSolution Registry Key
        /// </summary>
        /// <returns></returns>
        internal static string GetCommonVSTOSolutionRegistryKey()
        {
            return Constants.k_EDIT_COMMON_VSTO_SUITE_REGISTRY_KEY_NAME;
        }

        /// <summary>
        /// Get Product Common Settings Version
        /// </summary>
        /// <returns></returns>
        internal static string GetProductCommonSettingsVersion()
        {
            return Constants.k_PRODUCT_SETTINGS_VERSION;
        }

        /// <summary>
        /// Get the key the License Manager is created with
        /// </summary>
        /// <returns></returns>
        internal static string GetLicenseManagerProductKey()
        {
            return Constants.k_LICENSE_MANAGER_PRODUCT_KEY;
        }

        /// <summary>
        /// Creates a Licensing.Manager for interacting with the TELBEZO.Licensing.dll and TELBEZOServer.
        /// </summary>
        /// <param name="licenseManager"></param>
        /// <param name="licensedSuccessfully"></param>
        internal static void CreateLicenseManager(ref LicenseManager licenseManager, ref bool licensedSuccessfully, IWin32Window window = null)
        {
            try
            {
                // Reset first so that any exception thrown below leaves the flag false. The catch
                // only shows the exception and does not rethrow.
                licensedSuccessfully = false;

                string assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                TELBEZO.Licensing.Client.LicenseManagerParams licParams = new TELBEZO.Licensing.Client.LicenseManagerParams(Common.ProductGUID, assemblyFolder, AuthenticationEnvironment.Production, TelbezoEnvironment.Production,
                    Common.PassedInParametersFilePath, Common.PassedInNamespaceAssemblyPath, Common.PassedInNamespaceManagerFullName, Assembly.GetExecutingAssembly(), window,
                    GetSuiteSettingsDAL().CurrentUserIsAllowedToChangeLicenseSettings(), GetSuiteSettingsDAL().CurrentUserIsAllowedToBorrowAFloatingLicense(), GetSuiteSettingsDAL().CurrentUserIsAllowedToBuyNow());
                // The license type is only requested after the manager is built from the product
                // GUID, the caller's values and the three suite-setting permissions. If those
                // calls throw, licenseManager keeps whatever the caller passed in.
                licenseManager = new LicenseManager(Common.GetLicenseManagerProductKey(), licParams, false);

                LicenseType licType = licenseManager.GetProductLicense();
                switch (licType)
                {
                    // When no license type is granted, the manager is disposed and the ref
                    // argument is set to null, so the caller never holds a disposed instance.
                    // licensedSuccessfully stays false from the reset at the top.
                    case LicenseType.None:
                        {
                            licenseManager.Dispose();
                            licenseManager = null;
                            break;
                        }
                    default:
                        {
                            licensedSuccessfully = true;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex, "Create License Manager", null);
            }
        }

        /// <summary>
        /// Checks whether a license exists and verifies it is still valid
        /// </summary>
        /// <param name="licenseManager"></param>
        /// <returns></returns>
        internal static bool LicenseIsValid(LicenseManager licenseManager)
        {
            // A null manager counts as valid, so callers that never obtained a manager are not
            // blocked here. Only a non-null manager is asked whether its license is still valid,
            // and that result decides.
            return licenseManager == null || licenseManager.IsLicenseStillValid(true).IsStillValid;
        }

        /// <summary>
        /// Get the Product Version for License Check
        /// </summary>
        internal static int GetProductVersionForLicenseCheck()
        {
            return 2019;
        }

        /// <summary>
        /// Verify arguments for family editing.
        /// </summary>
        internal static void CheckArguments()
        {
            // The checks run from the outermost object inward, so each later dereference is
            // guarded by the one before it. Reordering them would turn the specific messages into
            // NullReferenceExceptions.
            if (Common.PassedInCommandData == null)
                throw new Exception(Constants.k_EDIT_EXCEPTION_NO_PASSED_IN_REVIT_COMMAND_DATA);
            if (Common.PassedInCommandData.Application == null)
                throw new Exception(Constants.k_EDIT_EXCEPTION_NO_REVIT_APPLICATION_DETECTED);
            if (Common.PassedInCommandData.Application.ActiveUIDocument == null)
                throw new Exception(Constants.k_EDIT_EXCEPTION_NO_ACTIVE_UI_DOCUMENT_DETECTED);

            // Only one of the two document-kind flags is expected to be set. With both true, every
            // document fails; with both false, either kind passes.
            if (Common.PassedInCommandData.Application.ActiveUIDocument.Document.IsFamilyDocument && Common.RequiresModelDocument)
                throw new Exception(Constants.k_EDIT_EXCEPTION_FAILED_ARGUMENT_VERIFICATION_MODEL);
            if (!Common.PassedInCommandData.Application.ActiveUIDocument.Document.IsFamilyDocument && Common.RequiresFamilyDocument)
                throw new Exception(Constants.k_EDIT_EXCEPTION_FAILED_ARGUMENT_VERIFICATION_FAMILY_DOCUMENT);

            // The first value passed in by the caller must equal the product name constant
            // exactly, including case. Any other value, null included, fails verification even
            // when the document checks above have passed.
            if (Common.PassedInParametersFilePath != Constants.k_PRODUCT_NAME)
                throw new Exception(Constants.k_EDIT_EXCEPTION_FAILED_ARGUMENT_VERIFICATION_PRODUCT_NAME);
        }

        /// <summary>
        /// Get the Current Document
        /// </summary>
        /// <param name="showAlert"></param>
        /// <returns></returns>
        internal static Document GetCurrentDocument(bool showAlert)
        {
            Document document = null;
            // Each link is null-checked in turn, so this returns null instead of throwing. The
            // dialog is shown only when the caller asks for it.
            if (Common.PassedInCommandData != null &&
                Common.PassedInCommandData.Application != null &&
                Common.PassedInCommandData.Application.ActiveUIDocument != null &&
                Common.PassedInCommandData.Application.ActiveUIDocument.Document != null)
                document = Common.PassedInCommandData.Application.ActiveUIDocument.Document;

            // We need a valid document to do anything.
            if (document == null && showAlert)
                TaskDialog.Show(Constants.k_GENERAL_EXCEPTION_NULL_DOCUMENT_TITLE, Constants.k_GENERAL_EXCEPTION_NULL_DOCUMENT, TaskDialogCommonButtons.Ok);

            return document;
        }

        /// <summary>
        /// Show Exception with data collection
        /// </summary>
        /// <param name="inException"></param>
        /// <param name="sender"></param>
        internal static void ShowException(Exception inException, string sender, IWin32Window owner)
        {
            Exception exceptionToDisplay = null;

            // A sender that is blank or only whitespace shows the exception unchanged. Otherwise
            // the original exception is wrapped as the inner exception, with the sender and its
            // message in the outer text.
            if (string.IsNullOrEmpty(sender) || string.IsNullOrEmpty(sender.Trim()))
                exceptionToDisplay = inException;
            else
                exceptionToDisplay = new Exception(string.Format(Constants.k_GENERAL_EXCEPTION_FORMAT_CALLING_METHOD, sender, inException.Message), inException);

            ExceptionDialog.ShowDialog(exceptionToDisplay, Common.LicProductName(), Assembly.GetExecutingAssembly(), Common.PassedInParametersFilePath, Common.PassedInNamespaceAssemblyPath, Common.PassedInNamespaceManagerFullName, owner);
        }

        /// <summary>
        /// Create and return the settings folder shared by all users, or the temp folder if it can't be created.
        /// </summary>
        /// <returns></returns>
        internal static string GetCommonSettingsFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Constants.k_COMPANY_FOLDER_NAME);
            folder = Path.Combine(folder, Constants.k_PRODUCT_FOLDER_NAME);
            // The existence check and the creation are not atomic. A folder created by another
            // process in between only means CreateDirectory finds it already present.
            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch
                {
                    // When the shared folder cannot be created, the temp path is used instead. The
                    // settings file and the default parameters file then live there, and this
                    // fallback is not reported to the caller.
                    folder = Path.GetTempPath();
                }
            }
            return folder;
        }

        /// <summary>
        /// Load the settings from file, falling back to the defaults, and save them back.
        /// </summary>
        internal static void LoadSettings()
        {
            string settingsFilePath = GetSettingsFilePath();
            if (!File.Exists(settingsFilePath))
            {
                SetDefaultSettings();
            }
            else
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ParameterJammerSettings));
                    using (StreamReader reader = new StreamReader(settingsFilePath))
                    {
                        s_Settings = (ParameterJammerSettings)serializer.Deserialize(reader);
                    }
                }
                catch
                {
                    // An unreadable or malformed settings file is replaced by the defaults rather
                    // than reported. The save below then overwrites the bad file with the default
                    // values.
                    SetDefaultSettings();
                }
            }

            // Loading always ends with a save attempt, so the file on disk reflects the in-memory
            // settings. A failed save is recorded in SettingsSaveFailed and is not thrown, which
            // leaves the loaded values usable.
            SettingsSaveFailed = false;
            try
            {
                SaveSettings();
            }
            catch
            {
                SettingsSaveFailed = true;
            }
        }

        /// <summary>
        /// Set and save the parameters file path, keeping the previous one if saving fails.
        /// </summary>
        /// <param name="parametersFilePath"></param>
        internal static void SetParametersFilePath(string parametersFilePath)
        {
            // The old path is captured before the change so that a failed save can restore it. The
            // in-memory settings then never disagree with what was last written successfully.
            string previousPath = s_Settings.ParametersFilePath;
            try
            {
                s_Settings.ParametersFilePath = parametersFilePath;
                SaveSettings();
                SettingsSaveFailed = false;
            }
            catch
            {
                s_Settings.ParametersFilePath = previousPath;
                SettingsSaveFailed = true;
            }
        }

        /// <summary>
        /// Load the settings and return the parameters file path.
        /// </summary>
        /// <returns></returns>
        internal static string GetParametersFilePath()
        {
            // Every read reloads from disk and rewrites the file. Changes made to the file outside
            // this process are therefore picked up, at the cost of a write on each call.
            LoadSettings();
            return s_Settings.ParametersFilePath;
        }

        /// <summary>
        /// Get the product category id
        /// </summary>
        /// <returns></returns>
        internal static string GetProductCategoryId()
        {
            return Constants.k_PRODUCT_CATEGORY_ID;
        }

        /// <summary>
        /// Get the product subcategory id
        /// </summary>
        /// <returns></returns>
        internal static string GetProductSubcategoryId()
        {
            return Constants.k_PRODUCT_SUBCATEGORY_ID;
        }

        /// <summary>
        /// Gets the singleton instance of ParameterFunctions.
        /// </summary>
        /// <returns></returns>
        internal static ParameterFunctions GetParameterFunctions()
        {
            // The instance is created lazily on first use. Because the field is internal and
            // writable, assigning null makes the next call build a new one.
            if (s_ParameterFunctions == null)
            {
                s_ParameterFunctions = new ParameterFunctions(Constants.k_PARAMETER_FUNCTIONS_ID);
            }
            return s_ParameterFunctions;
        }

        /// <summary>
        /// Gets the singleton pre-populated dashboard data set.
        /// </summary>
        /// <returns></returns>
        internal static DashboardDS GetDashboardDS()
        {
            // The dashboard data set is built and pre-populated only once, with the license-check
            // product version. Later calls return the same cached object.
            if (s_DashboardDS == null)
            {
                s_DashboardDS = new DashboardDSFactory(GetDashboardVersionToUse()).CreateAndPrePopulateDashboardDS(GetProductVersionForLicenseCheck());
            }
            return s_DashboardDS;
        }

        /// <summary>
        /// Contact support about this product.
        /// </summary>
        /// <param name="supportType"></param>
        /// <param name="owner"></param>
        internal static void ContactSupport(TELBEZOSupportType supportType, IWin32Window owner)
        {
            try
            {
                // The support description joins the product data name and the license product name
                // with the separator constant. Any failure here, including loading the product
                // data, is shown as an exception dialog rather than thrown.
                string productDescription = ProductData.Name + Constants.k_SUPPORT_DESCRIPTION_SEPARATOR + LicProductName();
                TELBEZOSupport.ContactSupport(supportType, Common.PassedInNamespaceItemName, productDescription, Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                ShowException(ex, Constants.k_CONTACT_SUPPORT_EXCEPTION_SENDER, owner);
            }
        }

        #endregion Public Static Methods

        #region Private Static Methods

        private static string GetSettingsProductName()
        {
            return Constants.k_PRODUCT_NAME;
        }

        private static string GetSettingsFilePath()
        {
            string productName = GetSettingsProductName();
            // The settings file name is the product name formatted into the file-name pattern. It
            // is placed in the folder shared by all users.
            return Path.Combine(GetCommonSettingsFolder(), string.Format(Constants.k_SETTINGS_FILE_NAME_FORMAT, productName));
        }

        private static void SetDefaultSettings()
        {
            // Only the parameters file path gets a default value. It points at the default file
            // name inside the common settings folder, or inside the temp folder if that fallback
            // was taken.
            s_Settings.ParametersFilePath = Path.Combine(GetCommonSettingsFolder(), Constants.k_DEFAULT_PARAMETERS_FILE_NAME);
        }

        private static void SaveSettings()
        {
            string settingsFilePath = GetSettingsFilePath();
            XmlSerializer serializer = new XmlSerializer(typeof(ParameterJammerSettings));
            // StreamWriter creates or truncates the file. An exception during serialization can
            // therefore leave a partial file behind, which the next load replaces with defaults.
            using (StreamWriter writer = new StreamWriter(settingsFilePath))
            {
                serializer.Serialize(writer, s_Settings);
            }
        }

        #endregion Private Static Methods

    }
}
