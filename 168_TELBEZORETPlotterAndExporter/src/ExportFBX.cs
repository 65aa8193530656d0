/*
 * Exports views of an open Revit document to FBX files, driven by one FBX setting row from the
 * plotter-and-exporter dataset, and returns an event log dataset instead of throwing for export
 * failures. Export first calls ValidateSettings, which checks the view rows and file-naming
 * parameters and resolves the output folder; any Error event stops the run there. GetViewsToExport
 * then turns the setting's view rows (explicit names, wildcards or view sheet set names) into a
 * ViewSet and a matching list, using IsExplicitlyIncluded to leave wildcard matches to their
 * explicit rows. The views are written either to one combined file or to one file per view, each
 * export inside a transaction that is always rolled back, all inside a transaction group that is
 * also rolled back. The static exportFormat field, set to FBX2015 by the static constructor,
 * supplies the file extension, the validation module name and the format passed to every view
 * search.
 */
namespace TELBEZO.RET.PlotterAndExporter
{
    using Autodesk.Revit.DB;
    using TELBEZO.RET.PlotterAndExporterData;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using TELBEZO.Revit.DashboardData;
    using TELBEZO.Util.DebugTools;
    using TELBEZO.Util.LoggingTools;

    internal partial class ExportFBX
    {
        /// <summary>
        /// Set once by the static constructor and only read afterwards in this class; file
        /// extensions, the module name in validation messages and the view searches all take their
        /// format from this one value.
        /// </summary>
        private static ExportFormat exportFormat;

        /// <summary>
        /// Passes the availability question straight to the optional-functionality utility.
        /// ValidateSettings uses the answer to log an Error or a Warning, depending on its mode,
        /// but does not stop validating when FBX export is unavailable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFBXExportAvailable() => 
            OptionalFunctionalityUtils.IsFBXExportAvailable();

        /// <summary>
        /// Runs one FBX setting from validation to the written files and returns every collected
        /// event. Null arguments and failures before the main try throw; failures inside it are
        /// logged as Error events, so callers read the returned dataset's Error count to learn
        /// whether anything failed. exportDocument supplies the start time, the diagnostics flag
        /// and progress reporting, where a true result from ReportProgress is treated as a user
        /// cancel. documentPath is not checked here and is only passed on to the output-folder
        /// validation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static EventLoggingDS Export(PlotterAndExporterDS.ExportFBXSettingRow settingRow, RevitDocumentFunctions documentFunctions, string documentPath, ExportDocument exportDocument)
        {
            if (settingRow == null)
            {
                throw new ArgumentNullException(Resources.NullReferenceException_ExportFBXSetting);
            }
            if (documentFunctions == null)
            {
                throw new ArgumentNullException(Resources.NullReferenceException_RevitDocumentFunctions);
            }
            if (exportDocument == null)
            {
                throw new ArgumentNullException(Resources.NullReferenceException_ExportDocument);
            }
            // Single throws unless the settings dataset holds exactly one PlotAndExportConfig row.
            // That row supplies the date format and the replacement text for invalid file-name
            // characters that every file name built below depends on.
            PlotterAndExporterDS.PlotAndExportConfigRow row = ((PlotterAndExporterDS) settingRow.Table.DataSet).PlotAndExportConfig.Single<PlotterAndExporterDS.PlotAndExportConfigRow>();
            EventLoggingDSFunctions logTableDS = new EventLoggingDSFunctions(Common.GetProductName(), true, true, true);
            string moduleName = Resources.ModuleName;
            logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Information), Resources.String_StartingExportProcessing, moduleName);
            string exportFolder = string.Empty;
            // In ExportProcessing mode validation also resolves exportFolder through the
            // output-directory check; the diagnostics flag is passed as the dry-run flag, so a
            // diagnostics run validates the same way without exporting.
            EventLoggingDS validationDS = ValidateSettings(settingRow, SettingsValidationMode.ExportProcessing, documentFunctions, exportDocument.exportStartTime, documentPath, exportDocument.diagnosticsMode, out exportFolder);
            logTableDS.EventLoggingDS.Merge(validationDS);
            // The validation events were merged into this run's log just above, so a single Error
            // from validation ends the run here, before any view is collected or any transaction
            // is started, and the caller still gets the full log including the Error.
            if (logTableDS.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
            {
                return logTableDS.EventLoggingDS;
            }
            try
            {
                // Unlike GetDefaultExportOptions, the level-of-detail and boundary-edge flags are
                // taken from the setting row; the same options object is reused for every Export
                // call below, combined or per view.
                FBXExportOptions options = new FBXExportOptions
                {
                    UseLevelsOfDetail = settingRow.UseLevelsOfDetail,
                    LevelsOfDetailValue = -1,
                    WithoutBoundaryEdges = settingRow.WithoutBoundaryEdges,
                    StopOnError = true
                };
                logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Information), Resources.String_FBXOptionsTemplate, moduleName);
                // Progress reports carry a percentage: 8 while views are filtered, 10 before
                // exporting, then rising to 100. A true result means cancel; returning from inside
                // this try still runs the outer finally, which reports 100 percent.
                if (exportDocument.ReportProgress(Resources.String_FilteringViewList, new int?(8), null, null))
                {
                    logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Warning), Common.CancelledByUserMessage, moduleName);
                    return logTableDS.EventLoggingDS;
                }
                ViewSet viewSet;
                List<Autodesk.Revit.DB.View> views;
                string filePath = string.Empty;
                string fileName = string.Empty;
                int viewCount;
                string processExceptionMessage;
                // GetViewsToExport fills viewSet and views together and logs its own warnings for
                // names it cannot resolve. Validation counting views does not guarantee a
                // non-empty list here, because that count does not drop views already named or
                // collected, so an empty list is reported as an Error and nothing is exported.
                GetViewsToExport(settingRow, documentFunctions, logTableDS, moduleName, out viewSet, out views);
                if (views.Count == 0)
                {
                    logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Error), Resources.String_FilteredViewsCountLog0, moduleName);
                    return logTableDS.EventLoggingDS;
                }
                // Kept for the per-view progress formula and the "index of count" text.
                viewCount = views.Count;
                // All export work runs inside a transaction group that the finally below rolls
                // back, so no document change made during export, including by the inner
                // transactions, outlives this method.
                using (TransactionGroup transactionGroup = new TransactionGroup(documentFunctions.AccessDocument()))
                {
                    transactionGroup.Start(Resources.String_ExportProcess);
                    try
                    {
                        try
                        {
                            List<FileNamingParameter> combinedFileNamingParameters;
                            string eventDescription;
                            // The setting decides between one combined file holding every
                            // collected view and one file per view; the two branches share the
                            // options, the export folder and the rollback pattern.
                            if (settingRow.ExportToSingleFile)
                            {
                                if (exportDocument.ReportProgress(Resources.String_ExportingCombinedFileAll, new int?(10), null, null))
                                {
                                    logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Warning), Common.CancelledByUserMessage, moduleName);
                                    return logTableDS.EventLoggingDS;
                                }
                                // The combined naming parameters are put in the cache with the
                                // project information values and combined custom texts before the
                                // same list is handed to BuildValidFileName.
                                combinedFileNamingParameters = settingRow.GetExportFBXCombinedFileNamingParameters(true);
                                documentFunctions.AddStandardProjectInfoFileNamingParametersToCache(combinedFileNamingParameters, settingRow.CombinedFileNameCustomText1, settingRow.CombinedFileNameCustomText2, row.DateFormat);
                                // Invalid file characters are replaced with the config's
                                // replacement text, and the extension comes from exportFormat, so
                                // the path below is what the Export call writes when given the
                                // folder and name separately.
                                fileName = Common.BuildValidFileName(combinedFileNamingParameters, settingRow.CombinedFileNameSeparator, ExportFormatUtils.GetFileExtension(exportFormat), settingRow.CombinedFileNameAppendDateTime, row.DateFormat, row.ReplaceInvalidFileCharsWith, true);
                                filePath = Path.Combine(exportFolder, fileName);

                                // The export runs inside its own transaction whose finally always
                                // rolls it back, so whatever the export call changes in the
                                // document is discarded, whether it succeeded or threw.
                                using (Transaction transaction = new Transaction(documentFunctions.AccessDocument()))
                                {
                                    transaction.Start("Temporary Transaction for Export");
                                    try
                                    {
                                        try
                                        {
                                            // An existing file only raises a Warning; the export
                                            // still goes ahead and tries to overwrite it.
                                            if (File.Exists(filePath))
                                            {
                                                eventDescription = string.Format(Resources.String_FileAlreadyExistWillAttemptOverwrite, (object)filePath);
                                                logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Warning), eventDescription, moduleName);
                                            }
                                            eventDescription = string.Format(Resources.String_ExportingCombinedFileTemplate, (object)filePath);
                                            logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Information), eventDescription, moduleName);
                                            try
                                            {
                                                // In diagnostics mode the Export call is skipped but
                                                // the success event is still logged, so a dry run
                                                // lists the file paths that would be written without
                                                // writing them.
                                                if (!exportDocument.diagnosticsMode)
                                                {
                                                    documentFunctions.AccessDocument().Export(exportFolder, fileName, viewSet, options);
                                                }
                                                // The success message is derived from the exporting
                                                // message by swapping the localized failed words for
                                                // succeeded words, lower case first, then title
                                                // case, and is logged at Debug level.
                                                eventDescription = eventDescription.Replace(Resources.String_FailedLower, Resources.String_SucceededLower);
                                                eventDescription = eventDescription.Replace(Resources.String_FailedTitleCase, Resources.String_SucceededTitleCase);
                                                logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Debug), eventDescription, moduleName);
                                            }
                                            catch (Exception exportException)
                                            {
                                                // A failed export is logged as an Error and not
                                                // rethrown, so the transaction is still rolled back,
                                                // the group rollback still runs, and the method
                                                // returns its log normally.
                                                eventDescription = string.Format(Resources.String_FailedToExportCombinedFileTemplate, (object)filePath, (object)exportException.Message);
                                                logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                                            }
                                        }
                                        catch (Exception calculationException)
                                        {
                                            // Catches anything thrown by the file-existence check
                                            // or the message formatting above, which the inner
                                            // catch around the export call does not cover.
                                            eventDescription = string.Format(Resources.String_FailedToCalculateCombinedFileTemplate, (object)filePath, (object)calculationException.Message);
                                            logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                                        }
                                    }
                                    finally
                                    {
                                        transaction.RollBack();
                                    }
                                }
                            }
                            else
                            {
                                // These naming inputs are re-read from the setting on every pass;
                                // only the cached parameter values and the view itself change from
                                // one view to the next.
                                List<FileNamingParameter> viewFileNamingParameters = null;
                                string customText1 = null;
                                string customText2 = null;
                                string separator = string.Empty;
                                bool appendDateTime = false;
                                int viewIndex = 0;
                                DashboardDS.ViewTypeRow viewTypeRow = null;
                                string viewTypeName = string.Empty;
                                string viewDescription = string.Empty;
                                string displayTotalProgress = string.Empty;
                                foreach (Autodesk.Revit.DB.View view in views)
                                {
                                    viewIndex++;
                                    // The dashboard view-type table supplies the display name used
                                    // in progress text; view types missing from it show under the
                                    // unsupported-type label instead of failing.
                                    viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(view.ViewType);
                                    if (viewTypeRow != null)
                                    {
                                        viewTypeName = viewTypeRow.DisplayName;
                                    }
                                    else
                                    {
                                        viewTypeName = Resources.String_UnsupportedViewType;
                                    }
                                    viewDescription = viewTypeName + Resources.String_NameColon + view.Name;
                                    displayTotalProgress = string.Format(Resources.String_TemplateExportingName, (object)viewDescription, (object)viewIndex, (object)viewCount);
                                    // Progress spreads 10 to 100 across the views with integer
                                    // division: with 3 views the reports are 40, 70 and 100; with
                                    // 7 views the first is 10 + 90/7 = 22. A cancel breaks out of
                                    // the loop, so files already written stay and the remaining
                                    // views are skipped; the group is still rolled back.
                                    if (exportDocument.ReportProgress(displayTotalProgress, new int?(10 + ((90 * viewIndex) / viewCount)), null, null))
                                    {
                                        logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Warning), Common.CancelledByUserMessage, moduleName);
                                        break;
                                    }
                                    viewFileNamingParameters = settingRow.GetExportFBXViewFileNamingParameters(true);
                                    customText1 = settingRow.ViewFileNameCustomText1;
                                    customText2 = settingRow.ViewFileNameCustomText2;
                                    separator = settingRow.ViewFileNameSeparator;
                                    appendDateTime = settingRow.ViewFileNameAppendDateTime;
                                    // The view's own parameter values go into the cache before its
                                    // file name is built, so each file is named from the view it
                                    // holds, using the view-level separator, custom texts and
                                    // date-time flag.
                                    documentFunctions.AddParameterValuesToCache(viewFileNamingParameters, view, customText1, customText2, row.DateFormat);
                                    fileName = Common.BuildValidFileName(viewFileNamingParameters, separator, ExportFormatUtils.GetFileExtension(exportFormat), appendDateTime, row.DateFormat, row.ReplaceInvalidFileCharsWith, true);
                                    filePath = Path.Combine(exportFolder, fileName);
                                    // The set is cleared so that each file holds only its own view.
                                    viewSet.Clear();
                                    viewSet.Insert(view);

                                    // Each view gets its own temporary transaction, always rolled
                                    // back in the finally, so one view's export cannot leave
                                    // changes behind for the next.
                                    using (Transaction viewTransaction = new Transaction(documentFunctions.AccessDocument()))
                                    {
                                        viewTransaction.Start(Resources.String_TemporaryTransactionForExport);
                                        try
                                        {
                                            try
                                            {
                                                // As in the combined branch, diagnostics mode skips
                                                // the Export call but still logs the view as
                                                // exported.
                                                if (!exportDocument.diagnosticsMode)
                                                {
                                                    documentFunctions.AccessDocument().Export(exportFolder, fileName, viewSet, options);
                                                }
                                                // Here the success message starts from the progress
                                                // text rather than the file path, and only the
                                                // lower-case failed word is swapped.
                                                eventDescription = displayTotalProgress.Replace(Resources.String_FailedLower, Resources.String_SucceededLower);
                                                logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Debug), eventDescription, moduleName);
                                            }
                                            catch (Exception viewExportException)
                                            {
                                                // A failed view is logged as an Error and the loop
                                                // carries on with the next view, so one bad view
                                                // does not stop the others.
                                                eventDescription = string.Format(Resources.String_FailedToExportCombinedFileTemplate, (object)filePath, (object)viewExportException.Message);
                                                logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                                            }
                                        }
                                        finally
                                        {
                                            viewTransaction.RollBack();
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception processException)
                        {
                            // Catches anything thrown outside the per-file catches, such as while
                            // building names or filling the view set; the remaining views are not
                            // exported, the Error is logged and the group rollback still runs.
                            processExceptionMessage = string.Format(Resources.String_ExportingProcessException, (object)processException.Message);
                            logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Error), processExceptionMessage, moduleName);
                        }
                    }
                    finally
                    {
                        // Rolling back the group undoes every transaction started under it; this
                        // runs on cancel, early return and failure alike.
                        transactionGroup.RollBack();
                    }
                }
            }
            catch (Exception exception)
            {
                // Catches failures outside the transaction group, such as while filtering views or
                // opening the group, and logs them as an Error instead of throwing.
                string exceptionMessage = string.Format(Resources.String_ExportingProcessException, (object)exception.Message);
                logTableDS.AddEvent(new SeverityLevel?(SeverityLevel.Error), exceptionMessage, moduleName);
            }
            finally
            {
                // Always reports 100 percent, also after a cancel or an error; the cancel result
                // of this last report is not read.
                exportDocument.ReportProgress(Resources.String_FinishingUp, new int?(100), null, null);
            }
            return logTableDS.EventLoggingDS;
        }

        /// <summary>
        /// Walks the setting's view rows in sort order, skipping rows not included in export, and
        /// adds each resolved view to both viewSet and views through AddViewToPrintSet. Named rows
        /// resolve to one view, sheets by name and sheet number; wildcard and view sheet set rows
        /// expand to lists of matches. Views already in the list are skipped, and wildcard or set
        /// matches also named by an included explicit row are left for that row. Events are written
        /// to the caller's logFunctions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetViewsToExport(PlotterAndExporterDS.ExportFBXSettingRow settingRow, RevitDocumentFunctions documentFunctions, EventLoggingDSFunctions logFunctions, string moduleName, out ViewSet viewSet, out List<Autodesk.Revit.DB.View> views)
        {
            if (settingRow == null)
            {
                throw new ArgumentNullException(Resources.NullReferenceException_ExportFBXSetting);
            }
            if (documentFunctions == null)
            {
                throw new ArgumentNullException(Resources.NullReferenceException_RevitDocumentFunctions);
            }
            if (logFunctions == null)
            {
                throw new ArgumentNullException(Resources.NullReferenceException_EventLoggingDSFunctions);
            }
            // Both outputs are created fresh here, so the caller always gets empty collections,
            // not null, when nothing resolves.
            viewSet = new ViewSet();
            views = new List<Autodesk.Revit.DB.View>();
            DashboardDS.ProjectViewRow projectViewRow = null;
            Autodesk.Revit.DB.ViewType viewType;
            DashboardDS.ViewTypeRow viewTypeRow = null;
            string notFoundMessage = string.Empty;
            string displayTotalProgress = string.Empty;
            foreach (PlotterAndExporterDS.ExportFBXViewRow viewRow in settingRow.GetExportFBXViewRowsBySortOrder())
            {
                if (viewRow.IncludeInExport)
                {
                    viewType = (Autodesk.Revit.DB.ViewType) viewRow.ViewType;
                    viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(viewType);
                    // Rows that are neither wildcards nor view sheet set names name a single view,
                    // looked up directly.
                    if (!viewRow.IsNameWildcard && !viewRow.IsNameViewSheetSet)
                    {
                        projectViewRow = null;
                        displayTotalProgress = string.Empty;
                        // Rows whose stored view type is 6 take the sheet lookup, which needs the
                        // sheet number as well as the name; every other type takes the
                        // working-view lookup by name and type.
                        if (viewRow.ViewType == 6)
                        {
                            projectViewRow = documentFunctions.SheetCalledBy(viewRow.Name, viewRow.SheetNumber);
                            string sheetDescription = string.Format(Resources.String_NameSheetNumberTemplate, (object)viewRow.SheetNumber, (object)viewRow.Name);
                            notFoundMessage = string.Format(Resources.String_ViewWithSheetNumberAndNameNotFoundTemplate, (object)sheetDescription);
                            displayTotalProgress = string.Format(Resources.String_TemplateExcludingMoreInfo, (object)sheetDescription);
                        }
                        else
                        {
                            projectViewRow = documentFunctions.WorkingViewCalledBy(viewRow.Name, viewType);
                            // A view type missing from the dashboard table shows under the
                            // unsupported-type label.
                            notFoundMessage = string.Format(Resources.String_ViewWithNameOfViewTypeNotFoundTemplate, (object)(viewTypeRow != null ? viewTypeRow.DisplayName : Resources.String_UnsupportedViewType), (object)viewRow.Name);
                            displayTotalProgress = string.Format(Resources.String_ExcludingMoreInfo, (object)(viewTypeRow != null ? viewTypeRow.DisplayName : Resources.String_UnsupportedViewType), (object)viewRow.Name);
                        }
                        // An unresolved name only logs a Warning and the row adds nothing. A
                        // resolved view already in the list is skipped without a message, and the
                        // information event is logged only when AddViewToPrintSet reports that it
                        // added the view.
                        if (projectViewRow == null)
                        {
                            logFunctions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), notFoundMessage, moduleName);
                        }
                        else if (!ProjectViewRowUtils.IsViewInExportList(documentFunctions, projectViewRow, views) && ProjectViewRowUtils.AddViewToPrintSet(projectViewRow, viewSet, views, documentFunctions.AccessDocument(), true, logFunctions, moduleName))
                        {
                            logFunctions.AddEvent(new SeverityLevel?(SeverityLevel.Information), displayTotalProgress, moduleName);
                        }
                    }
                    else
                    {
                        // Defaults to the all-of-a-type wording; view sheet set rows switch it to
                        // the view-set wording, and it is used in the summary messages after the
                        // matches are filtered.
                        string allOfTypeText = Resources.String_TemplateAllOfAType;
                        List<DashboardDS.ProjectViewRow> matchingViews = null;
                        if (viewRow.IsNameWildcard)
                        {
                            int? wildcardViewType;
                            int? wildcardViewDiscipline;
                            wildcardViewType = new int?();
                            if (!viewRow.IsWildcardViewTypeNull())
                            {
                                wildcardViewType = new int?((int) viewRow.WildcardViewType);
                            }
                            wildcardViewDiscipline = new int?();
                            if (!viewRow.IsWildcardViewDisciplineNull())
                            {
                                wildcardViewDiscipline = new int?((int) viewRow.WildcardViewDiscipline);
                            }
                            // Wildcard rows search sheets when either the row's own type or its
                            // wildcard type is 6, and working views otherwise; both searches pass
                            // the row's case-sensitivity, revision-sequence and parameter filters.
                            if ((viewRow.ViewType == 6) || (wildcardViewType.HasValue && (wildcardViewType.GetValueOrDefault() == 6)))
                            {
                                displayTotalProgress = string.Format(Resources.String_TemplateExportingNameMatchingSheetWildcard, viewRow.WildcardDescription);
                                
                                matchingViews = documentFunctions.SheetsCalledBy(exportFormat, viewRow.Name, wildcardViewDiscipline, viewRow.IsWildcardCaseSensitive, true, viewRow.WildcardFilterByRevisionSequences, viewRow.WildcardRevisionCustomSequences, viewRow.WildcardRevisionHighestIssued, viewRow.WildcardRevisionHighestDefined, viewRow.WildcardParameterFilterSettings, documentFunctions.AccessDocument());
                            }
                            else
                            {
                                displayTotalProgress = string.Format(Resources.String_TemplateExportingNameMatchingWildcard, viewRow.WildcardDescription);

                                matchingViews = documentFunctions.WorkingViewsCalledBy(exportFormat, viewRow.Name, wildcardViewType, wildcardViewDiscipline, viewRow.IsWildcardCaseSensitive, true, viewRow.WildcardFilterByRevisionSequences, viewRow.WildcardRevisionCustomSequences, viewRow.WildcardRevisionHighestIssued, viewRow.WildcardRevisionHighestDefined, viewRow.WildcardParameterFilterSettings, documentFunctions.AccessDocument());
                            }
                        }
                        else if (viewRow.IsNameViewSheetSet)
                        {
                            allOfTypeText = Resources.String_TemplateOfViewSetName;
                            displayTotalProgress = string.Format(Resources.String_TemplateForViewSheetSet, (object)viewRow.Name);
                            bool isValidViewSheetSet;
                            // View sheet set rows expand to the views of the set with that name,
                            // searched for the same export format.
                            matchingViews = documentFunctions.WorkingViewsCalledBy(viewRow.Name, new ExportFormat?(exportFormat), out isValidViewSheetSet);
                        }
                        // An empty expansion logs the row's prepared progress text as a Warning
                        // and adds nothing.
                        if (matchingViews.Count == 0)
                        {
                            logFunctions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), displayTotalProgress, moduleName);
                        }
                        else
                        {
                            List<DashboardDS.ProjectViewRow> viewsToAdd = new List<DashboardDS.ProjectViewRow>();
                            // Matches named by an included explicit row are left out, as are ones
                            // already collected. For example a wildcard matching views A and B,
                            // with A also listed explicitly, contributes only B, and A is added by
                            // its explicit row even when that row sorts after the wildcard.
                            foreach (DashboardDS.ProjectViewRow candidate in matchingViews)
                            {
                                if (!IsExplicitlyIncluded(candidate, settingRow.GetExportFBXViewRows()) && !ProjectViewRowUtils.IsViewInExportList(documentFunctions, candidate, views))
                                {
                                    viewsToAdd.Add(candidate);
                                }
                            }
                            // When every match was filtered out, a Warning says the wildcard
                            // excluded all of them instead of logging the matching message.
                            if (viewsToAdd.Count == 0)
                            {
                                displayTotalProgress = string.Format(Resources.String_WildcardExcludedMatchingAllNoMoreInfo, viewRow.WildcardDescription, allOfTypeText);

                                logFunctions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), displayTotalProgress, moduleName);
                            }
                            else
                            {
                                displayTotalProgress = string.Format(Resources.String_WildcardMatchingAll, viewRow.WildcardDescription, allOfTypeText);

                                logFunctions.AddEvent(new SeverityLevel?(SeverityLevel.Information), displayTotalProgress, moduleName);
                                foreach (DashboardDS.ProjectViewRow viewToAdd in viewsToAdd)
                                {
                                    // Each view the helper accepts logs its own information event;
                                    // a view it refuses is passed over without a message here.
                                    if (ProjectViewRowUtils.AddViewToPrintSet(viewToAdd, viewSet, views, documentFunctions.AccessDocument(), true, logFunctions, moduleName))
                                    {
                                        displayTotalProgress = string.Format(Resources.String_ExcludingNameViewTypeName, viewToAdd.Name, viewToAdd.ViewTypeRow.DisplayName);

                                        logFunctions.AddEvent(new SeverityLevel?(SeverityLevel.Information), displayTotalProgress, moduleName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when any row that is included in export and is not a wildcard has exactly
        /// the candidate's name, compared with the invariant culture and case-sensitive, and the
        /// same view type ID. Rows with IncludeInExport false never count, and an empty array
        /// returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsExplicitlyIncluded(DashboardDS.ProjectViewRow projectViewRow, PlotterAndExporterDS.ExportFBXViewRow[] exportViewRows)
        {
            if (projectViewRow == null)
            {
                throw new ArgumentNullException(Resources.NullReferenceException_ProjectViewRow);
            }
            if (exportViewRows == null)
            {
                throw new ArgumentNullException(Resources.NullReferenceException_setFormatViewRows);
            }
            foreach (PlotterAndExporterDS.ExportFBXViewRow exportViewRow in exportViewRows)
            {
                if (!exportViewRow.IsNameWildcard && (exportViewRow.Name.Equals(projectViewRow.Name, StringComparison.InvariantCulture) && (exportViewRow.ViewType == projectViewRow.ViewTypeID)) && exportViewRow.IncludeInExport)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects validation events for one FBX setting in the given mode and sets exportFolder
        /// through the shared output-directory check. The three listed modes check availability,
        /// view rows and view counts, returning early with no events when the setting is not
        /// included; any other mode goes straight to the file-naming checks. Several problems are
        /// Errors in ExportProcessing and RunNowPrevalidation but only Warnings in
        /// PlotAndExportConfigValidation. Only ExportProcessing turns on the log-to-file and
        /// displayed flags of the event log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static EventLoggingDS ValidateSettings(PlotterAndExporterDS.ExportFBXSettingRow settingRow, SettingsValidationMode mode, RevitDocumentFunctions documentFunctions, DateTime exportDateTime, string documentPath, bool isDryRun, out string exportFolder)
        {
            if (settingRow == null)
            {
                throw new ArgumentNullException(Resources.NullReferenceException_ExportFBXSetting);
            }
            if (documentFunctions == null)
            {
                throw new ArgumentNullException(Resources.NullReferenceException_RevitDocumentFunctions);
            }
            // exportFolder stays null when the setting is not included in export and the method
            // returns early; otherwise ValidateOutputDirectory sets it at the end.
            exportFolder = null;
            bool logToFile = false;
            bool isDisplayed = false;
            if (mode == SettingsValidationMode.ExportProcessing)
            {
                logToFile = true;
                isDisplayed = true;
            }
            EventLoggingDSFunctions functions = new EventLoggingDSFunctions(Common.GetProductName(), true, logToFile, isDisplayed);
            // Unlike Export, the module name here is built from the export format's display name.
            string moduleName = ExportFormatUtils.GetDisplayName(exportFormat) + Resources.String_ModuleName;
            string eventDescription = null;
            int viewCount = 0;
            int? wildcardViewType = null;
            int? wildcardViewDiscipline = null;
            switch (mode)
            {
                case SettingsValidationMode.PlotAndExportConfigValidation:
                case SettingsValidationMode.ExportProcessing:
                case SettingsValidationMode.RunNowPrevalidation:
                    if (!settingRow.IncludeInExport)
                    {
                        return functions.EventLoggingDS;
                    }
                    // An unavailable FBX export is logged but does not end validation, so the
                    // remaining problems are still reported in the same pass.
                    if (!ExportFBX.IsFBXExportAvailable())
                    {
                        eventDescription = Resources.String_FBXExportNotAvailable;
                        if ((mode == SettingsValidationMode.ExportProcessing) || (mode == SettingsValidationMode.RunNowPrevalidation))
                        {
                            functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                        }
                        else if (mode == SettingsValidationMode.PlotAndExportConfigValidation)
                        {
                            functions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), eventDescription, moduleName);
                        }
                    }
                    List<PlotterAndExporterDS.ExportFBXViewRow> list = settingRow.GetExportFBXViewRowsForViews(true);
                    // An empty view-row list is an Error in every mode checked here, unlike the
                    // zero-count check after the loops, which is only a Warning during config
                    // validation.
                    if (list.Count == 0)
                    {
                        eventDescription = Resources.String_Error_NoFBXViewFormatSetForExport;
                        functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                    }
                    // viewCount sums the named rows that resolve, the matches of each wildcard row
                    // and the views of each valid view sheet set: two found names, a wildcard
                    // matching 3 and a set holding 4 give 9.
                    foreach (PlotterAndExporterDS.ExportFBXViewRow row in list)
                    {
                        if (!row.IsNameWildcard)
                        {
                            // A named view that cannot be found only warns and adds nothing to
                            // viewCount; the view-type name for the message comes from the
                            // dashboard table, falling back to the unsupported-type label.
                            if (documentFunctions.WorkingViewCalledBy(row.Name, (Autodesk.Revit.DB.ViewType) row.ViewType) == null)
                            {
                                string viewTypeName = Resources.String_UnsupportedViewType;
                                DashboardDS.ViewTypeRow viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(row.ViewType);
                                if (viewTypeRow != null)
                                {
                                    viewTypeName = viewTypeRow.DisplayName;
                                }
                                eventDescription = string.Format(Resources.String_NameOfViewTypeNotFoundTemplate, row.Name, viewTypeName);
                                functions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), eventDescription, moduleName);
                            }
                            else
                            {
                                viewCount++;
                            }
                            continue;
                        }
                        string viewTypeText = Resources.String_AllViewTypes;
                        wildcardViewType = null;
                        if (!row.IsWildcardViewTypeNull())
                        {
                            wildcardViewType = new int?(row.WildcardViewType);
                            // A wildcard type of 0 keeps the all-view-types label; other values
                            // take the dashboard display name when one is found.
                            if (wildcardViewType.Value != 0)
                            {
                                DashboardDS.ViewTypeRow wildcardViewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(wildcardViewType.Value);
                                if (wildcardViewTypeRow != null)
                                {
                                    viewTypeText = wildcardViewTypeRow.DisplayName;
                                }
                            }
                        }
                        string viewDisciplineText = Resources.String_AllViewDisciplines;
                        wildcardViewDiscipline = null;
                        if (!row.IsWildcardViewDisciplineNull())
                        {
                            wildcardViewDiscipline = new int?(row.WildcardViewDiscipline);
                            DashboardDS.ViewDisciplineRow viewDisciplineRow = Common.GetRevitPrintSchedulingDashboardDS().ViewDiscipline.FindByID(wildcardViewDiscipline.Value);
                            if (viewDisciplineRow != null)
                            {
                                viewDisciplineText = viewDisciplineRow.DisplayName;
                            }
                        }
                        // The count taken here can be higher than what export adds, because export
                        // drops matches already named explicitly or already collected.
                        List<DashboardDS.ProjectViewRow> matchingViews = documentFunctions.WorkingViewsCalledBy(exportFormat, row.Name, wildcardViewType, wildcardViewDiscipline, row.IsWildcardCaseSensitive, true, row.WildcardFilterByRevisionSequences, row.WildcardRevisionCustomSequences, row.WildcardRevisionHighestIssued, row.WildcardRevisionHighestDefined, row.WildcardParameterFilterSettings, documentFunctions.AccessDocument());
                        viewCount += matchingViews.Count;
                        if (matchingViews.Count == 0)
                        {
                            eventDescription = string.Format(Resources.String_FilterCausingNone, row.Name, viewTypeText, viewDisciplineText);
                            functions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), eventDescription, moduleName);
                        }
                    }
                    // Each view sheet set row counts its views only when the set is reported
                    // valid; an invalid set logs a Warning and adds nothing.
                    foreach (PlotterAndExporterDS.ExportFBXViewRow viewSheetSetRow in settingRow.GetExportFBXViewRowsForViewSheetSets(true))
                    {
                        bool isValidViewSheetSet;
                        List<DashboardDS.ProjectViewRow> viewSheetSetViews = documentFunctions.WorkingViewsCalledBy(viewSheetSetRow.Name, new ExportFormat?(exportFormat), out isValidViewSheetSet);
                        if (isValidViewSheetSet)
                        {
                            foreach (DashboardDS.ProjectViewRow viewSheetSetView in viewSheetSetViews)
                            {
                                viewCount++;
                            }
                        }
                        else
                        {
                            eventDescription = string.Format(Resources.String_TemplateError_ViewSetIsInvalid, viewSheetSetRow.Name);
                            functions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), eventDescription, moduleName);
                        }
                    }
                    // Zero views across all rows is an Error in ExportProcessing and
                    // RunNowPrevalidation and a Warning in config validation.
                    if (viewCount == 0)
                    {
                        eventDescription = Resources.String_Error_NoFBXViewFormatsWillExported;
                        if ((mode == SettingsValidationMode.ExportProcessing) || (mode == SettingsValidationMode.RunNowPrevalidation))
                        {
                            functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                        }
                        else
                        {
                            functions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), eventDescription, moduleName);
                        }
                    }
                    break;
            }
            bool exportToSingleFile = settingRow.ExportToSingleFile;
            // A combined file name needs either the appended date-time or at least one combined
            // naming parameter; with neither, an Error is logged.
            if (exportToSingleFile)
            {
                if (!settingRow.CombinedFileNameAppendDateTime && (settingRow.GetExportFBXCombinedFileNameParameterRows().Length == 0))
                {
                    functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), Resources.String_Error_CombinedFileNameHasNoDateParam, moduleName);
                }
            }
            else
            {
                // For per-view files with neither the appended date-time nor any naming parameter,
                // two events result: first an Error when view rows exist and the mode is one of
                // the three listed, otherwise a Warning, and then always an Error for having no
                // date parameter and no custom date.
                bool hasFileNameSource = false;
                if (settingRow.ViewFileNameAppendDateTime)
                {
                    hasFileNameSource = true;
                }
                else if (settingRow.GetExportFBXViewFileNameParameterRows().Length == 0)
                {
                    eventDescription = Resources.String_Error_FileNameHasNoDateParam;
                    if (((mode == SettingsValidationMode.PlotAndExportConfigValidation) || (mode == SettingsValidationMode.ExportProcessing) || (mode == SettingsValidationMode.RunNowPrevalidation)) && (settingRow.GetExportFBXViewRowsForViews(true).Count > 0))
                    {
                        functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                    }
                    else
                    {
                        functions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), eventDescription, moduleName);
                    }
                }
                else
                {
                    hasFileNameSource = true;
                }
                if (!hasFileNameSource)
                {
                    eventDescription = Resources.String_Error_NoDateParamAndNoCustomDatePicked;
                    functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                }
            }
            if (!exportToSingleFile)
            {
                // Each view naming parameter is checked by kind: custom texts need non-blank text
                // on the setting, parameters not from project information go through the
                // project-parameter check, and project-information ones through the standard
                // project-information check.
                List<PlotterAndExporterDS.ExportFBXViewFileNameParameterRow> viewFileNameParameterRows = settingRow.GetExportFBXViewFileNameParameterRows().ToList<PlotterAndExporterDS.ExportFBXViewFileNameParameterRow>();
                if (viewFileNameParameterRows.Count > 0)
                {
                    foreach (PlotterAndExporterDS.ExportFBXViewFileNameParameterRow parameterRow in viewFileNameParameterRows)
                    {
                        if (parameterRow.IsCustomText1)
                        {
                            if (string.IsNullOrWhiteSpace(settingRow.ViewFileNameCustomText1))
                            {
                                eventDescription = string.Format(Resources.Error_Template_CustomTextForFileNameNotSet, parameterRow.ParameterName);
                                functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                            }
                            continue;
                        }
                        if (parameterRow.IsCustomText2)
                        {
                            if (string.IsNullOrWhiteSpace(settingRow.ViewFileNameCustomText2))
                            {
                                eventDescription = string.Format(Resources.Error_Template_CustomTextForFileNameNotSet, parameterRow.ParameterName);
                                functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                            }
                            continue;
                        }
                        if (!parameterRow.IsProjectInformationParameter)
                        {
                            // A false result from this call is what logs the not-found event; it
                            // is an Error in ExportProcessing and RunNowPrevalidation and a
                            // Warning in every other mode.
                            if (!documentFunctions.ProjectSheetFileNamingProjectParameterNotAvailable(parameterRow.ParameterName))
                            {
                                eventDescription = string.Format(Resources.String_Error_ParamNotFoundOnViewTemplate, parameterRow.ParameterName);
                                if ((mode == SettingsValidationMode.ExportProcessing) || (mode == SettingsValidationMode.RunNowPrevalidation))
                                {
                                    functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                                }
                                else
                                {
                                    functions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), eventDescription, moduleName);
                                }
                            }
                            continue;
                        }
                        if (!documentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(parameterRow.ParameterName))
                        {
                            eventDescription = string.Format(Resources.String_Error_ParamNotFoundProjInfoTempalte, parameterRow.ParameterName);
                            if ((mode == SettingsValidationMode.ExportProcessing) || (mode == SettingsValidationMode.RunNowPrevalidation))
                            {
                                functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                            }
                            else
                            {
                                functions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), eventDescription, moduleName);
                            }
                        }
                    }
                }
            }
            else
            {
                // Combined naming parameters get the same custom-text checks, but beyond that only
                // project-information parameters are checked; any other kind passes without an
                // event.
                List<PlotterAndExporterDS.ExportFBXCombinedFileNameParameterRow> combinedFileNameParameterRows = settingRow.GetExportFBXCombinedFileNameParameterRows().ToList<PlotterAndExporterDS.ExportFBXCombinedFileNameParameterRow>();
                if (combinedFileNameParameterRows.Count > 0)
                {
                    foreach (PlotterAndExporterDS.ExportFBXCombinedFileNameParameterRow parameterRow in combinedFileNameParameterRows)
                    {
                        if (parameterRow.IsCustomText1)
                        {
                            if (string.IsNullOrWhiteSpace(settingRow.CombinedFileNameCustomText1))
                            {
                                eventDescription = string.Format(Resources.Error_Template_CustomTextForFileNameNotSet, parameterRow.ParameterName);
                                functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                            }
                            continue;
                        }
                        if (parameterRow.IsCustomText2)
                        {
                            if (string.IsNullOrWhiteSpace(settingRow.CombinedFileNameCustomText2))
                            {
                                eventDescription = string.Format(Resources.Error_Template_CustomTextForFileNameNotSet, parameterRow.ParameterName);
                                functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                            }
                        }
                        else if (parameterRow.IsProjectInformationParameter && !documentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(parameterRow.ParameterName))
                        {
                            eventDescription = string.Format(Resources.String_Error_FileNameCombinedParamNameProjInfoTemplate, parameterRow.ParameterName);
                            if ((mode == SettingsValidationMode.ExportProcessing) || (mode == SettingsValidationMode.RunNowPrevalidation))
                            {
                                functions.AddEvent(new SeverityLevel?(SeverityLevel.Error), eventDescription, moduleName);
                            }
                            else
                            {
                                functions.AddEvent(new SeverityLevel?(SeverityLevel.Warning), eventDescription, moduleName);
                            }
                        }
                    }
                }
            }
            // Only ExportProcessing passes the setting's date- and time-stamped subfolder options,
            // and only when no Error has been logged so far; every other case passes false for
            // both.
            if (mode == SettingsValidationMode.ExportProcessing)
            {
                if (functions.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
                {
                    CommonExportFormatValidation.ValidateOutputDirectory(settingRow.ExportToFolder, false, false, exportDateTime, settingRow.PlotAndExportConfigRow.DateFormat, mode, functions, moduleName, documentPath, isDryRun, out exportFolder);
                }
                else
                {
                    CommonExportFormatValidation.ValidateOutputDirectory(settingRow.ExportToFolder, settingRow.CreateDateStampedSubfolder, settingRow.CreateTimeStampedSubfolder, exportDateTime, settingRow.PlotAndExportConfigRow.DateFormat, mode, functions, moduleName, documentPath, isDryRun, out exportFolder);
                }
            }
            else
            {
                CommonExportFormatValidation.ValidateOutputDirectory(settingRow.ExportToFolder, false, false, exportDateTime, settingRow.PlotAndExportConfigRow.DateFormat, mode, functions, moduleName, documentPath, isDryRun, out exportFolder);
            }
            return functions.EventLoggingDS;
        }

        /// <summary>
        /// Returns a fresh options object with the level-of-detail and boundary-edge flags off and
        /// StopOnError on. The setting row is only null-checked, never read, so every setting gets
        /// the same result, unlike the options Export builds from the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FBXExportOptions GetDefaultExportOptions(PlotterAndExporterDS.ExportFBXSettingRow settingRow)
        {
            if (settingRow == null)
            {
                throw new ArgumentNullException(Resources.NullReferenceException_ExportFBXSetting);
            }
            return new FBXExportOptions { UseLevelsOfDetail = false, LevelsOfDetailValue = -1, WithoutBoundaryEdges = false, StopOnError = true };
        }

        /// <summary>
        /// Runs once before the class is first used and fixes exportFormat, so every member sees
        /// FBX2015.
        /// </summary>
        static ExportFBX()
        {
            exportFormat = ExportFormat.FBX2015;
        }
    }
}
