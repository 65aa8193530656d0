/*
 * Sends the views and sheets picked in one export-printer setting row to Revit's print manager,
 * either as PDF files or to a printer. PerformExportPrinting first calls
 * ValidateExportPrinterSetting, which also returns the target directory. It then calls
 * GetViewFromPrinterItems to collect the views and sheets; that method uses
 * IsProjectViewRowToIgnore to skip wildcard or view/sheet-set matches that a non-wildcard row with
 * the same name and view type already includes. Printing runs inside a Revit TransactionGroup and
 * per-step Transactions, and every one of them is rolled back in a finally block. The printer and
 * print settings pushed on the shared printer manager are popped at the end, and the outcome is
 * collected as events in the EventLoggingDS each method returns.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using View = Autodesk.Revit.DB.View;
using ExportFormat = TELBEZO.RET.PlotterAndExporterData.ExportFormat;

namespace TELBEZO.RET.PlotterAndExporter
{
   internal partial class ExportPrinter
   {        
      /// <summary>
      /// Fixed output format for this class. It supplies the file extension for generated names,
      /// the display name used as the validation log source, and the format argument passed to
      /// every view, sheet and view/sheet-set lookup on RevitDocumentFunctions.
      /// </summary>
      private static readonly ExportFormat exportFormat = ExportFormat.PDF;
      /// <summary>
      /// Runs one full export-printing pass for a setting row and returns the collected events. The
      /// steps run in this order: validate and resolve the target folder, select the views, push
      /// the printer and print settings, print to a single file, to one file per view, or to a
      /// printer, then pop the printer state. Cancellation is checked through
      /// exportDocument.ReportProgress at each stage. A true result there is logged as a user
      /// cancel, and the method either returns or leaves the current loop.
      /// </summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
      internal static EventLoggingDS PerformExportPrinting(PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterSettingRow exportPrinterSettingRow,
                                                           RevitDocumentFunctions revitDocumentFunctions,
                                                           string logDateTimeStamp,
                                                           ExportDocument exportDocument,
                                                           Form dialogParent)
      {
         // Only these three arguments are null-checked; dialogParent may be null and is only
         // passed through to validation.
         if (exportPrinterSettingRow == null)
            throw new ArgumentNullException("exportPrinterSettingRow");
         if (revitDocumentFunctions == null)
            throw new ArgumentNullException("revitDocumentFunctions");
         if (exportDocument == null)
            throw new ArgumentNullException("exportDocument");

         // The setting row must belong to a PlotterAndExporterDS dataset, or the cast throws.
         // Single() throws unless the PlotAndExportConfig table holds exactly one row. That row
         // supplies the date format and the invalid-character replacement used when building file
         // names.
         PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow = ((PlotterAndExporterDS)exportPrinterSettingRow.Table.DataSet).PlotAndExportConfig.Single();

         EventLoggingDSFunctions eventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetProductName(), true, true, true);

         // Shared by every event this method adds, so the log can be filtered by its source.
         string logSrc = "ExportPrinter::PerformExportPrinting";
         string eventMsg = String.Empty;
         // eventNum counts views processed so far and eventTotal is the number of views to print.
         // Together they drive both the "#n of m" text and the progress percentage.
         int eventNum = 0;
         int eventTotal = 0;
         string viewTypeName = String.Empty;
         string viewName = String.Empty;
         DashboardDS.ViewTypeRow viewTypeRow = null;
         string progressStatusText = String.Empty;

         // Adds an empty information event first, which marks the start of this method's output in
         // the log.
         eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, "", logSrc);

         // Determine whether to cancel before performing any exports
         string exportTargetDirectory = String.Empty;
         // A true result from ReportProgress is treated as a cancel request at every call site in
         // this method. Here it stops the run before any validation or document access.
         if (exportDocument.ReportProgress("Determining export target directory", 2, null, null))
         {
            eventMsg = Common.UserCanceledTheOperation;
            eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
            return eventLoggingDSFunctions.EventLoggingDS;
         }
         // Validates in ExportProcessing mode. In that mode ValidateExportPrinterSetting also
         // creates the date- and time-stamped subfolders when the row asks for them and no errors
         // were found, and it returns the resolved folder through exportTargetDirectory. The
         // diagnosticsMode flag is passed on as its checkingExportPrintingResult argument.
         EventLoggingDS tempEventLoggingDS = ValidateExportPrinterSetting(exportPrinterSettingRow,
                                                                          SettingsValidationMode.ExportProcessing,
                                                                          revitDocumentFunctions,
                                                                          exportDocument.exportStartTime,
                                                                          logDateTimeStamp,
                                                                          dialogParent,
                                                                          exportDocument.diagnosticsMode,
                                                                          out exportTargetDirectory);
         ((DataSet)eventLoggingDSFunctions.EventLoggingDS).Merge(tempEventLoggingDS);
         // Any error from validation, such as a missing printer or no matching views, ends the run
         // here. The returned log holds the validation events merged into this method's own
         // events.
         if (eventLoggingDSFunctions.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
         {
            // Stop checking export result
            return eventLoggingDSFunctions.EventLoggingDS;
         }

         // The outer try only logs unexpected exceptions as errors. Its finally block always
         // reports 100 percent, including after the early returns below.
         try
         {
            eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, "In try..", logSrc);

            // Second cancel point, before the document's print manager is touched.
            if (exportDocument.ReportProgress("Setting print manager to use a custom view/sheet set", 8, null, null))
            {
               eventMsg = Common.UserCanceledTheOperation;
               eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
               return eventLoggingDSFunctions.EventLoggingDS;
            }

            // All later print-manager calls go through this one instance. It is set to print a
            // selected range so that the view sets assigned below control what gets printed.
            PrintManager printManager = revitDocumentFunctions.AccessDocument().PrintManager;
            printManager.PrintRange = PrintRange.Select;

            //
            // Create the ViewSet of the views we want to print
            // 
            ViewSet viewsToSheetPrint = null;
            List<View> toPrint = null;
            // Fills both out values from the setting row's items in sort order. toPrint drives the
            // loops below. viewsToSheetPrint holding every collected view is used only for the
            // single-file export; the per-view paths replace it with a one-view set.
            GetViewFromPrinterItems(exportPrinterSettingRow,
                                    revitDocumentFunctions,
                                    eventLoggingDSFunctions,
                                    logSrc,
                                    out viewsToSheetPrint,
                                    out toPrint);

            // An empty selection is an error, and the method returns before any printer state is
            // pushed, so there is nothing to pop.
            if (toPrint.Count == 0)
            {
               eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, "Did not find any views or sheets to print..", logSrc);
               return eventLoggingDSFunctions.EventLoggingDS;
            }
            eventTotal = toPrint.Count;

            // The group holds the per-step transactions below and is rolled back in the closing
            // finally block. Print-setup changes made to the document while printing are therefore
            // undone once the output has been submitted.
            using (TransactionGroup autotrans = new TransactionGroup(revitDocumentFunctions.AccessDocument()))
            {
               autotrans.Start("RET: Started Printing");

               // The inner try/catch logs failures in printer setup or printing. The surrounding
               // finally pops the printer manager state and rolls back the group on every exit
               // path, including the early cancel returns.
               try
               {
                  try
                  {
                     #region First step of printing, select the PrintSetting to use
                     // Logs the configured printer name before trying to switch to it, so a failed
                     // switch can be matched to the name asked for.
                     eventMsg = String.Format("Using printer name '{0}'", exportPrinterSettingRow.PrinterName);
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, eventMsg, logSrc);

                     // Set when the configured printer could not be pushed. In that case the run
                     // continues on whatever printer is current, and a warning is logged.
                     bool usedTempPrinter = false;
                     try
                     {
                        // Pushes the configured printer on the shared printer manager for this
                        // document. The matching PopPrinter call is in the closing finally block.
                        Common.GetPrinterManager(null).PushPrinter(exportPrinterSettingRow.PrinterName, revitDocumentFunctions.AccessDocument());
                     }
                     catch (Exception exc)
                     {
                        usedTempPrinter = true;
                        eventMsg = String.Format("Could not set printer '{0}', there is no installed printer with that name. Using default printer instead to complete exports. Inner exception: {1}",
                                                 exportPrinterSettingRow.PrinterName,
                                                 exc.Message);
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                     }
                     // Print settings are pushed after the printer. The finally block pops them
                     // first, reversing the push order.
                     eventMsg = String.Format("Using printSetting2 named = '{0}'", exportPrinterSettingRow.RevitPrintSettingsName);
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, eventMsg, logSrc);
                     Common.GetPrinterManager(null).PushPrintSettings(exportPrinterSettingRow.RevitPrintSettingsName, revitDocumentFunctions.AccessDocument());
                     // Runs only when the first printer push failed. It logs that the default
                     // printer is in use and calls PushPrinter again with the configured name.
                     if (usedTempPrinter)
                     {
                        eventMsg = String.Format("Using default printer, since the printer '{0}' is not installed", exportPrinterSettingRow.PrinterName);
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, eventMsg, logSrc);
                        Common.GetPrinterManager(null).PushPrinter(exportPrinterSettingRow.PrinterName, revitDocumentFunctions.AccessDocument());
                     }

                     // Logs the printer and print-settings names the printer manager reports as
                     // current, which shows what actually took effect after the pushes above.
                     eventMsg = string.Format("Using printer name = '{0}' and printSetting2 name = '{1}'",
                                              Common.GetPrinterManager(null).GetCurrentPrinterName(revitDocumentFunctions.AccessDocument()),
                                              Common.GetPrinterManager(null).GetCurrentPrintSettingsName(revitDocumentFunctions.AccessDocument()));
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, eventMsg, logSrc);
                     #endregion

                     // Three output modes follow. PrintToFile with ExportToSingleFile writes one
                     // combined file. PrintToFile alone writes one file per view or sheet.
                     // Otherwise each view is sent to the printer once for every requested copy.
                     if (exportPrinterSettingRow.PrintToFile)
                     {
                        if (exportPrinterSettingRow.ExportToSingleFile)
                        {
                           //
                           // Printing to a single file
                           //
                           if (exportDocument.ReportProgress("Exporting results to a single file", 10, null, null))
                           {
                              eventMsg = Common.UserCanceledTheOperation;
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                              return eventLoggingDSFunctions.EventLoggingDS;
                           }

                           // Builds the combined file name from the combined-name parameters.
                           // Project-information values and the two custom texts are put in the
                           // cache first, formatted with the configured date format, so that
                           // BuildValidFileName can read them.
                           List<FileNamingParameter> fileNamingParameters = exportPrinterSettingRow.GetExportPrinterCombinedFileNamingParameters(true);
                           revitDocumentFunctions.AddStandardProjectInfoFileNamingParametersToCache(fileNamingParameters,
                                                                              exportPrinterSettingRow.CombinedFileNameCustomText1,
                                                                              exportPrinterSettingRow.CombinedFileNameCustomText2,
                                                                              plotAndExportConfigRow.DateFormat);
                           // The extension comes from the fixed PDF format. The date is appended
                           // only when the row asks for it, and invalid file-name characters are
                           // replaced with the configured character.
                           string singleFileNameOnly = Common.BuildValidFileName(fileNamingParameters,
                                                                                   exportPrinterSettingRow.CombinedFileNameSeparator,
                                                                                   ExportFormatUtils.GetFileExtension(exportFormat),
                                                                                   exportPrinterSettingRow.CombinedFileNameAppendDateTime,
                                                                                   plotAndExportConfigRow.DateFormat,
                                                                                   plotAndExportConfigRow.ReplaceInvalidFileCharsWith,
                                                                                   true);
                           // exportTargetDirectory was set by validation, which, for a file-based
                           // setting, resolves the folder along with any date or time subfolders.
                           string singleFileNameFullPath = Path.Combine(exportTargetDirectory, singleFileNameOnly);

                           // Stays empty unless a temporary view/sheet set is saved below. The
                           // finally block deletes the current view/sheet setting only when this
                           // holds a name.
                           string viewSheetSetName = String.Empty;

                           // Every change made to the print manager for this file sits in this
                           // transaction, and the finally block rolls it back once the print has
                           // been submitted.
                           using (Transaction transaction = new Transaction(revitDocumentFunctions.AccessDocument()))
                           {
                              transaction.Start("RET: Printing to single file");

                              try
                              {
                                 // Print-to-file and the target path are applied before the view
                                 // set is chosen, so the submitted job writes to the file name
                                 // built above.
                                 printManager.PrintToFile = true;
                                 printManager.PrintToFileName = singleFileNameFullPath;
                                 printManager.Apply();

                                 try
                                 {
                                    // First attempt: put every collected view into the in-session
                                    // set. If that throws, the in-session set is cleared instead.
                                    // An empty set then sends control into the stored-set step
                                    // that follows.
                                    printManager.ViewSheetSetting.InSession.Views = viewsToSheetPrint;
                                    printManager.Apply();
                                 }
                                 catch
                                 {
                                    // This call to set the sheet set (InSession) gets our forgotten views included when printing (when we select SelectedView/Sheet in the ExportOptions dialog)
                                    try
                                    {
                                       printManager.ViewSheetSetting.InSession.Views.Clear();
                                       printManager.Apply();
                                    }
                                    catch
                                    {
                                    }
                                 }

                                 // Stored-set step, reached when the in-session set ended up
                                 // empty. A saved ViewSheetSet gets the views and is saved in
                                 // place. An in-session set is first saved under a new name made
                                 // unique with a GUID, then given the views, and that name is
                                 // recorded for deletion in the finally block.
                                 if (printManager.ViewSheetSetting.InSession.Views.Size == 0)
                                 {
                                    printManager.PrintRange = PrintRange.Select;
                                    IViewSheetSet viewSheetSetting = printManager.ViewSheetSetting.CurrentViewSheetSet;

                                    if (viewSheetSetting is ViewSheetSet)
                                    {
                                       viewSheetSetting.Views = viewsToSheetPrint;
                                       printManager.ViewSheetSetting.Save();
                                    }
                                    else if (viewSheetSetting is InSessionViewSheetSet)
                                    {
                                       viewSheetSetName = "RET_InSession_ViewSheetSetName_" + Guid.NewGuid();
                                       printManager.ViewSheetSetting.SaveAs(viewSheetSetName);
                                       viewSheetSetting.Views = viewsToSheetPrint;
                                    }

                                    printManager.Apply();
                                 }

                                 try
                                 {
                                    // Asks for one combined output file. Any exception is
                                    // swallowed, so printing goes on with the combined-file
                                    // setting left as it was.
                                    printManager.CombinedFile = true;
                                    printManager.Apply();
                                 }
                                 catch
                                 {
                                 }

                                 // Only warns; the existing file is left in place, and it is the
                                 // print job that writes over it.
                                 if (File.Exists(singleFileNameFullPath))
                                 {
                                    eventMsg = String.Format("Print file '{0}' already exists will overwrite it...", singleFileNameFullPath);
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                                 }

                                 eventMsg = String.Format("Exporting some Revit views or sheets to: '{0}'", singleFileNameFullPath);
                                 eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, eventMsg, logSrc);

                                 try
                                 {
                                    // In diagnostics mode nothing is submitted, but the success
                                    // event is still logged. This lets a dry run walk through
                                    // every step and message without producing output.
                                    if (!exportDocument.diagnosticsMode)
                                    {
                                       printManager.SubmitPrint();
                                    }
                                    eventMsg = String.Format("Completed exporting: '{0}'", singleFileNameFullPath);
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Success, eventMsg, logSrc);
                                 }
                                 catch (Autodesk.Revit.Exceptions.InvalidOperationException e1)
                                 {
                                    eventMsg = String.Format("The print job was cancelled before it completed. While creating the print result file '{0}' got exception {1}", singleFileNameFullPath, e1.Message);
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                                    eventMsg = ExportPDF.AutomationStoppedDueBadPdfSettingsOrDataExceptionMsg;
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                                 }
                                 catch (Exception e2)
                                 {
                                    eventMsg = String.Format("While creating the print result file '{0}' got exception {1}", singleFileNameFullPath, e2.Message);
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                                 }                        
                              }
                              catch (Exception eFileSingle)
                              {
                                 eventMsg = String.Format("While setting up settings for creating result file '{0}' got exception {1}", singleFileNameFullPath, eFileSingle.Message);
                                 eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                              }
                              finally
                              {
                                 // Deletes the view/sheet setting that is current at this point,
                                 // and only when a temporary set was saved above. A failed delete
                                 // is only a warning. The rollback that follows undoes this
                                 // transaction's print-manager changes in every case.
                                 if (!String.IsNullOrWhiteSpace(viewSheetSetName))
                                 {
                                    // Clean up by deleting temporary printer setting
                                    try
                                    {
                                       printManager.ViewSheetSetting.Delete();
                                    }
                                    catch (Exception e)
                                    {
                                       eventMsg = String.Format("While deleting print settings used temporarily '{0}' got exception {1}", viewSheetSetName, e.Message);
                                       eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                                    }
                                 }
                                 transaction.RollBack();
                              }
                           }
                        }
                        else
                        {
                           //
                           // Printing to separate files one view or sheet at a time
                           //
                           List<FileNamingParameter> fileNamingParametersForView = null;
                           string viewNameCustomText1 = null;
                           string viewNameCustomText2 = null;
                           string viewFileNameSeparator = String.Empty;
                           bool viewNameAppendDateTimestamp = false;

                           // One file per view or sheet. Each iteration builds its own file name
                           // and view set and runs in its own rolled-back transaction, so a
                           // failure in one view is logged and the loop moves on to the next.
                           foreach (View viewToPrint in toPrint)
                           {
                              eventNum++;

                              // The dashboard's view-type table supplies the display name. A type
                              // not in that table is shown as "Unknown".
                              viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(viewToPrint.ViewType);
                              if (viewTypeRow != null)
                              {
                                 viewTypeName = viewTypeRow.DisplayName;
                              }
                              else
                              {
                                 viewTypeName = "Unknown";
                              }
                              // Label used in progress and log text: the type display name, the
                              // shared prefix separator, then the view's name. For example, a
                              // floor plan named "Level 1" gives "Floor Plan" + separator + "Level
                              // 1".
                              viewName = viewTypeName + CommonStrings.PrefixNameSeparator + viewToPrint.Name;

                              if (viewToPrint.ViewType == ViewType.DrawingSheet)
                              {
                                 progressStatusText = String.Format("Exporting {0} #{1} of {2}", viewName, eventNum, eventTotal);
                              }
                              else
                              {
                                 progressStatusText = String.Format("Exporting {0} #{1} of {2}", viewName, eventNum, eventTotal);
                              }

                              // The percentage covers 10 to 100 in integer arithmetic. With
                              // eventTotal 4, view 1 gives 10 + 360/4 = 100? No: 90 * 1 / 4 = 22,
                              // so 32; view 2 gives 55, view 3 gives 77, and view 4 gives 100. A
                              // cancel here leaves only this view loop, and the transaction group
                              // and printer state are still unwound by the finally blocks.
                              if (exportDocument.ReportProgress(progressStatusText,
                                                                          10 + (90 * eventNum / eventTotal),
                                                                          null,
                                                                          null))
                              {
                                 eventMsg = Common.UserCanceledTheOperation;
                                 eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                                 break;
                              }

                              // Get the options for setting filenaming parameters for views and sheets in setup for this printer
                              if (viewToPrint.ViewType == ViewType.DrawingSheet)
                              {
                                 fileNamingParametersForView = exportPrinterSettingRow.GetExportPrinterSheetFileNamingParameters(true);
                                 viewNameCustomText1 = exportPrinterSettingRow.SheetFileNameCustomText1;
                                 viewNameCustomText2 = exportPrinterSettingRow.SheetFileNameCustomText2;
                                 viewFileNameSeparator = exportPrinterSettingRow.SheetFileNameSeparator;
                                 viewNameAppendDateTimestamp = exportPrinterSettingRow.SheetFileNameAppendDateTime;
                              }
                              else
                              {
                                 fileNamingParametersForView = exportPrinterSettingRow.GetExportPrinterViewFileNamingParameters(true);
                                 viewNameCustomText1 = exportPrinterSettingRow.ViewFileNameCustomText1;
                                 viewNameCustomText2 = exportPrinterSettingRow.ViewFileNameCustomText2;
                                 viewFileNameSeparator = exportPrinterSettingRow.ViewFileNameSeparator;
                                 viewNameAppendDateTimestamp = exportPrinterSettingRow.ViewFileNameAppendDateTime;
                              }
                              // Caches the chosen parameters' values as read from this view, so
                              // BuildValidFileName can resolve them. The date format is passed
                              // here as well.
                              revitDocumentFunctions.AddParameterValuesToCache(fileNamingParametersForView,
                                                                                 viewToPrint,
                                                                                 viewNameCustomText1,
                                                                                 viewNameCustomText2,
                                                                                 plotAndExportConfigRow.DateFormat);

                              // Create a file name to use
                              string viewFileNameOnly = Common.BuildValidFileName(fileNamingParametersForView,
                                                                                    viewFileNameSeparator,
                                                                                    ExportFormatUtils.GetFileExtension(exportFormat),
                                                                                    viewNameAppendDateTimestamp,
                                                                                    plotAndExportConfigRow.DateFormat,
                                                                                    plotAndExportConfigRow.ReplaceInvalidFileCharsWith,
                                                                                    true);
                              // Each view's file goes straight into the target folder, using the
                              // name built from this view's own parameter values.
                              string viewFileNameFullPath = Path.Combine(exportTargetDirectory, viewFileNameOnly);
                              // Becomes false only when the view could not be put into any view
                              // set and switching the active view also failed or was not possible.
                              // In that case no print is submitted for this view.
                              bool tryExportAsSelectedView = true;
                              // Text shown in the log's "tab type" field. It changes to the
                              // "reverted" wording once the active view has been switched for this
                              // view.
                              string revertedSheetsTabTo = "Revert to sheets/selected tab..";

                              // didSwitchActiveTab and activeViewStored let the finally block put
                              // back the view that was active before. viewSheetSetNameToDelete
                              // marks a temporary saved set that the finally block must delete.
                              bool didSwitchActiveTab = false;
                              View activeViewStored = null;
                              string viewSheetSetNameToDelete = string.Empty;

                              using (Transaction transaction = new Transaction(revitDocumentFunctions.AccessDocument()))
                              {
                                 transaction.Start("RET: Printing view or sheet");

                                 try
                                 {
                                    // Each view gets its own output path, and the setting is
                                    // applied before the view set is changed.
                                    printManager.PrintToFile = true;
                                    printManager.PrintToFileName = viewFileNameFullPath;
                                    printManager.Apply();

                                    // This one is requred - otherwise this call to printManager.Apply()
                                    // will set printRange back to previous value...
                                    printManager.PrintRange = PrintRange.Select;
                                    printManager.Apply();
                                    
                                    try
                                    {
                                       // Turns combined output off for a single view. An exception
                                       // here is ignored and printing goes on.
                                       printManager.CombinedFile = false;
                                       printManager.Apply();
                                    }
                                    catch
                                    {
                                    }

                                    // Tell the print manager which view or sheet to print
                                    viewsToSheetPrint = new ViewSet();
                                    // A fresh one-view set, so the print manager receives only the
                                    // view handled in this iteration.
                                    viewsToSheetPrint.Insert(viewToPrint);

                                    try
                                    {
                                       // Same three-step approach as the single-file path:
                                       // in-session set first, clear it on failure, then fall back
                                       // to a saved or temporary stored set when the in-session
                                       // set is still empty.
                                       printManager.ViewSheetSetting.InSession.Views = viewsToSheetPrint;
                                       printManager.Apply();
                                    }
                                    catch
                                    {
                                       // This call to set the sheet set (InSession) gets our forgotten views included when printing (when we select SelectedView/Sheet in the ExportOptions dialog)
                                       try
                                       {
                                          printManager.ViewSheetSetting.InSession.Views.Clear();
                                          printManager.Apply();
                                       }
                                       catch
                                       {
                                       }
                                    }

                                    if (printManager.ViewSheetSetting.InSession.Views.Size == 0)
                                    {
                                       printManager.PrintRange = PrintRange.Select;
                                       IViewSheetSet viewSheetSetting = printManager.ViewSheetSetting.CurrentViewSheetSet;

                                       if (viewSheetSetting is ViewSheetSet)
                                       {
                                          viewSheetSetting.Views = viewsToSheetPrint;
                                          printManager.ViewSheetSetting.Save();
                                       }
                                       else if (viewSheetSetting is InSessionViewSheetSet)
                                       {
                                          // Temporary set name, made unique with a GUID and
                                          // recorded so the finally block deletes the current
                                          // view/sheet setting afterwards.
                                          viewSheetSetNameToDelete = "RET_InSession_ViewSheetSetName_" + Guid.NewGuid();
                                          printManager.ViewSheetSetting.SaveAs(viewSheetSetNameToDelete);
                                          viewSheetSetting.Views = viewsToSheetPrint;
                                       }

                                       printManager.Apply();
                                    }

                                    // Still empty after both attempts. The last resort is to make
                                    // the view the active one and print the current range.
                                    if (printManager.ViewSheetSetting.InSession.Views.Size == 0)
                                    {
                                       // As a last resort, try switching the active tab to be the view we want to export before exporting
                                       eventMsg = String.Format("Printer manager did not accept view '{0}'. As a last resort will try to switch to the tab containing this view. This might not work, but there is nothing else we can do..", viewName);
                                       eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                                       eventMsg = ExportPDF.AutomationStoppedDueBadPdfSettingsOrDataExceptionMsg;
                                       eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);

                                       // Switching needs a UI document. Without an active UI
                                       // document, didSwitchActiveTab stays false and the view is
                                       // skipped.
                                       if (Common.RevitUIApplication != null &&
                                           Common.RevitUIApplication.ActiveUIDocument != null)
                                       {
                                          // Save old opened tab (document view)
                                          activeViewStored = Common.RevitUIApplication.ActiveUIDocument.ActiveView;

                                          try
                                          {
                                             // If this assignment throws, didSwitchActiveTab is
                                             // never set, so the error is logged and the view is
                                             // not submitted.
                                             Common.RevitUIApplication.ActiveUIDocument.ActiveView = viewToPrint;

                                             // Make sure this is the one printed
                                             didSwitchActiveTab = true;

                                             revertedSheetsTabTo = "Reverted to previously active tab...";
                                          }
                                          catch (Exception e)
                                          {
                                             eventMsg = String.Format("Switching active tab to possibly include the view to export does not work, this is the exception we got: '{0}'. Exports might not succeeded.", e.Message);
                                             eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                                          }
                                       }

                                       if (didSwitchActiveTab)
                                       {
                                          eventMsg = "Will rely on currently opened view being the one to export instead...";
                                          eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, eventMsg, logSrc);

                                          // With the view now active, the range is set to Current
                                          // so the active view is what gets printed, and combined
                                          // output is requested. Exceptions from the combined-file
                                          // step are ignored.
                                          printManager.PrintRange = PrintRange.Current;
                                          printManager.Apply();

                                          try
                                          {
                                             printManager.CombinedFile = true;
                                             printManager.Apply();
                                          }
                                          catch
                                          {
                                          }
                                       }
                                       else
                                       {
                                          tryExportAsSelectedView = false;
                                       }
                                    }
                                    // Reached for every view except one whose active-view switch
                                    // failed. Such a view gets warnings and an error in the log,
                                    // but no submit and no per-view success or failure event.
                                    if (tryExportAsSelectedView)
                                    {
                                       if (File.Exists(viewFileNameFullPath))
                                       {
                                          eventMsg = String.Format("Print file '{0}' already exists will overwrite it...", viewFileNameFullPath);
                                          eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                                       }

                                       // Both messages include the "tab type" text, which shows
                                       // whether the print depended on switching the active view.
                                       if (viewToPrint.ViewType == ViewType.DrawingSheet)
                                       {
                                          eventMsg = String.Format("Exporting sheet '{0}' using tab type: '{1}' to: '{2}'", viewName, revertedSheetsTabTo, viewFileNameFullPath);
                                       }
                                       else
                                       {
                                          eventMsg = String.Format("Exporting view '{0}' using tab type: '{1}' to: '{2}'", viewName, revertedSheetsTabTo, viewFileNameFullPath);
                                       }
                                       eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, eventMsg, logSrc);

                                       try
                                       {
                                          // As in the single-file path, diagnostics mode skips
                                          // SubmitPrint but still logs success.
                                          if (!exportDocument.diagnosticsMode)
                                          {
                                             printManager.SubmitPrint();
                                          }
                                          eventMsg = String.Format("Completed exporting '{0}' to: '{1}'", viewName, viewFileNameFullPath);
                                          eventLoggingDSFunctions.AddEvent(SeverityLevel.Success, eventMsg, logSrc);
                                       }
                                       catch (Exception elementException)
                                       {
                                          eventMsg = String.Format("While creating the print result file '{0}' got exception {1}", viewFileNameFullPath, elementException.Message);
                                          eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                                       }
                                    }
                                 }
                                 catch (Exception eFileIndiv)
                                 {
                                    eventMsg = String.Format("While setting up settings for creating result file '{0}' got exception {1}", viewFileNameFullPath, eFileIndiv.Message);
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                                 }
                                 finally
                                 {
                                    // Cleanup order: delete the temporary view/sheet setting if
                                    // one was saved, restore the previously active view if it was
                                    // switched (errors ignored), then roll back this view's
                                    // transaction.
                                    if (!string.IsNullOrWhiteSpace(viewSheetSetNameToDelete))
                                    {
                                       // Clean up by deleting temporary printer setting
                                       try
                                       {
                                          printManager.ViewSheetSetting.Delete();
                                       }
                                       catch (Exception e)
                                       {
                                          eventMsg = String.Format("While deleting print settings used temporarily '{0}' got exception {1}", viewSheetSetNameToDelete, e.Message);
                                          eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                                       }
                                    }
                                    if (didSwitchActiveTab && activeViewStored != null)
                                    {
                                       try
                                       {
                                          Common.RevitUIApplication.ActiveUIDocument.ActiveView = activeViewStored;
                                       }
                                       catch
                                       {
                                       }
                                    }
                                    transaction.RollBack();
                                 }
                              }
                           }
                        }
                     }
                     else
                     {
                        // Printer mode: a cancel at this point returns at once, and the finally
                        // blocks pop the printer state and roll back the group.
                        if (exportDocument.ReportProgress("Exporting results to a printer", 10, null, null))
                        {
                           eventMsg = Common.UserCanceledTheOperation;
                           eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                           return eventLoggingDSFunctions.EventLoggingDS;
                        }

                        // Should we print in the exact same order as picked by the user, or the reverse order?
                        if (exportPrinterSettingRow.SendToPrinterReversePrintOrder)
                        {
                           // Reverses toPrint in place before the copy loop, so every copy uses
                           // the reversed order.
                           toPrint.Reverse();
                        }
                           
                        string copiesMsg = string.Empty;
                        // Copies are printed as whole passes over the list, view 1 to n, then view
                        // 1 to n again. A copy count of zero or less runs no passes and submits
                        // nothing. A cancel breaks only the current pass; the next pass then
                        // starts and reports progress again.
                        for (int copyIndex = 0; copyIndex < exportPrinterSettingRow.SendToPrinterNumberOfCopies; copyIndex++)
                        {
                           // Reset on every pass, so the progress bar climbs from 10 to 100 once
                           // per copy.
                           eventNum = 0;

                           foreach (View viewToPrint in toPrint)
                           {
                              eventNum++;

                              viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(viewToPrint.ViewType);
                              if (viewTypeRow != null)
                              {
                                 viewTypeName = viewTypeRow.DisplayName;
                              }
                              else
                              {
                                 viewTypeName = "Unknown";
                              }
                              viewName = viewTypeName + CommonStrings.PrefixNameSeparator + viewToPrint.Name;

                              // copyIndex starts at 0, so with 3 copies the labels are " (copy
                              // #0)", " (copy #1)" and " (copy #2)". With one copy the label stays
                              // empty.
                              if (exportPrinterSettingRow.SendToPrinterNumberOfCopies > 1)
                              {
                                 copiesMsg = String.Format(" (copy #{0})", copyIndex);
                              }

                              if (viewToPrint.ViewType == ViewType.DrawingSheet)
                              {
                                 progressStatusText = String.Format("Printing {0} #{1} of {2}{3}", viewName, eventNum, eventTotal, copiesMsg);
                              }
                              else
                              {
                                 progressStatusText = String.Format("Printing {0} #{1} of {2}{3}", viewName, eventNum, eventTotal, copiesMsg);
                              }

                              if (exportDocument.ReportProgress(progressStatusText,
                                                                          10 + (90 * eventNum / eventTotal),
                                                                          null,
                                                                          null))
                              {
                                 eventMsg = Common.UserCanceledTheOperation;
                                 eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                                 break;
                              }

                              bool tryPrintingAsSelectedView = true;
                              string revertedSheetsTabTo = "Revert to sheets/selected tab..";
                              bool didSwitchActiveTab = false;
                              View activeViewStored = null;
                              // Fresh state for each view and copy: the "tab type" text, the
                              // active-view switch, and the name of any temporary set to delete in
                              // the finally block.
                              string viewSheetSetName = string.Empty;

                              using (Transaction transaction = new Transaction(revitDocumentFunctions.AccessDocument()))
                              {
                                 transaction.Start("RET: Printing view or sheet");

                                 try
                                 {
                                    // Output must go to the printer and not to a file. Any
                                    // exception from this setter is ignored.
                                    printManager.PrintToFile = false;
                                 }
                                 catch
                                 {
                                    // Ignore..
                                 }
                                 try
                                 {
                                    // This one is requred - otherwise this call to printManager.Apply()
                                    // will set printRange back to previous value...
                                    printManager.PrintRange = PrintRange.Select;
                                    printManager.Apply();

                                    // Tell the print manager which view or sheet to print
                                    viewsToSheetPrint = new ViewSet();
                                    viewsToSheetPrint.Insert(viewToPrint);

                                    // Unlike the file paths, this assignment has no try/catch of
                                    // its own. An exception here goes to the catch below, which
                                    // logs an error and skips to the finally block for this view.
                                    printManager.ViewSheetSetting.InSession.Views = viewsToSheetPrint;
                                    printManager.Apply();
                                    // Fallback to the current stored set. A saved set is
                                    // overwritten and saved. An in-session set is first saved
                                    // under a temporary GUID name, which the finally block uses to
                                    // delete the setting.
                                    if (printManager.ViewSheetSetting.InSession.Views.Size == 0)
                                    {
                                       printManager.PrintRange = PrintRange.Select;
                                       IViewSheetSet viewSheetSetting = printManager.ViewSheetSetting.CurrentViewSheetSet;

                                       if (viewSheetSetting is ViewSheetSet)
                                       {
                                          viewSheetSetting.Views = viewsToSheetPrint;
                                          printManager.ViewSheetSetting.Save();
                                       }
                                       else if (viewSheetSetting is InSessionViewSheetSet)
                                       {
                                          viewSheetSetName = "RET_InSession_ViewSheetSetName_" + Guid.NewGuid();
                                          printManager.ViewSheetSetting.SaveAs(viewSheetSetName);
                                          viewSheetSetting.Views = viewsToSheetPrint;
                                       }

                                       printManager.Apply();
                                    }

                                    // Last resort, as in the file path: make the view active and
                                    // print the current range. If there is no UI document, or the
                                    // switch fails, printing of this view is skipped.
                                    if (printManager.ViewSheetSetting.InSession.Views.Size == 0)
                                    {
                                       // As a last resort, try switching the active tab to be the view we want to print before printing
                                       eventMsg = String.Format("Printer manager did not accept view '{0}'. As a last resort will try to switch to the tab containing this view. This might not work, but there is nothing else we can do..", viewName);
                                       eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                                       eventMsg = ExportPDF.AutomationStoppedDueBadPdfSettingsOrDataExceptionMsg;
                                       eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);

                                       if (Common.RevitUIApplication != null &&
                                           Common.RevitUIApplication.ActiveUIDocument != null)
                                       {
                                          // Save old opened tab (document view)
                                          activeViewStored = Common.RevitUIApplication.ActiveUIDocument.ActiveView;

                                          try
                                          {
                                             Common.RevitUIApplication.ActiveUIDocument.ActiveView = viewToPrint;

                                             // Make sure this is the one printed
                                             didSwitchActiveTab = true;

                                             revertedSheetsTabTo = "Reverted to previously active tab...";
                                          }
                                          catch (Exception e)
                                          {
                                             eventMsg = String.Format("Switching active tab to possibly include the view to export does not work, this is the exception we got: '{0}'. Exports might not succeeded.", e.Message);
                                             eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                                          }
                                       }

                                       if (didSwitchActiveTab)
                                       {
                                          eventMsg = "Will rely on currently opened view being the one to export instead...";
                                          eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, eventMsg, logSrc);
                                          printManager.PrintRange = PrintRange.Current;
                                          printManager.Apply();

                                          try
                                          {
                                             printManager.CombinedFile = true;
                                             printManager.Apply();
                                          }
                                          catch
                                          {
                                          }
                                       }
                                       else
                                       {
                                          tryPrintingAsSelectedView = false;
                                       }
                                    }
                                    // The log text carries the copy label, so the log can tell
                                    // repeated copies of the same view apart.
                                    if (tryPrintingAsSelectedView)
                                    {
                                       if (viewToPrint.ViewType == ViewType.DrawingSheet)
                                       {
                                          eventMsg = String.Format("Printing sheet: '{0}' using tab type: '{1}' - copy: {2}", viewName, revertedSheetsTabTo, copiesMsg);
                                       }
                                       else
                                       {
                                          eventMsg = String.Format("Printing view: '{0}' using tab type: '{1}' - copy: {2}", viewName, revertedSheetsTabTo, copiesMsg);
                                       }
                                       eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, eventMsg, logSrc);

                                       try
                                       {
                                          // Diagnostics mode skips SubmitPrint but still logs the
                                          // view as printed.
                                          if (!exportDocument.diagnosticsMode)
                                          {
                                             printManager.SubmitPrint();
                                          }
                                          eventMsg = String.Format("Completed printing '{0}' - copy: {1}", viewName, copiesMsg);
                                          eventLoggingDSFunctions.AddEvent(SeverityLevel.Success, eventMsg, logSrc);
                                       }
                                       catch (Exception exViewPrint)
                                       {
                                          eventMsg = String.Format("Printing to printer '{0}' got exception {1}", exportPrinterSettingRow.PrinterName, exViewPrint.Message);
                                          eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                                       }
                                    }
                                 }
                                 catch (Exception ePrintMain)
                                 {
                                    eventMsg = String.Format("Printing to printer '{0}' got exception {1}", exportPrinterSettingRow.PrinterName, ePrintMain.Message);
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                                 }
                                 finally
                                 {
                                    // Same cleanup order as the file path: temporary set, active
                                    // view, then rollback of this view's transaction.
                                    if (!string.IsNullOrWhiteSpace(viewSheetSetName))
                                    {
                                       // Clean up by deleting temporary printer setting
                                       try
                                       {
                                          printManager.ViewSheetSetting.Delete();
                                       }
                                       catch (Exception e)
                                       {
                                          eventMsg = String.Format("While deleting print settings used temporarily '{0}' got exception {1}", viewSheetSetName, e.Message);
                                          eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                                       }
                                    }
                                    if (didSwitchActiveTab && activeViewStored != null)
                                    {
                                       try
                                       {
                                          Common.RevitUIApplication.ActiveUIDocument.ActiveView = activeViewStored;
                                       }
                                       catch
                                       {
                                       }
                                    }
                                    transaction.RollBack();
                                 }
                              }
                           }
                        }
                     }
                  }
                  catch (Exception eMain)
                  {
                     eventMsg = String.Format("Got exception: '{0}'", eMain.Message);
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                  }
               }
               finally
               {
                  // Print settings were pushed last, so they are popped first, then the printer.
                  // Each pop has its own try so that a failure in one does not skip the other or
                  // the group rollback.
                  try
                  {
                     eventMsg = "Popping print setting2";
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, eventMsg, logSrc);
                     Common.GetPrinterManager(null).PopPrintSettings(revitDocumentFunctions.AccessDocument());
                  }
                  catch { }
                  try
                  {
                     eventMsg = "Popping printer";
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, eventMsg, logSrc);
                     Common.GetPrinterManager(null).PopPrinter(revitDocumentFunctions.AccessDocument());
                  }
                  catch { }

                  // Rolling back the group undoes the print-setup changes made inside it. The
                  // files and print jobs already submitted are not affected.
                  autotrans.RollBack();
               }
            }
         }
         catch (Exception ee)
         {
            eventMsg = String.Format("Got exception: '{0}'", ee.Message);
            eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
         }
         finally
         {
            // Runs on every exit path, the validation early-returns included, so the progress
            // display always ends at 100.
            exportDocument.ReportProgress("Export printing completed", 100, null, null);
         }

         return eventLoggingDSFunctions.EventLoggingDS;
      }

      /// <summary>
      /// Returns true when some non-wildcard row in the array has the same name (culture-invariant,
      /// case-sensitive comparison), the same view type ID and IncludeInExport set. A single match
      /// is enough. Wildcard rows are never compared. The caller skips such matches from wildcard
      /// and view/sheet-set lists.
      /// </summary>
      private static bool IsProjectViewRowToIgnore(DashboardDS.ProjectViewRow projectViewRowToDecide,
                                                   PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterViewRow[] exportPrinterViewRowArray)
      {
         if (projectViewRowToDecide == null)
            throw new ArgumentNullException("projectViewRowToDecide");
         if (exportPrinterViewRowArray == null)
            throw new ArgumentNullException("exportPrinterViewRowArray");

         foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterViewRow exportPrinterViewRow in exportPrinterViewRowArray)
         {
            // Only rows with an exact name count. A wildcard row never hides a view this way, even
            // when its pattern matches.
            if (exportPrinterViewRow.IsNameWildcard == false)
            {
               if (exportPrinterViewRow.Name.Equals(projectViewRowToDecide.Name, StringComparison.InvariantCulture))
               {
                  if (exportPrinterViewRow.ViewType == projectViewRowToDecide.ViewTypeID)
                  {
                     if (exportPrinterViewRow.IncludeInExport == true)
                        return true;
                  }
               }
            }
         }
         return false;
      }

      /// <summary>
      /// Resolves every included item of the setting row, in sort order, to document views. Two
      /// kinds of item are handled: explicit views or sheets, and groups given by a wildcard or a
      /// named view/sheet set. Whenever ProjectViewRowUtils.AddViewToPrintSet accepts a view, it
      /// goes into both the Revit ViewSet and the ordered list. Views already in the list are
      /// skipped, so a view matched by several items appears once, at its first position.
      /// </summary>
      private static void GetViewFromPrinterItems(PlotterAndExporterDS.ExportPrinterSettingRow exportPrinterSettingRow,
                                                  RevitDocumentFunctions revitDocumentFunctions,
                                                  EventLoggingDSFunctions eventLoggingDSFunctions,
                                                  string logSrc,
                                                  out ViewSet viewsToSheetPrint,
                                                  out List<View> toPrint)
      {
         if (exportPrinterSettingRow == null)
            throw new ArgumentNullException("exportPrinterSettingRow");
         if (revitDocumentFunctions == null)
            throw new ArgumentNullException("revitDocumentFunctions");
         if (eventLoggingDSFunctions == null)
            throw new ArgumentNullException("eventLoggingDSFunctions");

         // Create a ViewSet of the views we want to print
         viewsToSheetPrint = new ViewSet();
         toPrint = new List<View>();
         DashboardDS.ProjectViewRow viewRow = null;
         ViewType viewType;
         DashboardDS.ViewTypeRow viewTypeRow = null;
         string dropEventMessage = string.Empty;         
         string droppedViewSheetsMessage = string.Empty;
         string wildcardDisplayName;

         // Rows come in their configured sort order, which becomes the print order unless the
         // caller reverses it for printer output.
         foreach (PlotterAndExporterDS.ExportPrinterViewRow exportPrinterItemRow in exportPrinterSettingRow.GetExportPrinterViewRowsBySortOrder())
         {
            if (exportPrinterItemRow.IncludeInExport)
            {
               // The stored view type integer is cast straight to Revit's ViewType enum for the
               // type lookups.
               viewType = (ViewType)exportPrinterItemRow.ViewType;
               viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(viewType);

               // Explicit item: a sheet is looked up by name and sheet number, any other view by
               // name and view type. Both message texts are built before the lookup, so the one
               // that fits the outcome can be logged.
               if (exportPrinterItemRow.IsNameWildcard == false &&
                   exportPrinterItemRow.IsNameViewSheetSet == false)
               {
                  // Get selected view row to print
                  viewRow = null;
                  droppedViewSheetsMessage = string.Empty;
                  if (exportPrinterItemRow.ViewType == (int)ViewType.DrawingSheet)
                  {
                     viewRow = revitDocumentFunctions.SheetCalledBy(exportPrinterItemRow.Name, exportPrinterItemRow.SheetNumber);
                     string name = string.Format("'{0}' - '{1}'", exportPrinterItemRow.SheetNumber, exportPrinterItemRow.Name);
                     dropEventMessage = string.Format(CommonStrings.ExportPrinterViewDropSheet, name);
                     droppedViewSheetsMessage = string.Format(CommonStrings.ExportPrinterDroppedSheets, name);                     
                  }
                  else
                  {
                     viewRow = revitDocumentFunctions.WorkingViewCalledBy(exportPrinterItemRow.Name, viewType);
                     dropEventMessage = string.Format(CommonStrings.ExportPrinterViewDropView, viewTypeRow != null ? viewTypeRow.DisplayName : "Unknown", exportPrinterItemRow.Name);
                     droppedViewSheetsMessage = string.Format(CommonStrings.ExportPrinterDroppedViews, viewTypeRow != null ? viewTypeRow.DisplayName : "Unknown", exportPrinterItemRow.Name);
                  }

                  // A lookup miss only warns, so an item that no longer exists does not stop the
                  // other items from printing.
                  if (viewRow == null)
                  {
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, dropEventMessage, logSrc);
                  }
                  else if (ProjectViewRowUtils.IsViewInExportList(revitDocumentFunctions, viewRow, toPrint) == false &&
                           ProjectViewRowUtils.AddViewToPrintSet(viewRow,
                                                                                viewsToSheetPrint,
                                                                                toPrint,
                                                                                revitDocumentFunctions.AccessDocument(),
                                                                                true,
                                                                                eventLoggingDSFunctions,
                                                                                logSrc) == true)
                  {
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, droppedViewSheetsMessage, logSrc);
                  }
               }
               else
               {
                  // Get name of wildcard / sheet set being processed
                  wildcardDisplayName = CommonStrings.ExportPrinterWildcardDropEventDetailsNameWildcard;
                  List<DashboardDS.ProjectViewRow> list = null;
                  if (exportPrinterItemRow.IsNameWildcard)
                  {
                     // A null wildcard view type or discipline is passed on as null, meaning no
                     // filter on that attribute.
                     int? filterViewType;
                     if (exportPrinterItemRow.IsWildcardViewTypeNull())
                        filterViewType = null;
                     else
                        filterViewType = exportPrinterItemRow.WildcardViewType;  
                     int? filterViewDiscipline;
                     if (exportPrinterItemRow.IsWildcardViewDisciplineNull())
                        filterViewDiscipline = null;
                     else
                        filterViewDiscipline = exportPrinterItemRow.WildcardViewDiscipline;

                     // The item searches sheets when either its own view type or its wildcard type
                     // filter is DrawingSheet. Otherwise working views are searched, with both the
                     // type and discipline filters. Case sensitivity, revision-sequence and
                     // parameter filters come from the row in both cases.
                     if (exportPrinterItemRow.ViewType == (int)ViewType.DrawingSheet ||
                         filterViewType == (int)ViewType.DrawingSheet)
                     {
                        dropEventMessage = string.Format(CommonStrings.ExportPrinterWildcardDropEvent, exportPrinterItemRow.WildcardDescription);
                        list = revitDocumentFunctions.SheetsCalledBy(exportFormat,
                                                                                                                                    exportPrinterItemRow.Name,
                                                                                                                                    filterViewDiscipline,
                                                                                                                                    exportPrinterItemRow.IsWildcardCaseSensitive,
                                                                                                                                    true,
                                                                                                                                    exportPrinterItemRow.WildcardFilterByRevisionSequences,
                                                                                                                                    exportPrinterItemRow.WildcardRevisionCustomSequences,
                                                                                                                                    exportPrinterItemRow.WildcardRevisionHighestIssued,
                                                                                                                                    exportPrinterItemRow.WildcardRevisionHighestDefined,
                                                                                                                                    exportPrinterItemRow.WildcardParameterFilterSettings,
                                                                                                                                    revitDocumentFunctions.AccessDocument());
                     }
                     else
                     {
                        dropEventMessage = string.Format(CommonStrings.ExportPrinterNameWilcardDropEvent, exportPrinterItemRow.WildcardDescription);
                        list = revitDocumentFunctions.WorkingViewsCalledBy(exportFormat,
                                                                                                                  exportPrinterItemRow.Name,
                                                                                                                  filterViewType,
                                                                                                                  filterViewDiscipline,
                                                                                                                  exportPrinterItemRow.IsWildcardCaseSensitive,
                                                                                                                  true,
                                                                                                                  exportPrinterItemRow.WildcardFilterByRevisionSequences,
                                                                                                                  exportPrinterItemRow.WildcardRevisionCustomSequences,
                                                                                                                  exportPrinterItemRow.WildcardRevisionHighestIssued,
                                                                                                                  exportPrinterItemRow.WildcardRevisionHighestDefined,
                                                                                                                  exportPrinterItemRow.WildcardParameterFilterSettings,
                                                                                                                  revitDocumentFunctions.AccessDocument());
                     }
                  }
                  else if (exportPrinterItemRow.IsNameViewSheetSet)
                  {
                     wildcardDisplayName = CommonStrings.ExportPrinterWildcardDropEventDetailsViewSheetSet;
                     dropEventMessage = string.Format(CommonStrings.ExportPrinterViewSheetSetDropEvent, exportPrinterItemRow.Name);
                     bool exists;
                     // A named view/sheet set expands to its member views and sheets. The
                     // existence flag is not used here; a set that is missing or empty produces an
                     // empty list and the warning below.
                     list = revitDocumentFunctions.WorkingViewsCalledBy(exportPrinterItemRow.Name, exportFormat, out exists);
                  }

                  // No matches at all: warn with the item's own drop message and move on to the
                  // next item.
                  if (list.Count == 0)
                  {
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, dropEventMessage, logSrc);
                  }
                  else
                  {
                     // For knowing which views and sheets to list in the GUI...
                     List<DashboardDS.ProjectViewRow> listViewsSheetsToList = new List<DashboardDS.ProjectViewRow>();
                     // Drops matches that a non-wildcard row already includes and matches already
                     // collected by earlier items. Only new views reach the adding loop.
                     foreach (DashboardDS.ProjectViewRow projectViewRow in list)
                     {
                        // Skip views/sheets excluded from this export printing or already present in the collection of views/sheets to export
                        if (IsProjectViewRowToIgnore(projectViewRow, exportPrinterSettingRow.GetExportPrinterViewRows()) == false &&
                            ProjectViewRowUtils.IsViewInExportList(revitDocumentFunctions, projectViewRow, toPrint) == false)
                        {
                           listViewsSheetsToList.Add(projectViewRow);
                        }
                     }

                     // Did we find new views/sheets matchin the criteria to export?
                     if (listViewsSheetsToList.Count == 0)
                     {
                        dropEventMessage = string.Format(CommonStrings.ExportPrinterWildcardMatchEvent, exportPrinterItemRow.WildcardDescription, wildcardDisplayName);
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, dropEventMessage, logSrc);
                     }
                     else
                     {
                        dropEventMessage = string.Format(CommonStrings.ExportPrinterWildcardMatchEventFound, exportPrinterItemRow.WildcardDescription, wildcardDisplayName);
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, dropEventMessage, logSrc);
                        foreach (DashboardDS.ProjectViewRow projectViewRowToList in listViewsSheetsToList)
                        {
                           // Try to add view/sheet to the list of views/sheets to export - this is the actual information to use for doing so
                           if (ProjectViewRowUtils.AddViewToPrintSet(projectViewRowToList,
                                                                                    viewsToSheetPrint,
                                                                                    toPrint,
                                                                                    revitDocumentFunctions.AccessDocument(),
                                                                                    true,
                                                                                    eventLoggingDSFunctions,
                                                                                    logSrc) == true)
                           {
                              dropEventMessage = string.Format(CommonStrings.ExportPrinterWildcardMatchEventFoundAdding, projectViewRowToList.Name, projectViewRowToList.ViewTypeRow.DisplayName);
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, dropEventMessage, logSrc);
                           }
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Checks a setting row for the given mode and returns the events found. It looks at view,
      /// sheet and view/sheet-set items, the printer, the print-settings names, the file-naming
      /// parameters and, for file output, the target folder. Many problems are errors in
      /// ExportProcessing and RunNowPrevalidation but only warnings in editor-side modes, so a
      /// partly finished setting can still be saved. exportTargetDirectory is set only when the row
      /// prints to a file; otherwise it stays null.
      /// </summary>
      internal static EventLoggingDS ValidateExportPrinterSetting(PlotterAndExporterDS.ExportPrinterSettingRow exportPrinterSettingRow,
                                                                  SettingsValidationMode settingsValidationMode,
                                                                  RevitDocumentFunctions revitDocumentFunctions,
                                                                  DateTime dateTimeForBatchProcess,
                                                                  string logDateTimeStamp,
                                                                  Form dialogParent,
                                                                  bool checkingExportPrintingResult,
                                                                  out string exportTargetDirectory)
      {
         if (exportPrinterSettingRow == null)
            throw new ArgumentNullException("exportPrinterSettingRow");
         if (revitDocumentFunctions == null)
            throw new ArgumentNullException("revitDocumentFunctions");

         #region Validate that at least one parameter item has been added for Export Printer option

         // Defaults to null, so every early return and every printer-only setting leaves the out
         // value null.
         exportTargetDirectory = null;

         bool isPreValidationOnly = false;
         bool doLogging = false;

         // Only ExportProcessing turns on these two logger flags. All other modes pass false for
         // both.
         if (settingsValidationMode == SettingsValidationMode.ExportProcessing)
         {
            isPreValidationOnly = true;
            doLogging = true;
         }         

         EventLoggingDSFunctions eventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetProductName(),
                                                                                       true,
                                                                                       isPreValidationOnly,
                                                                                       doLogging);

         string logSrc = ExportFormatUtils.GetDisplayName(exportFormat) + " Validation";
         string eventMsg = null;

         // Item checks run only in these three modes. The other modes, including
         // SavingExportFormatSettingsFromEditor, go straight to the printer and naming checks.
         switch (settingsValidationMode)
         {
            case SettingsValidationMode.PlotAndExportConfigValidation:
            case SettingsValidationMode.ExportProcessing:
            case SettingsValidationMode.RunNowPrevalidation:
               // A row that is not part of the export returns here, before any printer, settings
               // or folder checks.
               if (exportPrinterSettingRow.IncludeInExport == false)
                  return eventLoggingDSFunctions.EventLoggingDS;

               int foundViewCount = 0;
               // Having no items at all is an error in every mode that reaches this point. The
               // counting below then also finds nothing.
               if (exportPrinterSettingRow.GetExportPrinterViewRows().Length == 0)
               {
                  eventMsg = CommonStrings.ExportPrinterValidationNoItemsDefinedYet;
                  eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
               }

               // Check that each view exists in document...
               foreach (PlotterAndExporterDS.ExportPrinterViewRow exportPrinterItemRow in exportPrinterSettingRow.GetExportPrinterViewRowsForViews(true))
               {
                  // Explicit views count 1 each when found and otherwise add a warning. Wildcard
                  // rows add however many views match, and add a warning when none do.
                  if (exportPrinterItemRow.IsNameWildcard == false)
                  {
                     DashboardDS.ProjectViewRow projectViewRow = revitDocumentFunctions.WorkingViewCalledBy(exportPrinterItemRow.Name, (ViewType)exportPrinterItemRow.ViewType);
                     if (projectViewRow == null)
                     {
                        string viewTypeDisplayName = "Unknown";
                        // The view type ID is looked up only to name the type in the warning, and
                        // falls back to "Unknown".
                        DashboardDS.ViewTypeRow viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(exportPrinterItemRow.ViewType);
                        if (viewTypeRow != null)
                           viewTypeDisplayName = viewTypeRow.DisplayName;
                        eventMsg = String.Format(CommonStrings.ExportPrinterValidationNoViewWithName,
                                                 exportPrinterItemRow.Name, viewTypeDisplayName);
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                     }
                     else
                     {
                        foundViewCount++;
                     }
                  }
                  else
                  {
                     // Get name of viewtype or the wildcard
                     string viewTypeDisplayName = "Unknown";
                     List<DashboardDS.ProjectViewRow> list = null;
                     int? wildcardViewType;
                     if (exportPrinterItemRow.IsWildcardViewTypeNull() == false)
                     {
                        wildcardViewType = exportPrinterItemRow.WildcardViewType;
                        // A wildcard type of 0 keeps the "Unknown" label. It is still passed on as
                        // a filter value of 0, not as null.
                        if (wildcardViewType != 0)
                        {
                           DashboardDS.ViewTypeRow viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID((int)wildcardViewType);
                           if (viewTypeRow != null)
                           {
                              viewTypeDisplayName = viewTypeRow.DisplayName;
                           }
                        }
                     }
                     else
                     {
                        wildcardViewType = null;
                     }
                     // The discipline label defaults to "All disciplines" when the row has no
                     // discipline filter.
                     string viewDisciplineDisplayName = "All disciplines";
                     int? viewDiscipline;
                     if (exportPrinterItemRow.IsWildcardViewDisciplineNull() == false)
                     {
                        viewDiscipline = exportPrinterItemRow.WildcardViewDiscipline;
                        DashboardDS.ViewDisciplineRow viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewDiscipline.FindByID((int)viewDiscipline);
                        if (viewTypeRow != null)
                        {
                           viewDisciplineDisplayName = viewTypeRow.DisplayName;
                        }                        
                     }
                     else
                     {
                        viewDiscipline = null;
                     }
                     list = revitDocumentFunctions.WorkingViewsCalledBy(exportFormat,
                                                                                                               exportPrinterItemRow.Name,
                                                                                                               wildcardViewType,
                                                                                                               viewDiscipline,
                                                                                                               exportPrinterItemRow.IsWildcardCaseSensitive,
                                                                                                               true,
                                                                                                               exportPrinterItemRow.WildcardFilterByRevisionSequences,
                                                                                                               exportPrinterItemRow.WildcardRevisionCustomSequences,
                                                                                                               exportPrinterItemRow.WildcardRevisionHighestIssued,
                                                                                                               exportPrinterItemRow.WildcardRevisionHighestDefined,
                                                                                                               exportPrinterItemRow.WildcardParameterFilterSettings,
                                                                                                               revitDocumentFunctions.AccessDocument());
                     // Every match counts toward foundViewCount, even one that another item also
                     // matches, so this total can be higher than the number of distinct views that
                     // would print.
                     foundViewCount += list.Count;
                     if (list.Count == 0)
                     {
                        eventMsg = String.Format(CommonStrings.ExportPrinterValidationNoViewWithNameWildcard,
                                                 exportPrinterItemRow.Name, viewTypeDisplayName, viewDisciplineDisplayName);
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                     }
                  }
               }

               int foundSheetCount = 0;
               // Check that each sheet exists in document...
               foreach (PlotterAndExporterDS.ExportPrinterViewRow exportPrinterItemRow in exportPrinterSettingRow.GetExportPrinterViewRowsForSheets(true))
               {
                  // Sheets are checked the same way. Explicit sheets are found by name and number,
                  // and wildcard sheets are searched without any discipline filter.
                  if (exportPrinterItemRow.IsNameWildcard == false)
                  {
                     DashboardDS.ProjectViewRow projectViewRow = revitDocumentFunctions.SheetCalledBy(exportPrinterItemRow.Name, exportPrinterItemRow.SheetNumber);
                     if (projectViewRow == null)
                     {
                        eventMsg = String.Format(CommonStrings.ExportPrinterValidationNoSheetWithNameAndNumber,
                                                 exportPrinterItemRow.SheetNumber, exportPrinterItemRow.Name);
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                     }
                     else
                     {
                        foundSheetCount++;
                     }
                  }
                  else
                  {
                     // Get name of sheets using the wildcard
                     int? viewDiscipline = null;

                     List<DashboardDS.ProjectViewRow> list = revitDocumentFunctions.SheetsCalledBy(exportFormat,
                                                                                                                                                                 exportPrinterItemRow.Name,
                                                                                                                                                                 viewDiscipline,
                                                                                                                                                                 exportPrinterItemRow.IsWildcardCaseSensitive,
                                                                                                                                                                 true,
                                                                                                                                                                 exportPrinterItemRow.WildcardFilterByRevisionSequences,
                                                                                                                                                                 exportPrinterItemRow.WildcardRevisionCustomSequences,
                                                                                                                                                                 exportPrinterItemRow.WildcardRevisionHighestIssued,
                                                                                                                                                                 exportPrinterItemRow.WildcardRevisionHighestDefined,
                                                                                                                                                                 exportPrinterItemRow.WildcardParameterFilterSettings,
                                                                                                                                                                 revitDocumentFunctions.AccessDocument());
                     foundSheetCount += list.Count;
                     if (list.Count == 0)
                     {
                        eventMsg = String.Format(CommonStrings.ExportPrinterValidationNoSheetWithNameWildcard, exportPrinterItemRow.Name);
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                     }
                  }
               }

               // A view/sheet set that is found adds each member to the sheet or view count
               // according to its type. A missing set only warns.
               foreach (PlotterAndExporterDS.ExportPrinterViewRow exportPrinterItemRow in exportPrinterSettingRow.GetExportPrinterViewRowsForViewSheetSets(true))
               {
                  bool foundViewSheetSet;
                  List<DashboardDS.ProjectViewRow> list = revitDocumentFunctions.WorkingViewsCalledBy(exportPrinterItemRow.Name,
                                                                                                                     exportFormat,
                                                                                                                     out foundViewSheetSet);
                  if (foundViewSheetSet == false)
                  {
                     eventMsg = String.Format(CommonStrings.ExportPrinterValidationNoSheetWithNameViewSheetSet, exportPrinterItemRow.Name);
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);                     
                  }
                  else
                  {
                     foreach (DashboardDS.ProjectViewRow projectViewRow in list)
                     {
                        if (projectViewRow.ViewTypeID == (int)ViewType.DrawingSheet)
                           foundSheetCount++;
                        else
                           foundViewCount++;
                     }
                  }
               }

               // Nothing found across all item kinds is an error in ExportProcessing and
               // RunNowPrevalidation, and a warning in PlotAndExportConfigValidation.
               if (foundViewCount == 0 && foundSheetCount == 0)
               {
                  eventMsg = CommonStrings.ExportPrinterValidationNoItemDefined;
                  if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                  {
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                  }
                  else
                  {
                     // A more elegant way to show this is to treat it as a warning when editing (so user can edit some parameters afterwards and still get settings values being saved)
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                  }
               }
               break;
         }

         // Passed to both name lookups below as true in every mode except ExportProcessing, where
         // it is false.
         bool isPath = true;
         if (settingsValidationMode == SettingsValidationMode.ExportProcessing)
         {
            isPath = false;
         }
         
         // Check if printer exist...
         if (String.IsNullOrWhiteSpace(exportPrinterSettingRow.PrinterName))
         {
            eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, CommonStrings.ExportPrinterValidationMissingPrinterInformation, logSrc);
         }
         else if (settingsValidationMode != SettingsValidationMode.SavingExportFormatSettingsFromEditor &&
                  Common.GetNamesOfPhysicalAndVirtualPrintersForRevitApplication(revitDocumentFunctions.AccessDocument(), true, isPath, dialogParent).Contains(exportPrinterSettingRow.PrinterName) == false)
         {
            eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingPrinterWithName, exportPrinterSettingRow.PrinterName);
            if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
            {
               eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
            }
            else
            {
               eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
            }
         }

         // Same rule for the print-settings name: empty is always an error, and an unknown name is
         // checked outside editor saving.
         if (String.IsNullOrWhiteSpace(exportPrinterSettingRow.RevitPrintSettingsName))
         {
            eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, CommonStrings.ExportPrinterValidationMissingPrintSettingInformation, logSrc);
         }
         else if (settingsValidationMode != SettingsValidationMode.SavingExportFormatSettingsFromEditor &&
                  Common.GetAllPrintSettingNamesForRevitApplication(revitDocumentFunctions.AccessDocument(), true, isPath, dialogParent).Contains(exportPrinterSettingRow.RevitPrintSettingsName) == false)
         {
            eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingPrintSettingWithName, exportPrinterSettingRow.RevitPrintSettingsName);
            if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
            {
               eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
            }
            else
            {
               eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
            }
         }

         // File-name and folder checks apply only when printing to a file. Printer-only settings
         // never set exportTargetDirectory.
         if (exportPrinterSettingRow.PrintToFile)
         {
            if (exportPrinterSettingRow.ExportToSingleFile == true)
            {
               // Add new error if there is no parameters for file name
               if (exportPrinterSettingRow.CombinedFileNameAppendDateTime == false &&
                   exportPrinterSettingRow.GetExportPrinterCombinedFileNameParameterRows().Length == 0)
               {
                  eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, CommonStrings.ExportPrinterValidationMissingCombinedNameParameters, logSrc);
               }
            }
            else
            {
               // Tracks whether either the view naming or the sheet naming can produce a name,
               // through an appended date or at least one parameter.
               bool hasNameParameter = false;

               // Add new error if there is no parameters for file name
               if (exportPrinterSettingRow.ViewFileNameAppendDateTime)
               {
                  hasNameParameter = true;
               }
               else if (exportPrinterSettingRow.GetExportPrinterViewFileNameParameterRows().Length == 0)
               {
                  eventMsg = CommonStrings.ExportPrinterValidationMissingViewNameParametersAndDate;
                  // Missing view naming becomes an error only in the three processing modes, and
                  // only when the row has view items. Otherwise it is a warning.
                  if ((settingsValidationMode == SettingsValidationMode.PlotAndExportConfigValidation ||
                       settingsValidationMode == SettingsValidationMode.ExportProcessing ||
                       settingsValidationMode == SettingsValidationMode.RunNowPrevalidation) &&
                      exportPrinterSettingRow.GetExportPrinterViewRowsForViews(true).Count > 0)
                  {
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                  }
                  else
                  {
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                  }
               }
               else
               {
                  hasNameParameter = true;
               }

               if (exportPrinterSettingRow.SheetFileNameAppendDateTime)
               {
                  hasNameParameter = true;
               }
               else if (exportPrinterSettingRow.GetExportPrinterSheetFileNameParameterRows().Length == 0)
               {
                  eventMsg = CommonStrings.ExportPrinterValidationMissingSheetNameParametersAndDate;
                  // The same rule applies to sheet naming, based on whether sheet items exist.
                  if ((settingsValidationMode == SettingsValidationMode.PlotAndExportConfigValidation ||
                       settingsValidationMode == SettingsValidationMode.ExportProcessing ||
                       settingsValidationMode == SettingsValidationMode.RunNowPrevalidation) &&
                      exportPrinterSettingRow.GetExportPrinterViewRowsForSheets(true).Count > 0)
                  {
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                  }
                  else
                  {
                     eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                  }
               }
               else
               {
                  hasNameParameter = true;
               }

               // If any parameter or date has been specified, then no error should be logged
               if (hasNameParameter == false)
               {
                  eventMsg = CommonStrings.ExportPrinterValidationMissingViewSheetNameParametersAndDate;
                  eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
               }
            }

            // Per-view and per-sheet parameter lists are checked only for separate files; the
            // combined list is checked only for a single file.
            if (exportPrinterSettingRow.ExportToSingleFile == false)
            {
               List<PlotterAndExporterDS.ExportPrinterViewFileNameParameterRow> exportPrinterFileNameParameterRows = exportPrinterSettingRow.GetExportPrinterViewFileNameParameterRows().ToList();
               if (exportPrinterFileNameParameterRows.Count > 0)
               {
                  foreach (PlotterAndExporterDS.ExportPrinterViewFileNameParameterRow exportPrinterFileNameParameterRow in exportPrinterFileNameParameterRows)
                  {
                     // A parameter that uses a custom text needs that text to be filled in, and
                     // this is an error in every mode.
                     if (exportPrinterFileNameParameterRow.IsCustomText1)
                     {
                        if (String.IsNullOrWhiteSpace(exportPrinterSettingRow.ViewFileNameCustomText1))
                        {
                           eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingCustomText, exportPrinterFileNameParameterRow.ParameterName);
                           eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                        }
                     }
                     else if (exportPrinterFileNameParameterRow.IsCustomText2)
                     {
                        if (String.IsNullOrWhiteSpace(exportPrinterSettingRow.ViewFileNameCustomText2))
                        {
                           eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingCustomText, exportPrinterFileNameParameterRow.ParameterName);
                           eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                        }
                     }
                     else if (exportPrinterFileNameParameterRow.IsProjectInformationParameter == false)
                     {
                        if (revitDocumentFunctions.ProjectSheetFileNamingProjectParameterNotAvailable(exportPrinterFileNameParameterRow.ParameterName) == false)
                        {
                           eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingViewSheetParameter, exportPrinterFileNameParameterRow.ParameterName);
                           if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                           {
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                           }
                           else
                           {
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                           }
                        }
                     }
                     else
                     {
                        if (revitDocumentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(exportPrinterFileNameParameterRow.ParameterName) == false)
                        {
                           eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingViewSheetParameter, exportPrinterFileNameParameterRow.ParameterName);
                           if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                           {
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                           }
                           else
                           {
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                           }
                        }
                     }
                  }
               }

               List<PlotterAndExporterDS.ExportPrinterSheetFileNameParameterRow> exportPrinterSheetFileNameParameterRows = exportPrinterSettingRow.GetExportPrinterSheetFileNameParameterRows().ToList();
               if (exportPrinterSheetFileNameParameterRows.Count > 0)
               {
                  foreach (PlotterAndExporterDS.ExportPrinterSheetFileNameParameterRow exportPrinterFileNameParameterRow in exportPrinterSheetFileNameParameterRows)
                  {
                     // Sheet naming parameters use the sheet custom texts. Their
                     // non-project-information parameters are checked with the template-sheet call
                     // instead of the project-sheet call used for views.
                     if (exportPrinterFileNameParameterRow.IsCustomText1)
                     {
                        if (String.IsNullOrWhiteSpace(exportPrinterSettingRow.SheetFileNameCustomText1))
                        {
                           eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingCustomText, exportPrinterFileNameParameterRow.ParameterName);
                           eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                        }
                     }
                     else if (exportPrinterFileNameParameterRow.IsCustomText2)
                     {
                        if (String.IsNullOrWhiteSpace(exportPrinterSettingRow.SheetFileNameCustomText2))
                        {
                           eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingCustomText, exportPrinterFileNameParameterRow.ParameterName);
                           eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                        }
                     }
                     else if (exportPrinterFileNameParameterRow.IsProjectInformationParameter == false)
                     {
                        if (revitDocumentFunctions.TemplateSheetFileNamingProjectParameterNotAvailable(exportPrinterFileNameParameterRow.ParameterName) == false)
                        {
                           eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingViewSheetParameter, exportPrinterFileNameParameterRow.ParameterName);
                           if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                           {
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                           }
                           else
                           {
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                           }
                        }
                     }
                     else
                     {
                        if (revitDocumentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(exportPrinterFileNameParameterRow.ParameterName) == false)
                        {
                           eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingViewSheetParameter, exportPrinterFileNameParameterRow.ParameterName);
                           if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                           {
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                           }
                           else
                           {
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                           }
                        }
                     }
                  }
               }
            }
            else
            {
               List<PlotterAndExporterDS.ExportPrinterCombinedFileNameParameterRow> exportPrinterFileNameParameterRows = exportPrinterSettingRow.GetExportPrinterCombinedFileNameParameterRows().ToList();
               if (exportPrinterFileNameParameterRows.Count > 0)
               {
                  // For the combined name only custom-text and project-information parameters are
                  // checked; other parameter kinds pass without a check here.
                  foreach (PlotterAndExporterDS.ExportPrinterCombinedFileNameParameterRow exportPrinterFileNameParameterRow in exportPrinterFileNameParameterRows)
                  {
                     if (exportPrinterFileNameParameterRow.IsCustomText1)
                     {
                        if (String.IsNullOrWhiteSpace(exportPrinterSettingRow.CombinedFileNameCustomText1))
                        {
                           eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingCustomText, exportPrinterFileNameParameterRow.ParameterName);
                           eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                        }
                     }
                     else if (exportPrinterFileNameParameterRow.IsCustomText2)
                     {
                        if (String.IsNullOrWhiteSpace(exportPrinterSettingRow.CombinedFileNameCustomText2))
                        {
                           eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingCustomText, exportPrinterFileNameParameterRow.ParameterName);
                           eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                        }
                     }
                     else if (exportPrinterFileNameParameterRow.IsProjectInformationParameter == true)
                     {
                        if (revitDocumentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(exportPrinterFileNameParameterRow.ParameterName) == false)
                        {
                           eventMsg = String.Format(CommonStrings.ExportPrinterValidationMissingCombinedParameter, exportPrinterFileNameParameterRow.ParameterName);
                           if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                           {
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, eventMsg, logSrc);
                           }
                           else
                           {
                              eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, eventMsg, logSrc);
                           }
                        }
                     }
                  }
               }
            }

            // Outside export processing the folder is checked without creating date or time
            // subfolders, and the resolved path is still returned.
            if (settingsValidationMode != SettingsValidationMode.ExportProcessing)
            {
               CommonExportFormatValidation.ValidateOutputDirectory(exportPrinterSettingRow.ExportToFolder,
                                                                                                       false,
                                                                                                       false, // If we are not exporting, there is no need to create subfolders when checking the directory
                                                                                                       dateTimeForBatchProcess,
                                                                                                       exportPrinterSettingRow.PlotAndExportConfigRow.DateFormat,
                                                                                                       settingsValidationMode,
                                                                                                       eventLoggingDSFunctions,
                                                                                                       logSrc,
                                                                                                       logDateTimeStamp,
                                                                                                       checkingExportPrintingResult,
                                                                                                       out exportTargetDirectory);
            }
            else
            {
               // During export, if errors were already found, the folder is only checked, with no
               // subfolders, because the run will stop anyway.
               if (eventLoggingDSFunctions.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
               {
                  // Just ask if folder exist without saving test file, since we already have issues that prevent exports
                  CommonExportFormatValidation.ValidateOutputDirectory(exportPrinterSettingRow.ExportToFolder,
                                                                                                       false,
                                                                                                       false, // If we are not exporting, there is no need to create subfolders when checking the directory
                                                                                                       dateTimeForBatchProcess,
                                                                                                       exportPrinterSettingRow.PlotAndExportConfigRow.DateFormat,
                                                                                                       settingsValidationMode,
                                                                                                       eventLoggingDSFunctions,
                                                                                                       logSrc,
                                                                                                       logDateTimeStamp,
                                                                                                       checkingExportPrintingResult,
                                                                                                       out exportTargetDirectory);
               }
               else
               {
                  // Clean export run: the folder is resolved with the row's date- and time-stamped
                  // subfolder options, using the batch start time. The resulting path is where
                  // PerformExportPrinting writes its files.
                  CommonExportFormatValidation.ValidateOutputDirectory(exportPrinterSettingRow.ExportToFolder,
                                                                                                       exportPrinterSettingRow.CreateDateStampedSubfolder,
                                                                                                       exportPrinterSettingRow.CreateTimeStampedSubfolder,
                                                                                                       dateTimeForBatchProcess,
                                                                                                       exportPrinterSettingRow.PlotAndExportConfigRow.DateFormat,
                                                                                                       settingsValidationMode,
                                                                                                       eventLoggingDSFunctions,
                                                                                                       logSrc,
                                                                                                       logDateTimeStamp,
                                                                                                       checkingExportPrintingResult,
                                                                                                       out exportTargetDirectory);
               }
            }
         }                 
            
         #endregion

         // The caller merges these events and treats any error among them as a reason to stop.
         return eventLoggingDSFunctions.EventLoggingDS;
      }
   }
}
