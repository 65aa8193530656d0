/*
 * Makes sure the plotter-and-exporter's three settings files exist, then refreshes some of their
 * values and saves them back. For each file it loads the existing copy if there is one, and
 * otherwise builds default rows. A failed load or save is swallowed, so a missing or unreadable
 * file simply falls back to defaults. The calling-app settings come first because their single
 * AppSetting row holds the paths of the scheduled-executable settings file and the scheduler
 * defaults file that are handled next. It then creates and disposes an ExportDocument and seeds
 * the wildcard-filtering files that are configured but absent. Last, it creates the work-to-do
 * folder and one subfolder per supported version, and throws one exception that gathers those
 * folder-creation errors.
 */
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.ScheduledTaskTools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class ConfigurationTools
    {
        /// <summary>
        /// Both out parameters end up non-null if the method gets past the Single calls, because
        /// each is either loaded or built from defaults. The only exceptions raised on purpose come
        /// at the very end, after all settings files have been written.
        /// </summary>
        internal static void CreateConfigurationDefaultsIfMissing(out CallingAppSettingsDS callingAppSettingsDS, out SchedulerDefaultSettingsDS schedulerDefaultSettingsDS)
        {
            // C# requires out parameters to be assigned before the method returns, and these nulls
            // also mark "not loaded" for the checks below.
            callingAppSettingsDS = null;
            schedulerDefaultSettingsDS = null;
            string scheduledExecutableFileSettingsFile = string.Empty;
            string uncOrSyncPath = Common.GetTaskProcessingOrderFilesFolder();
            string callingAppSettingsFileFolder = Common.GetCallingAppSettingsFileFolder();
            string schedulerDefaultSettingsFilePath = System.IO.Path.Combine(callingAppSettingsFileFolder, Common.SCHEDULER_DEFAULT_SETTINGS_FILE_NAME);
            string callingAppSettingsFilePath = System.IO.Path.Combine(callingAppSettingsFileFolder, Common.CALLING_APP_SETTINGS_FILE_NAME);

            callingAppSettingsDS = null;
            // A load exception leaves the variable null, so a corrupt file is handled the same way
            // as a missing one and replaced by defaults.
            if (File.Exists(callingAppSettingsFilePath))
            {
                try
                {
                    callingAppSettingsDS = CallingAppSettingsDS.Load(callingAppSettingsFilePath);
                }
                catch { }
            }

            string revitVersionsSupported = Common.GetRevitVersionsSupported();

            // Defaults are built only when no usable file was loaded, so a hand-edited file keeps
            // its other columns.
            if (callingAppSettingsDS == null)
            {
                string scheduledExecutableAppSettingsFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), TELBEZO.Product.Data.common.COMPANY_SERVICES_CANYON);
                string scheduledExecutableAppSettingsFile = System.IO.Path.Combine(scheduledExecutableAppSettingsFolder, Common.SCHEDULED_EXECUTABLE_SETTINGS_FILE_NAME);
                scheduledExecutableFileSettingsFile = System.IO.Path.Combine(Common.GetCallingAppSettingsFileFolder(), Common.SCHEDULED_EXECUTABLE_FILE_SETTINGS_FILE_NAME);
                callingAppSettingsDS = new CallingAppSettingsDS();
                // The data-file extension row is added with this config-file extension row as its
                // first argument, which ties the two rows together.
                CallingAppSettingsDS.ConfigFileExtensionRow configFileExtensionRow = callingAppSettingsDS.ConfigFileExtension.AddConfigFileExtensionRow(".bin.secure", ".bin.secure");

                CallingAppSettingsDS.DataFileExtensionRow dataFileExtensionRow1 =
                    callingAppSettingsDS.DataFileExtension.AddDataFileExtensionRow(
                        configFileExtensionRow,
                        ".secure",
                        ".secure");

                bool connectViaAPI = false;
                bool folderBrowserShowsSavedUNCPaths = Common.GetPlotterAndExporterDefaultSettings().FolderBrowserShowsSavedUNCPaths;
                // This creates the single AppSetting row. The code after it reads that row through
                // [0] and Single(), so the table must hold exactly one row.
                callingAppSettingsDS.AppSetting.AddAppSettingRow(
                    Common.GetProductName(),
                    Common.APP_SETTINGS_NAME,
                    Common.GetProductName(),
                    scheduledExecutableAppSettingsFile,
                    scheduledExecutableFileSettingsFile,
                    uncOrSyncPath,
                    true,
                    schedulerDefaultSettingsFilePath,
                    revitVersionsSupported,
                    Common.GetCallingAppSettingsFileFolder(),
                    Common.GetMostRecentlyUsedSuiteSettingsPath(),
                    connectViaAPI,
                    folderBrowserShowsSavedUNCPaths);
            }

            // These values are overwritten on every run, even for a loaded file, so the current
            // Common values always win. If the row is missing, [0] throws, the inner catch skips
            // the updates, and the save is still attempted.
            try
            {
                try
                {
                    callingAppSettingsDS.AppSetting[0].PipeDelimitedRevitVersionsSupported = revitVersionsSupported;
                    callingAppSettingsDS.AppSetting[0].AppSettingsFolder = Common.GetCallingAppSettingsFileFolder();
                    callingAppSettingsDS.AppSetting[0].UserSettingsFolder = Common.GetMostRecentlyUsedSuiteSettingsPath();
                    callingAppSettingsDS.AppSetting[0].FolderBrowserShowsSavedUNCPaths = Common.GetPlotterAndExporterDefaultSettings().FolderBrowserShowsSavedUNCPaths;
                }
                catch { }
                // The file is saved every time, which creates it on first run. A failure to write
                // is ignored, and the next run then falls back to defaults again.
                callingAppSettingsDS.Save(callingAppSettingsFilePath);
            }
            catch { }

            // ^^create config if necessary^^ ---------------------=========================---------------------
            // vvretrieve the settings for the scheduledTool vvv

            scheduledExecutableFileSettingsFile = callingAppSettingsDS.AppSetting.Single().ScheduledExecutableFileSettingsFile;
            // The path read just above comes from the AppSetting row, so a loaded file's stored
            // path is used rather than one recomputed here. Single() throws if the table does not
            // hold exactly one row, and that exception is not caught.
            ScheduledProcessorSettingsDS scheduledExecutableSettingsDS = null;
            if (File.Exists(scheduledExecutableFileSettingsFile))
            {
                try
                {
                    scheduledExecutableSettingsDS = ScheduledProcessorSettingsDS.Load(scheduledExecutableFileSettingsFile);
                }
                catch { }
            }
            string revitAddInSuiteFolderShortName = @"%CommonAppData%\Autodesk\Revit\Addins\2019\RevitAddIn.PlotterAndExporter2019";
            string revitAddInSuiteAddinFileShortName = @"TELBEZO.RET.PlotterAndExporter2019.addin";
            // This branch runs only when the file was absent or failed to load.
            if (scheduledExecutableSettingsDS == null)
            {
                scheduledExecutableSettingsDS = new ScheduledProcessorSettingsDS();
                scheduledExecutableSettingsDS.Initialize();
                // The folder is read back from the calling-app settings row, which may differ from
                // Common's current value when that row came from a loaded file.
                uncOrSyncPath = callingAppSettingsDS.AppSetting.Single().TaskProcessingOrderFilesFolder;
                // The processing folder lives under the app-settings folder. If creating it fails,
                // the error is ignored and the path is still stored in the new row.
                string processingFilesFolder = System.IO.Path.Combine(Common.GetCallingAppSettingsFileFolder(), @"PullDown\Plotter\toDo");
                if (!Directory.Exists(processingFilesFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(processingFilesFolder);
                    }
                    catch { }
                }

                // The arguments are positional and must follow the column order of the generated
                // Setting table, so adding or reordering a column means changing this call.
                scheduledExecutableSettingsDS.Setting.AddSettingRow(
                        Common.GetProductName(),
                        uncOrSyncPath,
                        Common.GetPlotterAndExporterDefaultSettings().WorkToDoFolder,
                        revitVersionsSupported,
                        true,
                        processingFilesFolder,
                        0,
                        true,
                        Common.DefaultRevitStartupTimeoutSeconds,
                        false,
                        Common.GetSettingsFolder(),
                        string.Empty,
                        true,
                        true,
                        Common.CopyClosestMatchingRTFFileFromRequestorUserOrDesigner,
                        false,
                        false,
                        0,
                        revitAddInSuiteFolderShortName,
                        revitAddInSuiteAddinFileShortName,
                        false,
                        false,
                        false);
            }
            // The same refresh-and-save pattern as for the calling-app settings: versions and
            // add-in short names are forced to current values, and save errors are swallowed.
            try
            {
                scheduledExecutableSettingsDS.Setting[0].PipeDelimitedRevitVersionsSupported = revitVersionsSupported;
                scheduledExecutableSettingsDS.Setting[0].RevitAddInSuiteFolderShortName = revitAddInSuiteFolderShortName;
                scheduledExecutableSettingsDS.Setting[0].RevitAddInSuiteAddinFileShortName = revitAddInSuiteAddinFileShortName;
                scheduledExecutableSettingsDS.Save(scheduledExecutableFileSettingsFile);
            }
            catch { }

            schedulerDefaultSettingsFilePath = callingAppSettingsDS.AppSetting.Single().SchedulerDefaultSettingsFileName;
            schedulerDefaultSettingsDS = null;
            if (File.Exists(schedulerDefaultSettingsFilePath))
            {
                try
                {
                    schedulerDefaultSettingsDS = SchedulerDefaultSettingsDS.Load(schedulerDefaultSettingsFilePath);
                }
                catch { }
            }
            // This runs when the file is missing or unreadable; otherwise the loaded content is
            // kept untouched and only re-saved.
            if (schedulerDefaultSettingsDS == null)
            {
                schedulerDefaultSettingsDS = new SchedulerDefaultSettingsDS();
                schedulerDefaultSettingsDS.Initialize();
                // These are positional defaults for the single Settings row, and the log folder
                // comes from the plotter-and-exporter defaults.
                schedulerDefaultSettingsDS.Settings.AddSettingsRow(
                    true,
                    Common.GetPlotterAndExporterDefaultSettings().LogFilesFolder,
                    true,
                    Common.DefaultRevitStartupTimeoutSeconds,
                    false,
                    string.Empty,
                    true,
                    string.Empty,
                    false);
            }
            try
            {
                schedulerDefaultSettingsDS.Save(schedulerDefaultSettingsFilePath);
            }
            catch { }

            // The object is created in RunNow mode and disposed at once without being used here,
            // so only what Create and Dispose do themselves takes effect.
            ExportDocument exportDocument = ExportDocument.Create(ExportingMode.RunNow, Common.GetNoHeaderOptionState(false));
            exportDocument.Dispose();
            exportDocument = null;

            // The library file is written only when a name is configured and no file exists yet,
            // so an existing library is never overwritten. The seeded file comes from a new, empty
            // ParameterChoicesDS.
            if (!string.IsNullOrWhiteSpace(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAdditionalParametersLibraryFileName) && !File.Exists(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAdditionalParametersLibraryFileName))
            {
                ParameterChoicesDS parameterChoicesDS = new ParameterChoicesDS();
                try { parameterChoicesDS.SaveToFile(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAdditionalParametersLibraryFileName); } catch { }
            }

            // This seeds the excluded view-parameter list under the same rule: a name must be
            // configured and the file must not exist.
            if (!string.IsNullOrWhiteSpace(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedViewParametersListFileName) && !File.Exists(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedViewParametersListFileName))
            {
                PersistentListOfStrings persistentListOfStrings = new PersistentListOfStrings();
                // This list is passed to Save together with the parameter names and is written
                // with them into the same file.
                List<string> trueFalseChoices = new List<string>();
                trueFalseChoices.Add("true");
                trueFalseChoices.Add("false");
                trueFalseChoices.Add("1 then 0");
                trueFalseChoices.Add("1 & 0");
                trueFalseChoices.Add("exist");
                trueFalseChoices.Add("one");
                trueFalseChoices.Add("x");
                trueFalseChoices.Add("yes");
                trueFalseChoices.Add("y");
                trueFalseChoices.Add("on");
                trueFalseChoices.Add("checked");
                trueFalseChoices.Add("t");
                trueFalseChoices.Add("1");
                trueFalseChoices.Add("y");
                trueFalseChoices.Add("false");
                // If adding names or saving fails, the error is swallowed and the file stays
                // missing, so the File.Exists check above makes the next run try again.
                try
                {
                    persistentListOfStrings.ListOfStrings.Add("VIEW_NAME");
                    persistentListOfStrings.ListOfStrings.Add("SHEET_NAME");
                    persistentListOfStrings.ListOfStrings.Add("DATUM_REFERENCE");
                    persistentListOfStrings.ListOfStrings.Add("DATUM_EXTENTS");
                    persistentListOfStrings.ListOfStrings.Add("DIM_ANNOTATION_LINE_SPACING_SHEETS");
                    persistentListOfStrings.ListOfStrings.Add("ANNOTATION_LINE_JUSTIFICATION");
                    persistentListOfStrings.ListOfStrings.Add("ELEM_CATEGORY_PARAM");
                    persistentListOfStrings.ListOfStrings.Add("ELEM_CATEGORY_PARAM_MT");
                    persistentListOfStrings.ListOfStrings.Add("APPLICATION_BUILD");
                    persistentListOfStrings.ListOfStrings.Add("APPLICATION_UPDATE");
                    persistentListOfStrings.ListOfStrings.Add("APPLICATION_VERSION");
                    persistentListOfStrings.ListOfStrings.Add("LINE_WEIGHT");
                    persistentListOfStrings.ListOfStrings.Add("Category");
                    persistentListOfStrings.ListOfStrings.Add("RADIAL_DIM_RESPECT_CENTER_LINE");
                    persistentListOfStrings.ListOfStrings.Add("RADIAL_DIM_INTERIOR_LEADER");
                    persistentListOfStrings.ListOfStrings.Add("DIM_REF_LINE_LENGTH");
                    persistentListOfStrings.ListOfStrings.Add("ATTACH_ALIGN_AT_WALL_MIDDLE");
                    persistentListOfStrings.ListOfStrings.Add("EDITED_BY");
                    persistentListOfStrings.ListOfStrings.Add("TYPE_NAME");
                    persistentListOfStrings.ListOfStrings.Add("IS_VIEW_TEMPLATE");
                    persistentListOfStrings.ListOfStrings.Add("VIEW_CREATION_TYPE");
                    persistentListOfStrings.ListOfStrings.Add("ELEM_TYPE_PARAM");
                    persistentListOfStrings.ListOfStrings.Add("INVALID");
                    persistentListOfStrings.ListOfStrings.Add("AIA_SHEET_NUMBER");
                    persistentListOfStrings.ListOfStrings.Add("Text 05");
                    persistentListOfStrings.ListOfStrings.Add("Text 1");
                    persistentListOfStrings.ListOfStrings.Add("Text 2");
                    persistentListOfStrings.ListOfStrings.Add("Text 3");
                    persistentListOfStrings.ListOfStrings.Add("Text 4");
                    persistentListOfStrings.ListOfStrings.Add("Text 5");
                    persistentListOfStrings.ListOfStrings.Add("Text 6");
                    persistentListOfStrings.ListOfStrings.Add("Text 7");
                    persistentListOfStrings.ListOfStrings.Add("Text 8");
                    persistentListOfStrings.ListOfStrings.Add("Text 9");
                    persistentListOfStrings.ListOfStrings.Add("Text1");
                    persistentListOfStrings.Save(trueFalseChoices, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedViewParametersListFileName, true);
                }
                catch { }
            }

            // This is the sheet-parameter counterpart, with a shorter name list and a different
            // choice list, and the same write-only-if-absent rule.
            if (!string.IsNullOrWhiteSpace(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedSheetParametersListFileName) && !File.Exists(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedSheetParametersListFileName))
            {
                PersistentListOfStrings persistentListOfStrings = new PersistentListOfStrings();
                List<string> trueFalseChoices = new List<string>();
                trueFalseChoices.Add("true");
                trueFalseChoices.Add("false");
                trueFalseChoices.Add("1 then 0");
                trueFalseChoices.Add("1 or 0");
                trueFalseChoices.Add("exist");
                trueFalseChoices.Add("ones");
                trueFalseChoices.Add("x");
                trueFalseChoices.Add("yes");
                trueFalseChoices.Add("y");
                trueFalseChoices.Add("1");
                trueFalseChoices.Add("yes & no");
                trueFalseChoices.Add("present");
                trueFalseChoices.Add("y");
                trueFalseChoices.Add("false");
                try
                {
                    persistentListOfStrings.ListOfStrings.Add("DATUM_EXTENTS");
                    persistentListOfStrings.ListOfStrings.Add("APPLICATION_VERSION");
                    persistentListOfStrings.ListOfStrings.Add("RADIAL_DIM_RESPECT_CENTER_LINE");
                    persistentListOfStrings.ListOfStrings.Add("RADIAL_DIM_INTERIOR_LEADER");
                    persistentListOfStrings.ListOfStrings.Add("DIM_REF_LINE_LENGTH");
                    persistentListOfStrings.ListOfStrings.Add("Text3");
                    persistentListOfStrings.ListOfStrings.Add("Text4");
                    persistentListOfStrings.ListOfStrings.Add("IS_VIEW_TEMPLATE");
                    persistentListOfStrings.ListOfStrings.Add("IS VARIABLE SHEET");
                    persistentListOfStrings.ListOfStrings.Add("Text 05");
                    persistentListOfStrings.ListOfStrings.Add("Text 1");
                    persistentListOfStrings.ListOfStrings.Add("Text 2");
                    persistentListOfStrings.ListOfStrings.Add("Text 7");
                    persistentListOfStrings.ListOfStrings.Add("Text 9");
                    persistentListOfStrings.Save(trueFalseChoices, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedSheetParametersListFileName, true);
                }
                catch { }
            }

            // recreate the toDo folder in any case ... even if the settings were not created
            string workToDoFolder = Common.GetPlotterAndExporterDefaultSettings().WorkToDoFolder;
            // Errors are collected rather than thrown right away, so one folder failing does not
            // stop attempts on the rest.
            StringBuilder newFolderCreationErrors = new StringBuilder();
            // This runs whether or not any settings file was created, so the work folders are
            // rebuilt on every call.
            if (!Directory.Exists(workToDoFolder))
            {
                try { Directory.CreateDirectory(workToDoFolder); } catch (Exception err) { newFolderCreationErrors.AppendLine(string.Format("Unable to create the folder, \"{0}\", because\r\n{1}", workToDoFolder, err.Message)); }
            }
            // This is a separate check rather than an else, so subfolders are attempted when the
            // base folder already existed or was just created, and skipped if creating it failed.
            if (Directory.Exists(workToDoFolder))
            {
                // For versions "X|Y" and a base name B, this creates work-to-do folders BX and BY.
                // CreateDirectory does nothing for a folder that already exists.
                foreach (string shortRevitVersionName in revitVersionsSupported.Split(new char[] { '|' }))
                {
                    string toDoFolderForThisRevitVersion = System.IO.Path.Combine(workToDoFolder, Common.WORK_IN_PROCESS_DIRECTORY_NAME_BASE + shortRevitVersionName);
                    try { Directory.CreateDirectory(toDoFolderForThisRevitVersion); } catch (Exception err) { newFolderCreationErrors.AppendLine(string.Format("Unable to create the folder, \"{0}\", because\r\n{1}", toDoFolderForThisRevitVersion, err.Message)); }
                }
            }
            // The exception is raised only after every folder attempt, by which point the settings
            // files have already been saved and both out parameters assigned.
            if (newFolderCreationErrors.Length > 0) { throw new Exception(newFolderCreationErrors.ToString()); }
        }
    }
}
