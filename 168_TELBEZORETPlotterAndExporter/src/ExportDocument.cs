using TELBEZO.Analytics.Client;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Licensing.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TELBEZO.RET.PlotterAndExporter
{
	/// <summary>
	/// The class for export from documents.
	/// </summary>
	internal partial class ExportDocument
	{
		#region Public Methods

		/// <summary>
		/// Executes an export.
		/// </summary>
		/// <param name="revitDocumentFunctions">The RevitDocumentFunctions object for the current document.</param>
		/// <param name="dateFormat">The format to use for the date stamp (if any).</param>
		/// <param name="appData">The PlotAndExportConfigRow of the settings.</param>
		/// <param name="emailAddress">The path to save the XML log to, or null or empty string.</param>
		/// <param name="importOrImportedLoggingDataPath">The email address to send the searchable Excel log to, or null or empty string.</param>
		/// <param name="exportingMode">The ExportingMode value.</param>
		/// <param name="includeProgressForm">Whether or not to include the Progress form.</param>
		/// <param name="allowOverwriteWithoutEntering">Whether or not to allow overwrite without entering.</param>
		/// <param name="parent">The form to use as parent for progress reporting and messages.</param>
		/// <param name="forceTaskDialogOn">Whether or not to force all task dialogs on.</param>
		/// <param name="suspendTaskDialogSubset">Whether or not the Task Dialogs subset is suspended.</param>
		/// <param name="outputWasCanceled">The value to receive indicating whether or not the function was canceled.</param>
		/// <returns>
		/// The EventLoggingDS object that contains all events.
		/// </returns>
		internal EventLoggingDS Export(RevitDocumentFunctions revitDocumentFunctions, string dateFormat, PlotterAndExporterDS.PlotAndExportConfigRow appData, string emailAddress, string importOrImportedLoggingDataPath, ExportingMode exportingMode, bool includeProgressForm, bool allowOverwriteWithoutEntering, IWin32Window parent, bool forceTaskDialogOn, bool suspendTaskDialogSubset, out bool outputWasCanceled)
		{
			// Cleared first so that every return path, including the early ones below, leaves a
			// defined value for the caller.
			outputWasCanceled = false;
			if (revitDocumentFunctions == null) { throw new ArgumentNullException("revitDocumentFunctions"); }
			if (appData == null) { throw new ArgumentNullException("appData"); }

			// First, save the current date and time, so that the same date and time is used for all the outputs.
			mCommonDateTime = System.DateTime.Now;

			// Progress checks and the cancel prompt only happen when the progress form is shown;
			// otherwise CheckForAbortCancel always returns false, so unattended runs cannot be
			// interrupted.
			mAllowUserInput = includeProgressForm;

			mParent = parent;

			// Save a copy of the Revit mode.
			mCurrentExportMode = exportingMode;

			var taskDialogProcessor = default(Revit.TaskDialogTools.TaskDialogProcessor);

			mSuspendTaskDialogSubset = suspendTaskDialogSubset;
			// This is reset for each run because the same instance's flag stops the export loops
			// and is copied into outputWasCanceled at the end.
			mWasCanceled = false; // Will be set by the frmExportProgress form (if included).

			// Create the object to handle event logging output.
			var eventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetLicenseManagerProps(), true, true, true);
			string category = AnalyticsTask.MESSAGECATEGORY_EXPORT;
			string message = string.Empty;

			// Scheduled runs refresh the license before any export work. Each failure path
			// disposes the license manager and returns the log with a Fatal event, before the try
			// block, so no progress form or dialog monitoring is started.
			if (exportingMode == ExportingMode.Scheduled)
			{
				bool refreshWasCanceled = false;
				try
				{
					Common.RefreshLicense(ref mLicenseManager, ref refreshWasCanceled, null);
					// The run stops here when refreshWasCanceled comes back false. Only the other
					// result continues, with the license manager switched to silent mode.
					if (!refreshWasCanceled)
					{
						message = "The license has expired or been removed. Please obtain new license and try to export again.";
						eventLoggingDSFunctions.AddEvent(SeverityLevel.Fatal, message, category);
						if (mLicenseManager != null)
						{
							mLicenseManager.Dispose();
							mLicenseManager = null;
						}
						return eventLoggingDSFunctions.EventLoggingDS;
					}
					else
					{
						// Silent mode keeps the license manager from prompting during an
						// unattended run.
						mLicenseManager.SilentMode = true;
					}
				}
				catch (Exception ex)
				{
					message = String.Format("A failure occurred when trying to load the license. The message was:\r\n\r\n{0}\r\n\r\nPlease referesh license manually and try again.", ex.Message);
					eventLoggingDSFunctions.AddEvent(SeverityLevel.Fatal, message, category);
					if (mLicenseManager != null)
					{
						mLicenseManager.Dispose();
						mLicenseManager = null;
					}
					return eventLoggingDSFunctions.EventLoggingDS;
				}
			}
			// These events only record that the task dialog subset was suspended. The flag itself
			// is passed on to config validation below.
			if (suspendTaskDialogSubset)
			{
				message = "NOTE: One or more of the Export Configs in the Suite has the Single Task Dialog option selected.";
				eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, message, category);
				message = "However, the Task Dialogs subset is not permitted.";
				eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, message, category);
				message = "NOTE: One or more of the Export Configs in the Suite has the Single Task Dialog option selected.";
				eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, message, category);
			}

			// Add the task message.
			message = String.Format("Exporting contents of: {0}", revitDocumentFunctions.GetDocument().PathName);
			eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, message, category);

			// Starts out canceled so that any path that never reaches the normal completion keeps
			// that state.
			var exportCompletedEventArgs = new ExportCompletedEventArgs();

			// Set exportCanceled flag to default to canceled.
			// If export process completes, it will be set as not canceled.
			exportCompletedEventArgs.ExportCanceled = true;

			// The finally block always clears the long-process flag, stops dialog monitoring and
			// disposes the license manager, including on the early returns inside this block.
			try
			{
				// Indicate that a long process is executing,
				// which turns off progress forms for any subprocesses.
				Common.ExecutingLongProcess = true;

				// Create the progress event arguments variable.
				mExportProgressEventArgs = new ExportProgressEventArgs();

				// Show the progress form, if needed.
				if (includeProgressForm)
				{
					// The form is passed this instance so it can subscribe to the progress events
					// and set mWasCanceled.
					var exportProgressForm = new frmExportProgress(this, allowOverwriteWithoutEntering, null);
					exportProgressForm.lblOverallProgressMessage.Text = "Progress";
					exportProgressForm.lblTaskProgressMessage.Text = "Progress";
					exportProgressForm.pbTaskProgress.Value = 0;
					exportProgressForm.pbOverallProgress.Value = 0;
					exportProgressForm.Show(parent);
				}

				// Validate export settings and include any messages in the log.
				var configValidationEventLoggingDS = PlotAndExportConfigValidator.ValidatePlotAndExportConfigRow(appData, revitDocumentFunctions, dateFormat, SettingsValidationMode.ExportProcessing, false, mCommonDateTime, suspendTaskDialogSubset, parent as System.Windows.Forms.Form);
				// A Fatal validation event stops the run before any output. The validation log is
				// merged, the logs are still saved, and completion is raised as canceled.
				if (configValidationEventLoggingDS.GetEventCount(SeverityLevel.Fatal) > 0)
				{
					eventLoggingDSFunctions.EventLoggingDS.Merge(configValidationEventLoggingDS);
					// This value goes to SaveSearchableExcelLog, which emails the xlsx log to it.
					if (!string.IsNullOrWhiteSpace(importOrImportedLoggingDataPath))
					{
						SaveSearchableExcelLog(eventLoggingDSFunctions, revitDocumentFunctions, null, appData, importOrImportedLoggingDataPath);
					}
					// This value is used as the file path for the XML log.
					if (!string.IsNullOrWhiteSpace(emailAddress))
					{
						try
						{
							// A failure to save is recorded as an Error event in the same log and
							// does not stop the return of the log.
							eventLoggingDSFunctions.EventLoggingDS.SaveToXMLFile(emailAddress, false);
						}
						catch (Exception ex)
						{
							message = String.Format("The following failure happened trying to save a log xml file to {0}:\r\n\r\n{1}", emailAddress, ex.Message);
							eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, message, AnalyticsTask.MESSAGECATEGORY_GENERAL);
						}
					}
					exportCompletedEventArgs.ExportCanceled = true;
					OnExportCompleted(exportCompletedEventArgs);
					return eventLoggingDSFunctions.EventLoggingDS;
				}

				// Check for abort request.
				if (CheckForAbortCancel("Progress", 0, "Progress", 0))
				{
					outputWasCanceled = true;
					return eventLoggingDSFunctions.EventLoggingDS;
				}

				// Save the date format to use later for all export processors
				revitDocumentFunctions.SetDateFormat(appData.DateFormat);

				// Get the total number of things to export, if all export stages were selected.
				int numberOfStagesCompleted = -1;
				// The count must use the same IncludeInExport test as the export loops below, or
				// the progress percentages will not line up. Rows that are not included add
				// nothing.
				int totalNumberOfStages = 0;
				if (appData.GetAllExportPrinterSettingRows().Length > 0)
				{
					foreach (var exportPrinterSettingRow in appData.GetAllExportPrinterSettingRows())
					{
						if (exportPrinterSettingRow.IncludeInExport)
						{
							totalNumberOfStages = totalNumberOfStages + 1;
						}
					}
				}
				if (appData.GetAllExportPDFSettingRows().Length > 0)
				{
					foreach (var exportPDFSettingRow in appData.GetAllExportPDFSettingRows())
					{
						if (exportPDFSettingRow.IncludeInExport)
						{
							totalNumberOfStages = totalNumberOfStages + 1;
						}
					}
				}
				if (appData.GetAllExportDWGSettingRows().Length > 0)
				{
					foreach (var exportDWGSettingRow in appData.GetAllExportDWGSettingRows())
					{
						if (exportDWGSettingRow.IncludeInExport)
						{
							totalNumberOfStages = totalNumberOfStages + 1;
						}
					}
				}
				if (appData.GetAllExportDXFSettingRows().Length > 0)
				{
					foreach (var exportDXFSettingRow in appData.GetAllExportDXFSettingRows())
					{
						if (exportDXFSettingRow.IncludeInExport)
						{
							totalNumberOfStages = totalNumberOfStages + 1;
						}
					}
				}
				if (appData.GetAllExportDGNSettingRows().Length > 0)
				{
					foreach (var exportDGNSettingRow in appData.GetAllExportDGNSettingRows())
					{
						if (exportDGNSettingRow.IncludeInExport)
						{
							totalNumberOfStages = totalNumberOfStages + 1;
						}
					}
				}
				if (appData.GetAllExportDWFDWFxSettingRows().Length > 0)
				{
					foreach (var exportDWFDWFxSettingRow in appData.GetAllExportDWFDWFxSettingRows())
					{
						if (exportDWFDWFxSettingRow.IncludeInExport)
						{
							totalNumberOfStages = totalNumberOfStages + 1;
						}
					}
				}
				if (appData.GetAllExportModelCompareSettingRows().Length > 0)
				{
					foreach (var exportModelCompareSettingRow in appData.GetAllExportModelCompareSettingRows())
					{
						if (exportModelCompareSettingRow.IncludeInExport)
						{
							totalNumberOfStages = totalNumberOfStages + 1;
						}
					}
				}
				if (appData.GetAllExportNavisworksSettingRows().Length > 0)
				{
					foreach (var exportNavisworksSettingRow in appData.GetAllExportNavisworksSettingRows())
					{
						if (exportNavisworksSettingRow.IncludeInExport)
						{
							totalNumberOfStages = totalNumberOfStages + 1;
						}
					}
				}
				if (appData.GetAllExportIFCSettingRows().Length > 0)
				{
					foreach (var exportIFCSettingRow in appData.GetAllExportIFCSettingRows())
					{
						if (exportIFCSettingRow.IncludeInExport)
						{
							totalNumberOfStages = totalNumberOfStages + 1;
						}
					}
				}
				if (appData.GetAllExportFBXSettingRows().Length > 0)
				{
					foreach (var exportFBXSettingRow in appData.GetAllExportFBXSettingRows())
					{
						if (exportFBXSettingRow.IncludeInExport)
						{
							totalNumberOfStages = totalNumberOfStages + 1;
						}
					}
				}

				// Determine what percent of the overall progress is achieved per individual export setting.
				mOverallProgressToAdd = totalNumberOfStages > 0 ? 100 / totalNumberOfStages : 100;

				// Detect if any task dialog options exist and start monitoring task dialogs.
				taskDialogProcessor = CreateTaskDialogProcessorToPreventSelectQuitEtc(exportingMode, revitDocumentFunctions.GetDocument());
				taskDialogProcessor.StartMonitoring();

				// Create all the exported files per export setting type.
				if (appData.GetAllExportPrinterSettingRows().Length > 0)
				{
					foreach (var exportPrinterSettingRow in appData.GetAllExportPrinterSettingRows())
					{
						// Once mWasCanceled is set, every remaining row in every section is
						// skipped. The loops still run through their rows but do nothing.
						if (!mWasCanceled && exportPrinterSettingRow.IncludeInExport)
						{
							// The counter starts at -1, so the first included stage reports 0%.
							// For example, with 4 stages the overall percent shown before each
							// stage is 0, 25, 50 and 75.
							numberOfStagesCompleted++;
							// The decimal math keeps the product exact before the cast truncates
							// it. For example, 100 * 1 / 3 gives 33.
							if (!this.CheckForAbortCancel("Progress", 0, "Progress", ((int)(((decimal)100 * numberOfStagesCompleted) / totalNumberOfStages))))
							{
								// Each exporter returns its own log, which is merged into the main
								// one. Exporters get this instance so they can report progress and
								// check for cancel.
								var EventLoggingDSTemp = ExportPrinter.DoExport(exportPrinterSettingRow , revitDocumentFunctions, dateFormat, this, parent as System.Windows.Forms.Form);
								eventLoggingDSFunctions.EventLoggingDS.Merge(EventLoggingDSTemp);
							}
							else
							{
								outputWasCanceled = true;
							}
						}
					}
				}

				if (appData.GetAllExportPDFSettingRows().Length > 0)
				{
					foreach (var exportPDFSettingRow in appData.GetAllExportPDFSettingRows())
					{
						if (!mWasCanceled && exportPDFSettingRow.IncludeInExport)
						{
							numberOfStagesCompleted++;
							if (!this.CheckForAbortCancel("Progress", 0, "Progress", ((int)(((decimal)100 * numberOfStagesCompleted) / totalNumberOfStages))))
							{
								var exportPDF = new ExportPDF();
								var EventLoggingDSTemp = exportPDF.DoExport(exportPDFSettingRow, revitDocumentFunctions, dateFormat, this, forceTaskDialogOn, parent as System.Windows.Forms.Form);
								eventLoggingDSFunctions.EventLoggingDS.Merge(EventLoggingDSTemp);
							}
							else
							{
								outputWasCanceled = true;
							}
						}
					}
				}

				if (appData.GetAllExportDWGSettingRows().Length > 0)
				{
					foreach (var exportDWGSettingRow in appData.GetAllExportDWGSettingRows())
					{
						if (!mWasCanceled && exportDWGSettingRow.IncludeInExport)
						{
							numberOfStagesCompleted++;
							if (!this.CheckForAbortCancel("Progress", 0, "Progress", ((int)(((decimal)100 * numberOfStagesCompleted) / totalNumberOfStages))))
							{
								var EventLoggingDSTemp = ExportDWG.DoExport(exportDWGSettingRow, revitDocumentFunctions, dateFormat, this);
								eventLoggingDSFunctions.EventLoggingDS.Merge(EventLoggingDSTemp);
							}
							else
							{
								outputWasCanceled = true;
							}
						}
					}
				}

				if (appData.GetAllExportDXFSettingRows().Length > 0)
				{
					foreach (var exportDXFSettingRow in appData.GetAllExportDXFSettingRows())
					{
						if (!mWasCanceled && exportDXFSettingRow.IncludeInExport)
						{
							numberOfStagesCompleted++;
							if (!this.CheckForAbortCancel("Progress", 0, "Progress", ((int)(((decimal)100 * numberOfStagesCompleted) / totalNumberOfStages))))
							{
								var EventLoggingDSTemp = ExportDXF.DoExport(exportDXFSettingRow, revitDocumentFunctions, dateFormat, this);
								eventLoggingDSFunctions.EventLoggingDS.Merge(EventLoggingDSTemp);
							}
							else
							{
								outputWasCanceled = true;
							}
						}
					}
				}

				if (appData.GetAllExportDGNSettingRows().Length > 0)
				{
					foreach (var exportDGNSettingRow in appData.GetAllExportDGNSettingRows())
					{
						if (!mWasCanceled && exportDGNSettingRow.IncludeInExport)
						{
							numberOfStagesCompleted++;
							if (!this.CheckForAbortCancel("Progress", 0, "Progress", ((int)(((decimal)100 * numberOfStagesCompleted) / totalNumberOfStages))))
							{
								var exportDGN = new ExportDGN();
								var EventLoggingDSTemp = exportDGN.DoExport(exportDGNSettingRow, revitDocumentFunctions, dateFormat, this);
								eventLoggingDSFunctions.EventLoggingDS.Merge(EventLoggingDSTemp);
							}
							else
							{
								outputWasCanceled = true;
							}
						}
					}
				}

				if (appData.GetAllExportDWFDWFxSettingRows().Length > 0)
				{
					foreach (var exportDWFDWFxSettingRow in appData.GetAllExportDWFDWFxSettingRows())
					{
						if (!mWasCanceled && exportDWFDWFxSettingRow.IncludeInExport)
						{
							numberOfStagesCompleted++;
							if (!this.CheckForAbortCancel("Progress", 0, "Progress", ((int)(((decimal)100 * numberOfStagesCompleted) / totalNumberOfStages))))
							{
								var EventLoggingDSTemp = ExportDWForDWFx.DoExport(exportDWFDWFxSettingRow, revitDocumentFunctions, dateFormat, this);
								eventLoggingDSFunctions.EventLoggingDS.Merge(EventLoggingDSTemp);
							}
							else
							{
								outputWasCanceled = true;
							}
						}
					}
				}
				if (appData.GetAllExportModelCompareSettingRows().Length > 0)
				{
					foreach (var exportModelCompareSettingRow in appData.GetAllExportModelCompareSettingRows())
					{
						if (!mWasCanceled && exportModelCompareSettingRow.IncludeInExport)
						{
							numberOfStagesCompleted++;
							if (!this.CheckForAbortCancel("Progress", 0, "Progress", ((int)(((decimal)100 * numberOfStagesCompleted) / totalNumberOfStages))))
							{
								var exportModelCompare = new ExportModelCompare();
								var EventLoggingDSTemp = exportModelCompare.DoExport(exportModelCompareSettingRow, revitDocumentFunctions, dateFormat, this);
								eventLoggingDSFunctions.EventLoggingDS.Merge(EventLoggingDSTemp);
							}
							else
							{
								outputWasCanceled = true;
							}
						}
					}
				}
				if (appData.GetAllExportNavisworksSettingRows().Length > 0)
				{
					foreach (var exportNavisworksSettingRow in appData.GetAllExportNavisworksSettingRows())
					{
						if (!mWasCanceled && exportNavisworksSettingRow.IncludeInExport)
						{
							numberOfStagesCompleted++;
							if (!this.CheckForAbortCancel("Progress", 0, "Progress", ((int)(((decimal)100 * numberOfStagesCompleted) / totalNumberOfStages))))
							{
								var EventLoggingDSTemp = ExportNavisworks.DoExport(exportNavisworksSettingRow, revitDocumentFunctions, dateFormat, this);
								eventLoggingDSFunctions.EventLoggingDS.Merge(EventLoggingDSTemp);
							}
							else
							{
								outputWasCanceled = true;
							}
						}
					}
				}
				if (appData.GetAllExportIFCSettingRows().Length > 0)
				{
					foreach (var exportIFCSettingRow in appData.GetAllExportIFCSettingRows())
					{
						if (!mWasCanceled && exportIFCSettingRow.IncludeInExport)
						{
							numberOfStagesCompleted++;
							if (!this.CheckForAbortCancel("Progress", 0, "Progress", ((int)(((decimal)100 * numberOfStagesCompleted) / totalNumberOfStages))))
							{
								var EventLoggingDSTemp = ExportIFC.DoExport(exportIFCSettingRow, revitDocumentFunctions, dateFormat, this);
								eventLoggingDSFunctions.EventLoggingDS.Merge(EventLoggingDSTemp);
							}
							else
							{
								outputWasCanceled = true;
							}
						}
					}
				}
				if (appData.GetAllExportFBXSettingRows().Length > 0)
				{
					foreach (var exportFBXSettingRow in appData.GetAllExportFBXSettingRows())
					{
						if (!mWasCanceled && exportFBXSettingRow.IncludeInExport)
						{
							numberOfStagesCompleted++;
							if (!this.CheckForAbortCancel("Progress", 0, "Progress", ((int)(((decimal)100 * numberOfStagesCompleted) / totalNumberOfStages))))
							{
								var EventLoggingDSTemp = ExportFBX.DoExport(exportFBXSettingRow, revitDocumentFunctions, dateFormat, this);
								eventLoggingDSFunctions.EventLoggingDS.Merge(EventLoggingDSTemp);
							}
							else
							{
								outputWasCanceled = true;
							}
						}
					}
				}

				// Include the main log.
				eventLoggingDSFunctions.AddEvent(SeverityLevel.Information, "The export process has been completed. Please check log files for any error messages.", category);

				// Save the xlsx log file, if requested.
				if (!string.IsNullOrWhiteSpace(importOrImportedLoggingDataPath))
				{
					// The result of this check is ignored, so a cancel here still lets the Excel
					// log be sent.
					this.CheckForAbortCancel("Saving LogLastRun file...", 0, "Progress", 95);
					SaveSearchableExcelLog(eventLoggingDSFunctions, revitDocumentFunctions, null, appData, importOrImportedLoggingDataPath);
				}

				// Save the XML log, if requested.
				if (!string.IsNullOrWhiteSpace(emailAddress))
				{
					// A cancel here skips saving the XML log and returns, and ExportCompleted is
					// not raised as completed. A cancel made earlier still lets the log be saved.
					if (!mWasCanceled && this.CheckForAbortCancel("Saving the XML log", 0, "Progress", 100))
					{
						outputWasCanceled = true;
						return eventLoggingDSFunctions.EventLoggingDS;
					}
					try
					{
						eventLoggingDSFunctions.EventLoggingDS.SaveToXMLFile(emailAddress, false);
					}
					catch (Exception ex)
					{
						message = String.Format("The following failure happened trying to save a log xml file to {0}:\r\n\r\n{1}", emailAddress, ex.Message);
						eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, message, AnalyticsTask.MESSAGECATEGORY_GENERAL);
					}
				}
				// Only this path reports the export as not canceled, even if some stages were
				// skipped by a cancel.
				exportCompletedEventArgs.ExportCanceled = false;
				OnExportCompleted(exportCompletedEventArgs);
			}
			catch
			{
				// Listeners are told the export ended as canceled before the exception is rethrown
				// unchanged.
				exportCompletedEventArgs.ExportCanceled = true;
				OnExportCompleted(exportCompletedEventArgs);
				throw;
			}
			finally
			{
				// Reset the flag for whether or not a long process is executing.
				Common.ExecutingLongProcess = false;

				// Disable monitoring.
				if (taskDialogProcessor != null)
				{
					taskDialogProcessor.StopMonitoring();
					taskDialogProcessor.Dispose();
				}

				if (mLicenseManager != null)
				{
					mLicenseManager.Dispose();
					mLicenseManager = null;
				}
			}
			// This picks up a cancel made through the progress form during the last stage, which
			// the loops do not pass to outputWasCanceled.
			if (mWasCanceled)
			{
				outputWasCanceled = true;
			}
			return eventLoggingDSFunctions.EventLoggingDS;
		}

		/// <summary>
		/// Creates the task dialog processor that will supress some types of task dialogs.
		/// </summary>
		/// <returns>The task dialog processor that will supress some types of task dialogs.</returns>
		internal static Revit.TaskDialogTools.TaskDialogProcessor CreateTaskDialogProcessorToPreventSelectQuitEtc(ExportingMode exportingMode, Autodesk.Revit.DB.Document doc)
		{
			Revit.TaskDialogTools.TaskDialogProcessor taskDialogProcessor;

			var taskDialogMessageActions = new List<Revit.TaskDialogTools.TaskDialogAction>();
			// Each action pairs dialog text with the button to press automatically. Most entries
			// match on the first text argument; the quit dialog entry matches on the second one
			// instead.
			taskDialogMessageActions.Add(new Revit.TaskDialogTools.TaskDialogAction("You are attempting to save files while the PlotAndExporter Suite is already active.", null, "IDOK"));
			taskDialogMessageActions.Add(new Revit.TaskDialogTools.TaskDialogAction("You are attempting to change Revit views or selection while the PlotAndExporter Suite is already active.", null, "IDCANCEL"));
			taskDialogMessageActions.Add(new Revit.TaskDialogTools.TaskDialogAction("You are attempting to do document actions that will be applied to different documents other than the document the Plot&Export is currently processing.", null, "IDCANCEL"));
			taskDialogMessageActions.Add(new Revit.TaskDialogTools.TaskDialogAction("You tried to change the settings for this project while it had an active dialog open.", null, "IDOK"));
			taskDialogMessageActions.Add(new Revit.TaskDialogTools.TaskDialogAction("You are in the middle of an action.", null, "IDOK"));
			taskDialogMessageActions.Add(new Revit.TaskDialogTools.TaskDialogAction(null, "You are attempting to quit Revit while the PlotAndExporter Suite is already active.", "IDCANCEL"));
			string taskDialogConfigFile = Path.Combine(Common.TELBEZOFilePath(), TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDSStaticStrings.TaskDialogConfigFile_PlotAndExporter);
			// Scheduled runs have no external command data, so no UI application is passed. When
			// no Revit application is available either, the document-only constructor is used.
			if (exportingMode == ExportingMode.Scheduled)
			{
				if (Common.GetRevitApplication() != null)
				{
					taskDialogProcessor = new Revit.TaskDialogTools.TaskDialogProcessor(Common.GetRevitVersionNumber(), doc, Common.GetRevitApplication(), (Autodesk.Revit.UI.UIApplication)null, taskDialogConfigFile, true, taskDialogMessageActions);
				}
				else
				{
					taskDialogProcessor = new Revit.TaskDialogTools.TaskDialogProcessor(Common.GetRevitVersionNumber(), doc, taskDialogConfigFile, true, taskDialogMessageActions);
				}
			}
			else
			{
				// Interactive runs use the UI application from the external command data, which
				// must already be set when this is called.
				taskDialogProcessor = new Revit.TaskDialogTools.TaskDialogProcessor(Common.GetRevitVersionNumber(), doc, Common.GetRevitApplication(), Common.GetExternalCommandData().Application, taskDialogConfigFile, true, taskDialogMessageActions);
			}
			return taskDialogProcessor;
		}

		/// <summary>
		/// Saves the current event logging data in a searchable Excel file and emails it.
		/// </summary>
		/// <param name="eventLoggingDSFunctions">The event logging DS functions that will be saved.</param>
		/// <param name="revitDocumentFunctions">The RevitDocumentFunctions object to use.</param>
		/// <param name="taskName">The task name to use, or null or empty string to use the document name.</param>
		/// <param name="appData">The PlotAndExportConfigRow of the settings.</param>
		/// <param name="importOrImportedLoggingDataPath">The email address to send the log to.</param>
		internal static void SaveSearchableExcelLog(EventLoggingDSFunctions eventLoggingDSFunctions, RevitDocumentFunctions revitDocumentFunctions, string taskName, PlotterAndExporterDS.PlotAndExportConfigRow appData, string importOrImportedLoggingDataPath)
		{
			// Check input variables.
			if (eventLoggingDSFunctions == null) { throw new ArgumentNullException("eventLoggingDSFunctions"); }
			if (revitDocumentFunctions == null) { throw new ArgumentNullException("revitDocumentFunctions"); }
			if (appData == null) { throw new ArgumentNullException("appData"); }

			var emailFunctions = new EmailFunctions(Common.GetAccountsManagerProps());
			string message = string.Empty;
			string category = AnalyticsTask.MESSAGECATEGORY_GENERAL;
			// Only an address of valid email format gets the xlsx log. Any other value, including
			// a file path, is only recorded as an Error event, and nothing is written.
			if (emailFunctions.IsEmailAddressOfValidFormat(importOrImportedLoggingDataPath))
			{
				// A blank email server setting means nothing is sent; an Error event is logged
				// instead of throwing.
				if (!string.IsNullOrWhiteSpace(Common.GetOtherSettings().EmailServer))
				{
					string sendingEmail = Common.GetOtherSettings().EmailFromAddress;
					if (string.IsNullOrWhiteSpace(sendingEmail))
					{
						// When no sender address is configured, the office address is used as the
						// sender.
						sendingEmail = Common.TELBEZOOfficeEmailAddress();
					}
					string tempFilePath = string.Empty;
					try
					{
						var dateTimeNow = System.DateTime.Now;
						if (string.IsNullOrWhiteSpace(taskName))
						{
							taskName = Path.GetFileNameWithoutExtension(revitDocumentFunctions.GetDocument().PathName);
						}
						// The name combines the configured date format, a seconds-resolution stamp
						// and the task name, so repeated runs on the same day do not collide in
						// the temp folder.
						tempFilePath = dateTimeNow.ToString(appData.DateFormat) + "_" + dateTimeNow.ToString("yyyy_M_d_HHmmss") + "_" + taskName + ".xlsx";
						tempFilePath = Path.Combine(Path.GetTempPath(), tempFilePath);
						// The file is written to the temp folder only so it can be attached. The
						// finally block deletes it whether sending succeeded or failed.
						eventLoggingDSFunctions.EventLoggingDS.SaveToExcelFile(tempFilePath, true, null);
						var logFilePaths = new List<string>();
						logFilePaths.Add(tempFilePath);
						string filename = string.Format("TELBEZO Export Log, sent from {0} for {1}.", Common.TELBEZOOfficeEmailAddress(), taskName);
						List<string> listInvalidRecipientAddresses = null;
						List<string> listInvalidCcRecipientAddresses = null;
						List<string> listInvalidBccRecipientAddresses = null;
						emailFunctions.SendEmailMessage(
							Common.GetOtherSettings().EmailServer,
							Common.GetOtherSettings().EmailServerPort,
							100000,
							Common.GetOtherSettings().EmailServerAuthUserName,
							Common.GetOtherSettings().EmailServerAuthPassword,
							null,
							Common.GetOtherSettings().EmailServerSendUsingSSL,
							null,
							null,
							importOrImportedLoggingDataPath,
							null,
							null,
							Common.GetOtherSettings().EmailFromAddress,
							sendingEmail,
							null,
							null,
							Common.TELBEZOOfficeEmailAddress() + " software.",
							Encoding.ASCII,
							filename,
							Encoding.ASCII,
							false,
							false,
							logFilePaths,
							null,
							null,
							ref listInvalidRecipientAddresses,
							ref listInvalidCcRecipientAddresses,
							ref listInvalidBccRecipientAddresses,
							false);
						// The finally cleanup still runs after this return.
						return;
					}
					catch (Exception ex)
					{
						// Send failures are recorded in the log being sent and are not rethrown,
						// so the export result is unaffected.
						message = String.Format("The following failure happened trying to email an xlsx log file to {0}:\r\n\r\n{1}", importOrImportedLoggingDataPath, ex.Message);
						eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, message, category);
						return;
					}
					finally
					{
						try
						{
							// Errors while deleting are swallowed so that cleanup cannot hide the
							// send result or replace the logged error.
							if (System.IO.File.Exists(tempFilePath)) { System.IO.File.Delete(tempFilePath); }
						}
						catch { }
					}
				}
				else
				{
					message = String.Format("No empty email server setting is set up in Launch. Please set up to send the log xlsx file to {0}", importOrImportedLoggingDataPath);
					eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, message, category);
				}
				return;
			}
			else
			{
				message = String.Format("The _{0}_ data save location is not an email address or a file either previously imported to the event log or to be created. To save the event logging data into an Excel worksheet, please use Launch to set up either an email address or a file path ending in _.xlsx for the log output data storage.", importOrImportedLoggingDataPath);
				eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, message, category);
			}
		}

		/// <summary>
		/// Checks for abort or cancel.
		/// </summary>
		/// <param name="taskProgressMessage">The task progress message to output, or null or empty string to not set new message.</param>
		/// <param name="taskProgressPercent">The new task progress percentage value, or null to not set new value.</param>
		/// <param name="overallProgressMessage">The overall progress message to output, or null or empty string to not set new message.</param>
		/// <param name="overallProgressPercent">The new overall progress percentage value, or null to not set new value.</param>
		/// <returns>True if canceled (or aborted, which also cancels).</returns>
		internal bool CheckForAbortCancel(string taskProgressMessage, int? taskProgressPercent, string overallProgressMessage, int? overallProgressPercent)
		{
			// Without the progress form there is no one to answer the cancel prompt, so this never
			// reports a cancel.
			if (!mAllowUserInput) { return false; }

			if (!string.IsNullOrEmpty(taskProgressMessage))
			{
				mExportProgressEventArgs.TaskProgressMessage = taskProgressMessage;
			}
			if (!string.IsNullOrEmpty(overallProgressMessage))
			{
				mExportProgressEventArgs.OverallProgressMessage = overallProgressMessage;
			}

			// The overall percent is saved as the base for this stage. Later calls that pass only
			// a task percent add to that base.
			if (overallProgressPercent.HasValue)
			{
				mOverallProgressPercent = overallProgressPercent.Value;
				mExportProgressEventArgs.OverallProgressPercent = mOverallProgressPercent;
			}
			if (taskProgressPercent.HasValue)
			{
				mExportProgressEventArgs.TaskProgressPercent = taskProgressPercent.Value;
				// This adds the task's share of one stage to the base. For example, with a base of
				// 25, a stage share of 25 and task progress of 50, the overall percent is 25 + 12
				// = 37.
				mExportProgressEventArgs.OverallProgressPercent = mOverallProgressPercent + (int)(((decimal)taskProgressPercent.Value / 100.0m) * mOverallProgressToAdd);
			}
			OnExportProgress(mExportProgressEventArgs);
			// Once canceled, every later check returns true without asking again.
			if (mWasCanceled)
			{
				return true;
			}

			// Check for cancel request.
			if (mExportProgressEventArgs.Cancel)
			{
				// The form sets Cancel on the shared event args during the progress event. The
				// user must confirm here before anything stops.
				if (MessageBox.Show(mParent, "Are you sure that you wish to Cancel?", "Cancel?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					// AbortCancel tells the form that the request was withdrawn, so it can
					// re-enable cancelling.
					mExportProgressEventArgs.Cancel = false;
					mExportProgressEventArgs.AbortCancel = true;
					OnExportProgress(mExportProgressEventArgs);
					return false;
				}
				mWasCanceled = true;
				var exportCompletedEventArgs = new ExportCompletedEventArgs();
				exportCompletedEventArgs.ExportCanceled = true;
				// Completion is raised here as canceled, so on a cancelled run listeners can
				// receive ExportCompleted more than once.
				OnExportCompleted(exportCompletedEventArgs);
				return true;
			}
			return false;
		}

		#endregion Public Methods

		#region Event delegates and event stuff

		/// <summary>
		/// This delegate is used to construct an event handler
		/// for the ExportProgress event.
		/// </summary>
		public delegate void ExportProgressEventHandler(object sender, ExportProgressEventArgs e);

		/// <summary>
		/// This delegate is used to construct an event handler
		/// for the ExportCompleted event.
		/// </summary>
		public delegate void ExportCompletedEventHandler(object sender, ExportCompletedEventArgs e);

		/// <summary>
		/// Raises (or fires) the execeute task export process execution progress event.
		/// </summary>
		/// <param name="e">The ExportProgressEventArgs.</param>
		internal void OnExportProgress(ExportProgressEventArgs e)
		{
			// The event is read through the field and invoked on the calling thread, so handlers
			// such as the progress form run synchronously during the export.
			if (this.ExportProgress != null)
			{
				this.ExportProgress(this, e);
			}
		}

		/// <summary>
		/// Raises (or fires) the execeute task export process execution completed event.
		/// </summary>
		/// <param name="e">The ExportCompletedEventArgs.</param>
		internal void OnExportCompleted(ExportCompletedEventArgs e)
		{
			if (this.ExportCompleted != null)
			{
				this.ExportCompleted(this, e);
			}
		}

		#endregion Event delegates and event stuff

		#region Private variables

		/// <summary>
		/// The event for when the export progress event handler occurs.
		/// </summary>
		public event ExportProgressEventHandler ExportProgress;

		/// <summary>
		/// The event for when the export completed event handler occurs.
		/// </summary>
		public event ExportCompletedEventHandler ExportCompleted;

		/// <summary>
		/// The license manager used for scheduled exports.
		/// </summary>
		private LicenseManager mLicenseManager;

		/// <summary>
		/// The Progress Event arguments for the long process.
		/// </summary>
		private ExportProgressEventArgs mExportProgressEventArgs;

		/// <summary>
		/// The value to indicate the overall progress percentage.
		/// </summary>
		private int mOverallProgressPercent;

		/// <summary>
		/// The value to indicate the amount of overall progress to add for each stage execution.
		/// </summary>
		private int mOverallProgressToAdd = 100;

		/// <summary>
		/// The parent IWin32Window to which to attach progress and message forms.
		/// </summary>
		internal IWin32Window mParent;

		/// <summary>
		/// Whether or not user input is allowed.
		/// If not allowed, no progress form will be shown.
		/// </summary>
		bool mAllowUserInput;

		/// <summary>
		/// Whether or not the current export was canceled.
		/// </summary>
		internal bool mWasCanceled = false;

		/// <summary>
		/// Whether or not the Task Dialogs subset is suspended.
		/// </summary>
		internal bool mSuspendTaskDialogSubset;

		/// <summary>
		/// Current Export Mode
		/// </summary>
		internal ExportingMode mCurrentExportMode = ExportingMode.Unknown;

		/// <summary>
		/// Common Date Time to use for all exports - This ensures the all timestamps match.
		/// </summary>
		internal DateTime mCommonDateTime;

		#endregion Private variables
	}
}
