/*
 * Records Revit session activity for project documents and hands each record to a poster as JSON.
 * OnStartup reads settings and continues only when a host name is configured. It then fills Common
 * with Revit version data, starts analytics, takes the UIApplication by reflection and subscribes
 * the handlers; OnShutdown removes the subscriptions again. Document, view, save, synchronize and
 * print events funnel into HandleDocumentEvents, which keys everything by a per-file session Guid
 * held in DocIds. From there it builds event, summary, warning, machine, add-in, link and element
 * logs. Counters, start times and change lists live in dictionaries shared by all handlers, so a
 * file's open must be handled before its other events can find its Guid.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using TELBEZO.Products.Data;
using TELBEZO.Revit.Shared;
using TELBEZO.RET.ProjectActivityLogger.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using static TELBEZO.PAL.Utils.TELBEZORevitLoggedEventsMapper;

namespace TELBEZO.RET.ProjectActivityLogger;

/// <summary>
/// Revit creates this class as the external application and calls OnStartup and OnShutdown on it.
/// The instance holds the session-wide logging state and also exposes display properties with
/// change notification.
/// </summary>
public class App : IExternalApplication, INotifyPropertyChanged {
  #region Private Fields

  /// <summary>
  /// Set in OnStartup so that static members such as Session_UpdateSummary can reach this
  /// instance's session records.
  /// </summary>
  internal static App ThisApp = null;

  internal static RevitWindowHandle RevitWindow = null;

  internal static bool DocGetWarnings { get; set; } = false;

  #endregion Private Fields

  #region Private Properties

  /// <summary>
  /// Hash of the last warning list posted for each document session. WarningsCheck compares against
  /// it so that an unchanged list is not posted again.
  /// </summary>
  internal static Dictionary<Guid, string> DocWarnings { get; set; } = new Dictionary<Guid, string>();

  /// <summary>
  /// Hash of the last view type list posted for each document session, kept and compared by
  /// ViewTypesCheck in the same way as the warning hashes.
  /// </summary>
  internal static Dictionary<Guid, string> DocViewTypes { get; set; } = new Dictionary<Guid, string>();

  #endregion Private Properties

  #region Internal Fields

  /// <summary>
  /// Holds the message of the last task dialog shown while WatchDialogs is true; other dialog kinds
  /// leave it unchanged.
  /// </summary>
  internal string TaskDialogMessage = string.Empty;

  #endregion Internal Fields

  #region Private Fields

  private IAppAnalyticsClient _appAnalyticsClient;

  /// <summary>
  /// Becomes true in OnStartup only when Common.HostName is set. While it is false no handlers are
  /// registered and OnShutdown returns at once.
  /// </summary>
  internal bool _PostData;

  internal bool WatchDialogs;

  internal bool ShowAnalyticsOnStartup;

  /// <summary>
  /// Both view handlers return early while this flag or z_IsOpening is set. This flag is set on
  /// DocumentClosing and cleared only by the next DocumentOpening.
  /// </summary>
  private bool z_IsClosing = false;

  /// <summary>
  /// Starts true, so view events raised before the first document has finished opening are ignored.
  /// </summary>
  private bool z_IsOpening = true;

  /// <summary>
  /// Workshared flag of the document handled last by HandleDocumentEvents. App_DocumentPrinted
  /// passes this value to the print log as it stands.
  /// </summary>
  private bool z_IsWorkshared = false;

  private IMyModelService z_ModSvc;

  private string z_ActivatingDocument = string.Empty;

  private string z_ActivatedDocument = string.Empty;

  private RevitCommandId z_WarningsCmdId;

  private readonly bool z_CrashTest = false;

  /// <summary>
  /// Start time of the current viewing of each view, keyed by the document Guid string followed by
  /// the view name. It is set on open and on view activated, and read on view activating to compute
  /// how long the view was shown.
  /// </summary>
  private Dictionary<string, DateTime> z_ViewStartTimes = new Dictionary<string, DateTime>();

  /// <summary>
  /// Numbers print jobs within this Revit session; each DocumentPrinting event takes the next
  /// value, starting at 1.
  /// </summary>
  private int z_PrintJobID;

  /// <summary>
  /// Labels of every view requested in the current print job; together with the failed and OK lists
  /// it is cleared at the start of each job.
  /// </summary>
  private List<string> z_PrintsAll = new List<string>();

  private List<string> z_PrintsFail = new List<string>();

  private List<string> z_PrintsOK = new List<string>();

  /// <summary>
  /// DateTime.MinValue means no open is in progress. DocumentOpening stamps it, and the open branch
  /// resets it after logging.
  /// </summary>
  private DateTime z_DocOpenStarted = DateTime.MinValue;

  private DateTime z_PrintStart;

  /// <summary>
  /// Per document, the current synchronize counter and the time it last advanced. The finished
  /// event reuses the Id, so a start event and its end event share one number.
  /// </summary>
  private Dictionary<Guid, EventIdAndTime> z_STC_Ids = new Dictionary<Guid, EventIdAndTime>();

  /// <summary>
  /// Per document save counter, used only for workshared models and paired with a start time in the
  /// same way as the synchronize counter.
  /// </summary>
  private Dictionary<Guid, EventIdAndTime> z_SaveIds = new Dictionary<Guid, EventIdAndTime>();

  /// <summary>
  /// Per document view activation counter, advanced each time a view is left.
  /// </summary>
  private Dictionary<Guid, EventIdAndTime> z_ViewIds = new Dictionary<Guid, EventIdAndTime>();

  private string z_RefreshType;

  /// <summary>
  /// Per document, the number of added, deleted and modified elements for each active view name.
  /// The counts are summed over DocumentChanged events and reported when the view is left.
  /// </summary>
  private Dictionary<Guid, Dictionary<string, int>> z_ElementChangesByView = new Dictionary<Guid, Dictionary<string, int>>();

  /// <summary>
  /// Per document, one entry for each added element id with its UTC time, in arrival order and with
  /// repeats kept. The closing branch and SessionRecord_UpdateChangeCount read these lists and the
  /// two below.
  /// </summary>
  private Dictionary<Guid, List<LogElementDTO>> z_AddedElementIds = new Dictionary<Guid, List<LogElementDTO>>();

  private Dictionary<Guid, List<LogElementDTO>> z_DeletedElementIds = new Dictionary<Guid, List<LogElementDTO>>();

  private Dictionary<Guid, List<LogElementDTO>> z_ModifiedElementIds = new Dictionary<Guid, List<LogElementDTO>>();

  private ObservableCollection<LogLinkDTO> z_ExternalLinks = new ObservableCollection<LogLinkDTO>();

  #endregion Private Fields

  #region Public Properties

  public List<MyItem> RoomsAsMyItem { get; set; } = new List<MyItem>();

  public List<MyItem> LevelAsMyItem { get; set; } = new List<MyItem>();
  public int RoomOrSpace { get; set; }

  public List<MyPair> RoomsOrSpacesByLevel { get; set; } = new List<MyPair>();

  public List<MyPair> RoomsByLevel { get; set; } = new List<MyPair>();

  public List<MyPair> SpacesByLevel { get; set; } = new List<MyPair>();

  public List<MyPair> FamilyCountsByCat { get; set; } = new List<MyPair>();

  public string TotalViewCt { get; set; } = "0";

  public string TotalSheetCt { get; set; } = "0";

  public string WarningCt { get; set; } = "0";

  public LogDocSessionDTO DocSession { get; set; } = new LogDocSessionDTO();
  /// <summary>
  /// Session record for each open project document, keyed by its session Guid. It is created on
  /// open, updated with summary counts, warnings, synchronize timing and element change counts, and
  /// passed to ReportLog.Write.
  /// </summary>
  public Dictionary<Guid, LogDocSessionDTO> DocSessionRecords { get; set; } = new Dictionary<Guid, LogDocSessionDTO>();
  /// <summary>
  /// Maps a central file name to the session Guid of the open document. An empty map marks the
  /// first tracked document, which is when the crash monitor and the session file are created.
  /// </summary>
  public Dictionary<string, Guid> DocIds { get; set; } = new Dictionary<string, Guid>();

  public List<LogViewTypeDTO> ViewTypes { get; set; } = new List<LogViewTypeDTO>();

  /// <summary>
  /// Per document, the time and duration in seconds of the latest synchronize, stored as strings in
  /// the current culture's format.
  /// </summary>
  public Dictionary<Guid, MyPair> LastSTCs { get; set; } = new Dictionary<Guid, MyPair>();

  public List<LogWarningDTO> Warnings { get; set; } = new List<LogWarningDTO>();

  public List<LogAddInDTO> AddIns { get; set; } = new List<LogAddInDTO>();

  public string LinkCt { get; set; } = "0";

  /// <summary>
  /// Assigning a new collection also refreshes LinkCt from its count; adding items to the existing
  /// collection does not.
  /// </summary>
  public ObservableCollection<LogLinkDTO> ExternalLinks {
    get { return z_ExternalLinks; }
    set {
      z_ExternalLinks = value;
      LinkCt = value.Count.ToString();
    }
  }

  public List<MyVport> Vports { get; set; } = new List<MyVport>();

  public string RefreshType {
    get => z_RefreshType;
    set {
      z_RefreshType = value;
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(value));
    }
  }

  /// <summary>
  /// Stays "na" until Refresh_STCs finds a synchronize for the document; LastSTCDuration behaves
  /// the same way.
  /// </summary>
  public string LastSTCDateTime { get; set; } = "na";

  public string LastSTCDuration { get; set; } = "na";

  #endregion Public Properties

  #region Public Methods

  /// <summary>
  /// Returns early when posting was never enabled, because OnStartup subscribed nothing in that
  /// case. Otherwise it unsubscribes the handlers and ends the analytics session, swallowing any
  /// error so that shutdown still succeeds.
  /// </summary>
  public Result OnShutdown(UIControlledApplication application) {
    MyLogger.Logger.AddToLog("In App.OnShutdown", false, false);
    if (!_PostData) return Result.Succeeded;

    // The session log is updated only when the Revit process count for this version reads zero.
    if (Common.RevitProcessCount(Common.RevitVersionNumber) == 0) {
      SessionLog.WriteUpdate();
    }

    DeregisterEvents(application);
    try {
      _appAnalyticsClient?.EndSession();
    } catch { }
    MyLogger.Logger.AddToLog("Out App.OnShutdown", false, false);
    return Result.Succeeded;
  }

  /// <summary>
  /// Stores the instance in ThisApp and creates the model service before reading settings. All
  /// Revit-facing setup happens only after a configured host name turns posting on.
  /// </summary>
  public Result OnStartup(UIControlledApplication application) {
    MyLogger.Logger.AddToLog("In App.OnStartup", false, false);
    ThisApp = this;
    z_ModSvc = new MyModelService();
    ShowAnalyticsOnStartup = Properties.Settings.Default.ShowOnStartup;
    DocGetWarnings = false;
    // Settings must be read before HostName is tested. A null host name leaves _PostData false,
    // and the add-in then does nothing further.
    Common.ReadSettingsFile();
    if (Common.HostName != null)
      _PostData = true;
    if (!_PostData) return Result.Succeeded;

    // These Common values must be set before InitializeAnalytics runs, because it builds
    // AutodeskAppInfo from them.
    Common.UIControlledApplication = application;
    Common.RevitVersionNumber = application.ControlledApplication.VersionNumber;
    Common.RevitVersionBuild = application.ControlledApplication.VersionBuild;
    Common.RevitLanguage = application.ControlledApplication.Language.ToString();
    Common.RevitSubVersionNumber = application.ControlledApplication.SubVersionNumber;

    // A failure in analytics must not stop event logging, so any exception here is dropped.
    try {
      InitializeAnalytics();
    } catch { }

    Common.Poster_LaunchIfClosed();
    // The UIApplication is read from the non-public m_uiapplication field by reflection.
    // HandleDocumentEvents and App_ViewActivating use Common.UIApplication to find the active
    // view. If the lookup throws, Common.UIApplication is left as it was.
    try {
      Type appType = application.GetType();
      _ = appType.GetMembers(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);
      object value = appType.InvokeMember("m_uiapplication", BindingFlags.GetField | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, application, null);
      if (value != null)
        Common.UIApplication = (UIApplication)value;
    } catch { }

    // Starts with no session records, so the first project document opened creates the session
    // file and launches the crash monitor.
    DocSessionRecords.Clear();
    RegisterEvents(application);
    MyLogger.Logger.AddToLog("Out App.OnStartup", false, false);
    return Result.Succeeded;
  }

  #endregion Public Methods

  #region Private Methods

  private void App_Initialized(object obj, Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs args) {
  }

  /// <summary>
  /// Deletes the session file when Revit's application is closing.
  /// </summary>
  private void App_Closing(object obj, ApplicationClosingEventArgs args) {
    Common.SessionFile_Delete();
  }

  /// <summary>
  /// Only task dialogs carry a message here; other dialog kinds leave TaskDialogMessage unchanged.
  /// </summary>
  private void App_DialogBoxShowing(object obj, DialogBoxShowingEventArgs args) {
    if (WatchDialogs) {
      var x = args as TaskDialogShowingEventArgs;
      if (x != null)
        TaskDialogMessage = x.Message;
    }
  }

  /// <summary>
  /// Sorts the element ids of each change under the document's session Guid and adds the total to
  /// the active view's count. A document missing from DocIds gives Guid.Empty, so its changes
  /// collect under that key. Example: 2 added, 0 deleted and 3 modified while "Level 1" is active
  /// add 5 to that view's count.
  /// </summary>
  private void App_DocumentChanged(object obj, Autodesk.Revit.DB.Events.DocumentChangedEventArgs args) {
    var centralFileName = z_ModSvc.GetCentralFileName(args.GetDocument(), out var isWorkshared);
    var docId = GetDocId(centralFileName);
    View view = args.GetDocument().ActiveView;
    int addCt = args.GetAddedElementIds().Count;
    int delCt = args.GetDeletedElementIds().Count;
    int modCt = args.GetModifiedElementIds().Count;
    int actionCt = addCt + delCt + modCt;
    if (addCt > 0)
      ElementIdsAdded_Add(docId, args.GetAddedElementIds());
    if (delCt > 0)
      ElementIdsDeleted_Add(docId, args.GetDeletedElementIds());
    if (modCt > 0)
      ElementIdsModified_Add(docId, args.GetModifiedElementIds());
    // Changes made with no active view are kept in the element lists but are not counted against
    // any view.
    if (actionCt > 0 && view != null)
      ElementChangesByView_Add(docId, view.Name, actionCt);
  }

  private void App_DocumentSynchronizingWithCentral(object obj, Autodesk.Revit.DB.Events.DocumentSynchronizingWithCentralEventArgs args) {
    HandleDocumentEvents(4, args.Document, string.Empty);
  }

  private void App_DocumentSynchronizedWithCentral(object obj, Autodesk.Revit.DB.Events.DocumentSynchronizedWithCentralEventArgs args) {
    HandleDocumentEvents(5, args.Document, string.Empty);
  }

  /// <summary>
  /// Common.IsAudit is set from this file's journal before the open is logged. Clearing z_IsOpening
  /// afterwards lets view events through again.
  /// </summary>
  private void App_DocumentOpened(object obj, Autodesk.Revit.DB.Events.DocumentOpenedEventArgs args) {
    string centralFileName = z_ModSvc.GetCentralFileName(args.Document);
    string filePath = z_ModSvc.GetJournalFile(args.Document);
    string shortFileName = z_ModSvc.GetShortFileName(centralFileName);
    Common.IsAudit = JournalReader.IsAuditing(filePath, shortFileName);
    HandleDocumentEvents(0, args.Document, string.Empty);
    z_IsOpening = false;
  }

  /// <summary>
  /// Marks the start of an open: it stamps the time used for the open duration and blocks view
  /// events until App_DocumentOpened finishes.
  /// </summary>
  private void App_DocumentOpening(object obj, Autodesk.Revit.DB.Events.DocumentOpeningEventArgs args) {
    z_DocOpenStarted = DateTime.UtcNow;
    z_IsOpening = true;
    z_IsClosing = false;
  }

  /// <summary>
  /// Sets z_IsClosing before logging, so view events raised while the document closes are ignored.
  /// </summary>
  private void App_DocumentClosing(object obj, Autodesk.Revit.DB.Events.DocumentClosingEventArgs args) {
    z_IsClosing = true;
    HandleDocumentEvents(1, args.Document, string.Empty);
  }

  /// <summary>
  /// Takes the next print job number and collects a label for each view about to print. A sheet
  /// gives its sheet number, or its name when the number is blank. For any element that is not a
  /// sheet the cast yields null, reading SheetNumber throws, and the catch falls back to the view
  /// name.
  /// </summary>
  private void App_DocumentPrinting(object obj, Autodesk.Revit.DB.Events.DocumentPrintingEventArgs args) {
    z_PrintJobID++;
    ResetPrintVars();
    var doc = args.Document;
    List<ElementId> viewSheets = new List<ElementId>();
    var viewids = args.GetViewElementIds();
    z_PrintStart = DateTime.UtcNow;
    foreach (var item in viewids) {
      Element printElement = doc.GetElement(item);
      try {
        ViewSheet vsheet = printElement as ViewSheet;
        if (string.IsNullOrWhiteSpace(vsheet.SheetNumber)) {
          z_PrintsAll.Add(vsheet.Name);
        } else {
          z_PrintsAll.Add(vsheet.SheetNumber);
        }
      } catch {
        View view = printElement as View;
        z_PrintsAll.Add(view.Name);
      }
    }
  }

  /// <summary>
  /// Collects labels for the failed views in the same way as printing did, derives the successful
  /// list from the labels gathered at printing, and writes one print log for the job. Any error in
  /// these steps drops the whole record without a message.
  /// </summary>
  private void App_DocumentPrinted(object obj, Autodesk.Revit.DB.Events.DocumentPrintedEventArgs args) {
    try {
      var doc = args.Document;
      List<ElementId> viewSheets = new List<ElementId>();
      var viewids = args.GetFailedViewElementIds();
      foreach (var item in viewids) {
        Element printElement = doc.GetElement(item);
        try {
          ViewSheet vsheet = printElement as ViewSheet;
          if (string.IsNullOrWhiteSpace(vsheet.SheetNumber)) {
            z_PrintsFail.Add(vsheet.Name);
          } else {
            z_PrintsFail.Add(vsheet.SheetNumber);
          }
        } catch {
          View view = printElement as View;
          z_PrintsFail.Add(view.Name);
        }
      }
      // A label counts as printed unless it appears in the failed list, so views that share a
      // label are all treated as failed when one of them fails.
      foreach (var item in z_PrintsAll) {
        if (z_PrintsFail.Count == 0) {
          z_PrintsOK.Add(item);
        } else if (!z_PrintsFail.Contains(item)) {
          z_PrintsOK.Add(item);
        }
      }
      var centralFileName = z_ModSvc.GetCentralFileName(doc, out var isWorkshared);
      var docId = GetDocId(centralFileName);
      var allSheets = string.Join("|", z_PrintsOK);
      var failedSheets = string.Join("|", z_PrintsFail);
      if (z_PrintsOK.Count == 0)
        allSheets = "none";
      if (z_PrintsFail.Count == 0)
        failedSheets = "none";
      // The trailing bar makes the split yield one more part than there are labels, hence the
      // minus one. For example, "A101|A102|" splits into three parts, giving 2. The "none|"
      // placeholder would give 1, so it is forced to 0 below.
      allSheets = allSheets + "|";
      failedSheets = failedSheets + "|";
      int okSheetCt = allSheets.Split('|').Length - 1;
      int failedSheetCt = failedSheets.Split('|').Length - 1;
      if (allSheets == "none|")
        okSheetCt = 0;
      if (failedSheets == "none|")
        failedSheetCt = 0;
      PrintLog.Write(doc, centralFileName, docId, z_PrintJobID, allSheets, failedSheets, okSheetCt, failedSheetCt, z_PrintStart, DateTime.UtcNow, z_IsWorkshared);
    } catch { }
  }

  /// <summary>
  /// Save-as runs the open path, so the file under its new name gets a fresh session Guid and fresh
  /// records.
  /// </summary>
  private void App_DocumentSavedAs(object obj, Autodesk.Revit.DB.Events.DocumentSavedAsEventArgs args) {
    HandleDocumentEvents(0, args.Document, string.Empty);
  }

  /// <summary>
  /// Before a save-as, the closing path runs for the current name and ends its session records.
  /// </summary>
  private void App_DocumentSavingAs(object obj, Autodesk.Revit.DB.Events.DocumentSavingAsEventArgs args) {
    HandleDocumentEvents(1, args.Document, string.Empty);
  }

  private void App_DocumentSaving(object obj, Autodesk.Revit.DB.Events.DocumentSavingEventArgs args) {
    HandleDocumentEvents(2, args.Document, string.Empty);
  }

  private void App_DocumentSaved(object obj, Autodesk.Revit.DB.Events.DocumentSavedEventArgs args) {
    HandleDocumentEvents(3, args.Document, string.Empty);
    if (!z_CrashTest)
      return;
    CrashRevit();
  }

  /// <summary>
  /// Starts timing the newly active view. Names of 100 or more characters keep only their last 100;
  /// a 130-character name keeps characters 30 to 129, matching the key built by the other view
  /// paths.
  /// </summary>
  private void App_ViewActivated(object obj, ViewActivatedEventArgs args) {
    if (z_IsOpening || z_IsClosing) return;
    z_ActivatedDocument = args.CurrentActiveView.Document.PathName;
    var viewName = args.CurrentActiveView.Name;
    var chars = viewName.Length;
    if (chars >= 100)
      viewName = viewName.Substring(chars - 100, 100);
    HandleDocumentEvents(7, args.Document, viewName);
  }

  /// <summary>
  /// Ends the view being left. Its name comes from the UI document's active view, which is still
  /// the old view, so the key matches the start time stored for it. This needs Common.UIApplication
  /// to have been set in OnStartup.
  /// </summary>
  private void App_ViewActivating(object obj, ViewActivatingEventArgs args) {
    if (z_IsOpening || z_IsClosing) return;
    z_ActivatingDocument = args.CurrentActiveView.Document.PathName;
    var viewName = Common.UIApplication.ActiveUIDocument.ActiveView.Name;
    var chars = viewName.Length;
    if (chars >= 100)
      viewName = viewName.Substring(chars - 100, 100);
    HandleDocumentEvents(6, args.Document, viewName);
  }

  /// <summary>
  /// DeregisterEvents mirrors this list, so any handler added here must also be removed there.
  /// </summary>
  private void RegisterEvents(UIControlledApplication app) {
    app.ApplicationClosing += App_Closing;
    app.ControlledApplication.ApplicationInitialized += App_Initialized;
    app.ControlledApplication.DocumentChanged += App_DocumentChanged;
    app.ControlledApplication.DocumentOpening += App_DocumentOpening;
    app.ControlledApplication.DocumentOpened += App_DocumentOpened;
    app.ControlledApplication.DocumentClosing += App_DocumentClosing;
    app.ControlledApplication.DocumentSavingAs += App_DocumentSavingAs;
    app.ControlledApplication.DocumentSavedAs += App_DocumentSavedAs;
    app.ControlledApplication.DocumentSaving += App_DocumentSaving;
    app.ControlledApplication.DocumentSaved += App_DocumentSaved;
    app.ControlledApplication.DocumentSynchronizingWithCentral += App_DocumentSynchronizingWithCentral;
    app.ControlledApplication.DocumentSynchronizedWithCentral += App_DocumentSynchronizedWithCentral;
    app.ViewActivated += App_ViewActivated;
    app.ViewActivating += App_ViewActivating;
    app.ControlledApplication.DocumentPrinting += App_DocumentPrinting;
    app.ControlledApplication.DocumentPrinted += App_DocumentPrinted;
    app.DialogBoxShowing += App_DialogBoxShowing;
  }

  private void DeregisterEvents(UIControlledApplication app) {
    app.ApplicationClosing -= App_Closing;
    app.ControlledApplication.ApplicationInitialized -= App_Initialized;
    app.ControlledApplication.DocumentChanged -= App_DocumentChanged;
    app.ControlledApplication.DocumentOpening -= App_DocumentOpening;
    app.ControlledApplication.DocumentOpened -= App_DocumentOpened;
    app.ControlledApplication.DocumentClosing -= App_DocumentClosing;
    app.ControlledApplication.DocumentSavingAs -= App_DocumentSavingAs;
    app.ControlledApplication.DocumentSavedAs -= App_DocumentSavedAs;
    app.ControlledApplication.DocumentSaving -= App_DocumentSaving;
    app.ControlledApplication.DocumentSynchronizingWithCentral -= App_DocumentSynchronizingWithCentral;
    app.ControlledApplication.DocumentSynchronizedWithCentral -= App_DocumentSynchronizedWithCentral;
    app.ControlledApplication.DocumentSaved -= App_DocumentSaved;
    app.ViewActivated -= App_ViewActivated;
    app.ViewActivating -= App_ViewActivating;
    app.ControlledApplication.DocumentPrinting -= App_DocumentPrinting;
    app.ControlledApplication.DocumentPrinted -= App_DocumentPrinted;
    app.DialogBoxShowing -= App_DialogBoxShowing;
  }

  /// <summary>
  /// Dispatches the action codes passed by the handlers, ignoring family documents. It resolves the
  /// view name, the open view count, the central file name (which also sets z_IsWorkshared) and the
  /// session Guid, then runs the branch for the action. Nothing is logged when the central file
  /// name is empty. Any exception is written to the add-in log and swallowed, so a Revit event
  /// never fails because of logging.
  /// </summary>
  private void HandleDocumentEvents(int action, Autodesk.Revit.DB.Document doc, string viewName) {
    if (doc.IsFamilyDocument)
      return;

    int openViewCt = 1;
    try {
      // this check because viewName is sometimes empty
      if (string.IsNullOrWhiteSpace(viewName)) {
        // Falls back to the active UI view and applies the same cut to the last 100 characters as
        // the view handlers.
        viewName = Common.UIApplication.ActiveUIDocument.ActiveView.Name;
        int chars = viewName.Length;
        if (chars >= 100)
          viewName = viewName.Substring(chars - 100, 100);
      }
      openViewCt = z_ModSvc.GetOpenViewCount(Common.UIApplication.ActiveUIDocument);
      if (doc == null) {
        doc = Common.UIApplication.ActiveUIDocument.Document;
      }
      var centralFileName = z_ModSvc.GetCentralFileName(doc, out z_IsWorkshared);
      // An empty DocIds means no project document is tracked yet, so the crash monitor is started
      // with this document's journal.
      if (DocIds.Count == 0) {
        string filePath = z_ModSvc.GetJournalFile(doc);
        Common.CrashMonitor_Launch(filePath);
      }

      string ultimateFile = doc.PathName;
      if (!(centralFileName == string.Empty)) {
        // This is Guid.Empty unless the file is already tracked in this session.
        Guid docId = GetDocId(centralFileName);
        var viewTypes = new List<LogViewTypeDTO>();
        if (DocIds.Count == 0) {
          Common.SessionFile_Create();
        }

        DateTime now = DateTime.UtcNow;

        // Action codes are 0 opened, 1 closing, 2 saving, 3 saved, 4 synchronizing, 5
        // synchronized, 6 view activating and 7 view activated, as in GetEventType. They are
        // compared with TELBEZORevitActivityEvents, so the numbers the handlers pass must stay in
        // line with that enum.
        switch (action) {
          // A file already tracked under this central name is removed first, so that DocIds.Add
          // below does not hit a duplicate key.
          case (int)TELBEZORevitActivityEvents.RevitOpened:
            if (docId != Guid.Empty)
              RemoveDocIdAndTimeStamp(centralFileName);
            // When no DocumentOpening came first, as after a save-as, the open timer starts now
            // and the logged duration is roughly the half-second pause below.
            if (z_DocOpenStarted == DateTime.MinValue)
              z_DocOpenStarted = DateTime.UtcNow;
            Common.SetDocDateStamp(centralFileName);
            // The record returned by Write_Document supplies the session Guid used as the key in
            // DocIds and DocSessionRecords from here on.
            LogDocSessionDTO docRecord = Write_Document(doc, centralFileName, now, z_IsWorkshared);
            docId = docRecord.ID;
            DocIds.Add(centralFileName, docId);
            DocSessionRecords.Add(docId, docRecord);
            // Starts timing the view that is active at open, so that leaving it later can report
            // how long it was shown.
            var viewVulue = docId.ToString() + viewName;
            if (z_ViewStartTimes.Count > 0) {
              if (z_ViewStartTimes.Count > 0 && z_ViewStartTimes.ContainsKey(viewVulue)) {
                z_ViewStartTimes[viewVulue] = DateTime.UtcNow;
              } else {
                z_ViewStartTimes.Add(viewVulue, DateTime.UtcNow);
              }
            } else {
              z_ViewStartTimes.Add(viewVulue, DateTime.UtcNow);
            }
            System.Threading.Thread.Sleep(500);
            LogEventDTO eventOpenClose = Create_LogEvent( doc, centralFileName, docId, 0, 0, viewName, openViewCt, 0, GetDuration(z_DocOpenStarted), now, z_IsWorkshared);
            Write_Event(eventOpenClose, z_IsWorkshared);
            LogMachineDTO machineLog = Create_LogMachine(docId, centralFileName, z_IsWorkshared);
            Write_MachineLog(machineLog, z_IsWorkshared);

            AddInLog.Write(doc, z_ModSvc, docId, centralFileName, now, z_IsWorkshared);

            viewTypes = new List<LogViewTypeDTO>();
            // Create_LogSummary also copies the summary counts into the session record before the
            // summary is posted.
            var summaryLog = Create_LogSummary(doc, centralFileName, docId, 0, now, z_IsWorkshared, out viewTypes);
            Write_SummaryLog(summaryLog, z_IsWorkshared, viewTypes);

            // write the LinkLog
            LinkLog.Write(doc, centralFileName, docId, z_IsWorkshared, z_ModSvc);

            //write warnings
            if (DocSessionRecords.Count > 0 && DocSessionRecords.ContainsKey(docId)) {
              Warnings.Clear();
              var logWarnings = z_ModSvc.GetWarnings(
                doc, docId, centralFileName, out int warningCt);
              Warnings = logWarnings;
              DocSessionRecords[docId].WarningCt = warningCt;
              ReportLog.Write(DocSessionRecords[docId], centralFileName, false, z_IsWorkshared);
            }

            // Resets the open timer so that the next open without a DocumentOpening is detected by
            // the check above.
            z_DocOpenStarted = DateTime.MinValue;
            break;

          // Writes the final report (flag true), the close event and this document's element
          // change lists, then removes its Guid from DocIds. When no tracked document remains, the
          // poster's guid file for this document is deleted.
          case (int)TELBEZORevitActivityEvents.RevitClosing:
            Common.Poster_LaunchIfClosed();
            if (DocSessionRecords.Count > 0 && DocSessionRecords.ContainsKey(docId)) {
              ReportLog.Write(DocSessionRecords[docId], centralFileName, true, z_IsWorkshared);
            }
            LogEventDTO eventClose = Create_LogEvent(doc, centralFileName, docId, 0, 1, viewName, openViewCt, 0, 0, now, z_IsWorkshared);
            Write_Event(eventClose, z_IsWorkshared);

            // Each list falls back to empty when this document has no entries in it.
            if (z_AddedElementIds.Count > 0 || z_ModifiedElementIds.Count > 0 || z_DeletedElementIds.Count > 0) {
              var added = new List<LogElementDTO>();
              var deleted = new List<LogElementDTO>();
              var modified = new List<LogElementDTO>();
              if (z_AddedElementIds.Count > 0 && z_AddedElementIds.ContainsKey(docId))
                added = z_AddedElementIds[docId];
              if (z_DeletedElementIds.Count > 0 && z_DeletedElementIds.ContainsKey(docId))
                deleted = z_DeletedElementIds[docId];
              if (z_ModifiedElementIds.Count > 0 && z_ModifiedElementIds.ContainsKey(docId))
                modified = z_ModifiedElementIds[docId];
              ElementLog.Write(docId, centralFileName, added, deleted, modified, z_IsWorkshared);
            }
            RemoveDocIdAndTimeStamp(centralFileName);
            if (DocIds.Count == 0) {
              Common.Poster_DeleteGuidFile(doc, centralFileName, docId);
            }

            break;

          // Each save advances a counter whose start time later gives the saved duration. A
          // non-workshared model uses the synchronize counter and event type, while a workshared
          // model uses the save counter and the Save type.
          case (int)TELBEZORevitActivityEvents.Save:
            int eventIdSave = 0;
            if (!z_IsWorkshared) {
              Increment_STC_ID(docId);
              if (z_STC_Ids.Count > 0 && z_STC_Ids.ContainsKey(docId)) {
                eventIdSave = z_STC_Ids[docId].Id;
              }
              LogEventDTO eventxx = Create_LogEvent(doc, centralFileName, docId, eventIdSave, (int)TELBEZORevitActivityEvents.SynchronizeWithCentral, viewName, openViewCt, 0, 0, now, z_IsWorkshared);
              Write_Event(eventxx, z_IsWorkshared);
            } else {
              Increment_Sav_ID(docId);
              if (z_SaveIds.Count > 0 && z_SaveIds.ContainsKey(docId)) {
                eventIdSave = z_SaveIds[docId].Id;
              }
              LogEventDTO eventxx = Create_LogEvent(doc, centralFileName, docId, eventIdSave, (int)TELBEZORevitActivityEvents.Save, viewName, openViewCt, 0, 0, now, z_IsWorkshared);
              Write_Event(eventxx, z_IsWorkshared);
            }
            break;

          // The duration is the seconds since the matching counter last advanced. For a
          // non-workshared model the save is logged as a finished synchronize and refreshes the
          // summary, warnings and report just as the synchronized case does. For a workshared
          // model only the saved event is written.
          case (int)TELBEZORevitActivityEvents.Saved:
            var eventId = 0;
            double duration = 0;
            if (!z_IsWorkshared) {
              if (z_STC_Ids.Count > 0 && z_STC_Ids.ContainsKey(docId)) {
                duration = GetDuration(z_STC_Ids[docId].StartTime);
                eventId = z_STC_Ids[docId].Id;
              }
              LogEventDTO syncsave = Create_LogEvent(doc, centralFileName, docId, eventId, (int)TELBEZORevitActivityEvents.SynchronizedWithCentral, viewName, openViewCt, 0, duration, now, z_IsWorkshared);
              Write_Event(syncsave, z_IsWorkshared);

              viewTypes = new List<LogViewTypeDTO>();
              var syncSummaryLog = Create_LogSummary(doc, centralFileName, docId, eventId, now, z_IsWorkshared, out viewTypes);
              Write_SummaryLog(syncSummaryLog, z_IsWorkshared, viewTypes);

              SessionRecord_UpdateSTC(docId, now, duration);
              Refresh_LastSTCs(docId, now, duration);

              //write warnings
              Write_Warnings(doc, z_IsWorkshared);
              if (z_STC_Ids.Count > 0 && z_STC_Ids.ContainsKey(docId)) {
                SessionRecord_UpdateChangeCount(docId);
              }
              if (DocSessionRecords.Count > 0 && DocSessionRecords.ContainsKey(docId)) {
                ReportLog.Write(DocSessionRecords[docId], centralFileName, false, z_IsWorkshared);
              }
            } else {
              if (z_SaveIds.Count > 0 && z_SaveIds.ContainsKey(docId)) {
                duration = GetDuration(z_SaveIds[docId].StartTime);
                eventId = z_SaveIds[docId].Id;
              }
              LogEventDTO syncsave = Create_LogEvent(doc, centralFileName, docId, eventId, (int)TELBEZORevitActivityEvents.Saved, viewName, openViewCt, 0, duration, now, z_IsWorkshared);
              Write_Event(syncsave, z_IsWorkshared);
            }
            break;

          // Advances the per-document counter; the finished event reuses this id and measures its
          // duration from the counter's start time. For example, the third synchronize of a file
          // in one session gets id 3.
          case (int)TELBEZORevitActivityEvents.SynchronizingWithCentral:
            Increment_STC_ID(docId);
            var eventId2 = 0;
            if (z_STC_Ids.Count > 0 && z_STC_Ids.ContainsKey(docId)) {
              eventId2 = z_STC_Ids[docId].Id;
            }
            LogEventDTO sync = Create_LogEvent( doc, centralFileName, docId, eventId2, (int)TELBEZORevitActivityEvents.SynchronizeWithCentral, viewName, openViewCt, 0, 0, now, z_IsWorkshared);
            Write_Event(sync, z_IsWorkshared);
            break;

          // A missing counter entry, such as a synchronize whose start was not seen, yields id 0
          // and a duration of 0.
          case (int)TELBEZORevitActivityEvents.SynchronizedWithCentral:
            double duration2 = 0;
            var eventId3 = 0;
            if (z_STC_Ids.Count > 0 && z_STC_Ids.ContainsKey(docId)) {
              eventId3 = z_STC_Ids[docId].Id;
              duration2 = GetDuration(z_STC_Ids[docId].StartTime);
            }
            LogEventDTO syncEnd = Create_LogEvent(doc, centralFileName, docId, eventId3, (int)TELBEZORevitActivityEvents.SynchronizedWithCentral, viewName, openViewCt, 0, duration2, now, z_IsWorkshared);
            Write_Event(syncEnd, z_IsWorkshared);

            viewTypes = new List<LogViewTypeDTO>();
            var summaryLogSTCEnd = Create_LogSummary(doc, centralFileName, docId, eventId3, now, z_IsWorkshared, out viewTypes);
            Write_SummaryLog(summaryLogSTCEnd, z_IsWorkshared, viewTypes);

            // Keeps only the longest synchronize in the session record and recomputes the session
            // hours, while LastSTCs always takes the latest one.
            SessionRecord_UpdateSTC(docId, now, duration2);
            Refresh_LastSTCs(docId, now, duration2);

            //write warnings
            Write_Warnings(doc, z_IsWorkshared);
            if (z_STC_Ids.Count > 0 && z_STC_Ids.ContainsKey(docId)) {
              SessionRecord_UpdateChangeCount(docId);
            }
            if (DocSessionRecords.Count > 0 && DocSessionRecords.ContainsKey(docId)) {
              ReportLog.Write(DocSessionRecords[docId], centralFileName, false, z_IsWorkshared);
            }
            break;

          // Ends the view being left by logging ViewDeactivated with the seconds since its start
          // and the element changes counted against it, then zeroes that count. The view counter
          // advances on every activation, even when no start time was stored and nothing is
          // logged.
          case (int)TELBEZORevitActivityEvents.Viewing:
            Increment_Vw_ID(docId);
            var keyString = docId.ToString() + viewName;
            if (z_ViewStartTimes.Count > 0 && z_ViewStartTimes.ContainsKey(keyString)) {
              var number = z_ViewStartTimes[keyString];
              var seconds = GetDuration(number); int elementChanges = ElementChangesByView_Get(docId, viewName);
              // Increment_Vw_ID has just run, so z_ViewIds holds this document at this point.
              LogEventDTO viewEnd = Create_LogEvent(doc, centralFileName, docId, z_ViewIds[docId].Id, (int)TELBEZORevitActivityEvents.ViewDeactivated, viewName, openViewCt, elementChanges, seconds, now, z_IsWorkshared);
              Write_Event(viewEnd, z_IsWorkshared);
            }
            ElementChangesByView_Clear(docId, viewName);
            break;

          // Starts or restarts the timer for the view now shown; nothing is written until that
          // view is left.
          case (int)TELBEZORevitActivityEvents.Viewed:
            var viewKeyString = docId.ToString() + viewName;
            if (z_ViewStartTimes.Count > 0 && z_ViewStartTimes.ContainsKey(viewKeyString)) {
              z_ViewStartTimes[viewKeyString] = DateTime.UtcNow;
            } else {
              z_ViewStartTimes.Add(viewKeyString, DateTime.UtcNow);
            }
            break;
        }
      }
    } catch (Exception ex) {
      MyLogger.Logger.AddToLog("App.handleDocumentEvents(). " + ex.Message, true, false);
    }
  }

  private void ResetPrintVars() {
    z_PrintsAll.Clear();
    z_PrintsFail.Clear();
    z_PrintsOK.Clear();
  }

  /// <summary>
  /// Count of added entries for a document; a missing key throws inside and gives 0. GetDeleted and
  /// GetModified follow the same pattern.
  /// </summary>
  private int GetAdded(Guid docId) {
    try {
      return z_AddedElementIds[docId].Count;
    } catch {
      return 0;
    }
  }

  private int GetDeleted(Guid docId) {
    try {
      return z_DeletedElementIds[docId].Count;
    } catch {
      return 0;
    }
  }

  private int GetModified(Guid docId) {
    try {
      return z_ModifiedElementIds[docId].Count;
    } catch {
      return 0;
    }
  }

  /// <summary>
  /// Keeps the longest synchronize seen: the time and duration are replaced only when the new
  /// duration is at least the stored one. Session hours are the time since the record's
  /// DocDateTime; for example, 5,400,000 ms gives 1.5 hours.
  /// </summary>
  private void SessionRecord_UpdateSTC(Guid docId, DateTime actionDate, double duration) {
    if (DocSessionRecords.Count > 0 && DocSessionRecords.ContainsKey(docId)) {
      if (duration >= DocSessionRecords[docId].STCDuration) {
        DocSessionRecords[docId].STCDateTime = actionDate;
        DocSessionRecords[docId].STCDuration = duration;
      }
      double hours = (actionDate - DocSessionRecords[docId].DocDateTime).TotalMilliseconds / 3600000.0;
      DocSessionRecords[docId].SessionHours = hours;
    }
  }

  /// <summary>
  /// Stores the latest synchronize time and duration as strings whatever their length, unlike the
  /// longest-only session record.
  /// </summary>
  private void Refresh_LastSTCs(Guid docId, DateTime actionDate, double duration) {
    if (LastSTCs.ContainsKey(docId)) {
      LastSTCs[docId] = new MyPair { Key = actionDate.ToString(), Value = duration.ToString() };
    } else {
      LastSTCs.Add(docId, new MyPair { Key = actionDate.ToString(), Value = duration.ToString() });
    }
  }

  /// <summary>
  /// Copies the lengths of the element lists into the session record, so each count includes
  /// repeated changes to the same element.
  /// </summary>
  private void SessionRecord_UpdateChangeCount(Guid docId) {
    if (DocSessionRecords.Count > 0 && DocSessionRecords.ContainsKey(docId)) {
      DocSessionRecords[docId].ElemAddedCt = GetAdded(docId);
      DocSessionRecords[docId].ElemDeletedCt = GetDeleted(docId);
      DocSessionRecords[docId].ElemModifiedCt = GetModified(docId);
    }
  }

  /// <summary>
  /// Returns the seconds from startTime to now in UTC. Callers store their start times with
  /// DateTime.UtcNow to match.
  /// </summary>
  private double GetDuration(DateTime startTime) {
    try {
      TimeSpan ts = DateTime.UtcNow - startTime;
      return ts.TotalSeconds;
    } catch {
      return 0;
    }
  }

  /// <summary>
  /// Returns Guid.Empty when the file is not tracked or DocIds is null.
  /// </summary>
  internal Guid GetDocId(string centralFileName) {
    Guid docId = Guid.Empty;
    try {
      if (DocIds == null) { return Guid.Empty; }
      if (DocIds.Count > 0 && DocIds.ContainsKey(centralFileName))
        docId = DocIds[centralFileName];
    } catch {
    }
    return docId;
  }

  /// <summary>
  /// Also drops the date stamp that Common keeps for the file, which SetDocDateStamp set on open.
  /// </summary>
  private void RemoveDocIdAndTimeStamp(string centralFileName) {
    if (DocIds.Count > 0 && DocIds.ContainsKey(centralFileName))
      _ = DocIds.Remove(centralFileName);
    if (Common.DocDateStamps.ContainsKey(centralFileName)) {
      _ = Common.DocDateStamps.Remove(centralFileName);
    }
  }

  /// <summary>
  /// Creates the document's list on first use and appends one entry per id with the current UTC
  /// time; errors are swallowed. The deleted and modified variants below follow the same pattern.
  /// </summary>
  private void ElementIdsAdded_Add(Guid docId, ICollection<ElementId> elementIds) {
    if (elementIds.Count == 0) return;
    try {
      if (z_AddedElementIds.Count == 0 || !z_AddedElementIds.ContainsKey(docId))
        z_AddedElementIds.Add(docId, new List<LogElementDTO>());
      foreach (Autodesk.Revit.DB.ElementId item in elementIds)
        z_AddedElementIds[docId].Add(new LogElementDTO() {
          ElementId = item.IntegerValue, LogDateTime = DateTime.UtcNow, ActionType = (int)ElemActionType.Added
        });
    } catch { }
  }

  private void ElementIdsDeleted_Add(Guid docId, ICollection<ElementId> elementIds) {
    if (elementIds.Count == 0) return;
    try {
      if (z_DeletedElementIds.Count == 0 || !z_DeletedElementIds.ContainsKey(docId))
        z_DeletedElementIds.Add(docId, new List<LogElementDTO>());
      foreach (Autodesk.Revit.DB.ElementId item in elementIds)
        z_DeletedElementIds[docId].Add(new LogElementDTO() {
          ElementId = item.IntegerValue, LogDateTime = DateTime.UtcNow, ActionType = (int)ElemActionType.Deleted
        });
    } catch { }
  }

  private void ElementIdsModified_Add(Guid docId, ICollection<ElementId> elementIds) {
    if (elementIds.Count == 0) return;
    try {
      if (z_ModifiedElementIds.Count == 0 || !z_ModifiedElementIds.ContainsKey(docId))
        z_ModifiedElementIds.Add(docId, new List<LogElementDTO>());
      foreach (Autodesk.Revit.DB.ElementId item in elementIds)
        z_ModifiedElementIds[docId].Add(new LogElementDTO() {
          ElementId = item.IntegerValue, LogDateTime = DateTime.UtcNow, ActionType = (int)ElemActionType.Modified
        });
    } catch { }
  }

  /// <summary>
  /// The first call for a document stores id 1, and each later call stores the previous id plus one
  /// with a new start time. The whole struct is replaced because the dictionary indexer returns a
  /// copy of it. Increment_Sav_ID and Increment_Vw_ID follow the same pattern.
  /// </summary>
  private void Increment_STC_ID(Guid docId) {
    if (z_STC_Ids.Count == 0) {
      z_STC_Ids.Add(docId, new EventIdAndTime(1, DateTime.UtcNow));
      return;
    }
    if (!z_STC_Ids.ContainsKey(docId)) {
      z_STC_Ids.Add(docId, new EventIdAndTime(1, DateTime.UtcNow));
      return;
    }
    int val = z_STC_Ids[docId].Id + 1;
    EventIdAndTime eid = new EventIdAndTime(val, DateTime.UtcNow);
    z_STC_Ids[docId] = eid;
  }

  private void Increment_Sav_ID(Guid docId) {
    if (z_SaveIds.Count == 0) {
      z_SaveIds.Add(docId, new EventIdAndTime(1, DateTime.UtcNow));
      return;
    }
    if (!z_SaveIds.ContainsKey(docId)) {
      z_SaveIds.Add(docId, new EventIdAndTime(1, DateTime.UtcNow));
      return;
    }
    int val = z_SaveIds[docId].Id + 1;
    EventIdAndTime eid = new EventIdAndTime(val, DateTime.UtcNow);
    z_SaveIds[docId] = eid;
  }

  private void Increment_Vw_ID(Guid docId) {
    if (z_ViewIds.Count == 0) {
      z_ViewIds.Add(docId, new EventIdAndTime(1, DateTime.UtcNow));
      return;
    }
    if (!z_ViewIds.ContainsKey(docId)) {
      z_ViewIds.Add(docId, new EventIdAndTime(1, DateTime.UtcNow));
      return;
    }
    int val = z_ViewIds[docId].Id + 1;
    EventIdAndTime eid = new EventIdAndTime(val, DateTime.UtcNow);
    z_ViewIds[docId] = eid;
  }

  /// <summary>
  /// Pairs a per-document event counter with the time it last advanced.
  /// </summary>
  private struct EventIdAndTime {
    public int Id;
    public DateTime StartTime;

    public EventIdAndTime(int id, DateTime start) {
      Id = id;
      StartTime = start;
    }
  }

  /// <summary>
  /// Creates the document's view map on first use, adds a new view with its count, or adds to an
  /// existing total. For example, 3 and then 4 changes in "Level 1" leave 7.
  /// </summary>
  private void ElementChangesByView_Add(Guid docId, string viewTypeAndName, int count) {
    try {
      if (z_ElementChangesByView.Count == 0 || !z_ElementChangesByView.ContainsKey(docId)) {
        Dictionary<string, int> vals = new Dictionary<string, int> { { viewTypeAndName, count } };
        z_ElementChangesByView.Add(docId, vals);
      } else if (z_ElementChangesByView[docId].Count > 0 && !z_ElementChangesByView[docId].ContainsKey(viewTypeAndName)) {
        z_ElementChangesByView[docId].Add(viewTypeAndName, count);
      } else {
        z_ElementChangesByView[docId][viewTypeAndName] = z_ElementChangesByView[docId][viewTypeAndName] + count;
      }
    } catch { }
  }

  /// <summary>
  /// Sets the view's count to zero, creating the entry if it is missing; nothing happens when the
  /// document has no map or the map is empty.
  /// </summary>
  private void ElementChangesByView_Clear(Guid docId, string viewTypeAndName) {
    if (z_ElementChangesByView.Count == 0) return;
    try {
      if (!z_ElementChangesByView.ContainsKey(docId)) return;
      if (z_ElementChangesByView[docId].Count == 0) return;
      z_ElementChangesByView[docId][viewTypeAndName] = 0;
    } catch { }
  }

  /// <summary>
  /// Returns 0 for any unknown document or view.
  /// </summary>
  private int ElementChangesByView_Get(Guid docId, string viewTypeAndName) {
    if (z_ElementChangesByView.Count == 0) return 0;
    try {
      if (!z_ElementChangesByView.ContainsKey(docId))
        return 0;
      else if (z_ElementChangesByView[docId].Count == 0)
        return 0;
      else if (!z_ElementChangesByView[docId].ContainsKey(viewTypeAndName))
        return 0;
      else
        return z_ElementChangesByView[docId][viewTypeAndName];
    } catch {
      return 0;
    }
  }

  /// <summary>
  /// Errors are logged and a blank record is returned, so the open branch still takes an ID from
  /// it.
  /// </summary>
  private LogDocSessionDTO Write_Document(Autodesk.Revit.DB.Document doc, string centralFileName, DateTime actionDate, bool isWorkshared) {
    LogDocSessionDTO sessionRecord = new LogDocSessionDTO();
    try {
      sessionRecord = DocumentLog.Write(z_ModSvc, doc, centralFileName, GetDuration(z_DocOpenStarted), actionDate, isWorkshared);
    } catch (Exception ex) {
      MyLogger.Logger.AddToLog("In App.Write_Document(). " + ex.Message, true, false);
    }
    return sessionRecord;
  }

  /// <summary>
  /// Callers do not wait for this async void method, and exceptions are logged here. The summary is
  /// always posted; the view type list only when its hash differs from the last one posted for this
  /// session.
  /// </summary>
  private async void Write_SummaryLog(LogSummaryDTO log, bool isWorkshared, List<LogViewTypeDTO> views) {
    try {
      await Common.Poster_WriteJsonAsync(log, "LogSummaryDTO", log.DocSessionID, isWorkshared);
      var checkVT = ViewTypesCheck(views, log.DocSessionID);
      if (checkVT)
        await Common.Poster_WriteJsonAsync(views, "LogViewTypeDTO", log.DocSessionID, isWorkshared);
    } catch (Exception ex) {
      MyLogger.Logger.AddToLog("In Write_Event(). " + ex.Message, true, false);
    }
  }

  /// <summary>
  /// The service fills the summary and returns the view types, which are also stored on
  /// ThisApp.ViewTypes and copied into the session record. On error the views stay empty and the
  /// summary is blank.
  /// </summary>
  private LogSummaryDTO Create_LogSummary(Autodesk.Revit.DB.Document doc, string centralFileName, Guid docId, int eventId, DateTime summaryDate, bool isWorkshared, out List<LogViewTypeDTO> views) {
    string templateSetId = string.Empty;
    string templateSetName = string.Empty;
    LogSummaryDTO sumLog = new LogSummaryDTO();
    views = new List<LogViewTypeDTO>();
    try {

      views = z_ModSvc.GetSummary(doc, centralFileName, docId, eventId, summaryDate, isWorkshared, out sumLog);
      ThisApp.ViewTypes = views;

      if (ThisApp.DocSessionRecords.Count > 0 && ThisApp.DocSessionRecords.ContainsKey(docId)) {
        Session_UpdateSummary(docId, sumLog);
      }

    } catch (Exception ex) {
      MyLogger.Logger.AddToLog("In SummaryLog.Write(). " + ex.Message, true, false);
    }
    return sumLog;
  }

  /// <summary>
  /// Posts the event without the caller waiting for it; failures only reach the add-in log.
  /// </summary>
  private async void Write_Event(LogEventDTO log, bool isWorkshared) {
    try {
      await Common.Poster_WriteJsonAsync(log, "LogEventDTO", log.DocSessionID, isWorkshared);
    } catch (Exception ex) {
      MyLogger.Logger.AddToLog("In Write_Event(). " + ex.Message, true, false);
    }
  }

  /// <summary>
  /// The event name is the enum name of eventType, and the category comes from GetEventType.
  /// Workset counts are filled only for code 5 on a workshared model; in every other case the
  /// active workset is reported as "none". An error leaves the record partly filled.
  /// </summary>
  private LogEventDTO Create_LogEvent(Autodesk.Revit.DB.Document doc, string centralFileName, Guid docId, int eventId, int eventType, string viewName, int openViews, int actionCt, double duration, DateTime eventDate, bool isWorkshared) {
    string error = string.Empty;
    LogEventDTO newLog = new LogEventDTO();
    TELBEZORevitActivityEvents cevent = (TELBEZORevitActivityEvents)eventType;
    try {
      newLog.DocSessionID = docId;
      newLog.EventId = eventId;
      newLog.EventType = GetEventType(eventType);
      newLog.EventName = cevent.ToString();
      newLog.EventDateTime = eventDate;
      newLog.EventDuration = duration;
      newLog.ViewName = viewName ?? AppStrings.UNKNOWN;
      newLog.OpenViewCt = openViews;
      newLog.ActionCt = actionCt;
      newLog.ActiveWorksetName = "none";
      if (eventType == 5 & isWorkshared) {
        WorksetInfo wksetInfo = new WorksetInfo();
        wksetInfo = z_ModSvc.GetWorksetStatus(doc);
        newLog.ActiveWorksetName = wksetInfo.ActiveWorksetName;
        newLog.FamilyWorksetOpenCt = wksetInfo.FamilyWorksetOpenCt;
        newLog.FamilyWorksetEditCt = wksetInfo.FamilyWorksetEditCt;
        newLog.StandardWorksetOpenCt = wksetInfo.StandardWorksetOpenCt;
        newLog.StandardWorksetEditCt = wksetInfo.StandardWorksetEditCt;
        newLog.UserWorksetOpenCt = wksetInfo.UserWorksetOpenCt;
        newLog.UserWorksetEditCt = wksetInfo.UserWorksetEditCt;
        newLog.ViewWorksetOpenCt = wksetInfo.ViewWorksetOpenCt;
        newLog.ViewWorksetEditCt = wksetInfo.ViewWorksetEditCt;
      }
    } catch (Exception ex) {
      MyLogger.Logger.AddToLog("In EventLog.Write(). " + ex.Message, true, false);
    }
    return newLog;
  }

  private async void Write_MachineLog(LogMachineDTO log, bool isWorkshared) {
    try {
      await Common.Poster_WriteJsonAsync(log, "LogMachineDTO", log.DocSessionID, isWorkshared);
    } catch (Exception ex) {
      MyLogger.Logger.AddToLog("In MachineLog.Write(). " + ex.Message, true, false);
    }
  }

  /// <summary>
  /// Any error from the service is swallowed and an empty machine record is returned.
  /// </summary>
  private LogMachineDTO Create_LogMachine(Guid DocSessionID, string centralFileName, bool isWorkshared) {
    LogMachineDTO newLog = new LogMachineDTO();

    try {
      newLog = z_ModSvc.GetMachinLog(DocSessionID, centralFileName, isWorkshared);
    } catch { }
    return newLog;
  }

  /// <summary>
  /// Fetches the warnings and updates the count on ThisApp and in the session record. It then posts
  /// the list, and a grouped summary of it, only when the list's hash has changed for this
  /// document. Posting finishes after the caller has moved on, and failures are only logged.
  /// </summary>
  private async void Write_Warnings(Autodesk.Revit.DB.Document doc, bool isWorkshared) {
    try {
      Guid docId = Guid.Empty;
      string centralFile = string.Empty;
      List<LogWarningDTO> logWarnings = new List<LogWarningDTO>();

      centralFile = z_ModSvc.GetCentralFileName(doc, out var isWS);
      docId = GetDocId(centralFile);
      logWarnings = z_ModSvc.GetWarnings(doc, docId, centralFile, out int warningCt);
      ThisApp.Warnings = logWarnings;
      ThisApp.WarningCt = warningCt.ToString();

      if (DocSessionRecords.ContainsKey(docId)) {
        DocSessionRecords[docId].WarningCt = warningCt;
      }

      bool test = false;
      if (logWarnings.Count > 0) {
        bool check = WarningsCheck(logWarnings, docId);
        if (check) {
          test = await Common.Poster_WriteJsonAsync(logWarnings, "LogWarningDTO", docId, isWorkshared);
        }
        if (check) {
          List<LogWarningSummaryDTO> logWarnings2 = new List<LogWarningSummaryDTO>();
          logWarnings2 = WarningsSummarize(logWarnings);

          if (logWarnings2.Count > 0) {
            test = await Common.Poster_WriteJsonAsync(logWarnings2, "LogWarningSummaryDTO", docId, isWorkshared);
          }
        }
      }
    } catch (Exception ex) {
      MyLogger.Logger.AddToLog("In App.Write_Warnings(). " + ex.Message, true, false);
    }
  }

  private async Task Write_Warnings_Complete() {
    await Task.Run(async () => {
      await Task.Delay(1000);
    });
  }

  private async void CrashRevit() {
    await CrashRevitAsync();
  }

  private async Task CrashRevitAsync() {
    await Task.Run(async () => {
      z_WarningsCmdId = RevitCommandId.LookupPostableCommandId(PostableCommand.ViewElementProperties);

      Common.UIApplication.PostCommand(z_WarningsCmdId);

      await Task.Delay(3000);
    });
    System.Windows.Forms.SendKeys.SendWait("{ENTER}");
  }

  /// <summary>
  /// Returns true and stores the hash when a document has no hash yet or its hash has changed;
  /// returns false when the hash is unchanged.
  /// </summary>
  private bool WarningsCheck(List<LogWarningDTO> warnings, Guid docId) {
    bool rep = false;
    var hash = Common.ComputeWarningsHash(warnings);
    if (DocWarnings.Count == 0) {
      DocWarnings.Add(docId, hash);
      rep = true;
    } else {
      if (!DocWarnings.ContainsKey(docId)) {
        DocWarnings.Add(docId, hash);
        rep = true;
      } else {
        if (DocWarnings[docId] == hash) {
          rep = false;
        } else {
          DocWarnings[docId] = hash;
          rep = true;
        }
      }
    }
    return rep;
  }

  /// <summary>
  /// Merges runs of consecutive warnings that share a description into one summary, with the
  /// element ids joined by ";". Only adjacent items merge: descriptions A, A, B, A give A with two
  /// ids, then B, then A again.
  /// </summary>
  private List<LogWarningSummaryDTO> WarningsSummarize(List<LogWarningDTO> logWarnings) {
    var logWarnings2 = new List<LogWarningSummaryDTO>();
    try {
      var temp = string.Empty;
      var desc = string.Empty;
      var ids = string.Empty;
      for (int i = 0; i < logWarnings.Count; i++) {
        LogWarningDTO item = logWarnings[i];
        desc = item.Description;
        if (i == 0) { temp = desc; }
        if (desc == temp) {
          if (i == 0) {
            ids = item.ElementId.ToString();
          } else {
            ids = ids + ";" + item.ElementId.ToString();
          }
        } else {
          // A run ends at the first differing description, and its summary takes the session Guid
          // of the item that starts the next run.
          LogWarningSummaryDTO log2 = new LogWarningSummaryDTO() {
            Description = temp,
            ElementIds = ids,
            LogDateTime = DateTime.UtcNow,
          };
          log2.DocSessionID = item.DocSessionID;
          logWarnings2.Add(log2);
          ids = item.ElementId.ToString();
        }
        temp = desc;
      }
      // Emits the final run, which the loop never writes out.
      if (logWarnings.Count > 0) {
        LogWarningSummaryDTO last = new LogWarningSummaryDTO() {
          Description = temp,
          ElementIds = ids,
          LogDateTime = DateTime.UtcNow,
        };
        last.DocSessionID = logWarnings[logWarnings.Count - 1].DocSessionID;
        logWarnings2.Add(last);
      }
    } catch { }
    return logWarnings2;
  }

  /// <summary>
  /// Same hash comparison as WarningsCheck, applied to view type lists through DocViewTypes.
  /// </summary>
  private static bool ViewTypesCheck(List<LogViewTypeDTO> views, Guid docId) {
    bool rep = false;
    var hash = Common.ComputeViewsHash(views);
    if (DocViewTypes.Count == 0) {
      DocViewTypes.Add(docId, hash);
      rep = true;
    } else {
      if (!DocViewTypes.ContainsKey(docId)) {
        DocViewTypes.Add(docId, hash);
        rep = true;
      } else {
        if (DocViewTypes[docId] == hash) {
          rep = false;
        } else {
          DocViewTypes[docId] = hash;
          rep = true;
        }
      }
    }
    return rep;
  }

  /// <summary>
  /// Copies the counts from a fresh summary into the session record, so ReportLog.Write reports
  /// current values.
  /// </summary>
  private static void Session_UpdateSummary(Guid docId, LogSummaryDTO summary) {
    if (ThisApp.DocSessionRecords.ContainsKey(docId)) {
      ThisApp.DocSessionRecords[docId].PhaseCt = summary.PhaseCt;
      ThisApp.DocSessionRecords[docId].DesOptCt = summary.DesOptCt;
      ThisApp.DocSessionRecords[docId].ViewCt = summary.ViewCt;
      ThisApp.DocSessionRecords[docId].ViewFilterCt = summary.ViewFilterCt;
      ThisApp.DocSessionRecords[docId].GroupCt = summary.GroupCt;
      ThisApp.DocSessionRecords[docId].FamilyCt = summary.FamilyCt;
      ThisApp.DocSessionRecords[docId].InstanceCt = summary.InstanceCt;
      ThisApp.DocSessionRecords[docId].UnplacedFamilyCt = summary.UnplacedFamilyCt;
      ThisApp.DocSessionRecords[docId].InPlaceCt = summary.InPlaceCt;
      ThisApp.DocSessionRecords[docId].UnPlacedRoomCt = summary.UnPlacedRoomCt;
      ThisApp.DocSessionRecords[docId].UnenclosedRoomCt = summary.UnenclosedRoomCt;
      ThisApp.DocSessionRecords[docId].PlacedRoomCt = summary.PlacedRoomCt;
      ThisApp.DocSessionRecords[docId].UnPlacedSpaceCt = summary.UnPlacedSpaceCt;
      ThisApp.DocSessionRecords[docId].UnenclosedSpaceCt = summary.UnenclosedSpaceCt;
      ThisApp.DocSessionRecords[docId].PlacedSpaceCt = summary.PlacedSpaceCt;
      ThisApp.DocSessionRecords[docId].MaterialCt = summary.MaterialCt;
      ThisApp.DocSessionRecords[docId].LevelCt = summary.LevelCt;
    }
  }

  /// <summary>
  /// Returns the first PNG frame of the named manifest resource, or null when no resource matches
  /// the name.
  /// </summary>
  internal static ImageSource GetEmbeddedResourceImage(string embeddedPath) {
    Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedPath);
    PngBitmapDecoder bitmapDecoder = null;
    if (stream != null) {
      bitmapDecoder = new PngBitmapDecoder(
                      stream,
                      BitmapCreateOptions.PreservePixelFormat,
                      BitmapCacheOption.Default);
    }
    BitmapFrame bf = null;
    if (bitmapDecoder != null) {
      bf = bitmapDecoder.Frames[0];
    }
    return bf;
  }

  /// <summary>
  /// Each pair of action codes shares one category; any other code yields a single space.
  /// </summary>
  private static string GetEventType(int eventCode) {
    switch (eventCode) {
      case 0:
        return "OpenClose";

      case 1:
        return "OpenClose";

      case 2:
        return "Save";

      case 3:
        return "Save";

      case 4:
        return "STC";

      case 5:
        return "STC";

      case 6:
        return "View";

      case 7:
        return "View";

      default:
        return " ";
    }
  }

  /// <summary>
  /// Copies the stored latest synchronize for a document into the display properties, or "na" when
  /// there is none.
  /// </summary>
  private void Refresh_STCs(Guid docId) {
    if (ThisApp.LastSTCs.ContainsKey(docId)) {
      LastSTCDateTime = ThisApp.LastSTCs[docId].Key;
      LastSTCDuration = ThisApp.LastSTCs[docId].Value;
    } else {
      LastSTCDateTime = "na";
      LastSTCDuration = "na";
    }
  }

  private void RefreshVports(IMyModelService svc, Autodesk.Revit.DB.Document doc) {
    var report = new List<MyVport>();
    Vports = report;
    report = svc.GetVports(doc);
    Vports = report;
  }

  /// <summary>
  /// For paths containing the marker string checked here, the local file is looked up in the
  /// journal and its first and last characters are removed before use. The new collection goes
  /// through the ExternalLinks setter, which also refreshes LinkCt.
  /// </summary>
  private void RefreshLinks(IMyModelService svc, Autodesk.Revit.DB.Document doc, string centralFile, Guid sessionId) {
    string localFile = doc.PathName;
    if (localFile.Contains("BIM 360")) {
      string fileAndPath = JournalReader.GetLocalFileOfC4R(svc.GetJournalFile(doc), svc.GetShortFileName(localFile));
      fileAndPath = fileAndPath.Substring(1, fileAndPath.Length - 2);
      localFile = fileAndPath;
    }
    var report = svc.GetLinks(doc, centralFile, sessionId, localFile);
    var publish = new ObservableCollection<LogLinkDTO>();
    foreach (var item in report) {
      publish.Add(item);
    }
    ExternalLinks = publish;
  }

  #endregion Private Methods

  #region INotifyPropertyChanged implementation.

  // The only member of the INotifyPropertyChanged interface.
  public event PropertyChangedEventHandler? PropertyChanged;

  // Called when a new value is assigned to a data model's property.
  protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
    // Copying the delegate first means a handler removed between the null check and the call
    // cannot cause a null invocation.
    PropertyChangedEventHandler handler = PropertyChanged;
    handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
  }

  #endregion INotifyPropertyChanged implementation.

  #region Analytics

  /// <summary>
  /// Builds the app, product, Revit and user information and starts an analytics session. A failed
  /// sign-in lookup leaves the user information null, but the client is still created. Every
  /// failure is only logged, so startup continues.
  /// </summary>
  private void InitializeAnalytics() {
    MyLogger.Logger.AddToLog("In App.InitializeAnalytics", false, false);
    try {
      // Setup the analytics client
      var execassembly = Assembly.GetExecutingAssembly().Location;
      var productVersion = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(execassembly);
      TelbezoAppInfo telbezoAppInfo = new(
                                        AddIn.ToolId,
                                        AddIn.ApplicationDisplayName,
                                        productVersion
  );

      TelbezoProductInfo productInfo = new(AddIn.ProductData.Id, AddIn.ProductData.Name, productVersion);
      AutodeskAppInfo autodeskAppInfo = new(
                                          Common.RevitVersionNumber, Common.RevitSubVersionNumber, Common.RevitVersionBuild, Common.RevitLanguage);
      TelbezoUserInfo telbezoUserInfo;

      try {
        var auth = new AddInAuthentication(AddIn.AddInAuthenticationKey, AuthenticationEnvironment.Production);
        var user = auth.GetSignedInUser();
        var telbezoOrgInfo = new TelbezoOrganizationInfo(user.OrganizationId, user.OrganizationName);
        telbezoUserInfo = new TelbezoUserInfo(user.Id, user.Email, user.DisplayName, telbezoOrgInfo);
      } catch {
        telbezoUserInfo = null;
        MyLogger.Logger.AddToLog("TelbezoUserInfo failed", true, false);
      }

      try {
        _appAnalyticsClient = new AppAnalyticsClient(
                          AddIn.AppAnalyticsAuthenticationKey,
                          telbezoAppInfo,
                          productInfo,
                          autodeskAppInfo,
                          telbezoUserInfo
                      );
        _appAnalyticsClient.StartSession();
      } catch {
        MyLogger.Logger.AddToLog("Analytics call failed", true, false);
      }
    } catch {
    } finally {
      MyLogger.Logger.AddToLog("Out App.InitializeAnalytics", false, false);
    }
  }

  #endregion Analytics
}
