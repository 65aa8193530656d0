/*
 * Hooks a Revit add-in into application start-up and shutdown, and runs one unattended export pass
 * once Revit has finished initializing. OnStartup stores the controlled application in Common,
 * tries to fetch the UI application through reflection, and subscribes OnApplicationInitialized.
 * That handler wraps RunBatchProcess in a FailuresProcessing handler that deletes warnings and the
 * elements they name. RunBatchProcess takes the first queued work item, opens its Revit file,
 * exports it with the first stored configuration, writes XML and Excel logs and may end the Revit
 * process. Command.Execute records Revit version details in Common, then shows the main form
 * modally or, in scheduler mode, modelessly through App.Current, which OnStartup must have set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using System.IO;
using Microsoft.Win32;

using TELBEZO;
using TELBEZO.Revit;
using TELBEZO.RET.PlotterAndExporter;

namespace TELBEZO.RET.PlotterAndExporter
{
  /// <summary>
  /// Plotter & Exporter Add-In.
  /// </summary>
  public partial class App : IExternalApplication
  {
    /// <summary>
    /// Singleton instance of this class, used for currently running instance
    /// </summary>
    internal static App Current;

    /// <summary>
    /// Set only when ApplicationInitialized fires; RunBatchProcess treats null as "cannot connect"
    /// and skips the version prefix on the log names.
    /// </summary>
    private Autodesk.Revit.ApplicationServices.Application rev_app = null;

    /// <summary>
    /// Holds the single modeless form used in scheduler mode, so ProcessButtonPressed can reuse it
    /// and OnShutdown can close it.
    /// </summary>
    private MainForm _mainForm = null;
    /// <summary>
    /// Used in cases when Form can NOT be modal
    /// </summary>
    internal static RevitWindowHandle revitWindowHandle = null;

    #region IExternalApplication Members
    /// <summary>
    /// Revit Add-In Shutdown logic
    /// </summary>
    /// <param name="application">Param not used</param>
    /// <returns>Shutdown OK result back to Revit</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Result OnShutdown(UIControlledApplication application)
    {
      // A form the user already closed is disposed, so only a live form is closed and disposed
      // here.
      if (_mainForm != null && !_mainForm.IsDisposed)
      {
        _mainForm.Close();
        _mainForm.Dispose();
        _mainForm = null;
      }

      // Clears the shared reference so later code that checks Common for null does not use an
      // application Revit has shut down.
      Common.RevitUIControlledApplication = null;

      return Result.Succeeded;
    }
    /// <summary>
    /// Revit Add-In Start up logic
    /// </summary>
    /// <param name="application">Controlled application passed in by Revit</param>
    /// <returns>Start up OK result back to Revit</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Result OnStartup(UIControlledApplication application)
    {
      _mainForm = null;
      // Command.Execute reaches this instance through Current, so it must be set before any
      // command runs.
      Current = this;
      Common.RevitUIControlledApplication = application;

      #region Find UIApplication from uiapplication

      // Reads a non-public field of the controlled application by reflection; any failure is
      // swallowed and Common.RevitUIApplication keeps its previous value.
      try
      {
        System.Type t = application.GetType();

        BindingFlags bFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty;
        MemberInfo[] mis = t.GetMembers(bFlags);

        bFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField;
        object uiAppFieldValue = t.InvokeMember("m_uiApplication_entry", bFlags, null, application, null);
        if (uiAppFieldValue != null)
        {
          Common.RevitUIApplication = (UIApplication)uiAppFieldValue;
        }
      }
      catch
      {
      }

      #endregion

      // Batch work waits for ApplicationInitialized because the application object it needs
      // arrives as that event's sender.
      application.ControlledApplication.ApplicationInitialized += new EventHandler<ApplicationInitializedEventArgs>(OnApplicationInitialized);

      return Result.Succeeded;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
    {
      rev_app = sender as Autodesk.Revit.ApplicationServices.Application;

      // The failure handler is attached only for the duration of the batch run, so warnings are
      // deleted automatically during the unattended export and not in later interactive work.
      if (Common.RevitUIControlledApplication != null)
      {
        Common.RevitUIControlledApplication.ControlledApplication.FailuresProcessing += OnFailuresProcessing;
      }

      // Runs synchronously inside the event, so any file opening, exporting and a possible process
      // kill all happen before the handler is detached.
      RunBatchProcess();

      if (Common.RevitUIControlledApplication != null)
      {
        Common.RevitUIControlledApplication.ControlledApplication.FailuresProcessing -= OnFailuresProcessing;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ProcessButtonPressed(UIApplication uiapp)
    {
      // A form that is still open is left as it is, so repeated presses never create a second
      // window.
      if ((_mainForm == null) || _mainForm.IsDisposed)
      {
        _mainForm = new MainForm();
        _mainForm.Text = Common.GetProductName();
        if (revitWindowHandle == null)
        {
          // Created once and kept in a static field, so this path and Command.Execute share the
          // same owner handle.
          revitWindowHandle = new RevitWindowHandle(uiapp);
        }
        // Show is modeless, so control returns to Revit while the form stays open.
        _mainForm.Show(revitWindowHandle);
      }
    }
    #endregion
    #region Failure Process Handler - Warning Delete

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnFailuresProcessing(object sender, FailuresProcessingEventArgs e)
    {
      // Obtain the collection of warnings as a List<FailureMessage>
      FailuresAccessor failuresAccessor = e.GetFailuresAccessor();
      List<FailureMessageAccessor> listFailMessages = failuresAccessor.GetFailureMessages().ToList();

      // Accumulate the element ids of problem and delete those elements 
      List<ElementId> listIDs = new List<ElementId>();
      // Each message is handled in its own try block, so an exception on one message does not stop
      // the rest from being processed.
      foreach (FailureMessageAccessor failMessage in listFailMessages)
      {
        try
        {
          var ids = failMessage.GetAdditionalElementIds();
          foreach (ElementId id in ids)
          {
            // Contains keeps the id list free of duplicates when several warnings name the same
            // element.
            if (!listIDs.Contains(id))
            {
              listIDs.Add(id);
            }
          }

          failuresAccessor.DeleteWarning(failMessage);

          // listIDs lives outside the loop, so each DeleteElements call receives every id
          // collected from this message and all earlier ones.
          if (listIDs.Count > 0)
          {
            // then delete element with problem
            failuresAccessor.DeleteElements(listIDs);
          }
        }
        catch
        {
        }
      }
    }
    #endregion
    #region Plotter and Exporter Application Running in Batch Mode
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RunBatchProcess()
    {
      // Declared before the try so the catch and finally blocks can still write whatever log was
      // built before a failure.
      Util.LoggingTools.EventLoggingDSFunctions eventLogging = null;
      string strExcelLogFileLocationToCreate = string.Empty;
      string strExcelLogFileLocationToCreateWarnings = string.Empty;
      string strEventName = string.Empty;
      string strTask = "Batch Process Exports";
      bool toDo = false;
      // Stays null until a work item is found; the catch and finally blocks use it to decide
      // whether an XML log path exists.
      TELBEZO.Revit.ScheduledProcessorData.RevitAddInWorkToDoDS.WorkToDoRow WorkToDoRow = null;
      Util.LoggingTools.EventLoggingDS EventLoggingDS = null;
      try
      {
        bool blnStartBatchProcess = true;

        // create the log
        eventLogging = new Util.LoggingTools.EventLoggingDSFunctions(Common.GetProductName(), true, false, false);

        strEventName = "Batch Process Exports";
        eventLogging.AddEvent(Util.LoggingTools.SeverityLevel.Information, strEventName, strTask);

        string strExcelLogFileName = TELBEZO.RET.PlotterAndExporterData.Constants.ExcelLogFileName;
        string strExcelLogFileNameWarnings = TELBEZO.RET.PlotterAndExporterData.Constants.ExcelLogFileNameWarnings;
        // Without an application the Excel log names keep the bare constants; otherwise they get a
        // version prefix, e.g. version "2020" gives "Revit 2020" followed by the constant name.
        if (rev_app == null)
        {
          strEventName = "Cannot connect to Revit";
          eventLogging.AddEvent(Util.LoggingTools.SeverityLevel.Error, strEventName, strTask);
        }
        else
        {
          strExcelLogFileName = "Revit " + rev_app.VersionNumber + strExcelLogFileName;
          strExcelLogFileNameWarnings = "Revit " + rev_app.VersionNumber + strExcelLogFileNameWarnings;
        }

        strExcelLogFileLocationToCreate = System.IO.Path.Combine(Common.GetLogFileFolderLocationAndName1(), strExcelLogFileName);
        strExcelLogFileLocationToCreateWarnings = System.IO.Path.Combine(Common.GetLogFileFolderLocationAndName1(), strExcelLogFileNameWarnings);

        // -1 marks an unknown version and is what gets passed on to the work lookup in that case.
        int nRevitFileVersion = -1;
        if (rev_app != null)
        {
          Int32.TryParse(rev_app.VersionNumber, out nRevitFileVersion);
        }
        if (nRevitFileVersion == -1)
        {
          strEventName = "Revit version could not be determined";
          eventLogging.AddEvent(Util.LoggingTools.SeverityLevel.Error, strEventName, strTask);
        }

        // need to get the information
        TELBEZO.Revit.ScheduledProcessorData.RevitAddInWorkToDoDS openRevitFilesDS = null;
        TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS PlotterAndExporterDS = null;
        // Returns the work flag, the work-to-do and configuration data sets, and its own event
        // log, which is merged into the main log.
        Util.LoggingTools.EventLoggingDS openRevitDocumentEventLoggingDS = ScheduledProcessingTools.GetWorkToDoFirstFile(nRevitFileVersion, out toDo, out openRevitFilesDS, out PlotterAndExporterDS);
        eventLogging.EventLoggingDS.Merge(openRevitDocumentEventLoggingDS);
        if (!toDo)
        {
          strEventName = "No Work To Do";
          eventLogging.AddEvent(Util.LoggingTools.SeverityLevel.Information, strEventName, strTask);
          // Clearing the path makes every later save step skip the warnings workbook.
          strExcelLogFileLocationToCreateWarnings = string.Empty; // if nothing to do, don't keep the warnings log
          blnStartBatchProcess = false;
        }
        else if (openRevitDocumentEventLoggingDS.GetEventCount(Util.LoggingTools.SeverityLevel.Critical) > 0)
        {
          strEventName = "Error Opening Work To Do";
          eventLogging.AddEvent(Util.LoggingTools.SeverityLevel.Error, strEventName, strTask);
          strExcelLogFileLocationToCreateWarnings = string.Empty; // if error, don't keep the warnings log
          blnStartBatchProcess = false;
        }

        Document doc = null;
        bool blnCloseDoc = false;
        string strFile = string.Empty;

        // Export runs only when work exists and the lookup logged no critical events.
        if (blnStartBatchProcess)
        {
          if (openRevitFilesDS != null)
          {
            // get the row out of the Open Revit Files DS
            WorkToDoRow = openRevitFilesDS.WorkToDo[0];

            // Only the first work row is opened; blnCloseDoc and strFile are returned but not used
            // further in this method.
            openRevitDocumentEventLoggingDS = ScheduledProcessingTools.OpenRevitFileFromWorkToDo(WorkToDoRow, rev_app, out doc, out blnCloseDoc, out strFile);
            eventLogging.EventLoggingDS.Merge(openRevitDocumentEventLoggingDS);

            // Critical events raised while opening the file cancel the export, but the log is
            // still saved in finally.
            if (openRevitDocumentEventLoggingDS.GetEventCount(Util.LoggingTools.SeverityLevel.Critical) > 0)
            {
              // an error occured during the opening of the document, don't do the export
              blnStartBatchProcess = false;
            }

            if (blnStartBatchProcess)
            {
              // export to file
              ExportDocument processExport = new ExportDocument();
              // Wraps the opened document for the exporter, and the first PlotAndExportConfig row
              // supplies the export settings.
              RevitDocumentFunctions revitDocFunctions = new RevitDocumentFunctions(doc, null, false);

              // need 'PlotAndExportConfigRow'

              TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigRow PlotAndExportConfigRow = null;
              // get the config information
              PlotAndExportConfigRow = PlotterAndExporterDS.PlotAndExportConfig[0];
              string strSourceFileName = WorkToDoRow.RevitFile;
              bool blnShowError = false;
              // Its event set is kept separately because finally saves it as the XML log for the
              // work row; it stays null if no export ran.
              EventLoggingDS = processExport.ExportAll(revitDocFunctions, strSourceFileName, PlotAndExportConfigRow, WorkToDoRow.XMLLogFileToCreate, string.Empty, ExportingMode.Scheduled, false, false, null, false, false, out blnShowError);
              eventLogging.EventLoggingDS.Merge(EventLoggingDS);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Logs the exception message and stack trace as Critical, then saves whatever logs can be
        // saved; each save swallows its own errors so one failed write does not stop the others.
        if (eventLogging != null)
        {
          strEventName = string.Format("Unhandled error:{0}", ex.Message);
          eventLogging.AddEvent(Util.LoggingTools.SeverityLevel.Critical, strEventName, strTask, ex.StackTrace);
        }
        if (WorkToDoRow != null)
        {
          if (eventLogging != null)
          {
            try
            {
              eventLogging.EventLoggingDS.SaveToXMLFile(WorkToDoRow.XMLLogFileToCreate, true);
            }
            catch (Exception) { }
          }
        }
        if ((eventLogging != null) && !string.IsNullOrWhiteSpace(strExcelLogFileLocationToCreate))
        {
          try
          {
            eventLogging.EventLoggingDS.SaveToExcelFile(strExcelLogFileLocationToCreate, true);
          }
          catch (Exception) { }
          if (!string.IsNullOrWhiteSpace(strExcelLogFileLocationToCreateWarnings))
          {
            try
            {
              eventLogging.EventLoggingDS.SaveToExcelFile(strExcelLogFileLocationToCreateWarnings, true);
            }
            catch (Exception) { }
          }
        }
      }
      finally
      {
        // Runs after success or failure; the branches differ only in whether the XML log is
        // written and whether the process is ended.
        if (toDo) // only if there's something to do
        {
          // The XML log is written only when an export actually produced its own event set.
          if (WorkToDoRow != null && !string.IsNullOrWhiteSpace(WorkToDoRow.XMLLogFileToCreate) && EventLoggingDS != null)
          {
            try
            {
              // final save of log location
              strEventName = string.Format("Saving log file {0}...", WorkToDoRow.XMLLogFileToCreate);
              eventLogging.AddEvent(Util.LoggingTools.SeverityLevel.Information, strEventName, strTask);
              // always save outside because don't know if export went OK, or what happened
              EventLoggingDS.SaveToXMLFile(WorkToDoRow.XMLLogFileToCreate, false);
            }
            catch (Exception) { }

          }

          // When a shutdown is requested, the Excel logs must be saved before Kill, because the
          // process ends at once and nothing after it runs.
          if (ScheduledProcessingTools.RequestShutdown())
          {
            // go through final log if we are saving
            if ((eventLogging != null) && !string.IsNullOrWhiteSpace(strExcelLogFileLocationToCreate))
            {
              eventLogging.AddEvent(Util.LoggingTools.SeverityLevel.Information, "About to close full process", strTask);
              try
              {
                eventLogging.EventLoggingDS.SaveToExcelFile(strExcelLogFileLocationToCreate, true);
              }
              catch (System.Exception) { }
              if (!string.IsNullOrWhiteSpace(strExcelLogFileLocationToCreateWarnings))
              {
                try
                {
                  eventLogging.EventLoggingDS.SaveToExcelFile(strExcelLogFileLocationToCreateWarnings, true);
                }
                catch (System.Exception) { }
              }
            }
            System.Diagnostics.Process p = Process.GetCurrentProcess();
            p.Kill();
          }
          else
          {
            // Without a shutdown, Revit keeps running and only the Excel logs are saved.
            if ((eventLogging != null) && !string.IsNullOrWhiteSpace(strExcelLogFileLocationToCreate))
            {
              try
              {
                eventLogging.AddEvent(Util.LoggingTools.SeverityLevel.Information, "About to close full process", strTask);
                eventLogging.EventLoggingDS.SaveToExcelFile(strExcelLogFileLocationToCreate, true);
              }
              catch (System.Exception) { }
              if (!string.IsNullOrWhiteSpace(strExcelLogFileLocationToCreateWarnings))
              {
                try
                {
                  eventLogging.EventLoggingDS.SaveToExcelFile(strExcelLogFileLocationToCreateWarnings, true);
                }
                catch (System.Exception) { }
              }
            }
          }
        }
        else
        {
          // When there was no work, the warnings path was already cleared, so normally only the
          // main Excel log is written here.
          if ((eventLogging != null) && !string.IsNullOrWhiteSpace(strExcelLogFileLocationToCreate))
          {
            try
            {
              eventLogging.EventLoggingDS.SaveToExcelFile(strExcelLogFileLocationToCreate, true);
            }
            catch (System.Exception) { }
            if (!string.IsNullOrWhiteSpace(strExcelLogFileLocationToCreateWarnings))
            {
              try
              {
                eventLogging.EventLoggingDS.SaveToExcelFile(strExcelLogFileLocationToCreateWarnings, true);
              }
              catch (System.Exception) { }
            }
          }
        }
      }
    }
    #endregion

  }

  /// <summary>
  /// Entry point class for Plotter and Exporter UI component
  /// </summary>
  [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
  public partial class Command : IExternalCommand
  {
    /// <summary>
    /// Block execution point
    /// </summary>
    /// <param name="commandData">Add-In parent component data</param>
    /// <param name="message">Not used</param>
    /// <param name="elements">Not used</param>
    /// <returns>Result.Succeeded, or Result.Cancelled if an error occured.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Result Execute(ExternalCommandData commandData,
      ref string message, ElementSet elements)
    {
      try
      {
        // Version, language and command data are stored in Common before InitializeSettings, which
        // runs right after them.
        Common.SetCommandData(commandData);
        Common.SetRevitVersionBuild(commandData.Application.Application.VersionBuild);
        Common.SetRevitVersionNumber(commandData.Application.Application.VersionNumber);
        Common.SetRevitLanguage(commandData.Application.Application.Language.ToString());
        Common.SetRevitSubVersionNumber(commandData.Application.Application.SubVersionNumber);

        Common.InitializeSettings();

        // Create default directory, if it does not exist
        string strDefaultDirectory = PlotterAndExporterDefaultSettings.GetDefaultPlotAndExportFolderLocation();
        // A failure to create the folder is ignored and the form still opens.
        if (!Directory.Exists(strDefaultDirectory))
        {
          try
          {
            Directory.CreateDirectory(strDefaultDirectory);
          }
          catch { }
        }

        Common._ShowFormCustomTaskDialogNoForm = null;

        // Scheduler mode goes through App.Current to get the single modeless form; otherwise a new
        // form is shown modally and Execute blocks until it closes.
        if (Common.BlnRunUnderSchedulerMode)
        {
          App.Current.ProcessButtonPressed(commandData.Application);
        }
        else
        {
          if (App.revitWindowHandle == null)
          {
            App.revitWindowHandle = new RevitWindowHandle(commandData.Application);
          }
          MainForm mainForm = new MainForm();
          mainForm.Text = Common.GetProductName();
          mainForm.ShowDialog(App.revitWindowHandle);
        }

        return Result.Succeeded;
      }
      catch (System.Exception ex)
      {
        // Any exception is reported and turned into Result.Cancelled instead of being passed back
        // to Revit.
        Common.HandleUnanticipatedException(ex, "Error running the Plotter and Exporter command", null);
        return Result.Cancelled;
      }
    }
  }
}
