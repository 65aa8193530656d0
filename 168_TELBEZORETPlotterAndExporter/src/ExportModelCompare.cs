/*
 * Exports a model-compare snapshot: it validates the settings, builds the output file name,
 * fetches project data through a ProjectDataAccessor and saves it as an XLS file in the export
 * folder. RunExport first calls ValidateSettings, merges its events and stops on any error.
 * Otherwise it wires the accessor's progress and completed events to the two handlers, which
 * forward them to the ExportDocument held in m_ExportDocument. The handlers can set
 * m_ExportCanceled, and RunExport reads that flag after retrieval. Every outcome, including
 * failures, is recorded as an event in the returned EventLoggingDS instead of being thrown, except
 * for the null-argument checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.LoggingTools;
using DashboardDAL = TELBEZO.Revit.DashboardDAL;
using DashboardData = TELBEZO.Revit.DashboardData;
using DashboardDALFile = TELBEZO.Revit.DashboardDALFile;

namespace TELBEZO.RET.PlotterAndExporter
{
    //************************************************************************************************
    internal partial class ExportModelCompare
    {
        public ExportModelCompare() { }

        //========================================================================================
        private static ExportFormat m_ExportFormat = ExportFormat.ModelCompare;
        /// <summary>
        /// Static, so it is shared by all instances; RunExport sets it before wiring the handlers
        /// and clears it in its finally block, and both handlers call through it.
        /// </summary>
        private static ExportDocument m_ExportDocument = null;
        /// <summary>
        /// Holds the accessor only while RunExport is retrieving data, so the finally block can
        /// unhook the handlers from the same object.
        /// </summary>
        private DashboardDAL.ProjectDataAccessor m_ProjectDataAccessor = null;
        /// <summary>
        /// Set by the progress handler when the listener asks to cancel, and read by RunExport once
        /// GetProjectData returns.
        /// </summary>
        private bool m_ExportCanceled = false;

        //----------------------------------------------------------------------------------------
        internal EventLoggingDS RunExport(PlotterAndExporterDS.ExportModelCompareSettingRow settings, RevitDocumentFunctions rdf, string planSetName, ExportDocument exportDocument)
        {
            if (settings == null)
            { throw new ArgumentNullException("settings"); }
            if (rdf == null)
            { throw new ArgumentNullException("rdf"); }
            if (exportDocument == null)
            { throw new ArgumentNullException("exportDocument"); }

            m_ExportDocument = exportDocument;

            // Single() throws unless the owning data set has exactly one PlotAndExportConfig row;
            // this happens before any try block, so the exception reaches the caller.
            PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow = ((PlotterAndExporterDS)settings.Table.DataSet).PlotAndExportConfig.Single();
            
            // The same recorder collects the validation events merged below and every export
            // event, so the caller gets one combined log.
            EventLoggingDSFunctions exportEventsRecorder = new EventLoggingDSFunctions(Common.GetProductName(), true, true, true);
            string exportEventType = PlotterAndExporterData.ExportFormatUtils.GetDisplayName(m_ExportFormat) + Strings.Export;
            exportEventsRecorder.AddEvent(SeverityLevel.Info, Strings.ExportValidateBeginningValidation, exportEventType);

            string exportFolder = string.Empty;
            string fileName = string.Empty;
            string fullFileName = string.Empty;
            string exportsummary = string.Empty;
            bool validateProperties = true;
            DashboardData.DashboardDS dashboardDS = null;
            // Reset on every run so a cancel from an earlier run on this instance does not mark
            // the new one as canceled.
            this.m_ExportCanceled = false;

            // Export processing mode asks for summary logging and applies the date and time
            // subfolder settings when resolving exportFolder.
            EventLoggingDS exportValidationEventLoggingDS = ExportModelCompare.ValidateSettings(settings, SettingsValidationMode.ExportProcessing,
                                                                                                rdf, exportDocument.exportStartTime, planSetName, exportDocument.diagnosticsMode,
                                                                                                out exportFolder);
            exportEventsRecorder.EventLoggingDS.Merge(exportValidationEventLoggingDS);
            // Any validation error stops the export before the accessor is created, so no file is
            // written and no handlers are attached.
            if (exportEventsRecorder.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
            { return exportEventsRecorder.EventLoggingDS; }

            try
            {
                // When the feature check reports a restriction, only a warning is recorded and
                // validateProperties turns false, which skips all the work below and returns just
                // the events logged so far.
                if (exportDocument.IsFeatureRestricted(Strings.ExportModelCompareAppendVersionKey, 10, null, null) == true)
                {
                    exportEventsRecorder.AddEvent(SeverityLevel.Warning, Common.ExportModelCompareCannotSupportAppendVersion, exportEventType);
                    validateProperties = false;
                }

                if (validateProperties == true)
                {
                    List<PlotterAndExporterData.FileNamingParameter> exportFileNamingParameters = settings.GetExportModelCompareCombinedFileNamingParameters(true);
                    // The project-info naming values are cached on rdf before BuildValidFileName
                    // runs, so project information parameters in the naming list can be resolved.
                    rdf.AddStandardProjectInfoFileNamingParametersToCache(exportFileNamingParameters, settings.CombinedFileNameCustomText1, settings.CombinedFileNameCustomText2, plotAndExportConfigRow.DateFormat);

                    fileName = Common.BuildValidFileName(exportFileNamingParameters,
                                                    settings.CombinedFileNameSeparator,
                                                    PlotterAndExporterData.ExportFormatUtils.GetFileExtension(m_ExportFormat),
                                                    settings.CombinedFileNameAppendDateTime, plotAndExportConfigRow.DateFormat, plotAndExportConfigRow.ReplaceInvalidFileCharsWith,
                                                    true);

                    // For example, exportFolder "C:\Out" and fileName "P1-Set.ext" give
                    // "C:\Out\P1-Set.ext", which is the path checked for an existing file and
                    // later passed to Save.
                    fullFileName = Path.Combine(exportFolder, fileName);
                    // An existing file produces only a warning; the export still goes on with the
                    // same path.
                    if (File.Exists(fullFileName) == true)
                    {
                        exportsummary = string.Format(Strings.ExportModelCompareReplacedExistingFile, fullFileName);
                        exportEventsRecorder.AddEvent(SeverityLevel.Warning, exportsummary, exportEventType);
                    }

                    // create the ProjectDataAccessor and hook up the event handler
                    this.m_ProjectDataAccessor = new DashboardDAL.ProjectDataAccessor(Common.GetAuthorizationProduct(), rdf.AccessDocument());
                    // The handlers are attached before GetProjectData is called so that they
                    // receive progress and cancel requests during retrieval.
                    this.m_ProjectDataAccessor.GetProjectDataProgressEvent += m_ProjectDataAccessor_GetProjectDataProgressEvent;
                    this.m_ProjectDataAccessor.GetProjectDataCompletedEvent += m_ProjectDataAccessor_GetProjectDataCompletedEvent;
                    DashboardDAL.Authorization.Authorize(Common.GetAuthorizationProduct(), rdf.AccessDocument());

                    // Errors from loading the filter file are not caught by the inner try, so they
                    // reach the outer catch and are logged with the export exception message.
                    DashboardDAL.GetProjectDataFilters snapshotFilters = DashboardDAL.GetProjectDataFilters.Load(settings.SnapshotFilterSettings);
                    try
                    {
                        // In diagnostics mode no data is retrieved and dashboardDS stays null,
                        // which leads to the warning branch below.
                        if (m_ExportDocument.diagnosticsMode == false)
                        {
                            //Only retrieve project data if we are not doing an empty project export
                            dashboardDS = this.m_ProjectDataAccessor.GetProjectData(rdf.AccessDocument(), snapshotFilters, fileName, false, false, string.Empty, null);
                        }

                        // This success event is recorded in diagnostics mode as well, even though
                        // no retrieval ran.
                        exportsummary = Strings.ExportModelCompareDataRetrieved;
                        exportEventsRecorder.AddEvent(SeverityLevel.Success, exportsummary, exportEventType);
                    }
                    catch (Exception ex)
                    {
                        // A retrieval failure leaves dashboardDS null, so unless the run was
                        // canceled, the no-data error below is logged as well.
                        exportsummary = string.Format(Strings.ExportModelCompareExpcetionOccurredWhileRetrievingData, ex.Message);
                        exportEventsRecorder.AddEvent(SeverityLevel.Error, exportsummary, exportEventType);
                    }

                    // Cancellation is checked first so that a canceled run is reported as a
                    // warning and never as missing data, even when dashboardDS is null.
                    if (this.m_ExportCanceled == true)
                    {
                        exportsummary = Strings.ExportCancelRequestReceived;
                        exportEventsRecorder.AddEvent(SeverityLevel.Warning, exportsummary, exportEventType);
                    }
                    else if (dashboardDS == null)
                    {
                        if (m_ExportDocument.diagnosticsMode == true)
                        {
                            //Warn users that no data has been exported because we were in Empty project mode
                            exportsummary = string.Format(Strings.ExportModelCompareNoDataInEmptyProjectMode);
                            exportEventsRecorder.AddEvent(SeverityLevel.Warning, exportsummary, exportEventType);
                        }
                        else
                        {
                            //Error to warn users that we are in real mode, but couldnt get revit model data, and should know about it
                            exportsummary = string.Format(Strings.ExportModelCompareNoDataRetrievedCheckSnapshotFilter);
                            exportEventsRecorder.AddEvent(SeverityLevel.Error, exportsummary, exportEventType);
                        }
                    }
                    else
                    {
                        // Reached only when data was retrieved and no cancel was requested.
                        exportsummary = string.Format(Strings.ExportModelCompareSavingSnapshotData, fullFileName);
                        exportEventsRecorder.AddEvent(SeverityLevel.Info, exportsummary, exportEventType);

                        // no need for a storage lu, just save the data directly to the folder
                        DashboardDALFile.DashboardDALFileFunctions dashboardDALFileFunctions = new DashboardDALFile.DashboardDALFileFunctions(Common.GetAuthorizationProduct());
                        try
                        {
                            // remove the extension from the file name before saving
                            string saveFileNameWithoutPath = Path.Combine(Path.GetDirectoryName(fullFileName), Path.GetFileNameWithoutExtension(fullFileName));
                            // fullFileName is passed by ref, so the success or failure message
                            // below reports the path as it stands after Save returns.
                            dashboardDALFileFunctions.Save(dashboardDS, saveFileNameWithoutPath, DashboardDALFile.ExportFileFormat.XLS, true, true, true, false, null, System.Data.XmlWriteMode.IgnoreSchema, null, ref fullFileName);

                            exportsummary = string.Format(Strings.ExportModelCompareSavedSnapshotData, fullFileName);
                            exportEventsRecorder.AddEvent(SeverityLevel.Success, exportsummary, exportEventType);
                        }
                        catch (Exception ex)
                        {
                            exportsummary = string.Format(Strings.ExportModelCompareFailedSavingSnapshotData, fullFileName, ex.Message);
                            exportEventsRecorder.AddEvent(SeverityLevel.Error, exportsummary, exportEventType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from naming, authorization, accessor creation and filter
                // loading; fullFileName may still be empty if the failure came before it was
                // built.
                exportsummary = string.Format(Strings.ExportExceptionCouldNotExportCreateFile, fullFileName, ex.Message);
                exportEventsRecorder.AddEvent(SeverityLevel.Error, exportsummary, exportEventType);
            }
            finally
            {
                // The accessor is null here when validateProperties was false or when creating it
                // failed.
                if (this.m_ProjectDataAccessor != null)
                {
                    // unhook the event handler!
                    this.m_ProjectDataAccessor.GetProjectDataProgressEvent -= m_ProjectDataAccessor_GetProjectDataProgressEvent;
                    this.m_ProjectDataAccessor.GetProjectDataCompletedEvent -= m_ProjectDataAccessor_GetProjectDataCompletedEvent;
                    // Clearing the field means later runs on this instance start with no accessor
                    // attached.
                    this.m_ProjectDataAccessor = null;
                }

                // Clearing the shared field means the handlers no longer have a document to
                // forward to once this run is over.
                m_ExportDocument = null;
            }

            return exportEventsRecorder.EventLoggingDS;
        }

        //----------------------------------------------------------------------------------------
        private void m_ProjectDataAccessor_GetProjectDataProgressEvent(object sender, DashboardDAL.GetProjectDataProgressEventArgs e)
        {
            // Every exception is swallowed, so a failure while reporting progress never reaches
            // the accessor that raised the event.
            try
            {
                ExportProgressEventArgs args = new ExportProgressEventArgs();
                args.TaskProgressMessage = e.ProgressMessage;
                args.TaskProgressPercent = e.ProgressPercent;
                // The listener may set args.Cancel during this call, and that value is read right
                // after it.
                m_ExportDocument.OnExportProgress(args);

                // The listener's cancel request is passed back through e.Cancel and also stored in
                // m_ExportCanceled, which RunExport checks after GetProjectData returns.
                e.Cancel = args.Cancel;
                if (e.Cancel == true)
                { 
                    // indicate that the export was canceled
                    this.m_ExportCanceled = true;
                }
            }
            catch { }
        }

        //----------------------------------------------------------------------------------------
        private void m_ProjectDataAccessor_GetProjectDataCompletedEvent(object sender, DashboardDAL.GetProjectDataCompletedEventArgs e)
        {
            // Exceptions are swallowed here as well, so completion reporting cannot throw into the
            // accessor.
            try
            {
                ExportCompletedEventArgs args = new ExportCompletedEventArgs();
                // Only the accessor's own cancel flag is passed on; no result data goes to the
                // listener.
                args.ExportCanceled = e.GetProjectDataCanceled;
                m_ExportDocument.OnExportCompleted(args);
            }
            catch { }
        }

        //========================================================================================
        internal static EventLoggingDS ValidateSettings(PlotterAndExporterDS.ExportModelCompareSettingRow settings, SettingsValidationMode mode, RevitDocumentFunctions rdf,
            DateTime exportDate, string planSet, bool emptyProjectParameters, out string exportFolder)
        {
            if (settings == null)
            { throw new ArgumentNullException("settings"); }
            if (rdf == null)
            { throw new ArgumentNullException("rdf"); }

            // Stays null unless ValidateOutputDirectory below assigns it, including when the
            // method returns early because the format is excluded.
            exportFolder = null;

            bool summaryLogging = false;
            bool attachReportToMessages = false;
            // Only ExportProcessing turns on summary logging and attaching the report to messages;
            // the validation-only modes leave both off.
            if (mode == SettingsValidationMode.ExportProcessing)
            {
                summaryLogging = true;
                attachReportToMessages = true;
            }

            EventLoggingDSFunctions settingsValidationEventsRecorder = new EventLoggingDSFunctions(Common.GetProductName(), true, summaryLogging, attachReportToMessages);

            // Unlike RunExport, this event type puts a space between the display name and the
            // suffix.
            string exportEventType = PlotterAndExporterData.ExportFormatUtils.GetDisplayName(m_ExportFormat) + ' ' + Strings.SettingsValidationSettingsValidation;
            string summary = null;

            // In these three modes an excluded format returns an empty log at once; any other mode
            // validates the settings regardless of IncludeInExport.
            switch (mode)
            {
                case SettingsValidationMode.PlotAndExportConfigValidation:
                case SettingsValidationMode.ExportProcessing:
                case SettingsValidationMode.RunNowPrevalidation:
                    {
                        if (settings.IncludeInExport == false)
                        {
                            // do not report anything if the format is turned off and we are in the plot and export
                            // configuration validation mode, validation runs when configuration is run now or 
                            // when it is scheduled.
                            return settingsValidationEventsRecorder.EventLoggingDS;
                        }

                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            // Snapshot filter problems are errors in ExportProcessing and RunNowPrevalidation,
            // which block the export, and warnings in every other mode.
            if (string.IsNullOrWhiteSpace(settings.SnapshotFilterSettings) == true)
            {
                summary = Strings.ExportModelCompareNoSnapshotFilterSettingsFileName;
                if ((mode == SettingsValidationMode.ExportProcessing) || (mode == SettingsValidationMode.RunNowPrevalidation))
                { settingsValidationEventsRecorder.AddEvent(SeverityLevel.Error, summary, exportEventType); }
                else
                { settingsValidationEventsRecorder.AddEvent(SeverityLevel.Warning, summary, exportEventType); }
            }
            else if (File.Exists(settings.SnapshotFilterSettings) == false)
            {
                summary = string.Format(Strings.ExportModelCompareCouldNotLocateSnapshotFilterSettingsFile, settings.SnapshotFilterSettings);
                if ((mode == SettingsValidationMode.ExportProcessing) || (mode == SettingsValidationMode.RunNowPrevalidation))
                { settingsValidationEventsRecorder.AddEvent(SeverityLevel.Error, summary, exportEventType); }
                else
                { settingsValidationEventsRecorder.AddEvent(SeverityLevel.Warning, summary, exportEventType); }
            }
            else
            {
                // Authorizing and actually loading the filter file proves it can be read; the
                // loaded filters are discarded here, and RunExport loads them again.
                try
                {
                    DashboardDAL.Authorization.Authorize(Common.GetAuthorizationProduct(), rdf.AccessDocument());
                    DashboardDAL.GetProjectDataFilters.Load(settings.SnapshotFilterSettings);
                }
                catch (Exception ex)
                {
                    summary = string.Format(Strings.ExportModelCompareErrorReadingSnapshotFilterSettingsFile, settings.SnapshotFilterSettings, ex.Message);
                    if ((mode == SettingsValidationMode.ExportProcessing) || (mode == SettingsValidationMode.RunNowPrevalidation))
                    { settingsValidationEventsRecorder.AddEvent(SeverityLevel.Error, summary, exportEventType); }
                    else
                    { settingsValidationEventsRecorder.AddEvent(SeverityLevel.Warning, summary, exportEventType); }
                }
            }

            // A file name needs either the appended date-time or at least one naming parameter;
            // with neither, an error is logged in every mode.
            if ((settings.CombinedFileNameAppendDateTime == false) && (settings.GetExportModelCompareCombinedFileNameParameterRows().Length == 0))
            { settingsValidationEventsRecorder.AddEvent(SeverityLevel.Error, Strings.ExportValidateFileNameSettingsMissing, exportEventType); }

            // The rows are fetched again, so the loop below also runs when the check above has
            // already logged an error.
            List<PlotterAndExporterDS.ExportModelCompareCombinedFileNameParameterRow> combinedFileNamingParameterRows = settings.GetExportModelCompareCombinedFileNameParameterRows().ToList();
            if (combinedFileNamingParameterRows.Count > 0)
            {
                foreach (PlotterAndExporterDS.ExportModelCompareCombinedFileNameParameterRow combinedFileNamingParameterRow in combinedFileNamingParameterRows)
                {
                    // Missing custom text is an error in every mode, unlike the snapshot filter
                    // and project information checks, whose severity depends on the mode.
                    if (combinedFileNamingParameterRow.IsCustomText1 == true)
                    {
                        if (string.IsNullOrWhiteSpace(settings.CombinedFileNameCustomText1) == true)
                        {
                            summary = string.Format(Strings.ExportValidateFileNameCustomTextMissing, combinedFileNamingParameterRow.ParameterName);
                            settingsValidationEventsRecorder.AddEvent(SeverityLevel.Error, summary, exportEventType);
                        }
                    }
                    else if (combinedFileNamingParameterRow.IsCustomText2 == true)
                    {
                        if (string.IsNullOrWhiteSpace(settings.CombinedFileNameCustomText2) == true)
                        {
                            summary = string.Format(Strings.ExportValidateFileNameCustomTextMissing, combinedFileNamingParameterRow.ParameterName);
                            settingsValidationEventsRecorder.AddEvent(SeverityLevel.Error, summary, exportEventType);
                        }
                    }
                    else if (combinedFileNamingParameterRow.IsProjectInformationParameter == true)
                    {
                        if (rdf.StandardProjectInfoFileNamingParameterNotAvailable(combinedFileNamingParameterRow.ParameterName) == false)
                        {
                            summary = string.Format(Strings.ExportValueFileNameInvalidProjectInformationParameter, combinedFileNamingParameterRow.ParameterName);
                            // Same mode rule as the snapshot filter checks: an error when
                            // processing or prevalidating a run, a warning otherwise.
                            if ((mode == SettingsValidationMode.ExportProcessing) || (mode == SettingsValidationMode.RunNowPrevalidation))
                            { settingsValidationEventsRecorder.AddEvent(SeverityLevel.Error, summary, exportEventType); }
                            else
                            { settingsValidationEventsRecorder.AddEvent(SeverityLevel.Warning, summary, exportEventType); }
                        }
                    }
                }
            }

            // Outside export processing the date and time subfolder flags are always passed as
            // false, so validation never works out stamped subfolders.
            if (mode != SettingsValidationMode.ExportProcessing)
            { CommonExportFormatValidation.ValidateOutputDirectory(settings.ExportToFolder, false, false, exportDate, settings.PlotAndExportConfigRow.DateFormat, mode, settingsValidationEventsRecorder, exportEventType, planSet, emptyProjectParameters, out exportFolder); }
            else
            {
                // lets check if there were any events with severity level of error, if so, we need to find the export folder but not create date/call timestamp parameters
                if (settingsValidationEventsRecorder.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
                { CommonExportFormatValidation.ValidateOutputDirectory(settings.ExportToFolder, false, false, exportDate, settings.PlotAndExportConfigRow.DateFormat, mode, settingsValidationEventsRecorder, exportEventType, planSet, emptyProjectParameters, out exportFolder); }
                else
                { CommonExportFormatValidation.ValidateOutputDirectory(settings.ExportToFolder, settings.CreateDateStampedSubfolder, settings.CreateTimeStampedSubfolder, exportDate, settings.PlotAndExportConfigRow.DateFormat, mode, settingsValidationEventsRecorder, exportEventType, planSet, emptyProjectParameters, out exportFolder); }
            }

            return settingsValidationEventsRecorder.EventLoggingDS;
        }
    }
}
