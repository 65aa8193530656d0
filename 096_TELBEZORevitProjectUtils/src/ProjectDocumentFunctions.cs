using TELBEZO.Util.LoggingTools;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.ProjectUtils
{
    /// <summary>
    /// This class contains methods for performing functions on Revit project documents.
    /// </summary>
    /// <seealso cref="ProjectParameterFunctions"/>
    public class ProjectDocumentFunctions
    {
        /// <summary>
        /// Create an <see cref="ProjectDocumentFunctions"/> object.
        /// </summary>
        /// <remarks>
        /// Using this constructor will cause the object to use the active <see cref="Autodesk.Revit.UI.UIDocument.Document"/>
        /// and the <i>authorizationKey</i> passed to this constructor.
        /// </remarks>
        /// <param name="authorizationKey">This value is provided by developer of the software, and needs to be included in a call to this constructor to
        /// instantiate an <see cref="ProjectDocumentFunctions"/> object.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public ProjectDocumentFunctions(string authorizationKey)
        {
            // The key is only checked here; this constructor keeps no document, so every method
            // takes its document as an argument.
            Common.ValidateFirstIdentifier(authorizationKey);
        }

        /// <summary>
        /// Create an <see cref="ProjectDocumentFunctions"/> object.
        /// </summary>
        /// <remarks>
        /// The <paramref name="authorizationKey"/> is normally provided by vendor of the API.  The <see cref="ProjectParameterFunctions.ProjectParameterFunctions(string, Document)"/>
        /// class contains the equivalent constructor with an expanded summary about the <paramref name="authorizationKey"/>.
        /// </remarks>
        /// <param name="authorizationKey">This string is required in the construction of the object.</param>
        /// <param name="document">The project document to use with this object.</param>
        /// <exception cref="ArgumentException">Thrown if the <see cref="Document.IsFamilyDocument"/> is <i>true</i> for the <paramref name="document"/> parameter.</exception>
        /// <seealso cref="ProjectDocumentFunctions(string)"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectDocumentFunctions(string authorizationKey, Document document)
        {
            // The key is checked before the document, so a bad key fails first even when the
            // document is also unusable.
            Common.ValidateSecondIdentifier(authorizationKey);
            // Only the version is checked here; a family document is not rejected until a method
            // calls ValidateProjectDocument.
            Common.RequireSupportedVersion(document);
        }

        /// <summary>
        /// Values currently loaded into the object will be examined for validity.
        /// </summary>
        /// <param name="document">The project document to use with this object.</param>
        /// <exception cref="ArgumentException">Thrown if the <see cref="Document.IsFamilyDocument"/> is <i>true</i> for the <paramref name="document"/> parameter.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ValidateProjectDocument(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(Constants.nullCurrentDocument);
            }

            if (document.IsFamilyDocument == true)
            {
                throw new ArgumentOutOfRangeException(Constants.argumentOutOfRangeFamilyDocument);
            }
        }

        /// <summary>
        /// Values currently loaded into the object will be examined for validity.  If any validation is
        /// invalid, then an appropriate entry will be added to the event log.
        /// </summary>
        /// <param name="document">The project document to use with this object.</param>
        /// <param name="elf">This is used to communicate any issues with the body of this method.</param>
        /// <param name="allowExceptions">Passing <i>true</i> will cause this method to throw any errors discovered.  Passing <i>false</i>
        /// will swallow all exceptions.
        /// </param>
        /// <exception cref="ArgumentNullException">Thrown if either of the document parameters is null.</exception>
        /// <exception cref="ArgumentException">Thrown if the <see cref="Document.IsFamilyDocument"/> is <i>true</i> for the <paramref name="document"/> parameter.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ValidateProjectDocument(Document document, EventLoggingDSFunctions elf, bool allowExceptions)
        {
            string path = string.Empty;
            string functionCallPath = Constants.projectDocumentFunctionsFolder
                + Constants.classSeparator + Constants.projectDocumentFunctions
                + Constants.classSeparator + Constants.ValidateProjectDocument;


            // A missing log cannot be reported to itself, so this throws even when allowExceptions
            // is false.
            if (elf == null)
            {
                throw new ArgumentNullException(Constants.LogProcessingError);
            }

            try
            {
                // With allowExceptions false this branch only logs and falls through, so reading
                // PathName below throws on null. The catch swallows that, and the caller gets no
                // signal apart from the logged event.
                if (document == null)
                {
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, Constants.nullCurrentDocument, functionCallPath);
                    if (allowExceptions == true)
                    {
                        throw new ArgumentNullException(Constants.nullCurrentDocument);
                    }
                }

                // The file name is captured before the family check so the family-document event
                // can name the file. An unsaved document has an empty PathName, which gives an
                // empty name here.
                path = Path.GetFileNameWithoutExtension(document.PathName);

                if (document.IsFamilyDocument == true)
                {
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, Constants.argumentOutOfRangeFamilyDocument, functionCallPath, path);
                    if (allowExceptions == true)
                    {
                        throw new ArgumentOutOfRangeException(Constants.argumentOutOfRangeFamilyDocument);
                    }
                }
            }
            catch
            {
                // The checks above throw only when allowExceptions is true, so rethrowing here
                // passes those same exceptions up. With false, any failure, including the null
                // dereference, is silently absorbed.
                if (allowExceptions == true)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// This method saves the updated the currently open document.
        /// </summary>
        /// <remarks>
        /// Since this method uses the <see cref="UIDocument.Document"/>, there are no parameters for file/directory
        /// information.
        /// <para></para>
        /// Once the active <see cref="Autodesk.Revit.UI.UIDocument.Document"/> has been saved, there is no typical value in re-opening the
        /// created document.
        /// <para></para>
        /// This method is intended to support build farms and other automated process capabilities.  In these
        /// cases, there is typically an access error with the physical file that normally results in failure.
        /// </remarks>
        /// <param name="openedProjectDocument">This is the project <see cref="Document"/> that will be saved.  The user can specify whether
        /// the active document for the application should be used, or the user can specify a document that
        /// is open, but is not active.
        /// </param>
        /// <param name="regeneratePreviewImage">Passing <i>true</i> will cause the method to regenerate the preview image stored within the file.</param>
        /// <param name="previewOverrideViewName">If this value is not <i>null</i> or empty, the method will preference the use of the view with the name to generate the preview image.</param>
        /// <param name="startedTransaction">This parameter is passed by the caller.  If this parameter is not null and is in the
        /// <see cref="TransactionStatus.Started"/> state, then a <see cref="SubTransaction"/> will be created and used to wrap
        /// the process of taking the picture.  If the parameter is null or not in the <see cref="TransactionStatus.Started"/>
        /// state, then a new <see cref="Transaction"/> will be created.
        /// <para></para>
        /// If a <see cref="Transaction"/> is created by this method, then it will be cleaned up in all situations.
        /// </param>
        /// <param name="elf">This parameter is passed by the caller, and will be used to accumulate any errors or warnings
        /// created by the method.</param>
        /// <param name="logOnlyErrors">Passing <i>true</i> will reduce the events logged, and only store error events.</param>
        /// <param name="compactDuringSave">This stores the parameter <see cref="SaveOptions.Compact"/>.
        /// <para></para>
        /// If the parameter is <i>null</i>, then this property will not be influenced.  This allows the
        /// vendor to set the property <see cref="SaveOptions.Compact"/> to the state desired by the vendor.
        /// </param>
        /// <exception cref="ArgumentNullException">Thrown if the <see cref="UIDocument.Document"/> is <i>null</i>.</exception>
        /// <returns>Upon completion, if the file was saved this method will return <i>true</i>.  Otherwise, the method will
        /// return <i>false</i>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Save(Document openedProjectDocument, bool regeneratePreviewImage, string previewOverrideViewName,
            Transaction startedTransaction, EventLoggingDSFunctions elf, bool logOnlyErrors, bool? compactDuringSave = true)
        {
            if (elf == null)
            {
                throw new ArgumentNullException(Constants.LogProcessingError);
            }

            // Passing true makes a null or family document throw to the caller rather than return
            // false. Only failures after validation are logged and turned into a false result.
            ValidateProjectDocument(openedProjectDocument, elf, true);
            Common.RequireSupportedVersion(openedProjectDocument);
            bool success = false;
            string msg;
            string parentFunctionCallPath = Constants.projectDocumentFunctionsFolder
                + Constants.classSeparator + Constants.projectDocumentFunctions
                + Constants.classSeparator + Constants.Save;

            string path = null;

            try
            {
                path = openedProjectDocument.PathName;
                // A document that has never been saved has no path, and Save has nothing to write
                // to, so this is logged and returns false before any preview work runs.
                if (string.IsNullOrWhiteSpace(path))
                {
                    msg = Constants.emptyOpenedProjectDocument;
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, parentFunctionCallPath);
                    return false;
                }

                SaveOptions saveOptions = new SaveOptions();
                // A null compactDuringSave leaves SaveOptions.Compact at its default instead of
                // forcing false.
                if (compactDuringSave.HasValue)
                {
                    saveOptions.Compact = compactDuringSave.Value;
                }

                ElementId newPreviewViewId = null;
                if (regeneratePreviewImage == true)
                {
                    // The success flag is ignored; only the returned view id matters. If
                    // regeneration fails the id stays null and the save goes ahead without a
                    // preview override.
                    RegeneratePreviewImage(openedProjectDocument, previewOverrideViewName, startedTransaction, elf, logOnlyErrors,
                        out newPreviewViewId);

                    if (newPreviewViewId != null)
                    {
                        saveOptions.PreviewViewId = newPreviewViewId;
                    }
                }

                // The success event is logged only after Save returns. An exception from Save goes
                // to the catch, so success stays false.
                openedProjectDocument.Save(saveOptions);
                success = true;
                if (logOnlyErrors == false)
                {
                    msg = string.Format(Constants.populateEventLogSuccess, path);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, msg, parentFunctionCallPath);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their stack trace and not rethrown, so callers see
                // only the false return.
                msg = string.Format(Constants.processingErrorSaving, path, ex.Message);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, parentFunctionCallPath, ex.StackTrace);
            }

            return success;
        }

        /// <summary>
        /// This method saves the updated the currently open document using the current file name, and then closes the
        /// document.
        /// </summary>
        /// <remarks>
        /// Since this method uses the <see cref="UIDocument.Document"/>, there are no parameters for file/directory
        /// information.
        /// <para></para>
        /// After the project is saved and the project closed, there is no typical value in re-opening.  The user
        /// might consider either calling the Save method, or using the SaveAs method.  By using one of these two
        /// methods it will leave a project open that can then be processed.
        /// <para></para>
        /// This method is intended to support build farms and other automated process capabilities.  The current
        /// file is saved with a temporary name, and then the temporary file is renamed to the original file.  It
        /// was found that the methods ran more successfully when this somewhat odd logic was followed.
        /// </remarks>
        /// <param name="openedProjectDocument">This is the project <see cref="Document"/> that will be saved.  The user can specify whether
        /// the active document for the application should be used, or the user can specify a document that
        /// is open, but is not active.
        /// </param>
        /// <param name="regeneratePreviewImage">Passing <i>true</i> will cause the method to regenerate the preview image stored within the file.</param>
        /// <param name="previewOverrideViewName">If this value is not <i>null</i> or empty, the method will preference the use of the view with the name to generate the preview image.</param>
        /// <param name="elf">This parameter is passed by the caller, and will be used to accumulate any errors or warnings
        /// created by the method.</param>
        /// <param name="logOnlyErrors">Passing <i>true</i> will reduce the events logged, and only store error events.</param>
        /// <param name="maximumBackups">If not <i>null</i>, this value will be set to <see cref="SaveAsOptions.MaximumBackups"/>
        /// for this argument.  If the parameter is <i>null</i>, the default within Revit will be used.
        /// </param>
        /// <param name="compactDuringSave">This stores the parameter  <see cref="SaveOptions.Compact"/>.
        /// <para></para>
        /// If the parameter is <i>null</i>, then this property will not be influenced.  This allows the
        /// vendor to set the property <see cref="SaveOptions.Compact"/> to the state desired by the vendor.
        /// </param>
        /// <param name="overwriteExistingFile">This stores the parameter <see cref="SaveAsOptions.OverwriteExistingFile"/>.
        /// <para></para>
        /// If the parameter is <i>null</i>, then this property will not be influenced.  This allows the
        /// vendor to set the property <see cref="SaveAsOptions.OverwriteExistingFile"/> to the state desired by the vendor.
        /// </param>
        /// <exception cref="ArgumentNullException">Thrown if the <see cref="UIDocument.Document"/> is <i>null</i>, or the
        /// <paramref name="elf"/> is <i>null</i>.</exception>
        /// <returns>Upon completion, if the file was saved this method will return <i>true</i>.  Otherwise, the method will
        /// return <i>false</i>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveAndClose(Document openedProjectDocument, bool regeneratePreviewImage, string previewOverrideViewName,
            EventLoggingDSFunctions elf, bool logOnlyErrors, int? maximumBackups = null, bool? compactDuringSave = true, bool? overwriteExistingFile = true)
        {
            if (elf == null)
            {
                throw new ArgumentNullException(Constants.LogProcessingError);
            }

            ValidateProjectDocument(openedProjectDocument, elf, true);
            Common.RequireSupportedVersion(openedProjectDocument);

            // An unsaved document has an empty PathName. Path.GetDirectoryName then gives null and
            // Path.Combine throws, and the validation above does not catch this case.
            string originalFilePath = openedProjectDocument.PathName;
            // The temporary file sits beside the original, so the move below stays on the same
            // volume. The GUID keeps the name unique; for example Tower.rvt becomes
            // Tower_008<guid>.rvt.
            string newTempFilePath = Path.Combine(Path.GetDirectoryName(originalFilePath),
                Path.GetFileNameWithoutExtension(originalFilePath) + "_008" + Guid.NewGuid().ToString() + ".rvt");

            // The original path is passed for logging, so the success message names the file the
            // caller knows rather than the temporary one. No transaction and no worksharing
            // options are passed, so any preview regeneration opens its own Transaction.
            bool success = SaveAs(openedProjectDocument, newTempFilePath, originalFilePath, regeneratePreviewImage, previewOverrideViewName,
                null, null, elf, logOnlyErrors, maximumBackups, compactDuringSave, overwriteExistingFile);

            // The close, delete and move happen only after a successful SaveAs. After SaveAs the
            // document refers to the temporary file, so closing it releases that file before the
            // move. Close(false) does not save again.
            if (success == true)
            {
                //close the open document
                openedProjectDocument.Close(false);

                //delete the original file
                File.Delete(originalFilePath);

                //move the temp file to the original file
                File.Move(newTempFilePath, originalFilePath);
            }

            // An exception from Close, File.Delete or File.Move is not caught here and reaches the
            // caller. If the delete succeeds but the move fails, only the temporary file is left.
            return success;
        }

        /// <summary>
        /// This method saves the current project document as a new Revit project using the file name provided by <paramref name="newFileName"/>.
        /// </summary>
        /// <param name="openedProjectDocument">This is the project <see cref="Document"/> that will be re-located.</param>
        /// <param name="newFileName">This is the new file <see cref="FileInfo.FullName"/> for the project.  Reminder, Revit will
        /// create the new Revit file, but will not create the necessary destination folders within the file system.
        /// <para></para>
        /// If a file with this name currently exists within the file system, and the disk access is permitted, then
        /// Revit will overwrite the existing file with the new file.  A dialog box is normally displayed by Revit
        /// asking if it is okay to overwrite.  A common reason for exceptions are when the present file or the involved
        /// Central File are marked read-only, and Revit cannot perform the save operation.
        /// </param>
        /// <param name="startedTransaction">This parameter is passed by the caller.  If this parameter is not null and is in the
        /// <see cref="TransactionStatus.Started"/> state, then a <see cref="SubTransaction"/> will be created and used to wrap
        /// the process of taking the picture.  If the parameter is null or not in the <see cref="TransactionStatus.Started"/>
        /// state, then a new <see cref="Transaction"/> will be created.
        /// <para></para>
        /// If a <see cref="Transaction"/> is created by this method, then it will be cleaned up in all situations.
        /// </param>
        /// <param name="elf">This parameter is passed by the caller, and will be used to accumulate any errors or warnings
        /// created by the method.</param>
        /// <param name="logOnlyErrors">Passing <i>true</i> will reduce the events logged, and only store error events.</param>
        /// <param name="maximumBackups">If not <i>null</i>, this value will be set to <see cref="SaveAsOptions.MaximumBackups"/>
        /// for this argument, then the property <see cref="SaveAsOptions.MaximumBackups"/>  The specific entry must
        /// meet the documentation for the property where it is used.
        /// <para></para>
        /// If the parameter is <i>null</i>, then this property will not be influenced.  This allows the
        /// vendor to set the property <see cref="SaveAsOptions.MaximumBackups"/> to the level desired by the vendor.
        /// </param>
        /// <param name="compactDuringSave">This stores the parameter  <see cref="SaveOptions.Compact"/>.
        /// <para></para>
        /// If the parameter is <i>null</i>, then this property will not be influenced.  This allows the
        /// vendor to set the property <see cref="SaveOptions.Compact"/> to the state desired by the vendor.
        /// </param>
        /// <param name="overwriteExistingFile">This stores the parameter <see cref="SaveAsOptions.OverwriteExistingFile"/>.
        /// <para></para>
        /// If the parameter is <i>null</i>, then this property will not be influenced.  This allows the
        /// vendor to set the property <see cref="SaveAsOptions.OverwriteExistingFile"/> to the state desired by the vendor.
        /// </param>
        /// <returns>This method will provide a <i>true</i> for success, and <i>false</i> for failure.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveAs(Document openedProjectDocument, string newFileName, bool regeneratePreviewImage, string previewOverrideViewName,
            Transaction startedTransaction, WorksharingSaveAsOptions worksharingSaveAsOptions, EventLoggingDSFunctions elf,
            bool logOnlyErrors = false, int? maximumBackups = null, bool? compactDuringSave = true, bool? overwriteExistingFile = true)
        {
            // The caller's file name is also used as the logging path. Note that the private
            // overload takes worksharingSaveAsOptions before startedTransaction, the reverse of
            // this public signature.
            return SaveAs(openedProjectDocument, newFileName, newFileName, regeneratePreviewImage, previewOverrideViewName,
                worksharingSaveAsOptions, startedTransaction, elf, logOnlyErrors, maximumBackups, compactDuringSave, overwriteExistingFile);
        }

        /// <summary>
        /// This method attempts to utilize a view in the current project to regenerate the preview image associated
        /// with the project.
        /// </summary>
        /// <remarks>
        /// This method will use the presence of views already constructed in the project prior to attempting to
        /// repair the preview image.  The preview image is often changed by previous versions if the tool used
        /// to open the file, or it can be changed during other verification processes.
        /// <para></para>
        /// This method will look for a number of various views in a specific order:
        /// <para></para>
        /// <list type="number">
        /// <item><description>If <paramref name="previewOverrideViewName"/> is not null or empty, then an attempted is made to locate the specified view.</description>
        /// </item>
        /// <item><description>If the view specified in <paramref name="previewOverrideViewName"/> is not located, or the argument is null or empty,
        /// then the process below for location of a Preview image is used.</description>
        /// </item>
        /// <item><description>If the current <see cref="DocumentPreviewSettings.PreviewViewId"/> matches a view that is not a template,
        /// the method will use that view.</description>
        /// </item>
        /// <item><description>If the current <see cref="DocumentPreviewSettings.PreviewViewId"/> is not provided or found, the method
        /// will look for a view whose <see cref="Element.Name"/> matches the string "Approach", ignoring case.</description>
        /// </item>
        /// <item>If the there is no such view, then the method will look for
        /// any 3D view whose name contains the string "Image".</item>
        /// <item>If the there is no view whose name contains the designated "Image" string, then the method will look for
        /// any <see cref="View3D"/>  that is not a template.</item>
        /// <item>If the there is no 3D view, then the first floor plan view that is not a template will be used.</item>
        /// <item>If the there is no view matching any of the prior filters, then the first view that is not a template
        /// will be used.  Any changed file will not be saved unless the <see cref="Document.Save()"/> method is called.</item>
        /// </list>
        /// </remarks>
        /// <param name="openedProjectDocument">This is the project <see cref="Document"/> that will be evaluated.</param>
        /// <param name="previewOverrideViewName">This contains the value of the <see cref="View.Name"/> whose content will be placed within the preview image.</param>
        /// <param name="startedTransaction">This parameter is passed by the caller.  If this parameter is not null and is in the
        /// <see cref="TransactionStatus.Started"/> state, then a <see cref="SubTransaction"/> will be created and used to wrap
        /// the process of taking the picture.  If the parameter is null, then a new <see cref="Transaction"/> will be created.
        /// If the parameter is not null and not in the <see cref="TransactionStatus.Started"/> state, an error is logged.
        /// <para></para>
        /// If a <see cref="Transaction"/> is created by this method, then it will be cleaned up in all situations.
        /// </param>
        /// <param name="elf">This parameter is passed by the caller, and will be used to accumulate any errors or warnings
        /// created by the method.</param>
        /// <param name="logOnlyErrors">Passing <i>true</i> will reduce the events logged, and only store error events.</param>
        /// <param name="previewViewUsedID">Upon completion, if the property-preview image successfully changed, the Id
        /// of the preview <see cref="View"/> will be provided in this argument.  This value can then be provided to
        /// the <see cref="SaveOptions.PreviewViewId"/> property when the method <see cref="Document.Save(SaveOptions)"/>
        /// is called.
        /// </param>
        /// <returns>Upon completion, the method will return <i>true</i> if the preview image changed, otherwise
        /// the method will return false.  The preview image can be stored to the file system using the
        /// <see cref="Document.Save(SaveOptions)"/> method, which contains the <see cref="SaveOptions.PreviewViewId"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RegeneratePreviewImage(Document openedProjectDocument, string previewOverrideViewName, Transaction startedTransaction,
            EventLoggingDSFunctions elf, bool logOnlyErrors, out ElementId previewViewUsedID)
        {
            string msg;
            string parentFunctionCallPath = Constants.projectDocumentFunctionsFolder
                + Constants.classSeparator + Constants.projectDocumentFunctions
                + Constants.classSeparator + Constants.RegeneratePreviewImage;

            previewViewUsedID = null;
            bool regenerateComplete = false;
            // This starts true and is set false only when the document's existing preview view is
            // found. The fallback search below runs only while it is true.
            bool newPreviewViewWasFound = true;

            Common.RequireSupportedVersion(openedProjectDocument);

            DocumentPreviewSettings dps = openedProjectDocument.GetDocumentPreviewSettings();
            // Templates are excluded, so a template can never be chosen as the preview view.
            List<View> views = GetValidProjectViews(openedProjectDocument, false);

            View view = null;

            if(string.IsNullOrWhiteSpace(previewOverrideViewName) == false)
            {
                List<View> filteredByNameViews = new List<View>();
                foreach(View v in views)
                {
                    // The name match is exact and case-sensitive, unlike the "Approach" match
                    // below, which ignores case.
                    if(v.Name.Equals(previewOverrideViewName, StringComparison.InvariantCulture))
                    {
                        filteredByNameViews.Add(v);
                    }
                }

                // When nothing matches, or more than one view matches, view stays null and the
                // normal search below decides. Duplicate names never pick one at random.
                if(filteredByNameViews.Count == 0)
                {
                    if(logOnlyErrors == false)
                    {
                        msg = string.Format(Constants.emptyListViewsByPreviewReplacementName, previewOverrideViewName);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, msg, parentFunctionCallPath);
                    }
                }
                else if(filteredByNameViews.Count == 1)
                {
                    view = filteredByNameViews[0];
                    if (logOnlyErrors == false)
                    {
                        msg = string.Format(Constants.uniqueViewSelectedByName, previewOverrideViewName);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, msg, parentFunctionCallPath);
                    }
                }
                else if((filteredByNameViews.Count > 1) && (logOnlyErrors == false))
                {
                    //found more than one view - log warning
                    msg = string.Format(Constants.foundMultipleViewsByPreviewName, previewOverrideViewName);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, msg, parentFunctionCallPath);
                }
            }

            if (view == null)
            {
                // An InvalidElementId means no preview view is stored, so the search goes straight
                // to the fallback order.
                if (dps.PreviewViewId != ElementId.InvalidElementId)
                {
                    foreach (View v in views)
                    {
                        // The stored id is matched only against non-template views, so a stored
                        // template id falls through to the fallback search.
                        if (v.Id == dps.PreviewViewId)
                        {
                            view = v;
                            if (logOnlyErrors == false)
                            {
                                msg = string.Format(Constants.foundViewSettingsViewName, view.Name);
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, msg, parentFunctionCallPath);
                            }

                            newPreviewViewWasFound = false;
                            break;
                        }
                    }
                }

                // The fallback order is: the "Approach" name ignoring case, then a 3D view whose
                // name contains "Image", then any 3D view, then any floor plan, then the first
                // view found. Each step runs only while no view has been picked.
                if (newPreviewViewWasFound == true)
                {
                    foreach (View v in views)
                    {
                        if (v.Name.ToLower() == Constants.viewNameApproach.ToLower())
                        {
                            view = v;
                            break;
                        }
                    }

                    if (view == null)
                    {
                        foreach (View v in views)
                        {
                            if ((v.Name.ToUpperInvariant().Contains(Constants.viewNameImage.ToUpperInvariant())) && (v.ViewType == ViewType.ThreeD))
                            {
                                view = v;
                                break;
                            }
                        }
                    }

                    if (view == null)
                    {
                        foreach (View v in views)
                        {
                            if (v.ViewType == ViewType.ThreeD)
                            {
                                view = v;
                                break;
                            }
                        }
                    }

                    if (view == null)
                    {
                        foreach (View v in views)
                        {
                            if (v.ViewType == ViewType.FloorPlan)
                            {
                                view = v;
                                break;
                            }
                        }
                    }

                    // If the document has no non-template views, view stays null and the
                    // transaction below still forces a refresh of the existing preview setting.
                    if ((view == null) && (views.Count > 0))
                    {
                        view = views[0];
                    }

                    if ((view != null) && (logOnlyErrors == false))
                    {
                        msg = string.Format(Constants.foundMatchingView, view.Name);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, msg, parentFunctionCallPath);
                    }
                }
            }

            try
            {
                // With no caller transaction a new Transaction is opened here. If Start does not
                // return Started, nothing happens and the method returns false without logging.
                if (startedTransaction == null)
                {
                    using (Transaction t = new Transaction(openedProjectDocument))
                    {
                        if (t.Start(Constants.regeneratePreviewFileImageTransaction) == TransactionStatus.Started)
                        {
                            try
                            {
                                if (view != null)
                                {
                                    dps.PreviewViewId = view.Id;
                                }

                                // ForceViewUpdate(true) runs inside the transaction because
                                // changing the preview settings modifies the document.
                                dps.ForceViewUpdate(true);
                                t.Commit();
                                regenerateComplete = true;
                                if (logOnlyErrors == false)
                                {
                                    msg = string.Format(Constants.successfullyRegeneratedPreviewFileImage);
                                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, msg, parentFunctionCallPath);
                                }

                                if (view != null)
                                {
                                    // The id is returned only after a successful commit, so the
                                    // save methods never point SaveOptions at a view whose change
                                    // was rolled back.
                                    previewViewUsedID = view.Id;
                                }
                            }
                            catch (Exception ex)
                            {
                                msg = string.Format(Constants.prefixedErrorFromTransaction, ex.Message);
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, parentFunctionCallPath, ex.StackTrace);
                                // The rollback is explicit; leaving the using block would also
                                // discard the uncommitted transaction.
                                t.RollBack();
                            }
                        }
                    }
                }
                else
                {
                    // A caller transaction that exists but is not started is only logged, not
                    // started here, so no preview change is made and the method returns false.
                    if (startedTransaction.HasStarted() == false)
                    {
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error,
                            Constants.startedTransactionNotStarted_RegeneratePreviewImage, parentFunctionCallPath);
                    }
                    else
                    {
                        // A SubTransaction nests inside the caller's open Transaction. That
                        // transaction stays owned by the caller, and committing the subtransaction
                        // only keeps the change until the caller commits or rolls back.
                        using (SubTransaction subT = new SubTransaction(openedProjectDocument))
                        {
                            subT.Start();
                            try
                            {
                                if (view != null)
                                {
                                    dps.PreviewViewId = view.Id;
                                }

                                dps.ForceViewUpdate(true);

                                subT.Commit();
                                regenerateComplete = true;
                                if (logOnlyErrors == false)
                                {
                                    msg = string.Format(Constants.successfullyRegeneratedPreviewFileImage);
                                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, msg, parentFunctionCallPath);
                                }

                                if (view != null)
                                {
                                    previewViewUsedID = view.Id;
                                }

                            }
                            catch (Exception ex)
                            {
                                msg = string.Format(Constants.prefixedErrorFromTransaction, ex.Message);
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, parentFunctionCallPath, ex.StackTrace);
                                subT.RollBack();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers failures while creating or starting the transaction or
                // subtransaction, such as starting a transaction while another is already open.
                msg = string.Format(Constants.externalErrorRegeneratingPreviewFileImage, ex.Message);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, parentFunctionCallPath, ex.StackTrace);
            }

            return regenerateComplete;
        }

        /// <summary>
        /// This method populates the return argument with a <see cref="List{ExternalFileReference}"/>.
        /// </summary>
        /// <remarks>
        /// This actually populates the list with an extension of the <see cref="ExternalResourceReferenceBase"/> object.
        /// </remarks>
        /// <param name="doc">This is the project <see cref="Document"/> that will be queried for external references.</param>
        /// <returns>Upon completion, the return argument will contain the collection of <see cref="ExternalFileReference"/> objects.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="doc"/> argument is <i>null</i>.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the <paramref name="doc"/> argument contains an invalid <see cref="Document.Title"/>
        /// value.  Specifically, the <i>doc</i> cannot be represented by a file and yet a query for links was requested.
        /// </exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ExternalFileReference> GetLinks(Document doc)
        {
            // doc is not null-checked here, and an unsaved document's empty PathName reaches the
            // conversion unchecked.
            ModelPath mp = ModelPathUtils.ConvertUserVisiblePathToModelPath(doc.PathName);
            List<ExternalFileReference> eii = new List<ExternalFileReference>();

            // Transmission data is read from the file on disk, not from the open document, so
            // links added since the last save are not listed. A null result yields an empty list.
            TransmissionData td = TransmissionData.ReadTransmissionData(mp);
            if (td != null)
            {
                ICollection<ElementId> idArray = td.GetAllExternalFileReferenceIds();
                if (idArray.Count > 0)
                {
                    foreach (ElementId id in idArray)
                    {
                        // Each entry is the reference as last saved, so paths changed in memory
                        // are not reflected.
                        ExternalFileReference item = td.GetLastSavedReferenceData(id);
                        eii.Add(item);
                    }
                }
            }

            return eii;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveAs(Document openedProjectDocument, string newFileName, string newFullPathForLogging,
            bool regeneratePreviewImage, string previewOverrideViewName, WorksharingSaveAsOptions worksharingSaveAsOptions,
            Transaction startedTransaction, EventLoggingDSFunctions elf, bool logOnlyErrors = false, int? maximumBackups = null,
            bool? compactDuringSave = true,
            bool? overwriteExistingFile = true)
        {
            string msg;
            string parentFunctionCallPath = Constants.projectDocumentFunctionsFolder
                + Constants.classSeparator + Constants.projectDocumentFunctions
                + Constants.classSeparator + Constants.SaveAs;

            if (elf == null)
            {
                throw new ArgumentNullException(Constants.LogProcessingError);
            }

            // Validation throws, not logs, for a null or family document, so this method also
            // throws before any file work.
            ValidateProjectDocument(openedProjectDocument, elf, true);
            Common.RequireSupportedVersion(openedProjectDocument);

            // A blank target or logging path is a caller error and throws instead of returning
            // false.
            if (string.IsNullOrWhiteSpace(newFileName))
            {
                throw new ArgumentNullException(Constants.NewFileNameErrorEmpty);
            }

            if (string.IsNullOrWhiteSpace(newFullPathForLogging))
            {
                throw new ArgumentNullException(Constants.NewFileNameErrorEmpty);
            }

            bool success = false;
            ElementId previewViewUsedID = null;

            try
            {
                // The regeneration result is ignored; a failed regeneration leaves
                // previewViewUsedID null, and the file is saved with no preview override.
                if (regeneratePreviewImage == true)
                {
                    RegeneratePreviewImage(openedProjectDocument, previewOverrideViewName, startedTransaction, elf,
                        logOnlyErrors, out previewViewUsedID);
                }

                try
                {
                    SaveAsOptions saveAsOptions = new SaveAsOptions();
                    if (compactDuringSave.HasValue)
                    {
                        saveAsOptions.Compact = compactDuringSave.Value;
                    }

                    // The preview view is set only when regeneration produced a committed view id.
                    if (previewViewUsedID != null)
                    {
                        saveAsOptions.PreviewViewId = previewViewUsedID;
                    }

                    if (overwriteExistingFile.HasValue)
                    {
                        saveAsOptions.OverwriteExistingFile = overwriteExistingFile.Value;
                    }

                    // A null maximumBackups leaves Revit's default in place; a value must meet
                    // Revit's own limits, or SaveAs throws and is logged below.
                    if (maximumBackups.HasValue)
                    {
                        saveAsOptions.MaximumBackups = maximumBackups.Value;
                    }

                    // Null worksharing options leave SaveAsOptions unchanged, which matters only
                    // when saving a workshared document.
                    if (worksharingSaveAsOptions != null)
                    {
                        saveAsOptions.SetWorksharingOptions(worksharingSaveAsOptions);
                    }

                    openedProjectDocument.SaveAs(newFileName, saveAsOptions);
                    success = true;
                    if (logOnlyErrors == false)
                    {
                        msg = string.Format(Constants.populateEventLogSuccess, newFullPathForLogging);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, msg, parentFunctionCallPath);
                    }
                }
                catch (Exception ex)
                {
                    msg = string.Format(Constants.processingErrorSavingAs, newFileName, ex.Message);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, parentFunctionCallPath, ex.StackTrace);
                    // The inner catch logs the target file name, and the outer catch logs the
                    // logging path. Both paths return false without rethrowing.
                    success = false;
                }
            }
            catch (Exception ex)
            {
                msg = string.Format(Constants.processingErrorSaving, newFullPathForLogging, ex.Message);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, parentFunctionCallPath, ex.StackTrace);
            }

            return success;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<View> GetValidProjectViews(Document doc, bool includeTemplates)
        {
            List<View> views = new List<View>();

            FilteredElementCollector fec = new FilteredElementCollector(doc);
            fec.OfClass(typeof(View));
            foreach (Element element in fec)
            {
                // The collector is filtered to View, so this cast cannot fail.
                View view = (View)element;
                if (view.IsTemplate == false)
                {
                    views.Add(view);
                }
                else
                {
                    if (includeTemplates == true)
                    {
                        views.Add(view);
                    }
                }
            }

            return views;
        }
    }
}
