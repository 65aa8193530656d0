/*
 * Revit external application that wires the add-in into Revit at startup, watches document edits
 * and hands work into Revit's API context through one ExternalEvent. OnStartup subscribes to
 * DocumentOpened and DocumentChanged and creates the shared AddInRevitCommandInfo, the handler and
 * the event, and OnShutdown undoes these steps. When an edit touches schedule or drafting views,
 * OnDocumentChanged stores the document and the affected view ids in static fields, sets the
 * command slot and raises the event. AddInRevitCommandHandler.Execute later passes these to
 * ScheduleXL.PerformUpdateViewsToStorage. ShowTheScheduleXLForm creates the modeless MainForm when
 * needed and links it to the handler, so that other commands are forwarded to it.
 */
using System.Collections.Generic;

using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;


namespace TELBEZO.RET.ScheduleXL
{
    public partial class App : IExternalApplication
    {
        #region Static Fields
        /// <summary>
        /// Access to the current instance of this class.
        /// </summary>
        internal static App CurrentApp;

        /// <summary>
        /// Revit's main window handle.
        /// </summary>
        internal static RevitWindowHandle RevitWindow;
        #endregion

        #region Private Fields
        /// <summary>
        /// The single modeless form instance, recreated by ShowTheScheduleXLForm once it is null or
        /// disposed.
        /// </summary>
        private MainForm ScheduleXLForm;
        /// <summary>
        /// Handler behind RevitCommandEvent; its ScheduleXLForm field points at the current form so
        /// that commands other than the storage update are forwarded to it.
        /// </summary>
        private AddInRevitCommandHandler CommandHandler;
        #endregion

        #region Internal Fields
        /// <summary>
        /// Provides external communication between MainForm and this class (Revit).
        /// </summary>
        internal static ExternalEvent RevitCommandEvent;

        /// <summary>
        /// Shared command slot, written before RevitCommandEvent.Raise and read and reset to zero
        /// by the handler's Execute; it is created in OnStartup, so it is null before that runs.
        /// </summary>
        private static AddInRevitCommandInfo AddInRevitCommandInfo;

        /// <summary>
        /// While true, OnDocumentChanged skips all view tracking.
        /// </summary>
        internal static bool IgnoreDocumentChanges = false;
        /// <summary>
        /// RevitDocument and DocumentViewIds are replaced on each qualifying change and read later
        /// by the handler when the event runs, so they hold the most recent change set.
        /// </summary>
        internal static Document RevitDocument;
        internal static HashSet<int> DocumentViewIds;
        #endregion

        #region Internal Properties
        internal static AddInRevitCommandInfo CommandInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return AddInRevitCommandInfo; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Cleanup for resources. 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Autodesk.Revit.UI.Result OnShutdown(UIControlledApplication application)
        {
            // Detach these first so that no document event reaches this instance while its parts
            // are torn down.
            application.ControlledApplication.DocumentOpened -= OnDocumentOpened;
            application.ControlledApplication.DocumentChanged -= OnDocumentChanged;

            if (CommandHandler != null)
            {
                // Clear the handler's form reference before the form is disposed, so a later
                // Execute finds null and skips forwarding.
                CommandHandler.ScheduleXLForm = null;
                CommandHandler = null;
            }
            // Close and Dispose ScheduleXLForm
            if (ScheduleXLForm != null && !ScheduleXLForm.IsDisposed)
            {
                ScheduleXLForm.Close();
                ScheduleXLForm.Dispose();
                ScheduleXLForm = null;
            }
            // Dispose RevitCommandEvent
            if (RevitCommandEvent != null)
            {
                RevitCommandEvent.Dispose();
                RevitCommandEvent = null;
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// OnStartup event. Set up Revit UI region. 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Autodesk.Revit.UI.Result OnStartup(UIControlledApplication application)
        {
            ScheduleXLForm = null; // no dialog needed yet; the command will bring it
            CurrentApp = this; // save current instance globally

            // Removing first does nothing when not subscribed and prevents a duplicate
            // subscription when already subscribed.
            application.ControlledApplication.DocumentOpened -= OnDocumentOpened;
            application.ControlledApplication.DocumentChanged -= OnDocumentChanged;
            application.ControlledApplication.DocumentOpened += OnDocumentOpened;
            application.ControlledApplication.DocumentChanged += OnDocumentChanged;

            // Set up the listeners for changes to the Revit database and Views
            AddInRevitCommandInfo = new AddInRevitCommandInfo();
            CommandHandler = new AddInRevitCommandHandler();
            // One event is reused for every command; Raise only asks Revit to call the handler's
            // Execute later, inside a valid API context.
            RevitCommandEvent = ExternalEvent.Create(CommandHandler);

            return Autodesk.Revit.UI.Result.Succeeded;
        }
        #endregion

        #region Private Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnDocumentOpened(object sender, DocumentOpenedEventArgs eventArgs)
        {
            // Batch processing runs only after a successful open of a valid document, and only
            // when the EnableAutoUpdates option is set; the option is reloaded on every open.
            if (eventArgs.Status == RevitAPIEventStatus.Succeeded
                && eventArgs.Document != null && eventArgs.Document.IsValidObject
                && ScheduleXLOptions.Load().EnableAutoUpdates)
            {
                ScheduleXL.ProcessBatchOperations(eventArgs.Document);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnDocumentChanged(object sender, DocumentChangedEventArgs eventArgs)
        {
            // don't track changes while ScheduleXL is running
            if (!IgnoreDocumentChanges && UserSettings.Load().KeepTrackOfViewChanges)
            {

                // Only schedules, drafting views and the view-owned element kinds listed here
                // (curves, text notes, filled regions) are considered; deleted ids are not
                // examined.
                var filter = new LogicalOrFilter(new List<ElementFilter>()
                                                 {
                                                     new ElementClassFilter(typeof(ViewSchedule)),
                                                     new ElementClassFilter(typeof(ViewDrafting)),
                                                     new ElementClassFilter(typeof(CurveElement)),
                                                     new ElementClassFilter(typeof(TextNote)),
                                                     new ElementClassFilter(typeof(FilledRegion))
                                                 });

                var modelChanges = eventArgs.GetModifiedElementIds(filter);
                var otherChanges = eventArgs.GetAddedElementIds(filter);

                // If no added or modified ids match, nothing is recorded and the previous
                // DocumentViewIds stays unchanged.
                if (modelChanges.Count + otherChanges.Count > 0)
                {
                    DocumentViewIds = new HashSet<int>();
                    RevitDocument = eventArgs.GetDocument();

                    // Records an element's owner view only when that view is a schedule or a
                    // drafting view; model elements whose owner is InvalidElementId are skipped.
                    void AddOwnerViewId(Element e)
                    {
                        if(e.OwnerViewId != null && e.OwnerViewId != Autodesk.Revit.DB.ElementId.InvalidElementId)
                        {
                            var elem = RevitDocument.GetElement(e.OwnerViewId);
                            if (elem is ViewSchedule || elem is ViewDrafting)
                            {
                                DocumentViewIds.Add(elem.Id.IntegerValue);
                            }
                        }
                    }

                    // Example: editing a text note in drafting view 123 adds 123 through its owner
                    // view, and renaming schedule 456 adds 456 directly. A new model line with no
                    // owner view adds nothing, so the set stays empty and no event is raised.
                    foreach (var id in modelChanges)
                    {
                        var elem = RevitDocument.GetElement(id);
                        if (elem is ViewSchedule || elem is ViewDrafting)
                        {
                            DocumentViewIds.Add(id.IntegerValue);
                        }
                        else
                        {
                            AddOwnerViewId(elem);
                        }
                    }
                    // Added elements are mapped only through their owner view, so a newly created
                    // schedule or drafting view is not itself recorded.
                    foreach (var id in otherChanges)
                    {
                        AddOwnerViewId(RevitDocument.GetElement(id));
                    }

                    if (DocumentViewIds.Count > 0)
                    {
                        // The command must be stored before Raise so that the handler reads it
                        // when Execute runs.
                        CommandInfo.SetAddInRevitCommand(AddInRevitCommand.NotifyUserOfChangeAndUpdateStorage);
                        RevitCommandEvent.Raise();
                    }
                }
            }
        }

        /// <summary>
        /// Creates and shows the form only when none is live; an existing open form is left as it
        /// is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ShowTheScheduleXLForm(UIApplication uiApp)
        {
            // If we do not have main form or if it is disposed (user closed it), create a new instance
            if (ScheduleXLForm == null || ScheduleXLForm.IsDisposed)
            {
                // The form is shown modeless with Revit's window as its owner; RevitWindow is
                // created once and then reused.
                ScheduleXLForm = new MainForm
                {
                    Text = Common.ProductName
                };
                // assign the form instance into the ExternalEventHandler of the form object
                CommandHandler.ScheduleXLForm = ScheduleXLForm;
                if(RevitWindow == null)
                {
                    RevitWindow = new RevitWindowHandle(uiApp);
                }
                ScheduleXLForm.Show(RevitWindow);
            }
        }
        #endregion
    }
}
