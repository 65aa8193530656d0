/*
 * Holds the shared state and helper objects for a Revit external command in static fields: the
 * command data, the user and variant values, the licence type, and helper objects built on first
 * use. Most product details come from deployment data. That data is loaded once from the folder of
 * the executing assembly and looked up by the fixed product identifier. Each helper getter creates
 * its object on its first call and returns the same object after that. _CommandData must be set
 * before any helper that reaches the Revit application is used. Licensing and support errors go to
 * ShowException, which shows a dialog instead of throwing.
 */
using System;
using System.Windows.Forms;

using TELBEZO.Licensing.Client;

using System.Reflection;

using TELBEZO.Util.EncryptionTools;

using System.IO;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;

using TELBEZO.Products.Data;

using TELBEZO.Util.CommonDialogs;

using TELBEZO.RET.SuiteSettingsDAL;

using TELBEZO.Revit.FileOpener;
using TELBEZO.Revit.FamilyUtils;
using TELBEZO.Revit.ProjectUtils;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    internal static partial class Common
    {
        //Lizensierungsklassen
        internal static Boolean _isInitialized = false;
        internal static String _assemblyName = "TELBEZO.RET.ProjectFileUpgrader";

        internal static String _productName =  "";
        internal static String _mainVersion = "22.0.0.0";

        internal static Boolean _productIsReadyForNormalUsage = false;
        internal static Boolean _productIsReadyForUsageAsTrialVersion = false;

        internal static String _decodeString = "<decode-key>";

        internal static Encryption _encryption = null;

        /// <summary>
        /// This identifier keys every lookup in the deployment data and is also passed to the
        /// licence manager, so changing it changes which product entry and licence are used.
        /// </summary>
        internal static Guid _ProductIdentifier = new Guid("fbc507cd-7df3-409a-8ee6-5ce1a6caba33");

        //Suite-Settings
        internal static SuiteSettingsDAL.SuiteSettingsDAL _SuiteSettingsDAL = null;

        //Dateihandling
        internal static Revit.FileOpener.FileOpenerFunctions _FileOpenerFunctions = null;
        /// <summary>
        /// These two helpers are built with the document passed on the first call to their getter
        /// and are returned unchanged for any later document.
        /// </summary>
        internal static Revit.FamilyUtils.FamilyFunctions _FamilyFunctions = null;
        internal static Revit.ProjectUtils.ProjectDocumentFunctions _ProjectDocumentFunctions = null;

        /// <summary>
        /// Stays Unknown until InitializeLicenseManager obtains a licence; a later failed attempt
        /// does not reset it.
        /// </summary>
        internal static TELBEZO.Licensing.Client.LicenseType _LicenseType = TELBEZO.Licensing.Client.LicenseType.Unknown;

        //Revit
        private static ExternalCommandData _commandData = null;
        /// <summary>
        /// GetFileOpenerFunctions reads _CommandData.Application without a null check, so it throws
        /// until this property is set.
        /// </summary>
        internal static ExternalCommandData _CommandData
        {
            get
            {
                return _commandData;
            }
            set
            {
                _commandData = value;
            }
        }

        private static String _ProductCode = null;
        internal static String _ProductCode_
        {
            get
            {
                return _ProductCode;
            }
            set
            {
                _ProductCode = value;
            }
        }

        private static String _AddInVariante = null;
        /// <summary>
        /// Null until assigned; CheckIfProperApiContextIsSet accepts only "sbvs", the same value
        /// that GetAddInVariante and GetAddInVarianteCode return.
        /// </summary>
        internal static String _AddInVariante_
        {
            get
            {
                return _AddInVariante;
            }
            set
            {
                _AddInVariante = value;
            }
        }

        private static String _ActiveUserName = null;
        /// <summary>
        /// The user name and email stay null unless assigned. They are passed unchanged to the
        /// licence manager and to the exception dialog.
        /// </summary>
        internal static String _ActiveUserName_
        {
            get
            {
                return _ActiveUserName;
            }
            set
            {
                _ActiveUserName = value;
            }
        }

        private static String _ActiveUserEmail = null;
        internal static String _ActiveUserEmail_
        {
            get 
            { 
                return _ActiveUserEmail;
            }
            set 
            { 
                _ActiveUserEmail = value;
            }
        }

        private static int _RevitVersionNumber = -1;
        /// <summary>
        /// -1 means not yet set; CheckIfProperApiContextIsSet is the only shown code that writes
        /// it.
        /// </summary>
        internal static int _RevitVersionNumber_
        {
            get
            {
                return _RevitVersionNumber;
            }
            set
            {
                _RevitVersionNumber = value;
            }
        }

        private static ProductDeploymentData _aDeploymentData = null;
        //Product Deployment Data
        internal static ProductDeploymentData GetProductDeploymentData()
        {
            // The data is cached only when loading succeeds, so a call that throws leaves the
            // field null and the next call tries again.
            if (_aDeploymentData == null)
            {
                _aDeploymentData = ProductDeploymentData.LoadFromProductFolder("ProjectFileUpgrader",
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
            return _aDeploymentData;
        }

        internal static String GetProductName()
        {
            return GetProductDeploymentData().GetDescription(_ProductIdentifier);
        }

        internal static Boolean ProductIsDemoVersion()
        {
            return GetProductDeploymentData().IsFree(_ProductIdentifier);
        }

        internal static String GetProductCode()
        {
            // A name such as "Upgrader_Free" becomes "Upgrader". Free and full builds therefore
            // share one product code and one application-data folder name.
            return GetProductDeploymentData().GetName(_ProductIdentifier).Replace("_Free", "");
        }

        internal static String GetProductVariante()
        {
            return GetProductCode().Replace("_Free", String.Empty);
        }

        internal static String GetAddInVariante()
        {
            return "sbvs"; 
        }

        internal static String GetActiveUserName()
        {
            return "Example User";
        }

        internal static Encryption GetEncryption()
        {
            if (_encryption == null)
            {
                _encryption = new Encryption("<encryption-key>");
            }
            return _encryption;
        }

        internal static Revit.FamilyUtils.FamilyFunctions GetFamilyFunctions(Document doc)
        {
            if (_FamilyFunctions == null)
            {
                // Uses the input locale, while the project helper uses the output locale; both
                // currently return the same tag.
                _FamilyFunctions = new Revit.FamilyUtils.FamilyFunctions(
                        GetInputLocaleIdentifier(),
                        doc);
            }
            return _FamilyFunctions;
        }

        internal static Revit.ProjectUtils.ProjectDocumentFunctions GetProjectFunctions(Document doc)
        {
            if (_ProjectDocumentFunctions == null)
            {
                _ProjectDocumentFunctions = new Revit.ProjectUtils.ProjectDocumentFunctions(
                        GetOutputLocaleIdentifier(),
                        doc);
            }
            return _ProjectDocumentFunctions;
        }

        internal static String GetCommonApplicationDataFolderPath()
        {
            // This shared folder is not created here, unlike the per-user folder below.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DEV-TEST-COMPANY" + GetProductCode());
        }

        internal static String GetUserApplicationDataFolderPath()
        {
            String aPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DEV-TEST-COMPANY" + GetProductCode());
            // Creation errors are swallowed, so the returned path may not exist and callers
            // writing into it must cope with that.
            if (!System.IO.Directory.Exists(aPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(aPath);
                }
                catch { }
            }
            return aPath;
        }

        internal static String GetDebugLogLocation()
        {
            try
            {
                // Any error while reading the deployment data gives an empty string instead of an
                // exception.
                return GetProductDeploymentData().GetUserGuideLocation();
            }
            catch
            {
                return String.Empty;
            }
        }

        internal static Revit.FileOpener.FileOpenerFunctions GetFileOpenerFunctions()
        {
            if (_FileOpenerFunctions == null)
            {
                // The log folder sits under the shared application-data folder, so its name also
                // follows GetProductCode.
                String outputFolder = Path.Combine(GetCommonApplicationDataFolderPath(), "DebugLogs");
                _FileOpenerFunctions = new FileOpenerFunctions(
                    GetFileOpenerLocaleIdentifier(),
                    null, outputFolder,
                    _CommandData.Application.Application);
            }
            return _FileOpenerFunctions;
        }

        internal static SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettingsDAL()
        {
            if (_SuiteSettingsDAL == null)
            {
                _SuiteSettingsDAL = new SuiteSettingsDAL.SuiteSettingsDAL("ProjectFileUpgrader",
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
            return _SuiteSettingsDAL;
        }

        internal static String GetVersion()
        {
            return "22.0.0.0";
        }

        internal static String GetDeviceDataFolderPath()
        {
            return "DeviceData";
        }

        internal static String GetInputLocaleIdentifier()
        {
            return "en-US";
        }

        internal static String GetOutputLocaleIdentifier()
        {
            return "en-US";
        }

        internal static String GetFileOpenerLocaleIdentifier()
        {
            return "en-US";
        }

        internal static void InitializeLicenseManager(ref LicenseManager licenseManager, ref Boolean licenseIsOkay,
            IWin32Window parent = null)
        {
            try
            {
                // Reset first so that an exception anywhere below leaves the caller with false.
                licenseIsOkay = false;

                String productFolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // The three permission flags come from the suite settings. Their first use here
                // creates the settings object and caches it.
                TELBEZO.Licensing.Client.LicenseManagerParams aParam =
                    new TELBEZO.Licensing.Client.LicenseManagerParams(
                        _ProductIdentifier,
                        productFolderPath,
                        TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production,
                        TELBEZO.Client.Shared.TelbezoEnvironment.Production,
                        _AddInVariante_,
                        _ActiveUserName_,
                        _ActiveUserEmail_,
                        Assembly.GetExecutingAssembly(),
                        parent,
                        GetSuiteSettingsDAL().CurrentUserIsAllowedToChangeLicenseSettings(),
                        GetSuiteSettingsDAL().CurrentUserIsAllowedToBorrowAFloatingLicense(),
                        GetSuiteSettingsDAL().CurrentUserIsAllowedToBuyNow());

                licenseManager = new TELBEZO.Licensing.Client.LicenseManager(GetDeviceDataFolderPath(), aParam, false);

                TELBEZO.Licensing.Client.LicenseType licenseType = licenseManager.GetProductLicense();

                // Unknown means no licence could be obtained: the manager is disposed and
                // the ref set to null so callers never hold a half-built manager, and
                // licenseIsOkay stays false.
                if (licenseType == TELBEZO.Licensing.Client.LicenseType.Unknown)
                {
                    licenseManager.Dispose();
                    licenseManager = null;
                }
                else
                {
                    _LicenseType = licenseType;
                    licenseIsOkay = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown, not thrown. If GetProductLicense throws, licenseManager still
                // holds the instance created above.
                ShowException(ex, "Error while initializing the license manager.", null);
            }
        }

        internal static Boolean CheckIfLicenseIsStillValid(LicenseManager licenseManager)
        {
            // A null manager counts as still valid, so callers that never obtained one are not
            // stopped here.
            if (licenseManager == null)
            {
                return true;
            }
            else
            {
                // Only IsStillValid is used from the result; the true argument is passed through
                // unchanged.
                TELBEZO.Licensing.Client.IsLicenseStillValidResult reViewData = licenseManager.IsLicenseStillValid(true);
                return reViewData.IsStillValid;
            }
        }

        internal static void CheckIfProperApiContextIsSet()
        {
            // The checks run in order and throw on the first failure: missing command data, then a
            // missing application, then an unsupported add-in variant.
            if (_CommandData == null)
            {
                throw new Exception("The command data is not available.");
            }

            if (_CommandData.Application == null)
            {
                throw new Exception("The application is not available.");
            }

            // Written before the variant check, so the version is set even when that check throws.
            _RevitVersionNumber_ = 2020;
            
            if (_AddInVariante_ != "sbvs")
            {
                throw new Exception("The add-in variant is not supported.");
            }
        }

        internal static Document AssignCurrentDocument(Boolean showDialogWhenDocumentIsNull)
        {
            Document currentDocument = null;

            // Each link in the chain is tested in turn, so a missing application, UI document or
            // document gives null rather than an exception.
            if ((_CommandData != null)
                && (_CommandData.Application != null)
                && (_CommandData.Application.ActiveUIDocument != null)
                && (_CommandData.Application.ActiveUIDocument.Document != null))
            {
                currentDocument = _CommandData.Application.ActiveUIDocument.Document;
            }

            if ((currentDocument == null) && showDialogWhenDocumentIsNull)
            {
                // The dialog appears only when the caller asks for it; null is returned either
                // way.
                TaskDialog.Show("Project File Upgrader", "No active document is open.", TaskDialogCommonButtons.Ok);
            }

            return currentDocument;
        }

        internal static void ShowException(Exception ex, String personalMessage, IWin32Window parent)
        {
            Exception toBeSent;

            // A null, empty or whitespace-only message counts as none. In that case the original
            // exception is shown unchanged.
            if (String.IsNullOrEmpty(personalMessage) || String.IsNullOrEmpty(personalMessage.Trim()))
            {
                //without personal message
                toBeSent = ex;
            }
            else
            {
                //with personal message
                toBeSent = new Exception(String.Format("{0}\r\n\r\n{1}", personalMessage, ex.Message), ex);
            }

            // The product code comes from the product data; where that can't be read (its key refused,
            // say), the error is still shown, under the dialog's own default name.
            string productCode = null;
            try { productCode = GetProductCode(); } catch { }
            ExceptionDialog.ShowDialog(toBeSent,
                productCode,
                Assembly.GetExecutingAssembly(),
                _AddInVariante_, _ActiveUserName_, _ActiveUserEmail_, parent);
        }

        internal static String GetDialogLocaleIdentifier()
        {
            return "en-US";
        }

        internal static String GetAddInVarianteCode()
        {
            return "sbvs";
        }

        internal static String GetSupportUrl()
        {
            return "https://www.support.example/support-template?productId={productId}&productName={productName}&existingOfferId={existingOfferId}&locale={locale}";
        }

        internal static void ContactTELBEZOSupport(TELBEZOSupportType tSupport, IWin32Window parent)
        {
            try
            {
                // Joins the deployment data's Name with the product code; a Name of "Upgrader" and
                // a code of "UPG" give "Upgrader - UPG". _ProductCode_ is sent separately and is
                // null unless assigned.
                String productNameWithVariante = GetProductDeploymentData().Name + " - " + GetProductCode();
                TELBEZOSupport.ContactSupport(tSupport, _ProductCode_, productNameWithVariante,
                    Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                // Errors from the support call are shown with the caller's parent window, unlike
                // licence errors, which pass no parent.
                ShowException(ex, "Error while contacting support.", parent);
            }
        }

    }
}
