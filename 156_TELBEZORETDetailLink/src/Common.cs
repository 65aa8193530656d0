/*
 * Holds static state and helpers shared for the whole session by the command and its form. Command
 * stores the Revit command data and version strings at the start of each run, and
 * ValidateRevitContext, CheckLicense and the error dialog read them afterwards. Product deployment
 * data and suite settings are loaded on first use and cached in static fields. Licensing builds a
 * LicenseManager from the suite-settings permissions and the stored host version. Failures in
 * licensing and support calls are routed through ShowErrorDialog.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TELBEZO.RET.DetailLink
{
    class Common
    {
        /// <summary>
        /// ValidateRevitContext reads both flags: family documents are rejected and project
        /// documents are allowed.
        /// </summary>
        internal static bool BlockInFamilyDocuments = true;
        internal static bool BlockInProjectDocuments = false;
        /// <summary>
        /// Set by Command.Execute on each run. While null, ValidateRevitContext throws an internal
        /// error.
        /// </summary>
        static ExternalCommandData _RevitCommandData;
        static string _RevitVersion;
        static string _RevitLanguage;
        static string _RevitBuild;
        static string _RevitSubversion;
        internal static SuiteSettingsDAL.SuiteSettingsDAL SuiteSettings = null;

        internal static ExternalCommandData GetCommandData() { return _RevitCommandData; }
        internal static void SetCommandData(ExternalCommandData value) { _RevitCommandData = value; }
        internal static string GetRevitVersionNumber() { return _RevitVersion; }
        internal static void SetRevitVersionNumber(string value) { _RevitVersion = value; }
        internal static string GetRevitLanguage() { return _RevitLanguage; }
        internal static void SetRevitLanguage(string value) { _RevitLanguage = value; }
        internal static string GetRevitVersionBuild() { return _RevitBuild; }
        internal static void SetRevitVersionBuild(string value) { _RevitBuild = value; }

        internal static string GetRevitSubVersionNumber()
        {
            return _RevitSubversion;
        }

        internal static void SetRevitSubVersionNumber(string value)
        {
            _RevitSubversion = value;
        }

        internal static Guid ProductGuid = new Guid("{00000000-0000-0000-0000-000000000000}");
        static ProductDeploymentData _pdd = null;

        /// <summary>
        /// Loads the data from this assembly's folder on the first call and returns the cached
        /// instance after that. If the load throws, the exception reaches the caller and the cache
        /// stays null, so the next call tries again.
        /// </summary>
        internal static ProductDeploymentData GetProductDeployment()
        {
            if (_pdd == null)
            {
                _pdd = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            }
            return _pdd;
        }

        internal static string GetProductDescription() { return GetProductDeployment().GetDescription(ProductGuid); }
        internal static bool IsProductFree() { return GetProductDeployment().IsFree(ProductGuid); }

        /// <summary>
        /// Sets valid to false first and to true only when the manager reports a license type other
        /// than None. If anything throws, the dialog is shown and valid stays false. lm then keeps
        /// its incoming value, or holds the new manager if the failure came after it was assigned.
        /// </summary>
        internal static void CheckLicense(ref LicenseManager lm, ref bool valid, IWin32Window oOwner = null)
        {
            try
            {
                valid = false;
                string folder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                LicenseManagerParams parms = new LicenseManagerParams(
                    ProductGuid,
                    folder,
                    AuthenticationEnvironment.Production,
                    TelbezoEnvironment.Production,
                    Common.GetRevitVersionNumber(),
                    Common.GetRevitVersionBuild(),
                    Common.GetRevitLanguage(),
                    Assembly.GetExecutingAssembly(),
                    oOwner,
                    Common.GetSuiteSettings().CurrentUserIsAllowedToChangeLicenseSettings(),
                    Common.GetSuiteSettings().CurrentUserIsAllowedToBorrowAFloatingLicense(),
                    Common.GetSuiteSettings().CurrentUserIsAllowedToBuyNow()
                    );

                lm = new LicenseManager(GetLicenseProductName(), parms, false);

                switch (lm.GetProductLicense())
                {
                    // When there is no license, the manager is released, so the caller gets a null
                    // lm together with valid false.
                    case LicenseType.None:
                        lm.Dispose();
                        lm = null;
                        break;
                    case LicenseType.NetworkFloating:
                    case LicenseType.Free:
                    default:
                        valid = true;
                        break;
                }
            }
            catch (Exception xx)
            {
                Common.ShowErrorDialog(xx, "Error getting product licensing", null);
            }
        }

        /// <summary>
        /// A null manager counts as valid; otherwise the result comes from the manager's
        /// IsLicenseStillValid(true).
        /// </summary>
        internal static bool IsLicenseValid(LicenseManager lm)
        {
            return lm == null || lm.IsLicenseStillValid(true).IsStillValid;
        }

        internal static string GetMessageCaption()
        {
            return "Note: Monthly Revit User Licenses are required to use Suite";
        }

        /// <summary>
        /// Replaces the text DetailLink in the deployment name. For example, a name of DetailLink
        /// 2019 becomes DetailLinkNL 2019.
        /// </summary>
        internal static string GetProductFolderName()
        {
            return GetProductDeployment().GetName(ProductGuid)
                .Replace("DetailLink", "DetailLinkNL");
        }

        /// <summary>
        /// Joins the roaming application-data folder with a fixed prefix plus the product folder
        /// name, and tries to create that folder. Creation errors are swallowed, so the returned
        /// path may not exist.
        /// </summary>
        internal static string GetProductDataFolder()
        {
            string AppSharedPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO" + GetProductFolderName());
            if (!System.IO.Directory.Exists(AppSharedPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(AppSharedPath);
                }
                catch
                {
                }
            }
            return AppSharedPath;
        }

        internal static string GetConfigurationName()
        {
            return "support@toolmaker.example";
        }

        internal static string GetLicenseProductName()
        {
            return "https://www.toolmaker.example/downloads/DetailLink/DLReleaseNotes.pdf";
        }

        /// <summary>
        /// Any failure, including the deployment data failing to load, returns an empty string
        /// instead of throwing.
        /// </summary>
        internal static string GetUserGuidePath()
        {
            try
            {
                return GetProductDeployment().GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Created on the first call from a fixed server setting and this assembly's folder, then
        /// cached in SuiteSettings.
        /// </summary>
        internal static SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettings()
        {
            if (SuiteSettings == null)
            {
                SuiteSettings = new SuiteSettingsDAL.SuiteSettingsDAL("https://license.toolmaker.example", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            }
            return SuiteSettings;
        }

        /// <summary>
        /// Checks run in a fixed order: command data, application, open document, document kind
        /// against the two block flags, then version. The first check that fails throws a message
        /// meant for the user, which Command shows in the error dialog.
        /// </summary>
        internal static void ValidateRevitContext()
        {
            if (GetCommandData() == null)
            {
                throw new Exception("Internal error application is missing the current Revit command data");
            }
            else if (GetCommandData().Application == null)
            {
                throw new Exception("There is no active Revit session, please start Revit and open a project or family document.");
            }
            else if (GetCommandData().Application.ActiveUIDocument == null)
            {
                throw new Exception("The active Revit session has no project or family document open, please open a project or family document.");
            }

            // A family document is rejected here while BlockInFamilyDocuments is true.
            if (GetCommandData().Application.ActiveUIDocument.Document.IsFamilyDocument && BlockInFamilyDocuments)
            {
                throw new Exception("This DetailLink program cannot be run in a family document, please open a project document.");
            }

            if (!GetCommandData().Application.ActiveUIDocument.Document.IsFamilyDocument && BlockInProjectDocuments)
            {
                throw new Exception("This DetailLink program requires a family document to be open, please open a family document.");
            }
            // Only Revit 2019 (version number "2019") passes; any other value, null included,
            // throws.
            if (GetRevitVersionNumber() != "2019")
            {
                throw new Exception("This version of DetailLink is only designed to work with Revit 2019.");
            }
        }

        /// <summary>
        /// Wraps the exception only when the activity text has content other than whitespace, and
        /// keeps the original as InnerException. For example, activity running DetailLink with
        /// message X gives "Whilst you were running DetailLink", a line break, then X.
        /// </summary>
        internal static void ShowErrorDialog(Exception x, string whatYouWereTryingToDo, IWin32Window oWindow)
        {
            Exception xx = null;
            if (string.IsNullOrEmpty(whatYouWereTryingToDo) || string.IsNullOrEmpty(whatYouWereTryingToDo.Trim()))
            {
                xx = x;
            }
            else
            {
                xx = new Exception($"Whilst you were {whatYouWereTryingToDo}\r\n{x.Message}", x);
            }

            // The product name comes from the product data; where that lookup fails (the data lacks this
            // tool, say), the dialog still shows the error, under its own default name.
            string productName = null;
            try { productName = GetProductFolderName(); } catch { }
            ExceptionDialog.ShowDialog(xx, productName, Assembly.GetExecutingAssembly(), GetRevitVersionNumber(), GetRevitVersionBuild(), GetRevitLanguage(), oWindow);
        }

        /// <summary>
        /// A null document or id throws ArgumentNullException. Otherwise the method returns
        /// whatever Document.GetElement returns, which is null for an id that is not in the
        /// document.
        /// </summary>
        internal static Element GetElementOrThrow(Document oDoc, ElementId oId)
        {
            if (oDoc == null)
            {
                throw new ArgumentNullException("Cannot access elements in an unspecified document");
            }
            else if (oId == null)
            {
                throw new ArgumentNullException("You cannot access an element without passing an ElementId");
            }
            else
            {
                return oDoc.GetElement(oId);
            }
        }

        /// <summary>
        /// Scans every ViewFamilyType in the active document and returns the id of the first one
        /// whose ViewFamily matches. If none matches, it returns an ElementId of -1. The command
        /// data and an open document must already be set.
        /// </summary>
        internal static ElementId FindViewFamilyTypeId(ViewFamily oViewFamily)
        {
            ElementId id = new ElementId(-1);

            ElementFilter oElementFilter = new ElementClassFilter(typeof(ViewFamilyType));
            IList<ViewFamilyType> oViewFamilyTypes = new FilteredElementCollector(GetCommandData().Application.ActiveUIDocument.Document).WherePasses(oElementFilter).Cast<ViewFamilyType>().ToList();


            foreach (ViewFamilyType oViewFamilyType in oViewFamilyTypes)
            {
                if (oViewFamilyType.ViewFamily == oViewFamily)
                {
                    id = oViewFamilyType.Id;
                    break;
                }
            }

            return id;
        }

        /// <summary>
        /// Any failure here, including the deployment data failing to load, is shown in the error
        /// dialog under the given owner window.
        /// </summary>
        internal static void ContactSupport(TELBEZOSupportType enumType, IWin32Window oOwner)
        {
            try
            {
                // For example, a deployment name of Suite and a folder name of DetailLinkNL 2019
                // give the subject Suite - DetailLinkNL 2019.
                string subject = GetProductDeployment().Name + " - " + GetProductFolderName();

                TELBEZOSupport.ContactSupport(enumType, GetRevitSubVersionNumber(), subject, Assembly.GetExecutingAssembly());
            }
            catch (Exception xx)
            {
                ShowErrorDialog(xx, "trying to contact TELBEZO Support!", oOwner);
            }
        }

    }
}
