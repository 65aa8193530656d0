/*
 * Exports selected Revit views and sheets to DWG files, writing one file for each view or sheet,
 * and validates the DWG export settings before any export runs. ExportExportDWGDocument first runs
 * ValidateExportDWGSettings, which also resolves the output folder, and stops if that log holds
 * any Error. It then builds DWG options with GetDWGExportSettings and collects the views through
 * GatherViewSetForExportDWGMultipleSheetsSingleFileFunctionality. Each file is named from the
 * setting row's naming parameters and written by Document.Export inside a transaction that is
 * rolled back when the loop ends. Problems are reported as events in a returned event log dataset
 * instead of being thrown, except for null arguments. The remaining helpers list the document's
 * DWG export settings and map ACADVersion values to and from display labels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using TELBEZO.RET.PlotterAndExporterData;
using Constants = TELBEZO.RET.PlotterAndExporterData.Constants;
using static TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS;
using TELBEZO.Revit.DashboardData;
using static TELBEZO.Revit.DashboardData.DashboardDS;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;

namespace TELBEZO.RET.PlotterAndExporter {
    internal partial class ExportDWG {

        /// <summary>
        /// The format shared by every method here. It supplies the display name used in the
        /// transaction name and the validation log source, and the file extension for built file
        /// names, and it is handed to the view and sheet lookup calls.
        /// </summary>
        private static ExportFormat exportFormat = ExportFormat.DWG;

        /// <summary>
        /// Wraps the platform availability check. ValidateExportDWGSettings logs a false result as
        /// an Error in the export and run-now modes and as a Warning during configuration
        /// validation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDWGExportAvailable() {
            return OptionalFunctionalityUtils.IsDWGExportAvailable();
        }

        /// <summary>
        /// Give this function a valid ExportDWGSettingRow and it will perform the export to DWG functionality.
        /// </summary>
        /// <param name="settingRow"></param>
        /// <param name="rObject"></param>
        /// <param name="fileNameDateTime"></param>
        /// <param name="exportDocument"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static EventLoggingDS ExportExportDWGDocument(PlotterAndExporterDS.ExportDWGSettingRow settingRow, RevitDocumentFunctions rObject, string fileNameDateTime, ExportDocument exportDocument) {
            // All three inputs are required; a missing setting row, document wrapper or export
            // document raises ArgumentNullException before any logging starts.
            if (settingRow == null) {
                throw new ArgumentNullException("e");
            }

            if (rObject == null) {
                throw new ArgumentNullException("o");
            }

            if (exportDocument == null) {
                throw new ArgumentNullException("exportDocument");
            }

            // The setting row's owning dataset must hold exactly one PlotAndExportConfig row, or
            // Single throws. That row supplies the date format and the replacement for invalid
            // file name characters used when file names are built.
            PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow = ((PlotterAndExporterDS)settingRow.Table.DataSet).PlotAndExportConfig.Single();
            // This log collects every event of the run and is what the method returns; the
            // validation log is merged into it below.
            EventLoggingDSFunctions eventLog = new EventLoggingDSFunctions(Common.GetProductName(), true, true, true);
            // Source label attached to every event this method logs; validation uses its own label
            // built from the format display name.
            string exportDocumentName = "Export DWG";

            eventLog.AddEvent(SeverityLevel.Information, "Validating export settings.", exportDocumentName);

            string exportFolder = string.Empty;
            // Validation both checks the settings and produces exportFolder, the folder every file
            // is written to. The export start time, the fileNameDateTime text and the diagnostics
            // flag are passed through to the output folder check at the end of validation.
            EventLoggingDS validationEventLog = ValidateExportDWGSettings(settingRow, SettingsValidationMode.ExportProcessing, rObject, exportDocument.exportStartTime, fileNameDateTime, exportDocument.diagnosticsMode, out exportFolder);

            eventLog.EventLoggingDS.Merge(validationEventLog);

            // Any Error from validation, such as a blank settings name, an empty export list or no
            // matching views, ends the run here with the merged log. Warnings alone let the export
            // continue.
            if (eventLog.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0) {
                return eventLog.EventLoggingDS;
            }

            // Reached only when validation produced no Error.
            eventLog.AddEvent(SeverityLevel.Information, "Completed export settings validation.", exportDocumentName);

            string exportText = string.Empty;
            // Total number of views and sheets to export, set once the list is gathered; it is the
            // denominator of the progress value and the "y" in the "x of y" text.
            int views_processed_count = 0;
            // One-based position of the current item, counting views and sheets alike.
            int sheets_processed_count = 0;
            string nameAndType = string.Empty;
            string viewName = string.Empty;
            DashboardDS.ViewTypeRow viewTypeRow = null;
            string progressboarDlg = string.Empty;
            // Reused id list passed to Document.Export. It is cleared and refilled on each pass,
            // so each call exports exactly one view or sheet.
            List<ElementId> views = new List<ElementId>();
            string fileLoc = string.Empty;
            DWGExportOptions exportOptions = null;
            // Holds the MergedViews value the options had on entry, so the finally block can put
            // it back after the XRef override below.
            bool exportOptionsMergedViews = false;

            // The export runs inside a transaction that is rolled back afterwards, so any model
            // change made while exporting is discarded instead of committed.
            using (Transaction revitTransaction = new Transaction(rObject.AccessDocument(), "Export " + ExportFormatUtils.GetDisplayName(exportFormat))) {
                revitTransaction.Start();

                try {
                    // Get DWG Export options
                    exportOptions = GetDWGExportSettings(rObject.AccessDocument(), settingRow.RevitExportDWGDXFSettingsName, settingRow);

                    // If GetDWGExportSettings returned null, this read throws and the outer catch
                    // logs the whole run as failed. Validation has already turned a blank or
                    // unknown settings name into an Error before this point.
                    exportOptionsMergedViews = exportOptions.MergedViews;

                    // Set the setting .MergedViews property to support export view as XREFs capability
                    if (settingRow.ExportViewsAndLinksAsXRefs == true) {
                        exportOptions.MergedViews = false;
                    } else {
                        // always merged views
                        exportOptions.MergedViews = true;
                    }

                    ViewSet viewSet = null;

                    List<Autodesk.Revit.DB.View> listOfRevitViews = null;

                    // Fills listOfRevitViews in the setting's sort order, skipping views already
                    // in it. viewSet is filled alongside the list, but only the list drives the
                    // loop below.
                    GatherViewSetForExportDWGMultipleSheetsSingleFileFunctionality(
                        settingRow,
                        rObject,
                        eventLog,
                        exportDocumentName,
                        out viewSet,
                        out listOfRevitViews);

                    // An empty list is logged as an Error, but the method still runs the finally
                    // block and the rollback and returns the log normally.
                    if (listOfRevitViews.Count == 0) {
                        eventLog.AddEvent(SeverityLevel.Error, "There are no views or Sheets to export for.", exportDocumentName);
                    } else {
                        // Fixed before the loop, so the total shown in the progress text stays
                        // constant even if the loop is cancelled early.
                        views_processed_count = listOfRevitViews.Count;

                        string resultFileName = string.Empty;
                        List<FileNamingParameter> fileNamingParameters = null;
                        string fileNamingTextA = null;
                        string fileNamingTextB = null;
                        string fileNamingSeparator = string.Empty;
                        bool fileNamingAddDateTime = false;

                        // Each pass exports one view or sheet to its own file. A failed export or
                        // delete on one item is logged, and the loop moves on to the next item.
                        foreach (Autodesk.Revit.DB.View myView in listOfRevitViews) {
                            sheets_processed_count++;

                            // The view type's dashboard display name prefixes the name used in
                            // progress and log text; view types with no dashboard row get "None
                            // Mapped".
                            viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(myView.ViewType);

                            if (viewTypeRow != null) {
                                viewName = viewTypeRow.DisplayName;
                            } else {
                                viewName = "None Mapped";
                            }

                            // Create Export Name like Sheet-A101 - Name (x of y) or View - Name (x of y)
                            nameAndType = viewName + "-" + myView.Name;

                            // Sheets and views get different progress wording. The progress value
                            // reported next is 10 + 90 * position / total in integer arithmetic,
                            // so with 4 items the third reports 10 + 270/4 = 77 and the last
                            // reports 100.
                            if (myView.ViewType == ViewType.DrawingSheet) {
                                progressboarDlg = string.Format("Exporting Sheet - {0}  (Views/Sheets {1} of {2})", nameAndType, sheets_processed_count, views_processed_count);
                            } else {
                                progressboarDlg = string.Format("Exporting View - {0}  (Views/Sheets {1} of {2})", nameAndType, sheets_processed_count, views_processed_count);
                            }

                            // test to see if user pressed cancel button, if so log cancel request and cancel loop
                            if (exportDocument.ReportProgress(progressboarDlg, (10 + (int)(90 * sheets_processed_count / views_processed_count)), null, null)) {
                                eventLog.AddEvent(SeverityLevel.Warning, Common.UserCanceledProcessingMessage, exportDocumentName);

                                break;
                            }

                            // Sheets and views have separate naming setups. Each picks its own
                            // parameter list, two custom texts, separator and date/time flag from
                            // the setting row, and these feed the parameter cache and the file
                            // name builder below.
                            if (myView.ViewType == ViewType.DrawingSheet) {
                                fileNamingParameters = settingRow.GetExportDWGSheetFileNamingParameters(true);

                                fileNamingTextA = settingRow.SheetFileNameCustomText1;
                                fileNamingTextB = settingRow.SheetFileNameCustomText2;

                                fileNamingSeparator = settingRow.SheetFileNameSeparator;

                                fileNamingAddDateTime = settingRow.SheetFileNameAppendDateTime;
                            } else {
                                fileNamingParameters = settingRow.GetExportDWGViewFileNamingParameters(true);

                                fileNamingTextA = settingRow.ViewFileNameCustomText1;
                                fileNamingTextB = settingRow.ViewFileNameCustomText2;

                                fileNamingSeparator = settingRow.ViewFileNameSeparator;

                                fileNamingAddDateTime = settingRow.ViewFileNameAppendDateTime;
                            }

                            // Add the parameter value used for the file
                            rObject.AddParameterValuesToCache(
                                fileNamingParameters,
                                myView,
                                fileNamingTextA,
                                fileNamingTextB,
                                plotAndExportConfigRow.DateFormat);

                            // Generate the file name.
                            resultFileName = Common.BuildValidFileName(
                                fileNamingParameters,
                                fileNamingSeparator,
                                ExportFormatUtils.GetFileExtension(exportFormat),
                                fileNamingAddDateTime,
                                plotAndExportConfigRow.DateFormat,
                                plotAndExportConfigRow.ReplaceInvalidFileCharsWith,
                                true);

                            // The full path is used only for the existence check, the log text and
                            // the .pc3 clean-up; Export itself receives the folder and the file
                            // name separately.
                            fileLoc = Path.Combine(exportFolder, resultFileName);

                            // Clear ElementId List
                            views.Clear();
                            // Export receives only this single id, so each gathered view or sheet
                            // becomes its own file.
                            views.Add(myView.Id);

                            // An existing file is not a stop condition. It is logged as a Warning
                            // and the export for this item still runs.
                            if (File.Exists(fileLoc)) {
                                exportText = string.Format("The file '{0}' already exists and will be overwritten.", fileLoc);
                                eventLog.AddEvent(SeverityLevel.Warning, exportText, exportDocumentName);
                            }

                            if (myView.ViewType == ViewType.DrawingSheet) {
                                exportText = string.Format("Export of sheet '{0}' to '{1}'.", nameAndType, fileLoc);
                            } else {
                                exportText = string.Format("Export of view '{0}' to '{1}'.", nameAndType, fileLoc);
                            }

                            // The planned export is logged before Export runs, so a failure leaves
                            // both the attempt and the following Error in the log.
                            eventLog.AddEvent(SeverityLevel.Information, exportText, exportDocumentName);

                            // Actually Export the File
                            try {
                                // In diagnostics mode no file is written, yet the steps below
                                // still log the item as succeeded, so the log lists every file the
                                // run would produce.
                                if (!exportDocument.diagnosticsMode) {
                                    rObject.AccessDocument().Export(exportFolder, resultFileName, views, exportOptions); //export
                                }

                                // The planned-export message is reworded into the success message;
                                // "Export of sheet 'X' to 'P'." becomes "Export succeeded for
                                // sheet 'X' to location 'P'."
                                exportText = exportText.Replace("Export of", "Export succeeded for");

                                exportText = exportText.Replace("' to '", "' to location '");

                                eventLog.AddEvent(SeverityLevel.Exclaim, exportText, exportDocumentName);
                            } catch (Exception ex) {
                                // A failed export is logged as an Error for that file only, and
                                // the loop continues with the next item.
                                exportText = string.Format("Export failed for file '{0}'.  Revit Export Error = {1}", fileLoc, ex.Message);
                                eventLog.AddEvent(SeverityLevel.Error, exportText, exportDocumentName);
                            }

                            // When enabled, a .pc3 file with the same base name in the export
                            // folder is removed after each item; for example, "A101-Plan.dwg"
                            // gives "A101-Plan.pc3". A file that is not there is ignored, and a
                            // failed delete is logged as an Error without stopping the loop.
                            if (settingRow.DeletePCPFiles) {
                                string fileLocDel = Path.Combine(Path.GetDirectoryName(fileLoc), Path.GetFileNameWithoutExtension(fileLoc) + ".pc3");

                                if (File.Exists(fileLocDel)) {
                                    try {
                                        File.Delete(fileLocDel);
                                    } catch (Exception ex) {
                                        exportText = string.Format("Unable to delete file '{0}' because '{1}'.", fileLocDel, ex.Message);
                                        eventLog.AddEvent(SeverityLevel.Error, exportText, exportDocumentName);
                                    }
                                }
                            }
                        } // while there are more views and sheets to export do
                    }
                } catch (Exception ex) {
                    // Anything thrown outside the per-file try, such as while reading the options
                    // or gathering views, ends the loop and is logged as a single Error.
                    exportText = string.Format("Export failed.  Revit Export Error = {0}", ex.Message);

                    eventLog.AddEvent(SeverityLevel.Error, exportText, exportDocumentName);
                } finally {
                    // Runs on every path out of the try, including a cancel, an empty list or a
                    // failure, so the progress display reaches 100.
                    exportDocument.ReportProgress("Refreshing viewsheets and exports from Revit.", 100, null, null);

                    if (exportOptions != null) {
                        // Puts back the MergedViews value read on entry, undoing the XRef override
                        // on the options object.
                        exportOptions.MergedViews = exportOptionsMergedViews;
                    }
                }

                // Rolling back instead of committing leaves the document without the changes made
                // inside the transaction.
                revitTransaction.RollBack();
            }

            // The returned log holds the validation events plus every per-item event, including
            // cancel Warnings and export Errors.
            return eventLog.EventLoggingDS;
        }

        /// <summary>
        /// Gathers the view set
        /// </summary>
        /// <param name="settingRow"></param>
        /// <param name="rObject"></param>
        /// <param name="eventLog"></param>
        /// <param name="errorSource1"></param>
        /// <param name="viewSet"></param>
        /// <param name="listOfRevitViews"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GatherViewSetForExportDWGMultipleSheetsSingleFileFunctionality(
            ExportDWGSettingRow settingRow,
            RevitDocumentFunctions rObject,
            EventLoggingDSFunctions eventLog,
            string errorSource1,
            out ViewSet viewSet,
            out List<Autodesk.Revit.DB.View> listOfRevitViews) {

            // A null setting row, document wrapper or log raises ArgumentNullException; the source
            // text may be null.
            if (settingRow == null) {
                throw new ArgumentNullException("e");
            }

            if (rObject == null) {
                throw new ArgumentNullException("o");
            }

            if (eventLog == null) {
                throw new ArgumentNullException("eventLog");
            }

            // Both outputs start empty and are filled together by AddViewToPrintSet. A row that
            // matches nothing leaves them unchanged and only logs a Warning.
            viewSet = new ViewSet();

            listOfRevitViews = new List<Autodesk.Revit.DB.View>();

            // Scratch values reused across rows; projectViewRow and viewName are reset for each
            // explicit row before its lookup.
            ProjectViewRow projectViewRow = null;
            Autodesk.Revit.DB.ViewType t;
            ViewTypeRow viewTypeRow = null;
            string viewName = string.Empty;
            string logText = string.Empty;

            // Rows are visited in sort order, so the order of the export list, and of the files
            // written during export, follows that order. Rows with IncludeInExport false are
            // skipped entirely.
            foreach (PlotterAndExporterDS.ExportDWGViewRow exportDWGViewRow in settingRow.GetExportDWGViewRowsBySortOrder()) {
                if (exportDWGViewRow.IncludeInExport) {
                    // The row's stored integer view type is cast directly to Revit's ViewType, so
                    // the stored values must be ViewType values.
                    t = (Autodesk.Revit.DB.ViewType)exportDWGViewRow.ViewType;
                    viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(t);

                    // A row that is neither a wildcard nor a view sheet set names one specific
                    // item. Sheets are found by title and sheet number, and other views by name
                    // and view type.
                    if (exportDWGViewRow.IsNameWildcard == false && exportDWGViewRow.IsNameViewSheetSet == false) {
                        projectViewRow = null;
                        viewName = string.Empty;

                        if (exportDWGViewRow.ViewType == (int)ViewType.DrawingSheet) {
                            projectViewRow = rObject.SheetCalledBy(exportDWGViewRow.Name, exportDWGViewRow.SheetNumber);

                            string sheetLabel = string.Format("sheet number number '{0}' with title '{1}'", exportDWGViewRow.SheetNumber, exportDWGViewRow.Name);

                            logText = string.Format("Added {0} to be exported.", sheetLabel);

                            // viewName holds the not-found message here, not a view name; the
                            // success text in logText shares the same label.
                            viewName = string.Format("The Revit project does not contain {0}.", sheetLabel);
                        } else {
                            projectViewRow = rObject.WorkingViewCalledBy(exportDWGViewRow.Name, t);

                            logText = string.Format("Added '{0}' view named '{1}' to be exported.", viewTypeRow != null ? viewTypeRow.DisplayName : "None Mapped", exportDWGViewRow.Name);

                            viewName = string.Format("The Revit project does not contain a '{0}' view named '{1}'.", viewTypeRow != null ? viewTypeRow.DisplayName : "None Mapped", exportDWGViewRow.Name);
                        }

                        // A missing view only warns. A found view is added when it is not already
                        // in the list and AddViewToPrintSet reports success. The Information event
                        // is logged only then, so a duplicate is skipped without a message.
                        if (projectViewRow == null) {
                            eventLog.AddEvent(SeverityLevel.Warning, viewName, errorSource1);
                        } else if (!ProjectViewRowUtils.IsViewInExportList(rObject, projectViewRow, listOfRevitViews) && ProjectViewRowUtils.AddViewToPrintSet(projectViewRow, viewSet, listOfRevitViews, rObject.AccessDocument(), true, eventLog, errorSource1)) {
                            eventLog.AddEvent(SeverityLevel.Information, logText, errorSource1);
                        }
                    } else {
                        // Reached only when the row is a wildcard or a view sheet set, so one of
                        // the two branches below assigns wildCardViews before its Count is read.
                        string wildCardViewTypeAsText = "Any";

                        List<ProjectViewRow> wildCardViews = null;

                        if (exportDWGViewRow.IsNameWildcard) {
                            // Null wildcard type and discipline columns become null arguments
                            // instead of a default number.
                            int? wcViewType = null;

                            if (!exportDWGViewRow.IsWildcardViewTypeNull()) {
                                wcViewType = exportDWGViewRow.WildcardViewType;
                            }

                            int? wcViewDiscipline = null;
                            if (!exportDWGViewRow.IsWildcardViewDisciplineNull()) {
                                wcViewDiscipline = exportDWGViewRow.WildcardViewDiscipline;
                            }

                            // The sheet lookup is used when either the row's own type or its
                            // wildcard type is a drawing sheet. Any other wildcard goes to the
                            // view lookup together with the wildcard view type.
                            if (exportDWGViewRow.ViewType == (int)ViewType.DrawingSheet || (wcViewType.HasValue && wcViewType.Value == (int)ViewType.DrawingSheet)) {
                                logText = string.Format("There are no Revit views or sheets with view names matching the wildcard '{0}'.", exportDWGViewRow.WildcardDescription);

                                // The sheet wildcard lookup gets the discipline but not the
                                // wildcard view type. The revision and parameter filter settings
                                // from the row are passed unchanged to both lookups.
                                wildCardViews = rObject.SheetsCalledBy(exportFormat, exportDWGViewRow.Name, wcViewDiscipline, exportDWGViewRow.IsWildcardCaseSensitive, true, exportDWGViewRow.WildcardFilterByRevisionSequences, exportDWGViewRow.WildcardRevisionCustomSequences, exportDWGViewRow.WildcardRevisionHighestIssued, exportDWGViewRow.WildcardRevisionHighestDefined, exportDWGViewRow.WildcardParameterFilterSettings, rObject.AccessDocument());
                            } else {
                                logText = string.Format("There are no Revit views with view names matching the wildcard '{0}'.", exportDWGViewRow.WildcardDescription);

                                wildCardViews = rObject.WorkingViewsCalledBy(exportFormat, exportDWGViewRow.Name, wcViewType, wcViewDiscipline, exportDWGViewRow.IsWildcardCaseSensitive, true, exportDWGViewRow.WildcardFilterByRevisionSequences, exportDWGViewRow.WildcardRevisionCustomSequences, exportDWGViewRow.WildcardRevisionHighestIssued, exportDWGViewRow.WildcardRevisionHighestDefined, exportDWGViewRow.WildcardParameterFilterSettings, rObject.AccessDocument());
                            }
                        } else if (exportDWGViewRow.IsNameViewSheetSet) {
                            // View sheet sets are labelled "Sheet" in the messages below. Their
                            // members come from the named set, and the found flag returned by the
                            // lookup is not used here.
                            wildCardViewTypeAsText = "Sheet";

                            logText = string.Format("There are no views or sheets named in the view sheet set named '{0}'.", exportDWGViewRow.Name);

                            bool viewSheetSetFound;

                            wildCardViews = rObject.WorkingViewsCalledBy(
                                exportDWGViewRow.Name,
                                exportFormat,
                                out viewSheetSetFound);
                        }

                        // An empty match list logs the message prepared in whichever branch ran
                        // and adds nothing.
                        if (wildCardViews.Count == 0) {
                            eventLog.AddEvent(SeverityLevel.Warning, logText, errorSource1);
                        } else {
                            // Filtering happens before any add, so the summary message below
                            // reflects whether any view survives.
                            List<ProjectViewRow> wildCardViews_validToAdd = new List<ProjectViewRow>();

                            foreach (ProjectViewRow wildCardViewRow in wildCardViews) {
                                // A wildcard match is dropped when an included non-wildcard row in
                                // the setting names the same view and type, or when the match is
                                // already in the list. A view dropped for the first reason is
                                // added only through its explicit row.
                                if (!ExportDWG.IsProjectViewRowSpecificallyExcluded(wildCardViewRow, settingRow.GetExportDWGViewRows())) {
                                    if (!ProjectViewRowUtils.IsViewInExportList(rObject, wildCardViewRow, listOfRevitViews)) {
                                        wildCardViews_validToAdd.Add(wildCardViewRow);
                                    }
                                }
                            }

                            // An empty remainder after filtering is logged as a Warning that names
                            // the wildcard description and the type label.
                            if (wildCardViews_validToAdd.Count == 0) {
                                logText = string.Format("There are no Revit views or sheets or view sheet sets named '{0}' or '{1}' wildcard was either not found, is an invalid view type or was excluded.", exportDWGViewRow.WildcardDescription, wildCardViewTypeAsText);

                                eventLog.AddEvent(SeverityLevel.Warning, logText, errorSource1);
                            } else {
                                logText = string.Format("Added Revit views or sheets or view sheet sets named '{0}' or '{1}' wildcard to be exported.", exportDWGViewRow.WildcardDescription, wildCardViewTypeAsText);

                                eventLog.AddEvent(SeverityLevel.Information, logText, errorSource1);

                                // Each remaining view is added on its own and logged with its type
                                // display name and name; in the format, the name is at {0} and the
                                // type is at {1}.
                                foreach (ProjectViewRow projViewRow in wildCardViews_validToAdd) {
                                    if (ProjectViewRowUtils.AddViewToPrintSet(projViewRow, viewSet, listOfRevitViews, rObject.AccessDocument(), true, eventLog, errorSource1)) {
                                        logText = string.Format("Added {1} named '{0}' wildcard to be exported.", projViewRow.Name, projViewRow.ViewTypeRow.DisplayName);

                                        eventLog.AddEvent(SeverityLevel.Information, logText, errorSource1);
                                    }
                                }
                            } // else for if (wildCardViews_ValidToAdd.Count == 0)
                        } // else for if (wildCardViews.Count == 0)
                    } // else for if (exportDWGViewRow.IsNameWildcard == false && exportDWGViewRow.IsNameViewSheetSet == false)
                } // if (exportDWGViewRow.IncludeinExport)
            } // foreach (PlotterAndExporterDS.ExportDWGViewRow exportDWGViewRow in settingRow.GetExportDWGViewRowsBySortOrder())
        }

        /// <summary>
        /// Gives back T/F if the view finer exclusion is excluded from export.
        /// </summary>
        /// <param name="projectViewRow"></param>
        /// <param name="exportDWGViewRows"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsProjectViewRowSpecificallyExcluded(ProjectViewRow projectViewRow, PlotterAndExporterDS.ExportDWGViewRow[] exportDWGViewRows) {
            // Null arguments raise ArgumentNullException.
            if (projectViewRow == null) {
                throw new ArgumentNullException("e");
            }

            if (exportDWGViewRows == null) {
                throw new ArgumentNullException("o");
            }

            // Only non-wildcard rows are compared. A row matches when its name equals the view's
            // name under a culture-invariant, case-sensitive comparison, its view type equals the
            // view's type id, and IncludeInExport is set. The first match returns true; for
            // example, an included floor plan row "Level 1" matches the floor plan "Level 1" but
            // not "level 1".
            foreach (PlotterAndExporterDS.ExportDWGViewRow specificViewRow in exportDWGViewRows) {
                if (specificViewRow.IsNameWildcard == false) {
                    if (specificViewRow.Name.Equals(projectViewRow.Name, StringComparison.InvariantCulture) && specificViewRow.ViewType == projectViewRow.ViewTypeID && specificViewRow.IncludeInExport == true) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// If the settings aren't valid then it will provide a text description of any required changes.
        /// </summary>
        /// <param name="settingRow"></param>
        /// <param name="validationMode"></param>
        /// <param name="rObject"></param>
        /// <param name="fileNameDateTime"></param>
        /// <param name="filenameOverrideDateTime"></param>
        /// <param name="exportFilenameTimeStampOverride"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static EventLoggingDS ValidateExportDWGSettings(PlotterAndExporterDS.ExportDWGSettingRow settingRow, SettingsValidationMode validationMode, RevitDocumentFunctions rObject, DateTime fileNameDateTime, string filenameOverrideDateTime, bool exportFilenameTimeStampOverride, out string exportFolderResult) {
            // The setting row and document wrapper are required. exportFolderResult is set to null
            // first, so the early return for a setting that is not included still leaves it
            // assigned.
            if (settingRow == null) {
                throw new ArgumentNullException("e");
            }

            if (rObject == null) {
                throw new ArgumentNullException("rObject");
            }

            exportFolderResult = null;

            bool writeToLogFile = false;
            bool appendToLogFile = false;

            // Only ExportProcessing sets both log-file flags; every other mode passes false for
            // both.
            if (validationMode == SettingsValidationMode.ExportProcessing) {
                writeToLogFile = true;
                appendToLogFile = true;
            }

            // The first flag is true in every mode; the file flags depend on the mode as set
            // above.
            EventLoggingDSFunctions eventLog = new EventLoggingDSFunctions(Common.GetProductName(), true, writeToLogFile, appendToLogFile);

            // Source label for every validation event, built from the format's display name
            // followed by " Export".
            string errorSource1 = ExportFormatUtils.GetDisplayName(exportFormat) + " Export";

            string description = null;

            // These counts only decide whether the project has anything to export; they are not
            // returned.
            int views_ValidToProcessCount = 0;
            int sheets_ValidToProcessCount = 0;

            int? wildcardViewType;
            int? wildcardViewDiscipline;

            // Three filtered lists split the rows into views, sheets and view sheet sets. Each
            // list is checked separately below, and the full array is used only for the empty-list
            // test.
            ExportDWGViewRow[] exportDWGViewRows = settingRow.GetExportDWGViewRows();

            List<ExportDWGViewRow> exportDWGViewRowsViewList = settingRow.GetExportDWGViewRowsForViews(true);
            List<ExportDWGViewRow> exportDWGViewRowsSheetList = settingRow.GetExportDWGViewRowsForSheets(true);
            List<ExportDWGViewRow> exportDWGViewRowsViewSheetSetList = settingRow.GetExportDWGViewRowsForViewSheetSets(true);

            // The project-content checks run only for the three listed modes; any other mode goes
            // straight to the settings name and file naming checks.
            switch (validationMode) {
                case SettingsValidationMode.PlotAndExportConfigValidation:
                case SettingsValidationMode.ExportProcessing:
                case SettingsValidationMode.RunNowPrevalidation:
                    // A setting not marked for export returns a log with no events and a null
                    // folder, skipping every later check.
                    if (settingRow.IncludeInExport == false) {
                        return eventLog.EventLoggingDS;
                    }

                    // An unavailable DWG export does not return early; the remaining checks still
                    // run and add their own events.
                    if (!IsDWGExportAvailable()) {
                        description = "The Export to DWG functionality is not supported for the version of Revit in use.  Please disable the Export to DWG sheet option.";

                        // This is the severity pattern used throughout. The same problem is an
                        // Error in ExportProcessing and RunNowPrevalidation and a Warning in
                        // PlotAndExportConfigValidation, and in ExportExportDWGDocument an Error
                        // ends the export.
                        if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                            eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                        } else if (validationMode == SettingsValidationMode.PlotAndExportConfigValidation) {
                            eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                        }
                    }

                    // An empty export list is an Error in all three modes.
                    if (exportDWGViewRows.Length == 0) {
                        description = "The Export List is empty and no exports will be created.  Please add one view to list.";
                        eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                    }

                    // Each explicit view row counts once if it resolves to a project view, and
                    // each wildcard row adds its match count. Misses here are only Warnings; the
                    // combined total decides the Error further down.
                    foreach (ExportDWGViewRow exportDWGViewRow in exportDWGViewRowsViewList) {
                        if (exportDWGViewRow.IsNameWildcard == false) {
                            // Explicit view rows must match both the name and the stored view
                            // type.
                            ProjectViewRow projectViewRow = rObject.WorkingViewCalledBy(exportDWGViewRow.Name, (Autodesk.Revit.DB.ViewType)exportDWGViewRow.ViewType);

                            if (projectViewRow == null) {
                                string viewTypeDisplayName = "None Mapped";

                                ViewTypeRow miscDWGFilteredViewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(exportDWGViewRow.ViewType);

                                if (miscDWGFilteredViewTypeRow != null) {
                                    viewTypeDisplayName = miscDWGFilteredViewTypeRow.DisplayName;
                                }

                                description = string.Format("The Revit project does not contain a '{1}' view type named '{0}'.", exportDWGViewRow.Name, viewTypeDisplayName);

                                eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                            } else {
                                views_ValidToProcessCount++;
                            }
                        } else {
                            // These labels only feed the Warning text. A wildcard view type of 0,
                            // or an id with no dashboard row, keeps the "Any" label.
                            string wildCardViewTypeAsTextViewName = "Any";
                            string wildCardViewTypeAsTextViewDiscipline = "Any";

                            wildcardViewType = null;

                            if (!exportDWGViewRow.IsWildcardViewTypeNull()) {
                                wildcardViewType = exportDWGViewRow.WildcardViewType;

                                // The type label is looked up only for a non-zero type id.
                                if (wildcardViewType.Value != 0) {
                                    ViewTypeRow dashboardViewType = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(wildcardViewType.Value);

                                    if (dashboardViewType != null) {
                                        wildCardViewTypeAsTextViewName = dashboardViewType.DisplayName;
                                    }
                                }
                            }

                            wildcardViewDiscipline = null;

                            if (!exportDWGViewRow.IsWildcardViewDisciplineNull()) {
                                wildcardViewDiscipline = exportDWGViewRow.WildcardViewDiscipline;

                                ViewDisciplineRow viewDisciplineRow = Common.GetRevitPrintSchedulingDashboardDS().ViewDiscipline.FindByID(wildcardViewDiscipline.Value);

                                if (viewDisciplineRow != null) {
                                    wildCardViewTypeAsTextViewDiscipline = viewDisciplineRow.DisplayName;
                                }
                            }

                            List<ProjectViewRow> projectViewRows = rObject.WorkingViewsCalledBy(exportFormat, exportDWGViewRow.Name, wildcardViewType, wildcardViewDiscipline, exportDWGViewRow.IsWildcardCaseSensitive, true, exportDWGViewRow.WildcardFilterByRevisionSequences, exportDWGViewRow.WildcardRevisionCustomSequences, exportDWGViewRow.WildcardRevisionHighestIssued, exportDWGViewRow.WildcardRevisionHighestDefined, exportDWGViewRow.WildcardParameterFilterSettings, rObject.AccessDocument());

                            // Every match adds to the total, so a view matched by more than one
                            // row is counted more than once.
                            views_ValidToProcessCount = views_ValidToProcessCount + projectViewRows.Count;

                            if (projectViewRows.Count == 0) {
                                description = string.Format("The Revit project does not contain any views to wildcards named '{0}' with a view type of '{1}' and a view discpline of '{2}'.", exportDWGViewRow.Name, wildCardViewTypeAsTextViewName, wildCardViewTypeAsTextViewDiscipline);

                                eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                            }
                        }
                    }

                    foreach (ExportDWGViewRow sheetExportViewRow in exportDWGViewRowsSheetList) {
                        if (sheetExportViewRow.IsNameWildcard == false) {
                            // Explicit sheet rows must match both the title and the sheet number.
                            ProjectViewRow projectViewRow = rObject.SheetCalledBy(sheetExportViewRow.Name, sheetExportViewRow.SheetNumber);

                            if (projectViewRow == null) {
                                description = string.Format("The Revit project does not contain the sheet with sheet number number '{0}' and title '{1}'.", sheetExportViewRow.SheetNumber, sheetExportViewRow.Name);

                                eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                            } else {
                                sheets_ValidToProcessCount++;
                            }
                        } else {
                            // Sheet wildcard validation passes no discipline value.
                            wildcardViewDiscipline = null;

                            List<ProjectViewRow> projectViewRows = rObject.SheetsCalledBy(exportFormat, sheetExportViewRow.Name, wildcardViewDiscipline, sheetExportViewRow.IsWildcardCaseSensitive, true, sheetExportViewRow.WildcardFilterByRevisionSequences, sheetExportViewRow.WildcardRevisionCustomSequences, sheetExportViewRow.WildcardRevisionHighestIssued, sheetExportViewRow.WildcardRevisionHighestDefined, sheetExportViewRow.WildcardParameterFilterSettings, rObject.AccessDocument());

                            sheets_ValidToProcessCount = sheets_ValidToProcessCount + projectViewRows.Count;

                            if (projectViewRows.Count == 0) {
                                description = string.Format("The Revit project does not contain any sheets matching wildcards named '{0}'.", sheetExportViewRow.Name);

                                eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                            }
                        }
                    }

                    foreach (ExportDWGViewRow viewSheetSetExportViewRow in exportDWGViewRowsViewSheetSetList) {
                        bool viewSheetSetFound;

                        // The lookup reports separately whether the named set exists.
                        List<ProjectViewRow> exportSheetRows = rObject.WorkingViewsCalledBy(viewSheetSetExportViewRow.Name, exportFormat, out viewSheetSetFound);

                        // The found flag, not the size of the member list, decides the Warning; a
                        // set that is found but empty adds nothing to either count. In a found
                        // set, each member counts as a sheet when its type id is DrawingSheet and
                        // as a view otherwise.
                        if (viewSheetSetFound == false) {
                            description = string.Format("The Revit project does not contain any a view set named '{0}'.", viewSheetSetExportViewRow.Name);

                            eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                        } else {
                            foreach (ProjectViewRow pvr in exportSheetRows) {
                                if (pvr.ViewTypeID == (int)ViewType.DrawingSheet) {
                                    sheets_ValidToProcessCount++;
                                } else {
                                    views_ValidToProcessCount++;
                                }
                            }
                        }
                    }

                    // Raised only when views and sheets together total zero. For example, one
                    // explicit view found and a sheet wildcard with no matches gives counts of 1
                    // and 0, so only the wildcard Warning is logged.
                    if (views_ValidToProcessCount == 0 && sheets_ValidToProcessCount == 0) {
                        description = "The Revit project does not contain any views or sheets to export.";

                        if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                            eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                        } else {
                            eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                        }
                    }

                    break;
            }

            // The export settings name is checked in every mode that reaches this point, including
            // modes that skip the list checks, and a blank name is always an Error.
            if (string.IsNullOrWhiteSpace(settingRow.RevitExportDWGDXFSettingsName)) {
                description = "You must set one or more export dwg setting to a valid Revit Export DWG Settings.  Example:  Examine the Revit Export DWG Settings dialog.";

                eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
            } else {
                // GetDWGExportSettings returns null when no document setting has this name. The
                // custom name never yields null, so it always goes on to the file checks below.
                if (ExportDWG.GetDWGExportSettings(rObject.AccessDocument(), settingRow.RevitExportDWGDXFSettingsName, settingRow) == null) {
                    description = string.Format("The export Revit Export DWG Settings named '{0}' does not exist.  Examine the Revit Export DWG Settings dialog.", settingRow.RevitExportDWGDXFSettingsName);

                    if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                        eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                    } else {
                        eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                    }
                } else {
                    // Only the custom setting uses file paths from the row. A non-blank hatch
                    // pattern or line type path must exist on disk, and the layer mapping text is
                    // checked by the shared custom-file validator, whose non-blank message becomes
                    // the event.
                    if (settingRow.RevitExportDWGDXFSettingsName == Constants.CUSTOM_EXPORTSETTINGS_NAME) {
                        if (!string.IsNullOrWhiteSpace(settingRow.CustomSettingHatchPatternsFileName)) {
                            if (!File.Exists(settingRow.CustomSettingHatchPatternsFileName)) {
                                description = string.Format("The custom export setting hatch pattern file named '{0}' could not be found.", settingRow.CustomSettingHatchPatternsFileName);

                                if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                                    eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                                } else {
                                    eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                                }
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(settingRow.CustomSettingLinetypesFileName)) {
                            if (!File.Exists(settingRow.CustomSettingLinetypesFileName)) {
                                description = string.Format("The custom export setting line type file named '{0}' could not be found.", settingRow.CustomSettingLinetypesFileName);

                                if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                                    eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                                } else {
                                    eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                                }
                            }
                        }

                        // The layer mapping is passed to the validator on every custom setting,
                        // with no blank check before the call.
                        string tempMsg = VectorExportCustomSettingsUtils.ValidateCustomInputFile(settingRow.CustomSettingLayerMapping, false);
                        if (!string.IsNullOrWhiteSpace(tempMsg)) {
                            if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                                eventLog.AddEvent(SeverityLevel.Error, tempMsg, errorSource1);
                            } else {
                                eventLog.AddEvent(SeverityLevel.Warning, tempMsg, errorSource1);
                            }
                        }
                    }
                }
            }

            // Set when either naming setup can produce a file name, by appending the date/time or
            // by having at least one parameter. If neither can, a single combined Error is added
            // below.
            bool showbadNamingException = false;

            if (settingRow.ViewFileNameAppendDateTime) {
                showbadNamingException = true;
            } else {
                // Without date/time, an empty view naming list is an Error when the setting has
                // view rows to export and a Warning when it has none; modes outside the listed
                // three always get a Warning.
                if (settingRow.GetExportDWGViewFileNameParameterRows().Length == 0) {
                    description = string.Format("You must set one or more parameters to make up the EXPORTED VIEW file name.  Example:  Use the Revit DocumentName, Level Name and Revit View Name as the export file name prefix.");

                    switch (validationMode) {
                        case SettingsValidationMode.PlotAndExportConfigValidation:
                        case SettingsValidationMode.ExportProcessing:
                        case SettingsValidationMode.RunNowPrevalidation:
                            if (exportDWGViewRowsViewList.Count > 0) {
                                eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                            } else {
                                eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                            }
                            break;
                        default:
                            eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                            break;
                    }
                } else {
                    showbadNamingException = true;
                }
            }

            if (settingRow.SheetFileNameAppendDateTime) {
                showbadNamingException = true;
            } else {
                // The same rule applies to sheet naming, judged against the sheet rows. For
                // example, in export mode with both naming lists empty, no date/time flags, two
                // view rows and no sheet rows, this gives an Error for views, a Warning for sheets
                // and the combined Error below.
                if (settingRow.GetExportDWGSheetFileNameParameterRows().Length == 0) {
                    description = string.Format("You must set one or more parameters to make up the EXPORTED SHEET file name.  Example:  Use the Revit DocumentName, Level Name and Revit View Name as the export file name prefix.");

                    switch (validationMode) {
                        case SettingsValidationMode.PlotAndExportConfigValidation:
                        case SettingsValidationMode.ExportProcessing:
                        case SettingsValidationMode.RunNowPrevalidation:
                            if (exportDWGViewRowsSheetList.Count > 0) {
                                eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                            } else {
                                eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                            }
                            break;
                        default:
                            eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                            break;
                    }
                } else {
                    showbadNamingException = true;
                }
            }

            if (showbadNamingException == false) {
                description = string.Format("You must set FILE NAME or VIEW FILE NAME and/or SHEET FILE NAME to be a valid export setting.  Example:  Use the Revit DocumnetName, Level Name and Revit View Name as the export file name prefix.");

                eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
            }

            // Every view naming parameter is checked. Custom text slots need non-blank text in the
            // row, and other parameters are looked up either as project information or as project
            // parameters.
            List<ExportDWGViewFileNameParameterRow> exportDWGViewFileNameParameterRows = settingRow.GetExportDWGViewFileNameParameterRows().ToList<ExportDWGViewFileNameParameterRow>();

            if (exportDWGViewFileNameParameterRows.Count > 0) {
                foreach (ExportDWGViewFileNameParameterRow exportDWGViewFileNameParameterRow in exportDWGViewFileNameParameterRows) {
                    // A blank custom text used in the view name is an Error in every mode.
                    if (exportDWGViewFileNameParameterRow.IsCustomText1) {
                        if (string.IsNullOrWhiteSpace(settingRow.ViewFileNameCustomText1)) {
                            description = string.Format("The {0} used in the export view file naming is blank.  Please enter custom text.", exportDWGViewFileNameParameterRow.ParameterName);

                            eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                        }
                    } else if (exportDWGViewFileNameParameterRow.IsCustomText2) {
                        if (string.IsNullOrWhiteSpace(settingRow.ViewFileNameCustomText2)) {
                            description = string.Format("The {0} used in the export view file naming is blank.  Please enter custom text.", exportDWGViewFileNameParameterRow.ParameterName);

                            eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                        }
                    } else {
                        // Non-custom parameters are split by whether they come from project
                        // information, and each kind uses its own availability check.
                        if (exportDWGViewFileNameParameterRow.IsProjectInformationParameter == false) {
                            // A false result from this check triggers the missing-parameter
                            // message, with severity following the mode pattern.
                            if (rObject.ProjectSheetFileNamingProjectParameterNotAvailable(exportDWGViewFileNameParameterRow.ParameterName) == false) {
                                description = string.Format("The Revit project does not contain a parameter '{0}' used in the export view file naming.", exportDWGViewFileNameParameterRow.ParameterName);

                                if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                                    eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                                } else {
                                    eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                                }
                            }
                        } else {
                            if (rObject.StandardProjectInfoFileNamingParameterNotAvailable(exportDWGViewFileNameParameterRow.ParameterName) == false) {
                                description = string.Format("The Revit project does not contain the project information parameter '{0}' used in the export view file naming.", exportDWGViewFileNameParameterRow.ParameterName);

                                if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                                    eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                                } else {
                                    eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                                }
                            }
                        }
                    }
                }
            }

            List<ExportDWGSheetFileNameParameterRow> exportDWGSheetFileNameParameterRows = settingRow.GetExportDWGSheetFileNameParameterRows().ToList<ExportDWGSheetFileNameParameterRow>();

            if (exportDWGSheetFileNameParameterRows.Count > 0) {
                foreach (ExportDWGSheetFileNameParameterRow exportDWGSheetFileNameParameterRow in exportDWGSheetFileNameParameterRows) {
                    // The same checks for sheet naming, against the sheet custom texts.
                    if (exportDWGSheetFileNameParameterRow.IsCustomText1) {
                        if (string.IsNullOrWhiteSpace(settingRow.SheetFileNameCustomText1)) {
                            description = string.Format("The {0} used in the export sheet file name file naming is blank.  Please enter custom text.", exportDWGSheetFileNameParameterRow.ParameterName);

                            eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                        }
                    } else if (exportDWGSheetFileNameParameterRow.IsCustomText2) {
                        if (string.IsNullOrWhiteSpace(settingRow.SheetFileNameCustomText2)) {
                            description = string.Format("The {0} used in the export sheet file name file naming is blank.  Please enter custom text.", exportDWGSheetFileNameParameterRow.ParameterName);

                            eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                        }
                    } else {
                        if (exportDWGSheetFileNameParameterRow.IsProjectInformationParameter == false) {
                            // Sheet naming parameters use a different project-parameter check from
                            // view naming, while project information parameters use the same check
                            // for both.
                            if (rObject.TemplateSheetFileNamingProjectParameterNotAvailable(exportDWGSheetFileNameParameterRow.ParameterName) == false) {
                                description = string.Format("The Revit project does not contain a parameter '{0}' used in the export sheet file name file naming.", exportDWGSheetFileNameParameterRow.ParameterName);

                                if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                                    eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                                } else {
                                    eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                                }
                            }
                        } else {
                            if (rObject.StandardProjectInfoFileNamingParameterNotAvailable(exportDWGSheetFileNameParameterRow.ParameterName) == false) {
                                description = string.Format("The Revit project does not contain the project information parameter '{0}' used in the export sheet file name file naming.", exportDWGSheetFileNameParameterRow.ParameterName);

                                if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                                    eventLog.AddEvent(SeverityLevel.Error, description, errorSource1);
                                } else {
                                    eventLog.AddEvent(SeverityLevel.Warning, description, errorSource1);
                                }
                            }
                        }
                    }
                }
            }

            // Outside ExportProcessing, the folder is checked without date or time subfolders.
            if (validationMode != SettingsValidationMode.ExportProcessing) {
                CommonExportFormatValidation.ValidateOutputDirectory(settingRow.ExportToFolder, false, false, fileNameDateTime, settingRow.PlotAndExportConfigRow.DateFormat, validationMode, eventLog, errorSource1, filenameOverrideDateTime, exportFilenameTimeStampOverride, out exportFolderResult);
            } else {
                // During export, a log that already holds an Error checks the folder without
                // subfolders, because ExportExportDWGDocument stops on any Error.
                if (eventLog.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0) {
                    CommonExportFormatValidation.ValidateOutputDirectory(settingRow.ExportToFolder, false, false, fileNameDateTime, settingRow.PlotAndExportConfigRow.DateFormat, validationMode, eventLog, errorSource1, filenameOverrideDateTime, exportFilenameTimeStampOverride, out exportFolderResult);
                } else {
                    // Can only create the date/time folder once so do it below
                    CommonExportFormatValidation.ValidateOutputDirectory(settingRow.ExportToFolder, settingRow.CreateDateStampedSubfolder, settingRow.CreateTimeStampedSubfolder, fileNameDateTime, settingRow.PlotAndExportConfigRow.DateFormat, validationMode, eventLog, errorSource1, filenameOverrideDateTime, exportFilenameTimeStampOverride, out exportFolderResult);
                }
            }

            // The returned log holds the Warnings and Errors from every check, and
            // exportFolderResult holds the folder chosen by ValidateOutputDirectory.
            return eventLog.EventLoggingDS;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<string> GetDWGExportSettingsNames(Autodesk.Revit.DB.Document document, bool includeCustomSetting) {
            // A null document raises ArgumentNullException.
            if (document == null) {
                throw new ArgumentNullException("e");
            }

            // The custom name, when requested, comes first, followed by every ExportDWGSettings
            // element in collector order. Names are neither sorted nor deduplicated.
            List<string> rList = new List<string>();

            ElementClassFilter exportDWGSettingswc = new ElementClassFilter(typeof(ExportDWGSettings));

            FilteredElementCollector allExistingExportDWGSettings = new FilteredElementCollector(document).WherePasses(exportDWGSettingswc);

            if (includeCustomSetting) {
                rList.Add(Constants.CUSTOM_EXPORTSETTINGS_NAME);
            }

            foreach (ExportDWGSettings exportDWGSettings in allExistingExportDWGSettings) {
                rList.Add(exportDWGSettings.Name);
            }

            return rList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DWGExportOptions GetDWGExportSettings(Document document, string settingsName, PlotterAndExporterDS.ExportDWGSettingRow settingRow) {
            // Returns null for a blank name or an unknown document setting name; validation relies
            // on this null to flag a missing setting.
            if (string.IsNullOrWhiteSpace(settingsName)) {
                return null;
            } else if (settingsName == Constants.CUSTOM_EXPORTSETTINGS_NAME) {
                // For the custom name, fresh options are built without consulting the document.
                // With a setting row, its custom fields are copied; with a null row, fixed
                // defaults are used.
                DWGExportOptions tempOps = new DWGExportOptions();

                if (settingRow != null) {
                    tempOps.ExportingAreas = settingRow.CustomSettingExportingAreas;
                    tempOps.MarkNonplotLayers = settingRow.CustomSettingMarkNonplotLayers;
                    tempOps.NonplotSuffix = settingRow.CustomSettingNonplotSuffix;

                    tempOps.HideScopeBox = settingRow.CustomSettingHideScopeBoxes;
                    tempOps.HideReferencePlane = settingRow.CustomSettingHideReferencePlanes;
                    tempOps.HideUnreferenceViewTags = settingRow.CustomSettingHideUnreferencedViewTags;
                    tempOps.PreserveCoincidentLines = settingRow.CustomSettingPreserveCoincidentLines;
                    // Stored integers are cast straight to Revit enums, so they must hold values
                    // of those enums.
                    tempOps.TargetUnit = (ExportUnit)settingRow.CustomSettingTargetUnitEnumValue;
                    tempOps.SharedCoords = settingRow.CustomSettingSharedCoords;

                    tempOps.ExportOfSolids = (SolidGeometry)settingRow.CustomSettingExportOfSolidsEnumValue;
                    tempOps.TextTreatment = (TextTreatment)settingRow.CustomSettingTextTreatmentEnumValue;

                    tempOps.HatchPatternsFileName = settingRow.CustomSettingHatchPatternsFileName;

                    tempOps.LineScaling = (LineScaling)settingRow.CustomSettingLineScalingEnumValue;

                    tempOps.LinetypesFileName = settingRow.CustomSettingLinetypesFileName;

                    tempOps.PropOverrides = (PropOverrideMode)settingRow.CustomSettingPropOverrideEnumValue;

                    tempOps.LayerMapping = settingRow.CustomSettingLayerMapping;

                    // When the stored version matches no ACADVersion, FileVersion keeps the value
                    // the new DWGExportOptions already held.
                    ACADVersion? convertedVer = ConvertToACADVersion(settingRow.CustomSettingAutoCADFileVersionEnumValue);

                    if (convertedVer.HasValue) {
                        tempOps.FileVersion = convertedVer.Value;
                    }
                } else {
                    // The null-row defaults never set FileVersion, so it keeps its initial value
                    // there as well.
                    tempOps.ExportingAreas = false;
                    tempOps.MarkNonplotLayers = true;
                    tempOps.NonplotSuffix = "-Nonplot";

                    tempOps.HideScopeBox = true;
                    tempOps.HideReferencePlane = true;
                    tempOps.HideUnreferenceViewTags = true;
                    tempOps.PreserveCoincidentLines = false;
                    tempOps.TargetUnit = ExportUnit.Inch;
                    tempOps.SharedCoords = false;

                    tempOps.ExportOfSolids = SolidGeometry.Polymesh;
                    tempOps.TextTreatment = TextTreatment.Exact;

                    tempOps.HatchPatternsFileName = "";

                    tempOps.LineScaling = LineScaling.PaperSpace;

                    tempOps.LinetypesFileName = "";

                    tempOps.PropOverrides = PropOverrideMode.ByEntity;

                    tempOps.LayerMapping = "Basic";
                }

                return tempOps;
            } else {
                ElementClassFilter exportDWGSettingswc = new ElementClassFilter(typeof(ExportDWGSettings));

                FilteredElementCollector allExistingExportDWGSettings = new FilteredElementCollector(document).WherePasses(exportDWGSettingswc);

                // Matching is exact and case-sensitive, and the first setting with that name wins;
                // its options are read from that document element.
                foreach (ExportDWGSettings eDWGSettings in allExistingExportDWGSettings) {
                    if (eDWGSettings.Name == settingsName) {
                        return eDWGSettings.GetDWGExportOptions();
                    }
                }

                // No document setting has this name.
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string DWGExportACADVersionToString(ACADVersion acadVersion) {
            // Four versions get readable labels. ConvertToACADVersion(string) relies on these
            // labels, so changing one changes which stored text converts.
            switch (acadVersion) {
                case (ACADVersion.R2000):
                    return "AutoCAD R12 (.dws)";
                case (ACADVersion.R2004):
                    return "AutoCAD 2004-2006";
                case (ACADVersion.R2007):
                    return "AutoCAD 2007-2009";
                case (ACADVersion.R2010):
                    return "AutoCAD 2010-2012";
            }

            // Any other member falls back to its enum identifier as the label.
            return acadVersion.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<string> GetDWGExportACADVersions() {
            // Labels are collected in enum order and repeats are skipped, so each label appears
            // once.
            List<string> rList = new List<string>();

            foreach (ACADVersion acadVersionVar in System.Enum.GetValues(typeof(ACADVersion))) {
                string tempAV = DWGExportACADVersionToString(acadVersionVar);

                if (!rList.Contains(tempAV)) {
                    rList.Add(tempAV);
                }
            }

            return rList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ACADVersion? ConvertToACADVersion(string versionText) {
            // Returns the first ACADVersion whose label equals the text exactly, or null. For
            // example, "AutoCAD 2007-2009" gives R2007, while "autocad 2007-2009" gives null.
            ACADVersion? rv = null;

            foreach (ACADVersion acadVersionVar in System.Enum.GetValues(typeof(ACADVersion))) {
                if (DWGExportACADVersionToString(acadVersionVar) == versionText) {
                    rv = acadVersionVar;
                    break;
                }
            }

            return rv;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ACADVersion? ConvertToACADVersion(int versionValue) {
            // Returns the first ACADVersion whose underlying integer equals the value, or null
            // when no member has it, so an undefined number is never cast into the enum here.
            ACADVersion? rv = null;

            foreach (ACADVersion acadVersionVar in System.Enum.GetValues(typeof(ACADVersion))) {
                if ((int)acadVersionVar == versionValue) {
                    rv = acadVersionVar;
                    break;
                }
            }

            return rv;
        }
    }
}
