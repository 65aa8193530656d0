using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Analytics.Client;
using TELBEZO.Authentication.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.RET.ViewCreator.Properties;
using TELBEZO.Util.CommonDialogs;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Holds shared session state and helpers as static members, so every value here lasts for the
    /// whole load of the assembly and is shared by all commands that touch it.
    /// </summary>
    internal static partial class Common
    {
        #region Product Identification Constants         
        private static ViewCreatorDS m_ViewCreatorDS;
        #endregion

        #region Pardot Constants
        internal static bool PardotGroupTracking = false;
        /// <summary>
        /// Email for the user
        /// </summary>
        internal static string PardotUserEmail = "PARDOT_USER_EMAIL_PLACEHOLDER";

        /// <summary>
        /// Email for the main company
        /// </summary>
        internal static string PardotCompanyEmail = "PARDOT_COMPANY_EMAIL_PLACEHOLDER";

        /// <summary>
        /// Email for the sales department
        /// </summary>
        internal static string PardotDepartmentEmail = "PARDOT_DEPARTMENT_EMAIL_PLACEHOLDER";

        internal static bool ProjectDocumentRequired = true;

        internal static bool FamilyDocumentRequired = false;

        #endregion
        #region Private Properties
        private static ExternalCommandData _CommandData;
        /// <summary>
        /// The cached external command data.
        /// </summary>
        internal static ExternalCommandData CommandData
        {
            get { return Common._CommandData; }
            set { Common._CommandData = value; }
        }
        private static String _VersionNumber;
        /// <summary>
        /// Gets The version number of the currently running assembly.
        /// </summary>
        internal static String VersionNumber
        {
            get { return Common._VersionNumber; }
            set { Common._VersionNumber = value; }
        }

        private static string _LicensePoolNumber;
        /// <summary>
        /// Gets and sets the License Pool Number.
        /// </summary>
        internal static string LicensePoolNumber
        {
            get { return Common._LicensePoolNumber; }
            set { Common._LicensePoolNumber = value; }
        }

        private static string _ProductCode;
        /// <summary>
        /// Gets and sets the Product Code.
        /// </summary>
        internal static string ProductCode
        {
            get { return Common._ProductCode; }
            set { Common._ProductCode = value; }
        }

        private static string _GroupCode;
        /// <summary>
        /// Gets and sets the Group Code.
        /// </summary>
        internal static string GroupCode
        {
            get { return Common._GroupCode; }
            set { Common._GroupCode = value; }
        }
        #endregion

        /// <summary>
        /// Static property for <see cref="ViewCreatorDS"/>.  
        /// Returns a new empty dataset if the dataset is null.
        /// </summary>
        internal static ViewCreatorDS ViewCreatorDS
        {
            // Created on first read, so callers never get null. After DisposeCommonDataSets the
            // next read builds a fresh, empty dataset.
            get { return m_ViewCreatorDS ?? (m_ViewCreatorDS = new ViewCreatorDS()); }
        }

        #region Properties

        private static TELBEZO.Products.Data.ProductDeploymentData _ProductDeploymentData;

        internal static Guid _ProductGuid = new Guid(Constants.PRODUCT_GUID);

        /// <summary>
        /// Gets the product deployment data, loading it from the product folder the first time.
        /// </summary>
        internal static TELBEZO.Products.Data.ProductDeploymentData ProductDeploymentData()
        {
            // Loaded once from the folder that holds this assembly and then reused. A file that
            // fails to load throws here on every call until a load succeeds.
            if (_ProductDeploymentData == null)
            {
                _ProductDeploymentData = TELBEZO.Products.Data.ProductDeploymentData.LoadFromProductFolder(
                    Constants.PRODUCT_DEPLOYMENT_FILE_NAME,
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }

            return _ProductDeploymentData;
        }

        internal static string ProductName()
        {
            // The deployment name is rewritten with a fixed text substitution before display. The
            // user data folder name is built from this result too, so changing the substitution
            // moves that folder.
            return Common.ProductDeploymentData().GetName(_ProductGuid).Replace(Constants.PRODUCT_NAME_REPLACE_FROM, Constants.PRODUCT_NAME_REPLACE_TO);
        }

        internal static string ProductDescription()
        {
            return Common.ProductDeploymentData().GetDescription(_ProductGuid);
        }

        internal static bool IsProductFreeware()
        {
            return Common.ProductDeploymentData().IsFree(_ProductGuid);
        }

        internal static string ToolDllDirectory()
        {
            return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        #endregion


        #region Methods

        /// <summary>
        /// Gets the required user data directory and creates it if it doesn't exist
        /// </summary>
        internal static string GetUserDataDirectory()
        {
            // The folder sits under the roaming application data path, named by a fixed prefix
            // plus the product name.
            string userDataDirectory = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Constants.USER_DATA_FOLDER_PREFIX + ProductName());

            // Try to create the directory
            if (!Directory.Exists(userDataDirectory))
                try
                { Directory.CreateDirectory(userDataDirectory); }
                catch { }

            return userDataDirectory;
        }

        internal static string GetLicensingProductCode()
        {
            return Constants.LICENSING_PRODUCT_CODE;
        }

        internal static string GetHelpFileUrl()
        {
            // Any failure reading the guide location gives an empty string instead of an
            // exception, so callers must treat empty as "no help available".
            try
            {
                return ProductDeploymentData().GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }

        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL SettingsDAL;
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetSettingsDAL()
        {
            // Built once and cached in a public field. A value assigned to the field from outside
            // replaces the one built here.
            if (SettingsDAL == null)
            {
                SettingsDAL = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL(
                    Constants.SUITE_SETTINGS_NAME,
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                    );
            }

            return SettingsDAL;
        }

        internal static void DisposeCommonDataSets()
        {
            // Errors from Dispose are swallowed. The field is cleared only when Dispose returns
            // normally, so a throwing Dispose leaves the old dataset in place.
            try
            {
                if (m_ViewCreatorDS != null)
                {
                    m_ViewCreatorDS.Dispose();
                    m_ViewCreatorDS = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Gets the URL of the licensing server.
        /// </summary>
        /// <returns></returns>
        internal static string GetLicensingServerUrl()
        {
            return Constants.LICENSING_SERVER_URL;
        }

        #region Licensing
        /// <summary>
        /// Setup the licensing for the product.
        /// </summary>
        /// <param name="licenseManager"></param>
        /// <param name="licenseInvalidErrorOcurred"></param>
        internal static void SetupLicensing(ref LicenseManager licenseManager, ref bool licenseInvalidErrorOcurred, System.Windows.Forms.IWin32Window owner = null)
        {
            try
            {
                // The flag is cleared first so a caller that reuses the same variable never keeps
                // a stale failure from an earlier call.
                licenseInvalidErrorOcurred = false;
                string currentLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // VersionNumber, ProductCode and GroupCode must be set before this call, because
                // they are passed to the licensing parameters as they stand.
                LicenseManagerParams licenseParams = new LicenseManagerParams(
                    _ProductGuid,
                    currentLocation,
                    AuthenticationEnvironment.Production,
                    TELBEZO.Client.Shared.TelbezoEnvironment.MBD_Release_LicenseModel_V2,
                    VersionNumber,
                    ProductCode,
                    GroupCode,
                    Assembly.GetExecutingAssembly(),
                    owner,
                    GetSettingsDAL().CurrentUserIsAllowedToChangeLicenseSettings(),
                    GetSettingsDAL().CurrentUserIsAllowedToBorrowAFloatingLicense(),
                    GetSettingsDAL().CurrentUserIsAllowedToBuyNow());

                licenseManager = new LicenseManager(GetLicensingServerUrl(), licenseParams, false);
                LicenseType lic = licenseManager.GetProductLicense();
                // With no license of any kind, the manager is disposed and the ref is set to null.
                // A caller then gets both a null manager and a true failure flag.
                if (lic == LicenseType.None)
                {
                    licenseManager.Dispose();
                    licenseManager = null;
                    licenseInvalidErrorOcurred = true;
                }
            }
            catch (Exception ex)
            {
                licenseInvalidErrorOcurred = true;
                Common.HandleCommonExceptions(ex, Resources.Product_CannotLicenseProduct, null);
            }
        }

        /// <summary>
        /// Determine if the license has been validated, if not validate it.
        /// </summary>
        /// <param name="licenseManager"></param>
        /// <returns></returns>
        internal static bool IsLicenseValid(LicenseManager licenseManager)
        {
            // A null manager makes this return true, and only a non-null manager is checked with
            // the server. Passing true asks the manager to revalidate.
            return (licenseManager == null || licenseManager.IsLicenseStillValid(true).IsStillValid);
        }
        #endregion


        #region Environment

        /// <summary>
        /// Validates the environment to ensure we are running in a Revit session and a document is open.
        /// </summary>
        /// <exception cref="Exception">Common.CommandData is null (application may have \'died\')</exception>
        /// <exception cref="Exception">Common.CommandData.Application is null</exception>
        /// <exception cref="Exception">Common.CommandData.Application.ActiveUIDocument is null</exception>
        /// <exception cref="Exception">A family document is opened but a project document is required.</exception>
        /// <exception cref="Exception">A project document is opened but a family document is required.</exception>
        /// <exception cref="Exception">Common.VersionNumber does not match the expected value.</exception>
        internal static void ValidateEnvironment()
        {
            // The checks run from the outermost object inward, so each one can dereference what
            // the earlier ones proved non-null.
            if (Common.CommandData == null)
                throw new Exception(Resources.Product_DocumentEnvironmentCommandDataRevitNotPresent);
            if (Common.CommandData.Application == null)
                throw new Exception(Resources.Product_DocumentEnvironmentApplicationInvalid);
            if (Common.CommandData.Application.ActiveUIDocument == null)
                throw new Exception(Resources.Product_DocumentEnvironmentUIActiveDocumentInvalid);
            // ProjectDocumentRequired and FamilyDocumentRequired are checked on their own. Setting
            // both to true rejects every document.
            if (Common.CommandData.Application.ActiveUIDocument.Document.IsFamilyDocument && Common.ProjectDocumentRequired)
                throw new Exception(Resources.Product_FamilyDocumentOpened);
            if (!Common.CommandData.Application.ActiveUIDocument.Document.IsFamilyDocument && Common.FamilyDocumentRequired)
                throw new Exception(Resources.Product_ProjectDocumentOpened);
            if (Common.VersionNumber == Constants.NOT_INITIALIZED)
                throw new Exception(Resources.Product_NotInitialized);
        }

        /// <summary>
        /// Get the active Revit Document from CommandData - if you aren't in a project
        /// this will return null but may produce a dialog saying a project document is required.
        /// </summary>
        /// <returns></returns>
        internal static Document GetRevitDocument()
        {
            return GetRevitDocument(true);
        }

        /// <summary>
        /// Get the active Revit Document from CommandData.
        /// </summary>
        /// <param name="showError"></param>
        /// <returns></returns>
        internal static Document GetRevitDocument(bool showError)
        {
            Document doc = null;
            // Each link in the chain is tested before it is used, so this never throws for a
            // missing session. It returns null instead.
            if (Common.CommandData != null &&
                Common.CommandData.Application != null &&
                Common.CommandData.Application.ActiveUIDocument != null &&
                Common.CommandData.Application.ActiveUIDocument.Document != null)
            {
                doc = Common.CommandData.Application.ActiveUIDocument.Document;
            }

            // The dialog is modal and blocks until dismissed. It names a project document as
            // required even when the open document is a family document that was merely missing.
            if (doc == null && showError)
            {
                TaskDialog.Show(Resources.Product_ToolNameDisplayName, Resources.Product_ProjectDocumentIsRequired, TaskDialogCommonButtons.Ok);
            }

            return doc;
        }

        /// <summary>
        /// Generic method to display an ExceptionDialog to the user. Let the end user know you are sorry things 
        /// didn't turn out so well.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="methodName"></param>
        internal static void HandleCommonExceptions(Exception ex, string methodName, System.Windows.Forms.IWin32Window owner)
        {
            Exception newEx = null;
            // A blank or whitespace-only name shows the original exception unchanged. Otherwise
            // the original is wrapped as the inner exception, so its stack trace stays available
            // in the dialog.
            if (String.IsNullOrEmpty(methodName) || String.IsNullOrEmpty(methodName.Trim()))
            {
                newEx = ex;
            }
            else
            {
                newEx = new Exception(String.Format(Resources.Product_MethodFailedWithExceptionMessage, methodName, ex.Message), ex);
            }

            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(
                newEx,
                ProductName(),
                System.Reflection.Assembly.GetExecutingAssembly(),
                VersionNumber,
                ProductCode,
                GroupCode,
                owner
                );
        }
        #endregion

        #region internal Helper Methods

        internal static void LogGridView(IWin32Window form, string dataTableName, int countOfMessages, DataTable gridViewDataTable)
        {
            // Format arguments in order: table name, message count, a line break, row count. The
            // resource text must use matching placeholders {0} to {3}.
            string cbMessage = string.Format(Resources.Product_ResultsMessageWithRowCountTaskDialog, dataTableName, countOfMessages, Environment.NewLine, gridViewDataTable.Rows.Count);

            TaskDialog td = new TaskDialog(String.Format(Resources.Product_ResultsWindowTitleTaskDialog, dataTableName))
            {
                MainInstruction = cbMessage,
            };
            // The button that opens the grid is added only when there are rows, so an empty table
            // can never reach GridForm.
            if (gridViewDataTable.Rows.Count > 0)
            {
                cbMessage = string.Format(Resources.Product_ShowDataGridButtonTaskDialog, dataTableName);
                td.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, cbMessage);
            }
            TaskDialogResult ret = td.Show();
            if (ret == TaskDialogResult.CommandLink1)
            {
                cbMessage = string.Format(Resources.Product_ResultsDataGridTitleTaskDialog, dataTableName);
                // The grid form is modal over the given owner and is disposed as soon as it
                // closes.
                using (GridForm gf = new GridForm(cbMessage, gridViewDataTable))
                {
                    gf.ShowDialog(form);
                }

            }
        }

        internal static void LogGridView(IWin32Window form, string dataTableName, int countOfMessages, int countOfScheduleElements, DataTable gridViewDataTable)
        {
            // Format arguments in order: table name, message count, a line break, schedule element
            // count, row count. The resource text must use placeholders {0} to {4}.
            string cbMessage = string.Format(Resources.Product_ResultsCountWithRowCountTaskDialog, dataTableName, countOfMessages, Environment.NewLine, countOfScheduleElements, gridViewDataTable.Rows.Count);

            TaskDialog td = new TaskDialog(string.Format(Resources.Product_ResultsCountWindowTitleTaskDialog, dataTableName))
            {
                MainInstruction = cbMessage,
            };
            if (gridViewDataTable.Rows.Count > 0)
            {
                cbMessage = String.Format(Resources.Product_ShowDataGridButtonTaskDialog, dataTableName);
                td.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, cbMessage);
            }
            TaskDialogResult ret = td.Show();
            if (ret == TaskDialogResult.CommandLink1)
            {
                cbMessage = string.Format(Resources.Product_ResultsDataGridTitleTaskDialog, dataTableName);
                using (GridForm gf = new GridForm(cbMessage, gridViewDataTable))
                {
                    gf.ShowDialog(form);
                }
            }
        }

        /// <summary>
        /// Returns the standard license error message.
        /// </summary>
        /// <param name="optionalErrorMessage"></param>
        /// <returns></returns>
        internal static string LicenseErrorMessage(string optionalErrorMessage)
        {
            return string.Format(Resources.Product_LicenseError, optionalErrorMessage);
        }

        /// <summary>
        /// Returns the standard license error message with additional text prepended.
        /// </summary>
        /// <param name="additionalMessageToPrepend"></param>
        /// <returns></returns>
        internal static string LicenseErrorMessageWithAdditionalPrependText(string additionalMessageToPrepend)
        {
            return string.Format(Resources.Product_LicenseErrorMessageWithAdditionalPrependText, additionalMessageToPrepend);
        }

        internal static void ContactSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType supportType, IWin32Window owner)
        {
            try
            {
                // create a subject
                string subject = ProductDeploymentData().Name + Resources.Product_SubjectSupportResponseComment + ProductName();
                // Contact Support
                TELBEZO.Util.CommonDialogs.TELBEZOSupport.ContactSupport(supportType, LicensePoolNumber, subject, System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                HandleCommonExceptions(ex, Resources.Product_ContactSupport, owner);
            }
        }

        #endregion
        #endregion
    }
}
