/*
 * Picks up queued work for a scheduled run and opens the Revit model it names.
 * TryToFindFileToProcess reads the first matching work file from a per-version subfolder of the
 * work-to-do folder and deletes it once loaded. It then checks the config file, the Revit file and
 * the XML log location, and hands back the work item only if none of these checks logged an Error.
 * OpenRemoteRevitFile takes such a work item and opens its model in the way the file's sharing
 * state calls for. Every method that logs builds its own logger and returns that logger's event
 * set, so callers read success or failure from the events rather than from an exception.
 */
#region Common using statements
using System;
using System.IO;
using System.Diagnostics;

using TELBEZO;
using TELBEZO.Revit;
using TELBEZO.Revit.UserControls;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.FileOpener;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.DashboardDAL;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Visual;
using Autodesk.Revit.DB.ExtensibleStorage;
#endregion

namespace TELBEZO.RET.ModelCompare
{
    #region ScheduledProcessingTools class
    /// <summary>
    /// Scheduled processing tools for the Scheduler.
    /// </summary>
    internal partial class ScheduledProcessingTools
    {
        #region Internal static methods to find files and load them
        /// <summary>
        /// Checks for files to process.
        /// </summary>
        /// <returns>the event log of the search.</returns>
        internal static TELBEZO.Util.LoggingTools.EventLoggingDS TryToFindFileToProcess(int serverMajorRevitVersionNumberMinimum, out bool foundTrueNewWork, out RevitAddInWorkToDoDS workToDo, out SchedulerConfigData configData)
        {
            // Location tag passed with every event this method logs, so each entry can be traced
            // back to this search.
            string methodLocation = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13752);

            // All out values start empty so that each early return hands back "no work" unless a
            // later step sets them.
            foundTrueNewWork = false;
            workToDo = null;
            configData = null;
            string eventLogIdentifier = string.Empty;

            // One logger collects every event of this call, and its event set is what every return
            // path hands back.
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions logger = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetLoggingSource(), true, false, false);

            try
            {
                //Get a list of all files in the workToDo directory
                string workToDoDirectory = Common.GetDeployableSettings().WorkToDoFolder;
                // The base work folder is created on demand; if that fails, the search stops with
                // a single Error and no work.
                if (!Directory.Exists(workToDoDirectory))
                {
                    try
                    {
                        Directory.CreateDirectory(workToDoDirectory);
                    }
                    catch
                    {
                        eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13790), workToDoDirectory);
                        logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
                        return logger.EventLoggingDS;
                    }
                }

                // Each server looks only in a subfolder whose name ends with its minimum major
                // version, e.g. a minimum of 2021 gives a folder name ending in "2021", so servers
                // on different versions never share queued files.
                workToDoDirectory = Path.Combine(workToDoDirectory, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13940) + serverMajorRevitVersionNumberMinimum.ToString());
                if (!Directory.Exists(workToDoDirectory))
                {
                    try
                    {
                        Directory.CreateDirectory(workToDoDirectory);
                    }
                    catch
                    {
                        eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13954), workToDoDirectory);
                        logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
                        return logger.EventLoggingDS;
                    }
                }

                string version = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14110);
                // Only the top level of that subfolder is searched, and only foundFiles[0] is used
                // below; Directory.GetFiles gives no guaranteed order, so with several matches any
                // one of them may be taken first.
                string[] foundFiles = Directory.GetFiles(workToDoDirectory, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4934) + version, SearchOption.TopDirectoryOnly);
                // An empty folder is the normal idle case and is logged as Informational, leaving
                // foundTrueNewWork false.
                if (foundFiles.Length == 0)
                {
                    logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Informational, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15590), methodLocation);
                    return logger.EventLoggingDS;
                }

                // Set before any validation, so a caller can see true here together with a null
                // workToDo when later checks fail.
                foundTrueNewWork = true;

                eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14120), foundFiles[0]);
                logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Informational, eventLogIdentifier, methodLocation);

                // The file is loaded first and deleted right after, so the queued item is consumed
                // even if the checks below reject it.
                workToDo = RevitAddInWorkToDoDS.Load(foundFiles[0]);
                try
                {
                    // If the file can't be deleted, the loaded work is dropped and an Error
                    // returned, since a file left in place would be found again by the next
                    // search.
                    File.Delete(foundFiles[0]);
                }
                catch (Exception ex)
                {
                    eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14192), foundFiles[0], ex.Message);
                    workToDo = null;
                    logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
                    return logger.EventLoggingDS;
                }

                //Verify that there is a work item in the workToDo XML file
                if (workToDo.WorkToDo.Rows.Count == 0)
                {
                    eventLogIdentifier = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14454);
                    workToDo = null;
                    logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
                    return logger.EventLoggingDS;
                }

                // A work file may hold several rows, but only the first row is processed.
                RevitAddInWorkToDoDS.WorkToDoRow workItem = workToDo.WorkToDo[0];

                // The config and Revit file checks run one after another without returning early,
                // so a single call can log errors for both.
                if (!File.Exists(workItem.ConfigFile))
                {
                    eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14608), workItem.ConfigFile);
                    logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
                }
                else
                {
                    try
                    {
                        configData = SchedulerConfigData.LoadSettingsFromLocalPath(workItem.ConfigFile);

                        // Validation events are merged into this logger, so any Error among them
                        // counts toward the check at the end and rejects the work item.
                        TELBEZO.Util.LoggingTools.EventLoggingDS validationErrors = configData.ValidateSettings(true);
                        logger.EventLoggingDS.Merge(validationErrors);
                    }
                    catch (Exception ex)
                    {
                        eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14708), workItem.ConfigFile, ex.Message);
                        logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
                    }
                }

                // The file's version is compared only when a positive minimum was passed; zero or
                // a negative value skips this check.
                if (!File.Exists(workItem.RevitFile))
                {
                    eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14788), workItem.RevitFile);
                    logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
                }
                else if (serverMajorRevitVersionNumberMinimum > 0)
                {
                    RevitFileReadingFunctions reader = new RevitFileReadingFunctions(Common.KNPKCGCBJIFOOKGAJLIAFODLIEMDIHNCANJM());
                    decimal fileVersion = -1.0m;
                    try
                    {
                        // The decimal version is truncated by the int cast before comparing: with
                        // a minimum of 2021, a file at 2021.1 becomes 2021 and passes, while 2022
                        // is greater and is logged as an Error.
                        fileVersion = reader.GetRevitVersion(workItem.RevitFile);
                        if ((int)fileVersion > serverMajorRevitVersionNumberMinimum)
                        {
                            eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14872), workItem.RevitFile, fileVersion, serverMajorRevitVersionNumberMinimum);
                            logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
                        }
                    }
                    catch
                    {
                        //nothing
                    }
                }
                // A blank or whitespace log path skips all log file preparation.
                if (!string.IsNullOrWhiteSpace(workItem.XMLLogFileToCreate))
                {
                    // A log file left over from an earlier run is removed first; a failed delete
                    // is logged as an Error and rejects the work item at the end.
                    if (File.Exists(workItem.XMLLogFileToCreate))
                    {
                        try
                        {
                            File.Delete(workItem.XMLLogFileToCreate);
                        }
                        catch (Exception ex)
                        {
                            eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15148), workItem.XMLLogFileToCreate, ex.Message);
                            logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
                        }
                    }

                    // Directory part of the log path, which is created here if it does not exist
                    // yet.
                    string xmlDirectory = Path.GetDirectoryName(workItem.XMLLogFileToCreate);
                    if (!Directory.Exists(xmlDirectory))
                    {
                        try
                        {
                            Directory.CreateDirectory(xmlDirectory);
                        }
                        catch (Exception ex)
                        {
                            eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15254), xmlDirectory, ex.Message);
                            logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
                        }
                    }

                    if (Directory.Exists(xmlDirectory))
                    {
                        try
                        {
                            Directory.Delete(xmlDirectory, true);
                        }
                        catch (Exception ex)
                        {
                            eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15426), xmlDirectory, ex.Message);
                            logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
                        }
                    }
                }

                // Single decision point: an Error logged anywhere above clears workToDo, while
                // configData keeps whatever was loaded.
                if (logger.EventLoggingDS.GetEventCount(TELBEZO.Util.LoggingTools.SeverityLevel.Error) > 0)
                {
                    workToDo = null;
                    return logger.EventLoggingDS;
                }
            }
            catch (Exception ex)
            {
                // Any unexpected exception in the search is logged as an Error with its message
                // and returned through the same event set.
                eventLogIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15652), ex.Message);
                logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, eventLogIdentifier, methodLocation);
            }

            return logger.EventLoggingDS;
        }

        /// <summary>
        /// Checks for an existing revit running.
        /// </summary>
        /// <returns>true if Revit is running.</returns>
        internal static bool IsRevitAlreadyRunning()
        {
            // True when at least one process with the looked-up name exists, whoever started it.
            Boolean isRevitAlreadyRunning = false;
            //Check for Revit already running
            Process[] theRevitProcesses = System.Diagnostics.Process.GetProcessesByName(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15738));
            if (theRevitProcesses.Length > 0)
            {
                isRevitAlreadyRunning = true;
            }
            return isRevitAlreadyRunning;
        }

        /// <summary>
        /// Opens the remote file.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        /// <param name="uiApp">The application.</param>
        /// <param name="document">The opened document.</param>
        /// <param name="fileWasCreated">if set to <c>true</c> [file was created].</param>
        /// <param name="fileCreatedFullPath">The file created full path.</param>
        /// <returns>returns the event log.</returns>
        internal static TELBEZO.Util.LoggingTools.EventLoggingDS OpenRemoteRevitFile(RevitAddInWorkToDoDS.WorkToDoRow workItem,
            Autodesk.Revit.ApplicationServices.Application uiApp,
            out Autodesk.Revit.DB.Document document, out bool fileWasCreated, out string fileCreatedFullPath)
        {
            //Set the new document equal to null.
            document = null;
            // Stays false unless a local copy of a central model was created and saved below;
            // fileCreatedFullPath is filled only in that same case.
            fileWasCreated = false;
            fileCreatedFullPath = string.Empty;
            string methodLocation = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15798);

            string logEventIdentifier = string.Empty;
            bool fileConvertedWasReadOnly = false;
            string centralFileToOpenPath = workItem.RevitFile;
            string tempCreatedLocalFileToOpenPath = string.Empty;

            // Event set returned on every path; document stays null whenever opening did not get
            // that far.
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions logger = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetLoggingSource(), true, false, false);

            try
            {
                string archivedRevitLocation = Common.GetTaskDialogSettingsFile();
                FileOpenerFunctions opener = null;
                bool revitLinksAlreadyOpen = false;

                // When a current UI application is present, the opener is built with it and links
                // are treated as already open; otherwise the uiApp argument is used.
                if (Common.CurrentUIApplication != null)
                {
                    opener = new FileOpenerFunctions(Common.MNKAOHMFCBJCCDNCEIBNHPEPDGFKPNHECIAB(), Common.GetActiveDocument(false), archivedRevitLocation, Common.CurrentUIApplication);
                    revitLinksAlreadyOpen = true;
                }
                else
                {
                    opener = new FileOpenerFunctions(Common.MNKAOHMFCBJCCDNCEIBNHPEPDGFKPNHECIAB(), Common.GetActiveDocument(false), archivedRevitLocation, uiApp);
                }

                // Only paths with the looked-up ending are opened; any other path is logged as an
                // Error and document stays null.
                if (centralFileToOpenPath.EndsWith(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15826), StringComparison.InvariantCultureIgnoreCase))
                {
                    RevitFileReadingFunctions reader = new RevitFileReadingFunctions(Common.KNPKCGCBJIFOOKGAJLIAFODLIEMDIHNCANJM());
                    bool fileCanBeRead = false;
                    bool fileIsCentral = false;
                    bool fileIsWorkshareable = false;
                    string modelPath = string.Empty;
                    try
                    {
                        // Reads the file's sharing state without opening it in Revit.
                        reader.GetRevitProjectFileInfo(centralFileToOpenPath, out fileCanBeRead, out fileIsCentral, out fileIsWorkshareable, out modelPath);
                    }
                    catch (Exception ex)
                    {
                        logEventIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15838), centralFileToOpenPath, ex.Message);
                        logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Warning, logEventIdentifier, methodLocation);
                        // On a read failure the central and workshareable flags keep their false
                        // values, so the model falls through to the single-user open.
                        fileCanBeRead = true;
                    }

                    if (fileIsCentral == true)
                    {
                        // A central model is never opened directly: a local copy is made at the
                        // work item's temp path or, if that is blank, under the system temp folder
                        // with the model's file name.
                        tempCreatedLocalFileToOpenPath = workItem.TempRevitFileToCreateIfNeeded;

                        if (string.IsNullOrWhiteSpace(tempCreatedLocalFileToOpenPath))
                        {
                            tempCreatedLocalFileToOpenPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(workItem.RevitFile));
                        }

                        // A stale copy at that path is removed first; if it can't be deleted, the
                        // method returns with an Error and no document.
                        if (File.Exists(tempCreatedLocalFileToOpenPath))
                        {
                            try
                            {
                                File.Delete(tempCreatedLocalFileToOpenPath);
                            }
                            catch (Exception ex)
                            {
                                logEventIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16008), tempCreatedLocalFileToOpenPath, ex.Message);
                                logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, logEventIdentifier, methodLocation);
                                return logger.EventLoggingDS;
                            }
                        }

                        logEventIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16132), tempCreatedLocalFileToOpenPath, centralFileToOpenPath);
                        logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Informational, logEventIdentifier, methodLocation);

                        // Creates the local copy from the central file with all worksets open,
                        // audited when the work item asks for it, and still attached to central.
                        document = opener.CreateNewLocalFileOpeningAllWorksets(centralFileToOpenPath, tempCreatedLocalFileToOpenPath, true, true, revitLinksAlreadyOpen, true, workItem.OpenWithAudit, true, DetachFromCentralOption.DoNotDetach, out fileConvertedWasReadOnly);

                        // The local copy is then saved over itself as a new central with all
                        // worksets editable and at most one backup, so the copy becomes a separate
                        // central model.
                        WorksharingSaveAsOptions saveAsWorksharingOptions = new WorksharingSaveAsOptions();
                        saveAsWorksharingOptions.SaveAsCentral = true;
                        saveAsWorksharingOptions.OpenWorksetsDefault = SimpleWorksetConfiguration.AllEditable;
                        SaveAsOptions saveAsOptions = new SaveAsOptions();
                        saveAsOptions.MaximumBackups = 1;
                        saveAsOptions.OverwriteExistingFile = true;
                        saveAsOptions.SetWorksharingOptions(saveAsWorksharingOptions);

                        document.SaveAs(tempCreatedLocalFileToOpenPath, saveAsOptions);
                        // Reported so the caller knows a file was written and where; if SaveAs
                        // throws, these stay unset even though document already holds the opened
                        // copy.
                        fileWasCreated = true;
                        fileCreatedFullPath = tempCreatedLocalFileToOpenPath;
                    }
                    else if (fileIsWorkshareable == true)
                    {
                        logEventIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16384), centralFileToOpenPath);
                        logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Informational, logEventIdentifier, methodLocation);
                        document = opener.OpenLocalProjectFileOpeningLastViewedWorksets(centralFileToOpenPath, true, revitLinksAlreadyOpen, true, workItem.OpenWithAudit, true, DetachFromCentralOption.DoNotDetach, out fileConvertedWasReadOnly);
                    }
                    else
                    {
                        // Neither central nor workshareable: opened as a plain single-user
                        // project.
                        logEventIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16486), centralFileToOpenPath);
                        logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Informational, logEventIdentifier, methodLocation);
                        document = opener.OpenSingleUserProjectFile(centralFileToOpenPath, true, revitLinksAlreadyOpen, true, workItem.OpenWithAudit, out fileConvertedWasReadOnly);
                    }
                }
                else
                {
                    logEventIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16616), centralFileToOpenPath);
                    logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, logEventIdentifier, methodLocation);
                }

            }
            catch (Exception ex)
            {
                // Any failure while building the opener, reading, opening or saving is logged as
                // an Error with the Revit file path and the exception message.
                logEventIdentifier = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16704), workItem.RevitFile, ex.Message);
                logger.AddEvent(TELBEZO.Util.LoggingTools.SeverityLevel.Error, logEventIdentifier, methodLocation);
            }
            return logger.EventLoggingDS;
        }
        #endregion
    }
    #endregion
}
