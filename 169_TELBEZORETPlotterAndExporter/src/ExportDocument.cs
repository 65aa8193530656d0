/*
 * Runs one export configuration against a Revit document and returns the combined event log.
 * ExportAll resets the per-run fields and, for scheduled runs, checks a network license. It then
 * validates the configuration and counts the included rows of ten setting kinds. It starts a task
 * dialog monitor and passes each included row to its exporter in a fixed order, merging every
 * returned log into one. Last it can email and save that log. Exporters receive this instance, and
 * ReportProgress shares state with the run through the reused progress args, the percent fields
 * and userCanceled. ReportProgress raises ExportProgress and turns a confirmed cancel into
 * userCanceled, which makes every later row get skipped.
 */
namespace TELBEZO.RET.PlotterAndExporter
{
    using Autodesk.Revit.DB;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using PlotterAndExporterData;
    using System.Diagnostics;
    using System.Text;
    using Autodesk.Revit.UI;
    using System.IO;
    using System.Reflection;
    using TELBEZO.Revit.TaskDialogTools;
    using TELBEZO.Util.LoggingTools;


    /// <summary>
    /// Sends a document to production using every included export setting of a configuration.
    /// </summary>
    internal partial class ExportDocument
    {
        #region Constructors

        /// <summary>
        /// 
        /// </summary>
        public ExportDocument()
        {
            //// This is the default percent, which should be overwritten
            //// whenever specific percent process are taking place.
            this.currentTaskPercentComplete = 100;

            // ExportAll overwrites this with its mode argument. Unknown stands only between
            // construction and the first run.
            this.exportMode = ExportingMode.Unknown;
        }

        #endregion

        #region Delegates
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ExportProgressEventHandler(object sender,
            ExportProgressEventArgs e);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ExportCompletedEventHandler(object sender,
            ExportCompletedEventArgs e);
        #endregion

        #region Events

        /// <summary>
        /// 
        /// </summary>
        public event ExportProgressEventHandler ExportProgress;

        /// <summary>
        /// 
        /// </summary>
        public event ExportCompletedEventHandler ExportCompleted;


        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        internal void OnExportProgress(ExportProgressEventArgs e)
        {
            // With no subscribers nothing is raised, and ReportProgress then sees only whatever
            // state the shared args already hold.
            if (ExportProgress != null)
            {
                // Event handlers run synchronously before this returns. So a handler can set
                // Cancel on the shared args, and ReportProgress reads that flag right after the
                // raise.
                ExportProgress(this, e);
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        internal void OnExportCompleted(ExportCompletedEventArgs e)
        {
            // ExportCompleted can be raised both from ReportProgress, on a confirmed cancel, and
            // from ExportAll, each time with its own args instance.
            if (ExportCompleted != null)
            {
                // Handlers run on the calling thread before the export continues or returns.
                ExportCompleted(this, e);
            }
        }
        #endregion

        #region Privates

        /// <summary>
        /// Flag variable that marks whether export progress is reported.
        /// </summary>
        private bool exportingProgressMessageActive;

        /// <summary>
        /// This is the last overall percent passed to ReportProgress. It serves as the base to
        /// which a task's share is added when a task percent is reported.
        /// </summary>
        private int overallTaskPercentComplete;
        /// <summary>
        /// This is the slice of the overall bar that one task covers. The constructor sets it to
        /// 100, and ExportAll sets it to 100 / totalTasks. For example, 4 included rows give 25.
        /// </summary>
        private int currentTaskPercentComplete;

        /// <summary>
        /// Reports the export progress and checks whether the user canceled.
        /// </summary>
        /// <param name="taskMessage"></param>
        /// <param name="taskPercent"></param>
        /// <param name="overallMessage"></param>
        /// <param name="overallPercent"></param>
        /// <returns>True when the export process is canceled.</returns>
        internal bool ReportProgress(
            string taskMessage,
            int? taskPercent,
            string overallMessage,
            int? overallPercent)
        {
            // Are we logging progress?
            if (this.exportingProgressMessageActive == false)
            {
                // When showProgress was false, every call returns false here. No event is raised,
                // no cancel is asked, and userCanceled is not read. The field defaults to false,
                // so a call made before any ExportAll also returns here without touching the null
                // args.
                return false;
            }

            // A null or empty message leaves the previous text in place on the shared args.
            // Callers can therefore update only the percentages.
            if (string.IsNullOrEmpty(taskMessage) == false)
            {
                // The same args object is reused for the whole run, so a value set here persists
                // into later raises until it is replaced.
                m_progressMessageLogging.TaskProgressMessage = taskMessage;
            }

            if (string.IsNullOrEmpty(overallMessage) == false)
            {
                // The overall text persists in the same way as the task text.
                m_progressMessageLogging.OverallProgressMessage = overallMessage;
            }

            // The overall percent is stored before the task percent is handled, so the blend below
            // uses the newly passed base.
            if (overallPercent.HasValue == true)
            {
                overallTaskPercentComplete = overallPercent.Value;
                // If a task percent is also passed, the overall percent is recomputed below and
                // this value is replaced.
                m_progressMessageLogging.OverallProgressPercent = overallTaskPercentComplete;
            }

            if (taskPercent.HasValue == true)
            {
                // The raw task percent goes to the task bar. The overall bar gets the base plus
                // the proportional part of one task's slice.
                m_progressMessageLogging.TaskProgressPercent = taskPercent.Value;
                // Worked example: a base of 40, taskPercent 50 and a slice of 20 give 40 + 50 /
                // 100 × 20 = 50. The decimal result is truncated by the int cast. ExportAll always
                // passes a task percent of 0, so there the overall bar equals the base.
                m_progressMessageLogging.OverallProgressPercent = overallTaskPercentComplete +
                    (int)((decimal)taskPercent.Value / 100.0M * (decimal)currentTaskPercentComplete);
            }

            // This raise happens before the cancel checks, so the subscribers see the new values
            // even on the call that ends the export.
            OnExportProgress(m_progressMessageLogging);

            // Once a cancel has been confirmed, every later call returns true at once without
            // asking the user again.
            if (userCanceled == true)
            {
                return true;
            }

            // Cancel is a request set on the shared args by an event handler. It still needs the
            // user's confirmation below before anything stops.
            if (m_progressMessageLogging.Cancel == true)
            {
                // The confirmation box is modal and owned by parentWindow, which ExportAll sets
                // from its owner argument.
                if (MessageBox.Show(parentWindow, "Do you want to cancel Export Process?", "Plotter and Exporter", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // If the user declines, the request is cleared and AbortCancel is set, then
                    // the args are raised again so subscribers see that the cancel was withdrawn.
                    // The export goes on.
                    m_progressMessageLogging.Cancel = false;
                    m_progressMessageLogging.AbortCancel = true;

                    OnExportProgress(m_progressMessageLogging);

                    // Returning false lets the caller run its current row.
                    return false;
                }
                else
                {
                    // On a confirmed cancel, userCanceled makes ExportAll skip every remaining
                    // row. The flag stays true until the next ExportAll resets it.
                    userCanceled = true;
                    // These completed args are separate from the ones ExportAll holds, and they
                    // are raised right away with ExportCanceled set.
                    var completedArgs = new ExportCompletedEventArgs();
                    completedArgs.ExportCanceled = true;
                    OnExportCompleted(completedArgs);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ValidateNetworkLicense fills this through a ref argument on scheduled runs. ExportAll
        /// disposes it and sets it to null on each of its exit paths that follow the license check.
        /// </summary>
        private TELBEZO.Licensing.Client.LicenseManager licenseManager;
        /// <summary>
        /// A new instance is made once per ExportAll run. Every ReportProgress call then updates
        /// and raises this same object.
        /// </summary>
        private ExportProgressEventArgs m_progressMessageLogging;
        /// <summary>
        /// This owns the cancel confirmation box shown by ReportProgress.
        /// </summary>
        internal IWin32Window parentWindow;
        /// <summary>
        /// ExportAll resets this to false at the start of each run. It is set to true only by a
        /// confirmed cancel in ReportProgress. While it is true, the per-kind loops skip all rows.
        /// </summary>
        internal bool userCanceled;
        
        /// <summary>
        /// Exporting mode used for the current run. This is mainly used to distinguish between
        /// Export commands versus scheduled exporting.
        /// </summary>
        internal ExportingMode exportMode;

        /// <summary>
        /// Marks the current time at the start of an export. 
        /// </summary>   
        internal DateTime exportStartTime;

        /// <summary>
        /// Flag variable that marks a diagnostics only run of the export process.
        /// </summary>
        internal bool diagnosticsMode;


        /// <summary>Sends the document to production using the configuration settings.</summary>
        internal TELBEZO.Util.LoggingTools.EventLoggingDS ExportAll(RevitDocumentFunctions revDocFnct, string toAllExport, PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigRow config, string xmlLogFilePath, string emailLogTo, ExportingMode mode, bool showProgress, bool progressDialogOption, IWin32Window owner, bool applyStamps, bool diagnosticsOnly, out bool IsExportCanceled)
        {
            // The out value is assigned before the argument checks. Every return path, including
            // the license failure returns, then reports false unless a cancel is seen.
            IsExportCanceled = false;
            // The null checks throw before any field is changed, so a rejected call leaves the
            // previous run's state untouched.
            if (revDocFnct == null)
            {
                throw new ArgumentNullException("revDocFnct");
            }

            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            // The start time is taken before validation and is passed to the validator.
            this.exportStartTime = DateTime.Now;

            // This flag decides whether ReportProgress raises events or detects cancels at all.
            // With showProgress false, the run cannot be canceled through ReportProgress.
            this.exportingProgressMessageActive = showProgress;
            this.parentWindow = owner;
            this.exportMode = mode;
            // This stays null until after validation and counting. That is why the finally checks
            // for null before stopping it.
            TaskDialogProcessor taskDialogProcessor = null;
            this.diagnosticsMode = diagnosticsOnly;
            // The instance fields outlive a run, so a cancel from an earlier run must not skip the
            // rows of this one.
            this.userCanceled = false;

            // This logger gathers every event of the run, including the logs merged from
            // validation and from each exporter. Its EventLoggingDS is what every return path
            // hands back.
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions logger = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetProductName(),
                true,
                true,
                true);

            string elDsSubEvt = "ScheduleProcessor";

            string exceptionMessage = string.Empty;

            // The license is checked only for scheduled runs. These returns come before the try,
            // so ExportCompleted is not raised and Common.IsExportInProgress is not touched on
            // them.
            if (mode == ExportingMode.Scheduled)
            {
                bool isLicensed = false;
                try
                {
                    // The manager is passed by ref and may be assigned here, even when the license
                    // turns out not to be valid.
                    Common.ValidateNetworkLicense(ref licenseManager, ref isLicensed, null);
                    if (isLicensed == false)
                    {
                        exceptionMessage = "Scheduled Task do not have a valid network license.";
                        logger.AddEvent(SeverityLevel.Error,
                            exceptionMessage,
                            elDsSubEvt);

                        //// IP COMPLIANCE
                        if (licenseManager != null)
                        {
                            // The finally further down is not reached from this early return, so
                            // the manager is released here instead.
                            licenseManager.Dispose();
                            licenseManager = null;
                        }
                        
                        // The returned log holds the license error. IsExportCanceled stays false.
                        return logger.EventLoggingDS;
                    }
                    else
                    {
                        // On the licensed path the manager is put in silent mode and kept until
                        // the finally disposes it.
                        licenseManager.SilentMode = true;
                    }
                }
                catch (Exception exErr)
                {
                    // Any exception during validation becomes an error event rather than
                    // propagating. The caller gets a log instead of an exception.
                    exceptionMessage = String.Format("Unable to validate Scheduled Task as having a network license.  {0}", exErr.Message);
                    logger.AddEvent(SeverityLevel.Error,
                        exceptionMessage,
                        elDsSubEvt);

                    //// IP COMPLIANCE
                    if (licenseManager != null)
                    {
                        licenseManager.Dispose();
                        licenseManager = null;
                    }
                    
                    // As in the unlicensed case, the manager is disposed here because this return
                    // is outside the try.
                    return logger.EventLoggingDS;
                }
            }

            // This method only logs a banner for diagnostics runs. The flag also goes to the
            // validator and is stored in diagnosticsMode, and the exporters that receive this
            // instance can see it there.
            if (diagnosticsOnly != false)
            {
                exceptionMessage = string.Format("*************************************************************************************************************************");
                logger.AddEvent(SeverityLevel.Info,
                    exceptionMessage,
                    elDsSubEvt);

                exceptionMessage = string.Format("Diagnostics Only - Process will be validated - Processing will not output any content - Change Diagnostics Mode 'OFF', to enable exporting");
                logger.AddEvent(SeverityLevel.Info,
                    exceptionMessage,
                    elDsSubEvt);

                exceptionMessage = string.Format("*************************************************************************************************************************");
                logger.AddEvent(SeverityLevel.Info,
                    exceptionMessage,
                    elDsSubEvt);
            }

            // The document path is read through AccessDocument, so the log names the file being
            // exported.
            exceptionMessage = string.Format("Sending Document To Production - {0}",
                revDocFnct.AccessDocument().PathName);
            logger.AddEvent(SeverityLevel.Info,
                exceptionMessage,
                elDsSubEvt);

            // These args start as canceled. Only a run that reaches the end of the try sets
            // ExportCanceled to false.
            ExportCompletedEventArgs ta;
            ta = new ExportCompletedEventArgs();
            ta.ExportCanceled = true;

            try
            {

                //// Start print process.
                Common.IsExportInProgress = true;

                // A fresh args object per run means no Cancel or AbortCancel state from an earlier
                // run carries over. The try starts by setting Common.IsExportInProgress, and the
                // finally clears it on every exit.
                this.m_progressMessageLogging = new ExportProgressEventArgs();

                //// Initialization of Export Progress dialog if export process 
                //// is not part of a scheduled task where there are no ui's.
                if (showProgress == true)
                {
                    // The dialog is given this instance and shown with Show(owner), which in
                    // Windows Forms is modeless. The export therefore keeps running on this thread
                    // while the dialog is shown.
                    PlotterAndExporter.frmExportProgress exportProgressDlg = new PlotterAndExporter.frmExportProgress(this, progressDialogOption, null);
                    exportProgressDlg.lblTaskConfigs.Text = "Process Configs";
                    exportProgressDlg.lblTaskConfigsProgress.Text = "Process Configs";
                    exportProgressDlg.pbTaskConfigs.Value = 0;
                    exportProgressDlg.pbBatchConfigs.Value = 0;

                    exportProgressDlg.Show(owner);
                }

                //// Validate the configuration settings.
                TELBEZO.Util.LoggingTools.EventLoggingDS exportValidLogger = PlotterAndExporter.PlotAndExportConfigValidator.ValidatePlotAndExportConfiguration(
                    config,
                    revDocFnct,
                    toAllExport,
                    SettingsValidationMode.ExportProcessing,
                    false,
                    exportStartTime,
                    diagnosticsOnly,
                    owner as Form);

                // Any error-level event from validation stops the run before any exporter is
                // called. Warnings alone do not stop it.
                if (exportValidLogger.GetEventCount(SeverityLevel.Error) > 0)
                {
                    // The validation events are merged in first, so the email and the saved XML
                    // below both contain them.
                    logger.EventLoggingDS.Merge(exportValidLogger,
                        false);

                    // The email is sent before the XML is saved. Any warning the email step adds
                    // to the logger is then included in the saved file.
                    if (!string.IsNullOrWhiteSpace(emailLogTo))
                    {
                        //// Check the email address
                        EmailExportLog(logger,
                            revDocFnct,
                            null,
                            config,
                            emailLogTo);
                    }

                    //// Log the errors to log file.
                    if (!string.IsNullOrWhiteSpace(xmlLogFilePath))
                    {
                        // A failed write becomes a warning in the returned log instead of an
                        // exception. The same handling is repeated for the normal save near the
                        // end.
                        try
                        {
                            logger.EventLoggingDS.SaveToXMLFile(xmlLogFilePath,
                                false);
                        }
                        catch (Exception xErr)
                        {
                            //// need to log error 
                            exceptionMessage = string.Format("Unable to write to {0}, error: {1} ",
                                xmlLogFilePath,
                                xErr.Message);
                            logger.AddEvent(
                                SeverityLevel.Warning,
                                exceptionMessage,
                                "Export Log");
                        }
                    }

                    //// Send termination event to caller
                    ta.ExportCanceled = true;

                    // The completed event reports a canceled run, but IsExportCanceled stays
                    // false, so the caller can tell a validation stop from a user cancel.
                    OnExportCompleted(ta);

                    // This return is inside the try, so the finally still clears the in-progress
                    // flag and disposes the license manager.
                    return logger.EventLoggingDS;
                }
                //############# Export Printers ##############

                if (ReportProgress("Process Configs",
                        0,
                        "Process Configs",
                        0) == true)
                {
                    IsExportCanceled = true;
                    return logger.EventLoggingDS;
                }

                // The configuration's date format is applied to the document functions before any
                // exporter runs.
                revDocFnct.SetDateFormat(config.DateFormat);

                // The count starts at -1, so the first increment yields 0, and the first task
                // reports an overall percent of 0.
                int currentTaskNumber = -1;
                // The counting pass below uses the same ten row kinds and the same IncludeInExport
                // filter as the processing loops. So totalTasks equals the number of increments
                // made later.
                int totalTasks = 0;

                //// Detect how many task of all types are to be proccesses.
                if (config.GetAllExportPrinterSettingRows().Length > 0)
                {
                    // The Length checks around each loop only skip an empty enumeration. Without
                    // them the totals would come out the same.
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterSettingRow ExportPrinterSettingRow in config.GetAllExportPrinterSettingRows())
                    {
                        if (ExportPrinterSettingRow.IncludeInExport == true)
                        {
                            totalTasks++;
                        }
                    }
                }

                if (config.GetAllExportPDFSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportPDFSettingRow ExportPDFSettingRow in config.GetAllExportPDFSettingRows())
                    {
                        if (ExportPDFSettingRow.IncludeInExport == true)
                        {
                            totalTasks++;
                        }
                    }
                }

                if (config.GetAllExportDWGSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportDWGSettingRow ExportDWGSettingRow in config.GetAllExportDWGSettingRows())
                    {
                        if (ExportDWGSettingRow.IncludeInExport == true)
                        {
                            totalTasks++;
                        }
                    }
                }

                if (config.GetAllExportDXFSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportDXFSettingRow ExportDXFSettingRow in config.GetAllExportDXFSettingRows())
                    {
                        if (ExportDXFSettingRow.IncludeInExport == true)
                        {
                            totalTasks++;
                        }
                    }
                }

                if (config.GetAllExportDGNSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportDGNSettingRow ExportDGNSettingRow in config.GetAllExportDGNSettingRows())
                    {
                        if (ExportDGNSettingRow.IncludeInExport == true)
                        {
                            totalTasks++;
                        }
                    }
                }

                if (config.GetAllExportDWFDWFxSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportDWFDWFxSettingRow ExportDWFDWFxSettingRow in config.GetAllExportDWFDWFxSettingRows())
                    {
                        if (ExportDWFDWFxSettingRow.IncludeInExport == true)
                        {
                            totalTasks++;
                        }
                    }
                }

                if (config.GetAllExportModelCompareSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportModelCompareSettingRow ExportModelCompareSettingRow in config.GetAllExportModelCompareSettingRows())
                    {
                        if (ExportModelCompareSettingRow.IncludeInExport == true)
                        {
                            totalTasks++;
                        }
                    }
                }

                if (config.GetAllExportNavisworksSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportNavisworksSettingRow ExportNavisworksSettingRow in config.GetAllExportNavisworksSettingRows())
                    {
                        if (ExportNavisworksSettingRow.IncludeInExport == true)
                        {
                            totalTasks++;
                        }
                    }
                }

                if (config.GetAllExportIFCSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportIFCSettingRow ExportIFCSettingRow in config.GetAllExportIFCSettingRows())
                    {
                        if (ExportIFCSettingRow.IncludeInExport == true)
                        {
                            totalTasks++;
                        }
                    }
                }

                // After this last kind, the slice per task is set to 100 / totalTasks using
                // integer division. For example, 3 tasks give 33 each, and 0 tasks give 0, which
                // avoids dividing by zero there.
                if (config.GetAllExportFBXSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportFBXSettingRow ExportFBXSettingRow in config.GetAllExportFBXSettingRows())
                    {
                        if (ExportFBXSettingRow.IncludeInExport == true)
                        {
                            totalTasks++;
                        }
                    }
                }

                //// Calculate the progress percent increment for printing of each document.
                currentTaskPercentComplete = totalTasks > 0 ? 100 / totalTasks : 0;

                // The monitor is built only once validation has passed. It is started before the
                // first exporter call, so it is running through every export, and the finally
                // stops and disposes it.
                taskDialogProcessor = CreateTaskDialogProcessor(mode,
                    revDocFnct.AccessDocument());

                taskDialogProcessor.StartMonitoring();

                //// Process Printers
                if (config.GetAllExportPrinterSettingRows().Length > 0)
                {
                    // Each processing loop follows the same steps for every included row: bump the
                    // task number, report overall progress, and then export and merge the row's
                    // log if no cancel was returned. Using 3 rows as an example, the overall
                    // percent passed is (100 × 0) / 3 = 0, then 33, then 66. Division by
                    // totalTasks happens only for included rows, so it is never 0 at that point.
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterSettingRow ExportPrinterSettingRow in config.GetAllExportPrinterSettingRows())
                    {
                        // Once userCanceled is set, the remaining rows are still enumerated but
                        // skipped, in this loop and in every later one.
                        if ((userCanceled == false) &&
                            ExportPrinterSettingRow.IncludeInExport)
                        {
                            currentTaskNumber++;

                            if (ReportProgress("Process Configs", 0,
                                "Process Printers",
                                (100 * currentTaskNumber) / totalTasks) == false)
                            {
                                // Printer rows go to a static method. Here owner as Form gives
                                // null when the owner is not a Form.
                                TELBEZO.Util.LoggingTools.EventLoggingDS printerLog = PlotterAndExporter.ExportPrinter.PerformExportPrinting(
                                    ExportPrinterSettingRow,
                                    revDocFnct,
                                    toAllExport,
                                    this,
                                    owner as Form);

                                logger.EventLoggingDS.Merge(printerLog,
                                    false);
                            }
                            else
                            {
                                // A true result means the cancel was confirmed. The flag set here
                                // travels back to the caller, and userCanceled makes the later
                                // rows skip.
                                IsExportCanceled = true;
                            }
                        }
                    }
                }

                //// Process PDFs
                if (config.GetAllExportPDFSettingRows().Length > 0)
                {
                    // PDF rows come second in the fixed order, after printers.
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportPDFSettingRow ExportPDFSettingRow in config.GetAllExportPDFSettingRows())
                    {
                        if ((userCanceled == false) &&
                            ExportPDFSettingRow.IncludeInExport)
                        {
                            currentTaskNumber++;

                            if (ReportProgress("Process Configs",
                                    0,
                                    "Process PDFs",
                                    (100 * currentTaskNumber) / totalTasks) == false)
                            {
                                // A new PDF exporter is created for each row. This is the only
                                // kind that receives applyStamps.
                                TELBEZO.RET.PlotterAndExporter.ExportPDF PdfExporter = new TELBEZO.RET.PlotterAndExporter.ExportPDF();

                                TELBEZO.Util.LoggingTools.EventLoggingDS pdfLog = PdfExporter.ExportPDFFile(
                                    ExportPDFSettingRow,
                                    revDocFnct,
                                    toAllExport,
                                    this,
                                    applyStamps,
                                    owner as Form);

                                logger.EventLoggingDS.Merge(pdfLog,
                                    false);
                            }
                            else
                            {
                                IsExportCanceled = true;
                            }
                        }
                    }
                }

                //// Process DWGs
                if (config.GetAllExportDWGSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportDWGSettingRow ExportDWGSettingRow in config.GetAllExportDWGSettingRows())
                    {
                        if ((userCanceled == false) &&
                            ExportDWGSettingRow.IncludeInExport)
                        {
                            currentTaskNumber++;

                            if (ReportProgress("Process Configs",
                                    0,
                                    "Process DWGs",
                                    (100 * currentTaskNumber) / totalTasks) == false)
                            {
                                // DWG rows go to a static call that receives this instance, as do
                                // most of the exporters that follow.
                                TELBEZO.Util.LoggingTools.EventLoggingDS dwgLog = ExportDWG.ExportExportDWGDocument(
                                    ExportDWGSettingRow,
                                    revDocFnct,
                                    toAllExport,
                                    this);

                                logger.EventLoggingDS.Merge(dwgLog,
                                    false);
                            }
                            else
                            {
                                IsExportCanceled = true;
                            }
                        }
                    }
                }

                //// Process DXFs
                if (config.GetAllExportDXFSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportDXFSettingRow ExportDXFSettingRow in config.GetAllExportDXFSettingRows())
                    {
                        if ((userCanceled == false) &&
                            ExportDXFSettingRow.IncludeInExport)
                        {
                            currentTaskNumber++;

                            if (ReportProgress("Process Configs",
                                    0,
                                    "Process DXFs",
                                    (100 * currentTaskNumber) / totalTasks) == false)
                            {
                                // DXF rows are handled the same way as DWG rows, through a static
                                // Export call.
                                TELBEZO.Util.LoggingTools.EventLoggingDS dxfLog = ExportDXF.Export(
                                    ExportDXFSettingRow,
                                    revDocFnct,
                                    toAllExport,
                                    this);

                                logger.EventLoggingDS.Merge(dxfLog,
                                    false);
                            }
                            else
                            {
                                IsExportCanceled = true;
                            }
                        }
                    }
                }

                //// Process DGNs
                if (config.GetAllExportDGNSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportDGNSettingRow ExportDGNSettingRow in config.GetAllExportDGNSettingRows())
                    {
                        if ((userCanceled == false) &&
                            ExportDGNSettingRow.IncludeInExport)
                        {
                            currentTaskNumber++;

                            if (ReportProgress("Process Configs",
                                    0,
                                    "Process DGNs",
                                    (100 * currentTaskNumber) / totalTasks) == false)
                            {
                                // As with PDF, a new DGN exporter instance is made for each row.
                                TELBEZO.RET.PlotterAndExporter.ExportDGN dgnExporter = new TELBEZO.RET.PlotterAndExporter.ExportDGN();

                                TELBEZO.Util.LoggingTools.EventLoggingDS dgnLog = dgnExporter.Process(
                                    ExportDGNSettingRow,
                                    revDocFnct,
                                    toAllExport,
                                    this);

                                logger.EventLoggingDS.Merge(dgnLog,
                                    false);
                            }
                            else
                            {
                                IsExportCanceled = true;
                            }
                        }
                    }
                }

                //// Process DWF
                if (config.GetAllExportDWFDWFxSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportDWFDWFxSettingRow ExportDWFDWFxSettingRow in config.GetAllExportDWFDWFxSettingRows())
                    {
                        if ((userCanceled == false) &&
                            ExportDWFDWFxSettingRow.IncludeInExport)
                        {
                            currentTaskNumber++;

                            if (ReportProgress("Process Configs",
                                    0,
                                    "Process DWF",
                                    (100 * currentTaskNumber) / totalTasks) == false)
                            {
                                // A single static call covers both DWF and DWFx rows.
                                TELBEZO.Util.LoggingTools.EventLoggingDS dwfLog = ExportDWForDWFx.Export(
                                    ExportDWFDWFxSettingRow,
                                    revDocFnct,
                                    toAllExport,
                                    this);

                                logger.EventLoggingDS.Merge(dwfLog,
                                    false);
                            }
                            else
                            {
                                IsExportCanceled = true;
                            }
                        }
                    }
                }

                //// Process Model Compare
                if (config.GetAllExportModelCompareSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportModelCompareSettingRow ExportModelCompareSettingRow in config.GetAllExportModelCompareSettingRows())
                    {
                        if ((userCanceled == false) &&
                            ExportModelCompareSettingRow.IncludeInExport)
                        {
                            currentTaskNumber++;

                            if (ReportProgress("Process Configs",
                                    0,
                                    "Process Model Compare",
                                    (100 * currentTaskNumber) / totalTasks) == false)
                            {
                                // The model compare kind also gets a fresh exporter instance for
                                // each row.
                                TELBEZO.RET.PlotterAndExporter.ExportModelCompare modelCompareExporter = new TELBEZO.RET.PlotterAndExporter.ExportModelCompare();

                                TELBEZO.Util.LoggingTools.EventLoggingDS modelCompareLog = modelCompareExporter.RunExport(
                                    ExportModelCompareSettingRow,
                                    revDocFnct,
                                    toAllExport,
                                    this);

                                logger.EventLoggingDS.Merge(modelCompareLog,
                                    false);
                            }
                            else
                            {
                                IsExportCanceled = true;
                            }
                        }
                    }
                }

                //// Process Navisworks
                if (config.GetAllExportNavisworksSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportNavisworksSettingRow ExportNavisworksSettingRow in config.GetAllExportNavisworksSettingRows())
                    {
                        if ((userCanceled == false) &&
                            ExportNavisworksSettingRow.IncludeInExport)
                        {
                            currentTaskNumber++;

                            if (ReportProgress("Process Configs",
                                    0,
                                    "Process Navisworks",
                                    (100 * currentTaskNumber) / totalTasks) == false)
                            {
                                // Navisworks rows are handled by calling
                                // ExportNavisworks.ValidateExportAlgorithmSettings. Its returned
                                // log is merged just like the other exporters' logs.
                                TELBEZO.Util.LoggingTools.EventLoggingDS navisworksLog = ExportNavisworks.ValidateExportAlgorithmSettings(
                                    ExportNavisworksSettingRow,
                                    revDocFnct,
                                    toAllExport,
                                    this);

                                logger.EventLoggingDS.Merge(navisworksLog,
                                    false);
                            }
                            else
                            {
                                IsExportCanceled = true;
                            }
                        }
                    }
                }

                //// Process IFCs
                if (config.GetAllExportIFCSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportIFCSettingRow ExportIFCSettingRow in config.GetAllExportIFCSettingRows())
                    {
                        if ((userCanceled == false) &&
                            ExportIFCSettingRow.IncludeInExport)
                        {
                            currentTaskNumber++;

                            if (ReportProgress("Process Configs",
                                    0,
                                    "Process IFCs",
                                    (100 * currentTaskNumber) / totalTasks) == false)
                            {
                                // IFC rows go through ExportIFC.ExportIFC2.
                                TELBEZO.Util.LoggingTools.EventLoggingDS ifcLog = ExportIFC.ExportIFC2(
                                    ExportIFCSettingRow,
                                    revDocFnct,
                                    toAllExport,
                                    this);

                                logger.EventLoggingDS.Merge(ifcLog,
                                    false);
                            }
                            else
                            {
                                IsExportCanceled = true;
                            }
                        }
                    }
                }

                //// Process FBXs
                if (config.GetAllExportFBXSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterData.PlotterAndExporterDS.ExportFBXSettingRow ExportFBXSettingRow in config.GetAllExportFBXSettingRows())
                    {
                        if ((userCanceled == false) &&
                            ExportFBXSettingRow.IncludeInExport)
                        {
                            currentTaskNumber++;

                            if (ReportProgress("Process Configs",
                                    0,
                                    "Process FBXs",
                                    (100 * currentTaskNumber) / totalTasks) == false)
                            {
                                // FBX rows come last in the fixed order.
                                TELBEZO.Util.LoggingTools.EventLoggingDS fbxLog = ExportFBX.Export(
                                    ExportFBXSettingRow,
                                    revDocFnct,
                                    toAllExport,
                                    this);

                                logger.EventLoggingDS.Merge(fbxLog,
                                    false);
                            }
                            else
                            {
                                IsExportCanceled = true;
                            }
                        }
                    }
                }


                // This completion message is logged even when a cancel made the loops skip their
                // remaining rows.
                logger.AddEvent(SeverityLevel.Info,
                    "Completed Sending Document To Production",
                    elDsSubEvt);

                //// Check whether to email the export log file.
                if (!string.IsNullOrWhiteSpace(emailLogTo))
                {
                    // The result of this progress call is ignored, so the email is sent even if a
                    // cancel is confirmed at this point.
                    ReportProgress("Email Log",
                        0,
                        "Emailing export log",
                        95);

                    //// Check the email address
                    EmailExportLog(logger,
                        revDocFnct,
                        null,
                        config,
                        emailLogTo);
                }

                //// Log the event to the Xml Log
                if (!string.IsNullOrWhiteSpace(xmlLogFilePath))
                {
                    // When the run is already canceled, ReportProgress is not called and the log
                    // is still saved. A cancel confirmed at this very step instead returns without
                    // saving.
                    if (userCanceled == false && ReportProgress("Save Log",
                            0,
                            "Saving export log",
                            100) == true)
                    {
                        IsExportCanceled = true;
                        return logger.EventLoggingDS;
                    }

                    try
                    {
                        // The log is saved after the email step, so it includes any email
                        // warnings.
                        logger.EventLoggingDS.SaveToXMLFile(xmlLogFilePath,
                            false);
                    }
                    catch (Exception xErr)
                    {
                        //// need to log error 
                        exceptionMessage = string.Format("Unable to write to {0}, error: {1} ",
                            xmlLogFilePath,
                            xErr.Message);
                        logger.AddEvent(
                            SeverityLevel.Warning,
                            exceptionMessage,
                            "Export Log");
                    }
                }

                // This is set to false whether or not rows were skipped by a cancel. The cancel
                // state reaches the caller through IsExportCanceled below.
                ta.ExportCanceled = false;

                OnExportCompleted(ta);
            }
            catch
            {
                // Any exception from validation, from an exporter or from a logging step raises
                // the completed event as canceled. The same exception is then rethrown unchanged
                // by throw.
                ta.ExportCanceled = true;

                OnExportCompleted(ta);
                throw;
            }
            finally
            {
                // The finally runs on every exit from the try, including its early returns and
                // rethrown exceptions.
                Common.IsExportInProgress = false;

                if (taskDialogProcessor != null)
                {
                    // Monitoring is stopped before the processor is disposed.
                    taskDialogProcessor.StopMonitoring();
                    taskDialogProcessor.Dispose();
                }

                //// IP COMPLIANCE
                if (licenseManager != null)
                {
                    // Setting the field to null keeps the next run from reusing a disposed
                    // manager.
                    licenseManager.Dispose();
                    licenseManager = null;
                }
            }

            // This covers runs where a cancel was confirmed during a row but no IsExportCanceled
            // assignment followed it.
            if (userCanceled == true)
            {
                IsExportCanceled = true;
            }

            return logger.EventLoggingDS;
        }

        /// <summary>
        /// This builds the task dialog monitor for a run and picks its constructor by mode.
        /// Scheduled runs pass the controlled application when one exists, and a null UIApplication
        /// with it. Without one they pass no application at all. Interactive runs pass both the
        /// controlled application and the external command's UI application.
        /// </summary>
        internal static TaskDialogProcessor CreateTaskDialogProcessor(ExportingMode mode,
            Autodesk.Revit.DB.Document document)
        {
            TaskDialogProcessor taskDialogProcessor;

            //// Assign the Keyboard {Enter} processing to the Dump Log.
            List<TaskDialogAction> monitorKeys = new List<TaskDialogAction>();

            // Each action pairs a text, given in either the first or second constructor argument,
            // with a button caption. The last entry leaves the first argument null and sets the
            // second instead.
            monitorKeys.Add(new TaskDialogAction("Task Complete", null, "Close"));
            monitorKeys.Add(new TaskDialogAction("Create a new upgraded file", null, "Yes"));
            monitorKeys.Add(new TaskDialogAction("Keep the existing version", null, "Yes"));
            monitorKeys.Add(new TaskDialogAction("Save File", null, "Close"));
            monitorKeys.Add(new TaskDialogAction("Missing Fonts", null, "OK"));
            monitorKeys.Add(new TaskDialogAction(null, "Missing fonts", "OK"));

            // Every run writes to the same file name inside Common.GetLogFolder.
            string fullFilePath = Path.Combine(Common.GetLogFolder(),
                "TaskDialogLog.txt");

            if (mode == ExportingMode.Scheduled)
            {
                if (Common.GetControlledApplication() != null)
                {
                    // The cast on null is needed for C# to choose the overload that takes a
                    // UIApplication, since a bare null could match more than one.
                    taskDialogProcessor = new TaskDialogProcessor(Common.GetProductName(), document,
                        Common.GetControlledApplication(), (UIApplication)null, fullFilePath, true, monitorKeys);
                }
                else
                {
                    // This is the overload used when no controlled application is available. It
                    // takes only the document, the log path and the action list.
                    taskDialogProcessor = new TaskDialogProcessor(Common.GetProductName(), document,
                        fullFilePath, true, monitorKeys);
                }
            }
            else
            {
                // Interactive runs take the UI application from Common.RevitExternalCommandData.
                taskDialogProcessor = new TaskDialogProcessor(Common.GetProductName(), document,
                    Common.GetControlledApplication(), Common.RevitExternalCommandData.Application, fullFilePath, true, monitorKeys);
            }

            return taskDialogProcessor;
        }

        /// <summary>
        /// Emails the export log as an attachment.
        /// </summary>
        /// <param name="logger">
        /// Logger with all of the messages from the export process.
        /// </param>
        /// <param name="revDocFnct">Revit Document Object.</param>
        /// <param name="xlSheetName">
        /// Name for the worksheet.
        /// </param>
        /// <param name="config">
        /// Configuration settings to use for export process.
        /// </param>
        /// <param name="toEmail">
        /// Email target address to 
        /// send the diagnostic log file process.
        /// </param>
        internal static void EmailExportLog(
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions logger,
            RevitDocumentFunctions revDocFnct,
            string xlSheetName,
            PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigRow config,
            string toEmail)
        {
            // These argument checks throw. Every later problem becomes a warning in the logger
            // instead.
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }
            if (revDocFnct == null)
            {
                throw new ArgumentNullException("revDocFnct");
            }
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            // The product name is passed to the email utility when it is created.
            TELBEZO.Util.EmailTools.EmailFunctions emailUtility = new TELBEZO.Util.EmailTools.EmailFunctions(Common.GetProductName());

            string exceptionMessage = string.Empty;
            string mailSourceHistory = "Email Export Log";

            // An address that fails the format check is only logged as a warning, and no file is
            // written.
            if (emailUtility.IsEmailAddressOfValidFormat(toEmail) == true)
            {
                // Without a configured server no attachment is created, and a warning is logged
                // instead.
                if (!string.IsNullOrWhiteSpace(Common.GetPlotterAndExporterDefaultSettings().EmailServer))
                {
                    //// Get the email server complete domain name
                    string fromEmail = Common.GetPlotterAndExporterDefaultSettings().EmailFromAddress;
                    // When no from address is configured, the product name is used instead. The
                    // send call below gets both the raw setting and this fallback, in separate
                    // arguments.
                    if (string.IsNullOrWhiteSpace(fromEmail))
                    {
                        fromEmail = Common.GetProductName();
                    }

                    //// Process the email
                    string fileAttachment = string.Empty;

                    // The try covers both writing the workbook and sending it, so a failure in
                    // either one becomes the warning in the catch.
                    try
                    {
                        DateTime ldt = DateTime.Now;
                        if (string.IsNullOrWhiteSpace(xlSheetName))
                        {
                            // ExportAll always passes null, so from there the name is the
                            // document's file name without its extension.
                            xlSheetName = Path.GetFileNameWithoutExtension(revDocFnct.AccessDocument().PathName);
                        }
                        // The attachment name is the current date in config.DateFormat, an
                        // underscore, the time as HHmmss, an underscore, then the sheet name with
                        // .xlsx added. At 14:05:09 with sheet name Tower, the part after the date
                        // is _140509_Tower.xlsx.
                        fileAttachment = ldt.ToString(config.DateFormat) +
                            "_" + ldt.ToString("HHmmss") +
                            "_" +
                            xlSheetName +
                            ".xlsx";
                        // The file is written to the user's temp folder and removed again in the
                        // finally.
                        fileAttachment = Path.Combine(Path.GetTempPath(), fileAttachment);

                        // The whole run log, as it stands at this moment, is written to the
                        // workbook.
                        logger.EventLoggingDS.SaveToExcelFile(fileAttachment,
                            true,
                            null);

                        List<string> oAttachments = new List<string>();
                        oAttachments.Add(fileAttachment);

                        // The sheet name also appears in the subject, so the message names the
                        // document it came from.
                        string _subject = string.Format("{0} - Export Log - {1}", Common.GetProductName(), xlSheetName);
                        List<string> cc = null;
                        List<string> bcc = null;
                        List<string> backupBcc = null;

                        // The server, port, credentials and SSL flag are read from the default
                        // settings at call time. The cc and bcc lists are passed by ref as null.
                        emailUtility.SendEmailMessage(Common.GetPlotterAndExporterDefaultSettings().EmailServer,
                            Common.GetPlotterAndExporterDefaultSettings().EmailServerPort,
                            100000,
                            Common.GetPlotterAndExporterDefaultSettings().EmailServerAuthUserName, Common.GetPlotterAndExporterDefaultSettings().EmailServerAuthPassword, null,
                            Common.GetPlotterAndExporterDefaultSettings().EmailServerSendUsingSSL, null,
                            null,
                            toEmail, null, null,
                            Common.GetPlotterAndExporterDefaultSettings().EmailFromAddress, fromEmail, null, null,
                            Common.GetProductName() + " Export Log", Encoding.ASCII,
                            _subject, Encoding.ASCII,
                            false,
                            false,
                            oAttachments,
                            null,
                            null,
                            ref cc,
                            ref bcc,
                            ref backupBcc,
                            false);
                    }
                    catch (Exception errSendg)
                    {
                        // The warning is added to the caller's logger. ExportAll emails before it
                        // saves the XML, so this warning appears in the saved log.
                        exceptionMessage = string.Format("Unable to email the export log to {0}, error: {1}", toEmail, errSendg.Message);
                        logger.AddEvent(
                            SeverityLevel.Warning,
                            exceptionMessage,
                            mailSourceHistory);
                    }
                    finally
                    {
                        //// Delete attachment file
                        try
                        {
                            // The temp file is removed whether or not the send succeeded. If the
                            // name was never built, it is still empty and File.Exists returns
                            // false for it.
                            if (File.Exists(fileAttachment) == true)
                            {
                                // An error during deletion is swallowed, so cleanup never hides
                                // the result of the send.
                                File.Delete(fileAttachment);
                            }
                        }
                        catch { }
                    }
                }
                else
                {
                    // No exception is raised for a missing server. The caller's log only gains
                    // this warning.
                    exceptionMessage = string.Format("No email server is configured, unable to email the export log to {0}", toEmail);
                    logger.AddEvent(
                            SeverityLevel.Warning,
                            exceptionMessage,
                            mailSourceHistory);
                }
            }
            else
            {
                // The rejected address is written into the warning text as given.
                exceptionMessage = string.Format("Email address {0} is not of a valid format", toEmail);
                logger.AddEvent(
                    SeverityLevel.Warning,
                    exceptionMessage,
                    mailSourceHistory);
            }

            return;
        }

        #endregion
    }// End ExportDocument class.
}//End Namespace...
