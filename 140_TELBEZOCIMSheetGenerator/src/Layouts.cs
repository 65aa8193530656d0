/*
 * Builds new drawings, each holding one layout per sheet, from sheet polylines. CreateLayouts
 * copies the host drawing to a template file and reopens the host. It then sorts the polylines by
 * station and works out target drawing paths and layout references. In a first pass it opens the
 * template once per target drawing, copies a named layout for each of that drawing's references,
 * draws the sheet polylines and saves the drawing to its target path while keeping it open. Only
 * if every drawing succeeded does a second pass set adjacent sheets, update matchlines, delete the
 * layout names collected from the host, and close and save each drawing, after which a sheet set
 * is created. The waitingForLayoutCopy field is shared between the copy retry loop and the
 * LayoutCopied handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Windows;
using TELBEZO.Products.Data;
using AcadTaskDialogs = Autodesk.AutoCAD.Internal.AcadTaskDialogs;
using OMF = TELBEZO.CIM.SheetGenerator.Properties.Resources;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    ///     Manages the creation, duplication and updating of layouts
    /// </summary>
    internal partial class Layouts : AddinHelper
    {
        /// <summary>
        /// Stays null when the constructor's validation fails, which IsInitialized reports.
        /// </summary>
        private LayoutsSettings layoutsSettings;
        private GeneralSettings generalSettings;
        /// <summary>
        /// Replaced by CreateTemplateCopy with the reopened host document, so it must not be cached
        /// elsewhere across that call.
        /// </summary>
        private Document document;
        /// <summary>
        /// Set to true before each CopyLayout attempt and cleared only by OnLayoutCopied; the copy
        /// loop repeats while it stays true.
        /// </summary>
        private bool waitingForLayoutCopy;

        /// <summary>
        /// False when Validate rejected the settings, because the constructor then leaves every
        /// field null.
        /// </summary>
        internal bool IsInitialized() => document != null && layoutsSettings != null;

        /// <summary>
        /// True for the update subtype of the settings, which CreateLayouts rejects at once.
        /// </summary>
        private bool Update => layoutsSettings is UpdateLayoutsSettings;

        internal Layouts(Document document, GeneralSettings generalSettings, LayoutsSettings layoutsSettings)
        {
            // On a failed validation nothing is stored, so callers should check IsInitialized
            // before calling CreateLayouts.
            if (layoutsSettings.Validate(generalSettings))
            {
                this.document = document;
                this.layoutsSettings = layoutsSettings;
                this.generalSettings = generalSettings;
            }
        }

        /// <summary>
        ///     Reports the progress of the layout task
        /// </summary>
        /// <param name="progress">Progress value</param>
        private void ReportLayoutProgress(int progress) => ReportProgress(new ProgressEventArgs(), OMF.ProgressEventArgs_layouts_operation, OMF.ProgressEventArgs_layouts_status, progress);
        /// <summary>
        ///     Creates layouts
        /// </summary>
        /// <param name="polylines">Sheet polylines</param>
        /// <returns>Result of layout processing</returns>
        [HandleProcessCorruptedStateExceptions]
        internal ProcessResult CreateLayouts(List<SheetGeneratorPolyline> polylines)
        {
            ReportLayoutProgress(1);
            // Only create settings are supported here; the cast to CreateLayoutsSettings below
            // relies on this check.
            if (Update)
            {
                throw new InvalidOperationException(OMF.layouts_updatenotsuported);
            }

            // Must run before document.Database is read below, since it closes the host document
            // and stores the reopened one in the document field.
            CreateTemplateCopy(document);
            // Sorted ascending by Station before any drawing paths or layout references are built
            // from them.
            polylines = polylines.OrderBy(polyline => polyline.Station).ToList();
            var createSettings = layoutsSettings as CreateLayoutsSettings;
            var drawingPaths = GetDrawingPaths(polylines, createSettings);
            // A null path list ends the run as a failure but still reports 100 percent progress.
            if (drawingPaths == null)
            {
                ReportLayoutProgress(100);
                return new ProcessResult(false);
            }
            var drawingCount = drawingPaths.Count;
            var layoutReferences = CreateLayoutReferences(polylines, createSettings, drawingPaths, drawingCount);
            // These names are taken before new layouts are named, so ResolveLayoutNames can avoid
            // them and the second pass can delete them from each drawing.
            var existingLayoutNames = GetExistingLayouts(document.Database, generalSettings.PlanPrintAreaBlockName, generalSettings.ProfilePrintAreaBlockName).Select(existingLayout => existingLayout.LayoutName).ToList();
            var layoutsToDelete = new List<string>(existingLayoutNames);
            ResolveLayoutNames(layoutReferences, existingLayoutNames);
            // Always true at this point, since the null case has already returned.
            var result = new ProcessResult(drawingPaths != null);
            ReportLayoutProgress(10);
            if (result.Success)
            {
                var dialogSettingAdded = false;
                // Registers a stored result for the hideable xref relative-path dialog only if
                // none exists, and remembers that it did so that only its own entry is removed
                // afterwards.
                if (!TaskDialog.HideableDialogSettingsDictionary.ContainsKey(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave))
                {
                    var dialogSettings = new Autodesk.Internal.Windows.HideableDialogSettings
                    {
#pragma warning disable CS0618 // Type or member is obsolete
                        Result = AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave_UpdateXRefRelativePathButon
#pragma warning restore CS0618 // Type or member is obsolete
                    };
                    TaskDialog.HideableDialogSettingsDictionary.Add(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave, dialogSettings);
                    dialogSettingAdded = true;
                }

                result.LogStep(OMF.logMessage_copyingTemplate);
                var openDocuments = new List<DocumentData>();
                // First pass: one template copy is opened, filled and saved per drawing path.
                for (var index = 0; index < drawingCount; index++)
                {
                    result.LogStep(OMF.logMessage_preCondition);
                    // After one drawing fails, later iterations do no work but still advance the
                    // progress bar.
                    if (result.Success)
                    {
                        var drawingPath = drawingPaths[index];

                        Document drawing = null;
                        try
                        {
                            // The template path is built as in CreateTemplateCopy: the last four
                            // characters of the host name are dropped and the suffix appended, so
                            // "Road.dwg" becomes "Road" plus the suffix.
                            drawing = DocumentCollectionExtension.Open(Application.DocumentManager, document.Name.Substring(0, document.Name.Length - 4) + OMF.templateFileSuffix, false);
                            var alignment = SheetGenerator.GetAlignment(drawing.Database, createSettings.AlignmentName);
                            var drawingData = CreateDocumentData(drawing, drawingPath, alignment);
                            // Added before any further work so that the document is in the list
                            // the failure paths use to close drawings.
                            openDocuments.Add(drawingData);
                            result.AddMessage(MessageType.Information, string.Format(OMF.logMessage_creatingLayouts, drawingPath));
                            result.LogStep(OMF.logMessage_dwgCreated);
                            var sheetPolylines = new List<SheetGeneratorPolyline>();
                            var database = drawing.Database;
                                using (drawing.LockDocument())
                                {
                                    // The north arrow block is imported only when a name is set
                                    // and no definition of that name exists; the cached
                                    // definitions are then reloaded so later lookups see it.
                                    if (!string.IsNullOrWhiteSpace(createSettings.NorthArrowBlockName) && SheetGenerator.FindBlock(drawingData.BlockDefinitions, createSettings.NorthArrowBlockName) == null)
                                    {
                                        ImportBlock(createSettings.NorthArrowBlockName, database);
                                        drawingData.BlockDefinitions = SheetGenerator.GetBlockDefinitions(database);
                                    }

                                    using (var transaction = database.TransactionManager.StartTransaction())
                                    {
                                        result.LogStep(OMF.logMessage_cloningLayouts);

                                        // Only the references assigned to this drawing path are
                                        // copied into this drawing.
                                        foreach (var layoutReference in layoutReferences.Where(reference => reference.DrawingPath == drawingPath))
                                        {
                                            result.LogStep(OMF.logMessage_layoutNumber);
                                            // Attached per reference and detached after the loop
                                            // below, or just before a rethrow, so handlers do not
                                            // pile up across references.
                                            LayoutManager.Current.LayoutCopied += OnLayoutCopied;
                                            // Any failed copy attempt deletes the partial layout
                                            // of that name and tries again. Only the LayoutCopied
                                            // event clears the flag; a second failure detaches the
                                            // handler and rethrows, so the drawing is reported as
                                            // failed.
                                            var copyAttempts = 0;
                                            do
                                            {
                                                // Reset before every attempt so that a retry waits
                                                // for its own LayoutCopied event.
                                                waitingForLayoutCopy = true;
                                                try
                                                {
                                                    LayoutManager.Current.CopyLayout(createSettings.LayoutName, layoutReference.GetLayoutName());
                                                }
                                                catch (Autodesk.AutoCAD.Runtime.Exception)
                                                {
                                                    DeleteLayoutIfExists(layoutReference.GetLayoutName());
                                                    if (++copyAttempts > 1)
                                                    {
                                                        LayoutManager.Current.LayoutCopied -= OnLayoutCopied;
                                                        throw;
                                                    }
                                                }
                                                catch (AccessViolationException)
                                                {
                                                    DeleteLayoutIfExists(layoutReference.GetLayoutName());
                                                    if (++copyAttempts > 1)
                                                    {
                                                        LayoutManager.Current.LayoutCopied -= OnLayoutCopied;
                                                        throw;
                                                    }
                                                }
                                                catch (System.Exception)
                                                {
                                                    DeleteLayoutIfExists(layoutReference.GetLayoutName());
                                                    if (++copyAttempts > 1)
                                                    {
                                                        LayoutManager.Current.LayoutCopied -= OnLayoutCopied;
                                                        throw;
                                                    }
                                                }
                                            }
                                            while (waitingForLayoutCopy);
                                            LayoutManager.Current.LayoutCopied -= OnLayoutCopied;

                                            // Opened for write inside the transaction started
                                            // above, so the TabOrder change is committed with it.
                                            var copiedLayout = LayoutManager.Current.GetLayoutId(layoutReference.GetLayoutName()).GetObject(OpenMode.ForWrite) as Layout;
                                            try
                                            {
                                                // Setting TabOrder to the current layout count moves
                                                // the copied layout to the end of the tab list.
                                                copiedLayout.TabOrder = LayoutManager.Current.LayoutCount;
                                                result.AddMessage(MessageType.Information, string.Format(OMF.logMessage_layoutCopied, layoutReference.GetLayoutName()), 1);
                                                // Sheet polylines of every layout in this drawing
                                                // are collected and drawn together after the commit.
                                                sheetPolylines.AddRange(layoutReference.CreateSheetPolylines(drawingData.PlanData, drawingData.ProfileData, createSettings));
                                                result.LogStep(OMF.logMessage_layoutProcessed);
                                            }
                                            finally
                                            {
                                                (copiedLayout as IDisposable)?.Dispose();
                                            }
                                        }

                                        // General settings are applied once per drawing, inside
                                        // the same transaction as the layout copies.
                                        SheetGenerator.ApplyGeneralSettings(database, generalSettings);
                                        transaction.Commit();
                                    }

                                    result.LogStep(OMF.logMessage_saveNewDwg);
                                    // Runs after the commit, with the references filtered to this
                                    // drawing just as in the copy loop.
                                    DrawSheetPolylines(drawing, drawingData, sheetPolylines, layoutReferences.Where(reference => reference.DrawingPath == drawingPath));
                                    result.LogStep(OMF.logMessage_drawingProcessed);
                                    // CloseInput(true) loads all objects into memory and detaches
                                    // the database from its source file before it is saved under a
                                    // new path.
                                    database.CloseInput(true);
                                    // The drawing stays open; the second pass looks it up again by
                                    // comparing Document.Name with drawingPath.
                                    database.SaveAs(drawingPath, database.SecurityParameters);
                                    result.AddMessage(MessageType.Information, string.Format(OMF.logMessage_createdDwg, drawingPath));
                                }
                        }
                        catch (System.Exception exception)
                        {
                            // An IntentionalException is shown as a plain warning while any other
                            // exception goes to the general handler; both mark the whole result as
                            // failed.
                            switch (exception)
                            {
                                case IntentionalException _:
                                    Common.ShowWarning(exception.Message);
                                    break;
                                default:
                                    Common.HandleException(exception, OMF.exception_create_layout, null);
                                    break;
                            }

                            result.Success = false;
                            result.AddMessage(MessageType.Error, OMF.ErrorOccured + exception.Message);
                        }
                    }

                    // The first pass moves progress from 10 to 30 with integer division: with 3
                    // drawings, index 0 gives 10 + 20 / 3 = 16.
                    ReportLayoutProgress(10 + 20 * (index + 1) / drawingCount);
                }

                result.LogStep(OMF.logMessage_removingFirstLayout);
                // Removes the dialog setting only when this method added it, leaving a user's own
                // setting in place.
                if (dialogSettingAdded)
                {
                    TaskDialog.HideableDialogSettingsDictionary.Remove(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave);
                }

                // The second pass runs only when every drawing of the first pass succeeded.
                if (result.Success)
                {
                    // Adjacent sheets are set across all references at once, before any drawing is
                    // updated, so each layout can see its neighbours in other drawings.
                    SetAdjacentSheets(layoutReferences, existingLayoutNames);
                    result.AddMessage(MessageType.Information, OMF.message_addAdjacentAfterUpdate);
                    result.LogStep(OMF.logMessage_updatingMatchlines);
                    // Second pass: matchlines are updated and the drawing is closed and saved, one
                    // drawing at a time.
                    for (var index = 0; index < drawingCount; index++)
                    {
                        result.LogStep(OMF.logMessage_matchlinesLayout);
                        if (result.Success)
                        {
                            var drawingPath = drawingPaths[index];

                            result.LogStep(OMF.logMessage_clonedLayouts);
                            var drawingReferences = layoutReferences.Where(reference => reference.DrawingPath == drawingPath).ToList();

                            DocumentData drawingData = null;
                            try
                            {
                                // First throws when no open document has this name; the catch
                                // below then records the failure.
                                drawingData = openDocuments.First(data => data.Document.Name == drawingPath);
                                var drawing = drawingData.Document;
                                // Makes this drawing current so the LayoutManager.Current calls
                                // below act on its layouts.
                                Application.DocumentManager.CurrentDocument = drawing;
                                var database = drawing.Database;
                                using (drawing.LockDocument())
                                {
                                    if (result.Success)
                                    {
                                        using (var transaction = database.TransactionManager.StartTransaction())
                                        {
                                            result.LogStep(OMF.logMessage_exploitMatchlines);
                                            // Receives the full reference list, so only the first
                                            // and last sheet of the whole run lose their
                                            // matchline, not the first and last of each drawing.
                                            DisableUnwantedMatchlines(layoutReferences);
                                            foreach (var layoutReference in drawingReferences)
                                            {
                                                // Each layout is made current before its matchlines
                                                // are updated.
                                                LayoutManager.Current.CurrentLayout = layoutReference.Name;
                                                result.AddMessage(MessageType.Information, string.Format(OMF.logMessage_layoutNumberLog, layoutReference.GetLayoutName()), 1);
                                                var sheetPolylines = layoutReference.CreateSheetPolylines(drawingData.PlanData, drawingData.ProfileData, createSettings);
                                                UpdateMatchlines(transaction, drawingData, layoutReference, sheetPolylines, layoutReference.AdjacentSheets, result);
                                            }

                                            // Switches to the default layout before deleting the
                                            // layout names collected from the host document.
                                            LayoutManager.Current.CurrentLayout = OMF.DefaultLayout0;
                                            foreach (var layoutName in layoutsToDelete)
                                            {
                                                LayoutManager.Current.DeleteLayout(layoutName);
                                            }

                                            transaction.Commit();
                                        }
                                    }

                                    database.CloseInput(true);
                                }

                                result.LogStep(OMF.logMessage_saveClosesDwg);
                                // Closes the drawing and saves it to its target path; removing it
                                // from the list leaves only unsaved drawings for the discard loop
                                // below.
                                DocumentExtension.CloseAndSave(drawing, drawingPath);
                                openDocuments.Remove(drawingData);
                                result.AddMessage(MessageType.Information, string.Format(OMF.log_updatedDrawing, drawingPath));
                            }
                            catch (System.Exception exception)
                            {
                                switch (exception)
                                {
                                    case IntentionalException _:
                                        Common.ShowWarning(exception.Message);
                                        break;
                                    default:
                                        Common.HandleException(exception, OMF.ex_saving_matchlines, null);
                                        break;
                                }

                                result.Success = false;
                                result.AddMessage(MessageType.Error, OMF.ErrorOccured + exception.Message);
                            }
                        }

                        // The second pass moves progress from 30 to 90: with 4 drawings, index 1
                        // gives 30 + 120 / 4 = 60.
                        ReportLayoutProgress(30 + 60 * (index + 1) / drawingCount);
                        result.LogStep(OMF.logMessage_updatedMatchlines);
                    }

                    // The sheet set is created only when every drawing was updated; otherwise
                    // every drawing still open is closed without saving.
                    if (result.Success)
                    {
                        CreateSheetSet(generalSettings.SheetSetFile);
                        result.AddMessage(MessageType.Success, OMF.message_sheetSetSucces);
                        result.AddMessage(MessageType.Success, OMF.message_progressionFinish);
                    }
                    else
                    {
                        foreach (var openDocument in openDocuments)
                        {
                            DocumentExtension.CloseAndDiscard(openDocument.Document);
                        }
                    }
                }
                else
                {
                    // On failure in the first pass, every drawing still open is closed without
                    // saving.
                    foreach (var openDocument in openDocuments)
                    {
                        DocumentExtension.CloseAndDiscard(openDocument.Document);
                    }
                }
            }

            ReportLayoutProgress(100);
            return result;
        }
        /// <summary>
        /// Any exception while checking or deleting is swallowed, so that cleanup in the copy retry
        /// loop cannot replace the copy error being handled.
        /// </summary>
        private void DeleteLayoutIfExists(string layoutName)
        {
            try
            {
                if (LayoutManager.Current.LayoutExists(layoutName))
                {
                    LayoutManager.Current.DeleteLayout(layoutName);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// The host document is closed without saving, so its last saved file becomes the template.
        /// Any old template is deleted, the file is copied with overwrite, and the copy is polled
        /// every 500 ms until it exists. The host is then reopened and stored in the document
        /// field.
        /// </summary>
        private void CreateTemplateCopy(Document sourceDocument)
        {
            var drawingName = sourceDocument.Name;
            sourceDocument.Database.CloseInput(true);
            DocumentExtension.CloseAndDiscard(sourceDocument);
            var copied = false;
            var templatePath = drawingName.Substring(0, drawingName.Length - 4) + OMF.templateFileSuffix;
            try
            {
                if (File.Exists(templatePath))
                {
                    File.Delete(templatePath);
                }
            }
            catch (System.Exception exception)
            {
                // Only the message of a failed delete is kept in the new exception.
                throw new System.Exception(exception.Message);
            }

            // The loop ends only once the template file exists.
            while (!copied)
            {
                File.Copy(drawingName, templatePath, true);
                if (File.Exists(templatePath))
                {
                    copied = true;
                }
                else
                {
                    Thread.Sleep(500);
                }
            }

            sourceDocument = DocumentCollectionExtension.Open(Application.DocumentManager, drawingName, false);
            document = sourceDocument;
        }
        /// <summary>
        /// Ends the do-while in the copy loop by clearing the flag set before each CopyLayout
        /// attempt.
        /// </summary>
        private void OnLayoutCopied(object sender, LayoutCopiedEventArgs e)
        {
            waitingForLayoutCopy = false;
        }
        /// <summary>
        /// When the settings turn off the first or last matchline block, the previous-sheet info of
        /// the first reference or the next-sheet info of the last reference is replaced with an
        /// invisible one. An empty list leaves both unchanged.
        /// </summary>
        private void DisableUnwantedMatchlines(List<LayoutReference> sheetReferences)
        {
            if (!generalSettings.CreateFirstMatchlineBlock)
            {
                var firstSheet = sheetReferences.FirstOrDefault();
                if (firstSheet != null)
                {
                    firstSheet.PreviousSheet = new AdjacentSheetInfo { Visible = false };
                }
            }

            if (!generalSettings.CreateLastMatchlineBlock)
            {
                var lastSheet = sheetReferences.LastOrDefault();
                if (lastSheet != null)
                {
                    lastSheet.NextSheet = new AdjacentSheetInfo { Visible = false };
                }
            }
        }
    }
}
