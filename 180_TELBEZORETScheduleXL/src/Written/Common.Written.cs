using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SpreadsheetGear;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// What the product's files call on Common that Common.cs holds under other names (joined here), and the Revit
    /// session's version details the command records.
    /// </summary>
    internal static partial class Common
    {
        internal static string RevitVersionNumber { get; private set; } = string.Empty;
        internal static string RevitVersionBuild { get; private set; } = string.Empty;
        internal static string RevitVersionName { get; private set; } = string.Empty;
        internal static string RevitSubVersionNumber { get; private set; } = string.Empty;
        internal static string RevitLanguageCode { get; private set; } = string.Empty;
        internal static string RevitProductName => "Autodesk Revit";
        internal static bool IsSupportedRevitVersion { get; private set; }

        internal static readonly string sUnspecifiedFailureMessage = "The operation failed for an unspecified reason.";

        internal static string ProductName => GetProductName();
        internal static string ApplicationName => GetProductName();
        internal static Guid? ApplicationId => BrandId;
        internal static ProductDeploymentData GetProduct() => getProductDeploymetData();
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL IllegalUserInfo => GetSuiteSettingsDAL();

        /// <summary>The form is modeless when the application has started (its external event carries the commands).</summary>
        internal static bool IsModeless => App.CurrentApp != null && IsSupportedRevitVersion;

        internal static void SetRevitCommandData(ExternalCommandData commandData)
        {
            InitializeCommandData(commandData);
            RevitVersionName = commandData?.Application?.Application?.VersionName ?? string.Empty;
        }

        internal static void SetRevitVersionBuild(string value) => RevitVersionBuild = value ?? string.Empty;
        internal static void SetRevitVersionNumber(string value) => RevitVersionNumber = value ?? string.Empty;
        internal static void SetRevitLanguageCode(string value) => RevitLanguageCode = value ?? string.Empty;
        internal static void SetRevitSubVersionNumber(string value) => RevitSubVersionNumber = value ?? string.Empty;

        private static int RevitYear => int.TryParse(RevitVersionNumber, out int year) ? year : 0;

        /// <summary>Modeless use needs external events (Revit 2013 and later).</summary>
        internal static void SetIsSupportedRevitVersion() => IsSupportedRevitVersion = RevitYear >= 2013;

        internal static bool IsPreRevit2023() => RevitYear < 2023;

        // The licence: the names MainForm and ScheduleXL give InitializeLicenseManager and LicenseExist.
        internal static void VerifyAddInStandardLicense(ref LicenseManager licenseManager, ref bool accepted, IWin32Window owner) =>
            InitializeLicenseManager(ref licenseManager, ref accepted, owner);

        internal static void CheckLicense(ref LicenseManager licenseManager, ref bool unlocked, IWin32Window owner) =>
            InitializeLicenseManager(ref licenseManager, ref unlocked, owner);

        internal static bool ValidateAddInStandardLicense(LicenseManager licenseManager) => LicenseExist(licenseManager);

        // Documents.
        internal static Document ActiveDoc(bool showErrorMessage) => ReturnActiveDocument(showErrorMessage);
        internal static Document DocumentFromApp(bool showErrorMessage) => ReturnActiveDocument(showErrorMessage);
        internal static Document GetDocumentInfo(bool showErrorMessage) => ReturnActiveDocument(showErrorMessage);
        internal static UIDocument GetUIDocument() => GetActiveUIDocument();
        internal static void InitializeDocument(Document doc) => SetActiveDocument(doc);

        // Errors: each name the files give the error dialog.
        internal static void HandleAndDisplayException(Exception ex, string title, IWin32Window owner) => DisplayErrorMessage(ex, title, owner);
        internal static void ReportException(Exception ex, string title, IWin32Window owner) => DisplayErrorMessage(ex, title, owner);
        internal static void ShowError(Exception ex, string title, IWin32Window owner) => DisplayErrorMessage(ex, title, owner);
        internal static void ShowErrorWindow(Exception ex, string title, IWin32Window owner) => DisplayErrorMessage(ex, title, owner);
        internal static void ShowErrorDialog(Exception ex, string title, IWin32Window owner) => DisplayErrorMessage(ex, title, owner);
        internal static void ShowErrorMessageBox(Exception ex, string title, IWin32Window owner) => DisplayErrorMessage(ex, title, owner);
        internal static void ExceptionHandler(Exception ex, string title, IWin32Window owner) => DisplayErrorMessage(ex, title, owner);
        internal static void HandleException(Exception ex, string title, IWin32Window owner) => DisplayErrorMessage(ex, title, owner);
        internal static void SendErrorToDeveloper(Exception ex, string title, IWin32Window owner) => DisplayErrorMessage(ex, title, owner);
        internal static void RevitExceptionHandling(Exception ex, string title, IWin32Window owner) => DisplayErrorMessage(ex, title, owner);

        internal static void ShowSupport(TELBEZOSupportType supportType, IWin32Window owner) => SendEmailToSupportEmail(supportType, owner);

        // Folders and names.
        internal static string GetPathToAppSettings() => GetFolder_AppData();
        internal static string GetAddInDisplayNameWithCleanedUpVersion() => GetProductName();
        internal static string GetIniPath() => Path.Combine(GetFolder_AppData(), "ScheduleXLOptions.xml");
        internal static string GetAddinId() => BrandId.ToString();
        internal static string GetUniqueName(List<string> names, string baseName) => GetAvailableSpreadsheetName(names, baseName);

        /// <summary>Numbers typed in the forms are read with a point as the decimal separator, whatever the user's culture.</summary>
        internal static void SetupCultureSeparators()
        {
            CultureInfo culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ".";
            culture.NumberFormat.NumberGroupSeparator = ",";
            Thread.CurrentThread.CurrentCulture = culture;
        }

        // Elements and parameters.
        internal static Parameter GetParameter(Element element, string name) => GetRevitParameterFromName(element, name);
        internal static Parameter GetParameter(Element element, BuiltInParameter parameter) => element.get_Parameter(parameter);

        // Workbook segments.
        internal static IRange GetNamedSegmentRange(IWorkbook workbook, SpreadsheetSegmentProperties segment, bool usePrintArea) =>
            GetNamedRangeFromName(workbook, segment, usePrintArea);
        internal static IWorksheet GetSegmentByName(IWorkbook workbook, SpreadsheetSegmentProperties segment) => GetNamedRangeFromName(workbook, segment);
        internal static IRange FindWorkSheetFromExistingViewSegment(IWorkbook workbook, SpreadsheetSegmentProperties segment, bool usePrintArea) =>
            GetNamedRangeFromName(workbook, segment, usePrintArea);
    }
}
