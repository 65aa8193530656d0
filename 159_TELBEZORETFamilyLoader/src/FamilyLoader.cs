/*
 * Loads Revit family files into a batch of Revit project or family files, and reloads chosen
 * families of an open document from their source files. Each outcome is logged as an event, and
 * progress goes to a form's status text and progress value while its cancel flag is polled.
 * LoadFamilyFiles walks each host file: it reads the file's info, checks its version and opens it
 * through OpenRevitDocument. It then snapshots the existing family and type names, loads each
 * family in its own transaction, trims new types with DeleteNewFamilyTypes, and hands the file to
 * SaveRevitFile. LoadFamiliesFromIds pulls FamilyInfo items lazily from EnumerateFamilies, and
 * IsRevitVersionSupported shares the static _corruptFile field with the callers that test it right
 * after the check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Revit.Configuration;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.FileOpener;
using TELBEZO.Revit.FileReader;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardDataFactory;
using System.IO;
using TELBEZO.Revit.Shared.Extensions;
using System.Text.RegularExpressions;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.FamilyLoader
{
    class FamilyLoader
    {
        /// <summary>
        /// The form the loader reports through: its Cancel flag is polled before each host file,
        /// each family and each enumerated family id, and StatusMessage and StatusProgress are
        /// written as work advances.
        /// </summary>
        private IForm _liveSyncForm;

        /// <summary>
        /// Opens host files in the way OpenRevitDocument picks; it is built once per loader from
        /// the file-locking data, a temporary file path and the live Revit application.
        /// </summary>
        private readonly FileOpenerFunctions _fileOpener;
        /// <summary>
        /// Path of the last file whose info read failed with a message containing "corrupt"; it is
        /// static, so every loader instance shares it. IsRevitVersionSupported sets it, and
        /// LoadFamilyFiles clears it after reporting the corrupt family.
        /// </summary>
        private static string _corruptFile = String.Empty;
        /// <summary>
        /// Supplies the local file name when a central model is opened as a new local copy.
        /// </summary>
        private readonly RevitConfigurationFunctions _revitConfigurationFunctionality;

        /// <summary>
        /// Running count of types that LoadFamilySymbol reported as loaded; nothing resets it, so
        /// the count logged per family in LoadFamiliesFromIds is the total since this loader was
        /// created.
        /// </summary>
        private int _numberOfTypesLoaded = 0;

        /// <summary>
        /// Needs a live Revit session, because the opener is bound to
        /// Common.GetLiveSync().Application when the loader is constructed.
        /// </summary>
        internal FamilyLoader(IForm liveSyncForm)
        {
            _liveSyncForm = liveSyncForm;
            // Path.GetTempFileName creates a zero-byte file on disk as well as returning its path.
            _fileOpener = new FileOpenerFunctions(Common.GetFileLockingData(), null, Path.GetTempFileName(),
                Common.GetLiveSync().Application);
            _revitConfigurationFunctionality =
                new RevitConfigurationFunctions(Common.GetDiagnosticsData());
        }

        /// <summary>
        /// Loads the given families to the given files.
        /// </summary>
        /// <param name="filePaths">List of file paths to family load.</param>
        /// <param name="familyPaths">List of family file paths to load.</param>
        /// <param name="eventLoggingDataSet">To retrieve error logs</param>
        /// <returns>Returns true if there were no errors, otherwise returns false</returns>
        internal bool LoadFamilyFiles(List<string> filePaths, List<string> familyPaths, bool loadNewFamilies, bool deleteUnused,
            bool suppressPrompts, bool overwriteParameterValues, bool createNewLocal, bool save, bool synchcentral,
            bool createBackup, bool openInBackground, out EventLoggingDSFunctions eventLoggingDataSet)
        {
            var status = string.Empty;
            // A new event set is made on each call, and callers read it through the out parameter
            // whatever the return value.
            eventLoggingDataSet = new EventLoggingDSFunctions(Common.GetEventLoggingData(), true, true, true);

            // Both lists must be non-null and non-empty; otherwise all processing is skipped and
            // the method falls through to the "No family or revit file selected" box and returns
            // false.
            if (filePaths != null && filePaths.Count > 0 && (familyPaths != null && familyPaths.Count > 0))
            {
                // Declared outside the loops so that the outer catch can roll back whichever
                // family transaction was assigned last when an exception escapes.
                Transaction transaction = null;
                try
                {
                    // Testing mode is on unless both save and openInBackground are set; for
                    // example save=true and openInBackground=false gives testing=true. Testing
                    // mode is passed to the openers and also makes OpenRevitDocument report
                    // keepOpen, so the document is not closed after saving.
                    var testing = !save || !openInBackground;

                    for (var i = 0; i < filePaths.Count; i++)
                    {
                        // Cancel is checked once per host file here and once per family below; a
                        // cancel during the family loop still lets the current file reach its save
                        // step before this check ends the batch.
                        if (_liveSyncForm.Cancel)
                        {
                            eventLoggingDataSet.AddEvent(SeverityLevel.Warning,
                                "Cancelling the remaining Family Loader operations");
                            break;
                        }

                        eventLoggingDataSet.AddEvent(SeverityLevel.Information,
                            "Processing Revit file: " + filePaths[i]);

                        // Counts only commits whose failure handler reports no errors; the total
                        // goes into the per-file report at the end of this iteration.
                        var familiesLoadedSuccessfully = 0;

                        status = string.Format("Processing Revit file ({0} of {1}): {2}", i + 1,
                            filePaths.Count, filePaths[i]);

                        _liveSyncForm.StatusMessage = status;

                        var fileInfo = new FileInfo(filePaths[i]);

                        // Read-only host files are never opened; a message box is shown and the
                        // per-file report below still logs zero families for them.
                        if (!fileInfo.IsReadOnly)
                        {
                            // Read before the file is opened because its IsCentralFile,
                            // WorkSharingModeEnum and CentralModelPath decide how the file is
                            // opened, saved and synchronized.
                            var revitFileRow = ReadRevitFileInfo(filePaths[i]);

                            // A file that fails the version check is logged as an error and never
                            // opened.
                            if (!IsRevitVersionSupported(filePaths[i]))
                            {
                                status = string.Format("The selected Revit file cannot be opened for the " +
                                         "following reason. \n\n" +
                                         "{0} \n\n"
                                         + "The Revit file was not created in Revit 2011 or above. " +
                                         "This means that it is not supported by Autodesk Revit 2011 or above.",
                                         filePaths[i]);

                                eventLoggingDataSet.AddEvent(SeverityLevel.Error, status);
                            }
                            else
                            {
                                bool keepOpen;

                                // Returns null when the opener throws, and the error is already
                                // logged by then; a null document skips the whole file, including
                                // saving.
                                var document = OpenRevitDocument(filePaths[i], revitFileRow.IsCentralFile,
                                    revitFileRow.WorkSharingModeEnum, createNewLocal, testing, eventLoggingDataSet,
                                    out keepOpen);

                                if (document != null)
                                {
                                    //Collect the "before" family names and type names
                                    List<string> oldFamilyNames;
                                    Dictionary<string, List<string>> oldFamilyTypeNamesMapping;

                                    // Family names are collected only when loading is limited to
                                    // families already in the file, and type names only when
                                    // unused types are also to be deleted. With loadNewFamilies
                                    // set, both outputs stay empty, and the name check below is
                                    // skipped.
                                    ReadFamilyInfoFromDocument(document, !loadNewFamilies, deleteUnused,
                                        out oldFamilyNames,
                                        out oldFamilyTypeNamesMapping);

                                    //Load Families
                                    for (var j = 0; j < familyPaths.Count; j++)
                                    {
                                        if (_liveSyncForm.Cancel) { break; }

                                        status = string.Format(
                                            "Processing Revit file ({0} of {1}). Family ({2} of {3}): {4}",
                                            i + 1, filePaths.Count, j + 1, familyPaths.Count, familyPaths[j]);

                                        _liveSyncForm.StatusMessage = status;

                                        // In update-only mode a family file is matched to the host
                                        // by its file name without extension, ignoring case; for
                                        // example "Door.rfa" matches an existing family named
                                        // "DOOR". Families that do not match are skipped before
                                        // the progress update.
                                        if (!loadNewFamilies)
                                        {
                                            if (!oldFamilyNames.Contains(Path.GetFileNameWithoutExtension(familyPaths[j]),
                                                StringComparer.InvariantCultureIgnoreCase))
                                            {
                                                eventLoggingDataSet.AddEvent(SeverityLevel.Warning,
                                                    "Family [ " + familyPaths[j] + " ] " +
                                                    "hasn't been loaded because there is no existing family by that name in the Revit file.");
                                                continue;
                                            }
                                        }

                                        //Added condition to detect corrupt families and exclude them from loading
                                        if (IsRevitVersionSupported(familyPaths[j]) &&
                                            _corruptFile != familyPaths[j])
                                        {
                                            // Assigns the method-level variable so the outer catch
                                            // can reach it, while the using block disposes the
                                            // transaction when the family is done.
                                            using (transaction = new Transaction(document))
                                                {
                                                    var familyFileName = Path.GetFileName(familyPaths[j]);
                                                    status = string.Format("Loading family: {0} ({1})", familyFileName,
                                                        "RET Family Loader");
                                                    // The failure handler is tied to the transaction
                                                    // before Start; its HasErrors result after Commit
                                                    // decides whether the family counts as successfully
                                                    // processed.
                                                    var failureHandler = FailureHandler.StartsForTransaction(transaction);
                                                    var transactionStarted = transaction.Start(status);

                                                    if (transactionStarted == TransactionStatus.Started)
                                                    {
                                                        Family family;
                                                        bool familyFound;
                                                        bool operationIsSuccessful;
                                                        // familyFound comes from the load options, and
                                                        // family may come back null, which the checks below
                                                        // treat as nothing to commit.
                                                        LoadOrLoadSymbol(document, filePaths[i], familyPaths[j],
                                                            suppressPrompts, overwriteParameterValues, out familyFound,
                                                            out operationIsSuccessful, out family);
                                                        // Types are counted only when the load succeeded and
                                                        // gave a family; they are also trimmed when updating
                                                        // an existing family with deleteUnused set.
                                                        // Otherwise the count is 0, which forces the
                                                        // rollback branch.
                                                        var familyTypeCount = operationIsSuccessful && null != family
                                                            ? DeleteNewFamilyTypes(!loadNewFamilies && familyFound && deleteUnused,
                                                                oldFamilyTypeNamesMapping, family)
                                                            : 0;

                                                        // A commit needs a loaded family, a non-zero type
                                                        // count, and either an existing family or new-family
                                                        // mode; anything else falls to the rollback below,
                                                        // which also undoes any type deletions made by
                                                        // DeleteNewFamilyTypes.
                                                        if ((familyFound || loadNewFamilies) && null != family &&
                                                            operationIsSuccessful &&
                                                            familyTypeCount > 0)
                                                        {
                                                            //Collect changes in the revit file.
                                                            document.Regenerate();
                                                            transaction.Commit();

                                                            if (!failureHandler.HasErrors())
                                                            {
                                                                eventLoggingDataSet.AddEvent(SeverityLevel.Information,
                                                                    string.Format("* {0} Family Processing Successful. Family = [ {1} ] ; " +
                                                                    "{2} Family type(s) got changed.",
                                                                    ++familiesLoadedSuccessfully, familyPaths[j],
                                                                    familyTypeCount));
                                                            }
                                                            else
                                                            {
                                                                eventLoggingDataSet.AddEvent(SeverityLevel.Warning,
                                                                    "Family [ " + familyPaths[j] + " ] " +
                                                                    "could not be loaded.");
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A family with zero counted types is reported as
                                                            // already present with the same types; this includes
                                                            // the case where DeleteNewFamilyTypes found no
                                                            // snapshot for the family key and returned 0.
                                                            if (null != family && familyTypeCount == 0)
                                                            {
                                                                //Display family name [ family path ] has been already loaded.
                                                                eventLoggingDataSet.AddEvent(SeverityLevel.Warning,
                                                                    "Family [ " + familyPaths[j] + " ] " +
                                                                    "hasn't been loaded because it already exists with the same types.");
                                                            }
                                                            else if (loadNewFamilies)
                                                            {
                                                                //Family was not added
                                                                eventLoggingDataSet.AddEvent(SeverityLevel.Warning,
                                                                    "Family [ " + familyPaths[j] + " ] " +
                                                                    "hasn't been loaded.");
                                                            }
                                                            else
                                                            {
                                                                //Family was not overwritten
                                                                eventLoggingDataSet.AddEvent(SeverityLevel.Warning,
                                                                    "Family [ " + familyPaths[j] + " ] " +
                                                                    "wasn't overwritten because it doesn't exist in the project.");
                                                            }

                                                            // Rolling back discards the loaded family and any
                                                            // deleted types, which leaves the host as it was
                                                            // before this family.
                                                            transaction.RollBack();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The message names the host file path rather than
                                                        // the family.
                                                        status = string.Format(
                                                            "Could not start a transaction to load the family [ {0} ].",
                                                            filePaths[i]);

                                                        MessageBox.Show(status, "RET Family Loader",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                                        // Stops loading further families into this host
                                                        // file, but the file still goes through the save
                                                        // step below.
                                                        break;
                                                    }
                                                }
                                            }

                                        else if (_corruptFile != null && _corruptFile.Equals(familyPaths[j]))
                                        {
                                            //The family is corrupt
                                            eventLoggingDataSet.AddEvent(SeverityLevel.Error,
                                                "Family [ " + familyPaths[j] + " ] " +
                                                "hasn't been loaded because the family has been corrupted.");

                                            //Reset the corrupt file variable
                                            _corruptFile = string.Empty;
                                        }
                                        else
                                        {
                                            //Display family name hasn't been loaded because it was created in a newer version of Revit
                                            eventLoggingDataSet.AddEvent(SeverityLevel.Warning,
                                                "Family [ " + familyPaths[j] + " ] " +
                                                "hasn't been loaded because the family must be created in Revit 2011.");
                                        }

                                        // Progress counts family slots across all host files,
                                        // using integer division. For example, with 2 files and 3
                                        // families, file index 1 and family index 0 give 100 * 4 /
                                        // 6 = 66.
                                        _liveSyncForm.StatusProgress = 100 *
                                                                       (i * familyPaths.Count + j + 1) /
                                                                       (familyPaths.Count * filePaths.Count);
                                    } //End of Family Paths

                                    // Saving happens even when the family loop was cancelled or
                                    // stopped early, so families already committed to this file
                                    // are kept.
                                    if (save)
                                    {
                                        status = string.Format("Saving Revit file ({0} of {1}): {2}", i + 1,
                                            filePaths.Count, filePaths[i]);
                                        _liveSyncForm.StatusMessage = status;

                                        SaveRevitFile(document, revitFileRow, createNewLocal, synchcentral, createBackup,
                                            keepOpen, eventLoggingDataSet);
                                    }
                                }
                            }
                        }
                        else
                        {
                            var message = string.Format("The revit file [ {0} ] is read-only.", filePaths[i]);
                            MessageBox.Show(message, "RET Family Loader", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }

                        // Logged for every host file the loop reaches, including read-only,
                        // unsupported or unopened ones, where the count is 0.
                        eventLoggingDataSet.AddEvent(SeverityLevel.Information,
                            string.Format("Revit file processing report for the " +
                            "revit file [{0}]; Number of families successfully processed: {1}.", filePaths[i],
                            familiesLoadedSuccessfully));
                    }

                    // This returns true even when families failed, files were skipped or the run
                    // was cancelled; only an escaping exception gives false.
                    _liveSyncForm.StatusProgress = 100;
                    _liveSyncForm.StatusMessage = "...Ready";
                    return true;
                }
                catch (Exception ex)
                {
                    try
                    {
                        // Only a transaction that has started is rolled back; an exception from
                        // the rollback itself is swallowed so that the original error is the one
                        // shown.
                        if (transaction != null && transaction.HasStarted())
                        {
                            transaction.RollBack();
                        }
                    }
                    // ReSharper disable once EmptyGeneralCatchClause
                    catch
                    {
                    }

                    Common.ShowErrorAndLogForDebugging(ex, "Error occurred in LoadFamilies: ", null);
                    return false;
                }
            }
            // Reached only when an input list is null or empty, since the block above always
            // returns.
            MessageBox.Show("No family or revit file selected.",
                "RET Family Loader", MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Optionally copies the file to a timestamped backup, then saves it and synchronizes a
        /// workshared copy with its central model. Afterwards it closes the document unless
        /// keepOpen is set.
        /// </summary>
        private static void SaveRevitFile(Document document, RevitFileDS.RevitFileRow revitFileRow, bool createNewLocal,
            bool synchronize, bool createBackup, bool keepOpen, EventLoggingDSFunctions eventLoggingDataSet)
        {
            var path = document.PathName;

            if (createBackup)
            {
                // The backup sits beside the file and is named from the file name, the local date
                // and time with unpadded parts, and the original extension, in the form
                // "Model_backup_Y-M-D_h-m-s.rvt". Copy is told to overwrite, so a second backup
                // within the same second replaces the first.
                var newFilename = Path.Combine(Path.GetDirectoryName(path), string.Format(
                    "{0}_backup_{1}-{2}-{3}_{4}-{5}-{6}{7}", Path.GetFileNameWithoutExtension(path),
                    DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour,
                    DateTime.Now.Minute, DateTime.Now.Second, Path.GetExtension(path)));

                // The copy is taken from disk before Save, so it holds the file as it was before
                // this run's changes were written.
                File.Copy(path, newFilename, true);
            }

            document.Save();

            // Because | binds tighter than &&, this reads synchronize && IsWorkshared &&
            // (!IsCentralFile | createNewLocal). A central file is therefore synchronized only
            // when a new local copy was made; non-central workshared files are always synchronized
            // when requested.
            if (synchronize && document.IsWorkshared && !revitFileRow.IsCentralFile | createNewLocal)
            {
                // The central path recorded in the file info must exist on the file system;
                // otherwise synchronization is skipped and logged as an error.
                if (File.Exists(revitFileRow.CentralModelPath))
                {
                    try
                    {
                        var transactOptions = new TransactWithCentralOptions();
                        var syncOptions = new SynchronizeWithCentralOptions();
                        // Passing true relinquishes everything this user holds once the
                        // synchronization is done.
                        var relinquishOptions = new RelinquishOptions(true);
                        syncOptions.SetRelinquishOptions(relinquishOptions);
                        document.SynchronizeWithCentral(transactOptions, syncOptions);

                        eventLoggingDataSet.AddEvent(SeverityLevel.Information,
                            "Revit file synchronized with central " + revitFileRow.CentralModelPath);
                    }
                    catch (Exception ex)
                    {
                        // A failed synchronization is logged and does not stop the batch; the file
                        // has already been saved locally.
                        eventLoggingDataSet.AddEvent(SeverityLevel.Error,
                            "Revit file not synchronized with central " +
                            revitFileRow.CentralModelPath + "\n Error: " +
                            ex.Message);
                    }
                }
                else
                {
                    eventLoggingDataSet.AddEvent(SeverityLevel.Error,
                        "Revit file not saved to central " + revitFileRow.CentralModelPath);
                }
            }

            if (!keepOpen)
            {
                // Closed without saving because Save has already run; documents flagged keepOpen
                // stay open.
                document.Close(false);
            }
        }

        /// <summary>
        /// Chooses an opener by file kind. Central files open as a new local copy or directly,
        /// local or synchronized workshared files open as local projects, .rfa files open as family
        /// documents, and all other files open as single-user projects. When an opener throws, the
        /// error is logged and null is returned.
        /// </summary>
        private Document OpenRevitDocument(String revitFilePath, bool isCentralFile, WorkSharingMode workSharingModeEnum,
            bool createNewLocal, bool testing, EventLoggingDSFunctions eventLoggingDataSet, out bool keepOpen)
        {
            Document document = null;
            keepOpen = false;

            try
            {
                var didOpenedFileInAnyWay = false;

                if (isCentralFile)
                {
                    if (createNewLocal)
                    {
                        // For example "Tower.rvt" becomes "Tower_familyloader_localTemp.rvt" in
                        // the same folder before the configuration functions adjust the name.
                        var localFilePath =
                            Path.Combine(Path.GetDirectoryName(revitFilePath),
                                Path.GetFileNameWithoutExtension(revitFilePath) + "_familyloader_localTemp" +
                                Path.GetExtension(revitFilePath));

                        localFilePath = _revitConfigurationFunctionality.GetDefaultNewLocalFileName(localFilePath,
                            Common.GetOldestSupportedVersionNumberAsString(), true);

                        // A leftover file at the chosen local path is deleted first; if the delete
                        // fails, a name is requested again with the last argument false, starting
                        // from the already adjusted path.
                        if (File.Exists(localFilePath))
                        {
                            try
                            {
                                File.Delete(localFilePath);
                            }
                            // ReSharper disable once EmptyGeneralCatchClause
                            catch
                            {
                                localFilePath = _revitConfigurationFunctionality.GetDefaultNewLocalFileName(localFilePath,
                                    Common.GetOldestSupportedVersionNumberAsString(), false);
                            }
                        }

                        document = _fileOpener.CreateNewLocalFileOpeningNoWorksets(revitFilePath, localFilePath, true, true,
                            testing, false, false, true,
                            DetachFromCentralOption.DoNotDetach, out didOpenedFileInAnyWay);
                    }
                    else
                    {
                        document = _fileOpener.OpenCentralFileDirectlyOpeningNoWorksets(revitFilePath, true,
                            testing, false,
                            false, out didOpenedFileInAnyWay,
                            DetachFromCentralOption.DoNotDetach);
                    }
                }
                else
                {
                    if (workSharingModeEnum == WorkSharingMode.Local || workSharingModeEnum == WorkSharingMode.Synchronized)
                    {
                        document = _fileOpener.OpenLocalProjectFileOpeningNoWorksets(revitFilePath, true, testing, false,
                            false, true, DetachFromCentralOption.DoNotDetach, out didOpenedFileInAnyWay);
                    }
                    else if (IsFamilyFile(revitFilePath)) //Family File
                    {
                        // In testing mode the family opens in the user interface as the active
                        // document; otherwise it goes through the background opener.
                        if (testing)
                            document = Common.GetLiveSync().Application.OpenAndActivateDocument(revitFilePath).Document;
                        else
                            document = _fileOpener.OpenFamilyFile(revitFilePath, false, false,
                                out didOpenedFileInAnyWay);
                    }
                    else
                    {
                        document = _fileOpener.OpenSingleUserProjectFile(revitFilePath, true, testing, false, false,
                            out didOpenedFileInAnyWay);
                    }
                }

                // keepOpen stops SaveRevitFile from closing the document; it is set from the
                // opener's out flag or by testing mode, and stays false when an opener throws.
                keepOpen = didOpenedFileInAnyWay || testing;
            }
            catch (Exception ex)
            {
                var status = "Error opening revit file [ " + revitFilePath + " ]: " + ex.Message;
                eventLoggingDataSet.AddEvent(SeverityLevel.Error, status);
            }

            return document;
        }

        private static void ReadFamilyInfoFromDocument(Document document, bool collectFamilies,
            bool collectTypeNames, out List<string> oldFamilyNames, out Dictionary<string, List<string>> oldFamilyTypeNamesMapping)
        {
            //This function collects the families present before loading, to compare later after the loading of families.
            oldFamilyNames = new List<string>();
            // Both outputs are always created, so callers get empty collections when
            // collectFamilies is false.
            oldFamilyTypeNamesMapping = new Dictionary<string, List<string>>();

            if (collectFamilies)
            {
                // Collects every Family element in the document, whether or not it has placed
                // instances.
                var familiesInTheDocument = new FilteredElementCollector(document)
                    .OfClass(typeof(Family));

                foreach (var family in familiesInTheDocument.Cast<Family>())
                {
                    oldFamilyNames.Add(family.Name);
                    var typeNames = new List<string>();
                    // Without collectTypeNames each family maps to an empty list;
                    // DeleteNewFamilyTypes never reads such a list, because it trims only when
                    // deleteUnused, the same flag, is set.
                    if (collectTypeNames)
                        //Get the type names of the family. This is used for comparison with the family types after loading.
                        typeNames = family.GetTypeParameters().Keys.ToList();
                    // Keyed by GetFamilyKey so the loaded family can be matched to its snapshot
                    // later; Dictionary.Add throws if two families produce the same key.
                    oldFamilyTypeNamesMapping.Add(family.GetFamilyKey(), typeNames);
                }
            }
        }

        /// <summary>
        /// With suppressPrompts, the no-prompt options take overwriteParameterValues; otherwise the
        /// prompting options are given the host and family paths. In both cases familyFound is read
        /// from the options object after LoadFamily returns, since those options receive Revit's
        /// load callbacks during the call.
        /// </summary>
        private static void LoadOrLoadSymbol(Document document, string revitFilePath, string familyPath,
            bool suppressPrompts, bool overwriteParameterValues, out bool familyFound, out bool operationIsSuccessful,
            out Family family)
        {
            if (suppressPrompts)
            {
                var noPromptOptions = new FamilyLoadOptionsNoPompt(overwriteParameterValues);
                operationIsSuccessful = document.LoadFamily(familyPath, noPromptOptions, out family);
                familyFound = noPromptOptions.WasFamilyFound();
                return;
            }

            var promptOptions = new FamilyLoadOptionsPrompt(revitFilePath, familyPath);
            operationIsSuccessful = document.LoadFamily(familyPath, promptOptions, out family);
            familyFound = promptOptions.WasFamilyFound();
        }

        /// <summary>
        /// When trimming, keeps only the types whose names were in the pre-load snapshot for this
        /// family (ignoring case), deletes the rest and returns how many were kept. For example, a
        /// snapshot {A, B} and loaded types {A, B, C} deletes C and returns 2. If the family key
        /// has no snapshot, nothing is deleted and 0 is returned; without trimming, the result is
        /// the family's total type count.
        /// </summary>
        private static int DeleteNewFamilyTypes(bool deleteNewTypes,
            Dictionary<string, List<string>> oldFamilyTypeNamesMapping, Family family)
        {
            var familyTypeCount = 0;

            if (deleteNewTypes)
            {
                var familyKey = family.GetFamilyKey();
                if (oldFamilyTypeNamesMapping.ContainsKey(familyKey))
                {
                    var oldTypeNames = oldFamilyTypeNamesMapping[familyKey];
                    var typeIdsToDelete = new List<ElementId>();

                    foreach (var typeId in family.GetFamilySymbolIds())
                    {
                        var familySymbol = family.Document.GetElement(typeId) as FamilySymbol;
                        // Elements that are not FamilySymbol are neither counted nor deleted.
                        if (familySymbol != null)
                        {
                            if (oldTypeNames.Contains(familySymbol.Name, StringComparer.InvariantCultureIgnoreCase))
                            {
                                familyTypeCount++;
                            }
                            else
                            {
                                typeIdsToDelete.Add(typeId);
                            }
                        }
                    }

                    if (typeIdsToDelete.Count > 0)
                    {
                        // family.Document is the host document the family was loaded into, so the
                        // deletion runs inside the caller's open transaction and is undone if that
                        // transaction rolls back.
                        family.Document.Delete(typeIdsToDelete);
                    }
                }
            }
            else
            {
                familyTypeCount = family.GetFamilySymbolIds().Count;
            }

            return familyTypeCount;
        }

        /// <summary>
        /// Returns true when the Revit version read from the file's info is at or below the parsed
        /// configured value. If reading the info throws, the version stays 0, so the result is true
        /// whenever the configured value is zero or more; a message containing "corrupt" also
        /// records the path in _corruptFile.
        /// </summary>
        private static bool IsRevitVersionSupported(string revitFilePath)
        {
            var revitVersion = 0.0m;

            try
            {
                revitVersion = ReadRevitFileInfo(revitFilePath).RevitVersionAsDecimal;
            }
            catch (Exception ex)
            {
                // The match is a case-sensitive search for the substring "corrupt" anywhere in the
                // exception message.
                var corruptFileRegex = new Regex("corrupt");
                if (corruptFileRegex.Matches(ex.Message).Count > 0)
                {
                    _corruptFile = revitFilePath;
                }
            }

            // decimal.Parse uses the current culture and throws if the configured string is not a
            // number.
            return revitVersion <= decimal.Parse(Common.GetOldestSupportedVersionNumberAsString());
        }

        /// <summary>
        /// Creates the shared file-reading functions on Common on first use and reuses them for
        /// every later call.
        /// </summary>
        private static RevitFileDS.RevitFileRow ReadRevitFileInfo(string revitFilePath)
        {
            if (Common.FileReadingFunctions == null)
            {
                Common.FileReadingFunctions = new RevitFileReadingFunctions(Common.GetFileReadingData());
            }

            return Common.FileReadingFunctions.GetRevitFileInfo(revitFilePath);
        }

        internal static bool IsFamilyFile(string filePath)
        {
            // For example "Chair.RFA" gives ".RFA", which is trimmed to "RFA" and lowered to
            // "rfa", so it counts; a path with no extension gives an empty string and does not.
            return Path.GetExtension(filePath).Trim('.').ToLower().Equals("rfa");
        }

        /// <summary>
        /// Reloads the families with the given element ids from their source files into an already
        /// open document, with one transaction per family. Failures inside a single family are
        /// logged and the loop goes on. Only a transaction that will not start, or an exception
        /// outside the per-family handling, stops the loop and makes the result false.
        /// </summary>
        internal bool LoadFamiliesFromIds(Document document, List<int> familyIds, bool overwrite,
            out EventLoggingDSFunctions eventLoggingDataSet)
        {
            var result = true;
            eventLoggingDataSet = new EventLoggingDSFunctions(Common.GetEventLoggingData(), true, true, true);
            eventLoggingDataSet.AddEvent(SeverityLevel.Information,
                string.Format("Reloading families in [ {0} ]", document.PathName));

            // One options object serves every family; overwrite sets its behavior and also decides
            // below whether whole families or single types are loaded.
            IFamilyLoadOptions familyLoadOptions = new FamilyLoadOptionsNoPompt(overwrite);

            // EnumerateFamilies is lazy, so each family is opened for editing and probed only when
            // this loop asks for it, and it moves progress up to 100.
            foreach (var familyInfo in EnumerateFamilies(document, familyIds, 100))
            {
                if (_liveSyncForm.Cancel)
                {
                    eventLoggingDataSet.AddEvent(SeverityLevel.Warning,
                        "Cancelling the remaining Family Loader operations");
                    break;
                }

                // A corrupt path is set only when probing the source file failed with a "corrupt"
                // message; such families are logged as errors and skipped.
                if (!string.IsNullOrEmpty(familyInfo.GetCorruptFilePath()))
                {
                    var message = "Family {0} could not be reloaded from [ {1} ].";
                    eventLoggingDataSet.AddEvent(SeverityLevel.Error,
                        string.Format(message, familyInfo.GetName(), familyInfo.GetCorruptFilePath()));
                }
                else if (familyInfo.CanBeReloaded())
                {
                    // The call may also set _corruptFile; here its result only decides between
                    // loading and logging.
                    if (IsRevitVersionSupported(familyInfo.FilePath))
                    {
                        Transaction transaction = null;
                        try
                        {
                            using (transaction = new Transaction(document))
                            {
                                var familyFileName = Path.GetFileName(familyInfo.FilePath);
                                var transactionName = string.Format("Loading family: {0} ({1})", familyFileName,
                                    "RET Family Loader");

                                // A transaction that will not start ends the whole reload with
                                // false, and later families are not attempted.
                                if (transaction.Start(transactionName) != TransactionStatus.Started)
                                {
                                    result = false;
                                    break;
                                }

                                try
                                {
                                    // With overwrite the whole family is reloaded, and a false
                                    // return is turned into an exception so the catch below rolls
                                    // back and logs it.
                                    if (overwrite)
                                    {
                                        Family family;
                                        if (!document.LoadFamily(familyInfo.FilePath, familyLoadOptions, out family))
                                        {
                                            throw new InvalidOperationException("The family file was not loaded.");
                                        }
                                    }
                                    else
                                    {
                                        // Without overwrite, each type recorded for the family is
                                        // loaded on its own, and the type values captured by
                                        // EnumerateFamilies are written back onto the loaded type.
                                        foreach (var typeName in familyInfo.GetTypeNames())
                                        {
                                            FamilySymbol familySymbol;
                                            if (document.LoadFamilySymbol(familyInfo.FilePath, typeName,
                                                familyLoadOptions, out familySymbol))
                                            {
                                                _numberOfTypesLoaded++;
                                            }

                                            if (familySymbol != null &&
                                                familyInfo.GetTypeParameters().Keys.Any(name => name == typeName))
                                            {
                                                var sourceParameters = familyInfo.GetTypeParameters()[typeName];
                                                foreach (Parameter targetParameter in familySymbol.Parameters)
                                                {
                                                    foreach (Parameter sourceParameter in sourceParameters)
                                                    {
                                                        // When both parameters are shared they are matched
                                                        // by GUID; when either is not shared they are
                                                        // matched by definition name, so a shared target and
                                                        // a non-shared source with the same name are still
                                                        // copied. Read-only targets are never written.
                                                        if (targetParameter.IsShared && sourceParameter.IsShared)
                                                        {
                                                            if (targetParameter.GUID == sourceParameter.GUID &&
                                                                !targetParameter.IsReadOnly)
                                                            {
                                                                CopyParameterValue(targetParameter, sourceParameter);
                                                            }
                                                        }
                                                        else if (targetParameter.Definition.Name ==
                                                                 sourceParameter.Definition.Name &&
                                                                 !targetParameter.IsReadOnly)
                                                        {
                                                            CopyParameterValue(targetParameter, sourceParameter);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Regenerate and Commit run only if no load or copy threw; any
                                    // exception in this block is rolled back and logged below, and
                                    // the loop moves on to the next family.
                                    document.Regenerate();
                                    transaction.Commit();

                                    // The number logged is the loader's running total rather than
                                    // this family's count, and overwrite mode does not add to it.
                                    eventLoggingDataSet.AddEvent(SeverityLevel.Information,
                                        string.Format("{0} family type(s) loaded for family {1}.",
                                            _numberOfTypesLoaded, familyInfo.GetName()));
                                }
                                catch (Exception ex)
                                {
                                    transaction.RollBack();
                                    eventLoggingDataSet.AddEvent(SeverityLevel.Error,
                                        "Family " + familyInfo.GetName() + " could not be reloaded: " + ex.Message);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Reached for exceptions outside the inner handler, such as one thrown
                            // by its rollback. A rollback is attempted here and its own failure
                            // ignored, then the error is shown and the reload stops with false.
                            try
                            {
                                transaction.RollBack();
                            }
                            // ReSharper disable once EmptyGeneralCatchClause
                            catch
                            {
                            }

                            Common.ShowErrorAndLogForDebugging(ex, "Error occurred in LoadFamilies: ", null);
                            result = false;
                            break;
                        }
                    }
                    else
                    {
                        eventLoggingDataSet.AddEvent(SeverityLevel.Error,
                            "Family " + familyInfo.GetName() + " hasn't been reloaded because the family file [ " +
                            familyInfo.FilePath + " ].");
                    }
                }
                else
                {
                    var message = "Family {0} could not be reloaded from [ {1} ].";
                    // A family whose source path is empty or whitespace gets the no-path message
                    // instead of the path one.
                    if (string.IsNullOrWhiteSpace(familyInfo.FilePath))
                    {
                        message = "Family {0} can't be reloaded because it has no file path.";
                    }

                    eventLoggingDataSet.AddEvent(SeverityLevel.Warning,
                        string.Format(message, familyInfo.GetName(), familyInfo.FilePath));
                }
            }

            // Set even after a cancel or an early stop.
            _liveSyncForm.StatusProgress = 100;
            _liveSyncForm.StatusMessage = "...Ready";
            return result;
        }

        /// <summary>
        /// Picks the setter by the target's storage type and reads the source with the matching As
        /// method; storage types outside the four listed cases are left untouched.
        /// </summary>
        private static void CopyParameterValue(Parameter targetParameter, Parameter sourceParameter)
        {
            switch (targetParameter.StorageType)
            {
                case StorageType.String:
                    targetParameter.Set(sourceParameter.AsString());
                    return;
                case StorageType.Double:
                    targetParameter.Set(sourceParameter.AsDouble());
                    return;
                case StorageType.Integer:
                    targetParameter.Set(sourceParameter.AsInteger());
                    return;
                case StorageType.ElementId:
                    targetParameter.Set(sourceParameter.AsElementId());
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Yields one FamilyInfo per id that resolves to a Family, updates progress as a share of
        /// progressPercentageOnCompletion, and stops when the form is cancelled. Non-editable
        /// families carry only their name and id. Editable ones are opened with EditFamily to read
        /// their source path, and when a path exists the source file is opened and closed once to
        /// detect corruption.
        /// </summary>
        internal IEnumerable<FamilyInfo> EnumerateFamilies(Document document, List<int> familyIds,
            int progressPercentageOnCompletion)
        {
            var index = 0;

            foreach (var familyId in familyIds)
            {
                // Incremented before the cancel and type checks, so ids that are skipped still
                // move progress; for example the third of four ids with 100 gives 75.
                index++;

                if (_liveSyncForm.Cancel)
                {
                    break;
                }

                _liveSyncForm.StatusProgress = progressPercentageOnCompletion * index / familyIds.Count;

                var family = document.GetElement(new ElementId(familyId)) as Family;
                if (family == null)
                {
                    continue;
                }

                if (!family.IsEditable)
                {
                    yield return new FamilyInfo(family.Name, familyId);
                    continue;
                }

                // EditFamily opens a separate family document. It is closed only after the item is
                // yielded, which happens when the consumer asks for the next item, so it stays
                // open while the caller handles this family.
                var familyDocument = document.EditFamily(family);

                if (string.IsNullOrWhiteSpace(familyDocument.PathName))
                {
                    yield return new FamilyInfo(family.Name, familyId, string.Empty, family.GetTypeParameters());
                    familyDocument.Close(false);
                    continue;
                }

                var corruptFilePath = string.Empty;
                try
                {
                    // Opened and closed at once, only to see whether opening throws.
                    var probeDocument =
                        Common.GetLiveSync().Application.Application.OpenDocumentFile(familyDocument.PathName);
                    probeDocument.Close(false);
                }
                catch (Exception ex)
                {
                    // Only the substring "corrupt" in the exception message marks a file as
                    // corrupt; other open failures are ignored and the family is yielded with its
                    // path as usual.
                    var corruptFileRegex = new Regex("corrupt");
                    if (corruptFileRegex.Matches(ex.Message).Count > 0)
                    {
                        corruptFilePath = familyDocument.PathName;
                    }
                }

                if (!string.IsNullOrEmpty(corruptFilePath))
                {
                    yield return new FamilyInfo(family.Name, familyId, familyDocument.PathName,
                        family.GetTypeParameters(), corruptFilePath);
                }
                else
                {
                    yield return new FamilyInfo(family.Name, familyId, familyDocument.PathName,
                        family.GetTypeParameters());
                }

                familyDocument.Close(false);
            }
        }

        /// <summary>
        /// Calls Authorization.Authorize first, builds a dashboard data set for the running Revit
        /// version, and returns one display entry per listed family, with its category's display
        /// and enum names.
        /// </summary>
        internal static List<FamilyDisplayInfo> GetFamilyDisplayInfos(Document document)
        {
            Authorization.Authorize(Common.GetDashboardData(), document);
            var dashboardDS = new DashboardDSFactory(Common.GetDashboardData())
                .CreateAndPrePopulateDashboardDS(Common.GetRevitVersion());

            var familyDisplayInfos = new List<FamilyDisplayInfo>();

            foreach (Family family in document.GetElementsByAnyOfClasses(new[] { typeof(Family) }))
            {
                // In a family document, the family that owns the document is skipped so it is not
                // listed among its own nested families.
                if (document.IsFamilyDocument && family.Id.Equals(document.OwnerFamily.Id))
                {
                    continue;
                }

                // In-place and non-editable families are left out; editable ones are the kind
                // EnumerateFamilies can open with EditFamily.
                if (!family.IsInPlace && family.IsEditable)
                {
                    var categoryId = family.FamilyCategoryId.IntegerValue;
                    // FirstOrDefault returns null for a category with no dashboard row, and the
                    // category names are then left empty.
                    var category = dashboardDS.Category.FirstOrDefault(row => row.ID == categoryId);
                    familyDisplayInfos.Add(new FamilyDisplayInfo(family.Name,
                        category != null ? category.DisplayName : string.Empty,
                        category != null ? category.EnumName : string.Empty,
                        family.Id.IntegerValue));
                }
            }

            return familyDisplayInfos;
        }
    }
}
