using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using TELBEZO.Util.LoggingTools;

using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FileReader;

using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;

namespace TELBEZO.Revit.FamilyUtils {
    /// <summary>
    /// This class will perform schema loads.
    /// </summary>
    public class FamilyFunctions{
        /// <summary>
        /// Required within the class Constructor to make sure that schema is set before we enter into the Common static methods
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public FamilyFunctions(string authorizationKey) {
            //this code is required as it sets up the proper database schema
            var strDllPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            strDllPath = strDllPath.Substring(8).Replace("/", @"\");

            Common.SetDBSchemaForLocation(authorizationKey, strDllPath);
        }

        /// <summary>
        /// Constructs a FamilyFunctions object
        /// </summary>
        /// <param name="authorizationKey">Authorization Key</param>
        /// <param name="document">Autodesk.Revit.DB.Document</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FamilyFunctions(string authorizationKey, Autodesk.Revit.DB.Document document) {
            //this code is required as it sets up the proper database schema
            var strDllPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            strDllPath = strDllPath.Substring(8).Replace("/", @"\");

            Common.SetDBSchemaForLocation(authorizationKey, strDllPath);
            Common.SetDocument(document);
        }

        /// <summary>
        /// Routine to set up schema
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FamilyFunctions() {
            var strDLLPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            strDLLPath = strDLLPath.Substring(8).Replace("/", @"\");

            Authorization.CheckAuthorization(strDLLPath);
        }

        /// <summary>
        /// Validates that Document is valid otherwise throws exception.
        /// 
        /// Should not call validation routine when validation is turned off via a feature.  Checking feature is the responsibility of the caller.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="elf">Required.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ValidateFamilyDocument(Autodesk.Revit.DB.Document document,TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf,bool allowExceptions) {
            if(elf == null)
                throw new System.ArgumentNullException("elf");

            // Any validation failure is swallowed unless allowExceptions is true, so with false
            // this method returns normally even for a null or non-family document.
            try {
                this.ValidateFamilyDocument(document,elf);
            }
            catch {
                if (allowExceptions)
                    throw;
            }
        }

        /// <summary>
        /// Validates that Document is valid otherwise throws exception
        /// </summary>
        /// <param name="document"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ValidateFamilyDocument(Autodesk.Revit.DB.Document document) {
            this.ValidateFamilyDocument(document, null);
        }

        /// <summary>
        /// Validates that Document is valid otherwise throws exception
        /// </summary>
        /// <param name="document"></param>
        /// <param name="elf"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ValidateFamilyDocument(Autodesk.Revit.DB.Document document,TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf = null) {
            string EVENT_COMPONENT = "[TELBEZO.Revit.FamilyUtils.FamilyFunctions.ValidateFamilyDocument(...)]";

            // When no logger is passed in, one is built from the shared connection string so
            // failures are always recorded before throwing.
            if (elf == null)
                elf = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetConnectionString(), true, true, true);

            if (document == null) {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error,"Found passed in document to be equal to null",EVENT_COMPONENT,"Validating Passed In Document");
                throw new System.ArgumentNullException("document");
            }

            // The name is read before the family check so that the error event can say which file
            // was rejected.
            string sourceFileName = System.IO.Path.GetFileNameWithoutExtension(document.PathName);

            if (!document.IsFamilyDocument) {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, "Specified document requires a valid family document",EVENT_COMPONENT,sourceFileName);
                throw new System.ArgumentOutOfRangeException("document and document.IsFamilyDocument");
            }

            // The validated document becomes the shared current document for later Common helpers,
            // so every validating call also switches that shared state.
            Common.SetDocument(document);
        }

        /// <summary>
        /// Returns a list of files that should be checked to be sure that they are open in this Revit session.
        /// </summary>
        /// <param name="familyFileNamesToCheck">List of family file names to check to see if they are open in the current Revit session.</param>
        /// <param name="revitApplication">The Revit application.</param>
        /// <returns>Returns a list of file names that match the list of passed in files to check that are already open in Revit.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetFamilyFilesThatAreAlreadyOpen(List<string> familyFileNamesToCheck, Autodesk.Revit.ApplicationServices.Application revitApplication) {
            if (familyFileNamesToCheck == null)
                throw new System.ArgumentNullException("familyFileNamesToCheck");

            if (revitApplication == null)
                throw new System.ArgumentNullException("revitApplication");

            List<string> ret = new List<string>();

            if (familyFileNamesToCheck.Count == 0)
                return ret;

            string viewFileName = null;

            // Keys are lower-cased file names without folders, so paths that differ only by
            // directory or case collapse to one entry and only the first full path given is kept.
            Dictionary<string,string> fileNamesToLookup = new Dictionary<string,string>();
            foreach(string fullFileName in familyFileNamesToCheck) {
                viewFileName = System.IO.Path.GetFileName(fullFileName).ToLower();
                if(!fileNamesToLookup.ContainsKey(viewFileName))
                    fileNamesToLookup.Add(viewFileName,fullFileName);
            }

            string lookupFileName;
            // Every open document is compared by file name alone, so a same-named family in
            // another folder also counts as open; an unsaved document has an empty path and
            // matches nothing unless an empty name was passed in.
            foreach (Autodesk.Revit.DB.Document currentFamilyDocument in revitApplication.Documents) {
                lookupFileName = System.IO.Path.GetFileName(currentFamilyDocument.PathName).ToLower();

                // The returned entries are the caller's original full paths, not the paths of the
                // open documents, and a name can appear more than once if several open documents
                // share it.
                if (fileNamesToLookup.ContainsKey(lookupFileName))
                    ret.Add(fileNamesToLookup[lookupFileName]);
            }

            return ret;
        }

        /// <summary>
        /// Saves specified document
        /// </summary>
        /// <param name="openedFamilyDocument"></param>
        /// <param name="regeneratePreviewImage">Specifying True will cause the preview to be regenerated. Regeneration of the preview image is always done before saving the file primarily because in Revit 2011, issues were discovered when regenerating the preview after saving the family file.</param>
        /// <param name="previewOverrideViewName">The name of the view in the family that will be used to generate the preview image.  If no view exists with this name, the preview image will not be regenerated.</param>
        /// <param name="startedTransaction">Ensures that if calling thread already has a transaction, then a separate sub-transaction is begun so that regenerating the preview will occur when not calling from within a transaction.</param>
        /// <param name="elf">Required.</param>
        /// <param name="logOnlyErrors">Specify False to log more than just exceptions such as no views being found, the view that is used for the preview image, and the result of regenerating the preview image.  If True, these messages are not logged.</param>
        /// <param name="compactDuringSave">Keep this True in most cases to allow for faster saving.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Save(
            Autodesk.Revit.DB.Document openedFamilyDocument,
            bool regeneratePreviewImage,
            string previewOverrideViewName,
            Autodesk.Revit.DB.Transaction startedTransaction,
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf,
            bool logOnlyErrors,
            bool? compactDuringSave = true)
        {
            ValidateFamilyDocument(openedFamilyDocument);

            if (elf == null)
                throw new System.ArgumentNullException("elf");

            bool done = false;
            string FAMILY_FILE_NAME = openedFamilyDocument.PathName;

            string EVENT_COMPONENT = "[TELBEZO.Revit.FamilyUtils.FamilyFunctions.Save(...)]";

            string msg = null;
            string moduleName = null;

            try {
                moduleName = openedFamilyDocument.PathName;
                // A family that has never been saved has an empty PathName, and Save needs an
                // existing file, so this returns false after logging rather than throwing.
                if (string.IsNullOrWhiteSpace(moduleName)) {
                    msg = "The specified model has no file name.";
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, EVENT_COMPONENT);
                    return false;
                }

                Autodesk.Revit.DB.SaveOptions saveOptions = new SaveOptions();
                // A null compactDuringSave leaves the Revit default in place instead of forcing a
                // value.
                if (compactDuringSave != null)
                    saveOptions.Compact = compactDuringSave.Value;


                ElementId previewViewId = null;

                if (regeneratePreviewImage) {
                    // The preview is regenerated before saving so the new image is written with
                    // this save; its success result is ignored and the save goes ahead regardless.
                    RegeneratePreviewImage(openedFamilyDocument, previewOverrideViewName, startedTransaction, elf, logOnlyErrors, out previewViewId);
                    if(previewViewId != null)
                        saveOptions.PreviewViewId = previewViewId;
                }

                openedFamilyDocument.Save(saveOptions);
                done = true;

                if (!logOnlyErrors) {
                    msg = string.Format("Successfully saved document named '{0}'.",FAMILY_FILE_NAME);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Activity, msg, EVENT_COMPONENT);
                }
            }
            catch (Exception ex) {
                msg = string.Format("Exception while saving current document named '{0}'.  Message: {1}.", FAMILY_FILE_NAME, ex.Message);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, EVENT_COMPONENT, ex.StackTrace);
            }

            return done;
        }

        /// <summary>
        /// Saves the family, closes it, and sets the temp file to the current file.  Use this instead of SaveAndClose(Document openedFamilyDocument, ... to avoid the system buffering issues.
        /// This function will also regenerate the preview image.
        /// </summary>
        /// <param name="openedFamilyDocument"></param>
        /// <param name="processingLog"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This overload is obsolete.  Please use an overload which requires sending in a logging component.")]
        public bool SaveAndClose(Autodesk.Revit.DB.Document openedFamilyDocument, System.Text.StringBuilder processingLog) {
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetConnectionString(), true, true, true);

            // The log argument is not used by this overload.
            return this.SaveAndClose(openedFamilyDocument, string.Empty, elf, true);
        }

        /// <summary>
        /// Saves the family, closes it, and sets the temp file to the current file.  Use this instead of SaveAndClose(Document openedFamilyDocument, ... to avoid the system buffering issues.
        /// This function will also regenerate the preview image.
        /// </summary>
        /// <param name="openedFamilyDocument"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete.  Please use an overload which requires sending in a logging component.")]
        public bool SaveAndClose(Autodesk.Revit.DB.Document openedFamilyDocument) {
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetConnectionString(), true, true, true);

            return this.SaveAndClose(openedFamilyDocument, string.Empty, elf, true);
        }

        /// <summary>
        /// Saves the family, closes it, and sets the temp file to the current file.  Use this instead of SaveAndClose(Document openedFamilyDocument, ... to avoid the system buffering issues.
        /// This function will also regenerate the preview image.
        /// </summary>
        /// <param name="openedFamilyDocument">Family document to close.</param>
        /// <param name="previewOverrideViewName">The name of the view in the family that will be used to generate the preview image.  If no view exists with this name, the preview image will not be regenerated.</param>
        /// <param name="elf">Required.</param>
        /// <param name="logOnlyErrors">Specify False to log more than just exceptions such as no views being found, the view that is used for the preview image, and the result of regenerating the preview image.  If True, these messages are not logged.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete.  Please use an overload which allows specifying whether or not to regenerate the preview image.")]
        public bool SaveAndClose(Autodesk.Revit.DB.Document openedFamilyDocument, string previewOverrideViewName, TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf, bool logOnlyErrors) {
            // Preview regeneration is forced on and compaction requested; backups and overwrite
            // use the defaults.
            return this.SaveAndClose(openedFamilyDocument, true, previewOverrideViewName, elf, logOnlyErrors, null, true);
        }

        /// <summary>
        /// Saves the family, closes it, and sets the temp file to the current file.  Use this instead of SaveAndClose(Document openedFamilyDocument, ... to avoid the system buffering issues.
        /// This function will also regenerate the preview image by calling RegeneratePreviewImage, and then calling Save on Revit.Document.
        /// </summary>
        /// <param name="openedFamilyDocument">Family document to close.</param>
        /// <param name="regeneratePreviewImage">Specifying True will cause the preview to be regenerated. Regeneration of the preview image is always done before saving the file.</param>
        /// <param name="previewOverrideViewName">The name of the view in the family that will be used to generate the preview image.  If no view exists with this name, the preview image will not be regenerated.</param>
        /// <param name="elf">Required.</param>
        /// <param name="logOnlyErrors">Specify False to log more than just exceptions such as no views being found, the view that is used for the preview image, and the result of regenerating the preview image.  If True, these messages are not logged.</param>
        /// <param name="compactDuringSave">Keep this True in most cases to allow for faster saving.</param>
        /// <returns>Returns true if the family was saved and closed.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveAndClose(
            Autodesk.Revit.DB.Document openedFamilyDocument, 
            bool regeneratePreviewImage,
            string previewOverrideViewName, 
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf, 
            bool logOnlyErrors,
            int? maximumBackups = null,
            bool? compactDuringSave = true,
            bool? overwriteExistingFile = true
            ) {
            this.ValidateFamilyDocument(openedFamilyDocument);

            if (elf == null)
                throw new System.ArgumentNullException("elf");

            string currentFileName = openedFamilyDocument.PathName;
            // The temp file sits beside the original so the later File.Move stays in one
            // directory; the GUID suffix keeps two runs on the same family from colliding, e.g.
            // "Door.rfa" becomes "Door_TempFileForAsynchAccess_<guid>.rfa".
            string tempFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(currentFileName), System.IO.Path.GetFileNameWithoutExtension(currentFileName) + "_TempFileForAsynchAccess_" + Guid.NewGuid().ToString() + ".rfa");
            // The current file name is passed for logging so messages name the real family rather
            // than the temp file.
            bool done = SaveAs(openedFamilyDocument, tempFileName, currentFileName, regeneratePreviewImage, previewOverrideViewName, null, elf, logOnlyErrors, maximumBackups, compactDuringSave, overwriteExistingFile);
            
            // Order matters here: the document must be closed before the original file is deleted
            // and replaced, and nothing is touched on disk unless the save to the temp file
            // succeeded.
            if (done) {
                // Closing with false discards unsaved changes, which at this point are already
                // written to the temp file.
                openedFamilyDocument.Close(false);
                // File.Move fails if the target exists, so the original is deleted first; if the
                // move then throws, only the temp file holds the saved family.
                System.IO.File.Delete(currentFileName);
                System.IO.File.Move(tempFileName, currentFileName);
            }

            return done;
        }

        /// <summary>
        /// Saves the provided Revit Family Document to the new file name with additional options.
        /// </summary>
        /// <param name="openedFamilyDocument"></param>
        /// <param name="newFileName"></param>
        /// <param name="processingLog"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This overload is obsolete.  Please use the overload that does not have the processingLog parameter.")]
        public bool SaveAs(Autodesk.Revit.DB.Document openedFamilyDocument, string newFileName, System.Text.StringBuilder processingLog) {
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetConnectionString(), true, true, true);

            // The target name doubles as the logging name; the log argument is not used by this
            // overload.
            return SaveAs(openedFamilyDocument, newFileName, newFileName, true, null, null, elf, true, null, true);
        }

        /// <summary>
        /// Saves the provided Revit Family Document to the new file name with additional options.
        /// </summary>
        /// <param name="openedFamilyDocument"></param>
        /// <param name="newFileName"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete.  Please use the overload which requires a logging component.")]
        public bool SaveAs(Autodesk.Revit.DB.Document openedFamilyDocument, string newFileName) {
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetConnectionString(), true, true, true);

            return SaveAs(openedFamilyDocument, newFileName, newFileName, true, null, null, elf, true, null, true);
        }

        /// <summary>
        /// Saves the provided Revit Family Document to the new file name with additional options.
        /// </summary>
        /// <param name="openedFamilyDocument"></param>
        /// <param name="newFileName"></param>
        /// <param name="previewOverrideViewName"></param>
        /// <param name="logOnlyErrors"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete.  Please use an overload which allows turning off regenerating the preview image and doing so in the caller's transaction.")]
        public bool SaveAs(Autodesk.Revit.DB.Document openedFamilyDocument, string newFileName, string previewOverrideViewName, TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf, bool logOnlyErrors = false) {
            // The target name doubles as the logging name, and preview regeneration runs in its
            // own transaction since none is passed.
            return SaveAs(openedFamilyDocument, newFileName, newFileName, true, previewOverrideViewName, null, elf, logOnlyErrors, null, true);
        }

        /// <summary>
        /// Saves the provided Revit Family Document to the new file name with additional options.
        /// </summary>
        /// <param name="openedFamilyDocument"></param>
        /// <param name="regeneratePreviewImage">Specifying True will cause the preview to be regenerated.  Regeneration of the preview image is done before SaveAs.</param>
        /// <param name="previewOverrideViewName">The name of the view in the family that will be used to generate the preview image.  If no view exists with this name, the preview image will not be regenerated.</param>
        /// <param name="compactDuringSave">Keep this True in most cases to allow for faster saving.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveAs(
            Autodesk.Revit.DB.Document openedFamilyDocument,
            string newFileName,
            bool regeneratePreviewImage,
            string previewOverrideViewName,
            Autodesk.Revit.DB.Transaction startedTransaction,
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf,
            bool logOnlyErrors = false,
            int? maximumBackups = null,
            bool? compactDuringSave = true,
            bool? overwriteExistingFile = true)
        {
            return SaveAs(openedFamilyDocument, newFileName, newFileName, regeneratePreviewImage, previewOverrideViewName, startedTransaction, elf, logOnlyErrors, maximumBackups, compactDuringSave, overwriteExistingFile);
        }

        /// <summary>
        /// Saves the provided Revit Family Document to the new file name with additional options.
        /// </summary>
        /// <param name="openedFamilyDocument"></param>
        /// <param name="newFileName">New file name for the family</param>
        /// <param name="newFileNameForLogging">This is used if the newFileName passed in is a temp file name, such as when saving and closing a file.</param>
        /// <param name="regeneratePreviewImage">Specifying True will cause the preview to be regenerated.  Regeneration of the preview image is done before SaveAs.</param>
        /// <param name="previewOverrideViewName">The name of the view in the family that will be used to generate the preview image.  If no view exists with this name, the preview image will not be regenerated.</param>
        /// <param name="elf">Required.</param>
        /// <param name="logOnlyErrors">Specify False to log more than just exceptions such as no views being found, the view that is used for the preview image, and the result of regenerating the preview image.  If True, these messages are not logged.</param>
        /// <param name="compactDuringSave">Keep this True in most cases to allow for faster saving.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveAs(
            Autodesk.Revit.DB.Document openedFamilyDocument, 
            string newFileName, 
            string newFileNameForLogging,
            bool regeneratePreviewImage,
            string previewOverrideViewName,
            Autodesk.Revit.DB.Transaction startedTransaction,
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf, 
            bool logOnlyErrors = false,
            int? maximumBackups = null,
            bool? compactDuringSave = true,
            bool? overwriteExistingFile = true
            ) {
            string EVENT_COMPONENT = "[TELBEZO.Revit.FamilyUtils.FamilyFunctions.SaveAndClose(...)]";

            this.ValidateFamilyDocument(openedFamilyDocument);
            
            if (elf == null)
                throw new System.ArgumentNullException("elf");

            // Both names are checked separately because SaveAndClose passes a temp name for saving
            // and the real name for log messages.
            if (string.IsNullOrWhiteSpace(newFileName))
                throw new System.ArgumentNullException("newFileName");

            if (string.IsNullOrWhiteSpace(newFileNameForLogging))
                throw new System.ArgumentNullException("newFileNameForLogging");

            bool done = false;
            string msg = null;

            ElementId previewViewId = null;
            try {
                if (regeneratePreviewImage)
                    RegeneratePreviewImage(openedFamilyDocument, previewOverrideViewName, startedTransaction, elf, logOnlyErrors, out previewViewId);

                // The inner handler covers only the save itself and names the actual target file;
                // the outer one catches preview failures and names the logging file.
                try {
                    Autodesk.Revit.DB.SaveAsOptions saveOptions = new SaveAsOptions();
                    if (compactDuringSave != null)
                        saveOptions.Compact = compactDuringSave.Value;

                    // The view id is applied only when regeneration produced one, so otherwise the
                    // saved preview follows the document's own settings.
                    if(previewViewId != null)
                        saveOptions.PreviewViewId = previewViewId;

                    if (overwriteExistingFile != null)
                        saveOptions.OverwriteExistingFile = overwriteExistingFile.Value;

                    // Nullable options are copied only when given, so null keeps each Revit
                    // default.
                    if (maximumBackups != null)
                        saveOptions.MaximumBackups = maximumBackups.Value;

                    openedFamilyDocument.SaveAs(newFileName, saveOptions);
                    done = true;

                    if (!logOnlyErrors) {
                        msg = string.Format("Successfully saved document named '{0}'.",newFileNameForLogging);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Activity, msg, EVENT_COMPONENT);
                    }
                }
                catch (Exception ex) {
                    msg = string.Format("Exception while saving family document named '{0}'.  Message: {1}.", newFileName, ex.Message);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, EVENT_COMPONENT, ex.StackTrace);
                    done = false;
                }
            }
            catch (Exception ex) {
                msg = string.Format("Exception while saving current document named '{0}'.  Message: {1}.", newFileNameForLogging, ex.Message);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, EVENT_COMPONENT, ex.StackTrace);
            }

            return done;
        }

        /// <summary>
        /// Regenerates the preview image for Revit family.
        /// </summary>
        /// <param name="openedFamilyDocument"></param>
        /// <param name="previewOverrideViewName">The name of the view in the family that will be used to generate the preview image.  If no view exists with this name, the preview image will not be regenerated.</param>
        /// <param name="startedTransaction">Ensures that if calling thread already has a transaction, then a separate sub-transaction is begun so that regenerating the preview will occur when not calling from within a transaction.</param>
        /// <param name="elf">Required.</param>
        /// <param name="logOnlyErrors">Specify False to log more than just exceptions such as no views being found, the view that is used for the preview image, and the result of regenerating the preview image.  If True, these messages are not logged.</param>
        /// <param name="previewViewUsedID">The ID of the view that was used as the actual preview image used to regenerate the preview image.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RegeneratePreviewImage(
            Autodesk.Revit.DB.Document openedFamilyDocument, 
            string previewOverrideViewName,
            Autodesk.Revit.DB.Transaction startedTransaction, 
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf,
            bool logOnlyErrors,
            out Autodesk.Revit.DB.ElementId previewViewUsedID
            ) {
            string EVENT_COMPONENT = "[TELBEZO.Revit.FamilyUtils.FamilyFunctions.RegeneratePreviewImage(...)]";
            string msg;

            // The out value stays null unless the update commits with a chosen view, so callers
            // leave the save options' preview view unchanged in every other case.
            previewViewUsedID = null;

            bool done = false;
            ValidateFamilyDocument(openedFamilyDocument);
            Autodesk.Revit.DB.DocumentPreviewSettings previewSettings = openedFamilyDocument.GetDocumentPreviewSettings();
            var allViewsInDocument = Common.Get_Structures_Helper().GetAllViews(openedFamilyDocument);
            Autodesk.Revit.DB.View viewToUseForPreview = null;

            bool usePreviewViewId = true;

            if (!string.IsNullOrWhiteSpace(previewOverrideViewName)) {
                List<Autodesk.Revit.DB.View> possibleViewsToUse = new List<View>();

                foreach (var view in allViewsInDocument) {
                    // Matching is exact and case-sensitive, so "Preview" and "preview" are
                    // different views.
                    if (view.Name.Equals(previewOverrideViewName, StringComparison.InvariantCulture)) {
                        possibleViewsToUse.Add(view);
                    }
                }

                if (possibleViewsToUse.Count == 0) {
                    if (!logOnlyErrors) {
                        msg = string.Format("Warning: No view named '{0}' was found in this family, so defaulting to using the preview image id saved for the family.", previewOverrideViewName);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, msg, EVENT_COMPONENT);
                    }
                }
                else if (possibleViewsToUse.Count == 1) {
                    viewToUseForPreview = possibleViewsToUse[0];
                    if (!logOnlyErrors) {
                        msg = string.Format("Specific view asked for to be used for the preview image named '{0}' was found in this family, and so it will be the view used for the preview image.  The previously set preview image view for the family will be ignored.", previewOverrideViewName);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, msg, EVENT_COMPONENT);
                    }
                }
                else if (possibleViewsToUse.Count > 1) {
                    if (!logOnlyErrors) {
                        msg = string.Format("Warning: More than one view named '{0}' was found in this family, the last view with this name will be used.", previewOverrideViewName);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, msg, EVENT_COMPONENT);
                    }
                }
            }

            if (viewToUseForPreview == null) {
                // A preview view already stored in the family wins over all name-based defaults;
                // usePreviewViewId is cleared only when that stored id matches a view that still
                // exists.
                if (previewSettings.PreviewViewId != Autodesk.Revit.DB.ElementId.InvalidElementId) {
                    foreach (var view in allViewsInDocument) {
                        if (view.Id == previewSettings.PreviewViewId) {
                            viewToUseForPreview = view;
                            if (!logOnlyErrors) {
                                msg = string.Format("Using view '{0}' as preview image.  Since this view is design specific for the purposes of updating the preview, it needs to be in the ElementIds to export since it is document specific", viewToUseForPreview.Name);
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, msg, EVENT_COMPONENT);
                            }

                            usePreviewViewId = false;
                            break;
                        }
                    }
                }

                if (usePreviewViewId) {
                    foreach (var view in allViewsInDocument) {
                        // Fallback order when no override view or stored preview view applies: a
                        // view named "level 1" in any case, then a 3D view whose name contains
                        // "LOD", then any 3D view, then any floor plan, then the first view
                        // listed.
                        if (view.Name.ToLower() == "level 1") {
                            viewToUseForPreview = view;
                            break;
                        }
                    }

                    if (viewToUseForPreview == null) {
                        foreach (var view in allViewsInDocument) {
                            if (view.Name.ToUpperInvariant().Contains("LOD") && view.ViewType == ViewType.ThreeD) {
                                viewToUseForPreview = view;
                                break;
                            }
                        }
                    }

                    if (viewToUseForPreview == null) {
                        foreach (var view in allViewsInDocument) {
                            if (view.ViewType == ViewType.ThreeD) {
                                viewToUseForPreview = view;
                                break;
                            }
                        }
                    }

                    if (viewToUseForPreview == null) {
                        foreach (var view in allViewsInDocument) {
                            if (view.ViewType == ViewType.FloorPlan) {
                                viewToUseForPreview = view;
                                break;
                            }
                        }
                    }

                    // On an empty view list no view is chosen, and the preview is still forced to
                    // update with the document's existing preview settings.
                    if (viewToUseForPreview == null && allViewsInDocument.Count > 0) {
                        viewToUseForPreview = allViewsInDocument[0];
                    }

                    if (viewToUseForPreview != null) {
                        if(!logOnlyErrors) {
                            msg = string.Format("Using default view '{0}' as preview image.",viewToUseForPreview.Name);
                            elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, msg, EVENT_COMPONENT);
                        }
                    }
                }
            }


            try {
                // Without a caller transaction the preview update runs in its own transaction;
                // with one, a sub-transaction is used, because a document cannot start a second
                // top-level transaction while one is open.
                if (startedTransaction == null) {
                    using (var updatePreviewImageTransaction = new Autodesk.Revit.DB.Transaction(openedFamilyDocument)) {
                        if (updatePreviewImageTransaction.Start("Update Preview Image") == TransactionStatus.Started) {
                            try {
                                if(viewToUseForPreview != null)
                                    previewSettings.PreviewViewId = viewToUseForPreview.Id;

                                // The view update is forced inside the transaction because
                                // changing preview settings modifies the document.
                                previewSettings.ForceViewUpdate(true);
                                updatePreviewImageTransaction.Commit();
                                done = true;

                                if (!logOnlyErrors) {
                                    msg = string.Format("Successfully updated preview image for family named '{0}'.", openedFamilyDocument.PathName);
                                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Activity, msg, EVENT_COMPONENT);
                                }

                                if(viewToUseForPreview != null)
                                    previewViewUsedID = viewToUseForPreview.Id;
                            }
                            catch (Exception ex) {
                                msg = string.Format("Error updating the preview image.  Message: {0}.", ex.Message);
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, EVENT_COMPONENT, ex.StackTrace);
                                updatePreviewImageTransaction.RollBack();
                            }
                        }
                    }
                }
                else {
                    // A sub-transaction can only be started inside a running transaction, so an
                    // unstarted caller transaction ends the regeneration with done left false.
                    if(!startedTransaction.HasStarted()) {
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, "Specified transaction passed in has not been started so preview image regeneration is not possible", EVENT_COMPONENT);
                    }
                    else {
                        using (var updatePreviewImageSubTransaction = new Autodesk.Revit.DB.SubTransaction(openedFamilyDocument)) {
                            updatePreviewImageSubTransaction.Start();

                            try {
                                if(viewToUseForPreview != null)
                                    previewSettings.PreviewViewId = viewToUseForPreview.Id;

                                previewSettings.ForceViewUpdate(true);
                                if (viewToUseForPreview != null)
                                    previewViewUsedID = viewToUseForPreview.Id;
                                updatePreviewImageSubTransaction.Commit();
                                done = true;

                                if (!logOnlyErrors) {
                                    msg = string.Format("Successfully updated preview image for family named '{0}'.", openedFamilyDocument.PathName);
                                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Activity, msg, EVENT_COMPONENT);
                                }

                                if (viewToUseForPreview != null)
                                    previewViewUsedID = viewToUseForPreview.Id;
                            }
                            catch (Exception ex) {
                                msg = string.Format("Error updating the preview image.  Message: {0}.", ex.Message);
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, EVENT_COMPONENT, ex.StackTrace);
                                updatePreviewImageSubTransaction.RollBack();
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                msg = string.Format("Exception while updating view of document named '{0}'.  Message: {1}.", openedFamilyDocument.PathName, ex.Message);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, EVENT_COMPONENT, ex.StackTrace);
            }

            return done;
        }

        /// <summary>
        /// Returns all family types in a list
        /// </summary>
        /// <param name="family"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Autodesk.Revit.DB.ElementType> GetFamilySymbols(Autodesk.Revit.DB.Family family) {
            if(family == null)
                throw new System.ArgumentNullException("family");

            List<Autodesk.Revit.DB.ElementType> ret = new List<ElementType>();

            // Type ids are looked up through the family's own document; ids that do not resolve to
            // an ElementType are skipped without error.
            foreach (ElementId typeId in family.GetFamilySymbolIds()) {
                Autodesk.Revit.DB.Element elem = Common.Get_Element_Helper_2().GetFamilyDocumentElement(family.Document,typeId);
                if (elem != null && elem is Autodesk.Revit.DB.ElementType) {
                    Autodesk.Revit.DB.ElementType type = elem as Autodesk.Revit.DB.ElementType;
                    ret.Add(type);
                }
            }

            return ret;
        }

        /// <summary>
        /// Determines where the passed in door or window is hosted as a curtain wall door or window family.
        /// </summary>
        /// <param name="familyDocument">Current family document passed in.</param>
        /// <returns>Returns true if the current document belongs to a family hosted in a curtain wall.  Returns false if the family document is not in a door or window category or if it is not hosted within a curtain wall.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsCurtainWallDoor(Autodesk.Revit.DB.Document familyDocument) {
            // Doors are judged only on category and the absence of wall closure parameters, while
            // windows also need an Unknown host type.
            return IsCurtainWall(familyDocument,BuiltInCategory.OST_Doors);
        }

        /// <summary>
        /// Determines where the passed in door or window is hosted as a curtain wall door or window family.
        /// </summary>
        /// <param name="familyDocument">Current family document passed in.</param>
        /// <returns>Returns true if the current document belongs to a family hosted in a curtain wall.  Returns false if the family document is not in a door or window category or if it is not hosted within a curtain wall.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsCurtainWallWindow(Autodesk.Revit.DB.Document familyDocument) {
            // A window counts only when it passes the curtain wall check and its hosting behavior
            // value is 0.
            if (IsCurtainWall(familyDocument, BuiltInCategory.OST_Windows) && (GetHostType(familyDocument) == TELBEZO.Revit.FamilyUtils.FamilyHostTypes.Unknown))
                return true;
            return false;
        }


        /// <summary>
        /// This is a front end method to be able to determine whether or not a 
        /// window or door is a curtain Wall based window or a curtain Wall door.
        /// </summary>
        /// <param name="familyDocument"></param>
        /// <param name="categoryExpected"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsCurtainWall(Autodesk.Revit.DB.Document familyDocument, Autodesk.Revit.DB.BuiltInCategory categoryExpected) {
            if(familyDocument == null)
                throw new System.ArgumentNullException("familyDocument");
            
            if(!familyDocument.IsFamilyDocument)
                throw new System.ArgumentException("Not a family document");
            
            Autodesk.Revit.DB.Family currentFamily = familyDocument.OwnerFamily;

            if (currentFamily == null)
                throw new Exception(string.Format("Document '{0}' did not have OwnerFamily property set.",currentFamily.Name));
            
            Autodesk.Revit.DB.Category currentCategory = currentFamily.FamilyCategory;

            if(currentCategory == null)
                throw new Exception(string.Format("Document '{0}' family category is null.",currentFamily.Name));

            // Comparison uses the category id's numeric value against the built-in category enum
            // cast to long; any other category means false rather than an error.
            if(currentCategory.Id.Value != (long)categoryExpected)
                return false;

            // Wall-hosted door and window families carry these wall closure parameters, so a
            // family with neither is treated as curtain wall based.
            Autodesk.Revit.DB.FamilyParameter wallClosureDefinitionType = familyDocument.FamilyManager.GetParameter(Autodesk.Revit.DB.ParameterTypeId.TypeWallClosure);
            Autodesk.Revit.DB.FamilyParameter wallClosureInstance = familyDocument.FamilyManager.GetParameter(Autodesk.Revit.DB.ParameterTypeId.DatumPlaneDefinesWallClosure);

            /**
             *  Family either is a door or a window, and the family does NOT have a wall host 
             *  associated with it.
             */

            if (wallClosureDefinitionType == null && wallClosureInstance == null)
                return true;

            return false;
        }

        /// <summary>
        /// Retrieves host type for
        /// </summary>
        /// <param name="familyDocument"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FamilyHostTypes GetHostType(Autodesk.Revit.DB.Document familyDocument) {
            if (familyDocument == null)
                throw new System.ArgumentNullException("familyDocument");

            if (!familyDocument.IsFamilyDocument)
                throw new System.ArgumentException("Not a family document");

            Autodesk.Revit.DB.Family currentFamily = familyDocument.OwnerFamily;

            if (currentFamily == null)
                throw new Exception(string.Format("Document '{0}' did not have OwnerFamily property set.", currentFamily.Name));

            Autodesk.Revit.DB.Parameter forceHostValParam = currentFamily.GetParameter(Autodesk.Revit.DB.ParameterTypeId.FamilyHostingBehavior);

            // A family without the hosting behavior parameter is reported as not hosted.
            if (forceHostValParam == null)
                return FamilyHostTypes.NotHosted;
            
            // A raw value of 0 maps to Unknown; any other value is cast directly to
            // FamilyHostTypes, so enum members must keep the same numbers as the parameter values.
            if(forceHostValParam.AsInteger() == 0)
                return FamilyHostTypes.Unknown;
            
            return (FamilyHostTypes)forceHostValParam.AsInteger();
        }
    }
}
