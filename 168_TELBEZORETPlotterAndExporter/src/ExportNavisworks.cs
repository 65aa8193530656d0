/*
 * Exports a Revit document to Navisworks as described by one settings row, and checks those
 * settings beforehand. ValidateExportAlgorithmSettings first runs ValidateExportSettings in
 * export-processing mode, which also yields the output folder, and it stops if that produced any
 * failure. Otherwise it exports either the whole model to one file, when no view rows are
 * included, or one file per view gathered by ValidateExportNavisworksViewRows, reporting progress
 * and stopping on cancel. Outcomes are recorded as events in a returned log; only null arguments
 * are thrown. The enum helpers map stored integers and readable names onto Revit's Navisworks
 * coordinate and parameter enums, and s_exportFormat is shared by all of them.
 */
namespace TELBEZO.RET.PlotterAndExporter
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.IO;
    using Autodesk.Revit.DB;
    using TELBEZO.RET.PlotterAndExporterData;
    using TELBEZO.Revit.DashboardData;
    using TELBEZO.Util.LoggingTools;
    internal partial class ExportNavisworks
    {
        /// <summary>
        /// Export format used for the file extension, for display names and for the view and sheet
        /// lookups. The static constructor sets it once to the Navisworks format, before any member
        /// of the class runs.
        /// </summary>
        private static readonly ExportFormat s_exportFormat;
        #region Is Export available?
        /// <summary>
        /// Asks Revit's OptionalFunctionalityUtils whether the Navisworks exporter is installed.
        /// ValidateExportSettings logs a failure or a warning when it is not, depending on the
        /// validation mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsExportAvailable()
        {
            return OptionalFunctionalityUtils.IsNavisworksExporterAvailable();
        }
        #endregion
        #region Validate Export Algorithm Settings
        /// <summary>
        /// <para>Validates the export settings and exports the document. Assumes the settings are for Navisworks.</para>
        /// </summary>
        /// <param name="settingsRow">Setting row. Returned settings are not modified.</param>
        /// <param name="revitDocFunctions">Revit document functions.</param>
        /// <param name="documentPathName">Document path name.</param>
        /// <param name="exportDocument">The export document holding the time stamp and the progress bar.</param>
        /// <returns>The event log of the validation and the export.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static EventLoggingDS ValidateExportAlgorithmSettings(PlotterAndExporterDS.ExportNavisworksSettingRow settingsRow, RevitDocumentFunctions revitDocFunctions, string documentPathName, ExportDocument exportDocument)
        {
            // Null arguments throw at once, before any event is logged; documentPathName is passed
            // on without a null check.
            if (settingsRow == null) {
                throw new ArgumentNullException("settingsRow");
            }
            if (revitDocFunctions == null) {
                throw new ArgumentNullException("revitDocFunctions");
            }
            if (exportDocument == null) {
                throw new ArgumentNullException("exportDocument");
            }
            // Single throws unless the PlotAndExportConfig table of the settings row's own DataSet
            // has exactly one row. Its date format and invalid-character replacement are used in
            // every file name built below.
            PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow = ((PlotterAndExporterDS)settingsRow.Table.DataSet).PlotAndExportConfig.Single();

            EventLoggingDSFunctions returnLog = new(Common.GetProductName(), true, true, true);
            string exportTabName = Common.ExportNavisworks_DisplayName;
            returnLog.AddEvent(SeverityLevel.Information, Common.ExportAlgorithmValidation_ValidateStart, exportTabName);

            string timeStampFolderName = string.Empty;
            // Runs the full settings validation in export-processing mode. Its out value is the
            // output folder that every exported file is combined with. Note that the diagnostics
            // flag is what gets passed as the dateTimeStampedFolder argument.
            EventLoggingDS dateTimeStampedFolderLog = ValidateExportSettings(settingsRow, SettingsValidationMode.ExportProcessing, revitDocFunctions, exportDocument.exportStartTime, documentPathName, exportDocument.diagnosticsMode, out timeStampFolderName);
            returnLog.EventLoggingDS.Merge(dateTimeStampedFolderLog);
            // Any failure from validation ends the run here, before the try block. No file is
            // written and the closing 100% progress report in the finally block is never sent.
            if (returnLog.EventLoggingDS.GetEventCount(SeverityLevel.Failure) > 0) {
                return returnLog.EventLoggingDS;
            }

            int currentSheetCallbackProgress = 0;
            int totalSheetCallbackProgress = 0;
            string callbackString = string.Empty;
            string statusString = string.Empty;
            DashboardDS.ViewTypeRow viewTypeForCallback = null;
            string descriptionTypeForCallback = string.Empty;
            var viewExportList = new List<ElementId>();
            string exportFilename = string.Empty;
            string temporaryFilenameWithoutExt = string.Empty;
            bool continueExport = true;
            try {
                // One options object is filled from the settings row and reused for every export
                // in this call. Only ExportScope and ViewId change below.
                var navisworksExportOptions = new NavisworksExportOptions();
                navisworksExportOptions.ConvertElementProperties = settingsRow.ConvertElementProperties;
                // The stored integers are cast straight onto the Revit enums.
                // ValidateExportSettings has already logged a failure for a value outside the
                // enum, and that failure stopped the run at the check above.
                navisworksExportOptions.Coordinates = (NavisworksCoordinates)settingsRow.CoordinatesEnumValue;
                navisworksExportOptions.DivideFileIntoLevels = settingsRow.DivideFileIntoLevels;
                navisworksExportOptions.ExportElementIds = settingsRow.ExportElementIDs;
                navisworksExportOptions.ExportLinks = settingsRow.ExportLinks;
                navisworksExportOptions.ExportParts = settingsRow.ExportParts;
                navisworksExportOptions.ExportRoomAsAttribute = settingsRow.ExportRoomAsAttribute;
                navisworksExportOptions.ExportRoomGeometry = settingsRow.ExportRoomGeometry;
                // navisworksExportOptions.ExportScope will be changed below.
                navisworksExportOptions.ExportUrls = settingsRow.ExportURLs;
                navisworksExportOptions.FindMissingMaterials = settingsRow.FindMissingMaterials;
                // navisworksExportOptions.ViewId will be changed below.
                navisworksExportOptions.Parameters = (NavisworksParameters)settingsRow.ParametersEnumValue;
                // First construct list of views to make sure we don't try to export empty list of views.
                var exportViewRowList = new List<PlotterAndExporterDS.ExportNavisworksViewRow>();
                // Only rows that are not deleted and are marked for export count toward the choice
                // between a model export and a view export. RowState is tested first because
                // reading a column of a deleted DataRow throws.
                foreach (PlotterAndExporterDS.ExportNavisworksViewRow exportViewRow in settingsRow.GetExportNavisworksViewRows()) {
                    if (exportViewRow.RowState != DataRowState.Deleted && exportViewRow.IncludeInExport) {
                        exportViewRowList.Add(exportViewRow);
                    }
                }
                // An empty list selects a single whole-model export. Any included row selects
                // per-view exports, even if none of those views turns out to be found.
                if (exportViewRowList.Count == 0) {
                    // No views are included, so the whole model is exported.
                    if (exportDocument.ReportProgress(Common.ExportAlgorithm_Exporting, 10, null, null)) {
                        returnLog.AddEvent(SeverityLevel.Warning, Common.UserCancelled, exportTabName);
                        continueExport = false;
                    }
                    if (continueExport) {
                        navisworksExportOptions.ExportScope = NavisworksExportScope.Model;

                        // The combined naming parameters are read first, and then their
                        // project-information values, custom texts and date format are loaded into
                        // the document functions' cache. BuildValidFileName reads that cache, so
                        // this order must be kept.
                        List<FileNamingParameter> combinedFileNamingParameterList = settingsRow.GetExportNavisworksCombinedFileNamingParameters(true);
                        revitDocFunctions.AddStandardProjectInfoFileNamingParametersToCache(combinedFileNamingParameterList, settingsRow.CombinedFileNameCustomText1, settingsRow.CombinedFileNameCustomText2, plotAndExportConfigRow.DateFormat);

                        temporaryFilenameWithoutExt = Common.BuildValidFileName(combinedFileNamingParameterList, settingsRow.CombinedFileNameSeparator, ExportFormatUtils.GetFileExtension(s_exportFormat), settingsRow.CombinedFileNameAppendDateTime, plotAndExportConfigRow.DateFormat, plotAndExportConfigRow.ReplaceInvalidFileCharsWith, true);
                        exportFilename = Path.Combine(timeStampFolderName, temporaryFilenameWithoutExt);
                        // An existing file only adds a warning; the export still runs and
                        // overwrites it.
                        if (File.Exists(exportFilename)) {
                            // Don't cancel if it already exists because we can overwrite.
                            callbackString = string.Format(Common.ExportingScheduleTracking_DebugFileExists, exportFilename);
                            returnLog.AddEvent(SeverityLevel.Warning, callbackString, exportTabName);
                        }
                        callbackString = string.Format(Common.ExportNavisworks_Exporting, exportFilename);
                        returnLog.AddEvent(SeverityLevel.Information, callbackString, exportTabName);
                        try {
                            if (!exportDocument.diagnosticsMode) {
                                // A diagnostics run writes no file; the success event below is
                                // still logged.
                                revitDocFunctions.AccessDocument().Export(timeStampFolderName, temporaryFilenameWithoutExt, navisworksExportOptions);
                            }
                            // The "exporting" message is rewritten into its completed form by two
                            // text substitutions and then logged as a success. In diagnostics mode
                            // the same success event is logged even though nothing was written.
                            callbackString = callbackString.Replace(Common.Exporting, Common.Exported);
                            callbackString = callbackString.Replace(Common.HasurabaTo, Common.HasurabiHa);
                            returnLog.AddEvent(SeverityLevel.Success, callbackString, exportTabName);
                        } catch (Exception exc) {
                            callbackString = string.Format(Common.ExportNavisworks_ExportToFailed, exportFilename, exc.Message);
                            returnLog.AddEvent(SeverityLevel.Failure, callbackString, exportTabName);
                        }
                    }
                } else {
                    // Each view is exported on its own with View scope. The views come from
                    // ValidateExportNavisworksViewRows in the settings' sort order, with
                    // duplicates already removed.
                    navisworksExportOptions.ExportScope = NavisworksExportScope.View;
                    ViewSet viewsCanBeExported = null;
                    var viewsCanBeExportedList = new List<View>();
                    ValidateExportNavisworksViewRows(settingsRow, revitDocFunctions, returnLog, exportTabName, out viewsCanBeExported, out viewsCanBeExportedList);
                    // Included rows that resolve to no existing view end in a failure event, and
                    // no model export is tried in their place.
                    if (viewsCanBeExportedList.Count == 0) {
                        returnLog.AddEvent(SeverityLevel.Failure, Common.ExportNavisworks_CurrentNavisworksFileExportCriteriaExportZeroViews, exportTabName);
                    } else {
                        totalSheetCallbackProgress = viewsCanBeExportedList.Count;
                        List<FileNamingParameter> viewFileNamingParameterList = null;
                        string viewFileNameCustomText1 = null;
                        string viewFileNameCustomText2 = null;
                        string viewFileNameSeparator = string.Empty;
                        bool viewFileNameAppendDateTime = false;
                        foreach (View viewCanBeExported in viewsCanBeExportedList) {
                            currentSheetCallbackProgress++;
                            // The Revit view type is looked up in the dashboard ViewType table to
                            // get a display name for messages. A type missing from the table is
                            // shown as NameUnknown.
                            viewTypeForCallback = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(viewCanBeExported.ViewType);
                            if (viewTypeForCallback != null) {
                                descriptionTypeForCallback = viewTypeForCallback.DisplayName;
                            } else {
                                descriptionTypeForCallback = Common.NameUnknown;
                            }
                            string viewNameWithType = descriptionTypeForCallback + Common.ViewNameWithType_Separator + viewCanBeExported.Name;
                            statusString = string.Format(Common.ExportNavisworks_ExportingSheetOrView, viewNameWithType, currentSheetCallbackProgress, totalSheetCallbackProgress);
                            // Progress runs from 10 to 100 using integer division. For example,
                            // with 4 views the first reports 10 + 90*1/4 = 10 + 22 = 32 and the
                            // fourth reports 100. A cancel stops all remaining views, and the
                            // finally block still reports 100.
                            if (exportDocument.ReportProgress(statusString, 10 + ((90 * currentSheetCallbackProgress) / totalSheetCallbackProgress), null, null)) {
                                returnLog.AddEvent(SeverityLevel.Warning, Common.UserCancelled, exportTabName);
                                break;
                            }
                            // The view naming settings are read again for each view.
                            // AddParameterValuesToCache fills the cache from this particular view
                            // before BuildValidFileName reads it, so each file name reflects its
                            // own view's parameter values.
                            viewFileNamingParameterList = settingsRow.GetExportNavisworksViewFileNamingParameters(true);
                            viewFileNameCustomText1 = settingsRow.ViewFileNameCustomText1;
                            viewFileNameCustomText2 = settingsRow.ViewFileNameCustomText2;
                            viewFileNameSeparator = settingsRow.ViewFileNameSeparator;
                            viewFileNameAppendDateTime = settingsRow.ViewFileNameAppendDateTime;
                            revitDocFunctions.AddParameterValuesToCache(viewFileNamingParameterList, viewCanBeExported, viewFileNameCustomText1, viewFileNameCustomText2, plotAndExportConfigRow.DateFormat);
                            temporaryFilenameWithoutExt = Common.BuildValidFileName(viewFileNamingParameterList, viewFileNameSeparator, ExportFormatUtils.GetFileExtension(s_exportFormat), viewFileNameAppendDateTime, plotAndExportConfigRow.DateFormat, plotAndExportConfigRow.ReplaceInvalidFileCharsWith, true);
                            exportFilename = Path.Combine(timeStampFolderName, temporaryFilenameWithoutExt);
                            viewExportList.Clear();
                            viewExportList.Add(viewCanBeExported.Id);
                            // As in the model path, an existing target file is only warned about
                            // and is then overwritten.
                            if (File.Exists(exportFilename)) {
                                // Don't cancel if it already exists because we can overwrite.
                                callbackString = string.Format(Common.ExportingScheduleTracking_DebugFileExists, exportFilename);
                                returnLog.AddEvent(SeverityLevel.Warning, callbackString, exportTabName);
                            }
                            callbackString = string.Format(Common.ExportNavisworks_ExportingViewTo, viewNameWithType, exportFilename);
                            returnLog.AddEvent(SeverityLevel.Information, callbackString, exportTabName);
                            // Sets the single view that this pass of the shared options object
                            // exports.
                            navisworksExportOptions.ViewId = viewCanBeExported.Id;
                            try {
                                if (!exportDocument.diagnosticsMode) {
                                    revitDocFunctions.AccessDocument().Export(timeStampFolderName, temporaryFilenameWithoutExt, navisworksExportOptions);
                                }
                                // The completed-form message is built by text substitutions before
                                // being logged as a success.
                                callbackString = callbackString.Replace(Common.Exporting, Common.Exported);
                                callbackString = callbackString.Replace(Common.ToThe, Common.Ha);
                                returnLog.AddEvent(SeverityLevel.Success, callbackString, exportTabName);
                            } catch (Exception exc) {
                                callbackString = string.Format(Common.ExportNavisworks_ExportViewToFailed, exportFilename, exc.Message);
                                returnLog.AddEvent(SeverityLevel.Failure, callbackString, exportTabName);
                                continue;
                            }
                        }
                    }
                }
            } catch (Exception exc) {
                callbackString = string.Format(Common.ExportNavisworks_GenericException, exc.Message);
                returnLog.AddEvent(SeverityLevel.Failure, callbackString, exportTabName);
            } finally {
                // Runs after a normal finish, a cancel or an exception, so the progress display
                // always ends at 100%. The cancel result of this last report is not used.
                exportDocument.ReportProgress(Common.ExportNavisworks_Processed, 100, null, null);
            }
            return returnLog.EventLoggingDS;
        }
        /// <summary>
        /// Resolves the included view rows, in sort order, into Revit views, appending them to both
        /// out collections and logging each match or miss into returnLog. Explicitly named rows are
        /// looked up as a sheet by name and number, or as a view by name and type. Wildcard and
        /// view-sheet-set rows expand to many candidates, which are then filtered.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ValidateExportNavisworksViewRows(PlotterAndExporterDS.ExportNavisworksSettingRow settingsRow, RevitDocumentFunctions revitDocFunctions, EventLoggingDSFunctions returnLog, string callbackFileName, out ViewSet viewsCanBeExported, out List<View> viewsCanBeExportedList)
        {
            if (settingsRow == null) {
                throw new ArgumentNullException("settingsRow");
            }
            if (revitDocFunctions == null) {
                throw new ArgumentNullException("revitDocFunctions");
            }
            if (returnLog == null) {
                throw new ArgumentNullException("returnLog");
            }
            // To keep track of exported (in) ViewSheets.
            viewsCanBeExported = new ViewSet();

            viewsCanBeExportedList = [];
            DashboardDS.ProjectViewRow projectViewRow = null;
            ViewType viewType;
            DashboardDS.ViewTypeRow viewTypeRow = null;
            string exportObjectCriteria = string.Empty;
            string debugString = string.Empty;
            // Rows not marked IncludeInExport are skipped. Unlike the caller's first pass, this
            // loop does not check RowState.
            foreach (PlotterAndExporterDS.ExportNavisworksViewRow exportNavisworksViewRowSorted in settingsRow.GetExportNavisworksViewRowsBySortOrder()) {
                if (exportNavisworksViewRowSorted.IncludeInExport) {
                    viewType = (ViewType)exportNavisworksViewRowSorted.ViewType;
                    viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(viewType);
                    // Rows that are neither a wildcard nor a view sheet set name one view or sheet
                    // exactly.
                    if (!exportNavisworksViewRowSorted.IsNameWildcard && !exportNavisworksViewRowSorted.IsNameViewSheetSet) {
                        projectViewRow = null;
                        debugString = string.Empty;
                        if (exportNavisworksViewRowSorted.ViewType == (int)ViewType.DrawingSheet) {
                            // A sheet is identified by both its name and its sheet number; other
                            // view types are found by name and Revit ViewType.
                            projectViewRow = revitDocFunctions.SheetCalledBy(exportNavisworksViewRowSorted.Name, exportNavisworksViewRowSorted.SheetNumber);
                            string exportObjectName = string.Format(Common.ExportSchedulingAlgorithm_SheetNamePlusSheetNumber, exportNavisworksViewRowSorted.SheetNumber, exportNavisworksViewRowSorted.Name);
                            exportObjectCriteria = string.Format(Common.ExportSchedulingAlgorithm_ViewSheetErrorMessage, exportObjectName);
                            debugString = string.Format(Common.ExportSchedulingAlgorithm_DebugMessageViewSheetAdded, exportObjectName);
                        } else {
                            projectViewRow = revitDocFunctions.WorkingViewCalledBy(exportNavisworksViewRowSorted.Name, viewType);
                            // A view type missing from the dashboard ViewType table is named as
                            // unknown.
                            exportObjectCriteria = string.Format(Common.ExportSchedulingAlgorithm_CannotFindViewErrorMessage, viewTypeRow != null ? viewTypeRow.DisplayName : Common.NameUnknown, exportNavisworksViewRowSorted.Name);
                            debugString = string.Format(Common.ExportSchedulingAlgorithm_DebugMessageViewAdded, viewTypeRow != null ? viewTypeRow.DisplayName : Common.NameUnknown, exportNavisworksViewRowSorted.Name);
                        }
                        // A named view that is not found is only a warning, so the remaining rows
                        // are still processed.
                        if (projectViewRow == null) {
                            returnLog.AddEvent(SeverityLevel.Warning, exportObjectCriteria, callbackFileName);
                        } else if (!ProjectViewRowUtils.IsViewInExportList(revitDocFunctions, projectViewRow, viewsCanBeExportedList) && ProjectViewRowUtils.AddViewToPrintSet(projectViewRow, viewsCanBeExported, viewsCanBeExportedList, revitDocFunctions.AccessDocument(), true, returnLog, callbackFileName)) {
                            returnLog.AddEvent(SeverityLevel.Information, debugString, callbackFileName);
                        }
                    } else {
                        // The wildcard and view-sheet-set branch. At least one of the two flags is
                        // set here, so projectViewRowList is always assigned before its Count is
                        // read.
                        string viewOrSheet = Common.ViewOrSheet_View;
                        PlotterAndExporterDS.ExportNavisworksViewRow exportViewRow = exportNavisworksViewRowSorted;
                        List<DashboardDS.ProjectViewRow> projectViewRowList = null;
                        if (exportNavisworksViewRowSorted.IsNameWildcard) {
                            // The wildcard view type and discipline are optional columns and
                            // become null when unset, which the lookup functions take as no filter
                            // on that attribute.
                            int? viewTypeEnumValueNullable;
                            if (!exportViewRow.IsWildcardViewTypeNull()) {
                                viewTypeEnumValueNullable = exportViewRow.WildcardViewType;
                            } else {
                                viewTypeEnumValueNullable = null;
                            }
                            int? viewDisciplineEnumValueNullable;
                            if (!exportViewRow.IsWildcardViewDisciplineNull()) {
                                viewDisciplineEnumValueNullable = exportViewRow.WildcardViewDiscipline;
                            } else {
                                viewDisciplineEnumValueNullable = null;
                            }
                            // A wildcard is treated as a sheet search when either the row's own
                            // type or its wildcard type is DrawingSheet. The sheet search takes
                            // the discipline filter but no view-type filter.
                            if (exportNavisworksViewRowSorted.ViewType == (int)ViewType.DrawingSheet || (viewTypeEnumValueNullable.HasValue && viewTypeEnumValueNullable.Value == (int)ViewType.DrawingSheet)) {
                                exportObjectCriteria = string.Format(Common.SheetWildcardDescriptionFormat, exportNavisworksViewRowSorted.WildcardDescription);
                                projectViewRowList = revitDocFunctions.SheetsCalledBy(s_exportFormat, exportNavisworksViewRowSorted.Name, viewDisciplineEnumValueNullable, exportViewRow.IsWildcardCaseSensitive, true, exportViewRow.WildcardFilterByRevisionSequences, exportViewRow.WildcardRevisionCustomSequences, exportViewRow.WildcardRevisionHighestIssued, exportViewRow.WildcardRevisionHighestDefined, exportViewRow.WildcardParameterFilterSettings, revitDocFunctions.AccessDocument());
                            } else {
                                exportObjectCriteria = string.Format(Common.ViewWildcardDescriptionFormat, exportNavisworksViewRowSorted.WildcardDescription);
                                projectViewRowList = revitDocFunctions.WorkingViewsCalledBy(s_exportFormat, exportNavisworksViewRowSorted.Name, viewTypeEnumValueNullable, viewDisciplineEnumValueNullable, exportViewRow.IsWildcardCaseSensitive, true, exportViewRow.WildcardFilterByRevisionSequences, exportViewRow.WildcardRevisionCustomSequences, exportViewRow.WildcardRevisionHighestIssued, exportViewRow.WildcardRevisionHighestDefined, exportViewRow.WildcardParameterFilterSettings, revitDocFunctions.AccessDocument());
                            }
                        } else if (exportNavisworksViewRowSorted.IsNameViewSheetSet) {
                            viewOrSheet = Common.ViewOrSheet_ViewSheetSet;
                            exportObjectCriteria = string.Format(Common.ExportSchedulingAlgorithm_ViewSheetSetCriteria, exportNavisworksViewRowSorted.Name);
                            bool viewSheetSetNameFound = false;
                            // Expands a named view sheet set into its views; the found flag is not
                            // checked here, because ValidateExportSettings reports a missing set.
                            projectViewRowList = revitDocFunctions.WorkingViewsCalledBy(exportNavisworksViewRowSorted.Name, s_exportFormat, out viewSheetSetNameFound);
                        }
                        // A pattern or set that matches nothing gives a warning and moves on to
                        // the next row.
                        if (projectViewRowList.Count == 0) {
                            returnLog.AddEvent(SeverityLevel.Warning, exportObjectCriteria, callbackFileName);
                            continue;
                        }
                        List<DashboardDS.ProjectViewRow> tempProjectViewRowList = [];
                        // A match is dropped if an included, explicitly named row already targets
                        // the same name and type, or if the view is already collected. An explicit
                        // row therefore takes the place of a wildcard match whether it sorts
                        // before or after it.
                        foreach (DashboardDS.ProjectViewRow temporaryProjectViewRow in projectViewRowList) {
                            if (!ExportNavisworks.AreThereMatchingNamedProjectViewRowsWithViewType(temporaryProjectViewRow, settingsRow.GetExportNavisworksViewRows()) && !ProjectViewRowUtils.IsViewInExportList(revitDocFunctions, temporaryProjectViewRow, viewsCanBeExportedList)) {
                                tempProjectViewRowList.Add(temporaryProjectViewRow);
                            }
                        }
                        // When every match was filtered out, a warning is logged instead of an
                        // information event, and the row adds nothing.
                        if (tempProjectViewRowList.Count == 0) {
                            exportObjectCriteria = string.Format(Common.ExportSchedulingAlgorithm_NoMatchingViewsViewSheetSetErrorMessage, exportNavisworksViewRowSorted.WildcardDescription, viewOrSheet);
                            returnLog.AddEvent(SeverityLevel.Warning, exportObjectCriteria, callbackFileName);
                            continue;
                        }
                        exportObjectCriteria = string.Format(Common.ExportSchedulingAlgorithm_DebugMessageMatchedViewsFound, exportNavisworksViewRowSorted.WildcardDescription, viewOrSheet);
                        returnLog.AddEvent(SeverityLevel.Information, exportObjectCriteria, callbackFileName);
                        // Each remaining candidate goes through AddViewToPrintSet, which may still
                        // refuse it. A success event is logged only for the views actually added.
                        foreach (DashboardDS.ProjectViewRow tempProjectViewRow in tempProjectViewRowList) {
                            if (ProjectViewRowUtils.AddViewToPrintSet(tempProjectViewRow, viewsCanBeExported, viewsCanBeExportedList, revitDocFunctions.AccessDocument(), true, returnLog, callbackFileName)) {
                                debugString = string.Format(Common.ExportSchedulingAlgorithm_Sheet_DebugMessageViewSheetAddedSuccess, tempProjectViewRow.Name, tempProjectViewRow.ViewTypeRow.DisplayName);
                                returnLog.AddEvent(SeverityLevel.Information, debugString, callbackFileName);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when an included, non-wildcard export row has the same name and the same
        /// view type ID as the given project view. The name comparison uses the invariant culture
        /// and is case-sensitive, so "Level 1" and "level 1" do not match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool AreThereMatchingNamedProjectViewRowsWithViewType(DashboardDS.ProjectViewRow projectViewRow, PlotterAndExporterDS.ExportNavisworksViewRow[] currentViewsToExportArray)
        {
            // Both arguments are required; an empty array simply yields false.
            if (projectViewRow == null) {
                throw new ArgumentNullException("projectViewRow");
            }
            if (currentViewsToExportArray == null) {
                throw new ArgumentNullException("currentViewsToExportArray");
            }
            foreach (PlotterAndExporterDS.ExportNavisworksViewRow exportNavisworksViewRow in currentViewsToExportArray) {
                if (!exportNavisworksViewRow.IsNameWildcard && exportNavisworksViewRow.Name.Equals(projectViewRow.Name, StringComparison.InvariantCulture) && exportNavisworksViewRow.ViewType == projectViewRow.ViewTypeID && exportNavisworksViewRow.IncludeInExport) {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region Validate Export Settings
        /// <summary>
        /// Validates the export settings.
        /// </summary>
        /// <param name="settingsRow">Setting row. Returned settings are not modified.</param>
        /// <param name="validationMode">Validation mode.</param>
        /// <param name="revitDocFunctions">Revit document functions.</param>
        /// <param name="timeStamp">Usually the current time within this run.  However, can specify the time at the beginning of the Create (scheduled) Job.</param>
        /// <param name="documentPathName">Document path name.</param>
        /// <param name="dateTimeStampedFolder">Passed on to the export path validation.</param>
        /// <param name="formula">The formula string.  Will only be returned if using naming parameters to create the folder name (not file name!)</param>
        /// <returns>If validation succeeds an event log.  If validation fails and the mode is export validation mode, the events contain severity levels that are not just information.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static EventLoggingDS ValidateExportSettings(PlotterAndExporterDS.ExportNavisworksSettingRow settingsRow, SettingsValidationMode validationMode, RevitDocumentFunctions revitDocFunctions, DateTime timeStamp, string documentPathName, bool dateTimeStampedFolder, out string formula)
        {
            // Returns a fresh event log. Through formula it also yields the output folder path
            // that CommonExportFormatValidation.ValidateOutputDirectory builds at the end.
            // ExportProcessing also turns on the two display flags passed to the log constructor.
            if (settingsRow == null) {
                throw new ArgumentNullException("settingsRow");
            }
            if (revitDocFunctions == null) {
                throw new ArgumentNullException("revitDocFunctions");
            }
            formula = null;

            bool displayExportModeErrorsAsInformation = false;
            bool displayDebugMessages = false;
            if (validationMode == SettingsValidationMode.ExportProcessing) {
                displayExportModeErrorsAsInformation = true;
                displayDebugMessages = true;
            }
            EventLoggingDSFunctions returnLog = new(Common.GetProductName(), true, displayExportModeErrorsAsInformation, displayDebugMessages);
            string exportFormatName = ExportFormatUtils.GetDisplayName(s_exportFormat) + Common.ExportSettings_NameSuffix;

            string debugString = null;
            int viewsToExportCount = 0;
            bool validateViews = false;
            // Only the three listed modes check availability and views. Any other mode goes
            // straight to the enum and file-naming checks, and does not return early for excluded
            // settings.
            switch (validationMode) {
                case SettingsValidationMode.PlotAndExportConfigValidation:
                case SettingsValidationMode.ExportProcessing:
                case SettingsValidationMode.RunNowPrevalidation:
                    validateViews = true;
                    break;
                default:
                    break;
            }
            if (validateViews) {
                // Settings not included in export return the log before any check is logged,
                // including the output folder check.
                if (!settingsRow.IncludeInExport) {
                    return (returnLog.EventLoggingDS);
                }

                // A missing exporter is a failure in ExportProcessing and RunNowPrevalidation. It
                // is a warning only in the mode equal to the enum's default value, and is not
                // logged at all in any other mode.
                if (!IsExportAvailable()) {
                    debugString = Common.ExportCSV_ErrorExportNotAvailable;
                    if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                        returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                    } else if (validationMode == default(SettingsValidationMode)) {
                        returnLog.AddEvent(SeverityLevel.Warning, debugString, exportFormatName);
                    }
                }
                // Validate that there are valid sheets and views.
                foreach (PlotterAndExporterDS.ExportNavisworksViewRow exportNavisworksViewRow in settingsRow.GetExportNavisworksViewRowsForViews(true)) {
                    if (!exportNavisworksViewRow.IsNameWildcard) {
                        if (revitDocFunctions.WorkingViewCalledBy(exportNavisworksViewRow.Name, (ViewType)exportNavisworksViewRow.ViewType) == null) {
                            string viewTypeName = Common.NameUnknown;
                            DashboardDS.ViewTypeRow viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(exportNavisworksViewRow.ViewType);
                            if (viewTypeRow != null) {
                                viewTypeName = viewTypeRow.DisplayName;
                            }
                            debugString = string.Format(Common.ExportSchedulingTracking_ErrorViewNameAndTypeNotFound, exportNavisworksViewRow.Name, viewTypeName);
                            returnLog.AddEvent(SeverityLevel.Warning, debugString, exportFormatName);
                        } else {
                            viewsToExportCount += 1;
                        }
                    } else {
                        // For wildcard rows the messages default to TypeAll and NoneText. An
                        // Undefined wildcard type keeps TypeAll, but it is still passed on as a
                        // filter value.
                        string viewTypeName = Common.TypeAll;
                        int? viewTypeEnumValueNullable = null;
                        if (!exportNavisworksViewRow.IsWildcardViewTypeNull()) {
                            viewTypeEnumValueNullable = exportNavisworksViewRow.WildcardViewType;
                            if (viewTypeEnumValueNullable.Value != (int)ViewType.Undefined) {
                                DashboardDS.ViewTypeRow viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(viewTypeEnumValueNullable.Value);
                                if (viewTypeRow != null) {
                                    viewTypeName = viewTypeRow.DisplayName;
                                }
                            }
                        }
                        string viewDisciplineName = Common.NoneText;
                        int? viewDisciplineEnumValueNullable = null;
                        if (!exportNavisworksViewRow.IsWildcardViewDisciplineNull()) {
                            viewDisciplineEnumValueNullable = exportNavisworksViewRow.WildcardViewDiscipline;
                            DashboardDS.ViewDisciplineRow viewDisciplineRow = Common.GetRevitPrintSchedulingDashboardDS().ViewDiscipline.FindByID(viewDisciplineEnumValueNullable.Value);
                            if (viewDisciplineRow != null) {
                                viewDisciplineName = viewDisciplineRow.DisplayName;
                            }
                        }
                        List<DashboardDS.ProjectViewRow> projectViewRowList = revitDocFunctions.WorkingViewsCalledBy(s_exportFormat, exportNavisworksViewRow.Name, viewTypeEnumValueNullable, viewDisciplineEnumValueNullable, exportNavisworksViewRow.IsWildcardCaseSensitive, true, exportNavisworksViewRow.WildcardFilterByRevisionSequences, exportNavisworksViewRow.WildcardRevisionCustomSequences, exportNavisworksViewRow.WildcardRevisionHighestIssued, exportNavisworksViewRow.WildcardRevisionHighestDefined, exportNavisworksViewRow.WildcardParameterFilterSettings, revitDocFunctions.AccessDocument());
                        viewsToExportCount += projectViewRowList.Count;
                        // A wildcard matching no view is a warning, not a failure, so an export
                        // can still run with the other rows.
                        if (projectViewRowList.Count == 0) {
                            debugString = string.Format(Common.ExportSchedulingTracking_ErrorViewNameNonMatchesTheViewTypeOrDiscipline, exportNavisworksViewRow.Name, viewTypeName, viewDisciplineName);
                            returnLog.AddEvent(SeverityLevel.Warning, debugString, exportFormatName);
                        }
                    }
                }
                foreach (PlotterAndExporterDS.ExportNavisworksViewRow exportNavisworksViewRow in settingsRow.GetExportNavisworksViewRowsForViewSheetSets(true)) {
                    bool viewSheetSetNameFound = false;
                    List<DashboardDS.ProjectViewRow> projectViewRowList = revitDocFunctions.WorkingViewsCalledBy(exportNavisworksViewRow.Name, s_exportFormat, out viewSheetSetNameFound);
                    // A view sheet set name absent from the document is a warning and contributes
                    // no views.
                    if (!viewSheetSetNameFound) {
                        debugString = string.Format(Common.ViewSheetSetNameNotFoundInDocument, exportNavisworksViewRow.Name);
                        returnLog.AddEvent(SeverityLevel.Warning, debugString, exportFormatName);
                        continue;
                    }
                    foreach (DashboardDS.ProjectViewRow p in projectViewRowList) {
                        viewsToExportCount += 1;
                    }
                }
            }
            // Process Coordinates.
            NavisworksCoordinates? navisworksCoordinatesNullable = ExportNavisworks.GetNavisworksCoordinatesEnumValue(settingsRow.CoordinatesEnumValue);
            if (!navisworksCoordinatesNullable.HasValue) {
                debugString = string.Format(Common.ExportNavisworksErrorCoordinatesOptionsDoesntIncludeValue, settingsRow.CoordinatesEnumValue);
                if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                    returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                } else {
                    returnLog.AddEvent(SeverityLevel.Warning, debugString, exportFormatName);
                }
            }
            // Process Export Parameters.
            NavisworksParameters? navisworksParametersEnumValueNullable = ExportNavisworks.GetNavisworksParametersEnumValue(settingsRow.ParametersEnumValue);
            if (!navisworksParametersEnumValueNullable.HasValue) {
                debugString = string.Format(Common.ExportNavisworksParametersOptionsDoesntIncludeValue, settingsRow.ParametersEnumValue);
                if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                    returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                } else {
                    returnLog.AddEvent(SeverityLevel.Warning, debugString, exportFormatName);
                }
            }
            bool isRowsEmpty = false;
            // This test counts every view row, including those not marked for export. It decides
            // whether combined (model) naming or per-view naming is validated.
            if (settingsRow.GetExportNavisworksViewRows().Length == 0) {
                isRowsEmpty = true;
            }
            if (isRowsEmpty) {
                // A model export needs at least one combined naming parameter or the appended
                // date-time, or it is a failure in every mode.
                if (!settingsRow.CombinedFileNameAppendDateTime && settingsRow.GetExportNavisworksCombinedFileNameParameterRows().Length == 0) {
                    returnLog.AddEvent(SeverityLevel.Failure, Common.ExportNavisworksAtLeastOneFileNameParameterOrAppendDateTimeMustBeDefined, exportFormatName);
                }
            } else {
                bool viewExportFilenameHasAppendDateTimeOnItBool = false;
                // Per-view naming is acceptable when it has either the appended date-time or at
                // least one parameter row.
                if (settingsRow.ViewFileNameAppendDateTime) {
                    viewExportFilenameHasAppendDateTimeOnItBool = true;
                } else if (settingsRow.GetExportNavisworksViewFileNameParameterRows().Length == 0) {
                    debugString = Common.ExportNavisworksViewFileNameAtLeastOneParameterOrAppendDateTimeMustBeDefined;
                    // With neither, the message is a failure if one of the three view-validating
                    // modes has named view rows, and a warning otherwise.
                    bool dontContinueStallSaveBecauseThereAreViews = false;
                    switch (validationMode) {
                        case SettingsValidationMode.PlotAndExportConfigValidation:
                        case SettingsValidationMode.ExportProcessing:
                        case SettingsValidationMode.RunNowPrevalidation:
                            if (settingsRow.GetExportNavisworksViewRowsForViews(true).Count > 0) {
                                dontContinueStallSaveBecauseThereAreViews = true;
                            }
                            break;
                        default:
                            break;
                    }
                    if (!dontContinueStallSaveBecauseThereAreViews) {
                        returnLog.AddEvent(SeverityLevel.Warning, debugString, exportFormatName);
                    } else {
                        returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                    }
                } else {
                    viewExportFilenameHasAppendDateTimeOnItBool = true;
                }
                // Also reached only when there is neither a date-time nor a parameter row. That
                // case therefore always adds this second failure, on top of the event above.
                if (!viewExportFilenameHasAppendDateTimeOnItBool) {
                    debugString = Common.ExportNavisworksErrorMissingTextInExportableCustomParameterText;
                    returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                }
            }
            // Process View File Naming Parameters.
            if (!isRowsEmpty) {
                List<PlotterAndExporterDS.ExportNavisworksViewFileNameParameterRow> ExportNavisworksFileNameParameterRows = [.. settingsRow.GetExportNavisworksViewFileNameParameterRows()];
                if (ExportNavisworksFileNameParameterRows.Count > 0) {
                    foreach (PlotterAndExporterDS.ExportNavisworksViewFileNameParameterRow filenameParameterRow in ExportNavisworksFileNameParameterRows) {
                        // Custom text parameters need non-blank text in the matching view
                        // custom-text field; blank or whitespace-only text is a failure in every
                        // mode.
                        if (filenameParameterRow.IsCustomText1) {
                            if (string.IsNullOrWhiteSpace(settingsRow.ViewFileNameCustomText1)) {
                                debugString = string.Format(Common.ExportNavisworksMissingTextInParameterCustomText, filenameParameterRow.ParameterName);
                                returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                            }
                        } else if (filenameParameterRow.IsCustomText2) {
                            if (string.IsNullOrWhiteSpace(settingsRow.ViewFileNameCustomText2)) {
                                debugString = string.Format(Common.ExportNavisworksMissingTextInParameterCustomText, filenameParameterRow.ParameterName);
                                returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                            }
                        } else if (!filenameParameterRow.IsProjectInformationParameter) {
                            if (!revitDocFunctions.ProjectSheetFileNamingProjectParameterNotAvailable(filenameParameterRow.ParameterName)) {
                                debugString = string.Format(Common.ExportNavisworks_MissingParameterRequiredToMakeFormula, filenameParameterRow.ParameterName);
                                if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                                    returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                                } else {
                                    returnLog.AddEvent(SeverityLevel.Warning, debugString, exportFormatName);
                                }
                            }
                        } else if (!revitDocFunctions.StandardProjectInfoFileNamingParameterNotAvailable(filenameParameterRow.ParameterName)) {
                            debugString = string.Format(Common.ProjectInformationParameter_MissingParameterRequiredToMakeFormula, filenameParameterRow.ParameterName);
                            if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                                returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                            } else {
                                returnLog.AddEvent(SeverityLevel.Warning, debugString, exportFormatName);
                            }
                        }
                    }
                }
            } else {
                // Process Combined File Naming Parameters.
                List<PlotterAndExporterDS.ExportNavisworksCombinedFileNameParameterRow> ExportNavisworksCombinedFileNameParameterRows = [.. settingsRow.GetExportNavisworksCombinedFileNameParameterRows()];
                if (ExportNavisworksCombinedFileNameParameterRows.Count > 0) {
                    foreach (PlotterAndExporterDS.ExportNavisworksCombinedFileNameParameterRow filenameParameterRow in ExportNavisworksCombinedFileNameParameterRows) {
                        if (filenameParameterRow.IsCustomText1) {
                            if (string.IsNullOrWhiteSpace(settingsRow.CombinedFileNameCustomText1)) {
                                debugString = string.Format(Common.ExportNavisworksCombinedMissingTextInParameterCustomText, filenameParameterRow.ParameterName);
                                returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                            }
                        } else if (filenameParameterRow.IsCustomText2) {
                            if (string.IsNullOrWhiteSpace(settingsRow.CombinedFileNameCustomText2)) {
                                debugString = string.Format(Common.ExportNavisworksCombinedMissingTextInParameterCustomText, filenameParameterRow.ParameterName);
                                returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                            }
                        } else if (filenameParameterRow.IsProjectInformationParameter) {
                            if (!revitDocFunctions.StandardProjectInfoFileNamingParameterNotAvailable(filenameParameterRow.ParameterName)) {
                                debugString = string.Format(Common.ExportNavisworks_MissingProjectInformationParameterRequiredToMakeFormula, filenameParameterRow.ParameterName);
                                if (validationMode == SettingsValidationMode.ExportProcessing || validationMode == SettingsValidationMode.RunNowPrevalidation) {
                                    returnLog.AddEvent(SeverityLevel.Failure, debugString, exportFormatName);
                                } else {
                                    returnLog.AddEvent(SeverityLevel.Warning, debugString, exportFormatName);
                                }
                            }
                        }
                    }
                }
            }
            // Outside ExportProcessing the folder is validated without date or time subfolders.
            // During ExportProcessing the settings' subfolder flags are applied only when no
            // failure has been logged so far; otherwise it falls back to the plain folder.
            if (validationMode != SettingsValidationMode.ExportProcessing) {
                CommonExportFormatValidation.ValidateOutputDirectory(settingsRow.ExportToFolder, false, false, timeStamp, settingsRow.PlotAndExportConfigRow.DateFormat, validationMode, returnLog, exportFormatName, documentPathName, dateTimeStampedFolder, out formula);
            } else {
                if (returnLog.EventLoggingDS.GetEventCount(SeverityLevel.Failure) > 0) {
                    CommonExportFormatValidation.ValidateOutputDirectory(settingsRow.ExportToFolder, false, false, timeStamp, settingsRow.PlotAndExportConfigRow.DateFormat, validationMode, returnLog, exportFormatName, documentPathName, dateTimeStampedFolder, out formula);
                } else {
                    CommonExportFormatValidation.ValidateOutputDirectory(settingsRow.ExportToFolder, settingsRow.CreateDateStampedSubfolder, settingsRow.CreateTimeStampedSubfolder, timeStamp, settingsRow.PlotAndExportConfigRow.DateFormat, validationMode, returnLog, exportFormatName, documentPathName, dateTimeStampedFolder, out formula);
                }
            }
            return returnLog.EventLoggingDS;
        }
        #endregion
        #region Dummy views
        /// <summary>
        /// Returns null and builds no options object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static NavisworksExportOptions GetNavisworksExportOptionsPlaceholder()
        {
            return null;
        }
        #endregion
        #region Navisworks Coordinates and Parameters
        /// <summary>
        /// Does a linear scan over the defined NavisworksCoordinates values and returns the first
        /// one whose integer equals the stored value. Any undefined integer yields null, which
        /// ValidateExportSettings reports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static NavisworksCoordinates? GetNavisworksCoordinatesEnumValue(int coordinatesEnumValueFromDatabase)
        {
            NavisworksCoordinates? navisworksCoordinates = null;
            foreach (NavisworksCoordinates enumInQuestion in Enum.GetValues(typeof(NavisworksCoordinates))) {
                if ((int)enumInQuestion == coordinatesEnumValueFromDatabase) {
                    navisworksCoordinates = enumInQuestion;
                    break;
                }
            }
            return navisworksCoordinates;
        }
        /// <summary>
        /// The readable name is the enum member's name as given by ToString. The string overload of
        /// GetNavisworksCoordinatesEnumValue matches against this same text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetNavisworksCoordinatesReadableName(NavisworksCoordinates coordinatesEnumValueFromDatabase)
        {
            string coordinatesEnumName = coordinatesEnumValueFromDatabase.ToString();
            return coordinatesEnumName;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<string> GetNavisworksCoordinatesReadableNameList()
        {
            var returnList = new List<string>();
            // Names come in the order Enum.GetValues returns them, which is sorted by underlying
            // value rather than by declaration.
            foreach (NavisworksCoordinates navisworksCoordinate in Enum.GetValues(typeof(NavisworksCoordinates))) {
                returnList.Add(GetNavisworksCoordinatesReadableName(navisworksCoordinate));
            }
            return returnList;
        }
        /// <summary>
        /// Reverses GetNavisworksCoordinatesReadableName with an exact, case-sensitive string
        /// comparison. A name that differs only in case, or is null, returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static NavisworksCoordinates? GetNavisworksCoordinatesEnumValue(string coordinatesEnumReadableName)
        {
            NavisworksCoordinates? navisworksCoordinates = null;
            foreach (NavisworksCoordinates enumInQuestion in Enum.GetValues(typeof(NavisworksCoordinates))) {
                if (GetNavisworksCoordinatesReadableName(enumInQuestion) == coordinatesEnumReadableName) {
                    navisworksCoordinates = enumInQuestion;
                    break;
                }
            }
            return navisworksCoordinates;
        }
        /// <summary>
        /// Maps the stored parameters integer onto NavisworksParameters by the same linear scan,
        /// and returns null when no member has that value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static NavisworksParameters? GetNavisworksParametersEnumValue(int parametersEnumValueFromDatabase)
        {
            NavisworksParameters? navisworksParameters = null;
            foreach (NavisworksParameters enumInQuestion in Enum.GetValues(typeof(NavisworksParameters))) {
                if ((int)enumInQuestion == parametersEnumValueFromDatabase) {
                    navisworksParameters = enumInQuestion;
                    break;
                }
            }
            return navisworksParameters;
        }
        /// <summary>
        /// Gives the enum member name, which is the text the string overload below compares
        /// against.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetNavisworksParametersReadableName(NavisworksParameters parametersEnumValueFromDatabase)
        {
            string parametersEnumName = parametersEnumValueFromDatabase.ToString();
            return parametersEnumName;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<string> GetNavisworksParametersReadableNameList()
        {
            var returnList = new List<string>();
            // Lists the names in Enum.GetValues order, sorted by underlying value.
            foreach (NavisworksParameters navisworksParameter in Enum.GetValues(typeof(NavisworksParameters))) {
                returnList.Add(GetNavisworksParametersReadableName(navisworksParameter));
            }
            return returnList;
        }
        /// <summary>
        /// Reverse lookup from a readable name using exact, case-sensitive equality; an unmatched
        /// or null name returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static NavisworksParameters? GetNavisworksParametersEnumValue(string parametersEnumReadableName)
        {
            NavisworksParameters? navisworksParameters = null;
            foreach (NavisworksParameters enumInQuestion in Enum.GetValues(typeof(NavisworksParameters))) {
                if (GetNavisworksParametersReadableName(enumInQuestion) == parametersEnumReadableName) {
                    navisworksParameters = enumInQuestion;
                    break;
                }
            }
            return navisworksParameters;
        }
        #endregion
        #region Statics

        /// <summary>
        /// Runs once, before the first use of any member, so s_exportFormat is set before every
        /// lookup that reads it.
        /// </summary>
        static ExportNavisworks()
        {
            s_exportFormat = ExportFormat.Navisworks;
        }

        #endregion
    }
}
