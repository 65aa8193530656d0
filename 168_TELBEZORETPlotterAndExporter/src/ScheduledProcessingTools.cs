/*
 * Picks up one queued WorkToDo file for a given Revit version, checks the config, Revit file and
 * log location it names, and opens that Revit file in the way its kind requires.
 * GetWorkToDoFirstFile finds, loads and deletes the queued file and returns its parsed data plus
 * the loaded plot/export configuration. The WorkToDoRow it yields is the kind of input
 * OpenRevitFileFromWorkToDo takes, together with a Revit Application. Both methods record problems
 * in an EventLoggingDS they return, rather than throwing. CheckProcessRunning reports whether a
 * process with a fixed name exists.
 */
using System;

using System.IO;
using System.Diagnostics;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;

using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.FileOpener;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.RET.PlotterAndExporterDataDALFile;
using TELBEZO.RET.PlotterAndExporterData;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class ScheduledProcessingTools
    {
        internal static EventLoggingDS GetWorkToDoFirstFile(int appRevitVersion, out bool workToDoFileFound, out RevitAddInWorkToDoDS workToDoDS, out PlotterAndExporterDS plotterAndExporterDS)
        {
            // All outputs are reset first so every early return below leaves them as "nothing
            // found": false and nulls.
            workToDoFileFound = false;
            workToDoDS = null;
            plotterAndExporterDS = null;
            string info = String.Empty;
            string funcName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Problems found in the checks below are collected in this logger, and the error count
            // at the end decides whether the work is kept.
            EventLoggingDSFunctions eventLogging = new EventLoggingDSFunctions(Common.ModuleName, true, false, false);
            try
            {
                string currentWorkToDoFolder = PlotterAndExporterDefaultSettings.GetSettings().WorkToDoFolder;
                if (Directory.Exists(currentWorkToDoFolder) == false)
                {
                    info = String.Format("WorkToDo folder does not exist: {0}", currentWorkToDoFolder);
                    eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                    return eventLogging.EventLoggingDS;
                }

                // The queue is per Revit version. For example, appRevitVersion 2019 looks in the
                // subfolder RevitAddInWorkToDoAndEventLogging2019.
                currentWorkToDoFolder = Path.Combine(currentWorkToDoFolder, "RevitAddInWorkToDoAndEventLogging" + appRevitVersion.ToString());

                if (Directory.Exists(currentWorkToDoFolder) == false)
                {
                    info = String.Format("WorkToDo folder for this add-in does not exist: {0}", currentWorkToDoFolder);
                    eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                    return eventLogging.EventLoggingDS;
                }

                string searchToken = "WorkToDo*";
                // The pattern becomes "*WorkToDo*", matching any top-level file with WorkToDo
                // anywhere in its name. Only whichever file the array lists first is handled per
                // call.
                string[] workToDoFiles = Directory.GetFiles(currentWorkToDoFolder, "*" + searchToken, SearchOption.TopDirectoryOnly);
                if (workToDoFiles.Length > 0)
                {
                    workToDoFileFound = true;
                    info = String.Format("Found WorkToDo file: {0}", workToDoFiles[0]);
                    eventLogging.AddEvent(SeverityLevel.Info, info, funcName);

                    // The file is read into memory before being deleted, so the work survives the
                    // deletion. Deleting it keeps the same file from matching the search on the
                    // next call.
                    workToDoDS = RevitAddInWorkToDoDS.Load(workToDoFiles[0]);

                    try
                    {
                        File.Delete(workToDoFiles[0]);
                    }
                    catch (Exception ex)
                    {
                        // If the file cannot be deleted, the loaded work is dropped and the method
                        // returns at once, without checking the row.
                        info = String.Format("Unable to delete WorkToDo file {0} with error: {1}", workToDoFiles[0], ex.Message);

                        // This is not a permissible scenario so force to bail out of this WorkToDo
                        workToDoDS = null;

                        eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                        return eventLogging.EventLoggingDS;
                    }

                    if (workToDoDS.WorkToDo.Rows.Count == 0)
                    {
                        // Only the first row (index 0) is used below, so a file with no rows
                        // cannot be processed.
                        info = "WorkToDo file has zero rows.";
                        workToDoDS = null;
                        eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                        return eventLogging.EventLoggingDS;
                    }

                    RevitAddInWorkToDoDS.WorkToDoRow wtd = workToDoDS.WorkToDo[0];

                    // Verify paths and data
                    if (File.Exists(wtd.ConfigFile) == false)
                    {
                        // A missing config file or an unloadable one is logged but does not return
                        // early. The remaining checks still run, so every problem is reported
                        // together before the final error check discards the work.
                        info = String.Format("WorkToDo config file does not exist:{0}", wtd.ConfigFile);
                        eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                    }
                    else
                    {
                        try
                        {
                            // The DAL is built with the shared logging parameters. A configuration
                            // that loads but has no PlotAndExportConfig rows also counts as an
                            // error.
                            PlotterAndExporterDataDALFileFunctions plotterAndExporterDataDAL = new PlotterAndExporterDataDALFileFunctions(Common.ActivatedLoggingParametersForDAL);
                            plotterAndExporterDS = plotterAndExporterDataDAL.LoadPlotterAndExporterDS(wtd.ConfigFile, true);

                            if (plotterAndExporterDS.PlotAndExportConfig.Rows.Count == 0)
                            {
                                info = String.Format("Config file does not have any configurations: {0}", wtd.ConfigFile);
                                eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                            }
                        }
                        catch (Exception ex)
                        {
                            info = String.Format("Unable to load configuration XML from WorkToDo file {0} with error: {1}", wtd.ConfigFile, ex.Message);
                            eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                        }
                    }

                    // Next verify Revit file
                    if (File.Exists(wtd.RevitFile) == false && wtd.RevitFile.Substring(0, 3) != Common.NetworkFilePathToken)
                    {
                        // Reached only when the path neither exists nor starts with the
                        // three-character Common.NetworkFilePathToken. Token-prefixed paths skip
                        // the existence check.
                        info = String.Format("WorkToDo Revit file does not exist:{0}", wtd.RevitFile);
                        eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                    }
                    else
                    {
                        // The version check runs only for a positive appRevitVersion. Zero or a
                        // negative value skips it entirely.
                        if (appRevitVersion > 0)
                        {
                            RevitFileReadingFunctions revitFileReader = new RevitFileReadingFunctions(Common.ActivatedLoggingParametersForFileReader);
                            decimal version = -1;
                            // Any exception while determining the version, such as a parse failure
                            // or a reader error, is swallowed by the empty catch. The file then
                            // counts as compatible.
                            try
                            {
                                if (wtd.RevitFile.Substring(0, 3) == Common.NetworkFilePathToken)
                                {
                                    // Should do a call for cloud files, assume correct for cloud files
                                    String buildFromCloudPath = wtd.RevitFile.Split('\\')[2].Replace(".rvt", "");
                                    // For token-prefixed paths, the third backslash-separated
                                    // segment, with ".rvt" removed, is read as the version. For
                                    // example, a segment of 2019.rvt gives 2019.
                                    version = Convert.ToDecimal(buildFromCloudPath);
                                }
                                else
                                {
                                    version = revitFileReader.GetRevitVersion(wtd.RevitFile);
                                }

                                // Only the whole-number part is compared. A file at 2020 against
                                // an app version of 2019 is an error, while an equal or older
                                // version passes.
                                if ((int)(version) > appRevitVersion)
                                {
                                    info = String.Format("WorkToDo Revit file {0} has version {1}.  It cannot be opened in this application with version {2}.", wtd.RevitFile, version, appRevitVersion);
                                    eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                                }
                            }
                            catch { }
                        }
                    }

                    // Confirm and prepare output folder
                    if (String.IsNullOrWhiteSpace(wtd.XMLLogFileToCreate) == false)
                    {
                        // A leftover log from an earlier run is removed. If the removal fails, it
                        // becomes an error that discards this work.
                        if (File.Exists(wtd.XMLLogFileToCreate))
                        {
                            try
                            {
                                File.Delete(wtd.XMLLogFileToCreate);
                            }
                            catch (Exception ex)
                            {
                                info = String.Format("Unable to delete existing log file {0} when scheduled with error: {1}", wtd.XMLLogFileToCreate, ex.Message);
                                eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                            }
                        }

                        // The log's parent folder is created when missing. A failure is logged
                        // rather than thrown.
                        string outputFolder = Path.GetDirectoryName(wtd.XMLLogFileToCreate);
                        if (Directory.Exists(outputFolder) == false)
                        {
                            try
                            {
                                Directory.CreateDirectory(outputFolder);
                            }
                            catch (Exception ex)
                            {
                                info = String.Format("Unable to create target folder for log output {0} if needed with error: {1}", outputFolder, ex.Message);
                                eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                            }
                        }

                        // Checked again because the creation above may have failed.
                        // Common.RemoveOldFiles runs only on a folder that exists, and its
                        // failures count as errors.
                        if (Directory.Exists(outputFolder))
                        {
                            try
                            {
                                Common.RemoveOldFiles(outputFolder, true);
                            }
                            catch (Exception ex)
                            {
                                info = String.Format("Unable to remove old files in folder {0} when scheduled with error: {1}", outputFolder, ex.Message);
                                eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                            }
                        }
                    }

                    // Any error logged above clears workToDoDS while workToDoFileFound stays true.
                    // The caller can thus tell "found but invalid" from "nothing queued".
                    // plotterAndExporterDS may still hold what was loaded.
                    if (eventLogging.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
                    {
                        workToDoDS = null;
                        return eventLogging.EventLoggingDS;
                    }
                }
                else
                {
                    // With no matching file, only an info event is logged and workToDoFileFound
                    // stays false.
                    eventLogging.AddEvent(SeverityLevel.Info, "No WorkToDo file found.", funcName);
                }
            }
            catch (Exception ex)
            {
                // Unlike the error branch above, this path does not reset workToDoDS, so its value
                // depends on how far processing got before the exception.
                info = String.Format("Unable to process WorkToDo file: {0}", ex.Message);
                eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
            }

            return eventLogging.EventLoggingDS;
        }

        /// <summary>
        /// Returns true when at least one process named PlotterAndExporter2019 exists. The name is
        /// fixed and does not depend on any Revit version.
        /// </summary>
        internal static bool CheckProcessRunning()
        {
            bool running = false;
            if (Process.GetProcessesByName("PlotterAndExporter2019").Length > 0)
            {
                running = true;
            }

            return running;
        }

        /// <summary>
        /// Opens the Revit file named in the row, choosing the opener call from the file's kind:
        /// central model, detached, token-prefixed cloud path, or plain file. document stays null
        /// when nothing is opened. The two "ForProcessing" outputs are set only when a temporary
        /// central copy was created, and they give its path.
        /// </summary>
        internal static EventLoggingDS OpenRevitFileFromWorkToDo(RevitAddInWorkToDoDS.WorkToDoRow wtd, Application application, out Document document,  out bool DocumentWasOpenedForProcessing, out string DocumentPathOpenedForProcessing)
        {
            document = null;
            DocumentWasOpenedForProcessing = false;
            DocumentPathOpenedForProcessing = String.Empty;
            string info = String.Empty;
            // Events from this method are logged under the fixed name "Process" rather than the
            // method's own name.
            string funcName = "Process";
            bool detachKeepWorksets = false;
            string source = wtd.RevitFile;
            string tempOpenedFile = String.Empty;

            EventLoggingDSFunctions eventLogging = new EventLoggingDSFunctions(Common.ModuleName, true, false, false);
            try
            {
                string UserId = Common.GetUserSelfDestructToken();

                FileOpenerFunctions fileOpener = null;
                bool externalApplicationAvailable = false;

                // When a UI application exists, the opener gets it plus the active document if
                // there is one, and is told an external application is available. Otherwise it
                // gets the passed Application and no active document.
                if (Common.RevitUIApplication != null)
                {
                    Document activeDocument = null;
                    if (Common.RevitUIApplication != null && Common.RevitUIApplication.ActiveUIDocument != null && Common.RevitUIApplication.ActiveUIDocument.Document != null)
                    {
                        activeDocument = Common.RevitUIApplication.ActiveUIDocument.Document;
                    }

                    fileOpener = new FileOpenerFunctions(Common.ActivatedLoggingParametersForFileOpener, activeDocument, UserId, Common.RevitUIApplication);
                    externalApplicationAvailable = true;
                }
                else
                {
                    fileOpener = new FileOpenerFunctions(Common.ActivatedLoggingParametersForFileOpener, null, UserId, application);
                }

                // Only names ending in .rvt, in any letter case, are opened. Anything else is
                // logged as an error and document stays null.
                if (source.EndsWith(".rvt", StringComparison.InvariantCultureIgnoreCase))
                {
                    RevitFileReadingFunctions fileReader = new RevitFileReadingFunctions(Common.ActivatedLoggingParametersForFileReader);
                    bool worksharing = false;
                    bool centralModel = false;
                    bool detached = false;
                    string detachTime = String.Empty;
                    // Token-prefixed paths are not read, so centralModel and detached stay false
                    // and the flow reaches the cloud branch. If reading fails, a warning is
                    // logged, and with centralModel and detached still false the file goes to one
                    // of the later branches.
                    try
                    {
                        // Skip open file for cloud cases, assume correct
                        if (source.Substring(0, 3) != Common.NetworkFilePathToken)
                        {
                            fileReader.GetRevitProjectFileInfo(source, out worksharing, out centralModel, out detached, out detachTime);
                        }
                    }
                    catch (Exception ex)
                    {
                        info = String.Format("Unable to get Revit project file info for: {0} with error: {1}", source, ex.Message);
                        eventLogging.AddEvent(SeverityLevel.Warning, info, funcName);
                        worksharing = true;
                    }

                    // If central model, need to use a copy to open for printing.
                    if (centralModel)
                    {
                        // The row may name the temp copy's path. Otherwise the system temp folder
                        // plus the source's file name is used; for example, a source ending in
                        // A.rvt becomes A.rvt under the temp path.
                        tempOpenedFile = wtd.TempRevitFileToCreateIfNeeded;
                        if (String.IsNullOrWhiteSpace(tempOpenedFile))
                        {
                            tempOpenedFile = Path.Combine(Path.GetTempPath(), Path.GetFileName(source));
                        }

                        if (File.Exists(tempOpenedFile))
                        {
                            try
                            {
                                // A leftover temp copy that cannot be deleted is fatal here. The
                                // method returns immediately, unlike the other problems, which are
                                // only logged.
                                File.Delete(tempOpenedFile);
                            }
                            catch (Exception ex)
                            {
                                info = String.Format("Could not delete existing temp file {0} with error: {1}", tempOpenedFile, ex.Message);
                                eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                                return eventLogging.EventLoggingDS;
                            }
                        }

                        info = String.Format("Make a copy of a Revit file previously detached at {0} to allow processing: {1}", tempOpenedFile, source);
                        eventLogging.AddEvent(SeverityLevel.Info, info, funcName);

                        // Creates a new local copy of the central model at the temp path with all
                        // worksets open and no detaching. The copy is then saved over itself as
                        // its own central.
                        document = fileOpener.CreateNewLocalFileOpeningAllWorksets(source, tempOpenedFile, true, true, externalApplicationAvailable, true, wtd.OpenWithAudit, true, DetachFromCentralOption.DoNotDetach, out detachKeepWorksets);

                        // The SaveAs overwrites the local file just created at tempOpenedFile. It
                        // keeps one backup and opens all worksets as editable by default, so the
                        // processed copy no longer depends on the source central.
                        SaveAsOptions saveOptions = new SaveAsOptions();
                        WorksharingSaveAsOptions wso = new WorksharingSaveAsOptions();
                        wso.SaveAsCentral = true; // Need this option to keep the worksharing on this file
                        wso.OpenWorksetsDefault = SimpleWorksetConfiguration.AllEditable;
                        saveOptions.MaximumBackups = 1;
                        saveOptions.OverwriteExistingFile = true;
                        saveOptions.SetWorksharingOptions(wso);
                        document.SaveAs(tempOpenedFile, saveOptions);

                        // Only this branch sets these outputs, so they report a temp copy that now
                        // exists on disk.
                        DocumentWasOpenedForProcessing = true;
                        DocumentPathOpenedForProcessing = tempOpenedFile;

                    }
                    else if (detached)
                    {
                        info = String.Format("Open detached Revit file for processing: {0}", source);
                        eventLogging.AddEvent(SeverityLevel.Info, info, funcName);

                        // A detached file is opened in place with its last viewed worksets, and no
                        // copy is made.
                        document = fileOpener.OpenLocalProjectFileOpeningLastViewedWorksets(source, true, externalApplicationAvailable, true, wtd.OpenWithAudit, true, DetachFromCentralOption.DoNotDetach, out detachKeepWorksets);
                    }
                    else if(source.Substring(0, 3) == Common.NetworkFilePathToken)
                    {
                        info = String.Format("Open Revit file for processing: {0}", source);
                        eventLogging.AddEvent(SeverityLevel.Info, info, funcName);

                        string resourceName = "";
                        string categoryId = "";
                        // The file name is split on '~'. The first part becomes resourceName and
                        // the second categoryId, and anything after the second '~' is ignored. For
                        // a name like R~C~M.rvt, resourceName is R and categoryId is C.
                        string[] nameParts = Path.GetFileName(source).Split('~');
                        int count = 0;
                        foreach (string part in nameParts)
                        {
                            if (count == 0)
                                resourceName = part;

                            if (count == 1)
                                categoryId = part;
                            count++;
                        }

                        System.Guid NonConvertedModelGUID;
                        System.Guid NonConvertedCategoryGUID;
                        // Both parts must parse as GUIDs. The first name part becomes the first
                        // GUID passed to ConvertCloudGUIDsToCloudPath and the second part the
                        // second. If either fails, nothing is opened and no event is logged.
                        if (System.Guid.TryParse(categoryId, out NonConvertedModelGUID) && System.Guid.TryParse(resourceName, out NonConvertedCategoryGUID))
                        {
                            ModelPath basePath = ModelPathUtils.ConvertCloudGUIDsToCloudPath(NonConvertedCategoryGUID, NonConvertedModelGUID);
                            document = fileOpener.OpenBIM360ProjectFile(basePath, true, false);
                        }
                    }
                    else
                    {
                        info = String.Format("Open Revit file for processing: {0}", source);
                        eventLogging.AddEvent(SeverityLevel.Info, info, funcName);

                        // otherwise just open the file normally
                        document = fileOpener.OpenSingleUserProjectFile(source, true, externalApplicationAvailable, true, wtd.OpenWithAudit, out detachKeepWorksets);
                    }
                }
                else
                {
                    info = String.Format("Revit File is not recognized as an RVT file:{0}", source);
                    eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any open or SaveAs call end up here, and their text is built by
                // Common.TrapCloudExceptionMessage. If SaveAs fails after the copy opened,
                // document is already set while DocumentWasOpenedForProcessing is still false.
                string trappedError = Common.TrapCloudExceptionMessage(ex, funcName);
                info = String.Format("Could not open Revit File {0} with error: {1}", source, trappedError);
                eventLogging.AddEvent(SeverityLevel.Error, info, funcName);
            }

            return eventLogging.EventLoggingDS;
        }
    }
}
