// Common's members that the pieces call and no piece holds, written from their callers: most are other names of
// Common's own members (the active document, the error report, the product's name, the forms, the DashboardDS), the
// rest the flags and tokens the callers read.
using System;
using System.Diagnostics;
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
        internal static Document GetActiveDocument() => Document;
        internal static Document getActiveDocument() => Document;
        internal static Document GetDocument() => Document;
        internal static Document GetCurrentDocument() => Document;
        internal static Document GetActiveRevitDocument() => Document;
        internal static Document GetRevitDocument() => Document;
        internal static Document GetTELBEZORevitDocument() => Document;
        internal static Document CDKABBOOPFGJLJBLLIGJHOCIBNMOPDINJOKC() => Document;

        // Elements of a document, by id.
        internal static Element getElement(Document doc, ElementId elementId) => GetElement(doc, elementId);
        internal static Element GetElementFromRevitDocument(Document doc, ElementId elementId) => GetElement(doc, elementId);
        internal static Element KLAMOCMAHHMFNKMHNBHJOHMGHNDJENNNALLJ(Document doc, ElementId elementId) => GetElement(doc, elementId);
        internal static Element RetrieveElement(Document doc, int elementId) => GetElement(doc, elementId);

        // The error report (LogAndNotifyException) under the names the pieces give it.
        internal static void HandleException(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);
        internal static void HandleError(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);
        internal static void ShowError(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);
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
        internal static void KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(Exception ex, string message, IWin32Window owner) => LogAndNotifyException(ex, message, owner);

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
        internal static DashboardDS ILJLKFDMCICNCMGIMKOGKHMIKFEPHLEMNFGF() => DashboardDS;
        internal static DashboardDS RetDashboardDS() => DashboardDS;
        internal static DashboardDS JBJLIAAGDIDFNJIAHLPFINGNOOMHJFIEOBLC() => DashboardDS;

        // The windows.
        internal static FormMain GetInstance() => HostForm;
        internal static FormMain GetMainForm() => HostForm;
        internal static FormSpreadSheet GetSpreadsheetForm() => FormSpreadsheet;
        internal static FormSpreadSheet GetSpreadsheetPane() => FormSpreadsheet;
        internal static FormSpreadSheet ODIHNJEPDJLNAFELGKDPJBAOCCHHHAADFAAD() => FormSpreadsheet;

        // Whether the main window's list handlers react to a change (off while many items are added at once).
        private static bool _listEventsEnabled = true;
        internal static void ENMJOICNGFKMPHJNELLAKFDIOACIBJGMFHJB(bool enabled) => _listEventsEnabled = enabled;
        internal static bool HIPJPJDDMKJIOIMFGJCGMMGCEHBMBJJHKBDI() => _listEventsEnabled;
    }
}
