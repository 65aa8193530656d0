/*
 * Validates a DXF export setting and then exports each selected Revit view and sheet to its own
 * DXF file, reporting every outcome as an event in an EventLoggingDS instead of throwing. Export
 * first calls ValidateSettings, which also resolves the output folder, and returns without
 * exporting if any Error was logged. Otherwise it builds one options object with
 * GetDXFExportOptions and collects the views with GetViewsToExport, which relies on
 * IsViewExplicitlyIncluded so that wildcard matches don't duplicate rows that name a view
 * directly. It then names, exports and optionally tidies up each view inside a transaction that is
 * rolled back at the end. ValidateSettings grades most findings as Error in ExportProcessing and
 * RunNowPrevalidation modes and as Warning in PlotAndExportConfigValidation mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;

using TELBEZO.Util.LoggingTools;
using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.RET.PlotterAndExporterData;
using Constants = TELBEZO.RET.PlotterAndExporterData.Constants;
using RevitView = global::Autodesk.Revit.DB.View;

namespace TELBEZO.RET.PlotterAndExporter {

    ///<summary>
    ///Provides supporting functions for Exporting to DXF.
    ///</summary>
    internal partial class ExportDXF {
        ///<summary>
        ///The export format handled by this class.
        ///</summary>
        const ExportFormat revitExportFormat = ExportFormat.DXF;

        #region Public Functions

        ///<summary>
        ///Gets whether Exporting to DXF is available in the currently loaded Revit version.
        ///</summary>
        ///<returns>
        ///true if Exporting to DXF is available, false if it is not available
        ///</returns>
        internal static bool IsDXFExportAvailable() {
            // The answer comes from the running Revit installation rather than from the setting.
            // ValidateSettings turns a false result into an Error or a Warning, depending on the
            // validation mode.
            return OptionalFunctionalityUtils.IsDXFExportAvailable();
        }

        ///<summary>
        ///Exports the Revit Project views and Revit sheets specified in a setting.
        ///</summary>
        ///<param name="setting">
        ///The setting that specifies the Revit Project views and Revit sheets to export
        ///</param>
        ///<param name="documentFunctions">
        ///Provides functions for interacting with the Revit document currently being processed
        ///</param>
        ///<param name="settingsFileInfo">
        ///Information about the PDF+ Settings File currently being processed
        ///</param>
        ///<param name="exportDocument">
        ///The document export currently being performed, used for the export date and time and for progress reporting
        ///</param>
        ///<returns>
        ///The events such as warnings and errors logged during the export
        ///</returns>
        internal static EventLoggingDS Export(PlotterAndExporterDS.ExportDXFSettingRow setting, RevitDocumentFunctions documentFunctions, string settingsFileInfo, ExportDocument exportDocument) {
            // Only setting, documentFunctions and exportDocument are checked here;
            // settingsFileInfo is not checked and is only passed on to ValidateSettings.
            if (setting == null) {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5530));
            }
            if (documentFunctions == null) {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5562));
            }
            if (exportDocument == null) {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5610));
            }

            // The global configuration row is reached through the DataSet that owns the setting
            // row. Single() throws InvalidOperationException unless PlotAndExportConfig holds
            // exactly one row. Its DateFormat and ReplaceInvalidFileCharsWith values drive file
            // naming for every view below.
            PlotterAndExporterDS.PlotAndExportConfigRow config = ((PlotterAndExporterDS)setting.Table.DataSet).PlotAndExportConfig.Single();
            // A fresh event log for this export; its EventLoggingDS is what the method returns on
            // every path, so callers learn about success, skipped views and failures only through
            // these events.
            EventLoggingDSFunctions eventLogging = new EventLoggingDSFunctions(Common.GetProductName(), true, true, true);
            // Every event logged by Export is tagged with this source, while ValidateSettings tags
            // its own events with a source built from the format's display name.
            String eventSource = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18242);
            eventLogging.AddEvent(SeverityLevel.Info, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5670), eventSource);
            String exportFolder = String.Empty;
            // Running in ExportProcessing mode also makes validation resolve exportFolder, and the
            // date-stamped and time-stamped subfolder options are applied only when no Error was
            // found before the output-directory step. The export's diagnosticsMode flag is passed
            // as the simulate argument.
            EventLoggingDS validationEvents = ValidateSettings(setting, SettingsValidationMode.ExportProcessing, documentFunctions, exportDocument.exportStartTime, settingsFileInfo, exportDocument.diagnosticsMode, out exportFolder);
            eventLogging.EventLoggingDS.Merge(validationEvents);
            // The validation events have already been merged into this log, so a single Error from
            // validation aborts the export before any transaction is opened and no file is
            // written. Warnings alone do not stop the export.
            if (eventLogging.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0) {
                return eventLogging.EventLoggingDS;
            }

            eventLogging.AddEvent(SeverityLevel.Info, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14160), eventSource);
            String message = String.Empty;
            Int32 viewIndex = 0;
            Int32 viewCount = 0;
            String viewDescription = String.Empty;
            String viewTypeName = String.Empty;
            DashboardDS.ViewTypeRow viewTypeRow = null;
            String progressMessage = String.Empty;
            // Revit's Export call takes a collection of ids. This list is cleared and refilled
            // with exactly one id per view, so each call writes one file under its own name.
            List<ElementId> viewIds = new List<ElementId>();
            String filePath = String.Empty;
            DXFExportOptions exportOptions = null;

            // All export work happens inside this transaction, which is rolled back once the work
            // finishes, so nothing changed in the document during the export is kept.
            using (Transaction transaction = new Transaction(documentFunctions.AccessDocument()))
            {
                transaction.Start(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5732) + ExportFormatUtils.GetDisplayName(revitExportFormat));

				try
				{
                    // The options are built once and reused for every view. Validation in
                    // ExportProcessing mode already logs an Error when this would be null, so
                    // Export returns early before reaching this point in that case.
                    exportOptions = GetDXFExportOptions(documentFunctions.AccessDocument(), setting);
                    ViewSet viewSet = null;
                    List<RevitView> views = null;
                    // Views come back in the setting's sort order, each at most once, and that
                    // order is the order in which files are exported and progress is reported.
                    GetViewsToExport(setting, documentFunctions, eventLogging, eventSource, out viewSet, out views);
					// An empty selection is logged as an Error rather than thrown, the loop is
					// skipped, and the finally block still reports 100 percent.
					if (views.Count == 0)
					{
                        eventLogging.AddEvent(SeverityLevel.Error, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5762), eventSource);
					}
					else
					{
                        viewCount = views.Count;
                        String fileName = String.Empty;
                        List<FileNamingParameter> namingParameters = null;
                        String customText1 = null;
                        String customText2 = null;
                        String separator = String.Empty;
                        bool appendDateTime = false;
                        
                        foreach (RevitView view in views)
						{
                            // The index is 1-based and is incremented before progress is reported,
                            // so the last view reports exactly 100.
                            viewIndex++;
                            // The dashboard lookup gives the display name of the view type; a type
                            // missing from that table gets a fixed fallback label, so the
                            // description is never left empty.
                            viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(view.ViewType);
                            if (viewTypeRow != null) {
                                viewTypeName = viewTypeRow.DisplayName;
                            }
                            else {
                                viewTypeName = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4228);
                            }
                            viewDescription = viewTypeName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4260) + view.Name;
							if (view.ViewType == ViewType.DrawingSheet)
							{
                                // Sheets and other views use different progress wording, but both
                                // pass the same description, position and total as format
                                // arguments.
                                progressMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5864), viewDescription, viewIndex, viewCount);
							}
							else
							{
                                progressMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5956), viewDescription, viewIndex, viewCount);
							}
                            // The progress value is 10 + 90 * viewIndex / viewCount in integer
                            // arithmetic, with the multiplication done first. For 3 views this
                            // gives 40, 70 and 100; for 7 views the first view gives 10 + 90 / 7 =
                            // 22. A true result is treated as a user cancel: a Warning is logged
                            // and the loop stops, leaving files already written in place.
                            if (exportDocument.ReportProgress(progressMessage, 10 + 90 * viewIndex / viewCount, null, null))
							{
                                eventLogging.AddEvent(SeverityLevel.Warning, Common.GUIInformativeMessageConstant_AutomatedExportUserCanceledMsg, eventSource);
								break;
							}
							// Sheets and views each have their own naming scheme. The branch picks
							// the parameter list, the two custom texts, the separator and the
							// append-date flag that belong to the kind of view being exported.
							if (view.ViewType == ViewType.DrawingSheet)
							{
                                namingParameters = setting.GetExportDXFSheetFileNamingParameters(true);
                                customText1 = setting.SheetFileNameCustomText1;
                                customText2 = setting.SheetFileNameCustomText2;
                                separator = setting.SheetFileNameSeparator;
                                appendDateTime = setting.SheetFileNameAppendDateTime;
							}
							else
							{
                                namingParameters = setting.GetExportDXFViewFileNamingParameters(true);
                                customText1 = setting.ViewFileNameCustomText1;
                                customText2 = setting.ViewFileNameCustomText2;
                                separator = setting.ViewFileNameSeparator;
                                appendDateTime = setting.ViewFileNameAppendDateTime;
							}
                            // The values for this view are loaded into the same namingParameters
                            // list that BuildValidFileName reads on the next line, so this call
                            // has to come first for the name to reflect the current view rather
                            // than the previous one.
                            documentFunctions.AddParameterValuesToCache(namingParameters, view, customText1, customText2, config.DateFormat);
                            // The extension comes from the export format, and characters that are
                            // invalid in file names are replaced with the configured replacement
                            // text. For example, a sheet named with a slash gets that character
                            // replaced before the name is combined with the export folder.
                            fileName = Common.BuildValidFileName(namingParameters, separator, ExportFormatUtils.GetFileExtension(revitExportFormat), appendDateTime, config.DateFormat, config.ReplaceInvalidFileCharsWith, true);
                            filePath = Path.Combine(exportFolder, fileName);
                            viewIds.Clear();
                            viewIds.Add(view.Id);
							// An existing file at the target path only produces a Warning; the
							// export of this view still goes ahead.
							if (File.Exists(filePath))
							{
                                message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6046), filePath);
                                eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
							}
							if (view.ViewType == ViewType.DrawingSheet)
							{
								message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6142), viewDescription, filePath);
							}
							else
							{
                                message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6234), viewDescription, filePath);
							}
                            eventLogging.AddEvent(SeverityLevel.Info, message, eventSource);
							try
							{
								// In diagnostics mode the Revit Export call is skipped, yet the
								// Success event below is still logged, so a dry run lists every
								// file that would have been written.
								if (!exportDocument.diagnosticsMode)
								{
                                    documentFunctions.AccessDocument().Export(exportFolder, fileName, viewIds, exportOptions);
								}

                                // The Info message announced above is reworded by two text
                                // replacements and logged again with Success severity for the same
                                // view and path.
                                message = message.Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6468), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6490));
                                message = message.Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6510), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6538));
                                eventLogging.AddEvent(SeverityLevel.Success, message, eventSource);
							}
							catch (Exception exportException)
							{
                                message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6564), filePath, exportException.Message);
                                eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
							}

							// When the setting asks for it, a companion file with the same base
							// name and a fixed extension is removed from the export folder. For
							// example, an export to Out\A101.dxf looks for Out\A101 with that
							// extension. This runs even when the export failed or was skipped in
							// diagnostics mode, and a failed delete is logged as an Error without
							// stopping the loop.
							if (setting.DeletePCPFiles)
							{
                                String pcpFilePath = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17546));
								if (File.Exists(pcpFilePath))
								{
									try {
										File.Delete(pcpFilePath);
									} catch (Exception deleteException)
									{
                                        message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17558), pcpFilePath, deleteException.Message);
                                        eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
									}
								}
							}
						}
					}
                }
				catch (Exception ex)
				{
                    message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6660), ex.Message);
                    eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
                }
				finally
				{
                    // Runs on success, on error and after a cancel, so the progress display always
                    // finishes at 100. The cancel flag this call returns is not used.
                    exportDocument.ReportProgress(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6762), 100, null, null);
                }
                // The rollback runs after the try block has completed or been handled, so the
                // transaction never commits.
                transaction.RollBack();
            }
            return eventLogging.EventLoggingDS;
        }
        #endregion Public Functions

        #region Private Functions

        ///<summary>
        ///Gets the Revit Project views and Revit sheets specified in a setting.
        ///</summary>
        ///<param name="setting">
        ///The setting that specifies the Revit Project views and Revit sheets to get
        ///</param>
        ///<param name="documentFunctions">
        ///Provides functions for interacting with the Revit document currently being processed
        ///</param>
        ///<param name="eventLogging">
        ///Provides functions for tracking and logging events such as warnings and errors
        ///</param>
        ///<param name="eventSource">
        ///The source under which events are logged
        ///</param>
        ///<param name="viewSet">
        ///The Revit Project views and Revit sheets specified by the setting
        ///</param>
        ///<param name="views">
        ///The list of Revit Project views and Revit sheets specified by the setting
        ///</param>
        private static void GetViewsToExport(PlotterAndExporterDS.ExportDXFSettingRow setting, RevitDocumentFunctions documentFunctions, EventLoggingDSFunctions eventLogging, String eventSource, out ViewSet viewSet, out List<RevitView> views) {
            // Only setting, documentFunctions and eventLogging are checked; eventSource may be any
            // string.
            if (setting == null) {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6802));
            }
            if (documentFunctions == null) {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5562));
            }
            if (eventLogging == null) {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6840));
            }

            // Both outputs start empty on every call. AddViewToPrintSet is handed both the set and
            // the list, and the list is used to detect duplicates through IsViewInExportList.
            viewSet = new ViewSet();
            views = new List<RevitView>();
            DashboardDS.ProjectViewRow projectViewRow = null;
            ViewType viewType = ViewType.Undefined;
            DashboardDS.ViewTypeRow viewTypeRow = null;
            String notFoundMessage = String.Empty;
            String foundMessage = String.Empty;
            // Rows are processed in their sort order, so the position of each row decides where
            // its views appear in the export order.
            foreach (PlotterAndExporterDS.ExportDXFViewRow viewRow in setting.GetExportDXFViewRowsBySortOrder())
            {
                // Rows that are not included are skipped entirely, so they neither add views nor
                // log events.
                if (viewRow.IncludeInExport)
                {
                    viewType = (ViewType)viewRow.ViewType;
                    viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(viewType);
                    // Each row is one of three kinds: an explicit name, a wildcard pattern, or the
                    // name of a Revit view/sheet set. The explicit kind is handled here and the
                    // other two in the else branch.
                    if (!viewRow.IsNameWildcard && !viewRow.IsNameViewSheetSet)
                    {
                        projectViewRow = null;
                        foundMessage = String.Empty;
						if (viewRow.ViewType == (int)ViewType.DrawingSheet)
						{
							// A sheet is identified by both its name and its sheet number, so two
							// sheets with the same name but different numbers are not confused.
							projectViewRow = documentFunctions.SheetCalledBy(viewRow.Name, viewRow.SheetNumber);
                            String sheetDescription = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6850), viewRow.SheetNumber, viewRow.Name);
                            notFoundMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6872), sheetDescription);
                            foundMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6946), sheetDescription);
						}
						else
						{
							// A non-sheet view is identified by its name together with its view
							// type, so a floor plan and a ceiling plan with the same name remain
							// distinct.
							projectViewRow = documentFunctions.WorkingViewCalledBy(viewRow.Name, viewType);
                            // A view type missing from the lookup table gets the same label as in
                            // the export loop.
                            notFoundMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7002), viewTypeRow != null ? viewTypeRow.DisplayName : fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4228), viewRow.Name);
                            foundMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7094), viewTypeRow != null ? viewTypeRow.DisplayName : fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4228), viewRow.Name);
						}
						// A missing view is only a Warning here, so the remaining rows are still
						// processed; Export reports an Error only when no view at all is
						// collected.
						if (projectViewRow == null)
						{
							eventLogging.AddEvent(SeverityLevel.Warning, notFoundMessage, eventSource);
						}
						else if (!ProjectViewRowUtils.IsViewInExportList(documentFunctions, projectViewRow, views) && ProjectViewRowUtils.AddViewToPrintSet(projectViewRow, viewSet, views, documentFunctions.AccessDocument(), true, eventLogging, eventSource))
						{
                            eventLogging.AddEvent(SeverityLevel.Info, foundMessage, eventSource);
						}
                    }
                    else
                    {
                        // This label describes the selection kind in the summary messages;
                        // sheet-set rows replace it, while wildcard rows keep it.
                        String selectionKind = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7168);
                        List<DashboardDS.ProjectViewRow> matchingRows = null;
                        if (viewRow.IsNameWildcard)
                        {
                            // The typed row throws StrongTypingException when a DBNull column is
                            // read directly, so each optional filter is read only after its
                            // Is...Null check and otherwise stays null.
                            int? wildcardViewType = null;
							if (!viewRow.IsWildcardViewTypeNull())
							{
								wildcardViewType = viewRow.WildcardViewType;
							}
                            int? wildcardDiscipline = null;
							if (!viewRow.IsWildcardViewDisciplineNull())
							{
								wildcardDiscipline = viewRow.WildcardViewDiscipline;
							}
							// A wildcard is resolved against sheets when either the row's own type
							// or its wildcard type is a drawing sheet. The sheet query takes no
							// view type, only the discipline and revision and parameter filters.
							if (viewRow.ViewType == (int)ViewType.DrawingSheet || (wildcardViewType.HasValue && wildcardViewType.Value == (int)ViewType.DrawingSheet))
							{
                                notFoundMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7202), viewRow.WildcardDescription);
								matchingRows = documentFunctions.SheetsCalledBy(revitExportFormat, viewRow.Name, wildcardDiscipline, viewRow.IsWildcardCaseSensitive, true, viewRow.WildcardFilterByRevisionSequences, viewRow.WildcardRevisionCustomSequences, viewRow.WildcardRevisionHighestIssued, viewRow.WildcardRevisionHighestDefined, viewRow.WildcardParameterFilterSettings, documentFunctions.AccessDocument());
							}
							else
							{
                                notFoundMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7292), viewRow.WildcardDescription);
								matchingRows = documentFunctions.WorkingViewsCalledBy(revitExportFormat, viewRow.Name, wildcardViewType, wildcardDiscipline, viewRow.IsWildcardCaseSensitive, true, viewRow.WildcardFilterByRevisionSequences, viewRow.WildcardRevisionCustomSequences, viewRow.WildcardRevisionHighestIssued, viewRow.WildcardRevisionHighestDefined, viewRow.WildcardParameterFilterSettings, documentFunctions.AccessDocument());
							}
                        }
                        else if (viewRow.IsNameViewSheetSet)
                        {
                            selectionKind = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7380);
                            notFoundMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7412), viewRow.Name);
                            bool viewSheetSetFound;
                            // The found flag is not used here because an unknown set and an empty
                            // set are both handled by the count check below.
                            matchingRows = documentFunctions.WorkingViewsCalledBy(viewRow.Name, revitExportFormat, out viewSheetSetFound);
                        }
                        // No match is a Warning, so the rows after this one are still processed.
                        if (matchingRows.Count == 0)
                        {
                            eventLogging.AddEvent(SeverityLevel.Warning, notFoundMessage, eventSource);
                        }
                        else
                        {
                            List<DashboardDS.ProjectViewRow> rowsToAdd = new List<DashboardDS.ProjectViewRow>();
                            // Candidates named by an included explicit row are left for that row,
                            // so they take that row's position in the order; views already
                            // collected are skipped. For example, if a wildcard matches A, B and C
                            // and a later explicit row names B, only A and C are added here and B
                            // is added when its own row is reached.
                            foreach (DashboardDS.ProjectViewRow candidate in matchingRows)
                            {
                                if (!IsViewExplicitlyIncluded(candidate, setting.GetExportDXFViewRows()) && !ProjectViewRowUtils.IsViewInExportList(documentFunctions, candidate, views))
                                {
                                    rowsToAdd.Add(candidate);
                                }
                            }
                            // Matches existed but all of them were filtered out, so a Warning
                            // names the pattern and the selection kind.
                            if (rowsToAdd.Count == 0)
                            {
                                notFoundMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7532), viewRow.WildcardDescription, selectionKind);
                                eventLogging.AddEvent(SeverityLevel.Warning, notFoundMessage, eventSource);
                            }
                            else
                            {
                                // A summary Info event is logged first, and then one Info event
                                // follows for each view that was actually added.
                                notFoundMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7726), viewRow.WildcardDescription, selectionKind);
                                eventLogging.AddEvent(SeverityLevel.Info, notFoundMessage, eventSource);
                                foreach (DashboardDS.ProjectViewRow row in rowsToAdd)
                                {
                                    // The row's view type display name is read in the message
                                    // below, so each returned row is expected to carry a linked
                                    // ViewTypeRow.
                                    if (ProjectViewRowUtils.AddViewToPrintSet(row, viewSet, views, documentFunctions.AccessDocument(), true, eventLogging, eventSource))
                                    {
                                        notFoundMessage = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7860), row.Name, row.ViewTypeRow.DisplayName);
                                        eventLogging.AddEvent(SeverityLevel.Info, notFoundMessage, eventSource);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        ///<summary>
        ///Gets whether a Revit Project view or a Revit sheet is explicitly listed by name and included in the export.
        ///</summary>
        ///<param name="projectViewRow">
        ///The Revit Project view or Revit sheet
        ///</param>
        ///<param name="viewRows">
        ///The Revit Project views and Revit sheets listed in the setting.
        ///</param>
        ///<returns>
        ///true if the Revit Project view or Revit sheet is explicitly listed and included, false otherwise
        ///</returns>
        private static bool IsViewExplicitlyIncluded(DashboardDS.ProjectViewRow projectViewRow, PlotterAndExporterDS.ExportDXFViewRow[] viewRows) {
            // Both arguments are required; a null array throws instead of being treated as empty.
            if (projectViewRow == null) {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7892));
            }
            if (viewRows == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7924));
            }

            foreach (PlotterAndExporterDS.ExportDXFViewRow viewRow in viewRows)
            {
                // A row counts only when it is not a wildcard, is included, has the same view type
                // id and has exactly the same name; InvariantCulture comparison is case-sensitive,
                // so Level 1 does not match level 1. An explicit row that is excluded does not
                // stop a wildcard from adding the view.
                if (!viewRow.IsNameWildcard && viewRow.Name.Equals(projectViewRow.Name, StringComparison.InvariantCulture) && viewRow.ViewType == projectViewRow.ViewTypeID && viewRow.IncludeInExport)
                {
                    // The first matching row is enough; the remaining rows are not examined.
                    return true;
                }
            }
            return false;
        }
        #endregion Private Functions

        #region Internal Functions

        ///<summary>
        ///Validates the settings and options that specify how to export Revit Project views and Revit sheets to DXF.
        ///</summary>
        ///<param name="setting">
        ///The setting that specifies the Revit Project views and Revit sheets to export.
        ///</param>
        ///<param name="mode">
        ///Specifies the validation mode to use.
        ///</param>
        ///<param name="documentFunctions">
        ///Provides functions for interacting with the Revit document currently being processed
        ///</param>
        ///<param name="exportDateTime">
        ///The date and time the export operations are being performed
        ///</param>
        ///<param name="settingsFileInfo">
        ///Information about the PDF+ Settings File currently being processed
        ///</param>
        ///<param name="simulate">
        ///true if the export operations are simulated rather than performed
        ///</param>
        ///<param name="exportFolder">
        ///The export folder name that will be used when exporting
        ///</param>
        ///<returns>
        ///The events such as warnings and errors logged during the validation
        ///</returns>
        internal static EventLoggingDS ValidateSettings(PlotterAndExporterDS.ExportDXFSettingRow setting, SettingsValidationMode mode, RevitDocumentFunctions documentFunctions, DateTime exportDateTime, String settingsFileInfo, bool simulate, out String exportFolder) {
            // setting and documentFunctions are required; settingsFileInfo and the other arguments
            // are passed through unchecked.
            if (setting == null) {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6802));
            }
            if (documentFunctions == null) {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5562));
            }

            // The folder stays null until ValidateOutputDirectory sets it at the end; any early
            // return from the switch leaves it null.
            exportFolder = null;
            // These two logger flags are turned on only in ExportProcessing mode, matching the
            // flags Export uses for its own logger.
            bool exportProcessingOptionA = false;
            bool exportProcessingOptionB = false;
            if (mode == SettingsValidationMode.ExportProcessing)
            {
                exportProcessingOptionA = true;
                exportProcessingOptionB = true;
            }

            EventLoggingDSFunctions eventLogging = new EventLoggingDSFunctions(Common.GetProductName(), true, exportProcessingOptionA, exportProcessingOptionB);
            // Validation events carry their own source, built from the format's display name, so
            // they can be told apart from the events Export logs.
            String eventSource = ExportFormatUtils.GetDisplayName(revitExportFormat) + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7962);
            String message = null;
            int viewCount = 0;
            int sheetCount = 0;
            int? wildcardViewType = null;
            int? wildcardDiscipline = null;

            // All three listed modes share the selection checks. Any other mode skips straight to
            // the export-settings, file-naming and folder checks below.
            switch(mode){
                case SettingsValidationMode.PlotAndExportConfigValidation:
                case SettingsValidationMode.ExportProcessing:
                case SettingsValidationMode.RunNowPrevalidation: {
                    // A setting that is not included returns an empty log at once, skipping every
                    // later check, and exportFolder is left null.
                    if (!setting.IncludeInExport) {
                        return eventLogging.EventLoggingDS;
                    }
                    // A Revit installation without DXF support blocks a real run or a run-now
                    // check with an Error, but only warns while the configuration is being edited.
                    if (!IsDXFExportAvailable())
                    {
                        message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18270);
                        if (mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation)
                        {
                            eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
                        }
                        else if (mode == SettingsValidationMode.PlotAndExportConfigValidation)
                        {
                            eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                        }
                    }
                    // A setting with no rows at all is an Error in all three modes, whatever their
                    // include flags.
                    if (setting.GetExportDXFViewRows().Length == 0)
                    {
                        message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8114);
                        eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
                    }

                    // The loop counts how many views the rows would resolve to: an explicit row
                    // that is found adds one, and a wildcard row adds the number of its matches.
                    // The counts are not deduplicated, so only the zero test at the end relies on
                    // them.
                    foreach (PlotterAndExporterDS.ExportDXFViewRow viewRow in setting.GetExportDXFViewRowsForViews(true))
                    {
                        if (!viewRow.IsNameWildcard)
                        {
                            if(documentFunctions.WorkingViewCalledBy(viewRow.Name, (ViewType)viewRow.ViewType) == null)
                            {
                                String viewTypeName = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4228);
                                // The lookup here is by numeric ID rather than by ViewType as in
                                // Export, and the same fallback label is kept when no row is
                                // found.
                                DashboardDS.ViewTypeRow viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(viewRow.ViewType);
                                if (viewTypeRow != null)
                                {
                                    viewTypeName = viewTypeRow.DisplayName;
                                }
                                message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8246), viewRow.Name, viewTypeName);
                                eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                            }
                            else
                            {
                                viewCount++;
                            }
                        }
                        else
                        {
                            String wildcardViewTypeName = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8434);
                            if (viewRow.IsWildcardViewTypeNull()) {
                                wildcardViewType = null;
                            }
                            else
                            {
                                wildcardViewType = viewRow.WildcardViewType;
                                // A wildcard view type of 0 skips the name lookup and keeps the
                                // default label, while the value 0 is still passed on to the query
                                // as the type filter.
                                if (wildcardViewType.Value != 0)
                                {
                                    DashboardDS.ViewTypeRow wildcardViewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(wildcardViewType.Value);
                                    if (wildcardViewTypeRow != null) {
                                        wildcardViewTypeName = wildcardViewTypeRow.DisplayName;
                                    }
                                }
                            }
                            String wildcardDisciplineName = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8470);
                            if (viewRow.IsWildcardViewDisciplineNull()) {
                                wildcardDiscipline = null;
                            }
                            else
                            {
                                wildcardDiscipline = viewRow.WildcardViewDiscipline;
                                DashboardDS.ViewDisciplineRow disciplineRow = Common.GetRevitPrintSchedulingDashboardDS().ViewDiscipline.FindByID(wildcardDiscipline.Value);
                                if (disciplineRow != null) {
                                    wildcardDisciplineName = disciplineRow.DisplayName;
                                }
                            }
                            // Wildcard view rows are counted through the working-view query using
                            // the type and discipline filters read above.
                            List<DashboardDS.ProjectViewRow> matchingViews = documentFunctions.WorkingViewsCalledBy(revitExportFormat, viewRow.Name, wildcardViewType, wildcardDiscipline, viewRow.IsWildcardCaseSensitive, true, viewRow.WildcardFilterByRevisionSequences, viewRow.WildcardRevisionCustomSequences, viewRow.WildcardRevisionHighestIssued, viewRow.WildcardRevisionHighestDefined, viewRow.WildcardParameterFilterSettings, documentFunctions.AccessDocument());
                            viewCount += matchingViews.Count;
                            if (matchingViews.Count == 0)
                            {
                                message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8518), viewRow.Name, wildcardViewTypeName, wildcardDisciplineName);
                                eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                            }
                        }
                    }
                    foreach (PlotterAndExporterDS.ExportDXFViewRow sheetRow in setting.GetExportDXFViewRowsForSheets(true))
                    {
                        if (!sheetRow.IsNameWildcard)
                        {
                            if(documentFunctions.SheetCalledBy(sheetRow.Name, sheetRow.SheetNumber) == null)
                            {
                                message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8676), sheetRow.SheetNumber, sheetRow.Name);
                                eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                            }
                            else
                            {
                                sheetCount++;
                            }
                        }
                        else
                        {
                            // The sheet wildcard query is always given a null discipline here, so
                            // a discipline left over from a previous view row cannot leak into it.
                            wildcardDiscipline = null;
                            List<DashboardDS.ProjectViewRow> matchingSheets = documentFunctions.SheetsCalledBy(revitExportFormat, sheetRow.Name, wildcardDiscipline, sheetRow.IsWildcardCaseSensitive, true, sheetRow.WildcardFilterByRevisionSequences, sheetRow.WildcardRevisionCustomSequences, sheetRow.WildcardRevisionHighestIssued, sheetRow.WildcardRevisionHighestDefined, sheetRow.WildcardParameterFilterSettings, documentFunctions.AccessDocument());
                            sheetCount += matchingSheets.Count;
                            if (matchingSheets.Count == 0)
                            {
                                message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8850), sheetRow.Name);
                                eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                            }
                        }
                    }
                    // For view/sheet sets, an unknown set name is a Warning. A set that is found
                    // has its members split by ViewTypeID into sheets and views for the totals.
                    foreach (PlotterAndExporterDS.ExportDXFViewRow viewSheetSetRow in setting.GetExportDXFViewRowsForViewSheetSets(true))
                    {
                        bool viewSheetSetFound;
                        List<DashboardDS.ProjectViewRow> viewSheetSetViews = documentFunctions.WorkingViewsCalledBy(viewSheetSetRow.Name, revitExportFormat, out viewSheetSetFound);
                        if (!viewSheetSetFound)
                        {
                            message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8992), viewSheetSetRow.Name);
                            eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                        }
                        else
                        {
                            foreach (DashboardDS.ProjectViewRow projectView in viewSheetSetViews)
                            {
                                if (projectView.ViewTypeID == (int)ViewType.DrawingSheet)
                                {
                                    sheetCount++;
                                }
                                else
                                {
                                    viewCount++;
                                }
                            }
                        }
                    }
                    // When nothing resolves, for example two explicit views that are both missing
                    // and a wildcard with no matches, both totals are 0. That is an Error for a
                    // real run or a run-now check and a Warning during configuration.
                    if (viewCount == 0 && sheetCount == 0)
                    {
                        message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9072);
                        if (mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation)
                        {
                            eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
                        }
                        else
                        {
                            eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                        }
                    }
                    break;
                }
            }

            // From here on the checks run in every mode. A blank export-settings name is an Error
            // in all modes because no options can be built from it.
            if (String.IsNullOrWhiteSpace(setting.RevitExportDWGDXFSettingsName))
            {
                eventLogging.AddEvent(SeverityLevel.Error, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17752), eventSource);
            }
            else if (GetDXFExportOptions(documentFunctions.AccessDocument(), setting) == null)
            {
                message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9286), setting.RevitExportDWGDXFSettingsName);
                if (mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation)
                {
                    eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
                }
                else
                {
                    eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                }
            }
            else if (setting.RevitExportDWGDXFSettingsName == Constants.CUSTOM_EXPORTSETTINGS_NAME)
            {
                if (!String.IsNullOrWhiteSpace(setting.CustomSettingHatchPatternsFileName) && !File.Exists(setting.CustomSettingHatchPatternsFileName))
                {
                    message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17826), setting.CustomSettingHatchPatternsFileName);
                    if (mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation)
                    {
                        eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
                    }
                    else
                    {
                        eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                    }
                }
                if (!String.IsNullOrWhiteSpace(setting.CustomSettingLinetypesFileName) && !File.Exists(setting.CustomSettingLinetypesFileName))
                {
                    message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17948), setting.CustomSettingLinetypesFileName);
                    if (mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation)
                    {
                        eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
                    }
                    else
                    {
                        eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                    }
                }
                // The helper returns error text rather than a flag; an empty or whitespace result
                // means the layer mapping is acceptable.
                String layerMappingError = VectorExportCustomSettingsUtils.ValidateCustomInputFile(setting.CustomSettingLayerMapping, false);
                if (!String.IsNullOrWhiteSpace(layerMappingError))
                {
                    if (mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation)
                    {
                        eventLogging.AddEvent(SeverityLevel.Error, layerMappingError, eventSource);
                    }
                    else
                    {
                        eventLogging.AddEvent(SeverityLevel.Warning, layerMappingError, eventSource);
                    }
                }
            }

            // Each naming scheme is satisfied either by appending the date and time or by at least
            // one naming parameter. A missing view scheme is an Error only when included view rows
            // exist, and a Warning otherwise. For example, a sheet-only setting without view
            // naming parameters gets a Warning and still passes if sheet naming is set.
            bool hasFileNaming = false;
            if (setting.ViewFileNameAppendDateTime)
            {
                hasFileNaming = true;
            }
            else if (setting.GetExportDXFViewFileNameParameterRows().Length == 0)
            {
                message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9658);
                if ((mode == SettingsValidationMode.PlotAndExportConfigValidation || mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation) && setting.GetExportDXFViewRowsForViews(true).Count > 0)
                {
                    eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
                }
                else
                {
                    eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                }
            }
            else
            {
                hasFileNaming = true;
            }

            // Sheet naming follows the same rule as view naming, measured against included sheet
            // rows.
            if (setting.SheetFileNameAppendDateTime)
            {
                hasFileNaming = true;
            }
            else if (setting.GetExportDXFSheetFileNameParameterRows().Length == 0)
            {
                message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9828);
                if ((mode == SettingsValidationMode.PlotAndExportConfigValidation || mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation) && setting.GetExportDXFViewRowsForSheets(true).Count > 0)
                {
                    eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
                }
                else
                {
                    eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
                }
            }
            else
            {
                hasFileNaming = true;
            }

            // If neither scheme names its files, every export would lack a usable file name, so
            // this is an Error in every mode.
            if (!hasFileNaming) {
                message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10000);
                eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
            }

            // Custom text slots must hold non-blank text, otherwise an Error is logged in every
            // mode. Other view naming parameters are checked through the project-parameter check
            // and project information parameters through the standard project information check;
            // when a check returns false, an event is logged as Error in a real run or a run-now
            // check and as Warning otherwise.
            List <PlotterAndExporterDS.ExportDXFViewFileNameParameterRow> viewNameParameters = setting.GetExportDXFViewFileNameParameterRows().ToList();
            if (viewNameParameters.Count > 0)
            {
                foreach (PlotterAndExporterDS.ExportDXFViewFileNameParameterRow parameterRow in viewNameParameters)
                {
					if (parameterRow.IsCustomText1)
					{
						if (String.IsNullOrWhiteSpace(setting.ViewFileNameCustomText1))
						{
                            message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10212), parameterRow.ParameterName);
                            eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
						}
					}
					else if (parameterRow.IsCustomText2)
					{
						if (String.IsNullOrWhiteSpace(setting.ViewFileNameCustomText2))
						{
                            message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10212), parameterRow.ParameterName);
                            eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
						}
					}
					else if (!parameterRow.IsProjectInformationParameter)
					{
						if (!documentFunctions.ProjectSheetFileNamingProjectParameterNotAvailable(parameterRow.ParameterName))
						{
                            message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10404), parameterRow.ParameterName);
							if (mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation)
							{
                                eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
							}
							else
							{
                                eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
							}
						}
					}
					else if (!documentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(parameterRow.ParameterName))
					{
                        message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10560), parameterRow.ParameterName);
						if (mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation)
						{
                            eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
						}
						else
						{
                            eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
						}
					}
				}
			}
            // Sheet naming parameters follow the same rules, except that non-project-information
            // parameters go through the template-sheet check instead of the project-sheet check.
            List<PlotterAndExporterDS.ExportDXFSheetFileNameParameterRow> sheetNameParameters = setting.GetExportDXFSheetFileNameParameterRows().ToList();
            if (sheetNameParameters.Count > 0) {
                foreach(PlotterAndExporterDS.ExportDXFSheetFileNameParameterRow parameterRow in sheetNameParameters)
                {
					if (parameterRow.IsCustomText1)
					{
						if (String.IsNullOrWhiteSpace(setting.SheetFileNameCustomText1))
						{
                            message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10744), parameterRow.ParameterName);
                            eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
						}
					}
					else if (parameterRow.IsCustomText2)
					{
						if (String.IsNullOrWhiteSpace(setting.SheetFileNameCustomText2))
						{
                            message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10744), parameterRow.ParameterName);
                            eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
						}
					}
					else if (!parameterRow.IsProjectInformationParameter)
					{
						if (!documentFunctions.TemplateSheetFileNamingProjectParameterNotAvailable(parameterRow.ParameterName))
						{
                            message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10938), parameterRow.ParameterName);
							if (mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation)
							{
                                eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
							}
							else
							{
                                eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
							}
						}
					}
					else if (!documentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(parameterRow.ParameterName))
					{
                        message = String.Format(CultureInfo.InvariantCulture, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11098), parameterRow.ParameterName);
						if (mode == SettingsValidationMode.ExportProcessing || mode == SettingsValidationMode.RunNowPrevalidation)
						{
                            eventLogging.AddEvent(SeverityLevel.Error, message, eventSource);
						}
						else
						{
                            eventLogging.AddEvent(SeverityLevel.Warning, message, eventSource);
						}
					}
				}
			}

            // Outside ExportProcessing mode, and in ExportProcessing mode when an Error was
            // already logged, the date-stamped and time-stamped subfolder flags are passed as
            // false. Only a clean export run applies the setting's subfolder choices when
            // resolving exportFolder.
            if (mode != SettingsValidationMode.ExportProcessing)
            {
                CommonExportFormatValidation.ValidateOutputDirectory(setting.ExportToFolder, false, false, exportDateTime, setting.PlotAndExportConfigRow.DateFormat, mode, eventLogging, eventSource, settingsFileInfo, simulate, out exportFolder);
            }
            else if (eventLogging.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
            {
                CommonExportFormatValidation.ValidateOutputDirectory(setting.ExportToFolder, false, false, exportDateTime, setting.PlotAndExportConfigRow.DateFormat, mode, eventLogging, eventSource, settingsFileInfo, simulate, out exportFolder);
            }
            else {
                CommonExportFormatValidation.ValidateOutputDirectory(setting.ExportToFolder, setting.CreateDateStampedSubfolder, setting.CreateTimeStampedSubfolder, exportDateTime, setting.PlotAndExportConfigRow.DateFormat, mode, eventLogging, eventSource, settingsFileInfo, simulate, out exportFolder);
            }
			// The returned log holds only validation events; Export merges them into its own log.
			return eventLogging.EventLoggingDS;
		}

        ///<summary>
        ///Gets a DXFExportOptions object configured to the settings specified.
        ///</summary>
        ///<param name="document">
        ///The Revit document
        ///</param>
        ///<param name="setting">
        ///The setting specifying the options to use
        ///</param>
        ///<returns>
        ///The configured object, or null if no matching export settings exist
        ///</returns>
        internal static DXFExportOptions GetDXFExportOptions(Document document, PlotterAndExporterDS.ExportDXFSettingRow setting)
        {
            // A blank settings name yields null, which ValidateSettings reports as an Error.
            if (String.IsNullOrWhiteSpace(setting.RevitExportDWGDXFSettingsName)) {
                return null;
            }

            // The reserved custom name builds the options from the setting's own columns instead
            // of from a saved settings element in the document.
            if (setting.RevitExportDWGDXFSettingsName == Constants.CUSTOM_EXPORTSETTINGS_NAME)
            {
                DXFExportOptions options = new DXFExportOptions();
				if (setting != null)
				{
					options.ExportingAreas = setting.CustomSettingExportingAreas;
					options.MarkNonplotLayers = setting.CustomSettingMarkNonplotLayers;
					options.NonplotSuffix = setting.CustomSettingNonplotSuffix;
					options.HideScopeBox = setting.CustomSettingHideScopeBoxes;
					options.HideReferencePlane = setting.CustomSettingHideReferencePlanes;
					options.HideUnreferenceViewTags = setting.CustomSettingHideUnreferencedViewTags;
					options.PreserveCoincidentLines = setting.CustomSettingPreserveCoincidentLines;
					// The enum properties are cast directly from stored integers, so the stored
					// values must use Revit's enum numbering for these casts to give the intended
					// choices.
					options.TargetUnit = (ExportUnit)setting.CustomSettingTargetUnitEnumValue;
					options.SharedCoords = setting.CustomSettingSharedCoords;
					options.ExportOfSolids = (SolidGeometry)setting.CustomSettingExportOfSolidsEnumValue;
					options.TextTreatment = (TextTreatment)setting.CustomSettingTextTreatmentEnumValue;
					options.HatchPatternsFileName = setting.CustomSettingHatchPatternsFileName;
					options.LineScaling = (LineScaling)setting.CustomSettingLineScalingEnumValue;
					options.LinetypesFileName = setting.CustomSettingLinetypesFileName;
					options.PropOverrides = (PropOverrideMode)setting.CustomSettingPropOverrideEnumValue;
					options.LayerMapping = setting.CustomSettingLayerMapping;
                    // The conversion is shared with DWG export. When it yields no value,
                    // FileVersion keeps whatever default DXFExportOptions was created with.
                    ACADVersion? fileVersion = ExportDWG.ConvertToACADVersion(setting.CustomSettingAutoCADFileVersionEnumValue);
					if (fileVersion.HasValue)
					{
						options.FileVersion = fileVersion.Value;
					}
				}
				else
				{
					options.ExportingAreas = false;
					options.MarkNonplotLayers = true;
					options.NonplotSuffix = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18062);
					options.HideScopeBox = true;
					options.HideReferencePlane = true;
					options.HideUnreferenceViewTags = true;
					options.PreserveCoincidentLines = false;
					options.TargetUnit = ExportUnit.Inch;
					options.SharedCoords = false;
					options.ExportOfSolids = SolidGeometry.Polymesh;
					options.TextTreatment = TextTreatment.Exact;
					options.HatchPatternsFileName = "";
					options.LineScaling = LineScaling.PaperSpace;
					options.LinetypesFileName = "";
					options.PropOverrides = PropOverrideMode.ByEntity;
					options.LayerMapping = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11318);
				}
                return options;
            }

            // Otherwise the document's saved ExportDWGSettings elements are searched for an exact,
            // case-sensitive name match. The first match supplies its DXF options, and when
            // nothing matches the method returns null, which ValidateSettings reports.
            ElementClassFilter filter = new ElementClassFilter(typeof(ExportDWGSettings));
            foreach (ExportDWGSettings exportSettings in new FilteredElementCollector(document).WherePasses(filter))
            {
                if (exportSettings.Name == setting.RevitExportDWGDXFSettingsName)
                {
                    return exportSettings.GetDXFExportOptions();
                }
            }
            return null;
        }
        #endregion Internal Functions
    }
}
