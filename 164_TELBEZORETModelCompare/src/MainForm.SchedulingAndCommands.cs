/*
 * Prepares the settings files that a scheduled task runner reads, runs the add-in's commands on
 * the active Revit document, and keeps the form's controls, result grids and spreadsheet in step
 * with the filter check boxes. InitializeScheduledSettings loads three settings data sets, or
 * creates defaults when one is missing or unreadable. The calling-app settings supply the file
 * paths of the other two. It then refreshes environment-dependent fields, saves each set and
 * builds per-version work folders. ExecuteCommand, RefreshGrids and RefreshSpreadsheet call
 * SetControlsEnabled(false) around long work or rely on it, and their finally blocks call
 * SetControlsEnabled(true). The grid and spreadsheet refreshes skip rebuilding when a view's Tag
 * already equals the key GetFilterKey builds from the current comparison and check boxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TELBEZO.RET.ModelCompare;
using SpreadsheetGear;
using TELBEZO.Util.ScheduledTaskTools;
using Infragistics.Win.UltraWinGrid;
using TELBEZO.Revit.FileOpener;
namespace TELBEZO.RET.ModelCompare
{
    partial class MainForm : Form
    {
        /// <summary>
        /// Each of the three settings files falls back to a fresh default data set when it is
        /// absent or fails to load, and every save failure is ignored. Only failures to create the
        /// work-to-do folder or its per-version subfolders are reported. They are gathered into one
        /// exception thrown at the very end, after every folder has been tried.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeScheduledSettings(out CallingAppSettingsDS callingAppSettings, out SchedulerDefaultSettingsDS schedulerDefaultSettings)
        {
            // Both out values start as null. They stay null only if a step before their own load
            // throws.
            callingAppSettings = null;
            schedulerDefaultSettings = null;
            Common.InitializeAppSettingsFolder();
            Common.InitializeUserSettingsFolder();
            string settingsFile = Common.GetAddInSettingsFile();
            // The opener is built only when a UI application is available, and the instance is not
            // stored, so only what its constructor does matters here.
            if (Common.GetUIApplication() != null)
            {
                new FileOpenerFunctions(Common.GetApplication(), Common.GetActiveDocument(false), settingsFile, Common.GetUIApplication());
            }
            string schedulerDefaultsFile = string.Empty;
            string taskOrderFolder = Common.GetTaskProcessingOrderFilesFolder();
            // Recorded in a new calling-app row below; this method does not read it again.
            string scheduledSettingsPath = Path.Combine(Common.GetAppSettingsFolder(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33280));
            string callingAppSettingsPath = Path.Combine(Common.GetAppSettingsFolder(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33348));
            callingAppSettings = null;
            // A missing or unreadable file leaves callingAppSettings null, which selects the
            // default-building branch below.
            if (File.Exists(callingAppSettingsPath))
            {
                try
                {
                    callingAppSettings = CallingAppSettingsDS.Load(callingAppSettingsPath);
                }
                catch
                {
                }
            }
            // Pipe-joined version list, for example "2022|2023". It is written into all three
            // settings sets and split later to make one work subfolder per version.
            string supportedVersions = Common.GetPipeDelimitedRevitVersions();
            if (callingAppSettings == null)
            {
                // The executable path sits under the machine-wide CommonApplicationData folder
                // rather than a per-user folder.
                string scheduledExecutablePath = Path.Combine(Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33414)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33486));
                // Used only for a freshly built row. Further down, the path is re-read from the
                // row, so a loaded settings file keeps its own value.
                schedulerDefaultsFile = Path.Combine(Common.GetAppSettingsFolder(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33554));
                callingAppSettings = new CallingAppSettingsDS();
                // A config extension row is added first because the data extension row below takes
                // it as its parent row.
                CallingAppSettingsDS.ConfigFileExtensionRow configExtensionRow = callingAppSettings.ConfigFileExtension.AddConfigFileExtensionRow(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5674), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33620));
                callingAppSettings.DataFileExtension.AddDataFileExtensionRow(configExtensionRow, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33664), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33674));
                bool defaultOption = false;
                bool showsSavedUncPaths = Common.GetSuiteSettings().FolderBrowserShowsSavedUNCPaths;
                // Adds the only AppSetting row. The code below reads AppSetting[0] and
                // AppSetting.Single(), and Single throws outside any catch here if the table holds
                // zero or several rows.
                callingAppSettings.AppSetting.AddAppSettingRow(Common.GetCallingAppName(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1696), Common.GetCallingAppName(), scheduledExecutablePath, schedulerDefaultsFile, taskOrderFolder, true, scheduledSettingsPath, supportedVersions, Common.GetAppSettingsFolder(), Common.GetUserSettingsFolder(), defaultOption, showsSavedUncPaths);
            }
            try
            {
                // Refreshes fields that depend on the current environment, so a file loaded from
                // disk follows current versions and folders. If the row is missing, the refresh is
                // skipped but the save is still attempted.
                try
                {
                    callingAppSettings.AppSetting[0].PipeDelimitedRevitVersionsSupported = supportedVersions;
                    callingAppSettings.AppSetting[0].AppSettingsFolder = Common.GetAppSettingsFolder();
                    callingAppSettings.AppSetting[0].UserSettingsFolder = Common.GetUserSettingsFolder();
                    callingAppSettings.AppSetting[0].FolderBrowserShowsSavedUNCPaths = Common.GetSuiteSettings().FolderBrowserShowsSavedUNCPaths;
                }
                catch
                {
                }
                // A failed save is ignored, and the in-memory settings still drive the rest of the
                // method.
                callingAppSettings.Save(callingAppSettingsPath);
            }
            catch
            {
            }
            // settingsFile is reused. It now holds the scheduled processor settings path from the
            // row, no longer the add-in settings file used by the opener.
            settingsFile = callingAppSettings.AppSetting.Single().ScheduledExecutableFileSettingsFile;
            global::TELBEZO.Revit.ScheduledProcessorData.ScheduledProcessorSettingsDS processorSettings = null;
            if (File.Exists(settingsFile))
            {
                try
                {
                    processorSettings = global::TELBEZO.Revit.ScheduledProcessorData.ScheduledProcessorSettingsDS.Load(settingsFile);
                }
                catch
                {
                }
            }
            string suiteFolderShortName = Common.SuiteFolderShortName;
            string suiteAddinFileShortName = Common.SuiteAddinFileShortName;
            // Defaults are built when the processor settings file is absent or could not be
            // loaded.
            if (processorSettings == null)
            {
                processorSettings = new global::TELBEZO.Revit.ScheduledProcessorData.ScheduledProcessorSettingsDS();
                processorSettings.Initialize();
                // Re-read from the row, so a loaded calling-app file overrides the folder computed
                // at the top.
                taskOrderFolder = callingAppSettings.AppSetting.Single().TaskProcessingOrderFilesFolder;
                string processorFolder = Path.Combine(Common.GetAppSettingsFolder(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33704));
                // A failure to create this folder is ignored, and its path is still written into
                // the new row.
                if (!Directory.Exists(processorFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(processorFolder);
                    }
                    catch
                    {
                    }
                }
                // Values are positional, following the column order of AddSettingRow, so a change
                // to the data set's columns must be mirrored here.
                processorSettings.Setting.AddSettingRow(Common.GetCallingAppName(), taskOrderFolder, Common.GetSuiteSettings().WorkToDoFolder, supportedVersions, true, processorFolder, 0, true, Common.DefaultNotificationAddress, false, Common.GetDefaultHostName(), string.Empty, true, true, Common.DefaultReportFormat, false, false, 0, suiteFolderShortName, suiteAddinFileShortName, false, false, false);
            }
            try
            {
                // Refreshed on every run. If the table has no row, the index throws before Save,
                // so the file is not written either.
                processorSettings.Setting[0].PipeDelimitedRevitVersionsSupported = supportedVersions;
                processorSettings.Setting[0].RevitAddInSuiteFolderShortName = suiteFolderShortName;
                processorSettings.Setting[0].RevitAddInSuiteAddinFileShortName = suiteAddinFileShortName;
                processorSettings.Save(settingsFile);
            }
            catch
            {
            }
            // Taken from the row, so a loaded settings file decides where scheduler defaults live.
            schedulerDefaultsFile = callingAppSettings.AppSetting.Single().SchedulerDefaultSettingsFileName;
            schedulerDefaultSettings = null;
            if (File.Exists(schedulerDefaultsFile))
            {
                try
                {
                    schedulerDefaultSettings = SchedulerDefaultSettingsDS.Load(schedulerDefaultsFile);
                }
                catch
                {
                }
            }
            if (schedulerDefaultSettings == null)
            {
                schedulerDefaultSettings = new SchedulerDefaultSettingsDS();
                schedulerDefaultSettings.Initialize();
                // Adds the single default settings row that a new scheduler-defaults set needs.
                schedulerDefaultSettings.Settings.AddSettingsRow(true, Common.GetSuiteSettings().ScheduledSnapshotLogFilesFolder, true, Common.DefaultNotificationAddress, false, string.Empty, true, string.Empty, false);
            }
            try
            {
                schedulerDefaultSettings.Save(schedulerDefaultsFile);
            }
            catch
            {
            }
            // From here on, folder failures are recorded instead of ignored, with one message line
            // per failing folder.
            string workToDoFolder = Common.GetSuiteSettings().WorkToDoFolder;
            StringBuilder errors = new StringBuilder();
            if (!Directory.Exists(workToDoFolder))
            {
                try
                {
                    Directory.CreateDirectory(workToDoFolder);
                }
                catch (Exception ex)
                {
                    errors.AppendLine(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33746), workToDoFolder, ex.Message));
                }
            }
            // Checked again because the create above may have failed. Per-version folders are only
            // attempted under an existing parent.
            if (Directory.Exists(workToDoFolder))
            {
                // "2022|2023" yields two subfolders, each named by a fixed prefix plus the
                // version. An empty list still yields one subfolder named by the prefix alone,
                // since splitting an empty string returns one empty part. CreateDirectory does not
                // fail for a folder that already exists.
                foreach (string version in supportedVersions.Split('|'))
                {
                    string versionFolder = Path.Combine(workToDoFolder, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13940) + version);
                    try
                    {
                        Directory.CreateDirectory(versionFolder);
                    }
                    catch (Exception ex)
                    {
                        errors.AppendLine(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33866), versionFolder, ex.Message));
                    }
                }
            }
            // Throws only after every folder has been tried, so the message lists all failures
            // together.
            if (errors.Length > 0)
            {
                throw new System.Exception(errors.ToString());
            }
        }
        /// <summary>
        /// Runs one command against the active document. None or a failed license check returns
        /// early, and a null active document does nothing. Errors, including unknown commands, go
        /// through HandleException, and progress is set to 100. The finally block re-enables
        /// controls on every path, early returns included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ExecuteCommand(AddInRevitCommand command)
        {
            try
            {
                if (command == AddInRevitCommand.None)
                {
                    return;
                }
                if (!Common.IsLicensed(licenseManager))
                {
                    return;
                }
                Autodesk.Revit.DB.Document document = Common.GetActiveDocument(true);
                if (document != null)
                {
                    switch (command)
                    {
                        case AddInRevitCommand.NewComparison:
                            {
                                // The snapshot-mode flag is set before each command. Only
                                // TakeSnapshot sets it to true, so the flag reflects the last
                                // command run.
                                Common.SetSnapshotMode(false);
                                NewComparison(document);
                                break;
                            }
                        case AddInRevitCommand.TakeSnapshot:
                            {
                                Common.SetSnapshotMode(true);
                                TakeSnapshot(document);
                                break;
                            }
                        case AddInRevitCommand.UpdateSelection:
                            {
                                Common.SetSnapshotMode(false);
                                UpdateSelection(document);
                                // The display is redrawn only after UpdateSelection has finished
                                // gathering the new selection.
                                RefreshSelectionDisplay();
                                break;
                            }
                        default:
                            {
                                // Enum values without a case are thrown here and then reported by
                                // the catch below with the command's name.
                                throw new NotSupportedException(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(33972), command.ToString()));
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34072), command.ToString());
                Common.HandleException(ex, message, this);
                UpdateProgress(100, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34132), false);
            }
            finally
            {
                SetControlsEnabled(true);
            }
        }
        /// <summary>
        /// Cursor errors are ignored so they cannot block the control updates. Disabling leaves the
        /// save, email, print and copy result buttons as they were. Enabling replaces the status
        /// text only while it still shows the busy text set by disabling, so a status written
        /// during the work survives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetControlsEnabled(bool enabled)
        {
            try
            {
                if (!enabled)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
                Cursor.Show();
            }
            catch
            {
            }
            if (enabled)
            {
                commandPanel.Enabled = true;
                resultsTabControl.Enabled = true;
                // Element filters apply on the elements and spreadsheet tabs. Parameter filters
                // apply on the elements, selection and spreadsheet tabs. The general tab uses
                // neither.
                elementFilterGroup.Enabled = (resultsTabControl.SelectedTab.Equals(elementsTab) ||
                    resultsTabControl.SelectedTab.Equals(spreadsheetTab));
                exportButton.Enabled = !resultsTabControl.SelectedTab.Equals(spreadsheetTab);
                parameterFilterGroup.Enabled = (resultsTabControl.SelectedTab.Equals(elementsTab) ||
                    resultsTabControl.SelectedTab.Equals(selectionTab) ||
                    resultsTabControl.SelectedTab.Equals(spreadsheetTab));
                saveSpreadsheetButton.Enabled = true;
                // The result buttons depend on whether the comparison produced general nodes. This
                // reads comparisonResult, so it must already exist when controls are enabled.
                bool hasResults = (comparisonResult.GeneralComparisonNodes.Count > 0);
                saveResultsButton.Enabled = hasResults;
                emailResultsButton.Enabled = hasResults;
                printResultsButton.Enabled = hasResults;
                copyResultsButton.Enabled = hasResults;
                if (statusLabel.Text.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34206)))
                {
                    statusLabel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10514);
                }
            }
            else
            {
                commandPanel.Enabled = false;
                resultsTabControl.Enabled = false;
                elementFilterGroup.Enabled = false;
                exportButton.Enabled = false;
                parameterFilterGroup.Enabled = false;
                saveSpreadsheetButton.Enabled = false;
                statusLabel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34206);
            }
            // Updated in both states, so the save-spreadsheet and export buttons are always shown
            // one at a time, based on the selected tab.
            saveSpreadsheetButton.Visible = resultsTabControl.SelectedTab.Equals(spreadsheetTab);
            exportButton.Visible = !saveSpreadsheetButton.Visible;
            // The legend shows when the coloring option for the current view is on: cell coloring
            // for the spreadsheet tab, node coloring for the other tabs.
            colorLegendPanel.Visible = (UserSettings.Default.ColoredCellBackgroundBasedOnComparison && resultsTabControl.SelectedTab.Equals(spreadsheetTab) ||
                UserSettings.Default.ColoredNodeBackgroundBasedOnComparison && !resultsTabControl.SelectedTab.Equals(spreadsheetTab));
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SaveSpreadsheet(string fileName)
        {
            // The workbook set is locked for the save. The lock is released even if SaveAs throws.
            spreadsheetView.ActiveWorkbookSet.GetLock();
            try
            {
                // The extension is compared in lower case. A match saves in the legacy binary
                // Excel8 format. Any other extension, including none, gets Open XML workbook
                // content under the given name.
                if (Path.GetExtension(fileName).ToLower().Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34230)))
                {
                    spreadsheetView.ActiveWorkbook.SaveAs(fileName, SpreadsheetGear.FileFormat.Excel8);
                }
                else
                {
                    spreadsheetView.ActiveWorkbook.SaveAs(fileName, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                }
            }
            finally
            {
                spreadsheetView.ActiveWorkbookSet.ReleaseLock();
            }
        }
        /// <summary>
        /// Rebuilds only the grid on the selected tab, and does nothing while the form is loading.
        /// Each grid's Tag holds the key it was built with. A rebuild happens only when that key
        /// differs, and Tag is set only after the data source was assigned, so a failed build is
        /// retried on the next call. The spreadsheet tab is not handled here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void RefreshGrids()
        {
            if (isLoading)
            {
                return;
            }
            try
            {
                SetControlsEnabled(false);
                ModelCompare modelCompare = new ModelCompare();
                modelCompare.AddProgressHandler(new ProgressEventHandler(OnProgress));
                if (resultsTabControl.SelectedTab.Equals(generalTab))
                {
                    // The general grid's key includes no filters, so it is rebuilt only when the
                    // comparison itself changes.
                    if (!object.Equals(generalGrid.Tag, GetFilterKey(false, false)))
                    {
                        generalGrid.DataSource = CreateGridDataSource(comparisonResult.GeneralComparisonNodes);
                        generalGrid.Tag = GetFilterKey(false, false);
                    }
                }
                else if (resultsTabControl.SelectedTab.Equals(elementsTab))
                {
                    // Both filter groups affect this grid, so a change to any of the six check
                    // boxes forces a rebuild.
                    string elementKey = GetFilterKey(true, true);
                    if (!object.Equals(elementGrid.Tag, elementKey))
                    {
                        List<ComparisonNode> elementNodes = modelCompare.FilterNodes(comparisonResult.ElementComparisonNodes, showAddedElementsCheckBox.Checked, showDeletedElementsCheckBox.Checked, showModifiedElementsCheckBox.Checked, showAddedParametersCheckBox.Checked, showDeletedParametersCheckBox.Checked, showModifiedParametersCheckBox.Checked);
                        elementGrid.DataSource = CreateGridDataSource(elementNodes);
                        elementGrid.Tag = elementKey;
                    }
                }
                else if (resultsTabControl.SelectedTab.Equals(selectionTab))
                {
                    string selectionKey = GetFilterKey(false, true);
                    if (!object.Equals(selectionGrid.Tag, selectionKey))
                    {
                        // This overload receives only the parameter flags. The selection grid
                        // ignores the element check boxes, matching its key.
                        List<ComparisonNode> selectionNodes = modelCompare.FilterNodes(selectionComparisonNodes, showAddedParametersCheckBox.Checked, showDeletedParametersCheckBox.Checked, showModifiedParametersCheckBox.Checked);
                        selectionGrid.DataSource = CreateGridDataSource(selectionNodes);
                        selectionGrid.Tag = GetFilterKey(false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34244), this);
            }
            finally
            {
                // Runs even when nothing was rebuilt or an error occurred, so controls come back
                // and grid appearance is reapplied.
                SetControlsEnabled(true);
                UpdateGridAppearance(true);
            }
        }
        /// <summary>
        /// force rebuilds even when the Tag already matches the current key. The new workbook is
        /// filled completely before the old one is closed and replaced while the view is locked. On
        /// error, a release of the lock is attempted and any failure from that release is ignored,
        /// since the lock may not have been taken yet. Tag is set only after a successful swap.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void RefreshSpreadsheet(bool force)
        {
            if (isLoading)
            {
                return;
            }
            try
            {
                if (force || !object.Equals(spreadsheetView.Tag, GetFilterKey(true, true)))
                {
                    SetControlsEnabled(false);
                    ModelCompare modelCompare = new ModelCompare();
                    modelCompare.AddProgressHandler(new ProgressEventHandler(OnProgress));
                    spreadsheetView.GetLock();
                    SpreadsheetGear.IWorkbook workbook = Factory.GetWorkbook();
                    modelCompare.WriteComparisonToWorksheet(workbook.Worksheets[0], sourceSnapshot, targetSnapshot, comparisonResult.GeneralComparisonNodes, comparisonResult.ElementComparisonNodes, showAddedElementsCheckBox.Checked, showDeletedElementsCheckBox.Checked, showModifiedElementsCheckBox.Checked, showAddedParametersCheckBox.Checked, showDeletedParametersCheckBox.Checked, showModifiedParametersCheckBox.Checked);
                    spreadsheetView.ActiveWorkbook.Close();
                    spreadsheetView.ActiveWorkbook = workbook;
                    spreadsheetView.ReleaseLock();
                    spreadsheetView.Tag = GetFilterKey(true, true);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    spreadsheetView.ReleaseLock();
                }
                catch
                {
                }
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34334), this);
            }
            finally
            {
                SetControlsEnabled(true);
            }
        }
        /// <summary>
        /// Appends "True" or "False" for each included check box to comparisonKey. For example, key
        /// "K" with all element boxes checked and all parameter boxes cleared gives
        /// "KTrueTrueTrueFalseFalseFalse". With no groups included, the result is comparisonKey
        /// itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string GetFilterKey(bool includeElementFilters, bool includeParameterFilters)
        {
            string key = comparisonKey;
            if (includeElementFilters)
            {
                key = key +
                    showAddedElementsCheckBox.Checked.ToString() +
                    showDeletedElementsCheckBox.Checked.ToString() +
                    showModifiedElementsCheckBox.Checked.ToString();
            }
            if (includeParameterFilters)
            {
                key = key +
                    showAddedParametersCheckBox.Checked.ToString() +
                    showDeletedParametersCheckBox.Checked.ToString() +
                    showModifiedParametersCheckBox.Checked.ToString();
            }
            return key;
        }
    }
}
