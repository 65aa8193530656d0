using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.Renumbering
{
    internal static partial class Common
    {
        /// <summary>
        /// Flag indicating this add in is compatible with future Revit versions.
        /// </summary>
        internal static bool FutureVersionCompatible = true;

        /// <summary>
        /// Long product name.
        /// </summary>
        internal static string ProductLongName = "TELBEZO RET Renumbering2019";

        /// <summary>
        /// Product base name.
        /// </summary>
        internal static string ProductBaseName = "TELBEZO.RET.Renumbering2019";

        /// <summary>
        /// GUID identifying this product.
        /// </summary>
        internal static Guid ProductId = new Guid("b8ca61c4-fadc-48c9-9e70-9abfcaf741b1");

        /// <summary>
        /// Analytics usage code specific to this add-in. 
        /// The first 3-4 characters should represent your company and the final character should be a positive integer. 
        /// Each unique usage tracking event should have a unique code. 
        /// </summary>
        internal static string AnalyticsUsageCode = "CTR-REN-0001";

        /// <summary>
        /// Flag indicating this add-in only works in family documents.
        /// </summary>
        internal static bool IsFamilyOnlyAddin = false;

        /// <summary>
        /// Flag indicating this add-in only works in project documents.
        /// </summary>
        internal static bool IsProjectOnlyAddin = true;

        /// <summary>
        /// Product deployment data.
        /// </summary>
        private static TELBEZO.Products.Data.ProductDeploymentData mProductDeploymentData = null;

        /// <summary>
        /// The main form of the add-in.
        /// </summary>
        internal static MainForm ActiveMainForm = null;

        /// <summary>
        /// Get the product deployment data for this product.
        /// </summary>
        internal static TELBEZO.Products.Data.ProductDeploymentData ProductDeploymentData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Loaded lazily on first access and cached for the rest of the session. There is
                // no lock, so two threads arriving together could each load the data, and the last
                // assignment wins.
                if (mProductDeploymentData == null)
                {
                    // The product folder is resolved relative to the folder that holds this
                    // assembly, not the Revit process folder.
                    mProductDeploymentData = TELBEZO.Products.Data.ProductDeploymentData.LoadFromProductFolder(
                        _Strings.DeploymentProductsFolderLocation,
                        System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                }
                return mProductDeploymentData;
            }
        }

        /// <summary>
        /// Get the license manager product name (eg. Program Customizing 2018b).
        /// </summary>
        internal static string LicenseManagerProductName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ProductDeploymentData.GetDescription(ProductId);
            }
        }

        /// <summary>
        /// Flag indicating the product is free.
        /// </summary>
        internal static bool ProductIsFree
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ProductDeploymentData.IsFree(ProductId);
            }
        }

        /// <summary>
        /// Get the product base name that is used for folder names and pretty much everywhere.
        /// </summary>
        /// <returns>Product base name.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetProductBaseName()
        {
            // Every occurrence of " RET " in the deployment name becomes a dot. The name then
            // serves as a folder-name fragment; for example "TELBEZO RET Renumbering2019" would
            // become "TELBEZO.Renumbering2019".
            return ProductDeploymentData.GetName(ProductId).Replace(" RET ", ".");
        }

        /// <summary>
        /// Get a path for a data folder that is specific to this product.
        /// </summary>
        /// <returns>Full folder path, with no trailing backslash.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetProductSpecificDataFolder()
        {

            // The folder name is TELBEZOFolderName joined directly to the base name with no
            // separator, so any separator must already be part of that string. The folder sits
            // under the roaming application data folder.
            string productDataFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _Strings
                .TELBEZOFolderName + GetProductBaseName());
            if (!System.IO.Directory.Exists(productDataFolderPath))
            {
                try
                {
                    // Creation failures are swallowed, so the returned path may not exist; callers
                    // writing to it must handle that case.
                    System.IO.Directory.CreateDirectory(productDataFolderPath);
                }
                catch
                {
                }
            }
            return productDataFolderPath;
        }

        /// <summary>
        /// Set and get a global reference to the Autodesk.Revit.UI ExternalCommandData that was passed into the "Execute" 
        /// method of an IExternalCommand when the dll was run. It's available in case we need to reference it anywhere else.
        /// We don't want to have to pass it through all of the methods if we don't have to.
        /// </summary>
        internal static ExternalCommandData CommandData { get; set; }

        /// <summary>
        /// Revit version number the add-in runs in.
        /// </summary>
        internal static string RevitVersionNumber { get; set; }

        /// <summary>
        /// URL used by the license manager and for contacting support.
        /// </summary>
        internal static string LicenseManagerURL { get; set; }

        /// <summary>
        /// Add-In name.
        /// </summary>
        internal static string AddinName { get; set; }

        /// <summary>
        /// Add-In version number.
        /// </summary>
        internal static string AddinVersionNumber { get; set; }

        /// <summary>
        /// Get the folder path where user guide pdf files are stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetUserGuideLocation()
        {
            // Any failure while reading the deployment data yields an empty string instead of an
            // exception, so callers need to treat empty as meaning no user guide is available.
            try
            {
                return ProductDeploymentData.GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Suite settings.
        /// </summary>
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL mSuiteSettings = null;

        /// <summary>
        /// Get the suite settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettings()
        {
            // Created lazily once and reused. The field is internal and can be reset to null,
            // which forces the settings to be reloaded on the next call.
            if (mSuiteSettings == null)
            {
                mSuiteSettings = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL(
                    _Strings.DefaultSuiteDefinitionName,
                    System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            }
            return mSuiteSettings;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetAuthenticationProviderName()
        {
            return _Strings.AuthenticationProviderName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetBugReportProductName()
        {
            return _Strings.BugReportProductName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CreateLicenseManager(ref TELBEZO.Licensing.Client.LicenseManager licenseManager, 
            ref bool supportLicenseIsValid, IWin32Window callingForm = null)
        {
            try
            {
                // Reset before any work so that an exception thrown anywhere below leaves the
                // caller with false rather than a stale true.
                supportLicenseIsValid = false;

                // Create a license manager object. 
                string applicationFolderPath = System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().Location);
                // GetSuiteSettings is called three times, but it returns the same cached instance
                // each time, so only the first call constructs it.
                TELBEZO.Licensing.Client.LicenseManagerParams licenseManagerParams =
                    new TELBEZO.Licensing.Client.LicenseManagerParams(
                        Common.ProductId,
                        applicationFolderPath,
                        TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production,
                        TELBEZO.Client.Shared.TelbezoEnvironment.Production,
                        RevitVersionNumber,
                        AddinName,
                        AddinVersionNumber,
                        System.Reflection.Assembly.GetExecutingAssembly(),
                        callingForm,
                        GetSuiteSettings().CurrentUserIsAllowedToChangeLicenseSettings(),
                        GetSuiteSettings().CurrentUserIsAllowedToBorrowAFloatingLicense(),
                        GetSuiteSettings().CurrentUserIsAllowedToBuyNow());
                // Once assigned here, an exception thrown later leaves this manager in the
                // caller's ref variable, and the catch below does not dispose it.
                licenseManager = new TELBEZO.Licensing.Client.LicenseManager(GetBugReportProductName(), licenseManagerParams, false);
                // The returned license type decides the outcome: None disposes the manager and
                // hands back null through the ref parameter, while any other type keeps the
                // manager and marks the support license valid.
                switch (licenseManager.GetProductLicense())
                {
                    case TELBEZO.Licensing.Client.LicenseType.Unknown:
                        // Dispose before clearing the reference, because once the ref is null the
                        // caller has no way to release it.
                        licenseManager.Dispose();
                        licenseManager = null;
                        break;
                    default:
                        supportLicenseIsValid = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported in a dialog and not rethrown, so callers must check
                // supportLicenseIsValid and the licenseManager reference rather than relying on an
                // exception.
                Common.ManageGeneralException(ex, "Create License Manager Error", null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SupportLicenseIsValid(TELBEZO.Licensing.Client.LicenseManager licenseManager)
        {
            // Do not prevent users from running the tool if the license manager object could not be created
            // for some reason. 
            bool isValid = true;
            // A null manager counts as valid, so a failure inside CreateLicenseManager does not
            // block the tool; only a manager that exists can report the license as no longer
            // valid.
            if (licenseManager != null)
            {
                isValid = licenseManager.IsLicenseStillValid(true).IsStillValid;
            }
            return isValid;
        }

        /// <summary>
        /// Test for an Active Revit document. This is designed to prevent our API code from bombing if there is
        /// no active document. Families and projects use different document types. If it's the wrong type then 
        /// throw an error. When the error is caught then we'll show an informational message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CheckDocumentAndValidAddinForDocType()
        {
            // Test if CommandData is null.
            if (Common.CommandData == null)
            { throw new Exception("Invalid document type because Common.CommandData is null: Common.CheckRevitDocumentIsActive()"); }
            // Test if CommandData.Application is null.
            if (Common.CommandData.Application == null)
            { throw new Exception("Invalid document type because the Common.CommandData.Application is null: Common.CheckRevitDocumentIsActive()"); }
            // Test if CommandData.Application.ActiveUIDocument is null.
            if (Common.CommandData.Application.ActiveUIDocument == null)
            { throw new Exception("Invalid document type because the Common.CommandData.Application.ActiveUIDocument is null: Common.CheckRevitDocumentIsActive()"); }
            // Test if this is a family doc and this is a project only addin.
            if (Common.CommandData.Application.ActiveUIDocument.Document.IsFamilyDocument && IsProjectOnlyAddin)
            { throw new Exception("IsProjectOnlyAddin is True: Common.CheckRevitDocumentIsActive()"); }
            // Test if this is a project doc and this is a family only addin.
            if (!Common.CommandData.Application.ActiveUIDocument.Document.IsFamilyDocument && IsFamilyOnlyAddin)
            { throw new Exception("IsFamilyOnlyAddin is True: Common.CheckRevitDocumentIsActive()"); }
            // Test if this is the supported Revit version.
            if (RevitVersionNumber != _Strings.SupportedRevitVersion)
            { throw new Exception(_Strings.UnsupportedRevitVersionMessage); }
        }

        /// <summary>
        /// Get access to the active Revit document if one exists.
        /// </summary>
        /// <returns>The currently active Revit document.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Document GetActiveRevitDocument()
        {
            return GetActiveRevitDocument(true);
        }

        /// <summary>
        /// Get a reference to an element from an element id using the given document.
        /// </summary>
        /// <param name="activeDoc">The document the element is found in.</param>
        /// <param name="elementId">The id of the element to retrieve.</param>
        /// <returns>The element from the document. Null if it can not be found.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Element GetElementFromElementIdUsingCurrentActiveUIDocument(Document activeDoc, ElementId elementId)
        {
            return activeDoc.GetElement(elementId);
        }

        /// <summary>
        /// Get access to the active Revit document if one exists.
        /// </summary>
        /// <param name="showMessageDialogIfNotExist">Flag indicating to show a message dialog if it can not be accessed.</param>
        /// <returns>The currently active Revit document.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Document GetActiveRevitDocument(bool showMessageDialogIfNotExist)
        {
            Document activeDoc = null;
            // Every link in the chain is checked before the document is read, because CommandData
            // is set from outside and may be unset or may have no active UI document.
            if (Common.CommandData != null && Common.CommandData.Application != null
                && Common.CommandData.Application.ActiveUIDocument != null
                && Common.CommandData.Application.ActiveUIDocument.Document != null)
            {
                activeDoc = Common.CommandData.Application.ActiveUIDocument.Document;
            }
            // The dialog is shown only when the caller asks for it; callers that pass false must
            // handle a null return themselves.
            if (activeDoc == null && showMessageDialogIfNotExist)
            {
                TaskDialog.Show("No Active Document Detected",
                    "Please open a Revit document to use this add-in.",
                    TaskDialogCommonButtons.Ok);
            }
            return activeDoc;
        }

        /// <summary>
        /// Manage all exceptions in the add-in.
        /// </summary>
        /// <param name="ex">The exception that was thrown.</param>
        /// <param name="topLevelExceptionMessageFragment">Some text added to the beginning of the exception 
        /// message text to provide more information. Don't add the trailing period.</param>
        /// <param name="callingForm">Optional. A parent form. If exceptions are called when using a modal, non-modal or 
        /// Form.ShowDialog to display a form, the MessageBoxes shown by the program can get 
        /// started in a Revit window rather that centered on the dialog that was open at the 
        /// time. To prevent that from happening, provide a reference to the calling form or an 
        /// IWIn32Window. Otherwise leave this null.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ManageGeneralException(System.Exception ex, string topLevelExceptionMessageFragment, 
            IWin32Window callingForm)
        {
            System.Exception exNew = null;
            // A blank or whitespace-only fragment passes the original exception through unchanged.
            // Otherwise the exception is wrapped, with the original as InnerException, so its
            // stack trace is kept. For example, "Create License Manager Error" with message "x"
            // gives "Create License Manager Error: x".
            if (string.IsNullOrEmpty(topLevelExceptionMessageFragment)
                || string.IsNullOrEmpty(topLevelExceptionMessageFragment.Trim()))
            {
                exNew = ex;
            }
            else
            {
                exNew = new System.Exception(string.Format("{0}: {1}", 
                    topLevelExceptionMessageFragment, ex.Message), ex);
            }

            // Show the exception dialog.
            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(exNew,
                Common.GetProductBaseName(), 
                System.Reflection.Assembly.GetExecutingAssembly(),
                Common.RevitVersionNumber,
                Common.AddinName,
                Common.AddinVersionNumber,
                callingForm);
        }

        /// <summary>
        /// The counter part to ShowBugReport.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowContactSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType type, 
            IWin32Window callingForm)
        {
            try
            {
                // The name is built from the deployment data name, then " for Revit ", then the
                // base name from GetProductBaseName.
                string companySiteRssProductName = ProductDeploymentData.Name + " for Revit " + GetProductBaseName();
                TELBEZO.Util.CommonDialogs.TELBEZOSupport.ContactSupport(type,
                    Common.LicenseManagerURL, companySiteRssProductName, 
                    System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch (System.Exception ex)
            {
                // A failure while opening contact support is reported through the general
                // exception dialog instead of propagating to the caller.
                ManageGeneralException(ex, "Show Contact Support Error", callingForm);
            }
        }

    }
}
