/*
 * Exports the views and sheets chosen by a DGN settings row to DGN files, one file per view, and
 * checks such a row for problems. Process first runs ValidateRowSettingsForGivenFormat in
 * ExportProcessing mode, which also works out the destination folder. It then builds DGN options
 * with GetDGNExportOptions and gathers views with GetRevitViewsForRunNowSettings. Each view is
 * exported on its own inside a transaction that is rolled back at the end. Validation can also run
 * alone in other SettingsValidationMode values, where many problems drop from errors to warnings.
 * The remaining static helpers list the document's DGN export settings and map DGNFileFormat
 * values to and from integers and display text.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.PlotterAndExporterData;
using Constants = TELBEZO.RET.PlotterAndExporterData.Constants;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class ExportDGN
    {
        #region Constructor

        /// <summary>
        /// Has no body because every other member except Process is static; an instance is needed
        /// only to call Process.
        /// </summary>
        public ExportDGN()
        {

        }

        #endregion Constructor

        #region Constant Fields
        /// <summary>
        /// The one format value shared by every method here. It supplies the transaction's display
        /// name, the context key, the file extension, and the format argument passed to each view
        /// and sheet search, so those searches run for DGN.
        /// </summary>
        private static readonly ExportFormat ExportDGNExportFormat = ExportFormat.ExportDGN;
        #endregion

        /// <summary>
        /// Ascertains if the executing System has the ability to export DGN files.
        /// </summary>
        /// <returns>True if the executing System has the ability to export DGN files; otherwise false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsExportAvailableOnSystem()
        {
            //determine if DGN export is available
            return OptionalFunctionalityUtils.IsDGNExportAvailable();
        }

        /// <summary>
        /// Processes the specified ExportDGNSettingsRow. This just exports the requested files to DGN; other processing may be applied 
        /// afterwards by other functions.
        /// </summary>
        /// <param name="ExportDGNSettingsRow">The current ExportDGNSettingsRow to process</param>
        /// <param name="revitDocFuncs">The current RevitDocumentFunctions object representing the open Revit Document</param>
        /// <param name="TimeStamp">The current time of execution for the process. This is provided as a method parameter because properties
        /// such as FileReadSource.TimeStampString are not reliably populated/unpopulated, so they cannot be used for this purpose.</param>
        /// <param name="exportDocument">The ExportDocument representing the source file.</param>
        /// <returns>An EventLoggingDS containing details about any errors/warnings/informational events that occurred during 
        /// Process creating one or more DGN files</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal EventLoggingDS Process(PlotterAndExporterDS.ExportDGNSettingRow ExportDGNSettingsRow, RevitDocumentFunctions revitDocFuncs, string TimeStamp,
            ExportDocument exportDocument)
        {

            // Each required argument is checked before any work starts. TimeStamp is not checked
            // here; it goes unchanged to validation, which formats it into stamped subfolder
            // names.
            if (ExportDGNSettingsRow == null)
            {
                throw new ArgumentNullException(nameof(ExportDGNSettingsRow));
            }
            if (revitDocFuncs == null)
            {
                throw new ArgumentNullException(nameof(revitDocFuncs));
            }
            if (exportDocument == null)
            {
                throw new ArgumentNullException(nameof(exportDocument));
            }

            // Gets the owning dataset from the row's table and takes its single
            // PlotAndExportConfig row, which supplies DateFormat and ReplaceInvalidFileCharsWith
            // for file naming. Single throws when there are zero or several config rows. This call
            // sits outside the try block, so that exception reaches the caller rather than the
            // event log.
            PlotterAndExporterDS.PlotAndExportConfigRow PlotAndExportConfigRow = ((PlotterAndExporterDS)ExportDGNSettingsRow.Table.DataSet).PlotAndExportConfig.Single();

            // Passes true for the last two flags. Validation passes true for the same two flags
            // only in ExportProcessing mode, so this log is built the way validation builds its
            // log during an export.
            EventLoggingDSFunctions eventLoggingDSFunctions = new EventLoggingDSFunctions(
                Common.GetProductName(),
                true,
                true,
                true);
            string ContextKey = MessagesCentral.ExportDGN_ContextKey;
            eventLoggingDSFunctions.AddEvent(SeverityLevel.Informational,
                MessagesCentral.Msg_ProcessingExportDGNSettings,
                ContextKey);

            //validate settings
            string DestinationFolder = string.Empty;
            // Runs validation in ExportProcessing mode. The document's diagnosticsMode is passed
            // as the ForceFileCreationOnExportError argument. DestinationFolder comes back as the
            // folder every file in the loop is written to.
            EventLoggingDS elds_Validation = ValidateRowSettingsForGivenFormat(ExportDGNSettingsRow, SettingsValidationMode.ExportProcessing,
                revitDocFuncs, exportDocument.exportStartTime,
                TimeStamp, exportDocument.diagnosticsMode, out DestinationFolder);

            // Merges the validation events into this log, so the caller gets validation findings
            // and export results in one EventLoggingDS.
            eventLoggingDSFunctions.EventLoggingDS.Merge(elds_Validation);

            // Any validation error stops the run here, before the transaction opens or any view is
            // collected. Warnings and informational events from validation do not stop it.
            if (eventLoggingDSFunctions.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
            {
                return eventLoggingDSFunctions.EventLoggingDS;
            }

            // 1-based position of the view being exported; together with TotalQualifiedViews it
            // drives the progress percentage.
            int ViewCounter = 0;
            int TotalQualifiedViews = 0;
            string DashboardObject = string.Empty;
            string ViewTypeDesc = string.Empty;
            DashboardDS.ViewTypeRow ViewTypeRow = null;
            string strProgressMessage = string.Empty;
            // One list reused for every Export call. It is cleared and refilled with the single
            // current view each time, so each call writes one file.
            List<ElementId> ExportElementIds = new List<ElementId>();
            string DestinationFullPath = string.Empty;
            DGNExportOptions dgnexportOptions = null;
            // Holds the MergedViews value the options had before this run changed it, so the
            // finally block can put it back.
            bool OriginalExportOptionsMergeViews = false;
            // The folder holding the seed files. Each view's SeedName is set from this folder plus
            // the 2D or 3D seed file name.
            string SeedDgnFileFolder = Common.GetOpenRevitDocsWorkingPath();

            // The transaction opened here is rolled back at the end and never committed, so
            // anything written to the document during the export is discarded. Exceptions thrown
            // inside the try are caught, so the rollback is reached on both success and failure.
            using (Transaction transaction = new Transaction(revitDocFuncs.AccessDocument()))
            {
                transaction.Start("TELBEZO Plotter and Exporter: Export to " + ExportFormatUtils.GetDisplayName(ExportDGNExportFormat));
                try
                {
                    // Validation has already logged an error, and Process has returned, when the
                    // setting name is empty or not found. So by this point the named options
                    // exist.
                    dgnexportOptions = GetDGNExportOptions(revitDocFuncs.AccessDocument(), ExportDGNSettingsRow.RevitExportDGNSettingsName, ExportDGNSettingsRow);

                    // Saved before the row's flag overrides MergedViews below.
                    OriginalExportOptionsMergeViews = dgnexportOptions.MergedViews;

                    // When views on sheets and links are to be exported as DGN references,
                    // MergedViews is set to false; otherwise they are merged into each file. For
                    // example, a row with the reference flag set exports a sheet with MergedViews
                    // false.
                    if (ExportDGNSettingsRow.ExportViewsOnSheetsAndLinksAsDGNReferences)
                    {
                        dgnexportOptions.MergedViews = false;
                    }
                    else
                    {
                        dgnexportOptions.MergedViews = true;
                    }

                    ViewSet ExportViewSet = null;
                    List<View> QualifyingViews;
                    // Fills QualifyingViews with the Revit views to export, in the row's sort
                    // order, with each view added once. Row lookup problems are logged as warnings
                    // in the same log under the same context key.
                    GetRevitViewsForRunNowSettings(ExportDGNSettingsRow, revitDocFuncs, eventLoggingDSFunctions, ContextKey,
                        out ExportViewSet, out QualifyingViews);

                    // If nothing qualifies, the run gets one error and no files. The transaction
                    // is still rolled back and 100% progress is still reported.
                    if (QualifyingViews.Count == 0)
                    {
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, MessagesCentral.ERR_NO_VIEWS_TO_EXPORT, ContextKey);
                    }
                    else
                    {
                        TotalQualifiedViews = QualifyingViews.Count;
                        string strFileName = string.Empty;
                        List<FileNamingParameter> fileNamingParameters = null;
                        string CustomText1 = null;
                        string CustomText2 = null;
                        string Separator = string.Empty;
                        bool AppendDateTimeStamp = false;

                        //Export each view individually
                        foreach (View CurrentView in QualifyingViews)
                        {
                            // Incremented before the progress report, so the first view reports a
                            // count of 1, not 0.
                            ViewCounter++;

                            // The view type's display name from the dashboard dataset labels the
                            // view in messages. A generic view-type label is used when the type
                            // has no dashboard row.
                            ViewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(CurrentView.ViewType);

                            if (ViewTypeRow != null)
                            {
                                ViewTypeDesc = ViewTypeRow.DisplayName;
                            }
                            else
                            {
                                ViewTypeDesc = MessagesCentral.Msg_ViewType;
                            }

                            DashboardObject = ViewTypeDesc + ": " + CurrentView.Name;
                            if (CurrentView.ViewType == ViewType.DrawingSheet)
                            {
                                strProgressMessage = string.Format(MessagesCentral.Msg_GeneratingDGNForSheetX, DashboardObject, ViewCounter, TotalQualifiedViews);
                            }
                            else
                            {
                                strProgressMessage = string.Format(MessagesCentral.Msg_GeneratingDGNForViewX, DashboardObject, ViewCounter, TotalQualifiedViews);
                            }

                            // Progress runs from 10 to 100 using integer arithmetic. With 3 views,
                            // 90*1/3=30, 90*2/3=60 and 90*3/3=90 give 40, 70 and 100. A true
                            // return is treated as a cancel: a warning is logged and the loop
                            // stops. Files already written stay, and the remaining views are
                            // skipped.
                            if (exportDocument.ReportProgress(strProgressMessage, 10 + (90 * ViewCounter / TotalQualifiedViews), null, null))
                            {
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, Common.EXPORT_CANCELLED_EVENT, ContextKey);
                                break;
                            }

                            // Sheets and all other views are named from separate parameter lists,
                            // custom texts, separators and date-stamp flags. The row keeps one set
                            // of these for each category.
                            if (CurrentView.ViewType == ViewType.DrawingSheet)
                            {
                                fileNamingParameters = ExportDGNSettingsRow.GetExportDGNSheetFileNamingParameters(true);
                                CustomText1 = ExportDGNSettingsRow.SheetFileNameCustomText1;
                                CustomText2 = ExportDGNSettingsRow.SheetFileNameCustomText2;
                                Separator = ExportDGNSettingsRow.SheetFileNameSeparator;
                                AppendDateTimeStamp = ExportDGNSettingsRow.SheetFileNameAppendDateTime;
                            }
                            else
                            {
                                fileNamingParameters = ExportDGNSettingsRow.GetExportDGNViewFileNamingParameters(true);
                                CustomText1 = ExportDGNSettingsRow.ViewFileNameCustomText1;
                                CustomText2 = ExportDGNSettingsRow.ViewFileNameCustomText2;
                                Separator = ExportDGNSettingsRow.ViewFileNameSeparator;
                                AppendDateTimeStamp = ExportDGNSettingsRow.ViewFileNameAppendDateTime;
                            }
                            // Runs for the current view just before its file name is built from
                            // the same naming parameters, with both custom texts and the config
                            // date format.
                            revitDocFuncs.AddParameterValuesToCache(fileNamingParameters, CurrentView, CustomText1, CustomText2, PlotAndExportConfigRow.DateFormat);

                            // Built with the DGN extension so name cleaning and invalid-character
                            // replacement run on a complete file name. The extension is then
                            // removed on the next statement.
                            strFileName = Common.BuildValidFileName(fileNamingParameters, Separator, ExportFormatUtils.GetFileExtension(ExportDGNExportFormat),
                                AppendDateTimeStamp, PlotAndExportConfigRow.DateFormat, PlotAndExportConfigRow.ReplaceInvalidFileCharsWith, true);

                            //remove extension from filename for now because DGN export handles that
                            strFileName = Path.GetFileNameWithoutExtension(strFileName);

                            // Joins the destination folder and the name without its extension. The
                            // result is used for the overwrite check and in the progress and error
                            // messages.
                            DestinationFullPath = Path.Combine(DestinationFolder, strFileName);

                            //since DGN export handles the whole set at once instead of indiviudally like PDF does, create a list of element ids and populate it this way
                            ExportElementIds.Clear();
                            // Export takes a collection of element ids. Holding only the current
                            // view's id here is what makes the output one DGN file per view.
                            ExportElementIds.Add(CurrentView.Id);

                            if (File.Exists(DestinationFullPath))
                            {
                                //log a warning that a file is about to be overwritten
                                strProgressMessage = string.Format(MessagesCentral.Msg_WarnFileOverwritten, DestinationFullPath);
                                // An existing file only triggers a warning. The export still runs
                                // and replaces it.
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, strProgressMessage, ContextKey);
                            }

                            //show processing information
                            if (CurrentView.ViewType == ViewType.DrawingSheet)
                            {
                                strProgressMessage = string.Format(MessagesCentral.Msg_Processing_SheetDGN, DashboardObject, DestinationFullPath);
                            }
                            else
                            {
                                strProgressMessage = string.Format(MessagesCentral.Msg_Processing_ViewDGN, DashboardObject, DestinationFullPath);
                            }
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Informational, strProgressMessage, ContextKey);

                            // Only ThreeD views get the 3D seed; sheets and every other view type
                            // get the 2D seed. This replaces whatever SeedName the options held,
                            // including a seed file name set from a custom settings row.
                            if (CurrentView.ViewType == ViewType.ThreeD)
                            {
                                dgnexportOptions.SeedName = Path.Combine(SeedDgnFileFolder, Common.DGN_SEED_FILE_NAME_3D);
                            }
                            else
                            {
                                dgnexportOptions.SeedName = Path.Combine(SeedDgnFileFolder, Common.DGN_SEED_FILE_NAME_2D);
                            }

                            //actually perform export
                            try
                            {
                                // In diagnostics mode no file is written. The view is still logged
                                // as a success, so the rest of the flow can be checked without
                                // producing output.
                                if (!exportDocument.diagnosticsMode)
                                {
                                    revitDocFuncs.AccessDocument().Export(DestinationFolder, strFileName, ExportElementIds, dgnexportOptions);
                                }

                                // Turns the processing message into a completion message. The
                                // first replace handles an ellipsis that follows a space, the
                                // second one that follows text directly. For example, "Processing
                                // sheet X ..." becomes "Processing sheet X Complete!".
                                strProgressMessage = strProgressMessage.Replace(" ...", " Complete!");
                                strProgressMessage = strProgressMessage.Replace("...", " Complete!");

                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Success, strProgressMessage, ContextKey);
                            }
                            catch (Exception ex)
                            {
                                // A failed export of one view is logged as an error with the
                                // target path and the exception text. The loop then continues with
                                // the next view.
                                strProgressMessage = string.Format(MessagesCentral.Msg_ErrorCreatingOutputFile, DestinationFullPath, ex.Message);
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, strProgressMessage, ContextKey);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures outside the per-view try, such as building the options or
                    // collecting views. These end the whole run, and no later views are exported.
                    strProgressMessage = string.Format(MessagesCentral.Msg_ExportCannotComplete, ex.Message);
                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, strProgressMessage, ContextKey);
                }
                finally
                {
                    //reset global export options
                    if (dgnexportOptions != null)
                    {
                        // Only MergedViews is restored. The SeedName set for the last view is left
                        // on the options object.
                        dgnexportOptions.MergedViews = OriginalExportOptionsMergeViews;
                    }

                    // Reports 100% on every path through the try, including cancel and error, so
                    // the progress display always ends at complete.
                    exportDocument.ReportProgress(MessagesCentral.Msg_Processing_Complete, 100, null, null);
                }

                transaction.RollBack();
            }
            // Returns the merged log of validation, selection and export events. The caller checks
            // its severities to judge the run.
            return eventLoggingDSFunctions.EventLoggingDS;
        }

        /// <summary>
        /// Gets revit views for ExportDGN
        /// </summary>
        /// <param name="ExportDGNSettingsRow"></param>
        /// <param name="revitDocFuncs"></param>
        /// <param name="eventLoggingDSFunctions"></param>
        /// <param name="ContextKey"></param>
        /// <param name="ExportViewSet"></param>
        /// <param name="QualifyingViews"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetRevitViewsForRunNowSettings(PlotterAndExporterDS.ExportDGNSettingRow ExportDGNSettingsRow,
            RevitDocumentFunctions revitDocFuncs, EventLoggingDSFunctions eventLoggingDSFunctions, string ContextKey,
            out ViewSet ExportViewSet, out List<View> QualifyingViews)
        {


            // The row, document functions and logger must be non-null. ContextKey is only passed
            // along to AddEvent and is not checked.
            if (ExportDGNSettingsRow == null)
            {
                throw new ArgumentNullException(nameof(ExportDGNSettingsRow));
            }

            if (revitDocFuncs == null)
            {
                throw new ArgumentNullException(nameof(revitDocFuncs));
            }

            if (eventLoggingDSFunctions == null)
            {
                throw new ArgumentNullException(nameof(eventLoggingDSFunctions));
            }
            // Both outputs are created before the loop, so the caller always gets non-null
            // collections, even when no row qualifies.
            ExportViewSet = new ViewSet();
            QualifyingViews = new List<View>();

            DashboardDS.ProjectViewRow ProjectViewRow = null;

            ViewType ViewTypeValue;
            DashboardDS.ViewTypeRow ViewTypeRow = null;
            string DashboardObject = string.Empty;
            string strProgressMessage = string.Empty;
            // Rows are visited in their configured sort order. Views are appended as each row
            // resolves, so this order becomes the export order.
            foreach (PlotterAndExporterDS.ExportDGNViewRow ExportDGNViewRow in ExportDGNSettingsRow.GetExportDGNViewRowsBySortOrder())
            {
                // Excluded rows and rows that name a view/sheet set are skipped. Validation counts
                // view/sheet-set rows in their own loop, but they add no views here.
                if (ExportDGNViewRow.IncludeInExport && !(ExportDGNViewRow.IsNameViewSheetSet))
                {
                    // The row stores the view type as an integer, which is cast back to Revit's
                    // ViewType enum for the lookups.
                    ViewTypeValue = (ViewType)ExportDGNViewRow.ViewType;
                    ViewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(ViewTypeValue);
                    // An explicit, non-wildcard row resolves to at most one view or sheet. Its
                    // handling ends with a continue, so the wildcard code below sees only wildcard
                    // rows.
                    if (!ExportDGNViewRow.IsNameWildcard)
                    {
                        ProjectViewRow = null;
                        strProgressMessage = string.Empty;
                        if (ExportDGNViewRow.ViewType == (int)ViewType.DrawingSheet)
                        {
                            // A sheet row is found by both its name and its sheet number.
                            ProjectViewRow = revitDocFuncs.SheetCalledBy(ExportDGNViewRow.Name, ExportDGNViewRow.SheetNumber);
                            string DocumentObject = string.Format(MessagesCentral.Msg_SheetDocDesc, ExportDGNViewRow.SheetNumber, ExportDGNViewRow.Name);
                            DashboardObject = string.Format(MessagesCentral.Msg_ProjectDashboardDesc, DocumentObject);
                            strProgressMessage = string.Format(MessagesCentral.Msg_SheetNotFoundInProject, DocumentObject);
                        }
                        else
                        {
                            // A non-sheet row is found by its name and the row's view type.
                            ProjectViewRow = revitDocFuncs.WorkingViewCalledBy(ExportDGNViewRow.Name, ViewTypeValue);
                            DashboardObject = string.Format(MessagesCentral.Msg_ViewProjectDashboardDesc,
                                ViewTypeRow != null ? ViewTypeRow.DisplayName : MessagesCentral.Msg_ViewType,
                                ExportDGNViewRow.Name);
                            strProgressMessage = string.Format(MessagesCentral.Msg_ViewNotFoundInProject, ViewTypeRow != null ? ViewTypeRow.DisplayName : MessagesCentral.Msg_ViewType, ExportDGNViewRow.Name);
                        }

                        // When the named sheet or view is not in the project, a warning carrying
                        // the dashboard description is logged and the row is skipped.
                        if (ProjectViewRow == null)
                        {
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                             DashboardObject, ContextKey);

                            continue;
                        }

                        // The short-circuit skips AddViewToPrintSet when the view is already
                        // collected, so a view named by two rows is exported once, at the first
                        // row's position. The informational event is logged only when the add
                        // reports success.
                        if ((!ProjectViewRowUtils.IsViewInExportList(revitDocFuncs, ProjectViewRow, QualifyingViews))
                            && ProjectViewRowUtils.AddViewToPrintSet(ProjectViewRow,
                            ExportViewSet, QualifyingViews, revitDocFuncs.AccessDocument(), true, eventLoggingDSFunctions,
                            ContextKey))
                        {
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Informational, strProgressMessage, ContextKey);
                        }

                        //next configuration
                        continue;
                    }

                    // The same generic label goes into both the wildcard "no new views" and
                    // "found" messages below.
                    string FinalDashboardObject = MessagesCentral.Msg_GenericView;
                    List<DashboardDS.ProjectViewRow> QualifyingProjectViewRows = null;

                    // Always true at this point, because non-wildcard rows ended with a continue
                    // above.
                    if (ExportDGNViewRow.IsNameWildcard)
                    {
                        int? ViewTypeRowIDValue;
                        // A null wildcard view type or discipline is passed to the search as null,
                        // leaving that property unfiltered.
                        if (ExportDGNViewRow.IsWildcardViewTypeNull())
                        {
                            ViewTypeRowIDValue = null;
                        }
                        else
                        {
                            ViewTypeRowIDValue = ExportDGNViewRow.WildcardViewType;
                        }

                        int? ViewDisciplineRowIDValue;
                        if (ExportDGNViewRow.IsWildcardViewDisciplineNull())
                        {
                            ViewDisciplineRowIDValue = null;
                        }
                        else
                        {
                            ViewDisciplineRowIDValue = ExportDGNViewRow.WildcardViewDiscipline;
                        }

                        // The sheet search is used when the row's own type is a sheet or its
                        // wildcard view type equals the sheet enum value. A null wildcard type
                        // compares false, so such a row falls through to the view search.
                        if (ExportDGNViewRow.ViewType == (int)ViewType.DrawingSheet || (ViewTypeRowIDValue == (int)ViewType.DrawingSheet))
                        {
                            strProgressMessage = string.Format(MessagesCentral.Msg_SearchingProjectDashboardSheetsMatchingX,
                                ExportDGNViewRow.WildcardDescription);
                            // The sheet search takes a discipline but no view type. Name case
                            // sensitivity, revision-sequence filters and parameter filters all
                            // come from the row.
                            QualifyingProjectViewRows = revitDocFuncs.SheetsCalledBy(
                                ExportDGNExportFormat,
                                ExportDGNViewRow.Name,
                                ViewDisciplineRowIDValue,
                                ExportDGNViewRow.IsWildcardCaseSensitive,
                                true,
                                ExportDGNViewRow.WildcardFilterByRevisionSequences,
                                ExportDGNViewRow.WildcardRevisionCustomSequences,
                                ExportDGNViewRow.WildcardRevisionHighestIssued,
                                ExportDGNViewRow.WildcardRevisionHighestDefined,
                                ExportDGNViewRow.WildcardParameterFilterSettings,
                                revitDocFuncs.AccessDocument());
                        }
                        else
                        {
                            // The message is prepared before the search so the zero-match warning
                            // below can use it.
                            strProgressMessage = string.Format(MessagesCentral.Msg_SearchingProjectDashboardViewsMatchingX,
                                ExportDGNViewRow.WildcardDescription);
                            QualifyingProjectViewRows = revitDocFuncs.WorkingViewsCalledBy(
                                ExportDGNExportFormat,
                                ExportDGNViewRow.Name,
                                ViewTypeRowIDValue,
                                ViewDisciplineRowIDValue,
                                ExportDGNViewRow.IsWildcardCaseSensitive,
                                true,
                                ExportDGNViewRow.WildcardFilterByRevisionSequences,
                                ExportDGNViewRow.WildcardRevisionCustomSequences,
                                ExportDGNViewRow.WildcardRevisionHighestIssued,
                                ExportDGNViewRow.WildcardRevisionHighestDefined,
                                ExportDGNViewRow.WildcardParameterFilterSettings,
                                revitDocFuncs.AccessDocument());
                        }
                    }

                    // A wildcard that matches nothing produces a warning, and processing moves to
                    // the next row.
                    if (QualifyingProjectViewRows.Count == 0)
                    {
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                            strProgressMessage, ContextKey);

                        continue;
                    }

                    // Keeps only matches that are not also named by an explicit included row and
                    // not already collected. For example, if wildcard "Level*" matches "Level 1"
                    // and "Level 2" and an explicit row names "Level 1" with the same type, only
                    // "Level 2" is added here. "Level 1" is then placed by its own row's position
                    // in the sort order.
                    List<DashboardDS.ProjectViewRow> QualifyingProjectViewRows2 = new List<DashboardDS.ProjectViewRow>();
                    foreach (DashboardDS.ProjectViewRow ProjectViewRow2 in QualifyingProjectViewRows)
                    {
                        // The explicit-row check scans all of the setting's view rows, not just
                        // those already visited, so an explicit row later in the order still holds
                        // back its view.
                        if (!(ViewRowFoundInWildCards(ProjectViewRow2, ExportDGNSettingsRow.GetExportDGNViewRows()) ||
                            ProjectViewRowUtils.IsViewInExportList(revitDocFuncs, ProjectViewRow2, QualifyingViews)))
                        {
                            QualifyingProjectViewRows2.Add(ProjectViewRow2);
                        }
                    }

                    // Every match was either explicitly named or already collected, so the
                    // wildcard adds nothing new and a warning is logged.
                    if (QualifyingProjectViewRows2.Count == 0)
                    {
                        strProgressMessage = string.Format(MessagesCentral.Msg_NoNewViewsFound, ExportDGNViewRow.WildcardDescription, FinalDashboardObject);

                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                            strProgressMessage, ContextKey);
                    }
                    else
                    {
                        strProgressMessage = string.Format(MessagesCentral.Search_WildcardFound, ExportDGNViewRow.WildcardDescription, FinalDashboardObject);

                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Informational, strProgressMessage, ContextKey);

                        // Each remaining match is added through AddViewToPrintSet. Only successful
                        // adds get a qualified message with the view's name and type display name.
                        foreach (DashboardDS.ProjectViewRow PVRow in QualifyingProjectViewRows2)
                        {
                            if (ProjectViewRowUtils.AddViewToPrintSet(PVRow,
                            ExportViewSet, QualifyingViews, revitDocFuncs.AccessDocument(), true, eventLoggingDSFunctions,
                            ContextKey))
                            {
                                strProgressMessage = string.Format(MessagesCentral.Msg_DGNViewQualified,
                                    PVRow.Name,
                                    PVRow.ViewTypeRow.DisplayName);
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Informational, strProgressMessage, ContextKey);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Will check to see if a ProjectViewRow is already exports as part of a wildcard search.
        /// </summary>
        /// <param name="ViewRow">The view row to search for</param>
        /// <param name="ViewRows">The reference collection of view rows to search within</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ViewRowFoundInWildCards(DashboardDS.ProjectViewRow ViewRow,
            PlotterAndExporterDS.ExportDGNViewRow[] ViewRows)
        {
            // Both arguments are required. An empty array is allowed and simply yields false.
            if (ViewRow == null)
            {
                throw new ArgumentNullException(nameof(ViewRow));
            }
            if (ViewRows == null)
            {
                throw new ArgumentNullException(nameof(ViewRows));
            }

            // A match needs an included, non-wildcard row with the same view type and exactly the
            // same name. The InvariantCulture comparison is case-sensitive, so "level 1" does not
            // match "Level 1".
            foreach (PlotterAndExporterDS.ExportDGNViewRow ViewRowToCheck in ViewRows)
            {
                if (!ViewRowToCheck.IsNameWildcard && ViewRowToCheck.Name.Equals(ViewRow.Name, StringComparison.InvariantCulture)
                    && ViewRowToCheck.ViewType == ViewRow.ViewTypeID && ViewRowToCheck.IncludeInExport)
                {
                    return true;
                }
            }
            // No explicit row claims the view, so a wildcard may add it.
            return false;
        }

        /// <summary>
        /// Validates a given PlotterAndExporterDS.ExportDGNSettingRow for inclusion in the PlotterAndExporterDS.PlotAndExportConfig. Will also provide
        /// for validating the PlotterAndExporterDS.ExportDGNSettingRow in a run now mode or post settings screen save mode. A PlotterAndExporterDS.ExportDGNSettingRow 
        /// must be considered valid before it may be included in a PlotterAndExporterDS.PlotAndExportConfig.
        /// </summary>
        /// <param name="ExportDGNSettingsRow">The PlotterAndExporterDS.ExportDGNSettingRow to validate</param>
        /// <param name="ValidationMode">The processing mode to use when validating. IE, when run now processing, some checks may need to be less strict than others, and vice versa.</param>
        /// <param name="revitDocFuncs">The active RevitDocumentFunctions object to use in validation.</param>
        /// <param name="DateTimeOfProcessingStart">The date and time to use for updating date/time-stamped export outputs. When validating, this should be the current date and time.</param>
        /// <param name="strTimeStamp">The formatted timestamp to substitute into output file names where needed. While this may typically just be "now", in
        /// the case where the model begins processing at 1:59 and settings are timed/interdependent, the date stamp could roll over to 2:00 AM while processing.
        /// This allows a static timestamp that is generated at the beginning of Processing to be applied to each file regardless of how long the process takes.</param>
        /// <param name="ForceFileCreationOnExportError">To produce a successful export with error notification, true, otherwise false.</param>
        /// <param name="DestinationFolder">The destination folder where exports must be created. This function will factor into account the appending of Date or Time stamped subfolders
        /// and generate what the full path would look like should this particular ExportFormat be included in the PlotterAndExporterDS.PlotAndExportConfig which contains it.
        /// This calculated path may assist further validation routines that rely on being inside the PlotterAndExporterDS.PlotAndExportConfig, might want to run validation checks
        /// on file path access, etc.</param>
        /// <returns>An EventLoggingDS object containing 0 or more errors, warnings, or informational messages about the validation. If it is valid to be included in a PlotterAndExporterDS.PlotAndExportConfig, all events
        /// are marked as informational.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static EventLoggingDS ValidateRowSettingsForGivenFormat(PlotterAndExporterDS.ExportDGNSettingRow ExportDGNSettingsRow,
            SettingsValidationMode ValidationMode, RevitDocumentFunctions revitDocFuncs,
            DateTime DateTimeOfProcessingStart,
            string strTimeStamp, bool ForceFileCreationOnExportError, out string DestinationFolder)
        {
            // Only the settings row and document functions are checked. Other arguments go
            // straight to the output directory validation.
            if (ExportDGNSettingsRow == null)
            {
                throw new ArgumentNullException(nameof(ExportDGNSettingsRow));
            }
            if (revitDocFuncs == null)
            {
                throw new ArgumentNullException(nameof(revitDocFuncs));
            }
            // Assigned first because of the early return for excluded rows. On that path the out
            // value stays null.
            DestinationFolder = null;

            //if we are processing, when we create our event logging object we want to keep any WARNINGS to ourselves
            //only comminucate ERRORS when in Processing mode.
            bool KeepWarningsToOurselves = false;
            // Both flags are true only in ExportProcessing mode. The logger below is built with
            // them, so warnings and informational events are handled differently when validating
            // for an export than when validating settings.
            bool KeepInfoToOurselves = false;

            if (ValidationMode == SettingsValidationMode.ExportProcessing)
            {
                KeepWarningsToOurselves = true;
                KeepInfoToOurselves = true;
            }

            EventLoggingDSFunctions eventLoggingDSFunctions = new EventLoggingDSFunctions(
                Common.GetProductName(),
                true,
                KeepWarningsToOurselves,
                KeepInfoToOurselves);
            // All events from this method use the format's display name plus the separator as
            // their context key. Process uses its own context key for its events.
            string ContextKey = ExportFormatUtils.GetDisplayName(ExportDGNExportFormat) + MessagesCentral.GenericDateSeparator;

            string strProgressMessage = null;

            // Counts of views and sheets that resolved in the document, added up across explicit,
            // wildcard and view/sheet-set rows. When both stay zero, nothing would be exported.
            int FilteredProjectViews = 0;
            int FilteredProjectSheets = 0;

            // Only these three modes check the row's view selection. Any other mode skips straight
            // to the setting-name, file-naming and folder checks below.
            switch (ValidationMode)
            {
                case SettingsValidationMode.PlotAndExportConfigValidation:
                case SettingsValidationMode.ExportProcessing:
                case SettingsValidationMode.RunNowPrevalidation:
                    // An excluded row is reported as valid with an empty log, and none of the
                    // later checks run.
                    if (!ExportDGNSettingsRow.IncludeInExport)
                    {
                        //any other checks are irrelevent because they will NOT be processed.
                        return eventLoggingDSFunctions.EventLoggingDS;
                    }

                    // A system without DGN export gets an error when exporting or pre-validating a
                    // run, but only a warning when validating the configuration. Validation
                    // continues either way.
                    if (!ExportDGN.IsExportAvailableOnSystem())
                    {
                        strProgressMessage = MessagesCentral.Err_1008;

                        switch (ValidationMode)
                        {
                            case SettingsValidationMode.ExportProcessing:
                            case SettingsValidationMode.RunNowPrevalidation:
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                strProgressMessage, ContextKey);
                                break;
                            case SettingsValidationMode.PlotAndExportConfigValidation:
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                strProgressMessage, ContextKey);
                                break;
                            default:
                                break;
                        }
                    }

                    // A row with no view rows at all gets an error in all three modes.
                    if (ExportDGNSettingsRow.GetExportDGNViewRows().Length == 0)
                    {
                        strProgressMessage = MessagesCentral.Msg_HowClever;
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                strProgressMessage, ContextKey);
                    }

                    // Checks each included non-sheet row. Explicit rows must resolve to a view;
                    // wildcard rows add their match count.
                    foreach (PlotterAndExporterDS.ExportDGNViewRow currentRow in
                        ExportDGNSettingsRow.GetExportDGNViewRowsForViews(true))
                    {
                        if (!currentRow.IsNameWildcard)
                        {
                            // Looks the view up by its name and the stored integer cast to
                            // ViewType.
                            DashboardDS.ProjectViewRow qualifiedView = revitDocFuncs.WorkingViewCalledBy(currentRow.Name, (ViewType)currentRow.ViewType);

                            if (qualifiedView == null)
                            {
                                string ViewTypeDesc = MessagesCentral.Msg_ViewType;

                                // The stored view type is used as the dashboard ID only to get a
                                // readable name for the warning. The generic label stays when no
                                // row is found.
                                DashboardDS.ViewTypeRow qualifyingViewType =
                                    Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(currentRow.ViewType);
                                if (qualifyingViewType != null)
                                {
                                    ViewTypeDesc = qualifyingViewType.DisplayName;
                                }

                                strProgressMessage = string.Format(MessagesCentral.Msg_ViewNotFoundInDocument,
                                    currentRow.Name,
                                    ViewTypeDesc);
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                    strProgressMessage, ContextKey);
                            }
                            else
                            {
                                FilteredProjectViews++;
                            }
                        }
                        else
                        {
                            List<DashboardDS.ProjectViewRow> QualifyingProjectViewRows;

                            // The default label covers a wildcard with no type filter or with type
                            // 0.
                            string ViewTypeDesc = MessagesCentral.Msg_AnyViewType;
                            int? QualifyingViewTypeRowId = null;
                            if (!currentRow.IsWildcardViewTypeNull())
                            {
                                QualifyingViewTypeRowId = currentRow.WildcardViewType;
                                // A view type ID of 0 is still passed to the search, but no
                                // display-name lookup is made for it. The warning then uses the
                                // "any view type" label.
                                if (QualifyingViewTypeRowId != 0)
                                {
                                    DashboardDS.ViewTypeRow qualifyingViewType =
                                        Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(QualifyingViewTypeRowId.Value);
                                    if (qualifyingViewType != null)
                                    {
                                        ViewTypeDesc = qualifyingViewType.DisplayName;
                                    }
                                }
                            }

                            string DisciplineDesc = MessagesCentral.Msg_ViewDiscipline;
                            //DISCIPLINE
                            //NOT NULL, CAN BE ZERO (ANY DISCIPLINE)

                            int? QualifyingDisciplineRowId = null;
                            if (!currentRow.IsWildcardViewDisciplineNull())
                            {
                                // Zero is a valid ID here, and the lookup is still attempted for
                                // it. The display name is used only in the warning.
                                QualifyingDisciplineRowId = currentRow.WildcardViewDiscipline;
                                DashboardDS.ViewDisciplineRow qualifyingViewDiscipline =
                                    Common.GetRevitPrintSchedulingDashboardDS().ViewDiscipline.FindByID(QualifyingDisciplineRowId.Value);
                                if (qualifyingViewDiscipline != null)
                                {
                                    DisciplineDesc = qualifyingViewDiscipline.DisplayName;
                                }
                            }

                            // Uses the same wildcard search as Process, with the row's case
                            // sensitivity, revision filters and parameter filters, so the count
                            // here predicts what an export would collect.
                            QualifyingProjectViewRows = revitDocFuncs.WorkingViewsCalledBy(ExportDGNExportFormat,
                                currentRow.Name,
                                QualifyingViewTypeRowId,
                                QualifyingDisciplineRowId,
                                currentRow.IsWildcardCaseSensitive,
                                true,
                                currentRow.WildcardFilterByRevisionSequences,
                                currentRow.WildcardRevisionCustomSequences,
                                currentRow.WildcardRevisionHighestIssued,
                                currentRow.WildcardRevisionHighestDefined,
                                currentRow.WildcardParameterFilterSettings,
                                revitDocFuncs.AccessDocument());

                            // Matches are counted even when several wildcard rows find the same
                            // view, so this is a count of hits, not of distinct views.
                            FilteredProjectViews += QualifyingProjectViewRows.Count;

                            // Includes the row's name, type label and discipline label so the user
                            // can see which filter combination matched nothing.
                            if (QualifyingProjectViewRows.Count == 0)
                            {
                                strProgressMessage = string.Format(MessagesCentral.Msg_QualificationError,
                                    currentRow.Name, ViewTypeDesc, DisciplineDesc);

                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                    strProgressMessage, ContextKey);
                            }
                        }
                    }
                    // Same pattern for sheet rows. Explicit sheets must resolve, and wildcard
                    // sheets add their match count.
                    foreach (PlotterAndExporterDS.ExportDGNViewRow currentRow in
                        ExportDGNSettingsRow.GetExportDGNViewRowsForSheets(true))
                    {
                        if (!currentRow.IsNameWildcard)
                        {
                            DashboardDS.ProjectViewRow projectViewRow = revitDocFuncs.SheetCalledBy(
                                currentRow.Name, currentRow.SheetNumber);
                            
                            if (projectViewRow == null)
                            {
                                //it would be confusing for the warning to say the sheet name
                                //wasn't found if the user thought they identified the sheet by number (in this instance).
                                //Keep it simple, safe, and reliable: make sure sheet number or sheet name gets the same result (sheet number is specific enough to know this is not desired).
                                strProgressMessage = string.Format(MessagesCentral.Msg_SheetNotFoundInDocument,
                                    currentRow.SheetNumber, currentRow.Name);
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                    strProgressMessage, ContextKey);
                            }
                            else
                            {
                                // Counts one sheet for each explicit row that resolves.
                                FilteredProjectSheets++;
                            }
                        }
                        else
                        {
                            List<DashboardDS.ProjectViewRow> QualifyingProjectViewRows;

                            // The discipline filter is null, so the wildcard search here takes
                            // sheets of any discipline.
                            QualifyingProjectViewRows = revitDocFuncs.SheetsCalledBy(
                                ExportDGNExportFormat,
                                currentRow.Name,
                                null,
                                currentRow.IsWildcardCaseSensitive,
                                true,
                                currentRow.WildcardFilterByRevisionSequences,
                                currentRow.WildcardRevisionCustomSequences,
                                currentRow.WildcardRevisionHighestIssued,
                                currentRow.WildcardRevisionHighestDefined,
                                currentRow.WildcardParameterFilterSettings,
                                revitDocFuncs.AccessDocument());

                            FilteredProjectSheets += QualifyingProjectViewRows.Count;

                            if (QualifyingProjectViewRows.Count == 0)
                            {
                                strProgressMessage = string.Format(MessagesCentral.Msg_QualificationErrorSheets,
                                    currentRow.Name);

                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                    strProgressMessage, ContextKey);
                            }
                        }
                    }
                    // A view/sheet-set row resolves through a separate lookup that also reports,
                    // through its out flag, whether the set qualifies by rules.
                    foreach (PlotterAndExporterDS.ExportDGNViewRow currentRow in
                        ExportDGNSettingsRow.GetExportDGNViewRowsForViewSheetSets(true))
                    {
                        List<DashboardDS.ProjectViewRow> projectViewRows =
                            revitDocFuncs.WorkingViewsCalledBy(currentRow.Name, ExportDGNExportFormat, out bool QualifiesViaRules);

                        // When the set does not qualify, a warning naming the row is logged and
                        // none of its views count toward the totals.
                        if (!QualifiesViaRules)
                        {
                            strProgressMessage = string.Format(MessagesCentral.Msg_NeitherViewNorSheetHasValidParams, currentRow.Name);
                            
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                strProgressMessage, ContextKey);

                            continue;
                        }

                        foreach (DashboardDS.ProjectViewRow currentPVRow in projectViewRows)
                        {
                            // Members of the set are split by type: sheets count as sheets and all
                            // other views count as views.
                            if (currentPVRow.ViewTypeID == (int)ViewType.DrawingSheet)
                            {
                                FilteredProjectSheets++;
                            }
                            else
                            {
                                FilteredProjectViews++;
                            }
                        }
                    }

                    // Reached only when no explicit row resolved and no wildcard or set matched
                    // anything. This is an error when exporting or pre-validating, and a warning
                    // when validating the configuration.
                    if (FilteredProjectViews == 0 && FilteredProjectSheets == 0)
                    {
                        strProgressMessage = MessagesCentral.DGNExport_NoFormsOrSheetsPass;

                        switch (ValidationMode)
                        {
                            case SettingsValidationMode.ExportProcessing:
                            case SettingsValidationMode.RunNowPrevalidation:
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                    strProgressMessage, ContextKey);
                                break;
                            default:
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                    strProgressMessage, ContextKey);
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }

            // The setting-name check runs in every validation mode. An empty or whitespace name is
            // always an error.
            if (String.IsNullOrWhiteSpace(ExportDGNSettingsRow.RevitExportDGNSettingsName))
            {
                eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                    MessagesCentral.ERR_EXPORTDGN_NO_RevitExportDGNSettingsName, ContextKey);
            }
            else
            {
                // A null result means no document DGN export setting has this name. The custom
                // name always yields options.
                DGNExportOptions dgnexportOptions = GetDGNExportOptions(revitDocFuncs.AccessDocument(),
                    ExportDGNSettingsRow.RevitExportDGNSettingsName, ExportDGNSettingsRow);

                if (dgnexportOptions == null)
                {
                    strProgressMessage = string.Format(MessagesCentral.ERR_EXPORTDGN_RevitExportDGNSettingsName_NOT_FOUND,
                       ExportDGNSettingsRow.RevitExportDGNSettingsName);
                    // A missing named setting blocks exports and run-now pre-validation, but only
                    // warns during configuration validation.
                    switch (ValidationMode)
                    {
                        case SettingsValidationMode.ExportProcessing:
                        case SettingsValidationMode.RunNowPrevalidation:
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                strProgressMessage, ContextKey);
                            break;
                        default:
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                strProgressMessage, ContextKey);
                            break;
                    }
                }
                else if (ExportDGNSettingsRow.RevitExportDGNSettingsName == Constants.CUSTOM_EXPORTSETTINGS_NAME)
                {
                    // For the custom setting, an empty hatch pattern file name is allowed. A
                    // non-empty name must point to an existing file.
                    if (!string.IsNullOrWhiteSpace(ExportDGNSettingsRow.CustomSettingHatchPatternsFileName))
                    {
                        if (!File.Exists(ExportDGNSettingsRow.CustomSettingHatchPatternsFileName))
                        {
                            strProgressMessage = string.Format(MessagesCentral.Msg_HatchPatternFileNotFound,
                                ExportDGNSettingsRow.CustomSettingHatchPatternsFileName);
                            switch (ValidationMode)
                            {
                                case SettingsValidationMode.ExportProcessing:
                                case SettingsValidationMode.RunNowPrevalidation:
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                        strProgressMessage, ContextKey);
                                    break;
                                default:
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                        strProgressMessage, ContextKey);
                                    break;
                            }
                        }
                    }

                    // A non-empty return string is treated as the problem description and logged
                    // as it is.
                    string LayerMappingMessages = VectorExportCustomSettingsUtils.ValidateCustomInputFile(ExportDGNSettingsRow.CustomSettingLayerMapping, false);

                    if (!string.IsNullOrWhiteSpace(LayerMappingMessages))
                    {
                        switch (ValidationMode)
                        {
                            case SettingsValidationMode.ExportProcessing:
                            case SettingsValidationMode.RunNowPrevalidation:
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                    LayerMappingMessages, ContextKey);
                                break;
                            default:
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                    LayerMappingMessages, ContextKey);
                                break;
                        }
                    }
                }
            }

            // Becomes true when either category, views or sheets, can produce varying file names,
            // through a date stamp or at least one naming parameter. The static-name error below
            // fires only when neither can. For example, views with no parameters and no stamp but
            // sheets with parameters still pass, though the view-side message is still logged.
            bool fileNamingRelease = false;
            if (ExportDGNSettingsRow.ViewFileNameAppendDateTime)
            {
                fileNamingRelease = true;
            }
            else if (ExportDGNSettingsRow.GetExportDGNViewFileNameParameterRows().Length == 0)
            {
                strProgressMessage = MessagesCentral.DWG_Views_LacksFileName;

                switch (ValidationMode)
                {
                    case SettingsValidationMode.PlotAndExportConfigValidation:
                    case SettingsValidationMode.ExportProcessing:
                    case SettingsValidationMode.RunNowPrevalidation:
                        // The missing view file name is an error only when the row actually
                        // selects views. Otherwise it is a warning.
                        if (ExportDGNSettingsRow.GetExportDGNViewRowsForViews(true).Count > 0)
                        {
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                strProgressMessage, ContextKey);
                        }
                        else
                        {
                            //we only have a warning here because there are no actual selected Project Views to generate--there will be an error elsewhere.
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                strProgressMessage, ContextKey);
                        }
                        break;
                    default:
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                            strProgressMessage, ContextKey);
                        break;
                }
            }
            else
            {
                fileNamingRelease = true;
            }
            // Uses the same rule for sheets as for views: a date stamp or at least one naming
            // parameter releases the static-name check.
            if (ExportDGNSettingsRow.SheetFileNameAppendDateTime)
            {
                //we have same release for both sheets and views.
                fileNamingRelease = true;
            }
            else if (ExportDGNSettingsRow.GetExportDGNSheetFileNameParameterRows().Length == 0)
            {
                strProgressMessage = MessagesCentral.DWG_Sheets_LacksFileName;

                switch (ValidationMode)
                {
                    case SettingsValidationMode.PlotAndExportConfigValidation:
                    case SettingsValidationMode.ExportProcessing:
                    case SettingsValidationMode.RunNowPrevalidation:
                        // The missing sheet file name is an error only when the row selects
                        // sheets; otherwise a warning.
                        if (ExportDGNSettingsRow.GetExportDGNViewRowsForSheets(true).Count > 0)
                        {
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                strProgressMessage, ContextKey);
                        }
                        else
                        {
                            //we only have a warning here because there are no actual selected Project Views to generate--there will be an error elsewhere.
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                strProgressMessage, ContextKey);
                        }
                        break;
                    default:
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                            strProgressMessage, ContextKey);
                        break;
                }
            }
            else
            {
                fileNamingRelease = true;
            }

            // Logged as an error in every mode.
            if (!fileNamingRelease)
            {
                strProgressMessage = "You cannot export multiple DGN exports to the same folder with static names.";
                eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, strProgressMessage, ContextKey);
            }

            // Each view naming parameter is checked. A custom text parameter needs its text filled
            // in, and any other parameter must be available in the document.
            List<PlotterAndExporterDS.ExportDGNViewFileNameParameterRow> ExportDGNViewFileNameParameterRows
                = ExportDGNSettingsRow.GetExportDGNViewFileNameParameterRows().ToList();

            if (ExportDGNViewFileNameParameterRows.Count > 0)
            {
                foreach (PlotterAndExporterDS.ExportDGNViewFileNameParameterRow currentParameter in
                    ExportDGNViewFileNameParameterRows)
                {
                    // A custom text slot used as a naming parameter but left blank is an error in
                    // every mode, because the file name part would be empty.
                    if (currentParameter.IsCustomText1)
                    {
                        if (string.IsNullOrWhiteSpace(ExportDGNSettingsRow.ViewFileNameCustomText1))
                        {
                            strProgressMessage = string.Format(MessagesCentral.Msg_NoParameterValueSet,
                                currentParameter.ParameterName);
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                strProgressMessage, ContextKey);
                        }
                    }
                    else if (currentParameter.IsCustomText2)
                    {
                        if (string.IsNullOrWhiteSpace(ExportDGNSettingsRow.ViewFileNameCustomText2))
                        {
                            strProgressMessage = string.Format(MessagesCentral.Msg_NoParameterValueSet,
                                currentParameter.ParameterName);

                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                strProgressMessage, ContextKey);
                        }
                    }
                    else if (!currentParameter.IsProjectInformationParameter)
                    {
                        // The not-found message is logged when this call returns false. It is an
                        // error when exporting or pre-validating, and a warning otherwise.
                        if (!revitDocFuncs.ProjectSheetFileNamingProjectParameterNotAvailable(currentParameter.ParameterName))
                        {
                            strProgressMessage = string.Format(MessagesCentral.Msg_ViewInstanceParameterNotFound,
                                currentParameter.ParameterName);
                            switch (ValidationMode)
                            {
                                case SettingsValidationMode.ExportProcessing:
                                case SettingsValidationMode.RunNowPrevalidation:
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                        strProgressMessage, ContextKey);
                                    break;
                                default:
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                        strProgressMessage, ContextKey);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Project information parameters use the standard project-info check and
                        // their own message. Severity follows the same rule as other parameters.
                        if (!revitDocFuncs.StandardProjectInfoFileNamingParameterNotAvailable(currentParameter.ParameterName))
                        {
                            strProgressMessage = string.Format(MessagesCentral.Msg_ProjectInformationParameterNotFound,
                                currentParameter.ParameterName);
                            switch (ValidationMode)
                            {
                                case SettingsValidationMode.ExportProcessing:
                                case SettingsValidationMode.RunNowPrevalidation:
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                        strProgressMessage, ContextKey);
                                    break;
                                default:
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                        strProgressMessage, ContextKey);
                                    break;
                            }
                        }
                    }
                }
            }

            // Sheet naming parameters are checked the same way as view parameters, with the sheet
            // custom texts, sheet messages and the template-sheet availability check.
            List<PlotterAndExporterDS.ExportDGNSheetFileNameParameterRow> ExportDGNSheetFileNameParameterRows
                = ExportDGNSettingsRow.GetExportDGNSheetFileNameParameterRows().ToList();

            if (ExportDGNSheetFileNameParameterRows.Count > 0)
            {
                foreach (PlotterAndExporterDS.ExportDGNSheetFileNameParameterRow currentParameter in
                    ExportDGNSheetFileNameParameterRows)
                {
                    if (currentParameter.IsCustomText1)
                    {
                        if (string.IsNullOrWhiteSpace(ExportDGNSettingsRow.SheetFileNameCustomText1))
                        {
                            strProgressMessage = string.Format(MessagesCentral.Err_No_Dwg_Sheet_FileNameParameter_CustomText,
                                currentParameter.ParameterName);

                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                strProgressMessage, ContextKey);
                        }
                    }
                    else if (currentParameter.IsCustomText2)
                    {
                        if (string.IsNullOrWhiteSpace(ExportDGNSettingsRow.SheetFileNameCustomText2))
                        {
                            strProgressMessage = string.Format(MessagesCentral.Err_No_Dwg_Sheet_FileNameParameter_CustomText,
                                currentParameter.ParameterName);

                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                strProgressMessage, ContextKey);
                        }
                    }
                    else if (!currentParameter.IsProjectInformationParameter)
                    {
                        // A sheet parameter that is neither custom text nor project information
                        // goes to the template-sheet availability check.
                        if (!revitDocFuncs.TemplateSheetFileNamingProjectParameterNotAvailable(currentParameter.ParameterName))
                        {
                            strProgressMessage = string.Format(MessagesCentral.Err_DwgSheet_ParameterNameNotFoundInSheetParameters,
                                currentParameter.ParameterName);
                            switch (ValidationMode)
                            {
                                case SettingsValidationMode.ExportProcessing:
                                case SettingsValidationMode.RunNowPrevalidation:
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                        strProgressMessage, ContextKey);
                                    break;
                                default:
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                        strProgressMessage, ContextKey);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Uses the same project-info check as views, with the sheet-specific
                        // message.
                        if (!revitDocFuncs.StandardProjectInfoFileNamingParameterNotAvailable(currentParameter.ParameterName))
                        {
                            strProgressMessage = string.Format(MessagesCentral.Err_DwgSheet_ParameterNameNotFoundInProjectInformationParameters,
                                currentParameter.ParameterName);
                            switch (ValidationMode)
                            {
                                case SettingsValidationMode.ExportProcessing:
                                case SettingsValidationMode.RunNowPrevalidation:
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                                        strProgressMessage, ContextKey);
                                    break;
                                default:
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                        strProgressMessage, ContextKey);
                                    break;
                            }
                        }
                    }
                }
            }

            // Outside an export, the folder is validated with both stamped-subfolder flags false.
            // During an export the flags are applied only when no error has been logged so far.
            // So, as the DestinationFolder description above says, Process gets the full stamped
            // path only for a run that will go ahead.
            if (ValidationMode != SettingsValidationMode.ExportProcessing)
            {
                CommonExportFormatValidation.ValidateOutputDirectory(ExportDGNSettingsRow.ExportToFolder,
                    false,
                    false,
                    DateTimeOfProcessingStart,
                    ExportDGNSettingsRow.PlotAndExportConfigRow.DateFormat,
                    ValidationMode,
                    eventLoggingDSFunctions,
                    ContextKey, strTimeStamp, ForceFileCreationOnExportError, out DestinationFolder);
            }
            else
            {
                // When errors already exist the export will not run, so the plain folder is
                // validated without stamped subfolders.
                if (eventLoggingDSFunctions.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
                {
                    CommonExportFormatValidation.ValidateOutputDirectory(ExportDGNSettingsRow.ExportToFolder,
                        false,
                        false,
                        DateTimeOfProcessingStart,
                        ExportDGNSettingsRow.PlotAndExportConfigRow.DateFormat,
                        ValidationMode,
                        eventLoggingDSFunctions,
                        ContextKey, strTimeStamp, ForceFileCreationOnExportError, out DestinationFolder);
                }
                else
                {
                    CommonExportFormatValidation.ValidateOutputDirectory(ExportDGNSettingsRow.ExportToFolder,
                        ExportDGNSettingsRow.CreateDateStampedSubfolder,
                        ExportDGNSettingsRow.CreateTimeStampedSubfolder, DateTimeOfProcessingStart,
                        ExportDGNSettingsRow.PlotAndExportConfigRow.DateFormat,
                        ValidationMode,
                        eventLoggingDSFunctions,
                        ContextKey, strTimeStamp, ForceFileCreationOnExportError, out DestinationFolder);
                }
            }

            // Process treats any error-severity event in this log as a reason not to export.
            return eventLoggingDSFunctions.EventLoggingDS;
        }

        /// <summary>
        /// Get all pre-defined export DGN setting names, including "Custom" which is a special case in TELBEZO PlotterAndExporter.
        /// </summary>
        /// <param name="doc">The active document to evaluate</param>
        /// <param name="IncludeCustom">Whether to include the special setting named "Custom" which is not REVIT settings
        /// but rather custom settings unique to TELBEZO PlotterAndExporter</param>
        /// <returns>The single List containing the name of all pre-defined export DGN settings</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<string> GetAllDGNExportSettingNames(Document doc, bool IncludeCustom)
        {
            // Only the document is checked. IncludeCustom needs no check.
            if (doc == null)
            {
                throw new ArgumentNullException(nameof(doc));
            }
            BaseExportOptions.GetPredefinedSetupNames(doc);
            List<string> ExportSettingsNames = new List<string>();

            // Collects all ExportDGNSettings elements in the document. Each one is a named DGN
            // export setup.
            ElementClassFilter ExportClassFilter
                = new ElementClassFilter(typeof(ExportDGNSettings));

            FilteredElementCollector SettingsCollector = new FilteredElementCollector(doc).WherePasses(ExportClassFilter);

            // The custom name is added before the document settings, so when requested it is
            // always the first entry.
            if (IncludeCustom)
            {
                ExportSettingsNames.Add(Constants.CUSTOM_EXPORTSETTINGS_NAME);
            }
            // Names are added in the order the collector returns them, with no sorting and no
            // removal of duplicates.
            foreach (ExportDGNSettings currentSettings in SettingsCollector)
            {
                ExportSettingsNames.Add(currentSettings.Name);
            }

            return ExportSettingsNames;
        }

        /// <summary>
        /// Get all pre-defined export DGN setting items in REVIT.
        /// </summary>
        /// <param name="doc">The active document to evaluate</param>
        /// <returns>The single List containing all pre-defined export DGN setting items in REVIT</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<ExportDGNSettings> GetAllDGNExportSettings(Document doc)
        {
            // The same element query as the names method, but this returns the setting elements so
            // their options can be read.
            if (doc == null)
            {
                throw new ArgumentNullException(nameof(doc));
            }
            List<ExportDGNSettings> ExportSettings
                = new List<ExportDGNSettings>();

            ElementClassFilter ExportClassFilter
                = new ElementClassFilter(typeof(ExportDGNSettings));

            FilteredElementCollector SettingsCollector = new FilteredElementCollector(doc).WherePasses(ExportClassFilter);

            foreach (ExportDGNSettings currentSettings in SettingsCollector)
            {
                ExportSettings.Add(currentSettings);
            }

            return ExportSettings;
        }

        /// <summary>
        /// Constructs a DGNExportOptions based on the settings in a given document with the given DGN name. If the name is present
        /// but no settings are found in the document, null is returned.
        /// </summary>
        /// <param name="doc">The active document to evaluate</param>
        /// <param name="dgnSettingName">The name of the setting to use, as it aggpears in Revit</param>
        /// <param name="dgnSettingsRow">If the DGN Setting Name is "CUSTOM", this is a method parameter to construct the DGNExportOptions object on this basis.</param>
        /// <returns>The DGN export options of that given name (or null if none) in the
        /// given document</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DGNExportOptions GetDGNExportOptions(Document doc, string dgnSettingName, PlotterAndExporterDS.ExportDGNSettingRow dgnSettingsRow)
        {
            // An empty or whitespace name returns null. The document argument is not checked and
            // is used only for named, non-custom settings.
            if (String.IsNullOrWhiteSpace(dgnSettingName))
            {
                return null;
            }

            // The custom name matches with ordinal, case-sensitive equality. The options are built
            // fresh on each call, so changes to them do not carry over between calls.
            if (dgnSettingName == Constants.CUSTOM_EXPORTSETTINGS_NAME)
            {
                DGNExportOptions customDGNExportOptions = new DGNExportOptions();

                if (dgnSettingsRow != null)
                {
                    // The stored integers are cast straight to Revit's enums, so whatever values
                    // the row holds pass through unchecked.
                    customDGNExportOptions.FileVersion = (DGNFileFormat)dgnSettingsRow.CustomSettingExportToFileFormatEnumValue;
                    customDGNExportOptions.HideScopeBox = dgnSettingsRow.CustomSettingHideScopeBoxes;
                    customDGNExportOptions.HideReferencePlane = dgnSettingsRow.CustomSettingHideReferencePlanes;
                    customDGNExportOptions.HideUnreferenceViewTags = dgnSettingsRow.CustomSettingHideUnreferencedViewTags;
                    customDGNExportOptions.PreserveCoincidentLines = dgnSettingsRow.CustomSettingPreserveCoincidentLines;
                    customDGNExportOptions.SeedName = dgnSettingsRow.CustomSettingSeedFileName;
                    customDGNExportOptions.MasterUnits = dgnSettingsRow.CustomSettingUseMasterUnits;
                    customDGNExportOptions.Colors = (ExportColorMode)dgnSettingsRow.CustomSettingColorModeEnumValue;
                    customDGNExportOptions.HatchPatternsFileName = dgnSettingsRow.CustomSettingHatchPatternsFileName;
                    customDGNExportOptions.PropOverrides = (PropOverrideMode)dgnSettingsRow.CustomSettingPropOverrideEnumValue;
                    customDGNExportOptions.LayerMapping = dgnSettingsRow.CustomSettingLayerMapping;
                }
                else
                {
                    // Defaults used when no row is given. SeedName is not set on this path, unlike
                    // the row path.
                    customDGNExportOptions.FileVersion = DGNFileFormat.V8;
                    customDGNExportOptions.HideScopeBox = true;
                    customDGNExportOptions.HideUnreferenceViewTags = true;
                    customDGNExportOptions.HideReferencePlane = true;
                    customDGNExportOptions.PreserveCoincidentLines = false;
                    customDGNExportOptions.MasterUnits = true;
                    customDGNExportOptions.Colors = ExportColorMode.IndexColors;
                    customDGNExportOptions.HatchPatternsFileName = String.Empty;
                    customDGNExportOptions.PropOverrides = PropOverrideMode.ByEntity;
                    customDGNExportOptions.LayerMapping = "Category Name";
                }

                return customDGNExportOptions;
            }
            else
            {
                // Returns the options of the first document setting whose name matches exactly,
                // case included. Any later setting with the same name is ignored.
                foreach (ExportDGNSettings DGNSettings in ExportDGN.GetAllDGNExportSettings(doc))
                {
                    if (DGNSettings.Name == dgnSettingName)
                    {
                        return DGNSettings.GetDGNExportOptions();
                    }
                }
            }


            // Reached when the name matches no document setting. Validation reports this null as a
            // setting that was not found.
            return null;
        }

        /// <summary>
        /// Gets the path of a seed DGN file for export purposes.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDefaultSeedDgnFilePath()
        {
            // Joins the document working path and a fixed file name. Process does not use this; it
            // builds its seed paths from the working path and its own 2D and 3D seed names.
            return Path.Combine(Common.GetOpenRevitDocsWorkingPath(), @"telbezo_dgn_target.dgn"); 
        }

        /// <summary>
        /// Converts an integer to a DGNFileFormat only if some defined value equals it. Otherwise
        /// it returns null, so an undefined number such as one read from stored settings gives null
        /// rather than an out-of-range enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Nullable<DGNFileFormat> GetDGNFileFormatByInteger(int Value)
        {
            System.Nullable< DGNFileFormat> se = null;

            // The search goes through the defined values in the order Enum.GetValues returns them
            // and stops at the first one that matches.
            foreach (DGNFileFormat FormatValue in (DGNFileFormat[])Enum.GetValues(typeof(DGNFileFormat)))
            {
                if ((int)FormatValue == Value)
                {
                    se = FormatValue;
                    break;
                }
            }

            return se;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetFileVersionDescriptiveText(DGNFileFormat DGNFileType)
        {
            // V7 and V8 get fixed descriptive text. Any other value falls back to its enum name,
            // so every defined value has some text.
            switch (DGNFileType)
            {
                case DGNFileFormat.V7:
                    return "Microstation V7 64 bit";
                case DGNFileFormat.V8:
                    return "Microstation V8 64 bit";
                default:
                    return DGNFileType.ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<string> GetFileVersionDescriptiveTextCollection()
        {
            // The display strings for every defined format, with duplicate text skipped, in the
            // order Enum.GetValues returns. Each string can be mapped back through
            // GetDGNFileFormatByDescription.
            List<string> DGNFileTypes = new List<string>();

            //request DGN-specific Versions
            foreach (DGNFileFormat FormatValue in (DGNFileFormat[])Enum.GetValues(typeof(DGNFileFormat)))
            {
                var description = GetFileVersionDescriptiveText(FormatValue);

                // Skips a string already present, so two enum values with the same text appear
                // once.
                if (!DGNFileTypes.Contains(description))
                {
                    DGNFileTypes.Add(description);
                }
            }

            return DGNFileTypes;
        }

        /// <summary>
        /// The reverse of GetFileVersionDescriptiveText. It returns the first format whose text
        /// equals the given string exactly, or null for any text not produced by that method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Nullable<DGNFileFormat> GetDGNFileFormatByDescription(string Description)
        {
            System.Nullable<DGNFileFormat> se = null;

            foreach (DGNFileFormat FormatValue in (DGNFileFormat[])Enum.GetValues(typeof(DGNFileFormat)))
            {
                if (GetFileVersionDescriptiveText(FormatValue) == Description)
                {
                    se = FormatValue;
                    break;
                }
            }

            return se;
        }
    }
}
