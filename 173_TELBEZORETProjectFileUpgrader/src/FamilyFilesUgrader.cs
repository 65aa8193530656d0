/*
 * Finds Revit project and family files, lists them in a dataset the user can tick, and upgrades
 * the ticked files by opening each one in Revit and saving it, either in place or under a new name
 * or folder. GetRevitFiles gathers paths, and GetFamilyFilesData turns them into FamilyFile rows
 * whose Upgrade flag SelectSelected sets from a grid selection. Upgrade then walks those rows,
 * works out each output path, calls UpgradeFile to open and save the file, and in batch mode
 * copies or rewrites the type catalog. The static StopUpgradingFiles flag is shared state: Upgrade
 * clears it at the start and checks it before each row. Application.DoEvents calls inside the loop
 * let the form repaint and handle input, which is how a stop request can arrive mid-run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.FileOpener;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    #region Accessory cs

    /// <summary>
    /// Stateless helpers apart from StopUpgradingFiles; every member is static and works on the
    /// FamilyFilesDS dataset, WinForms controls and the Revit API.
    /// </summary>
    class FamilyFilesUgrader
    {
        #region PUBLIC METHODS

        /// <summary>
        /// Returns full paths with all *.rvt matches first, then all *.rfa matches. A whitespace or
        /// null folder throws, while a folder that does not exist yields an empty list. Revit
        /// backups such as Door.0001.rfa also match these patterns and are filtered out later in
        /// GetFamilyFilesData.
        /// </summary>
        internal static List<string> GetRevitFiles(string Folder, bool includeSubFolders)
        {
            if (string.IsNullOrWhiteSpace(Folder))
            {
                throw new ArgumentNullException("Folder is null or empty.");
            }

            List<string> Files = new List<string>();

            if (!string.IsNullOrWhiteSpace(Folder) && Directory.Exists(Folder))
            {
                // AllDirectories searches the whole tree under Folder; TopDirectoryOnly searches
                // only the folder itself.
                SearchOption searchOption = (includeSubFolders) ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

                string[] projects = Directory.GetFiles(Folder, "*.rvt", searchOption);
                string[] families = Directory.GetFiles(Folder, "*.rfa", searchOption);

                Files.AddRange(projects);
                Files.AddRange(families);
            }

            return Files;
        }

        /// <summary>
        /// Builds one FamilyFile row per non-backup path, holding the file name, the Revit version
        /// string, the containing folder and whether a same-named .txt catalog sits beside it. A
        /// null list throws; an empty list returns an empty dataset.
        /// </summary>
        internal static FamilyFilesDS GetFamilyFilesData(List<string> FilesList)
        {
            if (FilesList == null)
            {
                throw new ArgumentNullException("File List is null or empty.");
            }

            FamilyFilesDS FilesDS = new FamilyFilesDS();

            // One reader, set to Common.RevitVersion, is created up front and reused for every
            // file in the list.
            Revit.FileReader.RevitFileReadingFunctions revitFileReadingFunctions = new Revit.FileReader.RevitFileReadingFunctions(Common.RevitVersion);

            foreach (string file in FilesList)
            {
                // Backup detection is given only the file name, so it cannot depend on the folder.
                if (!FileOpenerFunctions.IsRevitBackupFile(Path.GetFileName(file)))
                {
                    string fileName = Path.GetFileName(file);
                    string fileLocation = Path.GetDirectoryName(file);
                    bool hasTypeCatalog = FamilyFilesUgrader.HasTypeCatalog(file);

                    string fileVersion = String.Empty;
                    // If the version cannot be read, the row is still added with an empty version
                    // string rather than stopping the scan.
                    try
                    {
                        fileVersion = revitFileReadingFunctions.GetRevitVersion(file).ToString();
                    }
                    catch
                    {
                        //Supressing catch here as its better to not show the user all the individual errors and the program is handling the condition
                    }

                    // The Upgrade column starts false, so nothing is selected for upgrade until
                    // the user ticks rows.
                    FilesDS.FamilyFile.AddFamilyFileRow(false, fileName, fileVersion, fileLocation, hasTypeCatalog);
                }
            }

            // Marks all added rows as unchanged, so later edits such as ticking Upgrade are the
            // only pending changes on the table.
            FilesDS.AcceptChanges();
            return FilesDS;
        }

        /// <summary>
        /// Checks whether a catalog exists beside the file, for example C:\Fam\Door.rfa leads to
        /// C:\Fam\Door.txt. Null or whitespace input returns false instead of throwing.
        /// </summary>
        internal static bool HasTypeCatalog(string FilePath)
        {
            if (string.IsNullOrWhiteSpace(FilePath))
            {
                return false;
            }

            string tcFilePath = Path.Combine(Path.GetDirectoryName(FilePath),
                                           FamilyFilesUgrader.StripRevitExtensionGetCatalogExtension(FilePath));

            return File.Exists(tcFilePath);
        }

        /// <summary>
        /// Returns only a file name with the folder dropped, for example C:\Fam\Door.rfa gives
        /// Door.txt. Callers must combine the result with a directory themselves.
        /// </summary>
        internal static string StripRevitExtensionGetCatalogExtension(string FilePath)
        {
            return Path.GetFileNameWithoutExtension(FilePath) + ".txt";
        }

        /// <summary>
        /// Sets Upgrade to value on every selected grid row and leaves unselected rows untouched.
        /// The grid must be bound to a DataRowView over the FamilyFile table, or the casts throw.
        /// </summary>
        internal static void SelectSelected(DataGridView dg, bool value)
        {
            foreach (DataGridViewRow row in dg.SelectedRows)
            {
                FamilyFilesDS.FamilyFileRow fileRow = (FamilyFilesDS.FamilyFileRow)((DataRowView)row.DataBoundItem).Row;
                if (value)
                {
                    fileRow.Upgrade = true;
                }
                else
                {
                    fileRow.Upgrade = false;
                }
            }
        }

        /// <summary>
        /// Checked by Upgrade before each row; setting it to true ends the loop after the file
        /// currently being processed.
        /// </summary>
        internal static bool StopUpgradingFiles = false;

        /// <summary>
        /// Upgrades every row whose Upgrade flag is set. It returns how many saves succeeded and
        /// the event log it built through its out parameters. The log is set to null when no ticked
        /// row was reached. The progress bar, status label and stop button are shown during the run
        /// and hidden afterwards.
        /// </summary>
        internal static void Upgrade(FamilyFilesDS.FamilyFileDataTable filesDT, string fileNamePrefix, string fileNameSuffix,
                                     string searchFor, string replaceWith, string targetFolder, string rootFolder, bool preserveFolderHierarchy,
                                     bool isBatchUpgrade, bool upgradeTypeCatalogFiles, bool deleteBackupFile, string comments,
                                     ToolStripProgressBar progressBar, ToolStripStatusLabel statusLable, ToolStripSplitButton upgradeButton,
                                     out int upgradedProjableCount, out EventLoggingDSFunctions myEventLogging)
        {
            if (filesDT == null)
            {
                throw new ArgumentNullException("File List is null or empty.");
            }
            // A stop left over from an earlier run would otherwise end this run before its first
            // row.
            StopUpgradingFiles = false;

            // A new log is created on every call, so events from earlier runs are not carried into
            // this one.
            myEventLogging = new EventLoggingDSFunctions(Common.ActivityName, true, false, false);

            bool upgradeActivityStarted = false;

            upgradedProjableCount = 0;

            progressBar.Value = 0;
            progressBar.Visible = true;
            statusLable.Text = "Starting project conversion...";
            upgradeButton.Visible = true;

            //Setup progress bar
            progressBar.Maximum = FamilyFilesUgrader.GetCountOfFilesToBeUpgraded(filesDT);

            Application.DoEvents();

            // The comments text reaches Save or SaveAs only when deleteBackupFile is true;
            // otherwise an empty string is passed.
            if (!deleteBackupFile)
            {
                comments = string.Empty;
            }

            foreach (FamilyFilesDS.FamilyFileRow fileRow in filesDT)
            {
                // Because the check happens only between rows, a stop request never interrupts a
                // file that is part-way through saving.
                if (StopUpgradingFiles)
                {
                    break;
                }

                progressBar.Increment(1);
                Application.DoEvents();

                if (fileRow.Upgrade)
                {
                    //Add a blank line to separate this run from possible previous runs
                    //Only when there is already some data in the log - otherwise results in a blank first line
                    if (myEventLogging.EventLoggingDS.Event.Rows.Count > 0)
                    {
                        myEventLogging.AddEvent(SeverityLevel.Debug, Common.BlankStringMessage);
                    }

                    string logEntry = String.Format("Upgrading file : '{0}'", fileRow.File_Name);
                    myEventLogging.AddEvent(SeverityLevel.Debug, logEntry);

                    string upgradedFileName = Path.GetFileNameWithoutExtension(fileRow.File_Name);
                    if (!string.IsNullOrWhiteSpace(searchFor))
                    {
                        upgradedFileName = upgradedFileName.Replace(searchFor, replaceWith);
                    }
                    upgradedFileName = fileNamePrefix + upgradedFileName + fileNameSuffix;

                    string upgradedFilePath = String.Empty;

                    try
                    {
                        // Set as soon as any ticked row is reached, even if that file later fails,
                        // so the final "no files selected" message appears only when no ticked row
                        // was processed at all.
                        upgradeActivityStarted = true;

                        statusLable.Text = String.Format("Upgrading file {0}", upgradedFileName);
                        Application.DoEvents();

                        //Defaults if overrides are not applicable
                        string fileLocation = fileRow.Location;
                        string fileExtention = Path.GetExtension(fileRow.File_Name);
                        string upgradedFileNameWithExt = upgradedFileName + fileExtention;
                        string originalFileNameWithPath = Path.Combine(fileLocation, fileRow.File_Name);
                        bool isUpgradedFile = false;

                        // Batch mode writes into targetFolder. Otherwise the output goes beside
                        // the source file.
                        if (isBatchUpgrade)
                        {
                            if (preserveFolderHierarchy)
                            {
                                // Keeps the sub-path below rootFolder. For example, root C:\Lib,
                                // location C:\Lib\Doors\Int and target D:\Out give Doors\Int and
                                // then D:\Out\Doors\Int. The leading backslash is removed because
                                // Path.Combine returns the second argument alone when it is
                                // rooted, which would drop targetFolder.
                                string targetFolderStripped = fileRow.Location.Replace(rootFolder, "");

                                if (targetFolderStripped.StartsWith(@"\"))
                                {
                                    targetFolderStripped = targetFolderStripped.Remove(0, 1);
                                }

                                string destinationFolder = Path.Combine(targetFolder, targetFolderStripped);
                                // CreateDirectory does nothing if the folder already exists and
                                // creates any missing parent folders.
                                Directory.CreateDirectory(destinationFolder);

                                upgradedFilePath = Path.Combine(destinationFolder, upgradedFileNameWithExt);
                            }
                            else
                            {
                                upgradedFilePath = Path.Combine(targetFolder, upgradedFileNameWithExt);
                            }

                            // The comparison is an exact string match. If the two paths are equal,
                            // the method returns at once, so the remaining rows are skipped and
                            // the UI reset at the end of the method does not run.
                            if (originalFileNameWithPath != upgradedFilePath)
                            {
                                FamilyFilesUgrader.UpgradeFile(originalFileNameWithPath, upgradedFilePath, false, myEventLogging, comments, out isUpgradedFile);
                                if (isUpgradedFile)
                                {
                                    upgradedProjableCount = upgradedProjableCount + 1;
                                }
                            }

                            else
                            {
                                logEntry = "Cannot save file.  A file cannot be saved to the same location as source.";
                                System.Windows.Forms.MessageBox.Show(logEntry, Common.ActivityName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                myEventLogging.AddEvent(SeverityLevel.Error, logEntry);
                                return;
                            }
                        }
                        else
                        {
                            // With neither prefix nor suffix, the source is saved in place through
                            // UpgradeFile's same-path branch. Otherwise SaveAs writes a renamed
                            // copy beside the source.
                            upgradedFilePath = Path.Combine(fileLocation, upgradedFileNameWithExt);

                            if (string.IsNullOrWhiteSpace(fileNamePrefix) && string.IsNullOrWhiteSpace(fileNameSuffix))
                            {
                                FamilyFilesUgrader.UpgradeFile(originalFileNameWithPath, upgradedFilePath, true, myEventLogging, comments, out isUpgradedFile);
                            }
                            else
                            {
                                FamilyFilesUgrader.UpgradeFile(originalFileNameWithPath, upgradedFilePath, false, myEventLogging, comments, out isUpgradedFile);
                            }

                            if (isUpgradedFile)
                            {
                                upgradedProjableCount = upgradedProjableCount + 1;
                            }
                        }

                        //Upgrade the catalog file, if requested
                        //The repath of a catalog file if its preexisting will happen after as how a type catalog is overwritten is slightly different
                        if (upgradeTypeCatalogFiles && fileRow.Catalog && isBatchUpgrade)
                        {
                            string originalCatalogFile = StripRevitExtensionGetCatalogExtension(Path.Combine(fileRow.Location, fileRow.File_Name));
                            string origianlCatalogFileWithPath = Path.Combine(fileRow.Location, originalCatalogFile);

                            string upgradedCatalogFile = StripRevitExtensionGetCatalogExtension(upgradedFilePath);
                            string upgradedCatalogFileWithPath = Path.Combine(Path.GetDirectoryName(upgradedFilePath), upgradedCatalogFile);

                            // The read-only flag is cleared first because File.Delete throws on a
                            // read-only file.
                            if (File.Exists(upgradedCatalogFileWithPath))
                            {
                                FileInfo file = new FileInfo(upgradedCatalogFileWithPath);
                                file.IsReadOnly = false;
                                File.Delete(upgradedCatalogFileWithPath);
                            }

                            //Avoiding catalog not found errors stopping the upgrade
                            try
                            {
                                // A new catalog reader is built for each file, using the shared
                                // type-catalog application and the current interrupt and
                                // suffix-validation settings.
                                Revit.TypeCatalogDAL.TypeCatalogDALFunctions dal = new Revit.TypeCatalogDAL.TypeCatalogDALFunctions(Common.IgnoreTypeCatalogInterrupts,
                                                                                                                                   Common.UseTypeNameSuffixesForFamilyValidation(true),
                                                                                                                                   Common.GetFamilyTypeCatalogApp().Application.Application);

                                Revit.TypeCatalogDAL.TypeCatalogReadingOptions typeCatalogReadingOptions = new Revit.TypeCatalogDAL.TypeCatalogReadingOptions();
                                // The catalog is read without checking it against the family, so
                                // mismatches between the two do not stop the read.
                                typeCatalogReadingOptions.ValidateAgainstFamilyFile = false;

                                // The DAL is given the original family path, not the catalog path.
                                Revit.TypeCatalogData.TypeCatalogDS typeCatalogDS = dal.LoadTypeCatalogData(Path.Combine(fileRow.Location, fileRow.File_Name), typeCatalogReadingOptions);

                                // The catalog is always written in the format of
                                // Common.MaxKnownVersion, whatever version it was loaded from.
                                dal.SaveTypeCatalogData(typeCatalogDS, upgradedCatalogFileWithPath, Common.MaxKnownVersion);

                                // Only the first FamilyFile row is checked. An older source
                                // version is noted as a Debug event and is not treated as a
                                // failure.
                                if (typeCatalogDS.FamilyFile[0].LoadedForRevitVersion < Common.MaxKnownVersion)
                                {
                                    logEntry = String.Format("This Revit model does not utilize the fully features of this version of Revit.  Only the features available in Revit {0} will be used.", Common.MaxKnownVersion);
                                    myEventLogging.AddEvent(SeverityLevel.Debug, logEntry);
                                }
                            }
                            catch (Exception ex)
                            {
                                logEntry = String.Format("Type catalog file '{0}' could not be upgraded.   An upgraded catalog file will not be created for this model.  The error reported was : {1}", origianlCatalogFileWithPath, ex.Message);
                                myEventLogging.AddEvent(SeverityLevel.Warning, logEntry);

                                //Just copy over the catalog file
                                //When there really is no catalog to copy over, the error above will stop the process
                                File.Copy(origianlCatalogFileWithPath, upgradedCatalogFileWithPath);
                            }
                        }

                        // Reached only when no exception was thrown for this row, and it records
                        // the original path alongside the message.
                        logEntry = string.Format("The file upgrade was successful for the file : '{0}'", upgradedFileName);
                        myEventLogging.AddEvent(SeverityLevel.Debug, logEntry, originalFileNameWithPath);
                    }
                    catch (Exception ex)
                    {
                        string formattedException = string.Format("There was an error converting the file : '{0}'.  The error reported was : {1}",
                                                                   upgradedFileName, ex.Message);
                        myEventLogging.AddEvent(SeverityLevel.Error, formattedException, upgradedFilePath);
                    }

                    // Logged for every ticked row, whether the upgrade succeeded or failed.
                    logEntry = String.Format("Upgrade finished for '{0}'", fileRow.File_Name);
                    myEventLogging.AddEvent(SeverityLevel.Debug, logEntry);
                }
            }

            progressBar.Visible = false;
            statusLable.Text = "Ready";
            upgradeButton.Visible = false;
            Application.DoEvents();

            // The caller must handle a null log when no ticked row was processed.
            if (!upgradeActivityStarted)
            {
                MessageBox.Show("No files were selected for upgrade.", Common.ActivityName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                myEventLogging = null;
            }
        }

        /// <summary>
        /// Opens the file in the family-upgrade Revit session, auditing it if the user setting asks
        /// for that. It saves either over the original or to upgradedFilePath, optionally exports a
        /// preview image, and then closes the document. isUpgradedFile becomes true only after a
        /// save returns; a save that throws leaves it false and passes the exception to the caller.
        /// </summary>
        internal static void UpgradeFile(string originalFileNameWithPath, string upgradedFilePath, bool useSamePath, EventLoggingDSFunctions myEventLogging, string comments, out bool isUpgradedFile)
        {
            isUpgradedFile = false;
            bool isFamilyCorrupt = false;

            bool resaveFamilyInRequestedVersion = true;

            Document doc = Common.GetFamilyUpgradeApp().OpenFamilyFile(originalFileNameWithPath,
                                                                                     true,
                                                                                     UserSettings.Default.AuditFamilyFiles,
                                                                                     out isFamilyCorrupt);

            if (useSamePath)
            {
                // The read-only flag on the source file is cleared so that the in-place save can
                // overwrite it.
                var originalFile = new FileInfo(originalFileNameWithPath);
                originalFile.IsReadOnly = false;

                Common.GetHandleTransmissionDataEventsSupportedVersion(doc).Save(doc, resaveFamilyInRequestedVersion, comments, null, myEventLogging, false, true);
                isUpgradedFile = true;
                // Controlled by UserSettings.Default.DeleteBackupFamilyFiles rather than by any
                // argument. For C:\Fam\Door.rfa the pattern is Door.0*.rfa, which matches files
                // such as Door.0001.rfa. Each match is checked again with IsRevitBackupFile before
                // it is deleted.
                if (UserSettings.Default.DeleteBackupFamilyFiles)
                {
                    string originalFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(originalFileNameWithPath) + ".0*";

                    foreach (string file in System.IO.Directory.GetFiles(Path.GetDirectoryName(originalFileNameWithPath), originalFileNameWithoutExtension + System.IO.Path.GetExtension(originalFileNameWithPath)))
                    {
                        if (FileOpenerFunctions.IsRevitBackupFile(file))
                        {
                            File.Delete(file);
                        }
                    }
                }
            }
            else
            {
                // Any existing file at the target is deleted first, so SaveAs never meets an
                // existing file there.
                if (File.Exists(upgradedFilePath))
                {
                    File.Delete(upgradedFilePath);
                }

                Common.GetHandleTransmissionDataEventsSupportedVersion(doc).SaveAs(doc, upgradedFilePath, true, comments, null, myEventLogging, false, null, resaveFamilyInRequestedVersion, true);
                isUpgradedFile = true;
            }

            // The preview view is exported as a 512-pixel-wide medium-quality JPEG at 72 DPI. The
            // image is named after the upgraded file without its extension and is placed in the
            // upgraded file's folder.
            if (UserSettings.Default.UpdatePreviewImages)
            {
                if (doc.GetDocumentPreviewSettings() != null)
                {
                    ElementId imageViewId = doc.GetDocumentPreviewSettings().PreviewViewId;

                    // With no valid preview view there is nothing to export, so the file is only
                    // logged with a Warning.
                    if (imageViewId != null && imageViewId != ElementId.InvalidElementId)
                    {
                        System.Collections.Generic.IList<Autodesk.Revit.DB.ElementId> viewIdsParameter = new System.Collections.Generic.List<Autodesk.Revit.DB.ElementId>();
                        viewIdsParameter.Add(imageViewId);

                        Autodesk.Revit.DB.ImageExportOptions imgOptions = new Autodesk.Revit.DB.ImageExportOptions();
                        imgOptions.ExportRange = Autodesk.Revit.DB.ExportRange.SetOfViews;
                        imgOptions.SetViewsAndSheets(viewIdsParameter);
                        imgOptions.FilePath = Path.Combine(Path.GetDirectoryName(upgradedFilePath), Path.GetFileNameWithoutExtension(upgradedFilePath));
                        imgOptions.PixelSize = 512;
                        imgOptions.FitDirection = Autodesk.Revit.DB.FitDirectionType.Horizontal;
                        imgOptions.ShadowViewsFileType = Autodesk.Revit.DB.ImageFileType.JPEGMedium;
                        imgOptions.HLRandWFViewsFileType = Autodesk.Revit.DB.ImageFileType.JPEGMedium;
                        imgOptions.ImageResolution = Autodesk.Revit.DB.ImageResolution.DPI_72;
                        imgOptions.ShouldCreateWebSite = false;
                        doc.ExportImage(imgOptions);

                        var message = String.Format("File preview and thumbnail image updated for the file :  {0}", Path.GetFileName(upgradedFilePath));
                        myEventLogging.AddEvent(SeverityLevel.Debug, message, Path.GetFileName(upgradedFilePath));
                    }
                    else
                    {
                        var message = String.Format("File preview and thumbnail image could not be updated for the file :  {0}.  It is likely the preview image does not exist on the upgraded family and needs creation by the user.", Path.GetFileNameWithoutExtension(upgradedFilePath));
                        myEventLogging.AddEvent(SeverityLevel.Warning, message, Path.GetFileNameWithoutExtension(upgradedFilePath));
                    }
                }
                else
                {
                    var message = String.Format("File preview and thumbnail image could not be updated for the file :  {0}.  It is likely the preview image does not exist on the upgraded family and needs creation by the user.", Path.GetFileNameWithoutExtension(upgradedFilePath));
                    myEventLogging.AddEvent(SeverityLevel.Warning, message, Path.GetFileNameWithoutExtension(upgradedFilePath));
                }
            }

            // The document is closed without saving, because every path that reaches this line has
            // already saved it.
            doc.Close(false);
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Counts the rows whose Upgrade flag is true; a null table counts as zero.
        /// </summary>
        internal static int GetCountOfFilesToBeUpgraded(FamilyFilesDS.FamilyFileDataTable filesDT)
        {
            if (filesDT == null)
            {
                return 0;
            }

            int countUFFiles = 0;
            foreach (FamilyFilesDS.FamilyFileRow dr in filesDT)
            {
                if (dr.Upgrade)
                {
                    countUFFiles++;
                }
            }
            return countUFFiles;
        }

        #endregion
    }

    #region Custom EventArgs class

    /// <summary>
    /// Carries progress data: Cancel can be set from anywhere, while Progress and Message can be
    /// set only within this assembly.
    /// </summary>
    class ProgressEventArgs : EventArgs
    {
        private bool _cancel = false;
        private int _progress = 0;
        private string message = string.Empty;

        /// <summary>
        /// Sets the same defaults as the field initializers: not cancelled, zero progress and an
        /// empty message.
        /// </summary>
        internal ProgressEventArgs()
        {
            this.Cancel = false;
            this.Progress = 0;
            this.Message = string.Empty;
        }

        #region Constructors, Properties and Methods

        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        public int Progress
        {
            get { return _progress; }
            internal set { _progress = value; }
        }

        public string Message
        {
            get { return message; }
            internal set { message = value; }
        }

        #endregion
    }

    #endregion

    #endregion
}
