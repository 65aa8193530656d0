/*
 * Turns Revit application, document, view, print and dialog events into activity log records, one
 * session per open model. On startup it requires a non-null license lookup, caches Revit version
 * data and the UIApplication (read by reflection), starts an analytics session and subscribes the
 * handlers; on shutdown it unsubscribes them and ends the session. Every document and view handler
 * funnels into DocWritePostEventFunction with a numeric event code. That method resolves a session
 * Guid stored in DocIds under the central file path, created by code 0 and removed by code 1.
 * Per-session dictionaries collect element changes, per-view action counts, save and sync counters
 * and view activation times, which later events read to build event, element, summary and warning
 * records sent through Common.SendLogAsync without being awaited.
 */
#region Namespaces
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.DB.Events;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Reflection;
using System.Collections.Generic;
using TELBEZO.PAL.Models;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using TELBEZO.Revit.Shared;
using TELBEZO.Util.DebugTools;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#endregion

namespace TELBEZO.RET.ProjectActivityLogger
{
    /// <summary>
    /// Revit add-in entry point and shared state holder. Other code reaches the live instance
    /// through the static app field and binds to its public data properties; INotifyPropertyChanged
    /// is raised only by RefreshType and OnPropertyChanged.
    /// </summary>
    public class App : IExternalApplication, INotifyPropertyChanged
    {
        #region Private Variables
        /// <summary>
        /// Set to this instance at the start of OnStartup. WriteViewSummaryLog,
        /// WriteWarningLogAsync and the static UpdateDocSummaryRecord reach session data through
        /// it, so it must be assigned before any handler is subscribed.
        /// </summary>
        internal static App app = null;                      // Define an application object

        /// <summary>
        /// Stays null when InitializeAnalyticsClient fails before construction, which is why
        /// OnShutdown calls EndSession through the null-conditional operator inside its own try.
        /// </summary>
        private TELBEZO.Analytics.Shared.IAppAnalyticsClient _analyticsClient;

        /// <summary>
        /// Becomes true only when the license lookup in OnStartup returns non-null; while false,
        /// OnStartup returns before subscribing any handler and OnShutdown returns before
        /// unsubscribing.
        /// </summary>
        internal bool ThisAppStarted = false;
        /// <summary>
        /// Gate for DialogBoxShowing: while false, dialog messages are not copied into PopUpTitle.
        /// </summary>
        internal bool CapturePopUpMessages = false;
        /// <summary>
        /// Receives the message text of the last task dialog shown while CapturePopUpMessages is
        /// true.
        /// </summary>
        internal string PopUpTitle = "";

        /// <summary>
        /// Loaded from the ShowOnStartup user setting in OnStartup.
        /// </summary>
        internal bool ShowRibbonPaneOnStart = false;              // Show the ribbon pane toggle button will be highlighted

        internal static RevitWindowHandle revitWindowHandle = null;

        /// <summary>
        /// Starts true and is set true again by every DocumentOpening, so view activations fired
        /// while a model loads are ignored; DocumentOpened clears it after the open has been
        /// logged.
        /// </summary>
        bool isDocIntro = true;
        /// <summary>
        /// Set by DocumentClosing so that view changes Revit fires while closing produce no view
        /// records; cleared again by the next DocumentOpening.
        /// </summary>
        bool isDocClose = false;
        /// <summary>
        /// Receives the document path name, not a view name, each time a view is about to be left.
        /// </summary>
        string activeView = "";
        /// <summary>
        /// Receives the path name of the document whose view was just activated.
        /// </summary>
        string activeDoc = "";
        /// <summary>
        /// Overwritten as the out argument of GetCentralFileName on every DocWritePostEventFunction
        /// call, so it reflects the last logged document; the print handler passes this same value
        /// rather than checking the printed document.
        /// </summary>
        bool isWorkShared = false;

        /// <summary>
        /// Created in OnStartup; every handler uses it for central paths, view counts, warnings,
        /// summaries and workset data.
        /// </summary>
        IMyModelService _myModelService;

        /// <summary>
        /// Holds the command id looked up and posted by PostXRefCommandAsync.
        /// </summary>
        private Autodesk.Revit.UI.RevitCommandId CommandId01;

        /// <summary>
        /// Readonly and initialised false, so the post-save call to DeselectElements runs only if
        /// this initializer is changed.
        /// </summary>
        private readonly bool deselectElements = false;

        /// <summary>
        /// Key is the session Guid text directly followed by the view name; value is the UTC time
        /// that view was last activated. Code 0 and code 7 write it, and code 6 reads it to compute
        /// seconds spent in the view being left.
        /// </summary>
        private Dictionary<string, DateTime> docActivateTimes = new Dictionary<string, DateTime>();

        /// <summary>
        /// Incremented by every DocumentPrinting event since startup and passed to the print record
        /// as the attempt number.
        /// </summary>
        private int numPrintAttempts = 0;
        /// <summary>
        /// Sheet numbers (or sheet names when the number is blank) and plain view names requested
        /// in the current print job; cleared at each DocumentPrinting.
        /// </summary>
        private List<string> listPrintSheetViews = new List<string>();
        /// <summary>
        /// Names of requested items that Revit reports as failed, built with the same
        /// sheet-number-or-name rule so they match entries in listPrintSheetViews.
        /// </summary>
        private List<string> listPrintSheetViewsFailed = new List<string>();
        /// <summary>
        /// Requested names that do not appear in the failed list, filled by DocumentPrinted.
        /// </summary>
        private List<string> listPrintSheetViewsPrinted = new List<string>();
        /// <summary>
        /// UTC time taken at DocumentPrinting and sent as the print start; DocumentPrinted supplies
        /// the end time.
        /// </summary>
        private DateTime printStartDateTime;

        /// <summary>
        /// DateTime.MinValue means no opening start is pending. DocumentOpening stamps it, code 0
        /// uses it for the open duration and then resets it to MinValue.
        /// </summary>
        private DateTime _fileOpenStartTime = DateTime.MinValue;

        /// <summary>
        /// Per session: EventId counts syncs (and saves of non-workshared files) and EventTime is
        /// the start of the latest one, read by the matching finish event to compute duration.
        /// </summary>
        private Dictionary<Guid, EventIdAndTime> SyncMemoryValues = new Dictionary<Guid, EventIdAndTime>();
        /// <summary>
        /// Per session counter and start time for saves of workshared files, used by codes 2 and 3
        /// on that path.
        /// </summary>
        private Dictionary<Guid, EventIdAndTime> SavedMemoryValues = new Dictionary<Guid, EventIdAndTime>();
        /// <summary>
        /// Per session counter of view-leave events, incremented by code 6 and written as that
        /// record's EventId.
        /// </summary>
        private Dictionary<Guid, EventIdAndTime> TransactionEVents = new Dictionary<Guid, EventIdAndTime>();

        /// <summary>
        /// Per session, per view name: total of added, deleted and modified element counts since
        /// that view was last left. Code 6 reads the total and then resets it to 0.
        /// </summary>
        private Dictionary<Guid, Dictionary<string, int>> viewFamilyInstanceChecks = new Dictionary<Guid, Dictionary<string, int>>();

        /// <summary>
        /// Per session list of added-element records appended by DocumentChanged; read at close and
        /// counted into the session record after syncs.
        /// </summary>
        private Dictionary<Guid, List<LogElementDTO>> elementsAdded = new Dictionary<Guid, List<LogElementDTO>>();
        /// <summary>
        /// Per session deleted-element records, filled and read the same way as elementsAdded.
        /// </summary>
        private Dictionary<Guid, List<LogElementDTO>> elementsDeleted = new Dictionary<Guid, List<LogElementDTO>>();
        /// <summary>
        /// Per session modified-element records; an element changed in several transactions appears
        /// once per change.
        /// </summary>
        private Dictionary<Guid, List<LogElementDTO>> elementsModified = new Dictionary<Guid, List<LogElementDTO>>();

        /// <summary>
        /// Reset to false in OnStartup.
        /// </summary>
        internal static bool UserTimeOut { get; set; } = false;

        /// <summary>
        /// Last warning list per session serialized by Common.GetJsonCompareString;
        /// FillWarningDictionaryHasChanges compares against it so an unchanged list is not sent
        /// again.
        /// </summary>
        internal static Dictionary<Guid, string> WarningCheckLists { get; set; } = new Dictionary<Guid, string>();

        /// <summary>
        /// Last view-type list per session serialized by Common.GetJsonCompareStringViews, compared
        /// by FillViewTypeDictionaryHasChanges before sending view types.
        /// </summary>
        internal static Dictionary<Guid, string> DocIdJsonCompareViews { get; set; } = new Dictionary<Guid, string>();
#endregion

        #region IExternalApplication Members
        //=========================================================================== 
        // OnShutdown : 
        // 
        // Record the log at Shutdown
        //===========================================================================
        public Result OnShutdown(UIControlledApplication application)
        {
            // Written before the license check so every shutdown leaves a trace, even when the
            // add-in never started.
            MyLogger.GetLogAppThenWriteLog().AddToLog("OnShutdown", false, false);

            // Nothing was subscribed when startup stopped at the license check, so there is
            // nothing to unsubscribe or end.
            if (!ThisAppStarted)
            {
                return Result.Succeeded;
            }

            // delete old records
            if (Common.GetDocHistoryCount(Common.RevitAppName) == 0)
            {
                // Runs only when the document history count for the Revit app name is zero.
                SessionLog.AppRecordHistoryDelete();
            }

            // Must mirror RegisterControlledApplicationEvents so no handler keeps firing into this
            // instance after shutdown.
            UnregisterControlledApplicationEvents(application);

            try
            {
                // Ends the analytics session started in InitializeAnalyticsClient; any failure is
                // swallowed so shutdown still returns Succeeded.
                _analyticsClient?.EndSession();
            }
            catch
            {
                // Ignore errors during analytcs end session
            }

            // Logged only on the licensed path, after handlers are removed.
            MyLogger.GetLogAppThenWriteLog().AddToLog("Updated Ending log file", false, false);
            return Result.Succeeded;
        }

        //===========================================================================
        // OnStartup :
        // 
        // Initialize the buttons at start up
        //===========================================================================
        public Result OnStartup(UIControlledApplication application)
        {
            // Logged before the license check so unlicensed starts are also recorded.
            MyLogger.GetLogAppThenWriteLog().AddToLog("OnStartUp.", false, false);

            // Assigned first so the static reference is valid for everything that follows,
            // including handlers subscribed later.
            app = this;

            // Needed before any handler is subscribed, because every handler calls into it.
            _myModelService = new MyModelService();

            // Read even when unlicensed; the value is kept in ShowRibbonPaneOnStart.
            ShowRibbonPaneOnStart = Properties.Settings.Default.ShowOnStartup;

            UserTimeOut = false;
            // Runs before the license lookup.
            Common.ValidateRegistry();

            // quit if not registered by license
            if (Common.GetUserTelbezoExpJson() != null)
            {
                // A non-null license lookup is the only way ThisAppStarted becomes true.
                ThisAppStarted = true;
            }

            if (!ThisAppStarted)
            {
                // Unlicensed: return Succeeded without subscribing events, so Revit keeps loading
                // and this add-in stays inactive.
                return Result.Succeeded;
            }

            // Revit version, build, language and sub-version are cached before
            // InitializeAnalyticsClient, which reads the version, build and language into the
            // Autodesk app info it sends.
            Common.CachedUiControlledApplication = application;
            Common.RevitVersion = application.ControlledApplication.VersionNumber;
            Common.RevitBuild = application.ControlledApplication.VersionBuild;
            Common.RevitLanguage = application.ControlledApplication.Language.ToString();
            Common.RevitSubVersion = application.ControlledApplication.SubVersionNumber;

            try
            {
                // Any exception is swallowed here, leaving _analyticsClient null and the rest of
                // startup unaffected.
                InitializeAnalyticsClient();
            }
            catch
            {
            }

            // Called again at close time by code 1.
            Common.GetAppDirectory();

            // register the UIC events
            try
            {
                // UIControlledApplication exposes no UIApplication, but handlers need
                // Common.CachedUiApp for the active UIDocument and view. This reads the non-public
                // instance field m_uiapplication by reflection.
                Type uiappType = application.GetType();
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty;
                MemberInfo[] mbr = uiappType.GetMembers(flags);
                string propertyName = "m_uiapplication";
                flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.GetField;
                Binder binder = null;
                object[] args = null;
                // InvokeMember with GetField returns the field value; when the field is missing
                // the exception is swallowed and Common.CachedUiApp is not assigned here.
                object uiapp = uiappType.InvokeMember(propertyName, flags, binder, application, args);
                if (uiapp != null)
                {
                    Common.CachedUiApp = (UIApplication)uiapp;
                }
            }
            catch
            {
            }

            // Starts the session dictionary empty before any event can add to it.
            DocSessionRecords.Clear();

            // Subscribed last, after the model service, cached Revit data and UIApplication are in
            // place.
            RegisterControlledApplicationEvents(application);

            // Reached only on the licensed path.
            MyLogger.GetLogAppThenWriteLog().AddToLog("OnStartupComplete.", false, false);

            return Result.Succeeded;
        }

        private void ApplicationInitializedEvent(object o, ApplicationInitializedEventArgs args)
        {

        }

        /// <summary>
        /// Gives Common a chance to write logs still held in memory before Revit exits.
        /// </summary>
        private void Event_ApplicationClosing(object o, ApplicationClosingEventArgs args)
        {
            // check if any logged which recorded in memory
            Common.WriteExitLogsBeforeAppExit();
        }

        /// <summary>
        /// Copies the message of task dialogs only; other dialog types fail the as-cast and are
        /// ignored.
        /// </summary>
        private void DialogBoxShowing(object o, DialogBoxShowingEventArgs eventArgs)
        {
            if (CapturePopUpMessages)
            {
                var ev = eventArgs as TaskDialogShowingEventArgs;
                if (ev != null)
                {
                    PopUpTitle = ev.Message;
                }
            }
        }   

        /// <summary>
        /// Resolves the session by central path. For a document with no DocIds entry the id is
        /// Guid.Empty, so its changes are filed under that key.
        /// </summary>
        private void Event_DocumentChanged(object o, DocumentChangedEventArgs eventArgs)
        {
            bool docIsDetached;
            // The detached flag is not used here; only the central name is needed to find the
            // session.
            string docCentralPath = _myModelService.GetCentralFileName(eventArgs.GetDocument(), out docIsDetached);

            Guid id = GetDocIdForActiveView(docCentralPath);

            Autodesk.Revit.DB.View activeView = eventArgs.GetDocument().ActiveView;
            // Each count covers one transaction. For example 2 added, 0 deleted and 3 modified
            // give actions = 5.
            int added = eventArgs.GetAddedElementIds().Count;
            int deleted = eventArgs.GetDeletedElementIds().Count;
            int modified = eventArgs.GetModifiedElementIds().Count;
            int actions = added + deleted + modified;

            // Each non-empty set becomes one record per element id with its action type (0 added,
            // 1 deleted, 2 modified).
            if (added > 0)
            {
                AddElementIdsToLog(id, eventArgs.GetAddedElementIds());
            }
            if (deleted > 0)
            {
                RemoveElementIdsFromLog(id, eventArgs.GetDeletedElementIds());
            }
            if (modified > 0)
            {
              
                ModifyElementIdsInLog(id, eventArgs.GetModifiedElementIds());
            }
            // The combined count is charged to the active view's running total, read and reset
            // when that view is left; with no active view the total is not kept.
            if (actions > 0 && activeView != null)
            {
                AddToElementCountForViewInLog(id, activeView.Name, actions);
            }
        }

        /// <summary>
        /// Code 4: bumps the sync counter and stamps the sync start used for the duration at code
        /// 5.
        /// </summary>
        private void Event_DocumentSynchronizingWithCentral(object o, DocumentSynchronizingWithCentralEventArgs eventArgs)
        {
            this.DocWritePostEventFunction(4, eventArgs.Document, "");
        }

        /// <summary>
        /// Code 5: logs the sync with its duration, then refreshes summary, warnings and session
        /// totals.
        /// </summary>
        private void Event_DocumentSynchronizedWithCentral(object o, DocumentSynchronizedWithCentralEventArgs eventArgs)
        {
            this.DocWritePostEventFunction(5, eventArgs.Document, "");
        }

        //===========================================================================
        // Event_DocumentOpened :
        //===========================================================================
        private   void Event_DocumentOpened(object o, DocumentOpenedEventArgs eventArgs)
        {          
            // Find the central path (if any)
            string path = _myModelService.GetCentralFileName(eventArgs.Document);

            // Get the possible worksharing file
            Common.CachedNewWorksharingFile = JournalReader.FindWorksharingJournalLinesForFile(_myModelService.GetJournalFile(eventArgs.Document), _myModelService.GetShortFileName(path));

            // EventID = 0  
            DocWritePostEventFunction(0, eventArgs.Document, "");
            // Cleared only after the open record exists, so later view switches in this model are
            // logged with a valid session id.
            isDocIntro = false;
        }
        //===========================================================================
        // Event_DocumentOpening :
        //===========================================================================
        private  void Event_DocumentOpening(object o, DocumentOpeningEventArgs eventArgs)
        {
            // Save file open time
            _fileOpenStartTime = DateTime.UtcNow;

            // Exclude Starting DocumentOpen Event from Views Activated during opening, i.e. following DocumentOpening     
            isDocIntro = true;
            // Resets the flag left by the previous close so views in the newly opened model are
            // not suppressed.
            isDocClose = false;
        }
        //===========================================================================
        // Event_DocumentClosing :
        //===========================================================================
        private  void Event_DocumentClosing(object o, DocumentClosingEventArgs eventArgs)
        {
            // Exclude Views Activated during closing
            isDocClose = true;

            //  EventID = 1
            this.DocWritePostEventFunction(1, eventArgs.Document, "");
        }

        /// <summary>
        /// Collects the names of the views and sheets in the print job; DocumentPrinted later
        /// splits them into printed and failed.
        /// </summary>
        private   void Event_DocumentPrinting(object o, DocumentPrintingEventArgs eventArgs)
        {
            // Counts across the whole Revit session, never per document.
            numPrintAttempts++;

            // clear print logging variables at first check.
            ClearPrintedViewsAndPrintedSheets();

            // Lists from any previous job were cleared just above, so only this job's views are
            // collected.
            Document doc = eventArgs.Document;
            List<ElementId> printViews = new List<ElementId>();
            IList<ElementId> pvs = eventArgs.GetViewElementIds();

            // get the print time at the begin
            printStartDateTime = DateTime.UtcNow;

            // A non-sheet view fails the ViewSheet cast, reading SheetNumber then throws, and the
            // catch records the view's name instead.
            foreach (ElementId pv in pvs)
            {
                Autodesk.Revit.DB.Element viewElem = doc.GetElement(pv);
                try
                {                    
                    ViewSheet vs = viewElem as ViewSheet;
                    if (string.IsNullOrWhiteSpace(vs.SheetNumber))
                    {
                        // Not sure this will ever happen but just in case
                        listPrintSheetViews.Add(vs.Name);
                    }
                    else
                    {
                        // Sheets are identified by number so DocumentPrinted can match failed
                        // sheets by the same string.
                        listPrintSheetViews.Add(vs.SheetNumber);
                    }
                }
                catch
                {
                    Autodesk.Revit.DB.View v = viewElem as Autodesk.Revit.DB.View;
                    // Views are identified by name, under the same rule DocumentPrinted uses for
                    // failures.
                    listPrintSheetViews.Add(v.Name);
                }
            }
                     
        }

        /// <summary>
        /// Splits the job into printed and failed names and writes one print record; any exception
        /// is swallowed.
        /// </summary>
        private   void Event_DocumentPrinted(object o, DocumentPrintedEventArgs eventArgs)
        {
            try
            {
                Document doc = eventArgs.Document;
                List<ElementId> vids = new List<ElementId>();
                // Failed ids are converted with the same sheet-number-or-view-name rule as in
                // DocumentPrinting so strings can be compared.
                foreach (ElementId failedId in eventArgs.GetFailedViewElementIds())
                {
                    Autodesk.Revit.DB.Element viewElem = doc.GetElement(failedId);
                    try
                    {
                        ViewSheet vs = viewElem as ViewSheet;
                        if (string.IsNullOrWhiteSpace(vs.SheetNumber))
                        {
                            // Not sure this will ever happen but just in case
                            listPrintSheetViewsFailed.Add(vs.Name);
                        }
                        else
                        {
                            listPrintSheetViewsFailed.Add(vs.SheetNumber);
                        }
                    }
                    catch
                    {
                        // is not a sheet store it as a print view, not a print sheet
                        Autodesk.Revit.DB.View v = viewElem as Autodesk.Revit.DB.View;
                        listPrintSheetViewsFailed.Add(v.Name);
                    }
                }

                // now we need to isolate the successful views/sheets.
                foreach (string s in listPrintSheetViews)
                {
                    // With nothing failed, every requested name counts as printed.
                    if (listPrintSheetViewsFailed.Count == 0)
                    {
                        listPrintSheetViewsPrinted.Add(s);
                        continue;
                    }

                    // Matching is by string. For example, requested A101, A102 and Plan 1 with
                    // A102 failed gives printed A101 and Plan 1.
                    if (!listPrintSheetViewsFailed.Contains(s))
                    {
                        listPrintSheetViewsPrinted.Add(s);
                    }
                }

                // The detached flag is discarded; only the path is used for the session lookup and
                // the record.
                string path = _myModelService.GetCentralFileName(doc, out bool isDocDetached);

                // Check the whether we have previously store the DB docId.
                Guid id = GetDocIdForActiveView(path);

                // views holds the printed names and sheets holds the failed names, each joined
                // with '|'.
                string views = string.Join("|", listPrintSheetViewsPrinted);
                string sheets = string.Join("|", listPrintSheetViewsFailed);
                if (listPrintSheetViewsPrinted.Count == 0)
                {
                    views = "";
                }
                if (listPrintSheetViewsFailed.Count == 0)
                {
                    sheets = "";
                }

                // add trailing |  
                views = views + "|";
                sheets = sheets + "|";

                int viewCt = (views.Split(new char[] { '|' })).Length - 1;
                int sheetCt = (sheets.Split(new char[] { '|' })).Length - 1;

                // correct count if clipboard print "|"
                if (views == "|")
                {
                    viewCt = 0;
                }

                if (sheets == "|")
                {
                    sheetCt = 0;
                }

                // Sends the attempt number, both name strings and counts, the start time from
                // printing and the current UTC time as the end.
                PrintLog.CheckRecordAndWrite(doc, path, id, numPrintAttempts, views, sheets, viewCt, sheetCt, printStartDateTime, DateTime.UtcNow, isWorkShared);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses code 0, the same branch as opening, so a save-as starts a new session record under
        /// the new path.
        /// </summary>
        private   void Event_DocumentSavedAs(object o, DocumentSavedAsEventArgs eventArgs)
        {
            // EventID = 0          
            this.DocWritePostEventFunction(0, eventArgs.Document, "");
        }

        /// <summary>
        /// Uses code 1, the same branch as closing, so the session under the path before saving is
        /// finished and its mapping removed.
        /// </summary>
        private   void Event_DocumentSavingAs(object o, DocumentSavingAsEventArgs eventArgs)
        {
            // EventID = 1
            this.DocWritePostEventFunction(1, eventArgs.Document, "");
        }

        /// <summary>
        /// Code 2 logs the save start and bumps a save or sync counter, depending on whether the
        /// model is workshared.
        /// </summary>
        private   void Event_DocumentSaving(object o, DocumentSavingEventArgs eventArgs)
        {          
            // EventID = 2
            this.DocWritePostEventFunction(2, eventArgs.Document, "");
        }

        /// <summary>
        /// Code 3 logs the finished save using the counter and start time from code 2.
        /// </summary>
        private   void Event_DocumentSaved(object o, DocumentSavedEventArgs eventArgs)
        {
            // EventID = 3
            this.DocWritePostEventFunction(3, eventArgs.Document, "");
            
            if (deselectElements)
            {
                DeselectElements();
            }
        }

        private   void Event_ViewActivated(object o, ViewActivatedEventArgs eventArgs)
        {
            // Ignored while a model is opening or closing, as controlled by isDocIntro and
            // isDocClose.
            if ((isDocIntro == false) && (isDocClose == false))
            {
                activeDoc = eventArgs.CurrentActiveView.Document.PathName;
                string name = eventArgs.CurrentActiveView.Name;
                int length = name.Length;
                // Long view names keep their last 100 characters: a 130-character name becomes
                // characters 30 to 129. A name of exactly 100 is unchanged.
                if (length >= 100)
                {
                    name = name.Substring(length - 100, 100);
                }
                // Code 7 stamps the activation time for this session and view in docActivateTimes.
                this.DocWritePostEventFunction(7, eventArgs.Document, name);
            }
        }

        private   void Event_ViewActivating(object o, ViewActivatingEventArgs eventArgs)
        {
            // Same suppression as in Event_ViewActivated, so leave records pair with logged
            // activations.
            if ((isDocIntro == false) && (isDocClose == false))
            {
                // Log the view exit event here      
                activeView = eventArgs.CurrentActiveView.Document.PathName;
                // The name of the view being left comes from the active UIDocument through
                // Common.CachedUiApp, then gets the same 100-character truncation.
                string name = Common.CachedUiApp.ActiveUIDocument.ActiveView.Name;
                int length = name.Length;
                if (length >= 100)
                {
                    name = name.Substring(length - 100, 100);
                }
                // Code 6 writes the leave record with time in view and action count, then resets
                // that view's count.
                this.DocWritePostEventFunction(6, eventArgs.Document, name);
            }
        }


        /// <summary>
        /// Subscriptions hold this instance until UnregisterControlledApplicationEvents removes
        /// them at shutdown.
        /// </summary>
        private void RegisterControlledApplicationEvents(UIControlledApplication application)
        {
            application.ApplicationClosing += new EventHandler<ApplicationClosingEventArgs>(Event_ApplicationClosing);
            // Its handler has an empty body.
            application.ControlledApplication.ApplicationInitialized += new EventHandler<ApplicationInitializedEventArgs>(this.ApplicationInitializedEvent);
            application.ControlledApplication.DocumentChanged += new EventHandler<DocumentChangedEventArgs>(this.Event_DocumentChanged);

            application.ControlledApplication.DocumentOpening += new EventHandler<DocumentOpeningEventArgs>(this.Event_DocumentOpening);
            application.ControlledApplication.DocumentOpened += new EventHandler<DocumentOpenedEventArgs>(this.Event_DocumentOpened);
            application.ControlledApplication.DocumentClosing += new EventHandler<DocumentClosingEventArgs>(this.Event_DocumentClosing);

            application.ControlledApplication.DocumentSavingAs += new EventHandler<DocumentSavingAsEventArgs>(this.Event_DocumentSavingAs);
            application.ControlledApplication.DocumentSavedAs += new EventHandler<DocumentSavedAsEventArgs>(this.Event_DocumentSavedAs);

            application.ControlledApplication.DocumentSaving += new EventHandler<DocumentSavingEventArgs>(this.Event_DocumentSaving);
            application.ControlledApplication.DocumentSaved += new EventHandler<DocumentSavedEventArgs>(this.Event_DocumentSaved);

            application.ControlledApplication.DocumentSynchronizingWithCentral += new EventHandler<DocumentSynchronizingWithCentralEventArgs>(this.Event_DocumentSynchronizingWithCentral);
            application.ControlledApplication.DocumentSynchronizedWithCentral += new EventHandler<DocumentSynchronizedWithCentralEventArgs>(this.Event_DocumentSynchronizedWithCentral);
                          
            application.ViewActivated += new EventHandler<ViewActivatedEventArgs>(this.Event_ViewActivated);
            application.ViewActivating += new EventHandler<ViewActivatingEventArgs>(this.Event_ViewActivating);

            application.ControlledApplication.DocumentPrinting += new EventHandler<DocumentPrintingEventArgs>(Event_DocumentPrinting);
            application.ControlledApplication.DocumentPrinted += new EventHandler<DocumentPrintedEventArgs>(Event_DocumentPrinted);

            // Feeds DialogBoxShowing, which copies task dialog messages only while
            // CapturePopUpMessages is true.
            application.DialogBoxShowing += new EventHandler<Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs>(DialogBoxShowing);
        }

        private void UnregisterControlledApplicationEvents(UIControlledApplication application)
        {
            // Removal with newly created delegates works because delegates to the same target and
            // method compare equal.
            application.ApplicationClosing -= new EventHandler<ApplicationClosingEventArgs>(Event_ApplicationClosing);
            application.ControlledApplication.ApplicationInitialized -= new EventHandler<ApplicationInitializedEventArgs>(this.ApplicationInitializedEvent);
            application.ControlledApplication.DocumentChanged -= new EventHandler<DocumentChangedEventArgs>(this.Event_DocumentChanged);

            application.ControlledApplication.DocumentOpening -= new EventHandler<DocumentOpeningEventArgs>(this.Event_DocumentOpening);
            application.ControlledApplication.DocumentOpened -= new EventHandler<DocumentOpenedEventArgs>(this.Event_DocumentOpened);
            application.ControlledApplication.DocumentClosing -= new EventHandler<DocumentClosingEventArgs>(this.Event_DocumentClosing);

            application.ControlledApplication.DocumentSavingAs -= new EventHandler<DocumentSavingAsEventArgs>(this.Event_DocumentSavingAs);
            application.ControlledApplication.DocumentSavedAs -= new EventHandler<DocumentSavedAsEventArgs>(this.Event_DocumentSavedAs);

            application.ControlledApplication.DocumentSaving -= new EventHandler<DocumentSavingEventArgs>(this.Event_DocumentSaving);

            application.ControlledApplication.DocumentSynchronizingWithCentral -= new EventHandler<DocumentSynchronizingWithCentralEventArgs>(this.Event_DocumentSynchronizingWithCentral);
            application.ControlledApplication.DocumentSynchronizedWithCentral -= new EventHandler<DocumentSynchronizedWithCentralEventArgs>(this.Event_DocumentSynchronizedWithCentral);

            application.ControlledApplication.DocumentSaved -= new EventHandler<DocumentSavedEventArgs>(this.Event_DocumentSaved);

            application.ViewActivated -= new EventHandler<ViewActivatedEventArgs>(this.Event_ViewActivated);
            application.ViewActivating -= new EventHandler<ViewActivatingEventArgs>(this.Event_ViewActivating);

            application.ControlledApplication.DocumentPrinting -= new EventHandler<DocumentPrintingEventArgs>(Event_DocumentPrinting);
            application.ControlledApplication.DocumentPrinted -= new EventHandler<DocumentPrintedEventArgs>(Event_DocumentPrinted);

            application.DialogBoxShowing -= new EventHandler<Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs>(DialogBoxShowing);
        }

        #region Create one private function to cover both document events and view activation

        //===========================================================================
        // 
        // Log the event to the DB
        // 
        //===========================================================================

        /// <summary>
        /// Logs a document or view event.
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="doc"></param>
        private   void DocWritePostEventFunction(int eventID, Document doc, string viewName)
        {
            // Family documents are skipped entirely, so none of the codes creates, updates or
            // removes a session for them.
            if (doc.IsFamilyDocument)
            {
                return;
            }
            // All failures below are caught and logged once with their message; none propagates
            // into Revit's event dispatch.
            try
            {
                // EventIDs: 0 = Open/Saved As, 1 = Close/Saving As, 2 = Saving, 3 = Saved,
                // 4 = Synchronizing, 5 = Synchronized, 6 = View Activating, 7 = View Activated

                int viewCount = 1;
                string path;
                // Callers other than the view handlers pass an empty name, so the active view's
                // name is used, truncated to its last 100 characters.
                if (string.IsNullOrWhiteSpace(viewName))
                {
                    string av = Common.CachedUiApp.ActiveUIDocument.ActiveView.Name;
                    int av_Length = av.Length;
                    if (av_Length >= 100)
                    {
                        av = av.Substring(av_Length - 100, 100);
                    }
                    viewName = av;
                }

                // Number of open views in the active UIDocument, recorded on every event record.
                viewCount = _myModelService.GetOpenViewCount(Common.CachedUiApp.ActiveUIDocument);

                if (doc == null)
                {
                    doc = Common.CachedUiApp.ActiveUIDocument.Document;
                }
                // Also refreshes the shared isWorkShared field, which later branches use to choose
                // the save or sync path.
                path = _myModelService.GetCentralFileName(doc, out isWorkShared);
                // With no mapped sessions, Common.DocIdFill is given the journal file before any
                // lookup.
                if (DocIds.Count == 0)
                {
                    Common.DocIdFill(_myModelService.GetJournalFile(doc));
                }

                string docPath = doc.PathName;

                // When GetCentralFileName returns an empty path, no record of any kind is written
                // for this event.
                if (path != "")
                {
                    // Guid.Empty means no session is mapped to this path yet.
                    Guid docId = GetDocIdForActiveView(path);

                    List<LogViewTypeDTO> viewTypes = new List<LogViewTypeDTO>();

                    if (DocIds.Count == 0)
                    {
                        Common.GetFileSaveStatus();
                    }

                    // One timestamp is shared by every record written for this event so they line
                    // up.
                    System.DateTime eventDateTime = DateTime.UtcNow;
                    if (eventID == 0)    //Open
                    {
                        // A stale mapping for the same path is removed first, because the
                        // DocIds.Add below throws on a duplicate key.
                        if (docId != Guid.Empty)
                        {
                            this.RemoveDocSessionRecord(path);
                        }

                        // A save-as reaches this branch without a DocumentOpening, so the start is
                        // set to now and the open duration comes out near zero.
                        if (_fileOpenStartTime == DateTime.MinValue)
                        {
                            _fileOpenStartTime = DateTime.UtcNow;
                        }

                        // Create document session record
                        Common.AddPalEnvToDict(path);

                        // The session id comes from the returned DTO and becomes the key for every
                        // per-session dictionary.
                        LogDocSessionDTO docSessionLog = WriteDocSessionLog(doc, path, eventDateTime, isWorkShared);
                        // Assign db doc - Docid
                        docId = docSessionLog.ID;
                        // From here on, every event with this central path resolves to this
                        // session id.
                        DocIds.Add(path, docId);
                        DocSessionRecords.Add(docId, docSessionLog);

                        // Seeds the activation time of the view shown at open, so the first leave
                        // of that view has a start to measure from.
                        string key = docId.ToString() + viewName;
                        if (docActivateTimes.Count > 0)
                        {
                            if (docActivateTimes.Count > 0 && docActivateTimes.ContainsKey(key))
                            {
                                docActivateTimes[key] = DateTime.UtcNow;
                            }
                            else
                            {
                                docActivateTimes.Add(key, DateTime.UtcNow);
                            }
                        }
                        else
                        {
                            docActivateTimes.Add(key, DateTime.UtcNow); // default to the active time
                        }

                        // To fix duplicate Events in the Log table issue 
                        System.Threading.Thread.Sleep(500);

                        // Open record: event id 0, type 0, duration in seconds since opening
                        // started.
                        LogEventDTO eventLog = WriteEventLog(doc, path, docId, 0, 0, viewName, viewCount, 0, this.GetTimeFromEventStart(this._fileOpenStartTime), eventDateTime, isWorkShared);
                        // Sent without waiting; send failures are logged inside
                        // CreateEventLogAsync.
                        CreateEventLogAsync(eventLog, isWorkShared);

                        // The machine record is built and sent once per session, at open.
                        LogMachineDTO machLog = WriteMachineLog(docId, path, isWorkShared);
                        WriteMachineLogAsync(machLog, isWorkShared);

                        AddInLog.CheckRecordAndWrite(doc, _myModelService, docId, path, eventDateTime, isWorkShared);

                        viewTypes = new List<LogViewTypeDTO>();
                        // Fills ViewTypes, copies summary counts into the session record and sends
                        // the summary; view types are sent only when changed.
                        LogSummaryDTO viewSummaryLog = WriteViewSummaryLog(doc, path, docId, 0, eventDateTime, isWorkShared, out viewTypes);
                        WriteViewLogAsync(viewSummaryLog, isWorkShared, viewTypes);

                        LinkLog.CheckRecordAndWrite(doc, path, docId, isWorkShared, _myModelService);

                        // Write warnings
                        if (DocSessionRecords.Count > 0)
                        {
                            // Replaces the shared Warnings list with this document's warnings and
                            // stores their count on the session before the report is written.
                            if (DocSessionRecords.ContainsKey(docId))
                            {
                                Warnings.Clear();
                                int warningCt;
                                List<LogWarningDTO> warnings = _myModelService.GetWarnings(doc, docId, path, out warningCt);
                                Warnings = warnings;
                                DocSessionRecords[docId].WarningCt = warningCt;
                                // Report written with false as its close flag; the close branch
                                // passes true.
                                ReportLog.CheckRecordAndWrite(DocSessionRecords[docId], path, false, isWorkShared);
                            }
                        }

                        // Resets the sentinel so the next open without a DocumentOpening is
                        // measured from its own start.
                        _fileOpenStartTime = DateTime.MinValue;
                    }
                    else if (eventID == 1) // Close
                    {
                        // Copied before the session mapping is removed at the end of this branch.
                        Guid openDocId = docId;

                        Common.GetAppDirectory();

                        if (DocSessionRecords.Count > 0)
                        {
                            if (DocSessionRecords.ContainsKey(openDocId))
                            {
                                // Report for this session with the close flag set to true.
                                ReportLog.CheckRecordAndWrite(DocSessionRecords[openDocId], path, true, isWorkShared);
                            }
                        }

                        // Close record: event id 0, type 1, no duration.
                        LogEventDTO eventLog = WriteEventLog(doc, path, openDocId, 0, 1, viewName, viewCount, 0, 0, eventDateTime, isWorkShared);
                        CreateEventLogAsync(eventLog, isWorkShared);

                        // Collects this session's element changes; a kind with no entry for the
                        // session is sent as an empty list.
                        if (elementsAdded.Count > 0 || elementsModified.Count > 0
                            || elementsDeleted.Count > 0)
                        {
                            List<LogElementDTO> listAdded = new List<LogElementDTO>();
                            List<LogElementDTO> listModified = new List<LogElementDTO>();
                            List<LogElementDTO> listDeleted = new List<LogElementDTO>();

                            if (elementsAdded.Count > 0)
                            {
                                if (elementsAdded.ContainsKey(openDocId))
                                {
                                    listAdded = elementsAdded[openDocId];
                                }
                            }
                            if (elementsDeleted.Count > 0)
                            {
                                if (elementsDeleted.ContainsKey(openDocId))
                                {
                                    listDeleted = elementsDeleted[openDocId];
                                }
                            }
                            if (elementsModified.Count > 0)
                            {
                                if (elementsModified.ContainsKey(openDocId))
                                {
                                    listModified = elementsModified[openDocId];
                                }
                            }

                            // Element records for the session are written as one call per close.
                            ElementLog.CheckRecordAndWrite(openDocId, path, listAdded, listModified, listDeleted, isWorkShared);
                        }

                        // Drops the path-to-session mapping, so later events for this path are
                        // treated as unopened until the next code 0.
                        this.RemoveDocSessionRecord(path);

                        // Runs only when this close leaves no mapped session.
                        if (DocIds.Count == 0) // There are no more active Revit Docs or Projects
                        {
                            Common.WriteCentralFileActiveRecord(doc, path, openDocId);
                        }
                    }
                    else if (eventID == 2)  // Saving
                    {
                        // Non-workshared saves use the sync counter and event type 4; workshared
                        // saves use the save counter and type 2. For example, the third save of a
                        // non-workshared model logs EventId 3.
                        int actCt = 0;
                        if (!isWorkShared)
                        {
                            // Bumps the counter and stamps the start that code 3 uses for the save
                            // duration.
                            this.GetSyncValuesFromMemory(docId);

                            if (SyncMemoryValues.Count > 0)
                            {
                                if (SyncMemoryValues.ContainsKey(docId))
                                {
                                    actCt = SyncMemoryValues[docId].EventId;
                                }
                            }

                            LogEventDTO eventLog = WriteEventLog(doc, path, docId, actCt, 4, viewName, viewCount, 0, 0, eventDateTime, isWorkShared);
                            CreateEventLogAsync(eventLog, isWorkShared);
                        }
                        else
                        {
                            // Workshared saves keep a separate counter from syncs, so both series
                            // stay numbered independently.
                            this.GetSaveValuesFromMemory(docId);

                            if (SavedMemoryValues.Count > 0)
                            {
                                if (SavedMemoryValues.ContainsKey(docId))
                                {
                                    actCt = SavedMemoryValues[docId].EventId;
                                }
                            }

                            LogEventDTO eventLog = WriteEventLog(doc, path, docId, actCt, 2, viewName, viewCount, 0, 0, eventDateTime, isWorkShared);
                            CreateEventLogAsync(eventLog, isWorkShared);
                        }
                    }
                    else if (eventID == 3)    //  Saved
                    {
                        // Non-workshared saves are logged as type 5 and trigger the same follow-up
                        // as a sync; workshared saves get a type 3 record only.
                        int actCt1 = 0;
                        double duration1 = 0.0;
                        if (!isWorkShared)
                        {
                            if (SyncMemoryValues.Count > 0)
                            {
                                if (SyncMemoryValues.ContainsKey(docId))
                                {
                                    // Seconds since the start stamped by code 2, for example 12.4
                                    // when the save began 12.4 seconds earlier.
                                    duration1 = this.GetTimeFromEventStart(SyncMemoryValues[docId].EventTime);
                                    actCt1 = SyncMemoryValues[docId].EventId;
                                }
                            }

                            LogEventDTO eventLog = WriteEventLog(doc, path, docId, actCt1, 5, viewName, viewCount, 0, duration1, eventDateTime, isWorkShared);
                            CreateEventLogAsync(eventLog, isWorkShared);

                            // add view summary
                            viewTypes = new List<LogViewTypeDTO>();
                            LogSummaryDTO viewSummaryLog = WriteViewSummaryLog(doc, path, docId, actCt1, eventDateTime, isWorkShared, out viewTypes);
                            WriteViewLogAsync(viewSummaryLog, isWorkShared, viewTypes);

                            // Updates longest save or sync time and session hours on the session
                            // record.
                            this.UpdateDocSessionRecord(docId, eventDateTime, duration1);
                            // Stores this save as the latest save or sync time and duration.
                            this.PutSTCLastDateTimeAndDurationToMemory(docId, eventDateTime, duration1);

                            // Sent without waiting; warnings are sent only when they differ from
                            // the last list sent.
                            this.WriteWarningLogAsync(doc, isWorkShared);

                            if (SyncMemoryValues.Count > 0)
                            {
                                if (SyncMemoryValues.ContainsKey(docId))
                                {
                                    // Copies cumulative element change counts into the session
                                    // record.
                                    this.UpdateActiveWorksetRecord(docId);
                                }
                            }

                            if (DocSessionRecords.Count > 0)
                            {
                                if (DocSessionRecords.ContainsKey(docId))
                                {
                                    ReportLog.CheckRecordAndWrite(DocSessionRecords[docId], path, false, isWorkShared);
                                }
                            }
                        }
                        else
                        {
                            if (SavedMemoryValues.Count > 0)
                            {
                                if (SavedMemoryValues.ContainsKey(docId))
                                {
                                    // Seconds since the workshared save was stamped by code 2.
                                    duration1 = this.GetTimeFromEventStart(SavedMemoryValues[docId].EventTime);
                                    actCt1 = SavedMemoryValues[docId].EventId;
                                }
                            }

                            LogEventDTO eventLog = WriteEventLog(doc, path, docId, actCt1, 3, viewName, viewCount, 0, duration1, eventDateTime, isWorkShared);
                            CreateEventLogAsync(eventLog, isWorkShared);
                        }
                    }
                    else if (eventID == 4)    //  Synchronizing
                    {
                        // Counts this sync and stamps its start. For example, the second sync of a
                        // session gets EventId 2.
                        this.GetSyncValuesFromMemory(docId);
                        int transConunt = 0;
                        if (SyncMemoryValues.Count > 0 && SyncMemoryValues.ContainsKey(docId))
                        {
                            transConunt = SyncMemoryValues[docId].EventId;
                        }

                        // Sync start record, type 4, no duration yet.
                        LogEventDTO eventLog = WriteEventLog(doc, path, docId, transConunt, 4, viewName, viewCount, 0, 0, eventDateTime, isWorkShared);
                        CreateEventLogAsync(eventLog, isWorkShared);
                    }
                    else if (eventID == 5)    //  Synchronized
                    {
                        double syncDur = 0;
                        int actCt2 = 0;
                        if (SyncMemoryValues.Count > 0)
                        {
                            if (SyncMemoryValues.ContainsKey(docId))
                            {
                                actCt2 = SyncMemoryValues[docId].EventId;
                                // Duration is measured from the start stamped at code 4. A sync
                                // that began 42 seconds ago gives 42.
                                syncDur = this.GetTimeFromEventStart(SyncMemoryValues[docId].EventTime);
                            }
                        }

                        // Sync finish record, type 5; WriteEventLog adds workset counts for
                        // workshared models on this type.
                        LogEventDTO eventLog5 = WriteEventLog(doc, path, docId, actCt2, 5, viewName, viewCount, 0, syncDur, eventDateTime, isWorkShared);
                        CreateEventLogAsync(eventLog5, isWorkShared);

                        // add view summary
                        viewTypes = new List<LogViewTypeDTO>();
                        LogSummaryDTO viewSummaryLog = WriteViewSummaryLog(doc, path, docId, actCt2, eventDateTime, isWorkShared, out viewTypes);
                        WriteViewLogAsync(viewSummaryLog, isWorkShared, viewTypes);

                        // The session keeps the longest duration seen; LastSTCs keeps the latest
                        // one.
                        this.UpdateDocSessionRecord(docId, eventDateTime, syncDur);
                        this.PutSTCLastDateTimeAndDurationToMemory(docId, eventDateTime, syncDur);

                        this.WriteWarningLogAsync(doc, isWorkShared);

                        if (SyncMemoryValues.Count > 0)
                        {
                            if (SyncMemoryValues.ContainsKey(docId))
                            {
                                this.UpdateActiveWorksetRecord(docId);
                            }
                        }

                        if (DocSessionRecords.Count > 0)
                        {
                            if (DocSessionRecords.ContainsKey(docId))
                            {
                                ReportLog.CheckRecordAndWrite(DocSessionRecords[docId], path, false, isWorkShared);
                            }
                        }
                    }
                    else if (eventID == 6)    //  View Activating
                    {
                        // Adds or increments this session's TransactionEVents entry, so the lookup
                        // below has a key.
                        this.GetEventIdAndTimeFromMemory(docId);

                        string docActivateKey = docId.ToString() + viewName;
                        // Without a recorded activation for this view no leave record is written,
                        // but its action count is still reset below.
                        if (docActivateTimes.Count > 0 && docActivateTimes.ContainsKey(docActivateKey))
                        {
                            DateTime value = docActivateTimes[docActivateKey];
                            // Seconds between the view's last activation and now.
                            double timeFrameStart = this.GetTimeFromEventStart(value);
                            // Element actions charged to this view since it was last left, 0 if
                            // none.
                            int instanceCt = this.GetFamilyInstanceCtFromSummaryFromMemory(docId, viewName);

                            // Leave record, type 6, with the running leave counter as event id.
                            LogEventDTO elog = WriteEventLog(doc, path, docId, TransactionEVents[docId].EventId, 6, viewName, viewCount, instanceCt, timeFrameStart, eventDateTime, isWorkShared);
                            CreateEventLogAsync(elog, isWorkShared);
                        }

                        // Starts the view's count again from 0 for its next visit.
                        this.ResetFamilyCountsFromSummaryFromMemory(docId, viewName);
                    }
                    else if (eventID == 7)    //  View Activated
                    {
                        string docActivateKey = docId.ToString() + viewName;

                        if (docActivateTimes.Count > 0 && docActivateTimes.ContainsKey(docActivateKey))
                        {
                            // Overwrites any earlier time, so the next leave of this view measures
                            // only the latest visit.
                            docActivateTimes[docActivateKey] = DateTime.UtcNow;
                        }
                        else
                        {
                            docActivateTimes.Add(docActivateKey, DateTime.UtcNow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyLogger.GetLogAppThenWriteLog().AddToLog("Write Document Event " + ex.Message, true, false);
            }
        }

        /// <summary>
        /// Called at each DocumentPrinting so names from earlier jobs are not counted again.
        /// </summary>
        private void ClearPrintedViewsAndPrintedSheets()
        {
            listPrintSheetViews.Clear();
            listPrintSheetViewsFailed.Clear();
            listPrintSheetViewsPrinted.Clear();
        }

        /// <summary>
        /// Number of added-element records for the session, 0 when the session has none (the
        /// missing key throws and is caught).
        /// </summary>
        private int GetElementAddedCount(Guid id)
        {
            try
            {
                return elementsAdded[id].Count;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Same as GetElementAddedCount for deleted records.
        /// </summary>
        private int GetElementDeletedCount(Guid id)
        {
            try
            {
                return elementsDeleted[id].Count;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Same as GetElementAddedCount for modified records.
        /// </summary>
        private int GetElementModifiedCount(Guid id)
        {
            try
            {
                return elementsModified[id].Count;
            }
            catch
            {
                return 0;
            }
        }

        // Controls the lastSTC dateTime and duration logging features
        private void UpdateDocSessionRecord(Guid id, DateTime dt, double duration)
        {
            if (DocSessionRecords.Count > 0)
            {
                if (DocSessionRecords.ContainsKey(id))
                {
                    // Date and duration are replaced only when this one is at least as long, so
                    // the record holds the longest save or sync of the session.
                    if (duration >= DocSessionRecords[id].STCDuration)
                    {
                        DocSessionRecords[id].STCDateTime = dt;
                        DocSessionRecords[id].STCDuration = duration;
                    }
                    // Hours since the session start: 5,400,000 ms / 3,600,000 gives 1.5.
                    double timeDiff1 = (dt - DocSessionRecords[id].DocDateTime).TotalMilliseconds / 3600000; // in hours
                    DocSessionRecords[id].SessionHours = timeDiff1;
                }
            }

        }

        /// <summary>
        /// Stores the latest save or sync date and duration as strings, replacing any earlier pair
        /// whether or not it was longer.
        /// </summary>
        private void PutSTCLastDateTimeAndDurationToMemory(Guid id, DateTime dt, double dur)
        {
            if (LastSTCs.ContainsKey(id))
            {
                LastSTCs[id] = new MyPair() { Key = dt.ToString(), Value = dur.ToString() };
            }
            else
            {
                LastSTCs.Add(id, new MyPair() { Key = dt.ToString(), Value = dur.ToString() });
            }
        }

        /// <summary>
        /// The counts are totals since the session began, not since the previous sync.
        /// </summary>
        private void UpdateActiveWorksetRecord(Guid id)
        {
            if (DocSessionRecords.Count > 0)
            {
                if (DocSessionRecords.ContainsKey(id))
                {
                    DocSessionRecords[id].ElemAddedCt = GetElementAddedCount(id);
                    DocSessionRecords[id].ElemDeletedCt = GetElementDeletedCount(id);
                    DocSessionRecords[id].ElemModifiedCt = GetElementModifiedCount(id);
                }
            }
        }

        /// <summary>
        /// Seconds elapsed from dt to now in UTC; callers pass UTC times stamped by this class.
        /// </summary>
        private double GetTimeFromEventStart(DateTime dt)
        {
            try
            {
                TimeSpan diff = DateTime.UtcNow - dt;
                return diff.TotalSeconds;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Guid.Empty means no session is mapped to the given central path; callers compare against
        /// it or use it as a dictionary key.
        /// </summary>
        internal Guid GetDocIdForActiveView(string key)
        {
            Guid guid = Guid.Empty;

            try
            {
                if (DocIds == null)
                {
                    return Guid.Empty;
                }

                if (DocIds.Count > 0)
                {
                    if (DocIds.ContainsKey(key))
                    {
                        guid = DocIds[key];
                    }
                }
            }
            catch { }

            return guid;
        }

        // Cleanup Memory Data for this session
        private void RemoveDocSessionRecord(string key)
        {
            // Removes the path from DocIds and Common.CachedDocumentIDs; DocSessionRecords entries
            // are left in place.
            if (DocIds.Count > 0)
            {
                if (DocIds.ContainsKey(key))
                {
                    DocIds.Remove(key);
                }
            }

            if (Common.CachedDocumentIDs.ContainsKey(key))
            {
                Common.CachedDocumentIDs.Remove(key);
            }
        }


        /// <summary>
        /// One record per id, stamped now with action type 0. Empty sets return early so no empty
        /// list is created.
        /// </summary>
        private void AddElementIdsToLog(Guid key, ICollection<ElementId> idSet)
        {
            if (idSet.Count == 0)
            {
                return;
            }

            try
            {
                if (!elementsAdded.ContainsKey(key))
                {
                    // Created on first use so each session's list exists only after a change.
                    elementsAdded.Add(key, new List<LogElementDTO>());
                }
                foreach (ElementId id in idSet)
                {
                    elementsAdded[key].Add(new LogElementDTO()
                    {
                        ElementId = id.IntegerValue,
                        LogDateTime = DateTime.UtcNow,
                        ActionType = 0
                    });
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Same as AddElementIdsToLog with action type 1.
        /// </summary>
        private void RemoveElementIdsFromLog(Guid key, ICollection<ElementId> idSet)
        {
            if (idSet.Count == 0)
            {
                return;
            }

            try
            {
                if (!elementsDeleted.ContainsKey(key))
                {
                    elementsDeleted.Add(key, new List<LogElementDTO>());
                }
                foreach (ElementId id in idSet)
                {
                    elementsDeleted[key].Add(new LogElementDTO()
                    {
                        ElementId = id.IntegerValue,
                        LogDateTime = DateTime.UtcNow,
                        ActionType = 1
                    });
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Same as AddElementIdsToLog with action type 2.
        /// </summary>
        private void ModifyElementIdsInLog(Guid key, ICollection<ElementId> idSet)
        {
            if (idSet.Count == 0)
            {
                return;
            }
            try
            {
                if (!elementsModified.ContainsKey(key))
                {
                    elementsModified.Add(key, new List<LogElementDTO>());
                }
                foreach (ElementId id in idSet)
                {
                    elementsModified[key].Add(new LogElementDTO()
                    {
                        ElementId = id.IntegerValue,
                        LogDateTime = DateTime.UtcNow,
                        ActionType = 2
                    });

                }

            }
            catch
            {

            }
        }

        // Controls the eventid and the time eventIdlogging features
        private void GetEventIdAndTimeFromMemory(Guid id)
        {
            // The first call for a session stores EventId 1; each later call adds 1 and restamps
            // the time. An empty dictionary takes the same path as a missing key.
            if (TransactionEVents.Count == 0)
            {
                TransactionEVents.Add(id, new EventIdAndTime() { EventId = 1, EventTime = DateTime.UtcNow });
                return;
            }
            if (!TransactionEVents.ContainsKey(id))       // no prior events for this doc, so add it to the dictionary
            {
                TransactionEVents.Add(id, new EventIdAndTime() { EventId = 1, EventTime = DateTime.UtcNow });
                return;
            }
            else
            {
                int eventid = (TransactionEVents[id].EventId) + 1;
                var D = new EventIdAndTime() { EventId = eventid, EventTime = System.DateTime.UtcNow };
                // EventIdAndTime is a struct, so the entry is replaced as a whole rather than
                // edited through the indexer.
                TransactionEVents[id] = D;
            }
        }

        /// <summary>
        /// Counter for syncs and non-workshared saves: 1 on first call per session, then +1 with a
        /// fresh start time.
        /// </summary>
        private void GetSyncValuesFromMemory(Guid id)
        {
            if (SyncMemoryValues.Count == 0)
            {
                SyncMemoryValues.Add(id, new EventIdAndTime() { EventId = 1, EventTime = DateTime.UtcNow });
                return;
            }
            if (!SyncMemoryValues.ContainsKey(id))       // no prior-syncs has this doc, so add it to the dictionary
            {
                SyncMemoryValues.Add(id, new EventIdAndTime() { EventId = 1, EventTime = DateTime.UtcNow });
                return;
            }
            else
            {
                int eventid = (SyncMemoryValues[id].EventId) + 1;
                var D = new EventIdAndTime() { EventId = eventid, EventTime = System.DateTime.UtcNow };
                SyncMemoryValues[id] = D;
            }
        }

        /// <summary>
        /// Counter for workshared saves, with the same 1, then +1 behaviour as
        /// GetSyncValuesFromMemory.
        /// </summary>
        private void GetSaveValuesFromMemory(Guid id)
        {
            if (SavedMemoryValues.Count == 0)
            {
                SavedMemoryValues.Add(id, new EventIdAndTime() { EventId = 1, EventTime = DateTime.UtcNow });
                return;
            }
            if (!SavedMemoryValues.ContainsKey(id))       // no prior saves for this doc, so add it to the dictionary
            {
                SavedMemoryValues.Add(id, new EventIdAndTime() { EventId = 1, EventTime = DateTime.UtcNow });
                return;
            }
            else
            {
                int eventid = (SavedMemoryValues[id].EventId) + 1;
                var D = new EventIdAndTime() { EventId = eventid, EventTime = System.DateTime.UtcNow };
                SavedMemoryValues[id] = D;
            }
        }

        // add family counts
        private void AddToElementCountForViewInLog(Guid docId, string viewName, int eventCount)
        {
            // Adds eventCount to the view's running total. For example, "Level 1" at 5 with a
            // change of 3 becomes 8; a new view starts at the given count.
            try
            {

                // First change for this session creates its per-view dictionary.
                if (!viewFamilyInstanceChecks.ContainsKey(docId))
                {
                    var addedView = new Dictionary<string, int>() { { viewName, eventCount } };
                    viewFamilyInstanceChecks.Add(docId, addedView);
                }
                else if (viewFamilyInstanceChecks[docId].Count > 0 && !viewFamilyInstanceChecks[docId].ContainsKey(viewName))
                {
                    viewFamilyInstanceChecks[docId].Add(viewName, eventCount);
                }
                else
                {
                    viewFamilyInstanceChecks[docId][viewName] = viewFamilyInstanceChecks[docId][viewName] + eventCount;
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Sets the view's total to 0; the indexer adds the view with 0 if it was not yet present.
        /// </summary>
        private void ResetFamilyCountsFromSummaryFromMemory(Guid docId, string viewName)
        {
            if (viewFamilyInstanceChecks.Count == 0)
            {
                return;
            }
            try
            {
                if (!viewFamilyInstanceChecks.ContainsKey(docId))
                {
                    return;
                }
                if (viewFamilyInstanceChecks[docId].Count == 0)
                {
                    return;
                }
                viewFamilyInstanceChecks[docId][viewName] = 0;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns 0 when the session, its views or this view has no entry.
        /// </summary>
        private int GetFamilyInstanceCtFromSummaryFromMemory(Guid docId, string viewName)
        {
            if (viewFamilyInstanceChecks.Count == 0)
            {
                return 0;
            }
            try
            {
                if (!viewFamilyInstanceChecks.ContainsKey(docId))
                {
                    return 0;
                }
                if (viewFamilyInstanceChecks[docId].Count == 0)
                {
                    return 0;
                }
                if (!viewFamilyInstanceChecks[docId].ContainsKey(viewName))
                {
                    return 0;
                }
                return viewFamilyInstanceChecks[docId][viewName];

            }
            catch
            {
                return 0;
            }
        }

        #endregion

        #region ANALYTICS
        /// <summary>
        /// Initializes the analytics client and get the user info.
        /// </summary>
        private void InitializeAnalyticsClient()
        {
            // Start and End log lines bracket the whole attempt; End is written in finally.
            MyLogger.GetLogAppThenWriteLog().AddToLog("InitializeAnalyticsClient - Start", false, false);
            try
            {
                // Version comes from the installed product information for this assembly's
                // location and is used in both app and product info.
                string appVersion = ProductInformation.GetInstalledTELBEZOProductVersion(Assembly.GetExecutingAssembly().Location);

                TELBEZO.Analytics.Shared.Models.TelbezoAppInfo appInfo = new Analytics.Shared.Models.TelbezoAppInfo(AddIn.AddInId,
                                                                                                                AddIn.AddInName,
                                                                                                                appVersion);

                TELBEZO.Analytics.Shared.Models.TelbezoProductInfo productInfo = new Analytics.Shared.Models.TelbezoProductInfo(AddIn.GetProduct().Id,
                                                                                                                        AddIn.GetProduct().Name,
                                                                                                                        appVersion);

                TELBEZO.Analytics.Shared.Models.AutodeskAppInfo adskAppInfo = new Analytics.Shared.Models.AutodeskAppInfo(Common.RevitAppName,
                                                                                                                Common.RevitVersion,
                                                                                                                Common.RevitBuild,
                                                                                                                Common.RevitLanguage);

                TELBEZO.Analytics.Shared.Models.TelbezoUserInfo telbezoUserInfo = null;
                // User lookup is separate, so a failure leaves the user info null and the
                // analytics client is still created and started.
                try
                {
                    TELBEZO.Authentication.Shared.Models.User user = new TELBEZO.Authentication.AddIns.AddInAuthentication(AddIn.ProductClientId,
                                                                                                                    TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production).GetSignedInUser();

                    TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo organization = new TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo(user.OrganizationId,
                                                                                                                                        user.OrganizationName);
                    telbezoUserInfo = new Analytics.Shared.Models.TelbezoUserInfo(user.Id,
                                                                            user.Email,
                                                                            user.DisplayName,
                                                                            organization);
                }
                catch
                {
                    telbezoUserInfo = null;
                    MyLogger.GetLogAppThenWriteLog().AddToLog("Not able to get url and user info", true, false);
                }


                try
                {
                    // Construction and StartSession share one try; either failure leaves the
                    // failure logged and startup continuing.
                    _analyticsClient = new TELBEZO.Analytics.Client.AppAnalyticsClient(AddIn.AnalyticsAppId, appInfo, productInfo, adskAppInfo, telbezoUserInfo);
                    _analyticsClient.StartSession();
                }
                catch
                {
                    MyLogger.GetLogAppThenWriteLog().AddToLog("Not able to start analytics client", true, false);
                }
            }
            catch
			{
                // The finally block still writes the End line after this return.
                return;
            }
            finally
            {
                MyLogger.GetLogAppThenWriteLog().AddToLog("InitializeAnalyticsClient - End", false, false);
            }
        }

#endregion
#endregion

#region External Commands

        /// <summary>
        /// Posts the command, then closes its window with the escape key.
        /// </summary>
        private async Task ShowXRefWindow()
        {
            // The post and its 3-second wait run on a pool thread; Escape is sent only after that
            // task completes.
            await Task.Run(() => PostXRefCommandAsync());

            // SendWait sends Escape to the foreground window and waits for it to be processed.
            SendKeys.SendWait("{ESC}");  // same as escape key
        }

        private async Task PostXRefCommandAsync()
        {
            // Looked up from a fixed postable command value.
            CommandId01 = RevitCommandId.LookupPostableCommandId((PostableCommand)33352);
            // PostCommand only queues the command; Revit runs it after control returns to Revit.
            Common.CachedUiApp.PostCommand(this.CommandId01);

            // Gives the posted command time to open its window before the caller sends Escape.
            await Task.Delay(3000);
        }

        /// <summary>
        /// async void, so the save handler returns at once while the post-and-escape sequence
        /// continues.
        /// </summary>
        private async void DeselectElements()
        {
            await ShowXRefWindow();
        }

        private LogDocSessionDTO WriteDocSessionLog(Document doc, string path, DateTime startDateTime, bool isWorkshared)
        {
            LogDocSessionDTO docSessionLog = new LogDocSessionDTO();
            try
            {
                // The open duration is measured from _fileOpenStartTime, which the open branch has
                // just made sure is set.
                docSessionLog = DocumentLog.Write(_myModelService, doc, path, this.GetTimeFromEventStart(_fileOpenStartTime), startDateTime, isWorkshared);
            }
            catch (Exception ex)
            {
                MyLogger.GetLogAppThenWriteLog().AddToLog("WriteDocSessionLog " + ex.Message, true, false);
            }
            // On failure the freshly constructed DTO is returned and its ID is still used as the
            // session key.
            return docSessionLog;
        }

        private LogSummaryDTO WriteViewSummaryLog(Document doc, string path, Guid docId, int syncCount, DateTime eventDateTime, bool isWorkshared, out List<LogViewTypeDTO> views)
        {
            LogSummaryDTO summaryLog = new LogSummaryDTO();
            views = new List<LogViewTypeDTO>();
            try
            {
                // The service fills summaryLog through its out parameter and returns the view-type
                // list.
                views = _myModelService.GetSummary(doc, path, docId, syncCount, eventDateTime, isWorkshared, out summaryLog);
                // Replaces the shared ViewTypes with this document's list.
                App.app.ViewTypes = views;
                if (App.app.DocSessionRecords.Count > 0 && App.app.DocSessionRecords.ContainsKey(docId))
                {
                    // Copies phase, view, family, room, space and other counts into the open
                    // session record.
                    UpdateDocSummaryRecord(docId, summaryLog);
                }
            }
            catch (Exception ex)
            {
                MyLogger.GetLogAppThenWriteLog().AddToLog("WriteViewSummaryLog " + ex.Message, true, false);
            }
            return summaryLog;
        }

        private LogEventDTO WriteEventLog(Document doc, string path, Guid docId, int eventId, int eventType, string viewName, int viewCount, int actionCount, double duration, DateTime eventDateTime, bool isWorkshared)
        {
            LogEventDTO eventLog = new LogEventDTO();
            // The numeric type maps onto the activity event enum, whose member name becomes
            // EventName.
            TELBEZORevitActivityEvents activityEvent = (TELBEZORevitActivityEvents)eventType;
            try
            {
                eventLog.DocSessionID = docId;
                eventLog.EventId = eventId;
                // Codes pair up into categories: 0 and 1 change, 2 and 3 save, 4 and 5 sync, 6 and
                // 7 view.
                eventLog.EventType = WhatIsTheEventTypeString(eventType);
                eventLog.EventName = activityEvent.ToString();
                eventLog.EventDateTime = eventDateTime;
                eventLog.EventDuration = duration;
                // A null view name is replaced by the NO_VIEW_NAME string.
                eventLog.ViewName = viewName ?? AppStrings.NO_VIEW_NAME;
                eventLog.OpenViewCt = viewCount;
                eventLog.ActionCt = actionCount;
                eventLog.ActiveWorksetName = "";

                // Workset counts are read only for type-5 records of workshared models; other
                // records keep an empty active workset name.
                if (eventType == 5 && isWorkshared)
                {
                    WorksetInfo worksetInfo = new WorksetInfo();
                    worksetInfo = _myModelService.GetWorksetStatus(doc);

                    eventLog.ActiveWorksetName = worksetInfo.ActiveWorksetName;
                    eventLog.FamilyWorksetOpenCt = worksetInfo.FamilyWorksetOpenCt;
                    eventLog.FamilyWorksetEditCt = worksetInfo.FamilyWorksetEditCt;
                    eventLog.StandardWorksetOpenCt = worksetInfo.StandardWorksetOpenCt;
                    eventLog.StandardWorksetEditCt = worksetInfo.StandardWorksetEditCt;
                    eventLog.UserWorksetOpenCt = worksetInfo.UserWorksetOpenCt;
                    eventLog.UserWorksetEditCt = worksetInfo.UserWorksetEditCt;
                    eventLog.ViewWorksetOpenCt = worksetInfo.ViewWorksetOpenCt;
                    eventLog.ViewWorksetEditCt = worksetInfo.ViewWorksetEditCt;
                }
            }
            catch (Exception ex)
            {
                MyLogger.GetLogAppThenWriteLog().AddToLog("WriteEventLog " + ex.Message, true, false);
            }
            // On failure the record is still returned with whatever fields were set before the
            // exception.
            return eventLog;
        }

        private LogMachineDTO WriteMachineLog(Guid docId, string path, bool isWorkshared)
        {
            LogMachineDTO machineLog = new LogMachineDTO();
            try
            {
                // Any failure is swallowed and the empty DTO is returned.
                machineLog = _myModelService.GetMachinLog(docId, path, isWorkshared);
            }
            catch
            {
            }
            return machineLog;
        }

        /// <summary>
        /// async void and not awaited by callers, so several sends from one event can run at the
        /// same time and finish in any order.
        /// </summary>
        private async void CreateEventLogAsync(LogEventDTO log, bool isWorkshared)
        {
            try
            {
                var tempResult = await Common.SendLogAsync(log, "1", log.DocSessionID, isWorkshared);
            }
            catch (Exception ex) // if there is a network issue
            {
                MyLogger.GetLogAppThenWriteLog().AddToLog("Writelog Network Issue " + ex.Message, true, false);
            }
        }

        private async void WriteMachineLogAsync(LogMachineDTO log, bool isWorkshared)
        {
            try
            {
                var tempResult = await Common.SendLogAsync(log, "1", log.DocSessionID, isWorkshared);
            }
            catch (Exception ex) // if there is a network issue
            {
                MyLogger.GetLogAppThenWriteLog().AddToLog("WriteMachineLogAsync Network Issue " + ex.Message, true, false);
            }
        }

        private async void WriteViewLogAsync(LogSummaryDTO log, bool isWorkshared, List<LogViewTypeDTO> views)
        {
            try
            {
                // The summary is sent on every call; the view-type list only when it differs from
                // the last one sent for the session.
                var tempResult = await Common.SendLogAsync(log, "1", log.DocSessionID, isWorkshared);

                if (FillViewTypeDictionaryHasChanges(views, log.DocSessionID))
                {
                    var tempResult1 = await Common.SendLogAsync(views, "1", log.DocSessionID, isWorkshared);
                }
            }
            catch (Exception ex) // if there is a network issue
            {
                MyLogger.GetLogAppThenWriteLog().AddToLog("Writelog Network Issue " + ex.Message, true, false);
            }
        }

        private async void WriteWarningLogAsync(Document doc, bool isWorkshared)
        {
            try
            {
                // Reads the session id again from the document's central path rather than taking
                // it from the caller.
                Guid docId = Guid.Empty;
                string path = string.Empty;
                List<LogWarningDTO> warnings = new List<LogWarningDTO>();

                path = _myModelService.GetCentralFileName(doc, out bool isDocDetached);
                docId = GetDocIdForActiveView(path);

                int warningCt;
                warnings = _myModelService.GetWarnings(doc, docId, path, out warningCt);
                // Replaces the shared warning list and count shown through the data properties.
                App.app.Warnings = warnings;
                App.app.WarningCt = warningCt.ToString();
                if (DocSessionRecords.ContainsKey(docId))
                {
                    // Session warning count is updated whenever the session is present, even with
                    // no warnings.
                    DocSessionRecords[docId].WarningCt = warningCt;
                }

                // An empty warning list sends nothing and leaves the stored snapshot unchanged.
                if (warnings.Count > 0)
                {
                    // The snapshot is replaced before the send, so an identical list on a later
                    // call returns false even if this send threw.
                    bool hasChanges = FillWarningDictionaryHasChanges(warnings, docId);
                    if (hasChanges)
                    {
                        var tempResult = await Common.SendLogAsync(warnings, "1", docId, isWorkshared);
                    }

                    if (hasChanges)
                    {
                        List<LogWarningSummaryDTO> summaries = new List<LogWarningSummaryDTO>();
                        // Consecutive warnings sharing a description are grouped into one summary
                        // with their element ids.
                        summaries = GetWarningDescriptionIDS(warnings);
                        if (summaries.Count > 0)
                        {
                            var tempResult1 = await Common.SendLogAsync(summaries, "1", docId, isWorkshared);
                        }
                    }
                }
            }
            catch (Exception ex) // if there is a network issue
            {
                MyLogger.GetLogAppThenWriteLog().AddToLog("WriteWarningLogAsync Network Issue " + ex.Message, true, false);
            }
        }

        private bool FillWarningDictionaryHasChanges(List<LogWarningDTO> log, Guid docId)
        {
            bool returnBool = false;

            // Change detection compares serialized strings, so any difference in content or order
            // counts as a change.
            string tempJson = Common.GetJsonCompareString(log);

            // New file add new list
            if (WarningCheckLists.Count == 0)
            {
                // First list for a session is stored and reported as changed.
                WarningCheckLists.Add(docId, tempJson);
                returnBool = true;
            }
            else if (!WarningCheckLists.ContainsKey(docId))     // new file add new list
            {
                WarningCheckLists.Add(docId, tempJson);
                returnBool = true;
            }
            else if (WarningCheckLists[docId] != tempJson)
            {
                WarningCheckLists[docId] = tempJson;
                returnBool = true;
            }
            else
            {
                returnBool = false;
            }

            return returnBool;
        }

        /// <summary>
        /// Groups runs of adjacent warnings with the same description. Descriptions A (id 1), A (id
        /// 2), B (id 3) yield "A" with "1, 2" and "B" with "3"; a description that reappears later
        /// starts a new summary.
        /// </summary>
        private List<LogWarningSummaryDTO> GetWarningDescriptionIDS(List<LogWarningDTO> logTemp)
        {
            List<LogWarningSummaryDTO> dtos = new List<LogWarningSummaryDTO>();

            try
            {
                string tempdescription = string.Empty;
                string currentdescription = string.Empty;
                string currentelementids = string.Empty;

                // An empty list skips the loop and returns an empty list.
                for (int x = 0; x < logTemp.Count; x++)
                {
                    LogWarningDTO dto = logTemp[x];

                    currentdescription = dto.Description;

                    if (x == 0)
                    {
                        tempdescription = currentdescription;
                    }

                    // Same description as the previous warning: append its element id to the
                    // running list.
                    if (currentdescription == tempdescription)
                    {
                        if (x == 0)
                        {
                            currentelementids = dto.ElementId.ToString();
                        }
                        else
                        {
                            currentelementids = currentelementids + ", " + dto.ElementId.ToString();
                        }                        
                    }
                    else
                    {
                        // Description changed: close the previous group, then start a new list
                        // with this warning's id.
                        LogWarningSummaryDTO warningSummary = new LogWarningSummaryDTO();
                        warningSummary.Description = tempdescription;
                        warningSummary.ElementIds = currentelementids;
                        warningSummary.LogDateTime = DateTime.UtcNow;
                        // Session id is taken from the current warning, which starts the next
                        // group.
                        warningSummary.DocSessionID = dto.DocSessionID;
                        dtos.Add(warningSummary);
                        currentelementids = dto.ElementId.ToString();
                    }

                    // new check
                    tempdescription = currentdescription;

                    // The last warning closes the final group, whether it started a new group or
                    // extended the current one.
                    if (x == logTemp.Count - 1) // we are on last one
                    {
                        LogWarningSummaryDTO lastSummary = new LogWarningSummaryDTO();
                        lastSummary.Description = currentdescription;
                        lastSummary.ElementIds = currentelementids;
                        lastSummary.LogDateTime = DateTime.UtcNow;
                        lastSummary.DocSessionID = dto.DocSessionID;
                        dtos.Add(lastSummary);
                    }
                }
            }
            catch
            {

            }

            return dtos;
        }

        /// <summary>
        /// Same change detection as FillWarningDictionaryHasChanges, using the view-type
        /// serialization and DocIdJsonCompareViews.
        /// </summary>
        private static bool FillViewTypeDictionaryHasChanges(List<LogViewTypeDTO> views, Guid docId)
        {
            bool returnBool = false;
            string tempJson = Common.GetJsonCompareStringViews(views);

            // New file add new list
            if (DocIdJsonCompareViews.Count == 0)
            {
                DocIdJsonCompareViews.Add(docId, tempJson);
                returnBool = true;
            }
            else if (!DocIdJsonCompareViews.ContainsKey(docId))     // new file add new list
            {
                DocIdJsonCompareViews.Add(docId, tempJson);
                returnBool = true;
            }
            else if (DocIdJsonCompareViews[docId] != tempJson)
            {
                DocIdJsonCompareViews[docId] = tempJson;
                returnBool = true;
            }
            else
            {
                returnBool = false;
            }

            return returnBool;
        }

        /// <summary>
        /// Copies each summary count onto the open session record so later reports carry the latest
        /// model statistics.
        /// </summary>
        private static void UpdateDocSummaryRecord(Guid docId, LogSummaryDTO log)
        {
			if (App.app.DocSessionRecords.ContainsKey(docId))
			{
                App.app.DocSessionRecords[docId].PhaseCt = log.PhaseCt;
                App.app.DocSessionRecords[docId].DesOptCt = log.DesOptCt;
                App.app.DocSessionRecords[docId].ViewCt = log.ViewCt;
                App.app.DocSessionRecords[docId].ViewFilterCt = log.ViewFilterCt;
                App.app.DocSessionRecords[docId].GroupCt = log.GroupCt;
                App.app.DocSessionRecords[docId].FamilyCt = log.FamilyCt;
                App.app.DocSessionRecords[docId].InstanceCt = log.InstanceCt;
                App.app.DocSessionRecords[docId].UnplacedFamilyCt = log.UnplacedFamilyCt;
                App.app.DocSessionRecords[docId].InPlaceCt = log.InPlaceCt;
                App.app.DocSessionRecords[docId].UnPlacedRoomCt = log.UnPlacedRoomCt;
                App.app.DocSessionRecords[docId].UnenclosedRoomCt = log.UnenclosedRoomCt;
                App.app.DocSessionRecords[docId].PlacedRoomCt = log.PlacedRoomCt;
                App.app.DocSessionRecords[docId].UnPlacedSpaceCt = log.UnPlacedSpaceCt;
                App.app.DocSessionRecords[docId].UnenclosedSpaceCt = log.UnenclosedSpaceCt;
                App.app.DocSessionRecords[docId].PlacedSpaceCt = log.PlacedSpaceCt;
                App.app.DocSessionRecords[docId].MaterialCt = log.MaterialCt;
                App.app.DocSessionRecords[docId].LevelCt = log.LevelCt;
            }
        }

        /// <summary>
        /// Returns null when the named resource is missing; otherwise the first frame of the PNG.
        /// </summary>
        internal static ImageSource GetPngImageResources(string fileName)
        {
            Stream ioStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName);
            PngBitmapDecoder pngDecoder = null;

            if (ioStream != null)
            {
                pngDecoder = new PngBitmapDecoder(
                                ioStream,
                                BitmapCreateOptions.PreservePixelFormat,
                                BitmapCacheOption.Default);
            }

            BitmapFrame bitmapFrame = null;

            if (pngDecoder != null)
            {
                bitmapFrame = pngDecoder.Frames[0];
            }

            return bitmapFrame;
        }

        /// <summary>
        /// Maps event codes to the category strings used by WriteEventLog; codes outside 0 to 7 get
        /// EVENT_TYPE_OTHER.
        /// </summary>
        private static string WhatIsTheEventTypeString(int type)
        {
            switch (type)
            {
                case 0:
                    return AppStrings.LOGGED_CHANGE;

                case 1:
                    return AppStrings.LOGGED_CHANGE;

                case 2:
                    return AppStrings.EVENT_TYPE_SAVE;

                case 3:
                    return AppStrings.EVENT_TYPE_SAVE;

                case 4:
                    return AppStrings.EVENT_TYPE_SYNC;

                case 5:
                    return AppStrings.EVENT_TYPE_SYNC;

                case 6:
                    return AppStrings.EVENT_TYPE_VIEW;

                case 7:
                    return AppStrings.EVENT_TYPE_VIEW;
                default:
                    return AppStrings.EVENT_TYPE_OTHER;
            }
        }

		#region Data properties

        public List<MyItem> RoomsAsMyItem { get; set; } = new List<MyItem>();
        public List<MyItem> LevelAsMyItem { get; set; } = new List<MyItem>();
        public List<MyPair> RoomsOrSpacesByLevel { get; set; } = new List<MyPair>();
        public List<MyPair> RoomsByLevel { get; set; } = new List<MyPair>();
        public int RoomOrSpace { get; set; } = 0;
        public List<MyPair> SpacesByLevel { get; set; } = new List<MyPair>();

        public List<MyPair> FamilyCountsByCat { get; set; } = new List<MyPair>();

        public string TotalViewCt { get; set; } = "";

        public string TotalSheetCt { get; set; } = "";

        public string WarningCt { get; set; } = "";

        public LogDocSessionDTO DocSession { get; set; } = new LogDocSessionDTO();

        /// <summary>
        /// Session records keyed by session Guid, added at open and updated by summary, sync,
        /// warning and element code.
        /// </summary>
        public Dictionary<Guid, LogDocSessionDTO> DocSessionRecords { get; set; } = new Dictionary<Guid, LogDocSessionDTO>();

        /// <summary>
        /// Central path to session Guid, the lookup every handler goes through; filled by code 0
        /// and emptied by code 1.
        /// </summary>
        public Dictionary<string, Guid> DocIds { get; set; } = new Dictionary<string, Guid>();

        public List<LogViewTypeDTO> ViewTypes { get; set; } = new List<LogViewTypeDTO>();

        /// <summary>
        /// Latest save or sync date and duration per session, stored as strings.
        /// </summary>
        public Dictionary<Guid, MyPair> LastSTCs { get; set; } = new Dictionary<Guid, MyPair>();

        public List<LogWarningDTO> Warnings { get; set; } = new List<LogWarningDTO>();

        public List<LogAddInDTO> AddIns { get; set; } = new List<LogAddInDTO>();

        public string LinkCt { get; set; } = "";

        ObservableCollection<LogLinkDTO> externalLinks = new ObservableCollection<LogLinkDTO>();
        public ObservableCollection<LogLinkDTO> ExternalLinks
        {
            get { return externalLinks; }
            // Setting the collection also updates LinkCt to its item count.
            set
            {
                externalLinks = value;
                LinkCt = value.Count.ToString();
            }
        }

        public List<MyVport> Vports { get; set; } = new List<MyVport>();

        public string LastSTCDateTime { get; set; } = "N/A";
        public string LastSTCDuration { get; set; } = "N/A";

        string refreshType;
        public string RefreshType
        {
            get { return refreshType; }
            // The assigned value, not the property name, is passed as the event's property name.
            set
            {
                refreshType = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(value));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Listeners receive the caller's member name; the handler is copied to a local before the
        /// null check.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Counter plus start time per session. Being a struct, dictionary entries are replaced
        /// with new values instead of changed in place.
        /// </summary>
        private struct EventIdAndTime
        {
            public int EventId;
            public DateTime EventTime;

            public EventIdAndTime(int eventId, DateTime eventTime)
            {
                EventId = eventId;
                EventTime = eventTime;
            }
        }
    }
}
