/*
 * Holds process-wide state and helpers shared by the add-in's commands: cached product deployment
 * data and suite settings, per-user and machine-wide data folders, the current Revit document, and
 * execution and logging URLs. Commands first call InitializeCommandData or SetActiveDocument, so
 * that IsValidDocumentState and ReturnActiveDocument see the right document. The job and app
 * execution URLs and ID must be set before InitializeLicenseManager, DisplayErrorMessage or
 * support requests run, because those calls pass the values on and otherwise send empty strings.
 * The product name from the deployment data feeds folder paths, error dialogs and support
 * requests. The spreadsheet helpers resolve a worksheet or defined name in a SpreadsheetGear
 * workbook to a range and pick unused sheet names.
 */
using System;
using System.Collections.Generic;
using System.IO; //required by Path
using System.Linq;
using System.Reflection; // required for Assembly
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using SpreadsheetGear;

namespace TELBEZO.RET.ScheduleXL
{
    internal static partial class Common
    {
        #region Private variables

        internal static bool RestrictFree = false;

        // Product Names
        internal static string ESCHEDULES_NAME = StringHelper.GetString(1552);
        /// <summary>
        /// Display names are resolved from StringHelper once, when the type is initialized, and are
        /// shared by every caller.
        /// </summary>
        internal static string SCHEDULEXL_NAME = StringHelper.GetString(1592);
        internal static string WORKSETXL_NAME = StringHelper.GetString(1618);

        /// <summary>
        /// Read by IsValidDocumentState: while true, a family document as the active document makes
        /// validation throw.
        /// </summary>
        internal static bool RestrictFamilyDocuments = true;

        #region DALs

        // SuiteSettingsDAL
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL suiteSettingsDAL;

        #endregion

        #endregion

        #region professional

        /// <summary>
        /// Read by IsValidDocumentState: when true, any non-family active document makes validation
        /// throw, so with the family restriction also on no document passes.
        /// </summary>
        internal static bool ForceLoadSchedulesOnRVT2016 = false;

        #region Brand ID
        /// <summary>
        /// THE Brand ID.
        /// </summary>
        internal static readonly Guid BrandId = new Guid(StringHelper.GetString(2042));
        #endregion

        #region productData

        /// <summary>
        /// The deployment details for this product.
        /// Lazy loaded (and cached) by  <see cref="getProductDeploymetData"/>.
        /// </summary>
        private static ProductDeploymentData productDeploymentData;

        /// <summary>
        /// This will load the product data from the 
        /// product folder.
        /// </summary>
        /// <returns>The loaded (and cached) product Data.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ProductDeploymentData getProductDeploymetData()
        {
            // Lazy load: the first call reads the deployment data from the folder holding this
            // assembly, and later calls reuse the cached object. If the loader returns null, the
            // next call tries again.
            if (productDeploymentData == null)
            {
                productDeploymentData = ProductDeploymentData.LoadFromProductFolder(StringHelper.GetString(64), Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }

            return productDeploymentData;
        }

        /// <summary>
        /// The name of this product for this deployment.
        /// </summary>
        /// <returns>The name of this product for this deployment.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductDescription()
        {
            // Every deployment lookup is keyed by BrandId, so description, free flag and name all
            // come from the same brand entry.
            return getProductDeploymetData().GetDescription(BrandId);
        }

        /// <summary>
        /// Whether this product is free for this deployment.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFreeForDeployment()
        {
            return getProductDeploymetData().IsFree(BrandId);
        }

        /// <summary>
        /// The product name for this deployment, cleaned up for use as a folder name.
        /// </summary>
        /// <returns>The product name.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductName()
        {
            // String.Replace swaps every occurrence of the first configured substring for the
            // second, so the result can be used as a single folder segment in the data folder
            // paths.
            return getProductDeploymetData().GetName(BrandId).Replace(StringHelper.GetString(140), StringHelper.GetString(146));
        }

        #endregion

        #region Data folders 
        /// <summary>
        /// Gets the settings directory in AppData
        /// Note: There are no 'slashes' in the PRODUCT_NAME so this string
        /// can safely be added as a single folder.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetFolder_AppData()
        {
            // The folder name is a configured prefix joined to the product name, under the roaming
            // per-user application data folder.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringHelper.GetString(152) + GetProductName());

            if (!Directory.Exists(dir))
            {
                try
                {
                    // Creation failures are swallowed, so the returned path may not exist and
                    // callers must handle a missing folder themselves.
                    Directory.CreateDirectory(dir);
                }
                catch
                {
                }
            }

            return dir;
        }
        #endregion

        #region UI controls
        // The active document
        private static Document ActiveDocument = null;

        // The active UI document
        private static UIDocument ActiveUIDocument = null;

        /// <summary>
        /// Initializes the active document from the command data.
        /// </summary>
        /// <param name="commandData">The command data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeCommandData(ExternalCommandData commandData)
        {
            // Every link in the chain is checked, so a command launched with no open project
            // leaves both fields null instead of throwing.
            if (commandData != null && commandData.Application != null && commandData.Application.ActiveUIDocument != null && commandData.Application.ActiveUIDocument.Document != null)
            {
                // Both fields come from the same UIDocument, so the document and UI document stay
                // paired until the next initialize or SetActiveDocument call.
                Common.ActiveDocument = commandData.Application.ActiveUIDocument.Document;
                Common.ActiveUIDocument = commandData.Application.ActiveUIDocument;
            }
            else
            {
                Common.ActiveDocument = null;
                Common.ActiveUIDocument = null;
            }
        }

        /// <summary>
        /// Gets the active UI document.
        /// </summary>
        /// <returns>The active UI document.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UIDocument GetActiveUIDocument()
        {
            // Returns null after SetActiveDocument or after InitializeCommandData found no open
            // document.
            return ActiveUIDocument;
        }

        /// <summary>
        /// Gets the active document.
        /// </summary>
        /// <returns>The active document.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Document GetActiveDocument()
        {
            // Private, so other code reaches the document through ReturnActiveDocument or the
            // checks in IsValidDocumentState.
            return ActiveDocument;
        }

        /// <summary>
        /// Sets the active document and clears the active UI document.
        /// </summary>
        /// <param name="doc">The document that is passed in </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActiveDocument(Document doc)
        {
            // Used when only a database document is available; the UI document is cleared so that
            // it cannot point at a different document than ActiveDocument.
            ActiveDocument = doc;
            ActiveUIDocument = null;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets JobExecutionURL
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetJobExecutionURL()
        {
            // Starts as an empty string until SetJobExecutionURL runs. The value is forwarded to
            // the license manager and the exception dialog, and compared in IsValidDocumentState.
            return jobExecutionURL;
        }

        /// <summary>
        /// Gets or sets JobExecutionURL
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetJobExecutionURL(string value)
        {
            jobExecutionURL = value;
        }

        /// <summary>
        /// The cached job execution URL.
        /// </summary>
        private static string jobExecutionURL = string.Empty;

        /// <summary>
        /// Gets or sets EXCEPTION-LOGGING URI
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetEXCEPTIONLOGGING_URI()
        {
            // Read only by SendEmailToSupportEmail, which passes it to the support contact call.
            return EXCEPTIONLOGGING_URI;
        }

        /// <summary>
        /// Gets or sets EXCEPTION-LOGGING URI
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEXCEPTIONLOGGING_URI(string value)
        {
            EXCEPTIONLOGGING_URI = value;
        }

        /// <summary>
        /// The cached exception logging URI.
        /// </summary>
        private static string EXCEPTIONLOGGING_URI = string.Empty;

        /// <summary>
        /// Gets or sets AppExecutionURL
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetAppExecutionURL()
        {
            // Together with the app execution ID, this is passed to both LicenseManagerParams and
            // ExceptionDialog.
            return appExecutionURL;
        }

        /// <summary>
        /// Gets or sets AppExecutionURL
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAppExecutionURL(string value)
        {
            appExecutionURL = value;
        }

        /// <summary>
        /// The cached app execution URL.
        /// </summary>
        private static string appExecutionURL = string.Empty;

        /// <summary>
        /// Gets or sets AppExecutionID
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetAppExecutionID()
        {
            return appExecutionID;
        }

        /// <summary>
        /// Gets or sets AppExecutionID
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAppExecutionID(string value)
        {
            appExecutionID = value;
        }

        /// <summary>
        /// The cached app execution ID.
        /// </summary>
        private static string appExecutionID = string.Empty;
        #endregion
        #endregion

        #region Help pages

        // This is the help pages for the Help Menu on 
        // the Details Tab

        // This is the help link for Getting Started
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetHelpGettingStarted()
        {
            // Any failure reading the user guide location yields an empty string, so callers must
            // treat empty as "no help available".
            string path = string.Empty;

            try
            {
                path = getProductDeploymetData().GetUserGuideLocation();
            }
            catch
            {
            }

            return path;
        }

        #endregion

        #region Licensing
        #region Constants
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDirectory_ProgramData()
        {
            // Machine-wide data lives under common application data, in a configured vendor folder
            // with a product-named subfolder.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StringHelper.GetString(164));

            dir = Path.Combine(dir, GetProductName());

            if (!Directory.Exists(dir))
            {
                try
                {
                    // As with the AppData folder, a failed create is ignored and the path is still
                    // returned.
                    Directory.CreateDirectory(dir);
                }
                catch
                {
                }
            }

            return dir;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDirectory_ProductData()
        {
            // Calling this creates the parent ProgramData folder if needed, but the product data
            // subfolder itself is not created here.
            return Path.Combine(GetDirectory_ProgramData(), StringHelper.GetString(174));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDirectory_HelpMenu()
        {
            // Same pattern as the product data folder: only the parent folder is ensured.
            return Path.Combine(GetDirectory_ProgramData(), StringHelper.GetString(216));
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettingsDAL()
        {
            // The internal field is created on first use from the assembly's folder and then
            // reused by every licensing call.
            if (suiteSettingsDAL == null)
            {
                suiteSettingsDAL = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL(StringHelper.GetString(242), Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }

            return suiteSettingsDAL;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLicenseManager_LicenseService_Endpoint()
        {
            // The endpoint is a fixed configured string, not read from deployment data or
            // settings.
            return StringHelper.GetString(318);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLocation_LicenseSwitchConfigDir()
        {
            return StringHelper.GetString(394);
        }

        /// <summary>
        /// Initializes the license manager.
        /// </summary>
        /// <param name="licenseManager">The license manager.</param>
        /// <param name="licenseManagerInitializedOk">set to true if the license manager was initialized correctly</param>
        /// <param name="owner">The owner which is used to display a message to the user when there is no license</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeLicenseManager(ref LicenseManager licenseManager, ref bool licenseManagerInitializedOk, IWin32Window owner = null)
        {
            try
            {
                // The flag is cleared first so that any exception below leaves it false; the
                // caller's license manager reference is only replaced once construction succeeds.
                licenseManagerInitializedOk = false;

                string basedir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                // Three permissions (change license settings, borrow a floating license, buy now)
                // are read from the suite settings for the current user and handed to the license
                // manager together with the execution URLs and ID.
                LicenseManagerParams parms = new LicenseManagerParams(BrandId, basedir, AuthenticationEnvironment.Live, TelbezoEnvironment.Revit, Common.GetJobExecutionURL(), Common.GetAppExecutionURL(), Common.GetAppExecutionID(), System.Reflection.Assembly.GetExecutingAssembly(), owner, GetSuiteSettingsDAL().CurrentUserIsAllowedToChangeLicenseSettings(), GetSuiteSettingsDAL().CurrentUserIsAllowedToBorrowAFloatingLicense(), GetSuiteSettingsDAL().CurrentUserIsAllowedToBuyNow());

                licenseManager = new LicenseManager(GetLocation_LicenseSwitchConfigDir(), parms, false);

                LicenseType lt = licenseManager.GetProductLicense();

                // Only the "not found" result releases the manager; any other license type counts
                // as a successful initialization.
                if (lt == LicenseType.ThisProductLicenseWasNotFound)
                {
                    // The license manager couldn't find a license so release the license 
                    // manager.
                    licenseManager.Dispose();
                    // Nulling the ref parameter keeps the caller from holding a disposed manager.
                    licenseManager = null;
                }
                else
                {
                    licenseManagerInitializedOk = true;
                }
            }
            catch (Exception exc)
            {
                // Errors are shown to the user with no owner window rather than rethrown, so the
                // caller sees only the false flag.
                Common.DisplayErrorMessage(exc, StringHelper.GetString(470), null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool LicenseExist(LicenseManager licenseManager)
        {
            // Returns true when no manager is held; otherwise the manager is asked whether the
            // license is still valid.
            return licenseManager == null || licenseManager.IsLicenseStillValid(true).IsStillValid;
        }
        #endregion

        #region ErrorMessages

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void IsValidDocumentState()
        {
            // Checks run in order and the first failure throws, so a missing document is reported
            // before any family or URL check.
            if (Common.GetActiveDocument() == null)
            {
                throw new Exception(StringHelper.GetString(512));
            }
            else if (Common.GetActiveDocument().IsFamilyDocument && Common.RestrictFamilyDocuments)
            {
                throw new Exception(StringHelper.GetString(684));
            }
            else if (!Common.GetActiveDocument().IsFamilyDocument && Common.ForceLoadSchedulesOnRVT2016)
            {
                throw new Exception(StringHelper.GetString(872));
            }
            else if (Common.GetJobExecutionURL() != StringHelper.GetString(1060))
            {
                // Passes only when the job execution URL exactly equals a configured value (an
                // ordinal string comparison); the method returns normally when every check passes.
                throw new Exception(StringHelper.GetString(1072));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Document ReturnActiveDocument(bool showErrorMessage)
        {
            Document doc = Common.GetActiveDocument();

            // The dialog is shown only on request, but null is returned either way, so callers
            // must still check the result.
            if (doc == null && showErrorMessage)
            {
                Autodesk.Revit.UI.TaskDialog.Show(StringHelper.GetString(1156), StringHelper.GetString(1196), TaskDialogCommonButtons.Ok);
            }

            return doc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisplayErrorMessage(Exception exc, string title, IWin32Window owner)
        {
            Exception errorEx = null;

            // A blank or whitespace-only title shows the original exception unchanged.
            if (string.IsNullOrEmpty(title) || string.IsNullOrEmpty(title.Trim()))
            {
                errorEx = exc;
            }
            else
            {
                // Otherwise the title and the original message are formatted into a new exception
                // that keeps the original as its inner exception, so its stack trace is preserved.
                errorEx = new Exception(string.Format(StringHelper.GetString(1276), title, exc.Message), exc);
            }

            // The dialog receives the product name and execution values, so they should be set
            // before errors are reported.
            ExceptionDialog.ShowDialog(errorEx, GetProductName(), Assembly.GetExecutingAssembly(), GetJobExecutionURL(), GetAppExecutionURL(), GetAppExecutionID(), owner);
        }
        #endregion

        #region Elements and Parameters

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Element GetElementFromRevitElementId(Document doc, Autodesk.Revit.DB.ElementId id)
        {
            Element revEle = null;

            // A null document is a caller error and throws, while a null id quietly returns null.
            if (doc == null) { throw new ArgumentNullException(StringHelper.GetString(1346)); }

            if (id == null)
            {
                return null;
            }

            try
            {
                // Exceptions from the lookup are swallowed, so null means a missing id, a failed
                // lookup or no element with that id.
                revEle = doc.GetElement(id);
            }
            catch
            {
                // Unable to get the element from the Element ID
            }

            return revEle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Autodesk.Revit.DB.Parameter GetRevitParameterFromName(Element rvtElement, string parmName)
        {
            if (rvtElement == null) { throw new ArgumentNullException(StringHelper.GetString(1366)); }

            // LookupParameter matches by name and returns null when the element has no parameter
            // with that name.
            return rvtElement.LookupParameter(parmName);
        }

        #endregion

        #region Named Range

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IRange GetUsedOrPrintRange(IWorksheet worksheet, bool useSheetPrintRange)
        {
            if (worksheet == null) { throw new ArgumentNullException(StringHelper.GetString(1384)); }

            // The print area is used only when asked for and when it is set; otherwise the sheet's
            // used range is returned.
            if (useSheetPrintRange)
            {
                try
                {
                    IPageSetup sheetPageSetup = worksheet.PageSetup;
                    if (sheetPageSetup != null && !string.IsNullOrWhiteSpace(sheetPageSetup.PrintArea))
                    {
                        // The PrintArea text is used directly as a cell address. If it cannot be
                        // parsed the exception is swallowed and the used range is returned
                        // instead.
                        return worksheet.Cells[sheetPageSetup.PrintArea];
                    }
                }
                catch
                {
                }
            }

            return worksheet.UsedRange;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IWorksheet GetNamedRangeFromName(IWorkbook workbook, SpreadsheetSegmentProperties spreadsheetNameData)
        {
            // Print range is not requested, so only the sheet holding the match matters; null is
            // returned when nothing matches.
            IRange searchRange = GetNamedRangeFromName(workbook, spreadsheetNameData, false);
            if (searchRange != null)
            {
                return searchRange.Worksheet;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IRange GetNamedRangeFromName(IWorkbook workbook, SpreadsheetSegmentProperties spreadsheetSegmentProperties, bool useSheetPrintRange)
        {
            IRange returnRange = null;

            if (spreadsheetSegmentProperties != null)
            {
                // For worksheet segments the whole sheet's used or print range is returned; for
                // other segment types the workbook's defined names are searched and the
                // print-range flag has no effect.
                if (spreadsheetSegmentProperties.SegmentType == SegmentType.Worksheet)
                {
                    // iterate thru each worksheet until we find a matching name
                    foreach (IWorksheet worksheet in workbook.Worksheets)
                    {
                        if (spreadsheetSegmentProperties.IsMatch(worksheet.Name))
                        {
                            // found a match!
                            returnRange = GetUsedOrPrintRange(worksheet, useSheetPrintRange);

                            // The first matching sheet in workbook order wins; later sheets that
                            // also match are ignored.
                            break;
                        }
                    }
                }
                else
                {
                    // iterate thru each name until we find a matching name
                    foreach (IName searchName in workbook.Names)
                    {
                        if (spreadsheetSegmentProperties.IsMatch((searchName.Name)))
                        {
                            // found a match!
                            returnRange = searchName.RefersToRange;
                            // The first matching defined name wins, and its RefersToRange is
                            // returned as is.
                            break;
                        }
                    }
                }
            }

            return returnRange;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetAvailableSpreadsheetName(List<string> spreadSheetNames, string baseName)
        {
            string newNameToTry = baseName;

            int counter = 0;
            // Names are compared case-insensitively across cultures. For example, with baseName
            // "Data" and the list holding "data", the counter becomes 1 and a formatted name built
            // from "Data" and 1 is tried, and so on until a candidate is not in the list. The list
            // must not be null.
            while (spreadSheetNames.FirstOrDefault(name => string.Equals(name, newNameToTry, StringComparison.InvariantCultureIgnoreCase)) != null)
            {
                newNameToTry = string.Format(StringHelper.GetString(1406), baseName, ++counter);
            }

            return newNameToTry;
        }
        #endregion

        #region Support

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetTitle_RevitTaskDialog()
        {
            // Returns a fixed title string for Revit task dialogs.
            return StringHelper.GetString(1426);
        }

        /// <summary>
        /// Sends the email to support email.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendEmailToSupportEmail(TELBEZOSupportType supportType, IWin32Window owner)
        {
            try
            {
                // The support app name joins the deployment name and the cleaned product name with
                // a configured separator.
                string appName = getProductDeploymetData().Name + StringHelper.GetString(1502) + GetProductName();

                TELBEZOSupport.ContactSupport(supportType, GetEXCEPTIONLOGGING_URI(), appName, Assembly.GetExecutingAssembly());
            }
            catch (Exception exc)
            {
                // A failure to contact support is reported through the standard error dialog,
                // parented to the given owner.
                DisplayErrorMessage(exc, StringHelper.GetString(1512), owner);
            }
        }
        #endregion
    }
}
