/*
 * Opens Revit family, project, template and workshared files through the Revit API, running its
 * own checks before Revit is asked to open anything. Each constructor validates a key and a
 * version, stores the application references and builds one TaskDialogProcessor, which the open
 * methods start only for silent opens and stop after every attempt. The public project methods
 * first confirm the file kind through the reader from Common.GetReadingFunctions(). They then
 * build OpenOptions with the workset configuration, audit and detach settings and pass them to
 * OpenRevitDocument. That method checks for an already-open document, a duplicate file name, the
 * path length, existence, the read-only attribute and the file version, then opens the file either
 * activated or in the background. Workset names are turned into ids by reading the file's user
 * workset previews before opening, and the create-local methods write a new local copy and then
 * call the matching open-local method on it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.TaskDialogTools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FileOpener
{
    /// <summary>
    /// Holds the two Revit application references and the dialog processor that every open method
    /// shares. An instance is usable only after a constructor has stored revitApplication and run
    /// SetupTaskDialogProcessor, because the open paths dereference both without re-creating them.
    /// </summary>
    public class FileOpenerFunctions
    {
        /// <summary>
        /// Built once by SetupTaskDialogProcessor and reused by every open call. OpenRevitDocument
        /// and OpenBIM360ProjectFile call StartMonitoring only when openFileSilently is true, but
        /// they call StopMonitoring after every attempt, whether it succeeds or throws.
        /// </summary>
        private TaskDialogProcessor taskDialogProcessor;
        /// <summary>
        /// Set only by the two constructors that receive a UIApplication and left null by the
        /// Application-only constructors. When it is null, OpenRevitDocument throws its own
        /// exception for any request that asks for the opened document to be activated.
        /// </summary>
        private UIApplication revitUIApplication;
        /// <summary>
        /// Assigned by all four constructors, either directly or taken from the UIApplication. Its
        /// Documents collection drives the already-open and duplicate-name scans, and its
        /// VersionNumber is the version that file versions are compared against.
        /// </summary>
        private Autodesk.Revit.ApplicationServices.Application revitApplication;

        /// <summary>
        /// Checks the key with ValidateFirstTag before anything else, then checks the running
        /// application's version through the UIApplication. A null UIApplication throws
        /// ArgumentNullException after the key check but before the version check, because the
        /// version check needs its Application property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public FileOpenerFunctions(string authorizationKey, string taskDialogSettingsFileName, UIApplication revitUIApplication)
        {
            Common.ValidateFirstTag(authorizationKey);

            if (revitUIApplication is null)
            {
                throw new ArgumentNullException(nameof(revitUIApplication));
            }

            Common.ValidateVersion(revitUIApplication.Application);

            this.revitUIApplication = revitUIApplication;
            // Takes revitApplication from the UIApplication, so this construction path still has
            // the Application reference that the open-document scans and the version comparison
            // use.
            revitApplication = revitUIApplication.Application;
            // Passing null as the Application makes SetupTaskDialogProcessor choose the
            // UIApplication overload of the processor and look for an active UI document.
            SetupTaskDialogProcessor(taskDialogSettingsFileName, revitUIApplication, null);
        }

        /// <summary>
        /// Follows the same sequence as the UIApplication constructor but keeps only the
        /// Application and leaves revitUIApplication null. Background opens work from an instance
        /// built this way; any open that asks for activation reaches the UIApplication check in
        /// OpenRevitDocument and throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public FileOpenerFunctions(string authorizationKey, string taskDialogSettingsFileName, Autodesk.Revit.ApplicationServices.Application revitApplication)
        {
            Common.ValidateFirstTag(authorizationKey);

            if (revitApplication is null)
            {
                throw new ArgumentNullException(nameof(revitApplication));
            }

            Common.ValidateVersion(revitApplication);

            this.revitApplication = revitApplication;
            // Without a UIApplication, SetupTaskDialogProcessor cannot find an active document, so
            // it builds the processor from the Application with a null document.
            SetupTaskDialogProcessor(taskDialogSettingsFileName, null, revitApplication);
        }


        /// <summary>
        /// Uses ValidateSecondTag instead of ValidateFirstTag and checks the version of the
        /// supplied document rather than the version of the application. A null UIApplication is
        /// still rejected, but only after the key has been checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileOpenerFunctions(string authorizationKey,
                                   Autodesk.Revit.DB.Document document,
                                   string taskDialogSettingsFileName,
                                   UIApplication revitUIApplication)
        {
            Common.ValidateSecondTag(authorizationKey);

            // A null document is accepted and simply skips the version check. Only a non-null
            // document is passed to ValidateVersion, so with a null document no version is checked
            // during construction.
            if(document is not null)
            {
                Common.ValidateVersion(document);
            }

            if (revitUIApplication is null)
            {
                throw new ArgumentNullException(nameof(revitUIApplication));
            }

            this.revitUIApplication = revitUIApplication;
            revitApplication = revitUIApplication.Application;
            SetupTaskDialogProcessor(taskDialogSettingsFileName, revitUIApplication, null);
        }

        /// <summary>
        /// Document-based counterpart of the Application-only constructor: the key goes through
        /// ValidateSecondTag, the optional document goes through the version check, and then only
        /// revitApplication is stored, leaving activation unavailable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileOpenerFunctions(string authorizationKey,
                                   Autodesk.Revit.DB.Document document,
                                   string taskDialogSettingsFileName,
                                   Autodesk.Revit.ApplicationServices.Application revitApplication)
        {
            Common.ValidateSecondTag(authorizationKey);

            if (document is not null)
            {
                Common.ValidateVersion(document);
            }

            if (revitApplication is null)
            {
                throw new ArgumentNullException(nameof(revitApplication));
            }

            this.revitApplication = revitApplication;
            SetupTaskDialogProcessor(taskDialogSettingsFileName, null, revitApplication);
        }

        /// <summary>
        /// Chooses between the two TaskDialogProcessor constructors according to which application
        /// reference is non-null. Every constructor in this class passes exactly one non-null
        /// reference, and a UIApplication would take precedence if both were supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupTaskDialogProcessor(string taskDialogSettingsFileName,
                                              UIApplication revitUIApplication,
                                              Autodesk.Revit.ApplicationServices.Application revitApplication)
        {
            // Ten TaskDialogAction entries are built, each with an identifier, a null second
            // argument and a label. The whole list is passed unchanged to whichever processor
            // constructor runs below.
            List<TaskDialogAction> actions = new List<TaskDialogAction>();

            actions.Add(new TaskDialogAction("YesToAll", null, "Yes to all files"));
            actions.Add(new TaskDialogAction("NoToAll", null, "No to all files"));
            actions.Add(new TaskDialogAction("RetryToAll", null, "Yes to all files"));
            actions.Add(new TaskDialogAction("AbortToAll", null, "Abort to all files"));
            actions.Add(new TaskDialogAction("Yes", null, "Yes to this file"));
            actions.Add(new TaskDialogAction("No", null, "No to this file"));
            actions.Add(new TaskDialogAction("Yes", null, "Retry this file"));
            actions.Add(new TaskDialogAction("Retry", null, "Abort this file"));
            actions.Add(new TaskDialogAction("Abort", null, "Yes to all files"));
            actions.Add(new TaskDialogAction("Cancel", null, "No to this file"));

            // The document stays null unless a UIApplication with an active UI document that has a
            // Document is present. The Application-only path therefore always hands the processor
            // a null document.
            Autodesk.Revit.DB.Document document = null;
            // The chain is tested link by link because ActiveUIDocument can be null when no
            // document is active in the UI, and reading Document from it would then throw.
            if(revitUIApplication is not null && 
               revitUIApplication.ActiveUIDocument is not null && 
               revitUIApplication.ActiveUIDocument.Document is not null)
            {
                document = revitUIApplication.ActiveUIDocument.Document;
            }

            if(revitUIApplication is not null)
            {
                // The UIApplication overload receives null for its Application argument. The
                // opener tag, the settings file name, the false flag and the action list are the
                // same values the other overload receives.
                taskDialogProcessor = new TaskDialogProcessor(Common.GetOpenerTag(), 
                                                              document, 
                                                              null, 
                                                              revitUIApplication, 
                                                              taskDialogSettingsFileName, 
                                                              false, 
                                                              actions);
                // Without this return, the Application overload below would also run and replace
                // the processor that was just built.
                return;
            }
            // Reached only when no UIApplication was given. It uses the same tag, document,
            // settings file, flag and actions, but passes the bare Application in place of the
            // UIApplication.
            taskDialogProcessor = new TaskDialogProcessor(Common.GetOpenerTag(),
                                                          document,
                                                          revitApplication,
                                                          taskDialogSettingsFileName,
                                                          false,
                                                          actions);
        }

        /// <summary>
        /// Classifies a name purely as a string; nothing is read from disk, so a name whose file
        /// does not exist can still be classified. A name with no extension makes Path.GetExtension
        /// return an empty string, and Substring(1) then throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsRevitBackupFile(string fileName)
        {
            // The extension is compared without its leading dot and upper-cased, so "name.0001.rvt"
            // yields "RVT". Only the four listed extensions can count as a backup; anything else
            // returns false before the name is examined.
            string ext = Path.GetExtension(fileName).ToUpperInvariant().Substring(1);
            // Comparing against the upper-cased value makes the test case-insensitive, so '.rvt',
            // '.Rvt' and '.RVT' are treated the same way.
            if (ext != "RVT" && ext != "RFA" && ext != "RTE" && ext != "RFT")
            {
                return false;
            }
            // int.TryParse accepts a leading sign and surrounding whitespace, so 'Tower.-001.rfa'
            // and 'Tower. 001.rft' also count as backups, while 'Tower.v001.rvt' does not, because
            // 'v001' fails to parse.
            string leftOfExt = Path.GetFileNameWithoutExtension(fileName);
            // The name left of the extension must end in a dot followed by four characters that
            // parse as an integer, with at least one character before that dot. For
            // "Tower.0042.rvt" the extension is "RVT" and the remainder is "Tower.0042": the
            // character five from the end is ".", and "0042" parses, so the result is true. For
            // "Tower.rvt" the remainder is "Tower", which is not longer than five characters, so
            // the result is false.
            if (leftOfExt.Length > 5 && leftOfExt.Substring(leftOfExt.Length - 5, 1) == "." && int.TryParse(leftOfExt.Substring(leftOfExt.Length - 4), out int crap))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens a Revit family from its file.
        /// </summary>
        /// <remarks>
        /// It is important to know that while the Document is returned on success, it has not yet been activated like you would normally expect.  
        /// 
        /// Please also note, Revit seems to lock family files which have been loaded into a Revit project, so even _if_ you can get the Document for an already-open family file, the actual instance in the project may have been locked and may not be savable to the actual file (and concurrency may cause problems).
        /// </remarks>
        /// <param name="fullFileName">The full path to the file to be opened</param>
        /// <param name="canBeReadOnly">If true, we won't check if a file has been set to read-only; this passes through to Revit's check if it can be opened in read-only mode.  If you just need Revit to check, then pass true.  If your application has their own check for read-only file status with a way you would prefer to get input from the user, then set this to false.</param>
        /// <param name="openWithAudit">If true, Family files will be opened with the Audit check; this fixes any invalid things that are found, but takes several times longer.</param>
        /// <param name="documentWasAlreadyOpen">Returns true if the family file has already been opened by Revit, in which case it isn't opened again</param>
        /// <returns>The opened Document on success; the already-opened Document variable if the file was already open and documentWasAlreadyOpen is true</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenFamilyFile(string fullFileName,
                                                         bool canBeReadOnly,
                                                         bool openWithAudit,
                                                         out bool documentWasAlreadyOpen)
        {
            Autodesk.Revit.DB.Document openedDocument = null;
            // Cleared at the start so that every normal return reports false unless the
            // already-open branch below sets it to true.
            documentWasAlreadyOpen = false;

            // A blank or whitespace-only name throws a plain Exception here, unlike the project
            // methods, which throw ArgumentNullException for the same input.
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new Exception("The full file name of the Revit family file to be opened was null, empty, or blank.");
            }

            // Trimming once means the extension test, the open-document scans, the disk checks and
            // the Revit model path all use the same string. For example, ' C:\Lib\Door.rfa '
            // becomes 'C:\Lib\Door.rfa'.
            string cleanedFullFileName = fullFileName.Trim();
            // Only family (.rfa) and family template (.rft) names pass, compared without regard to
            // case. Project and template names go through OpenRevitDocument instead, which accepts
            // .rvt and .rte.
            if (!cleanedFullFileName.EndsWith(".rfa", StringComparison.InvariantCultureIgnoreCase) && 
                !cleanedFullFileName.EndsWith(".rft", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new Exception($"The file '{cleanedFullFileName}' does not end in either '.rfa' or '.rft'.");
            }

            // Both scans need the application's Documents collection, so they run only when
            // revitApplication is set.
            if (this.revitApplication is not null)
            {
                // An exact, case-insensitive match on the full path returns the already-open
                // Document and sets the out flag. This happens before the file is looked for on
                // disk, so a document still open in Revit is returned even if its file has since
                // been removed.
                foreach (Autodesk.Revit.DB.Document openDocument in this.revitApplication.Documents)
                {
                    if (openDocument.PathName.Equals(cleanedFullFileName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        documentWasAlreadyOpen = true;
                        return openDocument;
                    }
                }
                // A second pass compares file names without their folders. Opening C:\A\Door.rfa
                // while C:\B\Door.rfa is open throws, so this method never opens a second document
                // with the same file name. An unsaved document has an empty PathName and an empty
                // file name, which never matches.
                string fileNameWithoutDirs = System.IO.Path.GetFileName(cleanedFullFileName);
                foreach (Autodesk.Revit.DB.Document openDocument in this.revitApplication.Documents)
                {
                    if (System.IO.Path.GetFileName(openDocument.PathName).Equals(fileNameWithoutDirs, StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new Exception($"The specified file '{cleanedFullFileName}' to be opened has the same name as a file which is already open '{openDocument.PathName}'.");
                    }
                }
            }

            // Existence is tested before length here, while OpenRevitDocument tests length first.
            // A path that is both missing and longer than 255 characters therefore reports a
            // different error from each method.
            if (!System.IO.File.Exists(cleanedFullFileName))
            {
                throw new Exception($"The specified file '{cleanedFullFileName}' does not exist.");
            }
            // The limit is counted on the trimmed full path, so a 256-character path is rejected
            // even if the file exists.
            if(cleanedFullFileName.Length > 255)
            {
                throw new Exception($"The specified file '{cleanedFullFileName}' has a full path which is longer than the maximum allowable length of {255} characters.");
            }
            // When canBeReadOnly is false, a file with the read-only attribute throws here. When
            // it is true, the attribute is ignored and Revit's own open decides what happens.
            if(!canBeReadOnly && new System.IO.FileInfo(cleanedFullFileName).IsReadOnly)
            {
                throw new Exception($"The specified file '{cleanedFullFileName}' has been set to read-only.");
            }

            // Starts at 0, so a failed version read lets the comparison below pass: 0 is not
            // greater than any application version of zero or more.
            decimal fileRevitVersion = 0.0M;
            try
            {
                fileRevitVersion = Common.GetReadingFunctions().GetRevitVersion(cleanedFullFileName);
            }
            catch
            {
                //Don't care, not authorized
            }

            decimal applicationRevitVersion = 0.0M;
            if (this.revitApplication is not null)
            {
                // The result of TryParse is not checked. If VersionNumber does not parse,
                // applicationRevitVersion stays 0, and any file whose version was read, such as
                // 2022, is then reported as newer than the application.
                decimal.TryParse(this.revitApplication.VersionNumber, out applicationRevitVersion);
            }

            // Example: a file read as 2024 in an application reporting '2023' throws here before
            // Revit is asked to open it, while a 2023 file in a 2024 application continues to the
            // open.
            if(fileRevitVersion > applicationRevitVersion)
            {
                throw new Exception($"The specified file '{cleanedFullFileName}' is a Revit version of {fileRevitVersion} while the current Revit application is a lower version of {applicationRevitVersion}.");
            }

            // The family is opened in the background through Application.OpenDocumentFile, so the
            // returned Document is not activated in the UI. AllowOpeningLocalByWrongUser is forced
            // to true, and the catch only rethrows, keeping the original stack trace.
            try
            {
                var modelPath = ConvertFullFileNameToModelPath(cleanedFullFileName);
                var openOptions = new Autodesk.Revit.DB.OpenOptions();
                openOptions.Audit = openWithAudit;
                openOptions.AllowOpeningLocalByWrongUser = true;
                openedDocument = this.revitApplication.OpenDocumentFile(modelPath, openOptions);
            }
            catch
            {
                throw;
            }

            return openedDocument;
        }

        /// <summary>
        /// Opens a single-user project file.
        /// </summary>
        /// <remarks>
        /// Before opening the file, it is checked if the specified file is a single-user project file, if it exists, 
        /// and if it has already been opened by Revit.  If a file with the same name but in another directory is 
        /// already open, an exception is raised.
        /// </remarks>
        /// <param name="fullFileName">The full path and file name of the project file.</param>
        /// <param name="openFileSilently">Indicates if Revit's dialogs shown while opening the file should be 
        /// answered automatically.</param>
        /// <param name="activateDocumentAfterOpening">Indicates if after the file has been opened, Revit should 
        /// activate the opened Document as the one the user will be interacting with.</param>
        /// <param name="canBeReadOnly">If true, we won't check if a file has been set to read-only; this passes 
        /// through to Revit's check if it can be opened in read-only mode.  If you just need Revit to check, then pass true.  
        /// If your application has their own check for read-only file status with a way you would prefer to get 
        /// input from the user, then set this to false.  If set to false, and the file is read-only, then this 
        /// function will throw an exception.</param>
        /// <param name="openWithAudit">If true, the project file will be opened with the Audit check; this fixes 
        /// any invalid things that are found, but takes several times longer.</param>
        /// <param name="documentWasAlreadyOpen">True if the same document was already open in Revit.</param>
        /// <returns>If successful, returns the Document.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenSingleUserProjectFile(string fullFileName,
                                                             bool openFileSilently,
                                                             bool activateDocumentAfterOpening,
                                                             bool canBeReadOnly,
                                                             bool openWithAudit,
                                                             out bool documentWasAlreadyOpen)
        {
            documentWasAlreadyOpen = false;

            // A null, empty or whitespace-only name throws ArgumentNullException, even when the
            // string itself is not null.
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }

            //Clean up some data and initialize some variables
            string cleanedFullFileName = fullFileName.Trim();
            // Collects the failure from either branch of the check below, so that one throw
            // reports it. An empty string means the file passed.
            string exceptionMessage = string.Empty;

            //Check if the file is actually a single-user project file
            try
            {
                // Asks the reader whether the trimmed file is single-user. If the reader throws,
                // the failure becomes a plain Exception carrying only the message text, and the
                // original exception is not attached as an inner exception.
                if (!Common.GetReadingFunctions().IsSingleUserProjectFile(cleanedFullFileName))
                {
                    exceptionMessage = $"The specified file '{cleanedFullFileName}' is not a Revit Single-User project file.";
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = $"The specified file '{cleanedFullFileName}' could not be opened as a Single-User project file, due to the exception: {ex.Message}";
            }
            if (exceptionMessage.Length > 0)
            {
                throw new Exception(exceptionMessage);
            }

            // Only Audit is set. The workset configuration, the detach option and
            // AllowOpeningLocalByWrongUser all keep the defaults of a new OpenOptions.
            var openOptions = new Autodesk.Revit.DB.OpenOptions();
            openOptions.Audit = openWithAudit;

            // The remaining checks, in order extension, already-open, duplicate name, length,
            // existence, read-only and version, and then the open itself, all take place in
            // OpenRevitDocument.
            return OpenRevitDocument(cleanedFullFileName,
                                     openFileSilently,
                                     activateDocumentAfterOpening,
                                     canBeReadOnly,
                                     openOptions,
                                     out documentWasAlreadyOpen);
        }

        /// <summary>
        /// Opens a model given as a ModelPath, so none of the disk, name or version checks made for
        /// local paths apply. The model is always opened and activated through revitUIApplication
        /// with a new OpenOptions that has its default settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenBIM360ProjectFile(Autodesk.Revit.DB.ModelPath modelPath,
                                                                bool openFileSilently,
                                                                bool openWithAudit)
        {
            Autodesk.Revit.DB.OpenOptions openOptions = new Autodesk.Revit.DB.OpenOptions();
            Autodesk.Revit.DB.Document returnDocument = null;
            // Monitoring starts only for silent opens. The third OpenAndActivateDocument argument,
            // Revit's detachAndPrompt flag, is the negation of openFileSilently, so it is true
            // only when the open is not silent.
            if (openFileSilently)
            {
                taskDialogProcessor.StartMonitoring();
            }

            try
            {
                returnDocument = this.revitUIApplication.OpenAndActivateDocument(modelPath, openOptions, !openFileSilently).Document;
                taskDialogProcessor.StopMonitoring();
            }
            catch
            {
                throw;
            }
            finally
            {
                // StopMonitoring runs here after both success and failure, so an open that throws
                // does not leave the processor monitoring. It is also called when monitoring was
                // never started.
                taskDialogProcessor.StopMonitoring();
            }

            return returnDocument;
        }

        /// <summary>
        /// Opens a workshared project file that has been moved, meaning the Central Model 
        /// path is pointing to a different file than the pathname of the file itself.
        /// The file is opened detached from its central model while preserving its worksets, and 
        /// can then be resaved in place as a new central file.
        /// </summary>
        /// <remarks>
        /// Before opening the file, it is checked that the file is workshared and that its Central Model 
        /// path does not point to the file itself.
        /// </remarks>
        /// <param name="fullFileName">The full path and file name of the project file.</param>
        /// <param name="openFileSilently">Indicates if Revit's dialogs shown while opening the file should be 
        /// answered automatically.</param>
        /// <param name="activateDocumentAfterOpening">Indicates if after the file has been opened, Revit 
        /// should activate the opened Document as the one the user will be interacting with.</param>
        /// <param name="openWithAudit">If true, project files will be opened with the Audit check; this fixes any 
        /// invalid things that are found, but takes several times longer.</param>
        /// <param name="autoResave">If true, the opened file is saved in place as a central file; the file 
        /// must then not be read-only.</param>
        /// <param name="documentWasAlreadyOpen">True if the same document was already open in Revit.</param>
        /// <returns>The opened document or the document which is already open.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenMovedCentralFileAsNewCentralFile(string fullFileName, 
                                                                        bool openFileSilently, 
                                                                        bool activateDocumentAfterOpening,
                                                                        bool openWithAudit,
                                                                        bool autoResave,
                                                                        out bool documentWasAlreadyOpen)
        {
            Autodesk.Revit.DB.Document openedDocument = null;
            documentWasAlreadyOpen = false;

            //Argument null/blank checks
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }

            //Clean up some data and initialize some variables
            string cleanedFullFileName = fullFileName.Trim();
            // Rejects files that are not workshared and central files whose stored central path is
            // the file's own path. Only a moved central file or a local file gets past this point.
            CheckPerformOperationOnFileStandardChecks(cleanedFullFileName);

            var openOptions = new Autodesk.Revit.DB.OpenOptions();
            // DetachAndPreserveWorksets opens the file detached from its old central while keeping
            // its worksets. The SaveAsCentral resave below then turns it into a new central model
            // at the same path.
            openOptions.DetachFromCentralOption = Autodesk.Revit.DB.DetachFromCentralOption.DetachAndPreserveWorksets;
            openOptions.AllowOpeningLocalByWrongUser = true;
            openOptions.Audit = openWithAudit;

            // A resave needs a writable file. With autoResave set, canBeReadOnly becomes false, so
            // OpenRevitDocument rejects a read-only file before Revit opens it, instead of the
            // failure appearing later at SaveAs.
            bool canBeReadOnly = true;
            if(autoResave)
            {
                canBeReadOnly = false;
            }

            // If the file was already open, the existing Document comes back with
            // documentWasAlreadyOpen set to true, and that document is the one the resave below
            // writes out.
            openedDocument = OpenRevitDocument(cleanedFullFileName,
                                               openFileSilently,
                                               activateDocumentAfterOpening,
                                               canBeReadOnly,
                                               openOptions,
                                               out documentWasAlreadyOpen);

            if(autoResave)
            {
                //This resave here is done to work-around a bug in Revit, where opening a file that has a worksharing files whose path has changed 
                //results in lots of Warnings that items and files couldn't be found when Revit is trying to figure out the dependents of the new 
                //file.  Therefore, we do a resave (in place) afterwards, which clears up all the warnings.
                var saveOptions = new Autodesk.Revit.DB.SaveAsOptions();
                // The save target is the very file that was opened, so overwriting must be allowed
                // for the in-place resave to write over it.
                saveOptions.OverwriteExistingFile = true;
                saveOptions.Compact = true; //true or false probably doesn't matter on a central file save, but why not
                var wsSaveOptions = new Autodesk.Revit.DB.WorksharingSaveAsOptions();
                // After a SaveAsCentral in place, the file's stored central path matches its own
                // path. CheckPerformOperationOnFileStandardChecks will therefore reject a later
                // call to this method on the same file.
                wsSaveOptions.SaveAsCentral = true;
                saveOptions.SetWorksharingOptions(wsSaveOptions);
                // The trimmed name is used, so the save writes to exactly the path that
                // OpenRevitDocument opened and compared.
                openedDocument.SaveAs(cleanedFullFileName, saveOptions);
            }

            return openedDocument;
        }

        /// <summary>
        /// Follows the same flow as OpenMovedCentralFileAsNewCentralFile but uses
        /// DetachAndDiscardWorksets, so the opened document has no worksets. The optional resave
        /// then writes a file without worksharing over the original.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenMovedCentralFileAsNewSingleUserProject(string fullFileName, 
                                                                              bool openFileSilently, 
                                                                              bool activateDocumentAfterOpening,
                                                                              bool openWithAudit, 
                                                                              bool autoResave,
                                                                              out bool documentWasAlreadyOpen)
        {
            Autodesk.Revit.DB.Document openedDocument = null;
            documentWasAlreadyOpen = false;

            //Argument null/blank checks
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }

            //Clean up some data and initialize some variables
            string cleanedFullFileName = fullFileName.Trim();
            CheckPerformOperationOnFileStandardChecks(cleanedFullFileName);

            var openOptions = new Autodesk.Revit.DB.OpenOptions();
            // Discarding worksets here is why the resave below sets no worksharing options: no
            // worksets remain to save as a central model.
            openOptions.DetachFromCentralOption = Autodesk.Revit.DB.DetachFromCentralOption.DetachAndDiscardWorksets;
            openOptions.AllowOpeningLocalByWrongUser = true;
            openOptions.Audit = openWithAudit;

            bool canBeReadOnly = true;
            if (autoResave)
            {
                canBeReadOnly = false;
            }

            openedDocument = OpenRevitDocument(cleanedFullFileName,
                                               openFileSilently,
                                               activateDocumentAfterOpening,
                                               canBeReadOnly,
                                               openOptions,
                                               out documentWasAlreadyOpen);

            if(autoResave)
            {
                //This resave here is done to work-around a bug in Revit, where opening a file that has a worksharing files whose path has changed 
                //results in lots of Warnings that items and files couldn't be found when Revit is trying to figure out the dependents of the new 
                //file.  Therefore, we do a resave (in place) afterwards, which clears up all the warnings.
                var saveOptions = new Autodesk.Revit.DB.SaveAsOptions();
                saveOptions.OverwriteExistingFile = true;
                saveOptions.Compact = true; //true or false probably doesn't matter on a central file save, but why not
                // Overwrites the opened path in place. The file's read-only attribute has already
                // been checked before the open, because autoResave turned off canBeReadOnly.
                openedDocument.SaveAs(cleanedFullFileName, saveOptions);
            }

            return openedDocument;
        }

        /// <summary>
        /// Confirms that the file is a central model and resolves the requested workset names to
        /// ids by reading the file without opening it. It then applies the chosen existence rule
        /// and opens the file with only those worksets open. A rule failure does not throw: the
        /// method returns null with worksetRuleException set, so callers must check both the result
        /// and that out value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenCentralFileDirectlyOpeningSpecificWorksets(string fullFileName, 
                                                                                 bool openFileSilently,
                                                                                 bool activateDocumentAfterOpening,
                                                                                 bool canBeReadOnly,
                                                                                 bool openWithAudit,
                                                                                 List<string> onlyOpenWorksetNames,
                                                                                 OpenSpecificWorksetRequirements openSpecificWorksetRequirements,
                                                                                 out List<string> worksetNamesFound, 
                                                                                 out List<string> worksetNamesNotFound,
                                                                                 out Exception worksetRuleException,
                                                                                 out bool documentWasAlreadyOpen,
                                                                                 DetachFromCentralOption detachFromCentralOption = Autodesk.Revit.DB.DetachFromCentralOption.DoNotDetach)
        {
            Autodesk.Revit.DB.Document openedDocument = null;
            worksetRuleException = null;
            documentWasAlreadyOpen = false;
            worksetNamesFound = new List<string>();
            // The out lists start empty and stay empty when no names are requested. When names are
            // given, they are replaced by the lookup results before any rule can return.
            worksetNamesNotFound = new List<string>();

            //Argument null/blank checks
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }

            //Clean up some data and initialize some variables
            string cleanedFullFileName = fullFileName.Trim();
            string exceptionMessage = string.Empty;

            //Check if the file is actually a central file
            try
            {
                // A reader exception is folded into exceptionMessage, so 'not a central file' and
                // 'could not be read' both leave through the same plain Exception.
                if (!Common.GetReadingFunctions().IsCentralProjectFile(cleanedFullFileName))
                {
                    exceptionMessage = $"The specified file '{cleanedFullFileName}' is not a Revit Central Model project file.";
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = $"The specified file '{cleanedFullFileName}' could not be opened as a Central Model project file, due to the exception: {ex.Message}";
            }
            if (exceptionMessage.Length > 0)
            {
                throw new Exception(exceptionMessage);
            }

            IList<Autodesk.Revit.DB.WorksetId> openWorksetIds = null;
            // A null or empty name list skips the lookup and the rules. openWorksetIds then stays
            // null, and the configuration below opens no worksets.
            if(onlyOpenWorksetNames is not null && onlyOpenWorksetNames.Count > 0)
            {
                // Matching uses List.Contains, an exact, case-sensitive comparison, so 'mep' does
                // not find a workset named 'MEP'. Found names come back in the file's workset
                // order, not in the order they were requested.
                openWorksetIds = GetWorksetIdsFromWorksetNames(cleanedFullFileName, onlyOpenWorksetNames, out worksetNamesFound);
                // Example: requested ['Arch', 'MEP'] against a file whose only user workset is
                // 'Arch' gives found ['Arch'] and not found ['MEP'].
                worksetNamesNotFound = GetMissingWorksetNames(onlyOpenWorksetNames, worksetNamesFound);
                // Any requirement value other than the two cases below, Unknown included, applies
                // no rule, and the file opens with whatever was found, which may be nothing.
                switch(openSpecificWorksetRequirements)
                {
                    case OpenSpecificWorksetRequirements.AllSpecifiedWorksetsMustExist:
                        // Continuing the example: 1 id for 2 requested names, so the message lists
                        // the missing 'MEP' and null is returned without the file being opened.
                        if(openWorksetIds.Count < onlyOpenWorksetNames.Count)
                        {
                            string missingNames = GetMissingWorksetNamesString(onlyOpenWorksetNames, worksetNamesFound);
                            string exceptionText = $"The specified file '{cleanedFullFileName}' does not contain all of the workset names '{missingNames}'.";
                            worksetRuleException = new Exception(exceptionText);
                            return openedDocument;
                        }
                        break;
                    case OpenSpecificWorksetRequirements.AtLeastOneSpecifiedWorksetMustExist:
                        // When nothing is found, every requested name is missing, so the
                        // one-argument helper lists all the non-blank requested names.
                        if(openWorksetIds.Count == 0)
                        {
                            string missingNames = GetMissingWorksetNamesString(onlyOpenWorksetNames);
                            string exceptionText = $"Could not find any of the workset names '{missingNames}' in the file '{cleanedFullFileName}'.";
                            worksetRuleException = new Exception(exceptionText);
                            return openedDocument;
                        }
                        break;
                }
            }

            var openOptions = new Autodesk.Revit.DB.OpenOptions();
            // CloseAllWorksets is the starting point, and only the matched ids are then opened.
            // With no ids, every user workset stays closed.
            var worksetConfiguration = new Autodesk.Revit.DB.WorksetConfiguration(Autodesk.Revit.DB.WorksetConfigurationOption.CloseAllWorksets);
            if(openWorksetIds is not null && openWorksetIds.Count > 0)
            {
                worksetConfiguration.Open(openWorksetIds);
            }
            openOptions.SetOpenWorksetsConfiguration(worksetConfiguration);
            openOptions.Audit = openWithAudit;
            // Opening a local file made by another user is always allowed here, whereas the
            // local-file methods take this setting as a parameter.
            openOptions.AllowOpeningLocalByWrongUser = true;
            // The caller's detach option is passed straight through. With the default DoNotDetach,
            // the document stays attached to its central model.
            openOptions.DetachFromCentralOption = detachFromCentralOption;

            openedDocument = OpenRevitDocument(cleanedFullFileName, 
                                               openFileSilently, 
                                               activateDocumentAfterOpening, 
                                               canBeReadOnly,
                                               openOptions,
                                               out documentWasAlreadyOpen);

            return openedDocument;
        }

        /// <summary>
        /// Delegates with a null name list and Unknown, so the lookup and the rules are skipped and
        /// the central file opens with all worksets closed. The workset out values are discarded
        /// here, and no rule exception can arise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenCentralFileDirectlyOpeningNoWorksets(string fullFileName,
                                                                                    bool openFileSilently,
                                                                                    bool activateDocumentAfterOpening,
                                                                                    bool canBeReadOnly,
                                                                                    bool openWithAudit,
                                                                                    out bool documentWasAlreadyOpen,
                                                                                    DetachFromCentralOption detachFromCentralOption = Autodesk.Revit.DB.DetachFromCentralOption.DoNotDetach)
        {
            List<string> worksetNamesFound = null;
            List<string> worksetNamesNotFound = null;
            Exception worksetRuleException = null;

            return OpenCentralFileDirectlyOpeningSpecificWorksets(fullFileName: fullFileName,
                                                                  openFileSilently: openFileSilently,
                                                                  activateDocumentAfterOpening: activateDocumentAfterOpening,
                                                                  canBeReadOnly: canBeReadOnly,
                                                                  openWithAudit: openWithAudit,
                                                                  onlyOpenWorksetNames: null,
                                                                  openSpecificWorksetRequirements: OpenSpecificWorksetRequirements.Unknown,
                                                                  worksetNamesFound: out worksetNamesFound,
                                                                  worksetNamesNotFound: out worksetNamesNotFound,
                                                                  worksetRuleException: out worksetRuleException,
                                                                  documentWasAlreadyOpen: out documentWasAlreadyOpen,
                                                                  detachFromCentralOption: detachFromCentralOption);
        }

        /// <summary>
        /// Repeats the central-file check of the specific-workset method but opens with
        /// OpenAllWorksets, so no workset names are looked up and no rule applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenCentralFileDirectlyOpeningAllWorksets(string fullFileName,
                                                                                    bool openFileSilently,
                                                                                    bool activateDocumentAfterOpening,
                                                                                    bool canBeReadOnly,
                                                                                    bool openWithAudit,
                                                                                    out bool documentWasAlreadyOpen,
                                                                                    DetachFromCentralOption detachFromCentralOption = Autodesk.Revit.DB.DetachFromCentralOption.DoNotDetach)
        {
            documentWasAlreadyOpen = false;

            //Argument null/blank checks
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }

            //Clean up some data and initialize some variables
            string cleanedFullFileName = fullFileName.Trim();
            string exceptionMessage = string.Empty;

            //Check if the file is actually a central file
            try
            {
                if (!Common.GetReadingFunctions().IsCentralProjectFile(cleanedFullFileName))
                {
                    exceptionMessage = $"The specified file '{cleanedFullFileName}' is not a Revit Central Model project file.";
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = $"The specified file '{cleanedFullFileName}' could not be opened as a Central Model project file, due to the exception: {ex.Message}";
            }
            if (exceptionMessage.Length > 0)
            {
                throw new Exception(exceptionMessage);
            }

            var openOptions = new Autodesk.Revit.DB.OpenOptions();
            // OpenAllWorksets needs no id list, so the configuration is complete as constructed
            // and is attached to the options without further calls.
            var worksetConfiguration = new Autodesk.Revit.DB.WorksetConfiguration(Autodesk.Revit.DB.WorksetConfigurationOption.OpenAllWorksets);
            openOptions.SetOpenWorksetsConfiguration(worksetConfiguration);
            openOptions.Audit = openWithAudit;
            openOptions.AllowOpeningLocalByWrongUser = true;
            openOptions.DetachFromCentralOption = detachFromCentralOption;

            return OpenRevitDocument(cleanedFullFileName, 
                                     openFileSilently, 
                                     activateDocumentAfterOpening, 
                                     canBeReadOnly,
                                     openOptions,
                                     out documentWasAlreadyOpen);
        }

        /// <summary>
        /// Identical to the all-worksets central open except for OpenLastViewed, which leaves the
        /// choice of which worksets to open to Revit's record of the file's last session.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenCentralFileDirectlyOpeningLastViewedWorksets(string fullFileName, 
                                                                                  bool openFileSilently,
                                                                                  bool activateDocumentAfterOpening,
                                                                                  bool canBeReadOnly,
                                                                                  bool openWithAudit,
                                                                                  out bool documentWasAlreadyOpen,
                                                                                  DetachFromCentralOption detachFromCentralOption = Autodesk.Revit.DB.DetachFromCentralOption.DoNotDetach)
        {
            documentWasAlreadyOpen = false;

            //Argument null/blank checks
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }

            //Clean up some data and initialize some variables
            string cleanedFullFileName = fullFileName.Trim();
            string exceptionMessage = string.Empty;

            //Check if the file is actually a central file
            try
            {
                if (!Common.GetReadingFunctions().IsCentralProjectFile(cleanedFullFileName))
                {
                    exceptionMessage = $"The specified file '{cleanedFullFileName}' is not a Revit Central Model project file.";
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = $"The specified file '{cleanedFullFileName}' could not be opened as a Central Model project file, due to the exception: {ex.Message}";
            }
            if (exceptionMessage.Length > 0)
            {
                throw new Exception(exceptionMessage);
            }

            var openOptions = new Autodesk.Revit.DB.OpenOptions();
            var worksetConfiguration = new Autodesk.Revit.DB.WorksetConfiguration(Autodesk.Revit.DB.WorksetConfigurationOption.OpenLastViewed);
            openOptions.SetOpenWorksetsConfiguration(worksetConfiguration);
            openOptions.Audit = openWithAudit;
            openOptions.AllowOpeningLocalByWrongUser = true;
            openOptions.DetachFromCentralOption = detachFromCentralOption;

            return OpenRevitDocument(cleanedFullFileName,
                                     openFileSilently,
                                     activateDocumentAfterOpening,
                                     canBeReadOnly,
                                     openOptions,
                                     out documentWasAlreadyOpen);
        }

        /// <summary>
        /// Mirrors the central specific-workset open but requires
        /// IsLocalFileFromACentralProjectFile and takes allowOpeningLocalByWrongUser and the detach
        /// option from the caller. A rule failure again returns null with worksetRuleException set
        /// instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenLocalProjectFileOpeningSpecificWorksets(string fullFileName,
                                                                               bool openFileSilently,
                                                                               bool activateDocumentAfterOpening,
                                                                               bool canBeReadOnly,
                                                                               bool openWithAudit,
                                                                               bool allowOpeningLocalByWrongUser, 
                                                                               DetachFromCentralOption detachFromCentralOption,
                                                                               List<string> onlyOpenWorksetNames,
                                                                               OpenSpecificWorksetRequirements openSpecificWorksetRequirements,
                                                                               out List<string> worksetNamesFound,
                                                                               out List<string> worksetNamesNotFound,
                                                                               out Exception worksetRuleException,
                                                                               out bool documentWasAlreadyOpen)
        {
            Autodesk.Revit.DB.Document openedDocument = null;
            worksetRuleException = null;
            documentWasAlreadyOpen = false;
            worksetNamesFound = new List<string>();
            worksetNamesNotFound = new List<string>();

            //Argument null/blank checks
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }

            //Clean up some data and initialize some variables
            string cleanedFullFileName = fullFileName.Trim();
            string exceptionMessage = string.Empty;

            //Check if the file is actually a LocalFile and is within a central file
            try
            {
                // The reader must recognise the file as a local copy of a central model. A central
                // file itself, or a single-user file, is rejected here with a plain Exception.
                if (!Common.GetReadingFunctions().IsLocalFileFromACentralProjectFile(cleanedFullFileName))
                {
                    exceptionMessage = $"The specified file '{cleanedFullFileName}' is not a Revit Local Central Model project file.";
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = $"The specified file '{cleanedFullFileName}' could not be opened as a Local Central Model project file, due to the exception: {ex.Message}";
            }
            if (exceptionMessage.Length > 0)
            {
                throw new Exception(exceptionMessage);
            }

            IList<Autodesk.Revit.DB.WorksetId> openWorksetIds = null;
            if (onlyOpenWorksetNames is not null && onlyOpenWorksetNames.Count > 0)
            {
                // Workset names are resolved against the local file itself, by reading its user
                // workset previews before it is opened.
                openWorksetIds = GetWorksetIdsFromWorksetNames(cleanedFullFileName, onlyOpenWorksetNames, out worksetNamesFound);
                worksetNamesNotFound = GetMissingWorksetNames(onlyOpenWorksetNames, worksetNamesFound);
                switch (openSpecificWorksetRequirements)
                {
                    case OpenSpecificWorksetRequirements.AllSpecifiedWorksetsMustExist:
                        if (openWorksetIds.Count < onlyOpenWorksetNames.Count)
                        {
                            string missingNames = GetMissingWorksetNamesString(onlyOpenWorksetNames, worksetNamesFound);
                            string exceptionText = $"The specified file '{cleanedFullFileName}' does not contain all of the workset names '{missingNames}'.";
                            worksetRuleException = new Exception(exceptionText);
                            return openedDocument;
                        }
                        break;
                    case OpenSpecificWorksetRequirements.AtLeastOneSpecifiedWorksetMustExist:
                        if (openWorksetIds.Count == 0)
                        {
                            string missingNames = GetMissingWorksetNamesString(onlyOpenWorksetNames);
                            string exceptionText = $"Could not find any of the workset names '{missingNames}' in the file '{cleanedFullFileName}'.";
                            worksetRuleException = new Exception(exceptionText);
                            return openedDocument;
                        }
                        break;
                }
            }

            var openOptions = new Autodesk.Revit.DB.OpenOptions();
            var worksetConfiguration = new Autodesk.Revit.DB.WorksetConfiguration(Autodesk.Revit.DB.WorksetConfigurationOption.CloseAllWorksets);
            if (openWorksetIds is not null && openWorksetIds.Count > 0)
            {
                worksetConfiguration.Open(openWorksetIds);
            }
            openOptions.SetOpenWorksetsConfiguration(worksetConfiguration);
            openOptions.Audit = openWithAudit;
            // Passed through rather than forced to true, so with false the decision about a local
            // file created by another user is left to Revit's open.
            openOptions.AllowOpeningLocalByWrongUser = allowOpeningLocalByWrongUser;
            openOptions.DetachFromCentralOption = detachFromCentralOption;

            openedDocument = OpenRevitDocument(cleanedFullFileName, openFileSilently, activateDocumentAfterOpening, canBeReadOnly, openOptions, out documentWasAlreadyOpen);

            return openedDocument;
        }

        /// <summary>
        /// Delegates with a null name list and Unknown, so no lookup or rule runs and the local
        /// file opens with every user workset closed. The workset out values are discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenLocalProjectFileOpeningNoWorksets(string fullFileName,
                                                                          bool openFileSilently,
                                                                          bool activateDocumentAfterOpening,
                                                                          bool canBeReadOnly,
                                                                          bool openWithAudit, 
                                                                          bool allowOpeningLocalByWrongUser, 
                                                                          DetachFromCentralOption detachFromCentralOption,
                                                                          out bool documentWasAlreadyOpen)
        {
            List<string> worksetNamesFound = null;
            List<string> worksetNamesNotFound = null;
            Exception worksetRuleException = null;

            return OpenLocalProjectFileOpeningSpecificWorksets(fullFileName: fullFileName,
                                                               openFileSilently: openFileSilently,
                                                               activateDocumentAfterOpening: activateDocumentAfterOpening,
                                                               canBeReadOnly: canBeReadOnly,
                                                               openWithAudit: openWithAudit,
                                                               allowOpeningLocalByWrongUser: allowOpeningLocalByWrongUser,
                                                               detachFromCentralOption: detachFromCentralOption,
                                                               onlyOpenWorksetNames: null,
                                                               openSpecificWorksetRequirements: OpenSpecificWorksetRequirements.Unknown,
                                                               worksetNamesFound: out worksetNamesFound,
                                                               worksetNamesNotFound: out worksetNamesNotFound,
                                                               worksetRuleException: out worksetRuleException,
                                                               documentWasAlreadyOpen: out documentWasAlreadyOpen);
        }

        /// <summary>
        /// Confirms that the file is a local copy of a central model, then opens it with
        /// OpenAllWorksets and the caller's wrong-user and detach settings; no workset names are
        /// involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenLocalProjectFileOpeningAllWorksets(string fullFileName,
                                                                                    bool openFileSilently,
                                                                                    bool activateDocumentAfterOpening,
                                                                                    bool canBeReadOnly,
                                                                                    bool openWithAudit,
                                                                                    bool allowOpeningLocalByWrongUser,
                                                                                    DetachFromCentralOption detachFromCentralOption,
                                                                                    out bool documentWasAlreadyOpen)
        {
            documentWasAlreadyOpen = false;

            //Argument null/blank checks
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }

            //Clean up some data and initialize some variables
            string cleanedFullFileName = fullFileName.Trim();
            string exceptionMessage = string.Empty;

            //Check if the file is actually a LocalFile and is within a central file
            try
            {
                if (!Common.GetReadingFunctions().IsLocalFileFromACentralProjectFile(cleanedFullFileName))
                {
                    exceptionMessage = $"The specified file '{cleanedFullFileName}' is not a Revit Local Central Model project file.";
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = $"The specified file '{cleanedFullFileName}' could not be opened as a Local Central Model project file, due to the exception: {ex.Message}";
            }
            if (exceptionMessage.Length > 0)
            {
                throw new Exception(exceptionMessage);
            }

            var openOptions = new Autodesk.Revit.DB.OpenOptions();
            var worksetConfiguration = new Autodesk.Revit.DB.WorksetConfiguration(Autodesk.Revit.DB.WorksetConfigurationOption.OpenAllWorksets);
            openOptions.SetOpenWorksetsConfiguration(worksetConfiguration);
            openOptions.Audit = openWithAudit;
            openOptions.AllowOpeningLocalByWrongUser = allowOpeningLocalByWrongUser;
            openOptions.DetachFromCentralOption = detachFromCentralOption;

            return OpenRevitDocument(cleanedFullFileName, 
                                     openFileSilently, 
                                     activateDocumentAfterOpening, 
                                     canBeReadOnly,
                                     openOptions,
                                     out documentWasAlreadyOpen);
        }

        /// <summary>
        /// Same as the all-worksets local open except for OpenLastViewed, so the set of open
        /// worksets follows the file's last session as Revit recorded it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document OpenLocalProjectFileOpeningLastViewedWorksets(string fullFileName,
                                                                                bool openFileSilently,
                                                                                bool activateDocumentAfterOpening,
                                                                                bool canBeReadOnly,
                                                                                bool openWithAudit,
                                                                                bool allowOpeningLocalByWrongUser,
                                                                                DetachFromCentralOption detachFromCentralOption,
                                                                                out bool documentWasAlreadyOpen)
        {
            documentWasAlreadyOpen = false;

            //Argument null/blank checks
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }

            //Clean up some data and initialize some variables
            string cleanedFullFileName = fullFileName.Trim();
            string exceptionMessage = string.Empty;

            //Check if the file is actually a LocalFile and is within a central file
            try
            {
                if (!Common.GetReadingFunctions().IsLocalFileFromACentralProjectFile(cleanedFullFileName))
                {
                    exceptionMessage = $"The specified file '{cleanedFullFileName}' is not a Revit Local Central Model project file.";
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = $"The specified file '{cleanedFullFileName}' could not be opened as a Local Central Model project file, due to the exception: {ex.Message}";
            }
            if (exceptionMessage.Length > 0)
            {
                throw new Exception(exceptionMessage);
            }

            var openOptions = new Autodesk.Revit.DB.OpenOptions();
            var worksetConfiguration = new Autodesk.Revit.DB.WorksetConfiguration(Autodesk.Revit.DB.WorksetConfigurationOption.OpenLastViewed);
            openOptions.SetOpenWorksetsConfiguration(worksetConfiguration);
            openOptions.Audit = openWithAudit;
            openOptions.AllowOpeningLocalByWrongUser = allowOpeningLocalByWrongUser;
            openOptions.DetachFromCentralOption = detachFromCentralOption;

            return OpenRevitDocument(cleanedFullFileName,
                                     openFileSilently,
                                     activateDocumentAfterOpening,
                                     canBeReadOnly,
                                     openOptions,
                                     out documentWasAlreadyOpen);
        }

        /// <summary>
        /// Confirms the central file, clears or rejects an existing target, writes the local copy
        /// with WorksharingUtils.CreateNewLocal, then opens it through
        /// OpenLocalProjectFileOpeningSpecificWorksets. The local file is written before the
        /// workset rules run, so a rule failure returns null but leaves the new local file on disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document CreateNewLocalFileOpeningSpecificWorksets(string centralFileName,
                                                                                     string newLocalFileName,
                                                                                     bool overwriteLocalFileIfAlreadyExists,
                                                                                     bool openFileSilently,
                                                                                     bool activateDocumentAfterOpening,
                                                                                     bool canBeReadOnly,
                                                                                     bool openWithAudit,
                                                                                     bool allowOpeningLocalByWrongUser,
                                                                                     DetachFromCentralOption detachFromCentralOption,
                                                                                     List<string> onlyOpenWorksetNames,
                                                                                     OpenSpecificWorksetRequirements openSpecificWorksetRequirements,
                                                                                     out List<string> worksetNamesFound,
                                                                                     out List<string> worksetNamesNotFound,
                                                                                     out Exception worksetRuleException,
                                                                                     out bool documentWasAlreadyOpen)

        {
            if(string.IsNullOrWhiteSpace(centralFileName))
            {
                throw new ArgumentNullException(nameof(centralFileName));
            }
            if (string.IsNullOrWhiteSpace(newLocalFileName))
            {
                throw new ArgumentNullException(nameof(newLocalFileName));
            }

            // Only the central name is trimmed. newLocalFileName is used exactly as given for the
            // existence test, the delete, the model path and the open that follows.
            string cleanedCentralFileName = centralFileName.Trim();
            // A missing central file throws FileNotFoundException carrying the file name, unlike
            // the open methods, which throw a plain Exception for a missing file.
            if (!File.Exists(cleanedCentralFileName))
            {
                throw new FileNotFoundException($"The specified central file '{cleanedCentralFileName}' was not found on the file system.", cleanedCentralFileName);
            }
            // The outs are given values here because the remaining exits either throw or reassign
            // them through the final open call.
            worksetNamesFound = new List<string>();
            worksetNamesNotFound = new List<string>();

            //Check if the file is actually a central file
            string exceptionMessage = string.Empty;
            try
            {
                if (!Common.GetReadingFunctions().IsCentralProjectFile(cleanedCentralFileName))
                {
                    exceptionMessage = $"The specified file '{cleanedCentralFileName}' is not a Revit Central Model project file.";
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = $"The specified file '{cleanedCentralFileName}' could not be opened as a Central Model project file, due to the exception: {ex.Message}";
            }
            if (exceptionMessage.Length > 0)
            {
                throw new Exception(exceptionMessage);
            }

            // With the overwrite flag set, an existing target is deleted, so CreateNewLocal writes
            // a fresh file. A failed delete is rethrown with the original exception attached as
            // the inner exception.
            if (File.Exists(newLocalFileName))
            {
                //File already exists, what to do?
                if (overwriteLocalFileIfAlreadyExists)
                {
                    try
                    {
                        File.Delete(newLocalFileName);
                    }
                    catch(Exception ex)
                    {
                        throw new Exception($"Unable to delete the file '{newLocalFileName}' to create the new local project file from the central project file '{centralFileName}', due the exception: {ex.Message}", ex);
                    }
                }
                else
                {
                    // Without the overwrite flag, an existing target stops the call before
                    // anything is created or deleted.
                    throw new Exception($"The specified new local project file file '{newLocalFileName}' already exists, and the flag to overwrite it was not set.");
                }
            }
            

            // Both names become ModelPaths through ConvertUserVisiblePathToModelPath, because
            // CreateNewLocal takes model paths rather than plain strings.
            Autodesk.Revit.DB.ModelPath modelPathCentralFile = ConvertFullFileNameToModelPath(cleanedCentralFileName);
            Autodesk.Revit.DB.ModelPath modelPathNewLocalFile = ConvertFullFileNameToModelPath(newLocalFileName);
            //Exception is thrown by Revit and is thrown out of this function normally
            Autodesk.Revit.DB.WorksharingUtils.CreateNewLocal(modelPathCentralFile, modelPathNewLocalFile);

            // The open checks the new file again as a local copy of a central model and reads its
            // worksets. Its four out values become this method's out values.
            return OpenLocalProjectFileOpeningSpecificWorksets(newLocalFileName, 
                                                               openFileSilently, 
                                                               activateDocumentAfterOpening, 
                                                               canBeReadOnly, 
                                                               openWithAudit, 
                                                               allowOpeningLocalByWrongUser, 
                                                               detachFromCentralOption,
                                                               onlyOpenWorksetNames, 
                                                               openSpecificWorksetRequirements,
                                                               out worksetNamesFound,
                                                               out worksetNamesNotFound,
                                                               out worksetRuleException,
                                                               out documentWasAlreadyOpen);
        }

        /// <summary>
        /// Delegates with a null name list and Unknown, so the new local file is created and then
        /// opened with every user workset closed. The workset out values are discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document CreateNewLocalFileOpeningNoWorksets(string centralFileName,
                                                                                     string newLocalFileName,
                                                                                     bool overwriteLocalFileIfAlreadyExists,
                                                                                     bool openFileSilently,
                                                                                     bool activateDocumentAfterOpening,
                                                                                     bool canBeReadOnly,
                                                                                     bool openWithAudit,
                                                                                     bool allowOpeningLocalByWrongUser,
                                                                                     DetachFromCentralOption detachFromCentralOption,
                                                                                     out bool documentWasAlreadyOpen)

        {
            List<string> worksetNamesFound = null;
            List<string> worksetNamesNotFound = null;
            Exception worksetRuleException = null;

            return CreateNewLocalFileOpeningSpecificWorksets(centralFileName: centralFileName,
                                                             newLocalFileName: newLocalFileName,
                                                             overwriteLocalFileIfAlreadyExists: overwriteLocalFileIfAlreadyExists,
                                                             openFileSilently: openFileSilently,
                                                             activateDocumentAfterOpening: activateDocumentAfterOpening,
                                                             canBeReadOnly: canBeReadOnly,
                                                             openWithAudit: openWithAudit,
                                                             allowOpeningLocalByWrongUser: allowOpeningLocalByWrongUser,
                                                             detachFromCentralOption: detachFromCentralOption,
                                                             onlyOpenWorksetNames: null,
                                                             openSpecificWorksetRequirements: OpenSpecificWorksetRequirements.Unknown,
                                                             worksetNamesFound: out worksetNamesFound,
                                                             worksetNamesNotFound: out worksetNamesNotFound,
                                                             worksetRuleException: out worksetRuleException,
                                                             documentWasAlreadyOpen: out documentWasAlreadyOpen);
        }

        /// <summary>
        /// Runs the same validation, overwrite and CreateNewLocal steps as the specific-workset
        /// method, then opens the new local file with all worksets open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document CreateNewLocalFileOpeningAllWorksets(string centralFileName,
                                                                               string newLocalFileName,
                                                                               bool overwriteLocalFileIfAlreadyExists,
                                                                               bool openFileSilently,
                                                                               bool activateDocumentAfterOpening,
                                                                               bool canBeReadOnly,
                                                                               bool openWithAudit,
                                                                               bool allowOpeningLocalByWrongUser,
                                                                               DetachFromCentralOption detachFromCentralOption,
                                                                               out bool documentWasAlreadyOpen)

        {
            if (string.IsNullOrWhiteSpace(centralFileName))
            {
                throw new ArgumentNullException(nameof(centralFileName));
            }
            if (string.IsNullOrWhiteSpace(newLocalFileName))
            {
                throw new ArgumentNullException(nameof(newLocalFileName));
            }

            string cleanedCentralFileName = centralFileName.Trim();
            if (!File.Exists(cleanedCentralFileName))
            {
                throw new FileNotFoundException($"The specified central file '{cleanedCentralFileName}' was not found on the file system.", cleanedCentralFileName);
            }

            //Check if the file is actually a central file
            string exceptionMessage = string.Empty;
            try
            {
                if (!Common.GetReadingFunctions().IsCentralProjectFile(cleanedCentralFileName))
                {
                    exceptionMessage = $"The specified file '{cleanedCentralFileName}' is not a Revit Central Model project file.";
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = $"The specified file '{cleanedCentralFileName}' could not be opened as a Central Model project file, due to the exception: {ex.Message}";
            }
            if (exceptionMessage.Length > 0)
            {
                throw new Exception(exceptionMessage);
            }

            if (File.Exists(newLocalFileName))
            {
                //File already exists, what to do?
                if (overwriteLocalFileIfAlreadyExists)
                {
                    try
                    {
                        File.Delete(newLocalFileName);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Unable to delete the file '{newLocalFileName}' to create the new local project file from the central project file '{centralFileName}', due the exception: {ex.Message}", ex);
                    }
                }
                else
                {
                    throw new Exception($"The specified new local project file file '{newLocalFileName}' already exists, and the flag to overwrite it was not set.");
                }
            }

            Autodesk.Revit.DB.ModelPath modelPathCentralFile = ConvertFullFileNameToModelPath(cleanedCentralFileName);
            Autodesk.Revit.DB.ModelPath modelPathNewLocalFile = ConvertFullFileNameToModelPath(newLocalFileName);
            //Exception is thrown by Revit and is thrown out of this function normally
            Autodesk.Revit.DB.WorksharingUtils.CreateNewLocal(modelPathCentralFile, modelPathNewLocalFile);

            // Opening all worksets needs no name lookup, so only documentWasAlreadyOpen is passed
            // back to the caller.
            return OpenLocalProjectFileOpeningAllWorksets(newLocalFileName,
                                                                        openFileSilently,
                                                                        activateDocumentAfterOpening,
                                                                        canBeReadOnly,
                                                                        openWithAudit,
                                                                        allowOpeningLocalByWrongUser,
                                                                        detachFromCentralOption,
                                                                        out documentWasAlreadyOpen);
        }

        /// <summary>
        /// Runs the same validation, overwrite and CreateNewLocal steps as the other create-local
        /// methods, then opens the new local file with OpenLastViewed through the matching local
        /// open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Document CreateNewLocalFileOpeningLastViewedWorksets(string centralFileName,
                                                                                      string newLocalFileName,
                                                                                      bool overwriteLocalFileIfAlreadyExists,
                                                                                      bool openFileSilently,
                                                                                      bool activateDocumentAfterOpening,
                                                                                      bool canBeReadOnly,
                                                                                      bool openWithAudit,
                                                                                      bool allowOpeningLocalByWrongUser,
                                                                                      Autodesk.Revit.DB.DetachFromCentralOption detachFromCentralOption,
                                                                                      out bool documentWasAlreadyOpen)
        {
            if (string.IsNullOrWhiteSpace(centralFileName))
            {
                throw new ArgumentNullException(nameof(centralFileName));
            }
            if (string.IsNullOrWhiteSpace(newLocalFileName))
            {
                throw new ArgumentNullException(nameof(newLocalFileName));
            }

            string cleanedCentralFileName = centralFileName.Trim();
            if (!File.Exists(cleanedCentralFileName))
        {
            throw new FileNotFoundException($"The specified central file '{cleanedCentralFileName}' was not found on the file system.", cleanedCentralFileName);
        }

        //Check if the file is actually a central file
        string exceptionMessage = string.Empty;
        try
        {
            if (!Common.GetReadingFunctions().IsCentralProjectFile(cleanedCentralFileName))
            {
                exceptionMessage = $"The specified file '{cleanedCentralFileName}' is not a Revit Central Model project file.";
            }
        }
        catch (Exception ex)
        {
            exceptionMessage = $"The specified file '{cleanedCentralFileName}' could not be opened as a Central Model project file, due to the exception: {ex.Message}";
        }
        if (exceptionMessage.Length > 0)
        {
            throw new Exception(exceptionMessage);
        }

            // The existence test and the delete use the untrimmed new local name, matching the
            // name that CreateNewLocal and the open receive below.
            if (File.Exists(newLocalFileName))
            {
                //File already exists, what to do?
                if (overwriteLocalFileIfAlreadyExists)
                {
                    try
                    {
                        File.Delete(newLocalFileName);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Unable to delete the file '{newLocalFileName}' to create the new local project file from the central project file '{centralFileName}', due the exception: {ex.Message}", ex);
                    }
                }
                else
                {
                    throw new Exception($"The specified new local project file file '{newLocalFileName}' already exists, and the flag to overwrite it was not set.");
                }
            }

            Autodesk.Revit.DB.ModelPath modelPathCentralFile = ConvertFullFileNameToModelPath(cleanedCentralFileName);
            Autodesk.Revit.DB.ModelPath modelPathNewLocalFile = ConvertFullFileNameToModelPath(newLocalFileName);
            //Exception is thrown by Revit and is thrown out of this function normally
            Autodesk.Revit.DB.WorksharingUtils.CreateNewLocal(modelPathCentralFile, modelPathNewLocalFile);

            // The open checks the created file again as a local copy of a central model before
            // Revit opens it.
            return OpenLocalProjectFileOpeningLastViewedWorksets(newLocalFileName, 
                                                         openFileSilently, 
                                                         activateDocumentAfterOpening, 
                                                         canBeReadOnly,
                                                         openWithAudit, 
                                                         allowOpeningLocalByWrongUser,
                                                         detachFromCentralOption, 
                                                         out documentWasAlreadyOpen);
        }

        /// <summary>
        /// Reads the user workset previews through WorksharingUtils.GetUserWorksetInfo without
        /// opening the file as a Document. The name is checked for being blank and for existing on
        /// disk, but it is not trimmed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Autodesk.Revit.DB.WorksetPreview> GetAllWorksetsInProject(string projectFullFileName)
        {
            if(string.IsNullOrWhiteSpace(projectFullFileName))
            {
                throw new ArgumentNullException(nameof(projectFullFileName));
            }
            if(!File.Exists(projectFullFileName))
            {
                throw new FileNotFoundException($"The specified project file '{projectFullFileName}' was not found on the file system.", projectFullFileName);
            }

            return Autodesk.Revit.DB.WorksharingUtils.GetUserWorksetInfo(ConvertFullFileNameToModelPath(projectFullFileName));
        }

        /// <summary>
        /// Passes the ModelPath straight to GetUserWorksetInfo, with no null or existence check of
        /// its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Autodesk.Revit.DB.WorksetPreview> GetAllWorksetsInProject(Autodesk.Revit.DB.ModelPath modelPath)
        {
            return Autodesk.Revit.DB.WorksharingUtils.GetUserWorksetInfo(modelPath);
        }

        /// <summary>
        /// Validates the path in the same way as the string overload of GetAllWorksetsInProject,
        /// then hands a ModelPath to the overload below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetAllWorksetNamesInProject(string projectFullFileName)
        {
            if (string.IsNullOrWhiteSpace(projectFullFileName))
            {
                throw new ArgumentNullException(nameof(projectFullFileName));
            }
            if (!File.Exists(projectFullFileName))
            {
                throw new FileNotFoundException($"The specified project file '{projectFullFileName}' was not found on the file system.", projectFullFileName);
            }

            var modelPath = ConvertFullFileNameToModelPath(projectFullFileName);
            return GetAllWorksetNamesInProject(modelPath);
        }

        /// <summary>
        /// Returns the workset names in the order GetUserWorksetInfo lists the previews. An empty
        /// preview list gives an empty list, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetAllWorksetNamesInProject(Autodesk.Revit.DB.ModelPath modelPath)
        {
            List<string> returnWorksetNames = new List<string>();
            foreach(var workset in GetAllWorksetsInProject(modelPath))
            {
                returnWorksetNames.Add(workset.Name);
            }

            return returnWorksetNames;
        }

        /// <summary>
        /// The shared final step for project and template files. It runs the pre-open checks in a
        /// fixed order, starts dialog monitoring for silent opens, then opens the file either
        /// activated through the UIApplication or in the background through the Application. An
        /// already-open document is returned before any disk check is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Document OpenRevitDocument(string fullFileName, bool openFileSilently, bool activateDocumentAfterOpening, bool canBeReadOnly,  Autodesk.Revit.DB.OpenOptions openOptions, out bool documentWasAlreadyOpen)
        {
            Autodesk.Revit.DB.Document openedDocument = null;
            documentWasAlreadyOpen = false;

            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                //Argument null/blank checks
                throw new Exception("The full file name of the Revit file to be opened was null, empty, or blank.");
            }
            // A null OpenOptions is rejected before any check, because both open calls below pass
            // it on to Revit.
            if (openOptions is null)
            {
                throw new ArgumentNullException(nameof(openOptions));
            }

            string cleanedFullFileName = fullFileName.Trim();
            // Only .rvt and .rte names pass, compared without regard to case. A family name
            // reaching this point throws, since families are opened through OpenFamilyFile.
            if (!cleanedFullFileName.EndsWith(".rvt", System.StringComparison.InvariantCultureIgnoreCase) && 
                !cleanedFullFileName.EndsWith(".rte", System.StringComparison.InvariantCultureIgnoreCase))
            {
                throw new Exception($"The file '{cleanedFullFileName}' does not end in either '.rvt' or '.rte'.");
            }    

            // revitApplication is used without a null test, on the basis that every constructor
            // assigns it. The full-path match returns the existing document and sets the out flag.
            foreach (Autodesk.Revit.DB.Document openDocument in revitApplication.Documents)
            {
                if (openDocument.PathName.Equals(cleanedFullFileName, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    documentWasAlreadyOpen = true;
                    return openDocument;
                }
            }
            string fileNameWithoutDirs = System.IO.Path.GetFileName(cleanedFullFileName);
            // As in OpenFamilyFile, a file name that matches an open document in a different
            // folder throws. For example, C:\A\Site.rvt is refused while C:\B\Site.rvt is open.
            foreach (Autodesk.Revit.DB.Document openDocument in revitApplication.Documents)
            {
                if (System.IO.Path.GetFileName(openDocument.PathName).Equals(fileNameWithoutDirs, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new Exception($"The specified file '{cleanedFullFileName}' to be opened has the same name as a file which is already open '{openDocument.PathName}'.");
                }
            }

            // Length is checked before existence, so a path over 255 characters reports the length
            // error even if the file is also missing.
            if (cleanedFullFileName.Length > 255)
            {
                throw new Exception($"The specified file '{cleanedFullFileName}' has a full path which is longer than the maximum allowable length of {255} characters.");
            }
            if (!System.IO.File.Exists(cleanedFullFileName))
            {
                throw new Exception($"The specified file '{cleanedFullFileName}' does not exist.");
            }
            if (!canBeReadOnly && new System.IO.FileInfo(cleanedFullFileName).IsReadOnly)
            {
                throw new Exception($"The specified file '{cleanedFullFileName}' has been set to read-only.");
            }

            //Check the file version and new application version
            decimal fileRevitVersion = 0.0M;
            // Defaults to false, so a failed read of the file information takes the non-central
            // branch below.
            bool isCentralFile = false;
            try
            {
                // One GetRevitFileInfo call supplies both the central flag and the version. Any
                // reader failure is swallowed, leaving false and 0.
                var revitFileRow = Common.GetReadingFunctions().GetRevitFileInfo(cleanedFullFileName);
                isCentralFile = revitFileRow.IsCentralFile;
                fileRevitVersion = revitFileRow.RevitVersionAsDecimal;
            }
            catch
            {
                //Don't care, not authorized
            }
            
            decimal applicationRevitVersion = 0.0M;
            // Example: VersionNumber '2024' parses to 2024, so a file read as 2025 throws below.
            // An unparsable value leaves 0, and any file whose version was read then throws.
            decimal.TryParse(this.revitApplication.VersionNumber, out applicationRevitVersion);

            if (fileRevitVersion > applicationRevitVersion)
            {
                throw new Exception($"The specified file '{cleanedFullFileName}' is a Revit version of {fileRevitVersion} while the current Revit application is a lower version of {applicationRevitVersion}.");
            }

            // Started only for silent opens. It is stopped unconditionally after the try, so each
            // call leaves the processor stopped.
            if (openFileSilently)
            {
                taskDialogProcessor.StartMonitoring();
            }

            try
            {
                var modelPath = ConvertFullFileNameToModelPath(cleanedFullFileName);
                // Activation goes through UIApplication.OpenAndActivateDocument, which returns a
                // UIDocument. Otherwise Application.OpenDocumentFile returns a Document that is
                // not made active in the UI.
                if(activateDocumentAfterOpening)
                {
                    //Need to have a UIApplication, since project files don't work without activating the UIApplication at the same time
                    if(revitUIApplication is null)
                    {
                        throw new Exception("The UIApplication object is not assigned, cannot open the project file in an activated Document.");
                    }

                    UIDocument activatedDocument = null;
                    // Both branches open through the model path, passing openOptions (workset
                    // configuration, audit, detach) and the prompt flag to Revit.
                    if (isCentralFile)
                    {
                        activatedDocument = revitUIApplication.OpenAndActivateDocument(modelPath, openOptions, !openFileSilently);
                    }
                    else
                    {
                        activatedDocument = revitUIApplication.OpenAndActivateDocument(modelPath, openOptions, !openFileSilently);
                    }

                    // A null UIDocument is turned into an exception, and the message shows the
                    // name as it was passed in, before trimming.
                    if (activatedDocument is null)
                    {
                        throw new Exception($"The file '{fullFileName}' was opened but the active UIApplication Document was null.");
                    }
                    openedDocument = activatedDocument.Document;
                }
                else
                {
                    openedDocument = revitApplication.OpenDocumentFile(modelPath, openOptions);
                }

                // StopMonitoring runs here on success and again in the finally block, so the
                // processor is stopped whether the open succeeds or throws.
                taskDialogProcessor.StopMonitoring();
            }
            catch
            {
                throw;
            }
            finally
            {
                taskDialogProcessor.StopMonitoring();
            }



            return openedDocument;
        }

        /// <summary>
        /// Every Revit call in this class that names a file takes a ModelPath. This helper rejects
        /// blank input with ArgumentNullException before the string reaches
        /// ConvertUserVisiblePathToModelPath.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Autodesk.Revit.DB.ModelPath ConvertFullFileNameToModelPath(string fullFileName)
        {
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }

            return Autodesk.Revit.DB.ModelPathUtils.ConvertUserVisiblePathToModelPath(fullFileName);
        }

        /// <summary>
        /// Although it takes only a file name, this overload returns the ids of every user workset
        /// in the file; no names are filtered out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IList<Autodesk.Revit.DB.WorksetId> GetWorksetIdsFromWorksetNames(string fullFileName)
        {
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }

            return GetWorksetIdsFromWorksetNames(ConvertFullFileNameToModelPath(fullFileName));
        }

        /// <summary>
        /// Reads the user workset previews and copies each id, in the order GetUserWorksetInfo
        /// lists them, without any filtering by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IList<Autodesk.Revit.DB.WorksetId> GetWorksetIdsFromWorksetNames(Autodesk.Revit.DB.ModelPath modelPath)
        {
            if(modelPath is null)
            {
                throw new ArgumentNullException(nameof(modelPath));
            }

            IList<Autodesk.Revit.DB.WorksetPreview> worksets = Autodesk.Revit.DB.WorksharingUtils.GetUserWorksetInfo(modelPath);
            IList<Autodesk.Revit.DB.WorksetId> returnWorksetIds = new List<Autodesk.Revit.DB.WorksetId>();
            foreach (Autodesk.Revit.DB.WorksetPreview worksetPreview in worksets)
            {
                returnWorksetIds.Add(worksetPreview.Id);
            }

            return returnWorksetIds;
        }

        /// <summary>
        /// Checks the file name, the file's existence and the name list before Revit reads the
        /// file. A missing file throws FileNotFoundException rather than a Revit exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IList<Autodesk.Revit.DB.WorksetId> GetWorksetIdsFromWorksetNames(string fullFileName, List<string> namesOfWorksets, out List<string> namesOfWorksetsFound)
        {
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException(nameof(fullFileName));
            }
            if (!File.Exists(fullFileName))
            {
                throw new FileNotFoundException($"The specified project file '{fullFileName}' was not found on the file system.", fullFileName);
            }
            if(namesOfWorksets is null)
            {
                throw new ArgumentNullException(nameof(namesOfWorksets));
            }

            return GetWorksetIdsFromWorksetNames(ConvertFullFileNameToModelPath(fullFileName), namesOfWorksets, out namesOfWorksetsFound);
        }

        /// <summary>
        /// Walks the file's user worksets once and keeps those whose name appears in
        /// namesOfWorksets. The ids and the found names are added together, so both lists have the
        /// same length and matching order. An empty request list gives two empty lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IList<Autodesk.Revit.DB.WorksetId> GetWorksetIdsFromWorksetNames(Autodesk.Revit.DB.ModelPath modelPath, List<string> namesOfWorksets, out List<string> namesOfWorksetsFound)
        {
            if (modelPath is null)
            {
                throw new ArgumentNullException(nameof(modelPath));
            }
            if (namesOfWorksets is null)
            {
                throw new ArgumentNullException(nameof(namesOfWorksets));
            }

            namesOfWorksetsFound = new List<string>();

            IList<Autodesk.Revit.DB.WorksetPreview> worksets = Autodesk.Revit.DB.WorksharingUtils.GetUserWorksetInfo(modelPath);
            IList<Autodesk.Revit.DB.WorksetId> returnWorksetIds = new List<Autodesk.Revit.DB.WorksetId>();
            foreach (Autodesk.Revit.DB.WorksetPreview worksetPreview in worksets)
            {
                // An exact, case-sensitive comparison through List.Contains. For example,
                // requesting 'Levels' finds a workset named 'Levels' but not one named 'levels' or
                // 'Levels '.
                if (namesOfWorksets.Contains(worksetPreview.Name))
                {
                    returnWorksetIds.Add(worksetPreview.Id);
                    namesOfWorksetsFound.Add(worksetPreview.Name);
                }
            }

            return returnWorksetIds;
        }

        /// <summary>
        /// Joins the non-blank names, each wrapped in single quotes, with ', ' between them. For
        /// example, ['A', ' ', 'B'] gives the text 'A', 'B', and an empty or all-blank list gives
        /// an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetMissingWorksetNamesString(List<string> namesOfWorksets)
        {
            if(namesOfWorksets is null)
            {
                throw new ArgumentNullException(nameof(namesOfWorksets));
            }

            string returnString = string.Empty;

            foreach (string s in namesOfWorksets)
            {
                if (!string.IsNullOrWhiteSpace(s))
                {
                    if (returnString.Length > 0)
                    {
                        returnString = returnString + ", ";
                    }
                    returnString = returnString + "'" + s + "'";
                }
            }

            return returnString;
        }

        /// <summary>
        /// Lists each requested name that is absent from the found list, quoted and joined with ',
        /// '; blank names are not skipped here. For example, requested ['Arch', 'MEP', 'Site'] with
        /// found ['Arch'] gives the text 'MEP', 'Site'.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetMissingWorksetNamesString(List<string> namesOfWorksets, List<string> namesOfWorksetsFound)
        {
            if (namesOfWorksets is null)
            {
                throw new ArgumentNullException(nameof(namesOfWorksets));
            }
            if (namesOfWorksetsFound is null)
            {
                throw new ArgumentNullException(nameof(namesOfWorksetsFound));
            }

            string returnString = string.Empty;

            foreach (string s in namesOfWorksets)
            {
                if (! namesOfWorksetsFound.Contains(s))
                {
                    if (returnString.Length > 0)
                    {
                        returnString = returnString + ", ";
                    }
                    returnString = returnString + "'" + s + "'";
                }
            }

            return returnString;
        }

        /// <summary>
        /// List form of the two-argument string helper. If either list is null it returns an empty
        /// list instead of throwing, so a missing input reads as nothing missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetMissingWorksetNames(List<string> namesOfWorksets, List<string> namesOfWorksetsFound)
        {
            List<string> returnStrings = new List<string>();
            if (namesOfWorksets is not null && namesOfWorksetsFound is not null)
            {
                foreach (string s in namesOfWorksets)
                {
                    if (!namesOfWorksetsFound.Contains(s))
                    {
                        returnStrings.Add(s);
                    }
                }
            }
            return returnStrings;
        }

        
        /// <summary>
        /// Used by the two moved-file methods. A Central or Local workshared file passes unless its
        /// stored central path, trimmed and compared without regard to case, equals the file's own
        /// path. For example, C:\New\Tower.rvt whose central path is C:\Old\Tower.rvt passes, while
        /// one whose central path is C:\New\Tower.rvt is rejected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckPerformOperationOnFileStandardChecks(string fullFileName)
        {
            string exceptionMessage = string.Empty;

            //Check if the file is workshared and has been moved from its central model path
            try
            {
                var revitFileRow = Common.GetReadingFunctions().GetRevitFileInfo(fullFileName);
                // Any worksharing mode other than Central or Local is rejected first. A file whose
                // central path is null skips the path comparison and passes.
                if (revitFileRow.WorkSharingModeEnum != WorkSharingMode.Central && revitFileRow.WorkSharingModeEnum != WorkSharingMode.Local)
                {
                    exceptionMessage = $"This file '{fullFileName}' is not a workshared file, and so it cannot be moved, operated on, nor created.";
                }
                else if (!revitFileRow.IsCentralModelPathNull() && revitFileRow.CentralModelPath.Trim().Equals(fullFileName, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    exceptionMessage = $"The specified file '{fullFileName}' is a Central Model Project file which is not moved from its Central Model path and so it cannot be operated on.  Use `GetAllWorskets...`, `OpenCentralFileDirectly...` and `CreateNewLocalFile...` to take actions against this file as appropriate.";
                }
            }
            catch (Exception ex)
            {
                // A reader exception is turned into one plain Exception whose text carries only
                // the original message, so the caller sees a single failure type from this check.
                exceptionMessage = $"The specified file '{fullFileName}' could not be opened as a Local file, an exception was raised: {ex.Message}";
            }
            if (exceptionMessage.Length > 0)
            {
                throw new Exception(exceptionMessage);
            }
        }
    }
}
