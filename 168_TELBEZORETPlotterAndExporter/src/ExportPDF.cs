/*
 * Exports Revit views and sheets to PDF by printing them through an installed PDF printer driver,
 * either one file per view or sheet or one combined file. ExportPDFFile validates the setting row
 * through ValidatePlotterAndExporterExportPDFSetting, which also yields the output folder, and
 * collects the views with BuildExportSheetViewList. It then prepares the driver and prints inside
 * a Revit transaction group that is always rolled back. After each print, HandleDirectWriteTask
 * polls a private temp folder for the driver's output, then either moves the PDF to its final path
 * or appends its pages to a PdfSharp combined document. Every outcome is logged to an
 * EventLoggingDS returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.Util.LoggingTools;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.DashboardData;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf;
using Autodesk.Revit.DB;
using TELBEZO.Util.DebugTools;
using System.Diagnostics;
using Form = System.Windows.Forms.Form;
using View = Autodesk.Revit.DB.View;

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class ExportPDF
    {
        /// <summary>
        /// Shared by every method here. It is passed to the file-extension and display-name helpers
        /// and to the view lookup calls, so all of them work in terms of the PDF format.
        /// </summary>
        private static ExportFormat exportFormat = ExportFormat.PDF;

        /// <summary>
        /// Logged next to a more specific message, both after a Revit print error and when a view
        /// cannot be put into the print selection. It is internal, so other code in the assembly
        /// can use the same text.
        /// </summary>
        internal static String AutomationStoppedDueBadPdfSettingsOrDataExceptionMsg = "The automated export was stopped because the PDF print settings or the view/sheet data could not be printed.";

        /// <summary>
        /// Drives one PDF export for a setting row and returns the log instead of throwing for most
        /// failures. Three arguments may not be null, and a config table without exactly one row
        /// throws before any work begins. openExportedFile only has an effect for a single combined
        /// file, which is opened with the shell after all cleanup has run. parentForm is only
        /// passed on to validation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal EventLoggingDS ExportPDFFile(PlotterAndExporterDS.ExportPDFSettingRow exportPDFSettingRow, RevitDocumentFunctions revitDocumentFunctions, String instanceName, ExportDocument exportDocument, Boolean openExportedFile, Form parentForm)
        {
            if (exportPDFSettingRow == null)
            {
                throw new ArgumentNullException("exportPDFSettingRow");
            }
            if (revitDocumentFunctions == null)
            {
                throw new ArgumentNullException("revitDocumentFunctions");
            }
            if (exportDocument == null)
            {
                throw new ArgumentNullException("exportDocument");
            }

            // Single throws unless the data set holds exactly one config row. This line sits
            // outside every try block, so that exception reaches the caller. The row supplies the
            // date format and the replacement for invalid file-name characters.
            PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow = ((PlotterAndExporterDS)exportPDFSettingRow.Table.DataSet).PlotAndExportConfig.Single();

            String tempFolderPath = Path.GetTempPath();
            String exportSubFolderName = Common.GetExportSubfolderName();
            String autodeskExportSubFolderName = "_PDF_";

            // A new GUID makes the folder unique to this run, so the polling in
            // HandleDirectWriteTask only sees PDFs written for this export. The folder and
            // anything left in it are deleted in the outer finally.
            String tempExportDirectory = Path.Combine(tempFolderPath, exportSubFolderName + autodeskExportSubFolderName + Guid.NewGuid().ToString());

            EventLoggingDSFunctions eventLogger = new EventLoggingDSFunctions(Common.GetProductName(), true, true, true);

            String processName = "PDF Export";

            // One flag per supported printer kind, each set from the printer name once views are
            // found. A set flag turns on both the matching driver preparation before printing and
            // the matching restore in the outer finally.
            Boolean printer995 = false;
            Boolean printerBluebeam = false;
            Boolean printerCreator = false;
            Boolean printerAcrobat = false;
            Boolean printerCPdfWriter = false;

            String msg = String.Empty;
            // Counts the views attempted in the per-view loop. It feeds the progress text, the
            // progress percentage and the pause between jobs.
            Int32 textFilesExportedCount = 0;
            Int32 totalExportsToRun = 0;

            String projectViewName = String.Empty;
            String projectViewTypeDisplayName = String.Empty;

            TELBEZO.Revit.DashboardData.DashboardDS.ViewTypeRow viewTypeRow = null;

            String progressText = String.Empty;
            String settingsFileXmlContent = String.Empty;
            String settingsFilePath = String.Empty;

            PDFBluebeamUtils pdfBluebeamUtils = null;
            PDFCreatorUtils pdfCreatorUtils = null;
            PDFAcrobatUtils pdfAcrobatUtils = null;

            // Stays true unless opening the combined output stream or its PdfDocument fails. When
            // it is false, no printing is done at all and the method goes straight to cleanup.
            Boolean proceedFinalFileWriteIfNotExists = true;

            String autodeskTempExportFilePath = String.Empty;

            String finalSingleExportPdfFilePath = string.Empty;
            // Non-null only in combined mode without hyperlinks and outside diagnostics mode.
            // HandleDirectWriteTask appends each printed PDF's pages to it, and the outer finally
            // closes it.
            PdfDocument singleExportPdfDocument = null;

            // HandleDirectWriteTask fills this when a wait times out. A non-empty value makes the
            // export return once the current job's cleanup has run.
            String stopExportErrorMsg = String.Empty;

            // Set only for a combined export when the caller asked to open the result. It is
            // checked after cleanup and is never reached when the method returned early.
            Boolean openSingleExportFile = false;

            String exportFolderPath;

            // If the folder cannot be created, the run ends before any printer, driver or document
            // state has been changed, so there is nothing to restore.
            try
            {
                Directory.CreateDirectory(tempExportDirectory);
            }
            catch (Exception ex)
            {
                msg = String.Format("Unable to create primary export folder {0} that is used for exporting PDF files prior to final file placement. Exception: {1}", tempExportDirectory, ex.Message);
                eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
                return eventLogger.EventLoggingDS;
            }

            eventLogger.AddEvent(SeverityLevel.Informative, "Attempting to export PDF documents.", processName);

            exportFolderPath = String.Empty;

            // ReportProgress returning true means the user cancelled. Each check like this logs a
            // warning and returns the log gathered so far.
            if (exportDocument.ReportProgress("Validating the PDF export settings.", 2, null, null))
            {
                eventLogger.AddEvent(SeverityLevel.Warning, Common.GUIInformativeMessageConstant_AutomatedExportUserCanceledMsg, processName);
                return eventLogger.EventLoggingDS;
            }

            // In ExportProcessing mode, validation also resolves the output folder into
            // exportFolderPath, with date or time subfolders when the row asks for them and no
            // error was found. The empty string assigned above is replaced here.
            EventLoggingDS validationResult = ExportPDF.ValidatePlotterAndExporterExportPDFSetting(exportPDFSettingRow, SettingsValidationMode.ExportProcessing, revitDocumentFunctions, exportDocument.exportStartTime, instanceName, parentForm, exportDocument.diagnosticsMode, out exportFolderPath);

            eventLogger.EventLoggingDS.Merge(validationResult);

            // Any error from validation stops the run here, before any printer change. Examples
            // are a missing printer, missing print settings or no located views. Warnings, such as
            // a single view that could not be found, do not stop it.
            if (eventLogger.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
            {
                return eventLogger.EventLoggingDS;
            }

            try
            {
                eventLogger.AddEvent(SeverityLevel.Informative, "Attempting to export the PDFs.", processName);

                if (exportDocument.ReportProgress("Collecting the views and sheets to export.", 8, null, null))
                {
                    eventLogger.AddEvent(SeverityLevel.Warning, Common.GUIInformativeMessageConstant_AutomatedExportUserCanceledMsg, processName);
                    return eventLogger.EventLoggingDS;
                }

                ViewSet viewToPrintSet = null;
                List<View> viewToPrintList = null;
                String logicalTempPdfFilePath = String.Empty;

                // Fills a Revit ViewSet, used by the combined print, and a List, used by the
                // per-view loop and the count check below. Both are created by the callee, so
                // neither is null afterwards.
                ExportPDF.BuildExportSheetViewList(exportPDFSettingRow, revitDocumentFunctions, eventLogger, processName, out viewToPrintSet, out viewToPrintList);

                // An empty list is logged as an error, and control falls through to the finally so
                // the temp folder is still removed.
                if (viewToPrintList.Count == 0)
                {
                    eventLogger.AddEvent(SeverityLevel.Error, "No views or sheets were found to export to PDF.", processName);
                }
                else
                {
                    // The five checks are independent of each other, so more than one printer kind
                    // could match the same name. Each kind that matches is prepared before
                    // printing and restored afterwards.
                    printer995 = PDF995Utils.IsPrinterOfPdf995Type(exportPDFSettingRow.PrinterName);
                    printerBluebeam = PDFBluebeamUtils.IsInstalled(exportPDFSettingRow.PrinterName);
                    printerCreator = PDFCreatorUtils.IsPdfCreatorPrinter(exportPDFSettingRow.PrinterName);
                    printerAcrobat = PDFAcrobatUtils.IsInstalled(exportPDFSettingRow.PrinterName);
                    printerCPdfWriter = PDFCTCPDFWriterUtils.IndicatesDefaultPrintDriver(exportPDFSettingRow.PrinterName);

                    // Used as the denominator of the progress percentage. It is non-zero here
                    // because the list is not empty.
                    totalExportsToRun = viewToPrintList.Count;

                    String logicalTempPdfFileName = String.Empty;

                    singleExportPdfDocument = null;

                    if (exportPDFSettingRow.ExportToSingleFile)
                    {
                        // The combined file name is built only from the combined naming parameters
                        // and project information, not from any one view. The file is placed in
                        // the validated output folder.
                        List<FileNamingParameter> exportPdfCombinedParameters = exportPDFSettingRow.GetExportPDFCombinedFileNamingParameters(true);

                        revitDocumentFunctions.AddStandardProjectInfoFileNamingParametersToCache(exportPdfCombinedParameters, exportPDFSettingRow.CombinedFileNameCustomText1, exportPDFSettingRow.CombinedFileNameCustomText2, plotAndExportConfigRow.DateFormat);

                        logicalTempPdfFileName = Common.BuildValidFileName(exportPdfCombinedParameters, exportPDFSettingRow.CombinedFileNameSeparator, ExportFormatUtils.GetFileExtension(exportFormat), exportPDFSettingRow.CombinedFileNameAppendDateTime, plotAndExportConfigRow.DateFormat, plotAndExportConfigRow.ReplaceInvalidFileCharsWith, true);
                        finalSingleExportPdfFilePath = Path.Combine(exportFolderPath, logicalTempPdfFileName);

                        // FileMode.Create below truncates an existing file, so an existing file
                        // only produces this warning.
                        if (File.Exists(finalSingleExportPdfFilePath))
                        {
                            msg = String.Format("The file '{0}' already exists and will be overwritten by the exported PDF.", finalSingleExportPdfFilePath);
                            eventLogger.AddEvent(SeverityLevel.Warning, msg, processName);
                        }

                        FileStream singleExportPdfFileWriteStream = null;

                        proceedFinalFileWriteIfNotExists = true;

                        // A write stream and PdfDocument are opened only when this code will merge
                        // the pages itself. When hyperlinks are kept, Revit writes the combined
                        // file in one job, and diagnostics mode prints nothing, so neither case
                        // needs a stream.
                        if (exportPDFSettingRow.ExportToSingleFileKeepsHyperlinks == false && !exportDocument.diagnosticsMode)
                        {
                            try
                            {
                                singleExportPdfFileWriteStream = new FileStream(finalSingleExportPdfFilePath, FileMode.Create);
                            }
                            catch (Exception ex)
                            {
                                msg = String.Format("Unable to open FileStream object to create the exported PDF file {0}. Exception: {1}", finalSingleExportPdfFilePath, ex.Message);
                                eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
                                proceedFinalFileWriteIfNotExists = false;
                            }

                            try
                            {
                                singleExportPdfDocument = new PdfDocument(singleExportPdfFileWriteStream);
                            }
                            catch (Exception ex)
                            {
                                msg = String.Format("Unable to open new PDF document object {0} for writing the exported PDF into it. Exception: {1}", finalSingleExportPdfFilePath, ex.Message);
                                eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
                                proceedFinalFileWriteIfNotExists = false;
                            }
                        }

                        if (openExportedFile)
                        {
                            openSingleExportFile = true;
                        }
                    }

                    if (proceedFinalFileWriteIfNotExists)
                    {
                        // Naming inputs chosen for each view in the loop below, from either the
                        // sheet or the view naming settings.
                        List<FileNamingParameter> exportPdfParameters = null;
                        String exportPdfCustomText1 = null;
                        String exportPdfCustomText2 = null;
                        String exportPdfSeparator = string.Empty;
                        Boolean exportPdfAppendDateTime = false;

                        if (printer995)
                        {
                            // The driver's settings file text is kept so that the outer finally
                            // can write it back. Meanwhile an embedded template replaces it, with
                            // its output-folder placeholder set to the temp folder, so the driver
                            // writes where HandleDirectWriteTask looks.
                            settingsFilePath = PDF995Utils.GetAutoSaveConfigIniFilePath();
                            settingsFileXmlContent = File.ReadAllText(settingsFilePath);
                            String pdf995SettingsContent = Common.GetEmbeddedResourceText("PDF995Settings.ini").Replace("[OutputFolder]", tempExportDirectory);
                            File.WriteAllText(settingsFilePath, pdf995SettingsContent);
                        }

                        // The helpers for the other printer kinds are pointed at the temp folder
                        // where they take one. The helper objects are kept so the outer finally
                        // can undo what they changed.
                        if (printerBluebeam)
                        {
                            pdfBluebeamUtils = new PDFBluebeamUtils();
                            pdfBluebeamUtils.DisableBluebeamDialogueWindow(tempExportDirectory);
                        }

                        if (printerCreator)
                        {
                            pdfCreatorUtils = new PDFCreatorUtils();
                            pdfCreatorUtils.CreateProfile(exportPDFSettingRow.PrinterName, tempExportDirectory);
                        }

                        if (printerAcrobat)
                        {
                            pdfAcrobatUtils = new PDFAcrobatUtils();
                        }

                        // Every document change the export makes runs inside this group, which is
                        // rolled back in its finally. Print manager settings, in-session
                        // selections and view sheet sets saved here therefore do not remain in the
                        // document.
                        using (TransactionGroup tg = new TransactionGroup(revitDocumentFunctions.AccessDocument()))
                        {
                            tg.Start("Export PDF File Processing");

                            try
                            {
                                msg = String.Format("Setting the Revit printer to {0}.", exportPDFSettingRow.PrinterName);
                                eventLogger.AddEvent(SeverityLevel.Informative, msg, processName);

                                Boolean pushPrinterFailed = false;
                                PrintManager printingManager;

                                // The printer is pushed before the print settings. If that push
                                // throws, the settings are still pushed and the printer is pushed
                                // a second time afterwards. The finally of this try pops both.
                                try
                                {
                                    Common.GetPrinterManager(null).PushPrinter(exportPDFSettingRow.PrinterName, revitDocumentFunctions.AccessDocument());
                                }
                                catch (Exception ex)
                                {
                                    pushPrinterFailed = true;
                                    msg = String.Format("Unable to set the Revit printer to {0} before applying the print settings; it will be set again afterwards. Exception: {1}", exportPDFSettingRow.PrinterName, ex.Message);
                                    eventLogger.AddEvent(SeverityLevel.Warning, msg, processName);
                                }

                                msg = String.Format("Applying the Revit print settings {0}.", exportPDFSettingRow.RevitPrintSettingsName);
                                eventLogger.AddEvent(SeverityLevel.Informative, msg, processName);

                                Common.GetPrinterManager(null).PushPrintSettings(exportPDFSettingRow.RevitPrintSettingsName, revitDocumentFunctions.AccessDocument());

                                if (pushPrinterFailed)
                                {
                                    msg = String.Format("Setting the Revit printer to {0} again.", exportPDFSettingRow.PrinterName);
                                    eventLogger.AddEvent(SeverityLevel.Informative, msg, processName);
                                    Common.GetPrinterManager(null).PushPrinter(exportPDFSettingRow.PrinterName, revitDocumentFunctions.AccessDocument());
                                }

                                // Reads back what Revit now reports, so the log shows which
                                // printer and print settings are actually in effect.
                                msg = String.Format("Current Revit printer: {0}; current Revit print settings: {1}.", Common.GetPrinterManager(null).GetCurrentPrinterName(revitDocumentFunctions.AccessDocument()), Common.GetPrinterManager(null).GetCurrentPrintSettingsName(revitDocumentFunctions.AccessDocument()));
                                eventLogger.AddEvent(SeverityLevel.Informative, msg, processName);

                                printingManager = revitDocumentFunctions.AccessDocument().PrintManager;
                                // Select makes Revit print only the views in the view sheet
                                // selection set below, not the current view.
                                printingManager.PrintRange = PrintRange.Select;

                                // Hyperlink-keeping combined export: Revit prints every view in
                                // one job with CombinedFile on, into one temp file that has the
                                // final combined name. In every other case each view is printed as
                                // its own job in the loop further down.
                                if (exportPDFSettingRow.ExportToSingleFile && exportPDFSettingRow.ExportToSingleFileKeepsHyperlinks)
                                {
                                    autodeskTempExportFilePath = Path.Combine(tempExportDirectory, logicalTempPdfFileName);

                                    // Printer kinds that need the exact output path are told the
                                    // temp path before the job is submitted.
                                    if (printerAcrobat)
                                    {
                                        pdfAcrobatUtils.EnableAcrobatToUsePaersisentOpenPDF(autodeskTempExportFilePath);
                                    }
                                    if (printerCPdfWriter)
                                    {
                                        PDFCTCPDFWriterUtils.SetDefaultPrintDriver(autodeskTempExportFilePath);
                                    }

                                    // Holds a GUID-based name only when a temporary named view
                                    // sheet set was created. A non-empty value is what triggers
                                    // that set's deletion in the finally.
                                    String viewSheetSetGuid = string.Empty;

                                    using (Transaction trans = new Transaction(revitDocumentFunctions.AccessDocument()))
                                    {
                                        trans.Start("Export PDF File");

                                        // Each property change is followed by Apply, so the print
                                        // manager takes each setting before the next one is made.
                                        try
                                        {
                                            printingManager.PrintToFile = true;
                                            printingManager.Apply();

                                            // A failure to set CombinedFile is ignored, and
                                            // printing goes on with whatever value the print
                                            // manager holds.
                                            try
                                            {
                                                printingManager.CombinedFile = true;
                                                printingManager.Apply();
                                            }
                                            catch { }

                                            // The driver writes to the temp path.
                                            // HandleDirectWriteTask then moves the result to the
                                            // final combined path.
                                            printingManager.PrintToFileName = autodeskTempExportFilePath;
                                            printingManager.Apply();

                                            // If assigning the in-session selection throws, the
                                            // fallback clears it, so the size check below sees an
                                            // empty selection and tries another route.
                                            try
                                            {
                                                printingManager.ViewSheetSetting.InSession.Views = viewToPrintSet;
                                                printingManager.Apply();
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    printingManager.ViewSheetSetting.InSession.Views.Clear();
                                                    printingManager.Apply();
                                                }
                                                catch { }
                                            }

                                            // When the in-session selection is still empty, the
                                            // views go into the current view sheet set instead. A
                                            // stored set gets the views and is saved. An
                                            // in-session set is first saved under a GUID-based
                                            // name, which marks it for deletion in the finally.
                                            if (printingManager.ViewSheetSetting.InSession.Views.Size == 0)
                                            {
                                                printingManager.PrintRange = PrintRange.Select;

                                                IViewSheetSet viewSheetSet = printingManager.ViewSheetSetting.CurrentViewSheetSet;

                                                if (viewSheetSet is ViewSheetSet)
                                                {
                                                    viewSheetSet.Views = viewToPrintSet;
                                                    printingManager.ViewSheetSetting.Save();
                                                }
                                                else if (viewSheetSet is InSessionViewSheetSet)
                                                {
                                                    viewSheetSetGuid = "View Sheet Set 0" + Guid.NewGuid().ToString();
                                                    printingManager.ViewSheetSetting.SaveAs(viewSheetSetGuid);
                                                    viewSheetSet.Views = viewToPrintSet;
                                                }
                                                printingManager.Apply();
                                            }

                                            if (File.Exists(finalSingleExportPdfFilePath))
                                            {
                                                msg = String.Format("The file '{0}' already exists and will be overwritten by the exported PDF.", finalSingleExportPdfFilePath);
                                                eventLogger.AddEvent(SeverityLevel.Warning, msg, processName);
                                            }

                                            msg = string.Format("Printing to PDF the combined file {0}.", finalSingleExportPdfFilePath);
                                            eventLogger.AddEvent(SeverityLevel.Informative, msg, processName);

                                            try
                                            {
                                                // In diagnostics mode everything up to here is set
                                                // up and logged, but no job is submitted and no file
                                                // is waited for.
                                                if (!exportDocument.diagnosticsMode)
                                                {
                                                    printingManager.SubmitPrint();
                                                    // The final path is passed twice: once as the move
                                                    // target and once as the name used in messages.
                                                    // singleExportPdfDocument is null in this branch, so
                                                    // the printed file is moved rather than merged.
                                                    this.HandleDirectWriteTask(exportDocument, eventLogger, processName, tempExportDirectory, autodeskTempExportFilePath, finalSingleExportPdfFilePath, finalSingleExportPdfFilePath, singleExportPdfDocument, out stopExportErrorMsg);
                                                    if (string.IsNullOrWhiteSpace(stopExportErrorMsg))
                                                    {
                                                        msg = string.Format("Exported PDF file {0}.", finalSingleExportPdfFilePath);
                                                        eventLogger.AddEvent(SeverityLevel.Success, msg, processName);
                                                    }
                                                }
                                            }
                                            catch (Autodesk.Revit.Exceptions.InvalidOperationException ioex)
                                            {
                                                msg = string.Format("Unable to export view/sheet {0}; the view is in an invalid state and cannot be printed to PDF. Check for items such as a title block family missing. Exception: {1}", finalSingleExportPdfFilePath, ioex.Message);
                                                eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
                                                msg = AutomationStoppedDueBadPdfSettingsOrDataExceptionMsg;
                                                eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
                                            }
                                            catch (Exception ex)
                                            {
                                                msg = string.Format("Unable to export view/sheet {0}; exception: {1}", finalSingleExportPdfFilePath, ex.Message);
                                                eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
                                            }

                                            // A timeout message from the wait is logged as an
                                            // error here. After the finally, it ends the export
                                            // through the return below.
                                            if (!string.IsNullOrWhiteSpace(stopExportErrorMsg))
                                            {
                                                eventLogger.AddEvent(SeverityLevel.Error, "PDF export stopped: " + stopExportErrorMsg, processName);
                                            }
                                        }
                                        catch
                                        {
                                            throw;
                                        }
                                        finally
                                        {
                                            // The temporary named set is deleted before the
                                            // rollback. A failure to delete it is only logged as a
                                            // warning.
                                            if (!string.IsNullOrWhiteSpace(viewSheetSetGuid))
                                            {
                                                try
                                                {
                                                    printingManager.ViewSheetSetting.Delete();
                                                }
                                                catch (Exception ex)
                                                {
                                                    msg = string.Format("Unable to delete temporary view/sheet print set name {0}; exception: {1}", viewSheetSetGuid, ex.Message);
                                                    eventLogger.AddEvent(SeverityLevel.Warning, msg, processName);
                                                }
                                            }
                                            trans.RollBack();
                                        }

                                        // A timeout ends the export here. The return still runs
                                        // the enclosing finally blocks, so printer, print
                                        // settings, driver state and the temp folder are restored,
                                        // but the combined file is not opened.
                                        if (!string.IsNullOrWhiteSpace(stopExportErrorMsg))
                                        {
                                            return eventLogger.EventLoggingDS;
                                        }
                                    }
                                }
                                else
                                {
                                    // One print job per view or sheet. In combined mode the pages
                                    // of each job are merged into singleExportPdfDocument;
                                    // otherwise each job's file is moved to its own name in the
                                    // output folder.
                                    textFilesExportedCount = 0;

                                    foreach (View viewToPrint in viewToPrintList)
                                    {
                                        // Consecutive jobs are spaced two seconds apart. There is
                                        // no pause before the first job or in diagnostics mode.
                                        if (textFilesExportedCount > 0 && !exportDocument.diagnosticsMode)
                                        {
                                            Thread.Sleep(2000);
                                        }

                                        ++textFilesExportedCount;

                                        // The dashboard view-type table supplies a display name,
                                        // and unknown types fall back to "View/Sheet". A sheet's
                                        // number is put in front, so sheet A101 named Plan gives
                                        // "A101 - <type name> Plan".
                                        viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(viewToPrint.ViewType);
                                        if (viewTypeRow != null)
                                        {
                                            projectViewTypeDisplayName = viewTypeRow.DisplayName;
                                        }
                                        else
                                        {
                                            projectViewTypeDisplayName = "View/Sheet";
                                        }

                                        projectViewName = projectViewTypeDisplayName + " " + viewToPrint.Name;

                                        if (viewToPrint.ViewType == ViewType.DrawingSheet)
                                        {
                                            projectViewName = (viewToPrint as ViewSheet).SheetNumber + " - " + projectViewName;
                                            progressText = String.Format("Printing sheet {0} ({1} of {2})", projectViewName, textFilesExportedCount, totalExportsToRun);
                                        }
                                        else
                                        {
                                            progressText = String.Format("Printing view {0} ({1} of {2})", projectViewName, textFilesExportedCount, totalExportsToRun);
                                        }

                                        // Progress runs from 10 to 100 in integer steps. With 4
                                        // views, 90*1/4 is 22, so the passes report 32, 55, 77 and
                                        // 100. A cancel breaks out of the loop, and the finally
                                        // blocks still run.
                                        if (exportDocument.ReportProgress(progressText, 10 + (90 * textFilesExportedCount / totalExportsToRun), null, null))
                                        {
                                            eventLogger.AddEvent(SeverityLevel.Warning, Common.GUIInformativeMessageConstant_AutomatedExportUserCanceledMsg, processName);
                                            break;
                                        }

                                        // Sheets and other views each have their own naming
                                        // parameters, custom texts, separator and date/time flag.
                                        if (viewToPrint.ViewType == ViewType.DrawingSheet)
                                        {
                                            exportPdfParameters = exportPDFSettingRow.GetExportPDFSheetFileNamingParameters(true);
                                            exportPdfCustomText1 = exportPDFSettingRow.SheetFileNameCustomText1;
                                            exportPdfCustomText2 = exportPDFSettingRow.SheetFileNameCustomText2;
                                            exportPdfSeparator = exportPDFSettingRow.SheetFileNameSeparator;
                                            exportPdfAppendDateTime = exportPDFSettingRow.SheetFileNameAppendDateTime;
                                        }
                                        else
                                        {
                                            exportPdfParameters = exportPDFSettingRow.GetExportPDFViewFileNamingParameters(true);
                                            exportPdfCustomText1 = exportPDFSettingRow.ViewFileNameCustomText1;
                                            exportPdfCustomText2 = exportPDFSettingRow.ViewFileNameCustomText2;
                                            exportPdfSeparator = exportPDFSettingRow.ViewFileNameSeparator;
                                            exportPdfAppendDateTime = exportPDFSettingRow.ViewFileNameAppendDateTime;
                                        }

                                        // The cache is filled with this view's values before
                                        // BuildValidFileName reads them, so these two calls must
                                        // keep this order.
                                        revitDocumentFunctions.AddParameterValuesToCache(exportPdfParameters, viewToPrint, exportPdfCustomText1, exportPdfCustomText2, plotAndExportConfigRow.DateFormat);

                                        logicalTempPdfFileName = Common.BuildValidFileName(exportPdfParameters, exportPdfSeparator, ExportFormatUtils.GetFileExtension(exportFormat), exportPdfAppendDateTime, plotAndExportConfigRow.DateFormat, plotAndExportConfigRow.ReplaceInvalidFileCharsWith, true);

                                        // One file name gives two paths. The output-folder path is
                                        // the final target in per-file mode, and the temp-folder
                                        // path is where the driver is told to write. In combined
                                        // mode the output-folder path is built but never written;
                                        // the pages go to the merged document.
                                        logicalTempPdfFilePath = Path.Combine(exportFolderPath, logicalTempPdfFileName);
                                        autodeskTempExportFilePath = Path.Combine(tempExportDirectory, logicalTempPdfFileName);

                                        if (printerAcrobat)
                                        {
                                            pdfAcrobatUtils.EnableAcrobatToUsePaersisentOpenPDF(autodeskTempExportFilePath);
                                        }
                                        if (printerCPdfWriter)
                                        {
                                            PDFCTCPDFWriterUtils.SetDefaultPrintDriver(autodeskTempExportFilePath);
                                        }

                                        // These flags are reset for every view. A false
                                        // printViewSheetSetSucceeded skips printing this view, and
                                        // a saved active view is put back in the finally when the
                                        // active-view fallback was used.
                                        Boolean printViewSheetSetSucceeded = true;
                                        String printedViaText = ".";
                                        Boolean viewSelectedWithActiveView = false;
                                        View documentActiveView = null;
                                        String viewSheetSetGuid = string.Empty;

                                        using (Transaction trans = new Transaction(revitDocumentFunctions.AccessDocument()))
                                        {
                                            trans.Start("Export PDF File");

                                            try
                                            {
                                                printingManager.PrintToFile = true;
                                                printingManager.Apply();

                                                printingManager.PrintToFileName = autodeskTempExportFilePath;
                                                printingManager.Apply();

                                                printingManager.PrintRange = PrintRange.Select;
                                                printingManager.Apply();

                                                try
                                                {
                                                    // Each job here prints one view, so CombinedFile is
                                                    // turned off. A failure to change it is ignored.
                                                    printingManager.CombinedFile = false;
                                                    printingManager.Apply();
                                                }
                                                catch { }

                                                // viewToPrintSet is replaced with a one-view set, so
                                                // the set built for the combined print plays no part
                                                // in this loop.
                                                viewToPrintSet = new ViewSet();
                                                viewToPrintSet.Insert(viewToPrint);

                                                try
                                                {
                                                    printingManager.ViewSheetSetting.InSession.Views = viewToPrintSet;
                                                    printingManager.Apply();
                                                }
                                                catch
                                                {
                                                    try
                                                    {
                                                        printingManager.ViewSheetSetting.InSession.Views.Clear();
                                                        printingManager.Apply();
                                                    }
                                                    catch { }
                                                }

                                                // Same fallback as in the combined branch. If the
                                                // in-session selection is empty, the view goes into
                                                // the current view sheet set, and an in-session set
                                                // is saved under a GUID-based name that the finally
                                                // deletes.
                                                if (printingManager.ViewSheetSetting.InSession.Views.Size == 0)
                                                {
                                                    printingManager.PrintRange = PrintRange.Select;

                                                    IViewSheetSet viewSheetSet = printingManager.ViewSheetSetting.CurrentViewSheetSet;

                                                    if (viewSheetSet is ViewSheetSet)
                                                    {
                                                        viewSheetSet.Views = viewToPrintSet;
                                                        printingManager.ViewSheetSetting.Save();
                                                    }
                                                    else if (viewSheetSet is InSessionViewSheetSet)
                                                    {
                                                        viewSheetSetGuid = "View Sheet Set 0" + Guid.NewGuid().ToString();
                                                        printingManager.ViewSheetSetting.SaveAs(viewSheetSetGuid);
                                                        viewSheetSet.Views = viewToPrintSet;
                                                    }
                                                    printingManager.Apply();
                                                }

                                                // If the selection is still empty, the view is made
                                                // the active view and printed with
                                                // PrintRange.Current instead. This needs a UI
                                                // application with an active document. The view that
                                                // was active before is stored so it can be restored.
                                                if (printingManager.ViewSheetSetting.InSession.Views.Size == 0)
                                                {
                                                    msg = string.Format("Unable to export the view or sheet to a PDF file using the Revit printing process: {0}.", projectViewName);
                                                    eventLogger.AddEvent(SeverityLevel.Warning, msg, processName);
                                                    msg = AutomationStoppedDueBadPdfSettingsOrDataExceptionMsg;
                                                    eventLogger.AddEvent(SeverityLevel.Warning, msg, processName);

                                                    if (Common.RevitUIApplication != null && Common.RevitUIApplication.ActiveUIDocument != null)
                                                    {
                                                        documentActiveView = Common.RevitUIApplication.ActiveUIDocument.ActiveView;

                                                        try
                                                        {
                                                            Common.RevitUIApplication.ActiveUIDocument.ActiveView = viewToPrint;
                                                            viewSelectedWithActiveView = true;
                                                            printedViaText = " using the active view.";
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            msg = string.Format("Unable to set the active Revit view for printing; exception: {0}", ex.Message);
                                                            eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
                                                        }
                                                    }

                                                    // If the view could not be made active, nothing is
                                                    // printed for it and the loop moves on. The logged
                                                    // warnings are the only record of the skip.
                                                    if (viewSelectedWithActiveView)
                                                    {
                                                        msg = "Existing or created view selected as the sole view for printing.";
                                                        eventLogger.AddEvent(SeverityLevel.Informative, msg, processName);
                                                        printingManager.PrintRange = PrintRange.Current;
                                                        printingManager.Apply();
                                                        try
                                                        {
                                                            printingManager.CombinedFile = true;
                                                            printingManager.Apply();
                                                        }
                                                        catch { }
                                                    }
                                                    else
                                                    {
                                                        printViewSheetSetSucceeded = false;
                                                    }
                                                }

                                                if (printViewSheetSetSucceeded)
                                                {
                                                    // The overwrite warning only applies in per-file
                                                    // mode, since in combined mode the output-folder
                                                    // path is never written.
                                                    if (!exportPDFSettingRow.ExportToSingleFile && File.Exists(logicalTempPdfFilePath))
                                                    {
                                                        msg = String.Format("The file '{0}' already exists and will be overwritten by the exported PDF.", logicalTempPdfFilePath);
                                                        eventLogger.AddEvent(SeverityLevel.Warning, msg, processName);
                                                    }

                                                    if (viewToPrint.ViewType == ViewType.DrawingSheet)
                                                    {
                                                        msg = string.Format("Printing to PDF the sheet {0}{1}", projectViewName, printedViaText);
                                                    }
                                                    else
                                                    {
                                                        msg = string.Format("Printing to PDF the view {0}{1}", projectViewName, printedViaText);
                                                    }

                                                    if (!exportPDFSettingRow.ExportToSingleFile)
                                                    {
                                                        msg += string.Format(" Output file: {0}", logicalTempPdfFilePath);
                                                    }

                                                    eventLogger.AddEvent(SeverityLevel.Informative, msg, processName);

                                                    try
                                                    {
                                                        // HandleDirectWriteTask gets the per-view output
                                                        // path as its move target and the combined path for
                                                        // its messages. Which one matters depends on whether
                                                        // singleExportPdfDocument is null. A success line is
                                                        // logged here only in per-file mode; combined
                                                        // success is logged when the document is closed.
                                                        if (!exportDocument.diagnosticsMode)
                                                        {
                                                            printingManager.SubmitPrint();
                                                            this.HandleDirectWriteTask(exportDocument, eventLogger, processName, tempExportDirectory, autodeskTempExportFilePath, logicalTempPdfFilePath, finalSingleExportPdfFilePath, singleExportPdfDocument, out stopExportErrorMsg);
                                                            if (!exportPDFSettingRow.ExportToSingleFile)
                                                            {
                                                                msg = string.Format("Exported PDF file {0}.", logicalTempPdfFilePath);
                                                                eventLogger.AddEvent(SeverityLevel.Success, msg, processName);
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        msg = string.Format("Unable to export view/sheet {0}; exception: {1}", logicalTempPdfFilePath, ex.Message);
                                                        eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
                                                    }

                                                    // A timeout is logged here and ends the loop through
                                                    // the return below, after the finally has run.
                                                    if (!string.IsNullOrWhiteSpace(stopExportErrorMsg))
                                                    {
                                                        msg = string.Format("PDF export stopped: {0}", stopExportErrorMsg);
                                                        eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                throw;
                                            }
                                            finally
                                            {
                                                // Before the rollback, the temporary named set is
                                                // deleted and the user's original active view is
                                                // restored. A failed delete is logged as a warning,
                                                // and a failed restore is ignored.
                                                if (!string.IsNullOrWhiteSpace(viewSheetSetGuid))
                                                {
                                                    try
                                                    {
                                                        printingManager.ViewSheetSetting.Delete();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        msg = string.Format("Unable to delete temporary view/sheet print set name {0}; exception: {1}", viewSheetSetGuid, ex.Message);
                                                        eventLogger.AddEvent(SeverityLevel.Warning, msg, processName);
                                                    }
                                                }
                                                if (viewSelectedWithActiveView && documentActiveView != null)
                                                {
                                                    try
                                                    {
                                                        Common.RevitUIApplication.ActiveUIDocument.ActiveView = documentActiveView;
                                                    }
                                                    catch { }
                                                }
                                                // Rolling back discards the document changes made in
                                                // this transaction for the current job.
                                                trans.RollBack();
                                            }

                                            if (!string.IsNullOrWhiteSpace(stopExportErrorMsg))
                                            {
                                                return eventLogger.EventLoggingDS;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                msg = String.Format("An unhandled exception occurred during PDF documents construction: {0}", ex.Message);
                                eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
                            }
                            finally
                            {
                                // The pops reverse the earlier pushes, print settings first and
                                // then the printer. Each pop runs even if its push failed and
                                // ignores its own failure, so the group rollback below always
                                // happens.
                                try
                                {
                                    msg = "Transaction Rollback: PrintSetup.PopPrintSettings(revitDocumentFunctions.ActiveDocument)";
                                    eventLogger.AddEvent(SeverityLevel.Informative, msg, processName);

                                    Common.GetPrinterManager(null).PopPrintSettings(revitDocumentFunctions.AccessDocument());
                                }
                                catch { }

                                try
                                {
                                    msg = "Transaction Rollback: PrintManager.PopPrinter(revitDocumentFunctions.ActiveDocument)";
                                    eventLogger.AddEvent(SeverityLevel.Informative, msg, processName);

                                    Common.GetPrinterManager(null).PopPrinter(revitDocumentFunctions.AccessDocument());
                                }
                                catch { }

                                // Rolling back the group discards any changes committed inside it.
                                tg.RollBack();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                msg = String.Format("An unhandled exception occurred during PDF documents construction: {0}", ex.Message);
                eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
            }
            finally
            {
                // The outer finally undoes each driver change that its flag or helper object
                // records, ignoring failures so that every later cleanup step still runs.
                if (printer995)
                {
                    try
                    {
                        // The saved settings file text is written back whether or not the export
                        // succeeded.
                        File.WriteAllText(settingsFilePath, settingsFileXmlContent);
                    }
                    catch { }
                }

                if (printerCPdfWriter)
                {
                    try
                    {
                        PDFCTCPDFWriterUtils.ResetDefaultPrintDriver();
                    }
                    catch { }
                }

                if (pdfBluebeamUtils != null)
                {
                    try
                    {
                        pdfBluebeamUtils.RevertBlueBeamRegisrtyKeyToOriginalSettings();
                    }
                    catch { }
                    finally
                    {
                        pdfBluebeamUtils = null;
                    }
                }

                if (pdfCreatorUtils != null)
                {
                    try
                    {
                        pdfCreatorUtils.RestoreSettings(exportPDFSettingRow.PrinterName);
                    }
                    catch { }
                    finally
                    {
                        pdfCreatorUtils = null;
                    }
                }

                if (pdfAcrobatUtils != null)
                {
                    try
                    {
                        Thread.Sleep(100);
                        pdfAcrobatUtils.ResetAcrobatRegistryKeys();
                    }
                    catch { }
                    finally
                    {
                        pdfAcrobatUtils = null;
                    }
                }

                // The merged document is closed only when it was created. Close and then Dispose
                // finish the combined file through the stream opened at the start, and the success
                // event confirms that step.
                if (exportPDFSettingRow.ExportToSingleFile && exportPDFSettingRow.ExportToSingleFileKeepsHyperlinks == false && singleExportPdfDocument != null)
                {
                    try
                    {
                        msg = string.Format("Closing PDF writer stream for file {0}.", finalSingleExportPdfFilePath);
                        exportDocument.ReportProgress(msg, 95, null, null);
                        eventLogger.AddEvent(SeverityLevel.Informative, msg, processName);
                        singleExportPdfDocument.Close();
                        singleExportPdfDocument.Dispose();
                        singleExportPdfDocument = null;
                        eventLogger.AddEvent(SeverityLevel.Success, string.Format("Closed PDF writer stream for file {0}.", finalSingleExportPdfFilePath), processName);
                    }
                    catch (Exception ex)
                    {
                        msg = string.Format("Unable to correctly release exported PDF document object and underlying write stream for file {0}; {1}.", finalSingleExportPdfFilePath, ex.Message);
                        eventLogger.AddEvent(SeverityLevel.Error, msg, processName);
                    }
                }

                // The temp folder is removed recursively, along with any PDFs left by a cancelled
                // or timed-out wait. A failed delete is ignored.
                exportDocument.ReportProgress("PDF export finished.", 100, null, null);
                if (Directory.Exists(tempExportDirectory))
                {
                    try
                    {
                        Directory.Delete(tempExportDirectory, true);
                    }
                    catch { }
                }
            }

            // Reached only when there was no early return. The combined file is handed to the
            // shell, and any failure to open it is ignored.
            if (openSingleExportFile)
            {
                try
                {
                    Process.Start(finalSingleExportPdfFilePath);
                }
                catch { }
            }
            return eventLogger.EventLoggingDS;
        }

        /// <summary>
        /// Waits for the driver to write a PDF into the temp folder. It then either appends the
        /// pages to singleExportPdfDocument and deletes the file, or moves the file to
        /// finalExportFilePath. The wait has two phases, first for a non-empty file to appear and
        /// then for it to be unlocked. Each phase is limited to a number of two-second passes read
        /// from the default settings. stopExportErrorMsg stays empty unless a phase times out with
        /// no retry; combinedExportFilePath is only used in messages.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleDirectWriteTask(ExportDocument exportDocument, EventLoggingDSFunctions eventLogger, String processName, String tempExportDirectory, String autodeskTempExportFilePath, String finalExportFilePath, String combinedExportFilePath, PdfDocument singleExportPdfDocument, out String stopExportErrorMsg)
        {
            // Empty means the caller carries on. The caller stops the export only when this comes
            // back non-empty.
            stopExportErrorMsg = String.Empty;
            Int32 directwriteGuardRailCount = 0;
            String pdfExportFileLoadErrorMsg = String.Empty;
            Boolean directWriteSucceeded = false;
            String directWriteFilePath = String.Empty;
            // Extra PDFs seen in the temp folder. Every return below passes this list to
            // RecursivelyDeleteFileList.
            List<String> surplusFileList = new List<String>();
            Boolean promptOnWriteStartTimeout = true;
            Boolean promptOnWriteCompleteTimeout = true;

            // A value of -1 means no dialog on timeout and a limit of 15 passes, about 30 seconds
            // of sleeping. Any other value is used as the pass count.
            Int32 maxRetries = Common.GetPlotterAndExporterDefaultSettings().MaxTimeInSecondsToRetryPDFFileWriteStart;
            if (maxRetries == -1)
            {
                promptOnWriteStartTimeout = false;
                maxRetries = 15;
            }

            // Every pass sleeps two seconds first, so the counter counts passes. It is reset when
            // the file first appears and whenever the user picks Retry.
            while (true)
            {
                ++directwriteGuardRailCount;
                Thread.Sleep(2000);

                if (!directWriteSucceeded)
                {
                    // The first listed PDF counts as started only once it holds at least one byte.
                    // At that point the limit switches to the write-complete setting, where -1
                    // again means 15 passes with no dialog.
                    String[] autodeskTempPdfExportFolderPathFileListing = Directory.GetFiles(tempExportDirectory, "*.pdf");
                    if (autodeskTempPdfExportFolderPathFileListing.Length >= 1 && new FileInfo(autodeskTempPdfExportFolderPathFileListing[0]).Length > 0L)
                    {
                        directWriteFilePath = autodeskTempPdfExportFolderPathFileListing[0];
                        directWriteSucceeded = true;
                        directwriteGuardRailCount = 0;
                        maxRetries = Common.GetPlotterAndExporterDefaultSettings().MaxTimeInSecondsToRetryPDFFileWriteComplete;
                        if (maxRetries == -1)
                        {
                            promptOnWriteCompleteTimeout = false;
                            maxRetries = 15;
                        }
                    }
                    // Additional PDFs in the folder are logged and queued for deletion. The two
                    // trims remove the trailing line break, '\n' first and then '\r', so
                    // "b.pdf\r\n" ends as "b.pdf".
                    if (autodeskTempPdfExportFolderPathFileListing.Length > 1)
                    {
                        pdfExportFileLoadErrorMsg = "The following documents were erroneously printed by Autodesk functions external to the plugin and will be cleaned up:" + Environment.NewLine;
                        for (Int32 i = 1; i < autodeskTempPdfExportFolderPathFileListing.Length; ++i)
                        {
                            pdfExportFileLoadErrorMsg = pdfExportFileLoadErrorMsg + autodeskTempPdfExportFolderPathFileListing[i] + Environment.NewLine;
                            surplusFileList.Add(autodeskTempPdfExportFolderPathFileListing[i]);
                        }
                        pdfExportFileLoadErrorMsg = pdfExportFileLoadErrorMsg.TrimEnd(new char[] { '\n' });
                        pdfExportFileLoadErrorMsg = pdfExportFileLoadErrorMsg.TrimEnd(new char[] { '\r' });
                        eventLogger.AddEvent(SeverityLevel.Warning, pdfExportFileLoadErrorMsg, processName);
                    }
                }

                // The file is only processed once the helper reports it unlocked, meaning the
                // driver is no longer holding it open.
                if (directWriteSucceeded && !Common.FileIsLocked(new System.IO.FileInfo(directWriteFilePath)))
                {
                    if (singleExportPdfDocument != null)
                    {
                        pdfExportFileLoadErrorMsg = String.Empty;

                        // Import mode is what allows pages to be copied into another PdfDocument.
                        // Only the first page that fails is logged. Later failures are passed over
                        // silently, and the failing pages are left out of the combined file.
                        PdfDocument importPdfDocument = PdfReader.Open(directWriteFilePath, PdfDocumentOpenMode.Import);
                        try
                        {
                            for (Int32 pageIndex = 0; pageIndex < importPdfDocument.PageCount; ++pageIndex)
                            {
                                try
                                {
                                    singleExportPdfDocument.AddPage(importPdfDocument.Pages[pageIndex]);
                                }
                                catch (Exception ex)
                                {
                                    if (String.IsNullOrWhiteSpace(pdfExportFileLoadErrorMsg))
                                    {
                                        pdfExportFileLoadErrorMsg = String.Format("An error occurred when importing PDF document page index {0} from {1} into export file path {2}; exception: {3}", pageIndex, directWriteFilePath, combinedExportFilePath, ex.Message);
                                        eventLogger.AddEvent(SeverityLevel.Error, pdfExportFileLoadErrorMsg, processName);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (importPdfDocument != null)
                            {
                                importPdfDocument.Dispose();
                            }
                        }

                        // The temp PDF is deleted after its pages are copied, so the next job
                        // starts with an empty folder. A failed delete is only a warning and does
                        // not stop the export.
                        try
                        {
                            File.Delete(directWriteFilePath);
                        }
                        catch (Exception ex)
                        {
                            if (String.IsNullOrWhiteSpace(pdfExportFileLoadErrorMsg))
                            {
                                pdfExportFileLoadErrorMsg = String.Format("An error occurred when deleting the exported PDF file path {0} after the files were imported into the export PDF file; exception: {1}.", directWriteFilePath, ex.Message);
                                eventLogger.AddEvent(SeverityLevel.Warning, pdfExportFileLoadErrorMsg, processName);
                            }
                        }

                        // This return leaves stopExportErrorMsg empty even when some pages failed,
                        // so the caller carries on.
                        this.RecursivelyDeleteFileList(surplusFileList);
                        return;
                    }

                    // File.Move throws if the target exists, so an earlier export with the same
                    // name is removed first. If that removal or the move fails, the new file is
                    // deleted from the temp folder.
                    if (File.Exists(finalExportFilePath))
                    {
                        try
                        {
                            File.Delete(finalExportFilePath);
                        }
                        catch (Exception ex)
                        {
                            pdfExportFileLoadErrorMsg = String.Format("An error occurred when deleting the previously exported PDF file '{0}'; exception: {1}.", finalExportFilePath, ex.Message);
                            eventLogger.AddEvent(SeverityLevel.Error, pdfExportFileLoadErrorMsg, processName);
                            surplusFileList.Add(directWriteFilePath);
                            this.RecursivelyDeleteFileList(surplusFileList);
                            return;
                        }
                    }

                    // A failed move is logged and the temp file is queued for deletion, so the
                    // next poll does not pick up a stale PDF. stopExportErrorMsg stays empty.
                    try
                    {
                        File.Move(directWriteFilePath, finalExportFilePath);
                        this.RecursivelyDeleteFileList(surplusFileList);
                        return;
                    }
                    catch (Exception ex)
                    {
                        pdfExportFileLoadErrorMsg = String.Format("An error occurred when moving PDF file from the temporary save location {0} into the final target file path of {1}; exception: {2}", directWriteFilePath, finalExportFilePath, ex.Message);
                        eventLogger.AddEvent(SeverityLevel.Error, pdfExportFileLoadErrorMsg, processName);
                        surplusFileList.Add(directWriteFilePath);
                        this.RecursivelyDeleteFileList(surplusFileList);
                        return;
                    }
                }

                // In Prompt mode every waiting pass also checks for a cancel. A cancel removes the
                // queued files and returns with an empty stop message.
                if (exportDocument.FileWriteErrorHandling == FileErrorHandlingOption.Prompt)
                {
                    if (exportDocument.ReportProgress("Waiting for the PDF file to be written.", null, null, null))
                    {
                        eventLogger.AddEvent(SeverityLevel.Warning, Common.GUIInformativeMessageConstant_AutomatedExportUserCanceledMsg, processName);
                        this.RecursivelyDeleteFileList(surplusFileList);
                        return;
                    }

                    // At the limit with no file yet, the dialog, when enabled, lets the user retry
                    // with a reset counter. Cancel, or a disabled dialog, returns the message as
                    // stopExportErrorMsg.
                    if (directwriteGuardRailCount >= maxRetries)
                    {
                        if (!directWriteSucceeded)
                        {
                            pdfExportFileLoadErrorMsg = String.Format("Waited {1} seconds but PDF file is not starting to write to {0}; unable to process file. Print Manager reports that there are pages to print but it is taking too long to start exporting to PDF. The export may fail due to slow network speed. Close all open PDF viewer programs that block file writing.", autodeskTempExportFilePath, maxRetries);
                            if (promptOnWriteStartTimeout)
                            {
                                if (System.Windows.Forms.MessageBox.Show(exportDocument.parentWindow, pdfExportFileLoadErrorMsg + Environment.NewLine + Environment.NewLine + "Select Retry to keep waiting or Cancel to stop the export.", "PDF Export", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Retry)
                                {
                                    directwriteGuardRailCount = 0;
                                    continue;
                                }
                            }
                            stopExportErrorMsg = pdfExportFileLoadErrorMsg;
                            this.RecursivelyDeleteFileList(surplusFileList);
                            return;
                        }

                        // At the limit with the file present but still locked, the same choice is
                        // offered with the write-complete message and its own dialog switch.
                        if (!String.IsNullOrWhiteSpace(directWriteFilePath) && Common.FileIsLocked(new System.IO.FileInfo(directWriteFilePath)))
                        {
                            pdfExportFileLoadErrorMsg = String.Format("Waited {1} seconds but file {0} is not done writing; unable to process file. Print Manager reported the PDF file present but the file is still in use. The export may fail due to slow network speed and Revit should not be switched between model views or printed again. Close all open PDF viewer programs that block file writing.", autodeskTempExportFilePath, maxRetries);
                            if (promptOnWriteCompleteTimeout)
                            {
                                if (System.Windows.Forms.MessageBox.Show(exportDocument.parentWindow, pdfExportFileLoadErrorMsg + Environment.NewLine + Environment.NewLine + "Select Retry to keep waiting for the file to finish writing or Cancel to stop the export.", "PDF Export - File Writing", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Retry)
                                {
                                    directwriteGuardRailCount = 0;
                                    continue;
                                }
                            }
                            stopExportErrorMsg = pdfExportFileLoadErrorMsg;
                            this.RecursivelyDeleteFileList(surplusFileList);
                            return;
                        }
                    }
                }
                else if (directwriteGuardRailCount >= maxRetries)
                {
                    if (!directWriteSucceeded)
                    {
                        stopExportErrorMsg = String.Format("Waited {1} seconds but PDF file is not starting to write to {0}; unable to process file. Print Manager reports that there are pages to print but it is taking too long to start exporting to PDF. The export may fail due to slow network speed. Close all open PDF viewer programs that block file writing.", autodeskTempExportFilePath, maxRetries);
                        this.RecursivelyDeleteFileList(surplusFileList);
                        return;
                    }
                    if (!String.IsNullOrWhiteSpace(directWriteFilePath) && Common.FileIsLocked(new System.IO.FileInfo(directWriteFilePath)))
                    {
                        stopExportErrorMsg = String.Format("Waited {1} seconds but file {0} is not done writing; unable to process file. Print Manager reported the PDF file present but the file is still in use. The export may fail due to slow network speed and Revit should not be switched between model views or printed again. Close all open PDF viewer programs that block file writing.", autodeskTempExportFilePath, maxRetries);
                        this.RecursivelyDeleteFileList(surplusFileList);
                        return;
                    }
                }

                // A pass that reaches the limit without returning above ends the wait here with an
                // empty stop message.
                if (directwriteGuardRailCount >= maxRetries)
                {
                    this.RecursivelyDeleteFileList(surplusFileList);
                    return;
                }
            }
        }

        /// <summary>
        /// Deletes the listed files and retries failures once a second. Entries are removed from
        /// the caller's list when they are deleted or found missing, walking backwards so that
        /// RemoveAt does not skip any entry. The counter rises after each pass that leaves files
        /// and passes 10 after the eleventh such pass. So at most eleven passes run, and files that
        /// still cannot be deleted stay on disk and in the list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RecursivelyDeleteFileList(List<String> fileList)
        {
            // A null or empty list returns at once.
            if (fileList == null || fileList.Count == 0)
            {
                return;
            }
            Int32 maxRetries = 10;
            Int32 deleteLoopCounter = 0;
            Boolean proceed = false;
            while (proceed == false)
            {
                if (fileList.Count == 0)
                {
                    proceed = true;
                    break;
                }
                for (Int32 i = fileList.Count - 1; i >= 0; i -= 1)
                {
                    if (File.Exists(fileList[i]))
                    {
                        try
                        {
                            File.Delete(fileList[i]);
                            fileList.RemoveAt(i);
                        }
                        catch { }
                    }
                    else
                    {
                        fileList.RemoveAt(i);
                    }
                }
                if (fileList.Count > 0)
                {
                    ++deleteLoopCounter;
                    if (deleteLoopCounter > maxRetries)
                    {
                        proceed = true;
                    }
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Turns the setting's view rows, in sort order, into the views to print, skipping rows not
        /// marked IncludeInExport. Explicit rows are looked up one item each, while wildcard rows
        /// and view/sheet-set rows expand to many. Failed or empty lookups only log warnings, so
        /// both output collections can come back empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void BuildExportSheetViewList(PlotterAndExporterDS.ExportPDFSettingRow exportPDFSettingRow, RevitDocumentFunctions revitDocumentFunctions, EventLoggingDSFunctions eventLogger, String processName, out ViewSet viewSheets, out List<View> viewSheetList)
        {
            if (exportPDFSettingRow == null)
            {
                throw new ArgumentNullException("exportPDFSettingRow");
            }
            if (revitDocumentFunctions == null)
            {
                throw new ArgumentNullException("revitDocumentFunctions");
            }
            if (eventLogger == null)
            {
                throw new ArgumentNullException("eventLogger");
            }

            // Both outputs are created here, so the caller always gets non-null collections even
            // when nothing matches.
            viewSheets = new ViewSet();
            viewSheetList = new List<View>();

            DashboardDS.ProjectViewRow currProjectViewRow = null;

            ViewType viewType;

            TELBEZO.Revit.DashboardData.DashboardDS.ViewTypeRow currViewTypeRow = null;

            String errMsg0 = String.Empty;
            String outputMsg0 = String.Empty;

            // Views are appended in the order the rows are processed, so this sort order becomes
            // the print order.
            foreach (PlotterAndExporterDS.ExportPDFViewRow exportPDFViewRow in exportPDFSettingRow.GetExportPDFViewRowsBySortOrder())
            {
                if (exportPDFViewRow.IncludeInExport)
                {
                    viewType = (ViewType)exportPDFViewRow.ViewType;

                    currViewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(viewType);

                    // Explicit row: sheets are matched by name and number, other views by name and
                    // view type. An item is added only when found, not already in the list, and
                    // AddViewToPrintSet returns true; only then is the inclusion logged.
                    if (!exportPDFViewRow.IsNameWildcard && !exportPDFViewRow.IsNameViewSheetSet)
                    {
                        currProjectViewRow = null;

                        outputMsg0 = String.Empty;
                        if (exportPDFViewRow.ViewType == (Int32)ViewType.DrawingSheet)
                        {
                            currProjectViewRow = revitDocumentFunctions.SheetCalledBy(exportPDFViewRow.Name, exportPDFViewRow.SheetNumber);
                            String sheetText = String.Format("Sheet {0} {1}", exportPDFViewRow.SheetNumber, exportPDFViewRow.Name);
                            errMsg0 = String.Format("Unable to locate {0}; the sheet may have been renamed or deleted from the project.", sheetText);
                            outputMsg0 = String.Format("Including {0} in the PDF export.", sheetText);
                        }
                        else
                        {
                            currProjectViewRow = revitDocumentFunctions.WorkingViewCalledBy(exportPDFViewRow.Name, viewType);
                            errMsg0 = String.Format("Unable to locate {0} '{1}'; the view may have been renamed or deleted from the project.", currViewTypeRow != null ? currViewTypeRow.DisplayName : "View/Sheet", exportPDFViewRow.Name);
                            outputMsg0 = String.Format("Including {0} '{1}' in the PDF export.", currViewTypeRow != null ? currViewTypeRow.DisplayName : "View/Sheet", exportPDFViewRow.Name);
                        }

                        if (currProjectViewRow == null)
                        {
                            eventLogger.AddEvent(SeverityLevel.Warning, errMsg0, processName);
                        }
                        else if (!ProjectViewRowUtils.IsViewInExportList(revitDocumentFunctions, currProjectViewRow, viewSheetList) && ProjectViewRowUtils.AddViewToPrintSet(currProjectViewRow, viewSheets, viewSheetList, revitDocumentFunctions.AccessDocument(), true, eventLogger, processName))
                        {
                            eventLogger.AddEvent(SeverityLevel.Informative, outputMsg0, processName);
                        }
                    }
                    else
                    {
                        String exportCategoryType = "Wildcard selection criteria -filter parameters";
                        List<DashboardDS.ProjectViewRow> projectViewRows = null;

                        // A null wildcard type or discipline means no filter on that property.
                        // Reading a null column of a typed row throws, so the Is...Null checks
                        // must come first.
                        if (exportPDFViewRow.IsNameWildcard)
                        {
                            Int32? wildcardViewType = null;
                            if (!exportPDFViewRow.IsWildcardViewTypeNull())
                            {
                                wildcardViewType = exportPDFViewRow.WildcardViewType;
                            }
                            Int32? wildcardViewDiscipline = null;
                            if (!exportPDFViewRow.IsWildcardViewDisciplineNull())
                            {
                                wildcardViewDiscipline = exportPDFViewRow.WildcardViewDiscipline;
                            }

                            // The sheet lookup is used when either the row's own type or its
                            // wildcard view type is a sheet. Otherwise the wildcard view type,
                            // which may be null, filters the view lookup.
                            if (exportPDFViewRow.ViewType == (Int32)ViewType.DrawingSheet || (wildcardViewType.HasValue && wildcardViewType.Value == (Int32)ViewType.DrawingSheet))
                            {
                                errMsg0 = String.Format("Unable to locate any sheets matching the wildcard '{0}'; ignoring.", exportPDFViewRow.WildcardDescription);
                                projectViewRows = revitDocumentFunctions.SheetsCalledBy(exportFormat, exportPDFViewRow.Name, wildcardViewDiscipline, exportPDFViewRow.IsWildcardCaseSensitive, true, exportPDFViewRow.WildcardFilterByRevisionSequences, exportPDFViewRow.WildcardRevisionCustomSequences, exportPDFViewRow.WildcardRevisionHighestIssued, exportPDFViewRow.WildcardRevisionHighestDefined, exportPDFViewRow.WildcardParameterFilterSettings, revitDocumentFunctions.AccessDocument());
                            }
                            else
                            {
                                errMsg0 = String.Format("Unable to locate any views matching the wildcard '{0}'; ignoring.", exportPDFViewRow.WildcardDescription);
                                projectViewRows = revitDocumentFunctions.WorkingViewsCalledBy(exportFormat, exportPDFViewRow.Name, wildcardViewType, wildcardViewDiscipline, exportPDFViewRow.IsWildcardCaseSensitive, true, exportPDFViewRow.WildcardFilterByRevisionSequences, exportPDFViewRow.WildcardRevisionCustomSequences, exportPDFViewRow.WildcardRevisionHighestIssued, exportPDFViewRow.WildcardRevisionHighestDefined, exportPDFViewRow.WildcardParameterFilterSettings, revitDocumentFunctions.AccessDocument());
                            }
                        }
                        else if (exportPDFViewRow.IsNameViewSheetSet)
                        {
                            exportCategoryType = "view/sheet collection";
                            errMsg0 = String.Format("Unable to locate any views or sheets in the view/sheet set '{0}'; ignoring.", exportPDFViewRow.Name);
                            Boolean viewSheetSetFound;
                            projectViewRows = revitDocumentFunctions.WorkingViewsCalledBy(exportPDFViewRow.Name, exportFormat, out viewSheetSetFound);
                        }

                        if (projectViewRows.Count == 0)
                        {
                            eventLogger.AddEvent(SeverityLevel.Warning, errMsg0, processName);
                        }
                        else
                        {
                            List<DashboardDS.ProjectViewRow> sortedProjectViewRows = new List<DashboardDS.ProjectViewRow>();
                            // An expanded item is dropped when an included explicit row names the
                            // same item, wherever that row sits in the sort order, or when an
                            // earlier row already added it. An item matched by both a wildcard and
                            // an explicit row therefore takes the position of its explicit row,
                            // even when the wildcard row comes first.
                            foreach (DashboardDS.ProjectViewRow projectViewRow in projectViewRows)
                            {
                                if (!IsItemOnExportedFileItemList(projectViewRow, exportPDFSettingRow.GetExportPDFViewRows()) && !ProjectViewRowUtils.IsViewInExportList(revitDocumentFunctions, projectViewRow, viewSheetList))
                                {
                                    sortedProjectViewRows.Add(projectViewRow);
                                }
                            }

                            // Having every match filtered out is only a warning.
                            if (sortedProjectViewRows.Count == 0)
                            {
                                errMsg0 = String.Format("Filtered out all {0} {1} items because they duplicate previously referenced items or an explicit item included in the Export to PDF configuration.", exportPDFViewRow.WildcardDescription, exportCategoryType);
                                eventLogger.AddEvent(SeverityLevel.Warning, errMsg0, processName);
                            }
                            else
                            {
                                outputMsg0 = String.Format("Including the {0} {1} items that are not already included in the Export to PDF configuration.", exportPDFViewRow.WildcardDescription, exportCategoryType);
                                eventLogger.AddEvent(SeverityLevel.Informative, outputMsg0, processName);

                                foreach (DashboardDS.ProjectViewRow projectViewRow in sortedProjectViewRows)
                                {
                                    if (ProjectViewRowUtils.AddViewToPrintSet(projectViewRow, viewSheets, viewSheetList, revitDocumentFunctions.AccessDocument(), true, eventLogger, processName))
                                    {
                                        outputMsg0 = String.Format("Added to the matching wildcard export {0} {1}", projectViewRow.Name, projectViewRow.ViewTypeRow.DisplayName);
                                        eventLogger.AddEvent(SeverityLevel.Informative, outputMsg0, processName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when any included, non-wildcard row has the same view type ID and a name
        /// that is equal under a culture-invariant, case-sensitive comparison. For example, "Level
        /// 1" does not match "level 1".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Boolean IsItemOnExportedFileItemList(DashboardDS.ProjectViewRow row, PlotterAndExporterDS.ExportPDFViewRow[] projectRows)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            if (projectRows == null)
            {
                throw new ArgumentNullException("projectRows");
            }

            foreach (PlotterAndExporterDS.ExportPDFViewRow currRow in projectRows)
            {
                if (!currRow.IsNameWildcard && currRow.Name.Equals(row.Name, StringComparison.InvariantCulture) && currRow.ViewType == row.ViewTypeID && currRow.IncludeInExport == true)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks a PDF setting row and returns the events found. The mode decides how much is
        /// checked and whether a problem is an error or a warning. ExportProcessing and
        /// RunNowPrevalidation treat most lookup failures as errors, and
        /// PlotAndExportConfigValidation mostly as warnings. SavingExportFormatSettingsFromEditor
        /// skips the view lists and the printer and print-settings lookups. formattedCustomFolder
        /// is set by ValidateOutputDirectory at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static EventLoggingDS ValidatePlotterAndExporterExportPDFSetting(PlotterAndExporterDS.ExportPDFSettingRow exportPDFSettingRow, SettingsValidationMode settingsValidationMode, RevitDocumentFunctions revitDocumentFunctions, DateTime currentTime, String instanceName, Form parentForm, Boolean taskDialogVersionExceedsMinimum, out String formattedCustomFolder)
        {
            if (exportPDFSettingRow == null)
            {
                throw new ArgumentNullException("exportPDFSettingRow");
            }
            if (revitDocumentFunctions == null)
            {
                throw new ArgumentNullException("revitDocumentFunctions");
            }

            formattedCustomFolder = null;

            Boolean fullValidation = false;
            Boolean hardValidation = false;

            // Only ExportProcessing turns on the two flags given to the logger. The same mode also
            // turns printerSettingsRequirementsMet off further down.
            if (settingsValidationMode == SettingsValidationMode.ExportProcessing)
            {
                fullValidation = true;
                hardValidation = true;
            }

            EventLoggingDSFunctions result = new EventLoggingDSFunctions(Common.GetProductName(), true, fullValidation, hardValidation);

            // The process name on every event is the format's display name followed by " Export".
            String processTypeName = ExportFormatUtils.GetDisplayName(exportFormat) + " Export";
            String eventMessage = null;

            Int32 viewNameCount = 0;
            Int32 sheetNameCount = 0;

            Int32? wildcardViewType = null;
            Int32? wildcardViewDiscipline = null;

            if (settingsValidationMode == SettingsValidationMode.PlotAndExportConfigValidation || settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
            {
                // An excluded row returns at once with no events and a null folder, before the
                // output-directory check.
                if (exportPDFSettingRow.IncludeInExport == false)
                {
                    return result.EventLoggingDS;
                }

                // No rows at all is an error, but checking continues so that other problems are
                // reported too.
                if (exportPDFSettingRow.GetExportPDFViewRows().Length == 0)
                {
                    eventMessage = "No sheet or view names were provided for the PDF export.";
                    result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                }

                // For view rows, each explicit name that is found counts once, and each wildcard
                // row adds its number of matches. Only the combined total matters: zero views and
                // zero sheets is an error in export or run-now modes and a warning otherwise.
                foreach (PlotterAndExporterDS.ExportPDFViewRow row in exportPDFSettingRow.GetExportPDFViewRowsForViews(true))
                {
                    if (row.IsNameWildcard == false)
                    {
                        if (revitDocumentFunctions.WorkingViewCalledBy(row.Name, (ViewType)row.ViewType) == null)
                        {
                            String viewModeldisplayName = "View/Sheet";
                            TELBEZO.Revit.DashboardData.DashboardDS.ViewTypeRow viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(row.ViewType);
                            if (viewTypeRow != null)
                            {
                                viewModeldisplayName = viewTypeRow.DisplayName;
                            }

                            eventMessage = String.Format("Unable to locate the {1} '{0}' in the document.", row.Name, viewModeldisplayName);
                            result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                        }
                        else
                        {
                            ++viewNameCount;
                        }
                    }
                    else
                    {
                        String exportCategoryType = "all view types";
                        List<DashboardDS.ProjectViewRow> projectViewRows = null;

                        if (row.IsWildcardViewTypeNull())
                        {
                            wildcardViewType = null;
                        }
                        else
                        {
                            wildcardViewType = row.WildcardViewType;
                            // ViewType.Undefined keeps the "all view types" text for the message,
                            // although its value is still passed to the lookup.
                            if (wildcardViewType.Value != (Int32)ViewType.Undefined)
                            {
                                TELBEZO.Revit.DashboardData.DashboardDS.ViewTypeRow currViewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(wildcardViewType.Value);
                                if (currViewTypeRow != null)
                                {
                                    exportCategoryType = currViewTypeRow.DisplayName;
                                }
                            }
                        }
                        String exportCategoryDiscipline = "associated -filter";
                        if (row.IsWildcardViewDisciplineNull())
                        {
                            wildcardViewDiscipline = null;
                        }
                        else
                        {
                            wildcardViewDiscipline = row.WildcardViewDiscipline;
                            TELBEZO.Revit.DashboardData.DashboardDS.ViewDisciplineRow currViewDisciplineRow = Common.GetRevitPrintSchedulingDashboardDS().ViewDiscipline.FindByID(wildcardViewDiscipline.Value);
                            if (currViewDisciplineRow != null)
                            {
                                exportCategoryDiscipline = currViewDisciplineRow.DisplayName;
                            }
                        }

                        projectViewRows = revitDocumentFunctions.WorkingViewsCalledBy(exportFormat, row.Name, wildcardViewType, wildcardViewDiscipline, row.IsWildcardCaseSensitive, true, row.WildcardFilterByRevisionSequences, row.WildcardRevisionCustomSequences, row.WildcardRevisionHighestIssued, row.WildcardRevisionHighestDefined, row.WildcardParameterFilterSettings, revitDocumentFunctions.AccessDocument());

                        // Matches are added without removing items that several rows share. The
                        // count can therefore exceed the number of distinct views, which is fine
                        // because only the zero test below uses it.
                        viewNameCount += projectViewRows.Count;

                        if (projectViewRows.Count == 0)
                        {
                            eventMessage = String.Format("Unable to locate any {1} matching the wildcard '{0}' with discipline {2}.", row.Name, exportCategoryType, exportCategoryDiscipline);
                            result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                        }
                    }
                }

                foreach (PlotterAndExporterDS.ExportPDFViewRow row in exportPDFSettingRow.GetExportPDFViewRowsForSheets(true))
                {
                    if (row.IsNameWildcard == false)
                    {
                        if (revitDocumentFunctions.SheetCalledBy(row.Name, row.SheetNumber) == null)
                        {
                            eventMessage = String.Format("Unable to locate the sheet '{0} {1}' in the document.", row.SheetNumber, row.Name);
                            result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                        }
                        else
                        {
                            ++sheetNameCount;
                        }
                    }
                    else
                    {
                        // Sheet wildcards are looked up here with no discipline filter.
                        wildcardViewDiscipline = null;

                        List<DashboardDS.ProjectViewRow> projectViewRows = revitDocumentFunctions.SheetsCalledBy(exportFormat, row.Name, wildcardViewDiscipline, row.IsWildcardCaseSensitive, true, row.WildcardFilterByRevisionSequences, row.WildcardRevisionCustomSequences, row.WildcardRevisionHighestIssued, row.WildcardRevisionHighestDefined, row.WildcardParameterFilterSettings, revitDocumentFunctions.AccessDocument());

                        sheetNameCount += projectViewRows.Count;

                        if (projectViewRows.Count == 0)
                        {
                            eventMessage = String.Format("Unable to locate any sheets matching the wildcard '{0}'.", row.Name);
                            result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                        }
                    }
                }

                foreach (PlotterAndExporterDS.ExportPDFViewRow row in exportPDFSettingRow.GetExportPDFViewRowsForViewSheetSets(true))
                {
                    Boolean viewSheetSetFound;
                    List<DashboardDS.ProjectViewRow> projectViewRows = revitDocumentFunctions.WorkingViewsCalledBy(row.Name, exportFormat, out viewSheetSetFound);

                    // A set that cannot be found is a warning. A found set adds each member to the
                    // sheet or the view count according to its view type ID.
                    if (viewSheetSetFound == false)
                    {
                        eventMessage = String.Format("Unable to locate the view/sheet set '{0}' in the document.", row.Name);
                        result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                    }
                    else
                    {
                        foreach (DashboardDS.ProjectViewRow projectViewRow in projectViewRows)
                        {
                            if (projectViewRow.ViewTypeID == (Int32)ViewType.DrawingSheet)
                            {
                                ++sheetNameCount;
                            }
                            else
                            {
                                ++viewNameCount;
                            }
                        }
                    }
                }

                if (viewNameCount == 0 && sheetNameCount == 0)
                {
                    eventMessage = "None of the listed views or sheets could be located in the document.";
                    if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                    {
                        result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                    }
                    else
                    {
                        result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                    }
                }
            }

            // This is false only in ExportProcessing, and it is passed to both the
            // available-printer lookup and the print-setting-name lookup.
            Boolean printerSettingsRequirementsMet = true;
            if (settingsValidationMode == SettingsValidationMode.ExportProcessing)
            {
                printerSettingsRequirementsMet = false;
            }

            // A blank printer name is an error in every mode, and the installed-printer check is
            // then skipped.
            if (String.IsNullOrWhiteSpace(exportPDFSettingRow.PrinterName))
            {
                result.AddEvent(SeverityLevel.Error, "No printer name was provided for the PDF export.", processTypeName);
            }
            else if (settingsValidationMode != SettingsValidationMode.SavingExportFormatSettingsFromEditor)
            {
                if (!Common.GetNamesOfAvailableVectorPDFPrintersForRevitApplication(revitDocumentFunctions.AccessDocument(), true, printerSettingsRequirementsMet, parentForm).Contains(exportPDFSettingRow.PrinterName))
                {
                    eventMessage = String.Format("The printer '{0}' is not installed on this computer.", exportPDFSettingRow.PrinterName);
                    if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                    {
                        result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                    }
                    else
                    {
                        result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                    }
                }
                else
                {
                    // A printer that none of the five helper checks recognises is only a warning.
                    // The registry lookup adds driver text to the log, and validation goes on.
                    if (!(PDFCTCPDFWriterUtils.IndicatesDefaultPrintDriver(exportPDFSettingRow.PrinterName) || PDFCreatorUtils.IsPdfCreatorPrinter(exportPDFSettingRow.PrinterName) || PDF995Utils.IsPrinterOfPdf995Type(exportPDFSettingRow.PrinterName) || PDFBluebeamUtils.IsInstalled(exportPDFSettingRow.PrinterName) || PDFAcrobatUtils.IsInstalled(exportPDFSettingRow.PrinterName)))
                    {
                        String printerDriverInformation = RegistryUtils.FindRegistryValue(exportPDFSettingRow.PrinterName);
                        eventMessage = String.Format("The printer '{0}' (driver {1}) is not a supported PDF printer.", exportPDFSettingRow.PrinterName, printerDriverInformation);
                        result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                    }

                    // In export and run-now modes two printer kinds get a trial setup. For one,
                    // the settings file path must be found and a folder-selection adjustment is
                    // run. For the other, the dialog is disabled against the temp path and
                    // reverted at once. Exceptions from either become errors.
                    if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                    {
                        if (PDF995Utils.IsPrinterOfPdf995Type(exportPDFSettingRow.PrinterName) == true)
                        {
                            if (String.IsNullOrWhiteSpace(PDF995Utils.GetAutoSaveConfigIniFilePath()))
                            {
                                eventMessage = "The PDF995 settings file could not be found.";
                                result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                            }
                            else
                            {
                                try
                                {
                                    PDF995Utils.FixForFolderSelectIssueWithPDF995();
                                }
                                catch (Exception ex)
                                {
                                    result.AddEvent(SeverityLevel.Error, ex.Message, processTypeName);
                                }
                            }
                        }
                        if (PDFBluebeamUtils.IsInstalled(exportPDFSettingRow.PrinterName) == true)
                        {
                            PDFBluebeamUtils pdfBluebeamUtils = null;
                            try
                            {
                                pdfBluebeamUtils = new PDFBluebeamUtils();

                                String defaultFolder = Path.GetTempPath();

                                pdfBluebeamUtils.DisableBluebeamDialogueWindow(defaultFolder);
                            }
                            catch (Exception ex)
                            {
                                result.AddEvent(SeverityLevel.Error, ex.Message, processTypeName);
                            }
                            finally
                            {
                                if (pdfBluebeamUtils != null)
                                {
                                    pdfBluebeamUtils.RevertBlueBeamRegisrtyKeyToOriginalSettings();
                                }
                            }
                        }
                    }
                }
            }

            // A blank print settings name is an error in every mode, and the lookup of existing
            // print settings is then skipped.
            if (String.IsNullOrWhiteSpace(exportPDFSettingRow.RevitPrintSettingsName))
            {
                result.AddEvent(SeverityLevel.Error, "No Revit print settings name was provided for the PDF export.", processTypeName);
            }
            else if (settingsValidationMode != SettingsValidationMode.SavingExportFormatSettingsFromEditor)
            {
                if (Common.GetAllPrintSettingNamesForRevitApplication(revitDocumentFunctions.AccessDocument(), true, printerSettingsRequirementsMet, parentForm).Contains(exportPDFSettingRow.RevitPrintSettingsName) == false)
                {
                    eventMessage = String.Format("The Revit print settings '{0}' do not exist in the document.", exportPDFSettingRow.RevitPrintSettingsName);
                    if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                    {
                        result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                    }
                    else
                    {
                        result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                    }
                }
            }

            // True for the three modes that also check the view lists. It decides whether a
            // missing naming rule is an error or a warning.
            Boolean fullModeValidation = settingsValidationMode == SettingsValidationMode.PlotAndExportConfigValidation || settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation;

            // A combined file needs something to name it from: at least one combined naming
            // parameter or the appended date/time.
            if (exportPDFSettingRow.ExportToSingleFile == true)
            {
                if (exportPDFSettingRow.CombinedFileNameAppendDateTime == false && exportPDFSettingRow.GetExportPDFCombinedFileNameParameterRows().Length == 0)
                {
                    result.AddEvent(SeverityLevel.Error, "The combined export file name requires at least one file naming parameter or an appended date/time.", processTypeName);
                }
            }
            else
            {
                // viewFileNameAppended ends up true when either the view naming or the sheet
                // naming has a parameter or the date/time. For example, views with parameters and
                // sheets with neither give a sheet error in full modes when sheet rows are listed,
                // and otherwise a sheet warning, but never the final error.
                Boolean viewFileNameAppended = false;

                if (exportPDFSettingRow.ViewFileNameAppendDateTime == true)
                {
                    viewFileNameAppended = true;
                }
                else if (exportPDFSettingRow.GetExportPDFViewFileNameParameterRows().Length == 0)
                {
                    eventMessage = "No view file name parameters or appended date/time were provided.";
                    if (fullModeValidation && exportPDFSettingRow.GetExportPDFViewRowsForViews(true).Count > 0)
                    {
                        result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                    }
                    else
                    {
                        result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                    }
                }
                else
                {
                    viewFileNameAppended = true;
                }

                if (exportPDFSettingRow.SheetFileNameAppendDateTime == true)
                {
                    viewFileNameAppended = true;
                }
                else if (exportPDFSettingRow.GetExportPDFSheetFileNameParameterRows().Length == 0)
                {
                    eventMessage = "No sheet file name parameters or appended date/time were provided.";
                    if (fullModeValidation && exportPDFSettingRow.GetExportPDFViewRowsForSheets(true).Count > 0)
                    {
                        result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                    }
                    else
                    {
                        result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                    }
                }
                else
                {
                    viewFileNameAppended = true;
                }

                if (!viewFileNameAppended)
                {
                    eventMessage = "Neither view nor sheet file names have file naming parameters or an appended date/time.";
                    result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                }
            }

            // Each naming parameter is checked according to its kind. Custom text 1 or 2 must have
            // its text set, and a missing text is an error in every mode. Any other parameter is
            // reported when the matching revitDocumentFunctions check returns false, as an error
            // in export or run-now modes and as a warning otherwise.
            if (!exportPDFSettingRow.ExportToSingleFile)
            {
                List<PlotterAndExporterDS.ExportPDFViewFileNameParameterRow> otherExportFilenameSettings = exportPDFSettingRow.GetExportPDFViewFileNameParameterRows().ToList();

                if (otherExportFilenameSettings.Count > 0)
                {
                    foreach (PlotterAndExporterDS.ExportPDFViewFileNameParameterRow viewFileNameParameter in otherExportFilenameSettings)
                    {
                        if (viewFileNameParameter.IsCustomText1)
                        {
                            if (String.IsNullOrWhiteSpace(exportPDFSettingRow.ViewFileNameCustomText1))
                            {
                                eventMessage = string.Format("View file name export settings do not define view '[{0}]' parameter custom text values, and yet this custom text file naming parameter appears in the file naming settings.", viewFileNameParameter.ParameterName);
                                result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                            }
                        }
                        else if (viewFileNameParameter.IsCustomText2)
                        {
                            if (String.IsNullOrWhiteSpace(exportPDFSettingRow.ViewFileNameCustomText2))
                            {
                                eventMessage = string.Format("View file name export settings do not define view '[{0}]' parameter custom text values, and yet this custom text file naming parameter appears in the file naming settings.", viewFileNameParameter.ParameterName);
                                result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                            }
                        }
                        else if (!viewFileNameParameter.IsProjectInformationParameter)
                        {
                            if (!revitDocumentFunctions.ProjectSheetFileNamingProjectParameterNotAvailable(viewFileNameParameter.ParameterName))
                            {
                                eventMessage = String.Format("Unable to correlate view file name export setting '[{0}]' against sheet documents, missing custom, level, or grid intersection parameter.", viewFileNameParameter.ParameterName);
                                if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                                {
                                    result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                                }
                                else
                                {
                                    result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                                }
                            }
                        }
                        else if (!revitDocumentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(viewFileNameParameter.ParameterName))
                        {
                            eventMessage = String.Format("Unable to access automation process document parameter value for view file name setting '[{0}]'.", viewFileNameParameter.ParameterName);
                            if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                            {
                                result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                            }
                            else
                            {
                                result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                            }
                        }
                    }
                }

                List<PlotterAndExporterDS.ExportPDFSheetFileNameParameterRow> sheetFilenameSettings = exportPDFSettingRow.GetExportPDFSheetFileNameParameterRows().ToList();

                if (sheetFilenameSettings.Count > 0)
                {
                    foreach (PlotterAndExporterDS.ExportPDFSheetFileNameParameterRow sheetFileNameParameter in sheetFilenameSettings)
                    {
                        if (sheetFileNameParameter.IsCustomText1)
                        {
                            if (String.IsNullOrWhiteSpace(exportPDFSettingRow.SheetFileNameCustomText1))
                            {
                                eventMessage = String.Format("Sheet file name export settings do not define sheet '[{0}]' parameter custom text values, and yet this custom text file naming parameter appears in the file naming settings.", sheetFileNameParameter.ParameterName);
                                result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                            }
                        }
                        else if (sheetFileNameParameter.IsCustomText2)
                        {
                            if (String.IsNullOrWhiteSpace(exportPDFSettingRow.SheetFileNameCustomText2))
                            {
                                eventMessage = String.Format("Sheet file name export settings do not define sheet '[{0}]' parameter custom text values, and yet this custom text file naming parameter appears in the file naming settings.", sheetFileNameParameter.ParameterName);
                                result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                            }
                        }
                        else if (!sheetFileNameParameter.IsProjectInformationParameter)
                        {
                            if (!revitDocumentFunctions.TemplateSheetFileNamingProjectParameterNotAvailable(sheetFileNameParameter.ParameterName))
                            {
                                eventMessage = String.Format("Unable to correlate sheet file name export setting '[{0}]' against sheet documents, missing custom, level, or grid intersection parameter.", sheetFileNameParameter.ParameterName);
                                if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                                {
                                    result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                                }
                                else
                                {
                                    result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                                }
                            }
                        }
                        else if (!revitDocumentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(sheetFileNameParameter.ParameterName))
                        {
                            eventMessage = String.Format("Unable to access automation process document parameter value for sheet file name setting '[{0}]'.", sheetFileNameParameter.ParameterName);
                            if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                            {
                                result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                            }
                            else
                            {
                                result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                            }
                        }
                    }
                }
            }
            else
            {
                // Combined naming checks only the custom texts and project information parameters;
                // other parameter kinds get no check here.
                List<PlotterAndExporterDS.ExportPDFCombinedFileNameParameterRow> combinedFilenameSettings = exportPDFSettingRow.GetExportPDFCombinedFileNameParameterRows().ToList();

                if (combinedFilenameSettings.Count > 0)
                {
                    foreach (PlotterAndExporterDS.ExportPDFCombinedFileNameParameterRow combinedFileNameParameter in combinedFilenameSettings)
                    {
                        if (combinedFileNameParameter.IsCustomText1)
                        {
                            if (String.IsNullOrWhiteSpace(exportPDFSettingRow.CombinedFileNameCustomText1))
                            {
                                eventMessage = String.Format("Combined file name export settings do not define '[{0}]' parameter custom text values, and yet this custom text file naming parameter appears in the file naming settings.", combinedFileNameParameter.ParameterName);
                                result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                            }
                        }
                        else if (combinedFileNameParameter.IsCustomText2)
                        {
                            if (String.IsNullOrWhiteSpace(exportPDFSettingRow.CombinedFileNameCustomText2))
                            {
                                eventMessage = String.Format("Combined file name export settings do not define '[{0}]' parameter custom text values, and yet this custom text file naming parameter appears in the file naming settings.", combinedFileNameParameter.ParameterName);
                                result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                            }
                        }
                        else if (combinedFileNameParameter.IsProjectInformationParameter && !revitDocumentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(combinedFileNameParameter.ParameterName))
                        {
                            eventMessage = String.Format("Unable to access automation process document parameter value for combined file name setting '[{0}]'.", combinedFileNameParameter.ParameterName);
                            if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                            {
                                result.AddEvent(SeverityLevel.Error, eventMessage, processTypeName);
                            }
                            else
                            {
                                result.AddEvent(SeverityLevel.Warning, eventMessage, processTypeName);
                            }
                        }
                    }
                }
            }

            // Outside ExportProcessing, the folder is checked without date or time subfolders.
            // During an export, the row's subfolder flags are passed only when no error has been
            // logged so far.
            if (settingsValidationMode != SettingsValidationMode.ExportProcessing)
            {
                CommonExportFormatValidation.ValidateOutputDirectory(exportPDFSettingRow.ExportToFolder, false, false, currentTime, exportPDFSettingRow.PlotAndExportConfigRow.DateFormat, settingsValidationMode, result, processTypeName, instanceName, taskDialogVersionExceedsMinimum, out formattedCustomFolder);
            }
            else
            {
                if (result.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
                {
                    CommonExportFormatValidation.ValidateOutputDirectory(exportPDFSettingRow.ExportToFolder, false, false, currentTime, exportPDFSettingRow.PlotAndExportConfigRow.DateFormat, settingsValidationMode, result, processTypeName, instanceName, taskDialogVersionExceedsMinimum, out formattedCustomFolder);
                }
                else
                {
                    CommonExportFormatValidation.ValidateOutputDirectory(exportPDFSettingRow.ExportToFolder, exportPDFSettingRow.CreateDateStampedSubfolder, exportPDFSettingRow.CreateTimeStampedSubfolder, currentTime, exportPDFSettingRow.PlotAndExportConfigRow.DateFormat, settingsValidationMode, result, processTypeName, instanceName, taskDialogVersionExceedsMinimum, out formattedCustomFolder);
                }
            }
            return result.EventLoggingDS;
        }
    }
}
