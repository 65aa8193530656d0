// Common's members that the pieces call and no piece holds, written from their callers: most are other names of
// Common's own members (the active document, the error report, the product's name, the forms, the DashboardDS), the
// rest the flags and tokens the callers read.
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class Common
    {
        // The active document under the names the pieces give it.
        internal static Document Doc => Document;
        /// <summary>A document is valid while it is open (the form keeps the one it was opened on).</summary>
        internal static bool IsDocumentValid(Document document) => document != null && document.IsValidObject;
        internal static Document GetActiveDocument() => Document;
        internal static Document getActiveDocument() => Document;
        internal static Document GetDocument() => Document;
        internal static Document GetCurrentDocument() => Document;
        internal static Document GetActiveRevitDocument() => Document;
        internal static Document GetRevitDocument() => Document;
        internal static Document GetTELBEZORevitDocument() => Document;

        // Elements of a document, by id.
        internal static Element getElement(Document doc, ElementId elementId) => GetElement(doc, elementId);
        internal static Element GetElementFromRevitDocument(Document doc, ElementId elementId) => GetElement(doc, elementId);
        internal static Element RetrieveElement(Document doc, int elementId) => GetElement(doc, elementId);
        internal static Element Element(Document doc, ElementId elementId) => GetElement(doc, elementId);

        // The error report (LogAndNotifyException) under the names the pieces give it.
        internal static void HandleException(Exception ex, string message, IWin32Window owner = null) => LogAndNotifyException(ex, message, owner);
        internal static void HandleError(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);
        internal static void ShowError(Exception ex, string message, IWin32Window owner = null) => LogAndNotifyException(ex, message, owner);
        internal static void ShowError(Exception ex, IWin32Window owner) => LogAndNotifyException(ex, owner);
        internal static void HandleException(Exception ex, IWin32Window owner) => LogAndNotifyException(ex, owner);
        internal static void ShowErrorMessage(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);
        internal static void ShowException(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);
        internal static void ShowException(Exception ex, IWin32Window owner) => LogAndNotifyException(ex, owner);
        internal static void ShowMessageWithException(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);
        internal static void ExceptionHandler(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);
        internal static void ExceptionHandler(Exception ex, IWin32Window owner) => LogAndNotifyException(ex, owner);
        internal static void ReportException(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);
        internal static void ReportException(Exception ex, IWin32Window owner) => LogAndNotifyException(ex, owner);
        internal static void ErrorReport(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);
        internal static void ReportAndSaveError(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);

        /// <summary>The name of the method that asks (for argument messages).</summary>
        internal static string CurrentMethod => new StackFrame(1).GetMethod()?.Name ?? string.Empty;

        // Argument names of the checks that throw ArgumentNullException.
        internal const string UserSettingsDSStr = "userSettingsDS";
        internal const string RevitDocumentStr = "revitDocument";

        // Tokens of the texts a cell holds: "Level <3>", "Room [12]", a parameter definition "#alias#[type]group!".
        internal const string PhaseIndexOpenToken = "<";
        internal const string PhaseIndexCloseToken = ">";
        internal const string TypeIdSeparatorToken = "[";
        internal const string TypeIdCloseBrace = "]";
        internal const string DefinitionHash = "#";
        internal const string DefinitionLeftBracket = "[";
        internal const string DefinitionClosingBracket = "]";
        internal const string PlaceHolderText = "<Placeholder>";

        // The product and its data.
        internal static string GetProductName() => ProductName();
        internal static string GetUserManual() => GetUserGuideLocation();
        internal static void ShowSupport(TELBEZOSupportType supportType, IWin32Window owner) => ContactSupport(supportType, owner);
        internal static DashboardDS RetDashboardDS() => DashboardDS;

        // The windows.
        internal static FormMain GetInstance() => HostForm;
        internal static FormMain GetMainForm() => HostForm;
        internal static FormSpreadSheet GetSpreadsheetForm() => FormSpreadsheet;
        internal static FormSpreadSheet GetSpreadsheetPane() => FormSpreadsheet;

        /// <summary>The password the add-in protects its worksheets with (the same for protecting and unprotecting).</summary>
        internal static string GetProtectionPassword() => "SpreadsheetLink";
        internal static string UnprotectSheetPassword() => GetProtectionPassword();

        // Whether the main window's list handlers react to a change (off while many items are added at once).
        private static bool _listEventsEnabled = true;
        internal static void SetListEventsEnabled(bool enabled) => _listEventsEnabled = enabled;
        internal static bool AreListEventsEnabled() => _listEventsEnabled;
        internal static void SetItemChecked(bool enabled) => _listEventsEnabled = enabled;

        // The licence check under the names the pieces give it.
        internal static void CheckLicenseAndLaunchLicenseRequest(ref TELBEZO.Licensing.Client.LicenseManager licenseManager, ref bool licenseValid, IWin32Window owner)
            => CheckIfUserHasLicenseForProduct(ref licenseManager, ref licenseValid, owner);
        internal static bool IsLicenseValid(TELBEZO.Licensing.Client.LicenseManager licenseManager) => LicenseIsValidForRevitSession(licenseManager);

        // Schedules and their fields, by element id.
        internal static System.Collections.Generic.List<ScheduleField> ScheduleFields(int scheduleId) => GetScheduleFields(scheduleId);
        internal static ViewSchedule GetSchedule(int scheduleId) => GetViewSchedule(scheduleId);
        internal static bool IsViewSchedule(int elementId) => GetViewSchedule(elementId) != null;
        internal static bool IsMultiCategoryElementId(int scheduleId) => IsMultiCategorySchedule(scheduleId);

        // The model's family instances, under the names the pieces give the list.
        internal static System.Collections.Generic.List<FamilyInstance> GetFamilyInstances() => AllFamilyInstances;
        internal static System.Collections.Generic.List<FamilyInstance> GetFilteredFamilyInstances() => AllFamilyInstances;
        internal static System.Collections.Generic.List<FamilyInstance> GetCollectedFamilyInstances() => AllFamilyInstances;
        internal static System.Collections.Generic.List<FamilyInstance> ModelFamilyInstances() => AllFamilyInstances;

        // The command's data: the Revit application the command runs in.
        internal static Autodesk.Revit.UI.ExternalCommandData GetTELBEZORevitApplication() => CommandData;

        // The product.
        internal static string GetProductVersion() => ProductVersion;
        internal static string GetProductDescription() => CurrentProductDescription;

        // Cached data, instances and parameters under the names the pieces give them.
        internal static bool HasCachedData(int projectNumber, bool isPMMode) => DoesCachedDashboardDSObjectExist(projectNumber, isPMMode);
        internal static DashboardDS GetCachedData(int projectNumber, bool isPMMode) => GetCachedDashboardDSObject(projectNumber, isPMMode);
        internal static FamilyInstance GetElementInstanceFromFile(int elementId) => GetFamilyInstance(elementId);
        internal static System.Collections.Generic.List<FamilyInstance> GetInstancesDisplayedInAView(ElementId viewId) => GetFamilyInstancesInView(viewId);
        internal static System.Collections.Generic.IList<Element> GetMainModelFamilyInstances() => GetAllNonElementTypes();
        internal static Parameter GetParameter(string parameterName, int parameterType, FamilyInstance familyInstance)
            => GetFamilyInstanceParameter(parameterName, parameterType, familyInstance);
        internal static RevitWindowHandle GetRevitWindow(Autodesk.Revit.UI.UIApplication uiApplication) => GetRevitWindowHandle(uiApplication);
        internal static void Reset() => ResetCachedObjects();

        // Where the user's options file is kept: the product's settings folder, named after the add-in's class.
        internal static string GetAddinUserFolder() => GetProductSettingsFolder();
        internal static string GetAddinClassName() => typeof(App).Name;

        // The command's first steps (CommandExpress): keep the command's data, read the last import's log, collect the
        // model's family instances, and keep the main window.
        internal static void SetStaticVariablesFromRevit(Autodesk.Revit.UI.ExternalCommandData commandData) => CommandData = commandData;

        /// <summary>Reads the last import's change and error logs from the import log file, when there is one.</summary>
        internal static void UpdateErrorDataSetFromLogFile()
        {
            string path = System.IO.Path.Combine(GetProductSettingsFolder(), ImportLogFilename());
            ImportResultDS.Clear();
            if (System.IO.File.Exists(path)) ImportResultDS.ReadXml(path);
        }

        /// <summary>Collects the model's family instances (all of them when asked to, else only when none are held).</summary>
        internal static void PrepareModelData(bool collectAll)
        {
            if (!collectAll && AllFamilyInstances.Count > 0) return;
            AllFamilyInstances = new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList();
        }

        internal static void SetDashboardForm(FormMain form) => HostForm = form;
        internal static FormMain GetDashboardForm() => HostForm;

        /// <summary>Whether a modal dialog of the add-in is open.</summary>
        internal static bool IsSomeDialogVisible()
        {
            foreach (Form form in Application.OpenForms)
                if (form.Modal && form.Visible) return true;
            return false;
        }

        /// <summary>The extension of the add-in's compressed spreadsheet files.</summary>
        internal static string GetTELBEZOCompressedSpreadsheetLinkFileExtension() => ".rslz";
            // The data the import, the filters and the categories read, under the names those pieces give it: the key
        // schedules' data, the model's instances the parameter lookup walks, the DashboardDS factory and the revision it
        // fills for, the project data reader, and the category data cache.
        internal static DashboardDS GetKeyScheduleData() => ScheduleFunctions.GetScheduleData(Document);
        private static System.Collections.Generic.List<FamilyInstance> GetRevitTags() => CachedRevitTags ?? (CachedRevitTags = AllFamilyInstances);
        internal static bool IsValidMappedScheduleCategory(int? scheduleId) => scheduleId.HasValue && GetViewSchedule(scheduleId.Value) != null;
        internal static TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory GetDashboardDataManager() => DashboardDSFactory;
        internal static TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory GetRuleEvaluationService() => DashboardDSFactory;
        internal static int GetDBTypeDef() => GetRevitVersion();
        internal static int GetDashboardNodeGUIDOfDefaultDatabase() => GetRevitVersion();
        internal static TELBEZO.Revit.DashboardDAL.ProjectDataAccessor AddInFunctions() => ProjectDataAccessor;
        /// <summary>No command runs (the data is then read without a progress window).</summary>
        internal static bool CurrentCommandInterrupted() => CommandData == null;
        internal static System.Collections.Generic.Dictionary<string, DashboardDS> CategoryItems() => DashboardDSCache;
        internal static bool DashboardDSHasProjectCategoryID(int categoryId, bool isTypes) => DoesCachedDashboardDSObjectExist(categoryId, isTypes);
        internal static DashboardDS GetProjectCategoryData(int categoryId, bool isTypes) => GetCachedDashboardDSObject(categoryId, isTypes);
        internal static void UpdateProjectCategoryData(int categoryId, bool isTypes, DashboardDS data) => AddDashboardDSObjectToCache(categoryId, isTypes, data);
        internal static bool IsBuiltInCategoryStructural(BuiltInCategory category) => category.ToString().StartsWith("OST_Structural", StringComparison.Ordinal);

        /// <summary>The licence of the session allows the category's parameters: a licence manager is held and valid.</summary>
        internal static bool SpreadsheetLinkLicense(TELBEZO.Licensing.Client.LicenseManager licenseManager, bool isTypesCategory)
            => licenseManager != null && LicenseIsValidForRevitSession(licenseManager);

        internal static CategoryItem GetCurrentCategoryItem() => HostForm?.GetCurrentCategoryItem();
        internal static ExcelWorkbookManager GetExcelWorkbookManager() => new ExcelWorkbookManager();
        /// <summary>Loading settings asks before overwriting only while the main window is shown.</summary>
        internal static bool AreLoadSettingsConfirmationMessagesSuppressed() => HostForm == null || !HostForm.Visible;
    }
}
