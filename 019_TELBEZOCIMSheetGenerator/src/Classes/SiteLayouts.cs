/*
 * Builds and refreshes paper-space site layouts, each holding a viewport clipped to a model
 * viewshape, plus north arrow and matchline blocks, and keeps a sheet set in step with them.
 * Creation copies a template layout once per selected viewshape, either into new drawings made
 * from a duplicate of the source drawing or into the current drawing. It runs in two passes: first
 * the layouts are copied and saved, then, once the sheet set has numbered every layout and linked
 * its neighbours, the viewports and blocks are filled in. Updates reuse UpdateSiteLayout on
 * existing layouts of the current drawing or of drawings listed in a sheet set.
 * SiteSettings.SheetSetFileToUse must be set before any sheet-set helper runs, and the Document
 * field can be replaced mid-run when the source drawing is closed and reopened.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;
using Autodesk.Internal.Windows;
using Autodesk.Windows;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Extension;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal class SiteLayouts : AddinHelper
    {
        // constants
        internal const string Auto_Number = "<Number>";
        /// <summary>
        /// Placeholders that GetNameFromTemplate replaces in drawing and layout name templates;
        /// &lt;Number&gt; is replaced after the other four.
        /// </summary>
        internal const string Auto_PlanGroupName = "<PlanGroupName>";
        internal const string Auto_LayoutName = "<LayoutName>";
        internal const string Auto_DrawingName = "<DrawingName>";
        internal const string Auto_PrintAreaBlockSheetNumber = "<PrintAreaBlockSheetNumber>";
        /// <summary>
        /// Extra factor applied to the viewport view height and to the clip polyline scaling; at
        /// 1.0 it leaves both unchanged.
        /// </summary>
        private const double PaperSpacePrintAreaBlockScale = 1.0;
        private const double PaperSpaceViewshapeScale = 1.0;

        // members
        private SiteLayoutsSettings LayoutSettings = null;
        /// <summary>
        /// Set only when the settings validate. Each public entry point rewrites its
        /// SheetSetFileToUse, which every sheet-set helper and SetFieldCode then read.
        /// </summary>
        private SiteSettings SiteSettings = null;
        /// <summary>
        /// The source drawing. CreateDuplicateDrawing closes it and stores the reopened document
        /// here, so code after that call works with a new Document object.
        /// </summary>
        private Document Document = null;
        /// <summary>
        /// Raised before each CopyLayout attempt and cleared by LayoutManagerCopiedEvent; the copy
        /// loops repeat while it stays true.
        /// </summary>
        private bool IsLayoutCopyInProgress = false;

        // properties
        internal bool IsValid => (Document != null) && (LayoutSettings != null);
        /// <summary>
        /// True when the settings come from an update. Creation entry points throw when it is true
        /// and update entry points throw when it is false.
        /// </summary>
        private bool Update => LayoutSettings is UpdateSiteLayoutsSettings;

        /// <summary>
        /// Instantiate an instance of this class with the specified settings
        /// </summary>
        /// <param name="document"></param>
        /// <param name="siteSettings"></param>
        /// <param name="settings"></param>
        internal SiteLayouts(Document document, SiteSettings siteSettings, SiteLayoutsSettings settings)
        {
            // When validation fails, Document, LayoutSettings and SiteSettings stay null, so
            // IsValid is false. The entry points use these fields without checks and must not be
            // called in that state.
            if (settings.Validate(siteSettings))
            {
                Document = document;
                LayoutSettings = settings;
                SiteSettings = siteSettings;
            }
        }

        private void ShowProgress(int progressPercent)
        {
            // Passes fixed captions to the base class; the callers' percent values rise from 1 to
            // 100 over one run.
            base.OnProgress(new ProgressEventArgs(), "Processing...", "Please wait...", progressPercent); // make the progress bar visible
        }

        /// <summary>
        /// Create one or more new layouts
        /// </summary>
        /// <param name="selectedViewshapes"></param>
        /// <param name="selectedPlanGroup"></param>
        /// <returns></returns>
        internal ProcessResult CreateSiteLayouts(List<SheetGeneratorSitePolyline> selectedViewshapes, PlanGroup selectedPlanGroup)
        {
            // Progress plan: 1 at start, 10 after setup, 10 to 30 over the first pass, 30 to 90
            // over the second pass, and 100 at the end.
            ShowProgress(1);
            if (Update)
            {
                throw new InvalidOperationException("The specified settings are intended for an update.");
            }

            // Creation against the configured sheet set. Every sheet-set helper below reads
            // SheetSetFileToUse, so it must be set before UpdateLayoutNumbersFromSheetSet and
            // GetDrawingPaths run.
            SiteSettings.SheetSetFileToUse = SiteSettings.SheetSetFile;
            // Labels are written into the viewshape blocks before the save below, so the duplicate
            // file, and every drawing made from it, carries the new range text.
            UpdateBlockAttributes(selectedViewshapes);

            // duplicate the drawing
            Document.Database.SaveAs(Document.Name, true, Autodesk.AutoCAD.DatabaseServices.DwgVersion.Current, Document.Database.SecurityParameters);
            // The source is saved under its own name just before this call, because the call
            // closes it without saving. It is then copied to a ' - SheetGenerator Copy.dwg'
            // sibling and reopened, and Document now refers to the reopened drawing.
            CreateDuplicateDrawing(Document);

            // define drawings to create
            var settings = LayoutSettings as CreateLayoutsSiteSettings;
            // Null when path generation failed. That null produces a failed result below, and
            // numberOfDrawings becomes zero, so the reference grid never indexes the missing list.
            var drawingPaths = GetDrawingPaths(selectedViewshapes, settings);
            int numberOfDrawings = drawingPaths != null ? drawingPaths.Count : 0;
            // One reference per selected viewshape, grouped NumberOfLayoutsPerDrawing at a time
            // into the drawings in order, each with an empty name and a provisional number.
            List<SiteLayoutReference> layoutReferences = GetLayoutReferencesGrid(selectedViewshapes, settings, drawingPaths, numberOfDrawings, selectedPlanGroup.PlanGroupName);

            // determine if there are any existing layouts whose names we need to avoid
            var existingLayoutNames = GetSiteLayouts(Document.Database, SiteSettings.PlanPrintAreaBlockName, SiteSettings.PlanViewshapeLayer, selectedPlanGroup).Select((l) => { return l.Name; }).ToList();
            // Site layouts found in the source drawing are carried into every copy. The second
            // pass deletes them by these names from each output drawing after the new layouts are
            // filled.
            var layoutNamesToDelete = new List<string>(existingLayoutNames);
            // Assigns each reference its sheet number and final name, avoiding the existing names.
            // This must happen before any layout is copied, because CopyLayout below creates each
            // layout under UpdatedName.
            UpdateLayoutNumbersFromSheetSet(layoutReferences, existingLayoutNames);
            var result = new ProcessResult(drawingPaths != null);

            ShowProgress(10);
            if (result.Success)
            {
                // just temporarily suppress message box that pops up when saving the source drawing resulting from re-naming an xref
                bool addedHideableDialogSetting = false;
                // The setting is added only when absent and is removed later only if this method
                // added it, so a choice the user already stored stays in place.
                if (!TaskDialog.HideableDialogSettingsDictionary.ContainsKey(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave))
                {
                    var hideableSettings = new HideableDialogSettings();
                    hideableSettings.Result = Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave_UpdateXRefRelativePathButon;
                    TaskDialog.HideableDialogSettingsDictionary.Add(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave, hideableSettings);
                    addedHideableDialogSetting = true;
                }

                // process each drawing
                result.PostTime("Start");
                // Holds each open output drawing and its gathered model data between the two
                // passes. An entry leaves this list when its drawing is saved and closed, so
                // failure cleanup discards only unsaved drawings.
                var duplicatedDocumentDatae = new List<DocumentData>();
                for (int d = 0; d < numberOfDrawings; d++)
                {
                    // PostTime records a named timing checkpoint in the result; the labels only
                    // mark positions in this method.
                    result.PostTime("Each drawing 1");

                    // After any drawing fails, the remaining iterations only advance the progress
                    // bar.
                    if (result.Success)
                    {
                        string drawingPath = drawingPaths[d];
                        Document duplicateDocument = null;

                        try
                        {
                            // Each output drawing is opened from the duplicate, whose path is the
                            // source name with its last four characters, the '.dwg' extension,
                            // replaced. For 'Plans\Site.dwg' that is 'Plans\Site - SheetGenerator
                            // Copy.dwg'.
                            duplicateDocument = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(Document.Name.Substring(0, Document.Name.Length - 4) + " - SheetGenerator Copy.dwg", false);
                            // Gathers profile views, profiles, pipe networks, plan print-area
                            // blocks, block definitions and createable viewshapes from the opened
                            // copy. The data is tagged with the target path, which the second pass
                            // uses to find it again.
                            DocumentData duplicateDocumentData = GetRequiredModelObjectsForSiteLayouts(duplicateDocument, drawingPath, selectedPlanGroup);
                            duplicatedDocumentDatae.Add(duplicateDocumentData);

                            result.AddMessage(MessageType.Information, string.Format("Creating drawing '{0}':", drawingPath));
                            result.PostTime("1 - 1");

                            #region (method) update duplicated document
                            List<SheetGeneratorSitePolyline> requiredViewshapesInThisDrawing = new List<SheetGeneratorSitePolyline>();
                            Database ownerDatabase = duplicateDocument.Database;
                            // The document lock covers the block loading, the layout copies and
                            // the save of this output drawing.
                            using (duplicateDocument.LockDocument())
                            {
                                // A configured north arrow that the drawing lacks is loaded from
                                // the north arrow library drawing. The cached definitions are then
                                // re-read so UpdateSiteLayout can find the new block.
                                if (!string.IsNullOrWhiteSpace(settings.NorthArrowBlockName))
                                {
                                    if (SheetGenerator.GetBlockDefinition(duplicateDocumentData.BlockDefinitions, settings.NorthArrowBlockName) == null)
                                    {
                                        // we need to load the block definition the drawing
                                        LoadNorthArrowBlockDefinition(settings.NorthArrowBlockName, ownerDatabase);
                                        duplicateDocumentData.BlockDefinitions = SheetGenerator.GetBlockDefinitions(ownerDatabase, ObjectHostStatus.All);
                                    }
                                }

                                // One transaction per output drawing holds all of its layout
                                // copies and the stored settings. An exception leaves it
                                // uncommitted, and the catch below marks the whole command failed.
                                using (Transaction transaction = ownerDatabase.TransactionManager.StartTransaction())
                                {
                                    result.PostTime("1 - 2");

                                    // copy layouts
                                    foreach (SiteLayoutReference layoutReference in layoutReferences.Where((lr) => { return string.Equals(lr.DrawingPath, drawingPath); }))
                                    {
                                        result.PostTime("1 - 2 a");
                                        // CopyLayout can return before the copy is finished. The
                                        // handler clears IsLayoutCopyInProgress when LayoutCopied
                                        // fires, and the loop repeats the copy until that happens.
                                        // A failed attempt deletes any partial layout so the next
                                        // attempt can reuse the name. A second failure detaches
                                        // the handler and rethrows, so the drawing is reported as
                                        // failed.
                                        LayoutManager.Current.LayoutCopied += LayoutManagerCopiedEvent;
                                        int copyAttempts = 0;
                                        do
                                        {
                                            IsLayoutCopyInProgress = true;
                                            try
                                            {
                                                LayoutManager.Current.CopyLayout(settings.LayoutName, layoutReference.UpdatedName);
                                            }
                                            catch (Autodesk.AutoCAD.Runtime.Exception)
                                            {
                                                DeleteLayoutIfExists(layoutReference.UpdatedName);
                                                if (++copyAttempts > 1)
                                                {
                                                    LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
                                                    throw;
                                                }
                                            }
                                            catch (AccessViolationException)
                                            {
                                                DeleteLayoutIfExists(layoutReference.UpdatedName);
                                                if (++copyAttempts > 1)
                                                {
                                                    LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
                                                    throw;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                DeleteLayoutIfExists(layoutReference.UpdatedName);
                                                if (++copyAttempts > 1)
                                                {
                                                    LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
                                                    throw;
                                                }
                                            }
                                        } while (IsLayoutCopyInProgress);
                                        LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;

                                        // The new layout is looked up by its final name and opened
                                        // for write so its tab position can be set.
                                        using (Layout layout = LayoutManager.Current.GetLayoutId(layoutReference.UpdatedName).GetObject(OpenMode.ForWrite) as Layout)
                                        {
                                            // Setting TabOrder to the layout count places each new
                                            // tab after every existing one, so the copies appear
                                            // in reference order.
                                            layout.TabOrder = LayoutManager.Current.LayoutCount;
                                            result.AddMessage(MessageType.Information, string.Format("Created layout '{0}.'", layoutReference.UpdatedName), 1);
                                            requiredViewshapesInThisDrawing.AddRange(layoutReference.GetViewshapePolylinesGrid(duplicateDocumentData.LayoutCreateableSiteViewshapePolylines));
                                            result.PostTime("1 - 2 b");
                                        }
                                    }

                                    // The site settings are stored in each output drawing in the
                                    // same transaction as its copied layouts.
                                    SheetGenerator.StoreSiteSettingsInDrawing(ownerDatabase, SiteSettings);
                                    transaction.Commit();
                                }
                                #endregion

                                result.PostTime("2 - 1");
                                result.PostTime("2 - 2");

                                #region (method) save the duplicate drawing
                                // CloseInput(true) loads every object from the file, so the
                                // database no longer depends on the duplicate on disk before it is
                                // written under the target path.
                                ownerDatabase.CloseInput(true);
                                // The document stays open after this save; the second pass finds
                                // it again through duplicatedDocumentDatae.
                                ownerDatabase.SaveAs(drawingPath, ownerDatabase.SecurityParameters);
                                result.AddMessage(MessageType.Information, string.Format("Drawing '{0}' saved.", drawingPath));
                                #endregion
                            }
                        }
                        catch (Exception ex)
                        {
                            // An IntentionalException carries a message meant for the user, so
                            // only its text is shown; any other exception is reported with its
                            // details. Either way the whole command is marked failed.
                            if (ex is IntentionalException)
                            {
                                Common.ShowError(ex.Message, true);
                            }
                            else
                            {
                                Common.ShowException(ex, "creating layouts");
                            }
                            result.Success = false;
                            result.AddMessage(MessageType.Error, "Failed to complete the command - " + ex.Message);
                        }
                    }
                    // Integer progress between 10 and 30. For three drawings the steps are 10 +
                    // 20/3 = 16, 10 + 40/3 = 23 and 30.
                    ShowProgress(10 + (20 * (d + 1) / numberOfDrawings));
                }
                result.PostTime("3 - 1");

                if (addedHideableDialogSetting)
                {
                    // The dialog setting is withdrawn as soon as the first pass ends, before the
                    // sheet set is touched.
                    TaskDialog.HideableDialogSettingsDictionary.Remove(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave);
                }

                if (result.Success)
                {
                    // Adds or refreshes one sheet per reference, then gives each reference its
                    // sheet-set id and the sheet info of its neighbours in sheet-set order. The
                    // matchline fields written in the second pass depend on these values.
                    UpdateLayoutsInSheetSetAndGetIds(layoutReferences, existingLayoutNames);
                    result.AddMessage(MessageType.Information, "Sheet set updated.");
                    result.PostTime("3 - 2");
                    // update each drawing
                    for (int d = 0; d < numberOfDrawings; d++)
                    {
                        result.PostTime("Each drawing 2");
                        if (result.Success)
                        {
                            result.PostTime("3 - 3");
                            string drawingPath = drawingPaths[d];
                            // The references for this drawing now carry the SheetSetId and
                            // neighbour info that UpdateLayoutsInSheetSetAndGetIds has just filled
                            // in.
                            var layoutReferencesInThisDrawing = layoutReferences.Where((lr) => { return string.Equals(lr.DrawingPath, drawingPath); }).ToList();

                            #region (method) open the drawing
                            DocumentData duplicateDocumentData = null;
                            try
                            {
                                // Throws when no gathered data matches the path, and the catch
                                // below turns that into a failed result.
                                duplicateDocumentData = duplicatedDocumentDatae.First((d) => { return string.Equals(d.FilePath, drawingPath); });
                                Document duplicateDocument = duplicateDocumentData.Document;
                                // LayoutManager.Current acts on the active document, so the output
                                // drawing must become current before its layouts are switched,
                                // renamed or deleted.
                                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.CurrentDocument = duplicateDocument;
                                Database ownerDatabase = duplicateDocument.Database;
                                #endregion

                                using (duplicateDocument.LockDocument())
                                {
                                    if (result.Success)
                                    {
                                        using (Transaction transaction = ownerDatabase.TransactionManager.StartTransaction())
                                        {
                                            result.PostTime("3 - 3 a");
                                            // Must follow the sheet-set pass, which set every
                                            // neighbour link. When matchline blocks are off, this
                                            // hides the first layout's previous sheet and the last
                                            // layout's next sheet.
                                            ApplyMatchlineSettings(layoutReferencesInThisDrawing);

                                            // update layouts
                                            foreach (SiteLayoutReference layoutReference in layoutReferencesInThisDrawing)
                                            {
                                                #region (method) make the layout current
                                                // The layout still has the name it was copied with
                                                // at this point; UpdateSiteLayout renames it to
                                                // UpdatedName when the two differ.
                                                LayoutManager.Current.CurrentLayout = layoutReference.Name;
                                                result.AddMessage(MessageType.Information, string.Format("Creating viewports in layout {0}:", layoutReference.UpdatedName), 1);
                                                #endregion

                                                // The viewshapes for this reference, matched from
                                                // the gathered createable polylines. Null entries
                                                // are skipped by UpdateSiteLayout but still take a
                                                // viewport slot.
                                                List<SheetGeneratorSitePolyline> viewshapePolylines = layoutReference.GetViewshapePolylinesGrid(duplicateDocumentData.LayoutCreateableSiteViewshapePolylines);
                                                // Matchlines are sought against all selected
                                                // viewshapes, but a matchline is drawn only when the
                                                // neighbour's layout reference belongs to this
                                                // drawing.
                                                UpdateSiteLayout(transaction, duplicateDocumentData, layoutReference, viewshapePolylines, layoutReference.SheetSetId, result, selectedPlanGroup, selectedViewshapes, layoutReferencesInThisDrawing);
                                            }

                                            #region (method) remove existing layouts
                                            // Model is made current so that no paper layout is
                                            // active while the copied source layouts are deleted.
                                            LayoutManager.Current.CurrentLayout = "Model";
                                            foreach (var layoutName in layoutNamesToDelete)
                                            {
                                                // These names were taken from the source drawing
                                                // before any copy, and new names were built to avoid
                                                // them, so only the carried-over layouts are
                                                // deleted.
                                                LayoutManager.Current.DeleteLayout(layoutName);
                                            }
                                            #endregion

                                            transaction.Commit();
                                        }
                                    }
                                    ownerDatabase.CloseInput(true);
                                }

                                result.PostTime("3 - 3 b");

                                #region (method) save the duplicate drawing
                                // Saves the drawing to the target path and closes it. Its entry is
                                // then removed from the list so failure cleanup cannot discard it.
                                duplicateDocument.CloseAndSave(drawingPath);
                                duplicatedDocumentDatae.Remove(duplicateDocumentData);
                                result.AddMessage(MessageType.Information, string.Format("Drawing '{0}' saved and closed.", drawingPath));
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                if (ex is IntentionalException)
                                {
                                    Common.ShowError(ex.Message, true);
                                }
                                else
                                {
                                    Common.ShowException(ex, "updating layouts");
                                }
                                result.Success = false;
                                result.AddMessage(MessageType.Error, "Failed to complete the command - " + ex.Message);
                            }
                        }
                        // Integer progress from 30 to 90. For three drawings the steps are 50, 70
                        // and 90.
                        ShowProgress(30 + (60 * (d + 1) / numberOfDrawings));
                        result.PostTime("3 - 3 c");
                    }

                    if (result.Success)
                    {
                        // The sheet set is loaded through queued command-line input, which runs
                        // after the current command returns.
                        DisplaySheetSet(SiteSettings.SheetSetFile);
                        result.AddMessage(MessageType.Success, "Sheet set loaded.");
                        result.AddMessage(MessageType.Success, "Command completed successfully.");
                    }
                    else
                    {
                        // Drawings already saved in the second pass have left the list, so only
                        // unsaved ones are discarded here.
                        foreach (var tuple in duplicatedDocumentDatae)
                        {
                            tuple.Document.CloseAndDiscard();
                        }
                    }
                }
                else
                {
                    // On failure in the first pass, every drawing still open is closed without
                    // saving.
                    foreach (var tuple in duplicatedDocumentDatae)
                    {
                        tuple.Document.CloseAndDiscard();
                    }
                }
            }
            ShowProgress(100);

            return result;
        }

        /// <summary>
        /// Writes each updated viewshape's RangeDisplayString into the first attribute of the block
        /// reference it is linked to, in one committed transaction on the source document.
        /// Viewshapes not flagged IsUpdated, links that are not block references, and blocks
        /// without attributes are left alone.
        /// </summary>
        private void UpdateBlockAttributes(List<SheetGeneratorSitePolyline> viewshapes)
        {
            using (Document.LockDocument())
            using (Transaction transaction = Document.TransactionManager.StartTransaction())
            {
                foreach (var viewshape in viewshapes)
                {
                    if (!viewshape.IsUpdated)
                    {
                        continue;
                    }

                    if (transaction.GetObject(viewshape.RelatedEntityId, OpenMode.ForRead) is BlockReference br)
                    {
                        if (br.AttributeCollection.Count > 0)
                        {
                            ((transaction.GetObject(br.AttributeCollection[0], OpenMode.ForWrite) as AttributeReference)as DBText).TextString = viewshape.RangeDisplayString;
                        }
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Delete the layouts of the specified references and save the drawing
        /// </summary>
        /// <param name="siteLayoutReferences"></param>
        internal void DeleteLayoutsIfExists(List<SiteLayoutReference> siteLayoutReferences)
        {
            // A null list does nothing and does not save the drawing.
            if (siteLayoutReferences == null)
            {
                return;
            }

            foreach (SiteLayoutReference layoutReference in siteLayoutReferences)
            {
                // Each deletion swallows its own failure, and the database is then saved under its
                // current name even when no layout existed.
                DeleteLayoutIfExists(layoutReference.UpdatedName);
            }

            Document.Database.Save();
        }

        /// <summary>
        /// Create the layouts in the current drawing using a temporary sheet set
        /// </summary>
        /// <param name="selectedViewshapes"></param>
        /// <param name="selectedPlanGroup"></param>
        /// <param name="tempDSTFilePath"></param>
        /// <param name="layoutReferences"></param>
        /// <returns></returns>
        internal ProcessResult CreateSiteLayoutsInCurrentDrawing(List<SheetGeneratorSitePolyline> selectedViewshapes, PlanGroup selectedPlanGroup, string tempDSTFilePath, out List<SiteLayoutReference> layoutReferences)
        {
            // Follows the same two-pass flow as CreateSiteLayouts, but works in the open drawing
            // itself with a temporary sheet set. There is no duplicate file and no deletion of
            // existing layouts, and on success the sheets are removed from the temporary sheet set
            // again.
            ShowProgress(1);
            if (Update)
            {
                throw new InvalidOperationException("The specified settings are intended for an update.");
            }

            // Every sheet-set helper below, and the matchline field codes, point at the temporary
            // sheet set.
            SiteSettings.SheetSetFileToUse = tempDSTFilePath;
            UpdateBlockAttributes(selectedViewshapes);

            // define drawings to create
            var settings = LayoutSettings as CreateLayoutsSiteSettings;
            // With isCurrentDwg set, each path is the current drawing's own name and no sheet set
            // storage location is queried.
            var drawingPaths = GetDrawingPaths(selectedViewshapes, settings, true);
            // Fixed at one drawing, so only the first NumberOfLayoutsPerDrawing selected
            // viewshapes get a layout reference. For 7 viewshapes and 3 per drawing, that means
            // references 1 to 3.
            int numberOfDrawings = 1;
            List<SiteLayoutReference> siteLayoutReferences = GetLayoutReferencesGrid(selectedViewshapes, settings, drawingPaths, numberOfDrawings, selectedPlanGroup.PlanGroupName);
            // Handed out before any work, so the caller receives the references even when the
            // result later fails.
            layoutReferences = siteLayoutReferences;

            // determine if there are any existing layouts whose names we need to avoid
            var existingLayoutNames = GetSiteLayouts(Document.Database, SiteSettings.PlanPrintAreaBlockName, SiteSettings.PlanViewshapeLayer, selectedPlanGroup).Select((l) => { return l.Name; }).ToList();
            UpdateLayoutNumbersFromSheetSet(siteLayoutReferences, existingLayoutNames);
            var result = new ProcessResult(drawingPaths != null);

            ShowProgress(10);
            if (result.Success)
            {
                // just temporarily suppress message box that pops up when saving the source drawing resulting from re-naming an xref
                bool addedHideableDialogSetting = false;
                if (!TaskDialog.HideableDialogSettingsDictionary.ContainsKey(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave))
                {
                    var hideableSettings = new HideableDialogSettings();
                    hideableSettings.Result = Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave_UpdateXRefRelativePathButon;
                    TaskDialog.HideableDialogSettingsDictionary.Add(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave, hideableSettings);
                    addedHideableDialogSetting = true;
                }

                // process each drawing
                result.PostTime("Start");
                var documentDatae = new List<DocumentData>();
                for (int d = 0; d < numberOfDrawings; d++)
                {
                    result.PostTime("Each drawing 1");

                    if (result.Success)
                    {
                        string drawingPath = drawingPaths[d];

                        try
                        {
                            // Works on the open document, so model data is read from the drawing
                            // itself rather than from a copy.
                            DocumentData documentData = GetRequiredModelObjectsForSiteLayouts(Document, drawingPath, selectedPlanGroup);
                            documentDatae.Add(documentData);

                            result.AddMessage(MessageType.Information, string.Format("Creating drawing '{0}':", drawingPath));
                            result.PostTime("1 - 1");

                            #region (method) update current document
                            List<SheetGeneratorSitePolyline> requiredViewshapesInThisDrawing = new List<SheetGeneratorSitePolyline>();
                            Database ownerDatabase = Document.Database;
                            using (Document.LockDocument())
                            {
                                if (!string.IsNullOrWhiteSpace(settings.NorthArrowBlockName))
                                {
                                    if (SheetGenerator.GetBlockDefinition(documentData.BlockDefinitions, settings.NorthArrowBlockName) == null)
                                    {
                                        // we need to load the block definition the drawing
                                        LoadNorthArrowBlockDefinition(settings.NorthArrowBlockName, ownerDatabase);
                                        documentData.BlockDefinitions = SheetGenerator.GetBlockDefinitions(ownerDatabase, ObjectHostStatus.All);
                                    }
                                }

                                using (Transaction transaction = ownerDatabase.TransactionManager.StartTransaction())
                                {
                                    result.PostTime("1 - 2");

                                    // copy layouts
                                    foreach (SiteLayoutReference layoutReference in siteLayoutReferences.Where((lr) => { return string.Equals(lr.DrawingPath, drawingPath); }))
                                    {
                                        result.PostTime("1 - 2 a");
                                        LayoutManager.Current.LayoutCopied += LayoutManagerCopiedEvent;
                                        int copyAttempts = 0;
                                        do
                                        {
                                            IsLayoutCopyInProgress = true;
                                            try
                                            {
                                                LayoutManager.Current.CopyLayout(settings.LayoutName, layoutReference.UpdatedName);
                                            }
                                            catch (Autodesk.AutoCAD.Runtime.Exception)
                                            {
                                                DeleteLayoutIfExists(layoutReference.UpdatedName);
                                                if (++copyAttempts > 1)
                                                {
                                                    LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
                                                    throw;
                                                }
                                            }
                                            catch (AccessViolationException)
                                            {
                                                DeleteLayoutIfExists(layoutReference.UpdatedName);
                                                if (++copyAttempts > 1)
                                                {
                                                    LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
                                                    throw;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                DeleteLayoutIfExists(layoutReference.UpdatedName);
                                                if (++copyAttempts > 1)
                                                {
                                                    LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
                                                    throw;
                                                }
                                            }
                                        } while (IsLayoutCopyInProgress);
                                        LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;

                                        using (Layout layout = LayoutManager.Current.GetLayoutId(layoutReference.UpdatedName).GetObject(OpenMode.ForWrite) as Layout)
                                        {
                                            layout.TabOrder = LayoutManager.Current.LayoutCount;
                                            result.AddMessage(MessageType.Information, string.Format("Created layout '{0}.'", layoutReference.UpdatedName), 1);
                                            requiredViewshapesInThisDrawing.AddRange(layoutReference.GetViewshapePolylinesGrid(documentData.LayoutCreateableSiteViewshapePolylines));
                                            result.PostTime("1 - 2 b");
                                        }
                                    }

                                    SheetGenerator.StoreSiteSettingsInDrawing(ownerDatabase, SiteSettings);
                                    transaction.Commit();
                                }
                                #endregion

                                result.PostTime("2 - 1");
                                result.PostTime("2 - 2");

                                #region (method) save the drawing
                                ownerDatabase.CloseInput(true);
                                // Writes the drawing to drawingPath, which here is its own name.
                                Document.Database.SaveAs(drawingPath, true, Autodesk.AutoCAD.DatabaseServices.DwgVersion.Current, Document.Database.SecurityParameters);
                                result.AddMessage(MessageType.Information, string.Format("Drawing '{0}' saved.", drawingPath));
                                #endregion
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex is IntentionalException)
                            {
                                Common.ShowError(ex.Message, true);
                            }
                            else
                            {
                                Common.ShowException(ex, "creating layouts");
                            }
                            result.Success = false;
                            result.AddMessage(MessageType.Error, "Failed to complete the command - " + ex.Message);
                        }
                    }
                    ShowProgress(10 + (20 * (d + 1) / numberOfDrawings));
                }
                result.PostTime("3 - 1");

                if (addedHideableDialogSetting)
                {
                    TaskDialog.HideableDialogSettingsDictionary.Remove(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave);
                }

                if (result.Success)
                {
                    UpdateLayoutsInSheetSetAndGetIds(siteLayoutReferences, existingLayoutNames);
                    result.AddMessage(MessageType.Information, "Sheet set updated.");
                    result.PostTime("3 - 2");
                    // update each drawing
                    for (int d = 0; d < numberOfDrawings; d++)
                    {
                        result.PostTime("Each drawing 2");
                        if (result.Success)
                        {
                            result.PostTime("3 - 3");
                            string drawingPath = drawingPaths[d];
                            var layoutReferencesInThisDrawing = siteLayoutReferences.Where((lr) => { return string.Equals(lr.DrawingPath, drawingPath); }).ToList();

                            DocumentData documentData = null;
                            try
                            {
                                documentData = documentDatae.First((data) => { return string.Equals(data.FilePath, drawingPath); });
                                Document document = documentData.Document;
                                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.CurrentDocument = document;
                                Database ownerDatabase = document.Database;

                                using (document.LockDocument())
                                {
                                    if (result.Success)
                                    {
                                        using (Transaction transaction = ownerDatabase.TransactionManager.StartTransaction())
                                        {
                                            result.PostTime("3 - 3 a");
                                            ApplyMatchlineSettings(layoutReferencesInThisDrawing);

                                            // update layouts
                                            foreach (SiteLayoutReference layoutReference in layoutReferencesInThisDrawing)
                                            {
                                                #region (method) make the layout current
                                                LayoutManager.Current.CurrentLayout = layoutReference.Name;
                                                result.AddMessage(MessageType.Information, string.Format("Creating viewports in layout {0}:", layoutReference.UpdatedName), 1);
                                                #endregion

                                                List<SheetGeneratorSitePolyline> viewshapePolylines = layoutReference.GetViewshapePolylinesGrid(documentData.LayoutCreateableSiteViewshapePolylines);
                                                UpdateSiteLayout(transaction, documentData, layoutReference, viewshapePolylines, layoutReference.SheetSetId, result, selectedPlanGroup, selectedViewshapes, layoutReferencesInThisDrawing);
                                            }

                                            // No existing layouts are deleted in this flow; the
                                            // drawing simply returns to Model before the commit.
                                            LayoutManager.Current.CurrentLayout = "Model";
                                            transaction.Commit();
                                        }
                                    }
                                    ownerDatabase.CloseInput(true);
                                }

                                result.PostTime("3 - 3 b");

                                #region (method) save the drawing
                                // The open drawing is saved in place and stays open as the user's
                                // document.
                                Document.Database.SaveAs(drawingPath, true, Autodesk.AutoCAD.DatabaseServices.DwgVersion.Current, Document.Database.SecurityParameters);
                                documentDatae.Remove(documentData);
                                result.AddMessage(MessageType.Information, string.Format("Drawing '{0}' saved and closed.", drawingPath));
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                if (ex is IntentionalException)
                                {
                                    Common.ShowError(ex.Message, true);
                                }
                                else
                                {
                                    Common.ShowException(ex, "updating layouts");
                                }
                                result.Success = false;
                                result.AddMessage(MessageType.Error, "Failed to complete the command - " + ex.Message);
                            }
                        }
                        ShowProgress(30 + (60 * (d + 1) / numberOfDrawings));
                        result.PostTime("3 - 3 c");
                    }

                    if (result.Success)
                    {
                        // Removes the sheets that match these references from the temporary sheet
                        // set; the layouts stay in the drawing.
                        DeleteSheetSet(siteLayoutReferences);
                    }
                }
            }
            ShowProgress(100);

            return result;
        }

        /// <summary>
        /// Deletes the named layout in the active document when it is present. Any failure is
        /// swallowed so the copy loop can retry and cleanup can continue.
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
            catch { }
        }

        /// <summary>
        /// Closes the document without saving, replaces any old ' - SheetGenerator Copy.dwg' next
        /// to it with a fresh file copy, reopens the source and stores it in Document. The caller
        /// must save first, because closing discards unsaved changes.
        /// </summary>
        private void CreateDuplicateDrawing(Autodesk.AutoCAD.ApplicationServices.Document document)
        {
            string filePath = document.Name;
            // remove the drawing from the database to avoid any issues with concurrent file IO
            document.Database.CloseInput(true);
            // Edits made since the caller's save are lost here; CreateSiteLayouts saves
            // immediately before calling this method.
            document.CloseAndDiscard();

            bool done = false;
            // Uses the same naming rule CreateSiteLayouts applies when reopening the copy: both
            // cut the last four characters of the path, the '.dwg' extension.
            string duplicateFile = filePath.Substring(0, filePath.Length - 4) + " - SheetGenerator Copy.dwg";

            try
            {
                if (File.Exists(duplicateFile))
                {
                    File.Delete(duplicateFile);
                }
            }
            catch(Exception ex)
            {
                // A failed delete is rethrown with its message only, and it propagates out of
                // CreateSiteLayouts before any output drawing exists.
                throw new Exception(ex.Message);
            }

            // File.Copy overwrites the target. The loop retries every 500 ms until the copy
            // exists, and an exception from File.Copy itself is not caught here.
            while (!done)
            {
                File.Copy(filePath, duplicateFile, true);
                if (File.Exists(duplicateFile))
                {
                    done = true;
                }
                else
                {
                    Thread.Sleep(500);
                }
            }

            // Reopened for editing. The new object replaces the field because the old one belongs
            // to the closed drawing.
            document = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(filePath, false);
            Document = document;
        }

        /// <summary>
        /// Attached only around each copy loop; a LayoutCopied event clears the flag so the loop
        /// ends after the current attempt.
        /// </summary>
        private void LayoutManagerCopiedEvent(object sender, LayoutCopiedEventArgs e)
        {
            IsLayoutCopyInProgress = false;
        }

        /// <summary>
        /// Update the layout references as needed to make match line configuration consistent
        /// </summary>
        /// <param name="layoutReferences"></param>
        private void ApplyMatchlineSettings(List<SiteLayoutReference> layoutReferences)
        {
            // With matchline blocks on, nothing changes. With them off, the ends of the run get
            // hidden neighbour info, which ShouldCreateMatchline treats as 'do not draw'.
            if (!SiteSettings.CreateMatchlineBlocks)
            {
                // when match line blocks arent created we need to eliminate adjacent sheet named and number attributes
                var first = layoutReferences.FirstOrDefault();
                if (first != null)
                {
                    // Empty info with IsVisible false is used instead of null, because
                    // ShouldCreateMatchline returns true for null.
                    first.PreviousSheetInfo = new AdjacentSheetInfo(null, null, null) { IsVisible = false };
                }

                var last = layoutReferences.LastOrDefault();
                if (last != null)
                {
                    last.NextSheetInfo = new AdjacentSheetInfo(null, null, null) { IsVisible = false };
                }
            }
        }

        private void CleanUpModelGrid(Document duplicatedDocument, DocumentData duplicatedDocumentData, List<SheetGeneratorSitePolyline> requiredViewshapesInThisDrawing, IEnumerable<LayoutReference> layoutReferencesToDelete)
        {
            using (Transaction transaction = duplicatedDocument.TransactionManager.StartTransaction())
            {
                foreach (LayoutReference layoutReference in layoutReferencesToDelete)
                {
                    foreach (var viewshape in layoutReference.GetViewshapePolylinesGrid(duplicatedDocumentData.LayoutCreateableSiteViewshapePolylines).Where((vp) => { return vp != null && !requiredViewshapesInThisDrawing.Contains(vp); }))
                    {
                        List<Point2d> points = null;
                        // combine and get a polygon representing the intersection area
                        using (BlockReference reference = transaction.GetObject(viewshape.RelatedEntityId, OpenMode.ForWrite) as BlockReference)
                        {
                            SheetGeneratorBlockReference sheetGeneratorBlockReference = new SheetGeneratorBlockReference(new DatabaseInfo(Document.Database), reference, duplicatedDocumentData.BlockDefinitions);
                            points = sheetGeneratorBlockReference.GetPolygon(1.1);
                        }

                        if (points != null)
                        {
                            Point3dCollection polygon3D = new Point3dCollection();
                            points.ForEach((p2D) => { polygon3D.Add(p2D.ToPoint3d()); });
                            PromptSelectionResult psr = duplicatedDocument.Editor.SelectWindowPolygon(polygon3D);

                            if (psr.Status == PromptStatus.OK)
                            {
                                foreach (SelectedObject so in psr.Value)
                                {
                                    if (!so.ObjectId.ObjectClass.Equals(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.ProfileViewPart))))
                                    {
                                        SheetGenerator.EraseEntityIfExists(duplicatedDocument.Database.CurrentSpaceId, transaction, so.ObjectId);
                                    }
                                }
                            }
                        }
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Builds one reference per existing layout, with the layout's name as Name, an empty
        /// number and the layout's PrimaryStationRangeDisplay. A blank drawingPath falls back to
        /// the current document's name, which then stays in place for all later layouts.
        /// </summary>
        private List<SiteLayoutReference> GetSiteLayoutReferences(List<AutoCADLayoutBase> layouts, List<SheetGeneratorSitePolyline> layoutCreateableViewshapePolylines, PlanGroup selectedPlanGroup, string drawingPath = "")
        {
            var result = new List<SiteLayoutReference>();

            foreach (AutoCADLayoutBase layout in layouts)
            {
                layout.GetViewshapePolylinesGrid(layoutCreateableViewshapePolylines);
                if (string.IsNullOrWhiteSpace(drawingPath))
                {
                    drawingPath = Document.Name;
                }
                SiteLayoutReference p = new SiteLayoutReference(drawingPath, layout.Name, string.Empty, selectedPlanGroup.PlanGroupName, layout.PrimaryStationRangeDisplay);
                result.Add(p);
            }

            return result;
        }

        /// <summary>
        /// Splits the selected viewshapes into consecutive runs of NumberOfLayoutsPerDrawing, one
        /// run per drawing, and numbers the references 1, 2, 3 and so on across all drawings. For 7
        /// viewshapes, 3 per drawing and three paths, drawing 0 gets indices 0 to 2, drawing 1 gets
        /// 3 to 5 and drawing 2 gets 6, numbered 1 to 7.
        /// </summary>
        private List<SiteLayoutReference> GetLayoutReferencesGrid(List<SheetGeneratorSitePolyline> selectedViewshapes, CreateLayoutsSiteSettings settings, List<string> drawingPaths, int numberOfDrawings, string planGroupName)
        {
            var layoutReferences = new List<SiteLayoutReference>();

            int numberOfViewshapesPerLayout = 1;
            int number = 0;
            for (int d = 0; d < numberOfDrawings; d++)
            {
                // Math.Min stops the last run at the end of the list, so a short final drawing
                // gets fewer references.
                for (int l = d * settings.NumberOfLayoutsPerDrawing * numberOfViewshapesPerLayout; l < Math.Min(selectedViewshapes.Count, (d + 1) * settings.NumberOfLayoutsPerDrawing * numberOfViewshapesPerLayout); l += numberOfViewshapesPerLayout)
                {
                    number = number + 1;
                    // Name starts empty and the number is provisional;
                    // UpdateLayoutNumbersFromSheetSet replaces the number and derives UpdatedName.
                    layoutReferences.Add(new SiteLayoutReference(drawingPaths[d], string.Empty, number.ToString(), planGroupName, selectedViewshapes[l].RangeDisplayString));
                }
            }

            return layoutReferences;
        }

        /// <summary>
        /// Fills the out list with the viewshapes from which site layouts can be made in the given
        /// plan group, passing updateRangeDisplayString through unchanged.
        /// </summary>
        private void GetRequiredModelObjectsForSiteLayouts(Document document, out List<SheetGeneratorSitePolyline> layoutCreateableViewshapePolylines, PlanGroup selectedPlanGroup, bool updateRangeDisplayString = true)
        {
            layoutCreateableViewshapePolylines = SheetGenerator.GetSiteLayoutCreateableViewshapePolylines(document.Database, SiteSettings, LayoutSettings, selectedPlanGroup, updateRangeDisplayString);
        }

        /// <summary>
        /// Collects everything UpdateSiteLayout needs from one drawing into a DocumentData: profile
        /// views, profiles, pipe networks, plan print-area blocks of the plan group, block
        /// definitions and createable viewshapes. filePath is stored as FilePath, which the create
        /// flows use to find a drawing's data again in the second pass.
        /// </summary>
        private DocumentData GetRequiredModelObjectsForSiteLayouts(Document document, string filePath, PlanGroup planGroup, bool updateRangeDisplayString = true)
        {
            DocumentData result = new DocumentData(document, filePath, null)
            {
                ProfileViews = SheetGenerator.GetProfileViews(document.Database, ObjectHostStatus.All),
                Profiles = SheetGenerator.GetProfiles(document.Database, ObjectHostStatus.All),
                PipeNetworks = SheetGenerator.GetPipeNetworks(document.Database, ObjectHostStatus.All),
                SitePlanPrintAreaBlocks = SheetGenerator.GetSheetGeneratorSiteBlockReferences(document.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, SiteSettings.PlanPrintAreaBlockName, planGroup).ToList(),
                BlockDefinitions = SheetGenerator.GetBlockDefinitions(document.Database, ObjectHostStatus.All)
            };
            // The createable viewshapes are written straight into the field through the out
            // overload.
            GetRequiredModelObjectsForSiteLayouts(document, out result.LayoutCreateableSiteViewshapePolylines, planGroup, updateRangeDisplayString);
            return result;
        }

        /// <summary>
        /// Returns true only when each named layout holds at least one plan print-area block, and
        /// tells the user when the check fails if showMessages is set. An empty layout list passes.
        /// </summary>
        internal static bool CheckLayoutBlocks(Document document, SiteSettings siteSettings, IEnumerable<string> layouts, bool showMessages = true)
        {
            bool result = CheckSiteLayoutBlocks(document, siteSettings, layouts);

            // The non-short-circuit & gives the same result as && here, because both operands are
            // plain bools.
            if (!result & showMessages)
            {
                Common.ShowError("The required block reference(s) were not found in the selected layout(s).", true);
            }

            return result;
        }

        /// <summary>
        /// Stops at the first layout without a matching block, so the result reports that layout's
        /// outcome.
        /// </summary>
        private static bool CheckSiteLayoutBlocks(Document document, SiteSettings siteSettings, IEnumerable<string> layoutNames)
        {
            bool result = true;

            using (document.LockDocument())
            using (Transaction transaction = document.TransactionManager.StartTransaction())
            {
                foreach (string layoutName in layoutNames)
                {
                    ObjectId layoutId = GetLayoutId(document.Database, layoutName);
                    using (var layout = transaction.GetObject(layoutId, OpenMode.ForWrite) as Layout)
                    using (var layoutBlockTableRecord = transaction.GetObject(layout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord)
                    {
                        // Block names are compared after SheetGenerator.GetLocalName, the same way
                        // UpdateSiteLayout finds print-area blocks on a layout.
                        result = GetLayoutExistingBlockReferences(transaction, layoutBlockTableRecord, SheetGenerator.GetLocalName(siteSettings.PlanPrintAreaBlockName)).Count > 0;
                    }

                    if (!result)
                    {
                        break;
                    }
                }
                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Fills one layout: tags it, makes it current and renames it. Then, for each viewshape
        /// that has a print-area block, it gets or creates a viewport, aims and clips it, redraws
        /// the matchlines and north arrow, and locks it. Everything runs inside the caller's
        /// transaction.
        /// </summary>
        private void UpdateSiteLayout(Transaction transaction, DocumentData documentData, SiteLayoutReference layoutReference, List<SheetGeneratorSitePolyline> viewshapePolylines, string sheetSetId, ProcessResult result, PlanGroup selectedPlanGroup, List<SheetGeneratorSitePolyline> selectedViewshapes, List<SiteLayoutReference> layoutReferencesInThisDrawing)
        {
            Database ownerDatabase = documentData.Document.Database;
            // Looked up by the name before renaming. GetLayoutId matches case-insensitively and
            // returns Null when no layout has that name.
            ObjectId layoutId = GetLayoutId(ownerDatabase, layoutReference.Name);

            using (Layout layout = transaction.GetObject(layoutId, OpenMode.ForWrite) as Layout)
            {
                // Tags the layout as a site layout of the plan group; NullHandle means it is
                // linked to no other entity.
                SheetGenerator.WriteSheetGeneratorSiteEntityData(transaction, SheetGeneratorEntityType.Layout, layout.Id, SheetGeneratorEntityData.NullHandle, selectedPlanGroup);

                #region (method) make sure the layout is selected
                // Renaming and later viewport work go through LayoutManager.Current, so the layout
                // is made current when its tab is not already selected.
                if (!layout.TabSelected)
                {
                    LayoutManager.Current.CurrentLayout = layoutReference.Name;
                }
                #endregion

                #region (method) update layout name
                // Renamed only when sheet-set numbering produced a different name.
                if (!string.Equals(layoutReference.UpdatedName, layoutReference.Name))
                {
                    LayoutManager.Current.RenameLayout(layoutReference.Name, layoutReference.UpdatedName);
                }
                #endregion

                // The viewport scale setting as a number. GetOrCreateAnnotationScale uses its
                // reciprocal, so 50 gives an annotation scale of 0.02.
                double scale = SheetGenerator.GetScaleValue(ownerDatabase, SiteSettings.ViewportScale);

                #region (method) get polylines
                var viewshapesAll = SheetGenerator.GetSheetGeneratorSiteLayoutPolylines(ownerDatabase, SheetGeneratorEntityType.LayoutViewshape, ObjectHostStatus.Direct, selectedPlanGroup);
                #endregion

                #region (method) map block definitions to entity type
                // Either definition can be null when the drawing lacks the block. The north arrow
                // step then does nothing, and the filters below compare against a null id, so
                // their lists come out empty.
                AutoCADBlockDefinition northArrowBlockDefinition = SheetGenerator.GetBlockDefinition(documentData.BlockDefinitions, LayoutSettings.NorthArrowBlockName);
                AutoCADBlockDefinition matchlineBlockDefinition = SheetGenerator.GetBlockDefinition(documentData.BlockDefinitions, SiteSettings.MatchlineBlockName);
                #endregion

                using (var layoutBlockTableRecord = transaction.GetObject(layout.BlockTableRecordId, OpenMode.ForWrite) as BlockTableRecord)
                {
                    #region (method) get existing object lists
                    // North arrows of the plan group whose block is the configured north arrow
                    // definition; the one nearest each viewport is reused.
                    List<SheetGeneratorSiteBlockReference> existingLayoutNorthArrowBlocks = SheetGenerator.GetSheetGeneratorSiteLayoutBlockReferences(ownerDatabase, SheetGeneratorEntityType.NorthArrowBlock, ObjectHostStatus.Direct, selectedPlanGroup).Where((br) => { var id = br.BlockTableRecordId; return id.Equals(northArrowBlockDefinition?.Id); }).ToList();
                    // Candidate matchline blocks. AddOrUpdateMatchlineBlocks erases those whose
                    // insertion point lies inside the viewport before drawing new ones.
                    List<SheetGeneratorSiteBlockReference> existingLayoutPlanMatchlineBlocks = SheetGenerator.GetSheetGeneratorSiteLayoutBlockReferences(ownerDatabase, SheetGeneratorEntityType.LayoutPlanMatchlineBlock, ObjectHostStatus.Direct, selectedPlanGroup).Where((br) => { var id = br.BlockTableRecordId; return id.Equals(matchlineBlockDefinition?.Id); }).ToList();
                    #endregion

                    #region (method) update/create viewshape polyines/viewport/matchlines
                    // The index counts every list slot, including null or unmatched viewshapes.
                    // Slot n therefore pairs with the n-th existing viewport counted from the top,
                    // or with the n-th band of a new layout.
                    int viewshapePolylineIndex = 0;
                    foreach (SheetGeneratorSitePolyline viewshapePolyline in viewshapePolylines)
                    {
                        bool processedLayoutPolyline = false;
                        if (viewshapePolyline != null)
                        {
                            // A viewshape is drawn only when its linked entity is one of the
                            // gathered plan print-area blocks.
                            SheetGeneratorSiteBlockReference printAreaBlockReference = documentData.SitePlanPrintAreaBlocks.FirstOrDefault((pab) => { return viewshapePolyline.RelatedEntityId.Equals(pab.Id); });

                            if (printAreaBlockReference != null)
                            {
                                using (BlockReference reference = transaction.GetObject(printAreaBlockReference.Id, OpenMode.ForRead) as BlockReference)
                                {
                                    #region (method) find the existing viewport we can reuse
                                    string printAreaBlockAttributeValue = SheetGenerator.GetLocalName(SiteSettings.PlanPrintAreaBlockName);
                                    // Print-area blocks placed on the layout itself, sorted top
                                    // first. When any exist, the topmost one supplies the
                                    // viewport's position and size for every viewshape on this
                                    // layout.
                                    var existingViewports = GetLayoutExistingBlockReferences(transaction, layoutBlockTableRecord, printAreaBlockAttributeValue);
                                    // Without such a block, a reused viewport keeps the bounds
                                    // stored at its last update and a new viewport takes its band
                                    // of the layout limits.
                                    ObjectId viewportId = existingViewports.Count > 0 ? 
                                        GetOrCreateViewport(ownerDatabase, transaction, layout, scale, layoutBlockTableRecord, transaction.GetObject(existingViewports[0], OpenMode.ForRead) as BlockReference, viewshapePolylineIndex, viewshapePolylines.Count) : 
                                        GetOrCreateViewport(ownerDatabase, transaction, layout, scale, layoutBlockTableRecord, null, viewshapePolylineIndex, viewshapePolylines.Count);
                                    #endregion

                                    using (Viewport viewport = transaction.GetObject(viewportId, OpenMode.ForWrite) as Viewport)
                                    {
                                        #region (method) update viewport geometry/view settings
                                        // Links the viewport to its viewshape polyline by handle;
                                        // GetSiteLayouts later follows this link to read the
                                        // layout's label.
                                        SheetGenerator.WriteSheetGeneratorSiteEntityData(transaction, SheetGeneratorEntityType.Viewport, viewport.Id, viewshapePolyline.Id, selectedPlanGroup);
                                        // Stores the viewport bounds as centre plus or minus half
                                        // the size: a centre of (10, 8) with width 6 and height 4
                                        // gives X 7 to 13 and Y 6 to 10. Matchline erasure and
                                        // north arrow distance read these bounds, so they must be
                                        // written before those steps.
                                        SheetGenerator.WriteSheetGeneratorViewportGeometry(transaction, viewportId, viewport.CenterPoint.X - viewport.Width / 2d, viewport.CenterPoint.X + viewport.Width / 2d, viewport.CenterPoint.Y - viewport.Height / 2d, viewport.CenterPoint.Y + viewport.Height / 2d, 0, 0);
                                        // Sets twist, view height and view target from the
                                        // print-area block in model space.
                                        SetViewportViewSettings(viewport, reference, printAreaBlockReference.DatabaseInfo.Transform);
                                        #endregion

                                        #region (method) update viewports viewshape polyline
                                        // Replaces the viewport's clip with a copy of the
                                        // viewshape polyline moved into paper space.
                                        UpdateViewportViewshapePolyline(transaction, ownerDatabase, viewshapesAll, viewport, reference, viewshapePolyline, layoutBlockTableRecord, printAreaBlockReference.DatabaseInfo.Transform);
                                        #endregion

                                        #region (method) turn viewport on
                                        // The viewport is turned on only after its clip boundary
                                        // is in place.
                                        viewport.On = true;
                                        viewport.UpdateDisplay();
                                        #endregion

                                        #region (method) update matchline blocks
                                        AddOrUpdateMatchlineBlocks(transaction, ownerDatabase, selectedViewshapes, matchlineBlockDefinition, existingLayoutPlanMatchlineBlocks, viewshapePolyline, layoutBlockTableRecord, viewport, sheetSetId, layoutReferencesInThisDrawing, selectedPlanGroup);
                                        #endregion

                                        #region (method) update north arrow block
                                        AddOrUpdateNorthArrowBlockToViewport(transaction, ownerDatabase, existingLayoutNorthArrowBlocks, viewshapePolyline, northArrowBlockDefinition, layoutBlockTableRecord, viewport, selectedPlanGroup);
                                        #endregion

                                        #region (method) lock viewport
                                        // Locked last, after the matchlines and north arrow are
                                        // placed; GetOrCreateViewport unlocks it again on the next
                                        // update.
                                        viewport.Locked = true;
                                        #endregion
                                    }
                                    processedLayoutPolyline = true;
                                    result.AddMessage(MessageType.Information, string.Format("Viewshape added/updated: {0}.", viewshapePolyline.RangeDisplayString), 2);
                                }
                            }
                        }

                        // Covers null slots and viewshapes without a print-area block; each one
                        // still counts toward the viewport index.
                        if (!processedLayoutPolyline)
                        {
                            result.AddMessage(MessageType.Information, "Did not find anything to add or update.", 2);
                        }
                        viewshapePolylineIndex++;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Finds block references on the layout whose name equals blockName and returns their ids
        /// ordered by the top edge of their extents, highest first. For a dynamic block, the name
        /// of its dynamic definition is used, cut after the last '|', so 'Xref|Block' compares as
        /// 'Block'.
        /// </summary>
        private static List<ObjectId> GetLayoutExistingBlockReferences(Transaction transaction, BlockTableRecord layoutBlockTableRecord, string blockName)
        {
            Dictionary<ObjectId, double> result = new Dictionary<ObjectId, double>();
            foreach (ObjectId id in layoutBlockTableRecord)
            {
                if (id.ObjectClass.Equals(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(BlockReference))))
                {
                    using (BlockReference br = transaction.GetObject(id, OpenMode.ForRead) as BlockReference)
                    {
                        // References with a null block record are skipped before their name or
                        // extents are read.
                        if (!br.BlockTableRecord.IsNull)
                        {
                            string name = br.Name;
                            if (br.IsDynamicBlock)
                            {
                                using (var dbtr = transaction.GetObject(br.DynamicBlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                                {
                                    name = dbtr.Name.Split(new char[] { '|' }).Last();
                                }
                            }

                            if (string.Equals(name, blockName))
                            {
                                result.Add(id, br.GeometricExtents.MaxPoint.Y);
                            }
                        }
                    }
                }
            }

            // Sorting by the negated top Y puts the highest block first: tops at 20, 5 and 12 come
            // out as 20, 12, 5.
            return result.OrderBy((kvp)=> { return -kvp.Value; }).Select((kvp) => { return kvp.Key; }).ToList();
        }

        /// <summary>
        /// Returns every Viewport entity owned by the layout block record, in stored order and
        /// without further filtering.
        /// </summary>
        private static List<ObjectId> GetLayoutExistingViewports(Transaction transaction, BlockTableRecord layoutBlockTableRecord)
        {
            var result = new List<ObjectId>();
            foreach (ObjectId id in layoutBlockTableRecord)
            {
                if (id.ObjectClass.Equals(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Viewport))))
                {
                    result.Add(id);
                }
            }

            return result;
        }

        private static void AddViewportPrintAreaPolyline(Transaction transaction, Database database, Viewport viewport, BlockReference printAreaBlockReference, SheetGeneratorPolyline viewshapePolyline, Matrix3d ownerDatabaseTransform, BlockTableRecord layoutBlockTableRecord)
        {
            Matrix3d printAreaBlockReferenceTransformInPaperSpace = printAreaBlockReference.BlockTransform.PreMultiplyBy(ownerDatabaseTransform);
            using (BlockReference printAreaBlockReferenceAtOrigin = printAreaBlockReference.Clone() as BlockReference)
            {
                printAreaBlockReferenceAtOrigin.TransformBy(printAreaBlockReference.BlockTransform.Inverse());
                double scale = printAreaBlockReferenceTransformInPaperSpace.GetScale();
                Point2d extents = SheetGenerator.GetBlockReferenceExtents(printAreaBlockReferenceAtOrigin).MultiplyBy(scale * viewport.CustomScale);

                using (Polyline viewportPolyline = new Polyline())
                {
                    Point2d minPoint = viewport.CenterPoint.Subtract(Vector3d.XAxis.MultiplyBy(extents.X / 2d)).Subtract(Vector3d.YAxis.MultiplyBy(extents.Y / 2d)).ToPoint2d();
                    viewportPolyline.AddVertexAt(0, minPoint, 0, 0, 0);
                    viewportPolyline.AddVertexAt(1, minPoint.Add(Vector2d.YAxis.MultiplyBy(extents.Y)), 0, 0, 0);
                    viewportPolyline.AddVertexAt(2, minPoint.Add(Vector2d.YAxis.MultiplyBy(extents.Y)).Add(Vector2d.XAxis.MultiplyBy(extents.X)), 0, 0, 0);
                    viewportPolyline.AddVertexAt(3, minPoint.Add(Vector2d.XAxis.MultiplyBy(extents.X)), 0, 0, 0);
                    viewportPolyline.TransformBy(Matrix3d.Scaling(1.0, viewport.CenterPoint));
                    viewportPolyline.Closed = true;
                    layoutBlockTableRecord.AppendEntity(viewportPolyline);
                    transaction.AddNewlyCreatedDBObject(viewportPolyline, true);
                    SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.LayoutPrintAreaPolyline, viewportPolyline.Id, viewshapePolyline.AlignmentId, viewshapePolyline.ProfileViewId, viewport.Id);
                }
            }
        }

        /// <summary>
        /// Reuses the candidate north arrow whose centre is nearest the viewport's stored centre,
        /// or inserts a new one at the viewport's lower-left extents, then turns it to the viewport
        /// twist and tags it with the viewport. Only a new block is moved into the corner; an
        /// existing one keeps its position. Nothing happens when the definition is null.
        /// </summary>
        private static void AddOrUpdateNorthArrowBlockToViewport(Transaction transaction, Database database, List<SheetGeneratorSiteBlockReference> existingNorthArrowBlockReferences, SheetGeneratorSitePolyline viewshapePolyline, AutoCADBlockDefinition northArrowBlockDefinition, BlockTableRecord layoutBlockTableRecord, Viewport viewport, PlanGroup selectedPlanGroup)
        {
            if (northArrowBlockDefinition != null)
            {
                // With an empty candidate list, FirstOrDefault gives null and a new reference is
                // built.
                var nearestBlock = existingNorthArrowBlockReferences.OrderBy((r) => { return DistanceBetween(transaction, viewport, r); }).FirstOrDefault();
                bool existingBlock = nearestBlock != null;
                var existingBlockReference = existingBlock ? transaction.GetObject(nearestBlock.Id, OpenMode.ForWrite) as BlockReference : new BlockReference(viewport.GeometricExtents.MinPoint, northArrowBlockDefinition.Id);
                try
                {
                    SetNorthArrowBlockReferenceGeometry(existingBlockReference, viewport, !existingBlock);

                    if (!existingBlock)
                    {
                        layoutBlockTableRecord.AppendEntity(existingBlockReference);
                        transaction.AddNewlyCreatedDBObject(existingBlockReference, true);
                    }

                    SheetGenerator.WriteSheetGeneratorSiteEntityData(transaction, SheetGeneratorEntityType.NorthArrowBlock, existingBlockReference.Id, viewport.Id, selectedPlanGroup);
                }
                finally
                {
                    // Disposes the wrapper for both a reused and a new reference, including when
                    // an exception leaves the new one unappended.
                    existingBlockReference?.Dispose();
                }
            }

        }

        /// <summary>
        /// Straight-line distance between the centre of the viewport's stored bounds and the centre
        /// of the block's extents. A viewport spanning X 0 to 10 and Y 0 to 6 and a block spanning
        /// 2 to 4 and 1 to 3 give centres (5, 3) and (3, 2), a distance of about 2.24.
        /// </summary>
        private static double DistanceBetween(Transaction tr, Viewport viewport, SheetGeneratorSiteBlockReference reference)
        {
            ViewportGeometry vg = SheetGenerator.ReadSheetGeneratorViewportGeometry(viewport.Id, viewport.Database, tr);
            double cvpx = (vg.MaxX + vg.MinX) / 2;
            double cvpy = (vg.MaxY + vg.MinY) / 2;
            double cvrx = (reference.MaxPoint.X + reference.MinPoint.X) / 2;
            double cvry = (reference.MaxPoint.Y + reference.MinPoint.Y) / 2;
            Point2d blockPoint = new Point2d(cvrx, cvry);
            Point2d vpPoint = new Point2d(cvpx, cvpy);
            return vpPoint.GetDistanceTo(blockPoint);
        }

        /// <summary>
        /// Redraws the matchline blocks of one viewport. It erases the old ones inside it, then
        /// places a block for every other viewshape whose polyline crosses this one in two or more
        /// points. The neighbour's sheet is found by matching its RangeDisplayString to a layout
        /// reference's PrimaryStationRangeDisplay, so only neighbours laid out in this drawing with
        /// sheet info get a block.
        /// </summary>
        private void AddOrUpdateMatchlineBlocks(Transaction transaction, Database database, List<SheetGeneratorSitePolyline> viewshapePolylines, AutoCADBlockDefinition matchlineBlockDefinition, List<SheetGeneratorSiteBlockReference> existingLayoutPlanMatchlineBlocks, SheetGeneratorSitePolyline viewshapePolyline, BlockTableRecord layoutBlockTableRecord, Viewport viewport, string sheetSetId, List<SiteLayoutReference> layoutReferencesInThisDrawing, PlanGroup selectedPlanGroup)
        {
            if (SiteSettings.CreateMatchlineBlocks)
            {
                #region (method) erase any matchline blocks in the viewport
                // Erases every candidate whose insertion point falls inside the viewport's stored
                // bounds, so rerunning an update does not stack duplicate blocks.
                foreach (ObjectId id in GetBlockReferenceIdsContainedInViewportGeometry(database, layoutBlockTableRecord, viewport, transaction, existingLayoutPlanMatchlineBlocks))
                {
                    SheetGenerator.EraseEntityIfExists(layoutBlockTableRecord.Id, transaction, id);
                }
                #endregion

                #region (method) get other viewshapes
                // Product of the viewport's display transforms; it is combined below with the
                // viewshape's database transform to place matchline points in the layout.
                Matrix3d ps2modelTransform = viewport.DCS2PSDCS() * viewport.WCS2DCS();
                // Compared by handle, so the current viewshape is left out even when a different
                // wrapper object represents it.
                List<SheetGeneratorSitePolyline> otherViewshapePolylines = viewshapePolylines.Where((i) => { return i.Handle != viewshapePolyline.Handle; }).ToList();
                #endregion

                Polyline viewshapePolylineInMode = transaction.GetObject(viewshapePolyline.Id, OpenMode.ForRead) as Polyline;

                #region (method) add matchlines to viewport
                if (viewshapePolylineInMode != null)
                {
                    foreach (SheetGeneratorSitePolyline viewshapePolyline2 in otherViewshapePolylines)
                    {
                        if (database.TryGetObjectId(viewshapePolyline2.Handle, out ObjectId id))
                        {
                            if (transaction.GetObject(id, OpenMode.ForRead) is Polyline polyline)
                            {
                                Point3dCollection pts = new Point3dCollection();
                                // OnBothOperands keeps only points lying on both polylines. A
                                // single touching point is not enough for a matchline.
                                viewshapePolylineInMode.IntersectWith(polyline, Intersect.OnBothOperands, pts, IntPtr.Zero, IntPtr.Zero);
                                if (pts.Count > 1)
                                {
                                    // The matchline anchor is the average of the crossing points:
                                    // crossings at (0, 0) and (10, 4) give (5, 2).
                                    double cvpx = pts.Cast<Point3d>().Select((i) => { return i.X; }).Sum() / pts.Count;
                                    double cvpy = pts.Cast<Point3d>().Select((i) => { return i.Y; }).Sum() / pts.Count;

                                    // The viewport's clip polyline, set earlier by
                                    // UpdateViewportViewshapePolyline, decides inside and outside
                                    // for the block's direction.
                                    using (var viewportPolyline = transaction.GetObject(viewport.NonRectClipEntityId, OpenMode.ForRead) as Polyline)
                                    {
                                        Matrix3d transformToPaperSpace = ps2modelTransform * viewshapePolyline.DatabaseInfo.Transform;
                                        // The neighbour's layout is the reference whose
                                        // PrimaryStationRangeDisplay equals the neighbour
                                        // viewshape's RangeDisplayString; the first match wins.
                                        var adjacentLayoutReference = layoutReferencesInThisDrawing.Where((i) => { return i.PrimaryStationRangeDisplay.Equals(viewshapePolyline2.RangeDisplayString); }).FirstOrDefault();
                                        if (adjacentLayoutReference != null)
                                        {
                                            AdjacentSheetInfo sheetInfo = adjacentLayoutReference.SheetInfo;
                                            if (sheetInfo != null)
                                            {
                                                CreatePaperSpacePlanMatchlineBlockReference(transaction, database, matchlineBlockDefinition, viewshapePolyline, layoutBlockTableRecord, viewport, transformToPaperSpace, viewportPolyline, new Point3d(cvpx, cvpy, 0), sheetInfo, sheetSetId, adjacentLayoutReference.PrimaryStationRangeDisplay, polyline, selectedPlanGroup);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Create the plan print area geometry in paper space
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="database"></param>
        /// <param name="matchlineBlockDefinition"></param>
        /// <param name="viewshapePolyline"></param>
        /// <param name="layoutBlockTableRecord"></param>
        /// <param name="viewport"></param>
        /// <param name="transformToPaperSpace"></param>
        /// <param name="polyline"></param>
        /// <param name="distance"></param>
        /// <param name="adjacentSheet"></param>
        /// <param name="sheetSetId"></param>
        /// <param name="blockAttribute"></param>
        private void CreatePaperSpacePlanMatchlineBlockReference(Transaction transaction, Database database, AutoCADBlockDefinition matchlineBlockDefinition, SheetGeneratorSitePolyline viewshapePolyline, BlockTableRecord layoutBlockTableRecord, Viewport viewport, Matrix3d transformToPaperSpace, Polyline polyline, Point3d distance, AdjacentSheetInfo adjacentSheet, string sheetSetId, string blockAttribute, Polyline otherPoly, PlanGroup selectedPlanGroup)
        {
            // Skipped when neighbour info is present but hidden, as ApplyMatchlineSettings sets it
            // at the ends of a run.
            if (ShouldCreateMatchline(adjacentSheet))
            {
                Point3d match1, plinePoint;
                // Projects the anchor onto the neighbour polyline, with extension allowed, and
                // carries the result into paper space as the insertion point.
                match1 = otherPoly.GetClosestPointTo(distance, true);
                plinePoint = match1.TransformBy(transformToPaperSpace);
                double angle = 0.0;
                try
                {
                    Vector3d firstDerivative = otherPoly.GetFirstDerivative(match1);
                    firstDerivative = firstDerivative.TransformBy(transformToPaperSpace);
                    angle = firstDerivative.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);
                }
                catch { }
                // The neighbour's centroid in paper space decides which way the block faces.
                Point3d trueCenter = otherPoly.GetTrueCentroid(false).TransformBy(transformToPaperSpace);

                using (MPolygon mp = new MPolygonUtility().CreateMPolygon(polyline, true))
                {
                    Vector3d vec;
                    double tol = Tolerance.Global.EqualPoint;
                    // When the neighbour's centroid lies inside the clip boundary, the direction
                    // runs from the matchline point towards it; otherwise it runs from the
                    // centroid towards the point. The angle of that direction is measured against
                    // the Y axis.
                    if (mp.IsPointInsideMPolygon(trueCenter, tol).Count == 1)
                    {
                        vec = plinePoint.GetVectorTo(trueCenter);
                        angle = vec.GetAngleTo(Vector3d.YAxis, Vector3d.ZAxis);
                    }
                    else
                    {
                        vec = trueCenter.GetVectorTo(plinePoint);
                        angle = vec.GetAngleTo(Vector3d.YAxis, Vector3d.ZAxis);
                    }
                }

                // Turns the angle by half a circle and folds it back into 0 to 2π: 0 becomes π and
                // 3π/2 becomes π/2.
                angle -= Math.PI;
                if (angle < 0.0)
                    angle += (Math.PI * 2.0);
                CreatePaperSpaceMatchlineBlock(transaction, database, matchlineBlockDefinition, viewshapePolyline, layoutBlockTableRecord, viewport, blockAttribute, adjacentSheet, sheetSetId, plinePoint, angle, selectedPlanGroup);
            }
        }

        private bool ShouldCreateMatchline(AdjacentSheetInfo sheet)
        {
            if (sheet == null)
            {
                return true;
            }
            else
            {
                return sheet.IsVisible;
            }
        }

        /// <summary>
        /// Create the matchline block in paper space
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="database"></param>
        /// <param name="matchlineBlockDefinition"></param>
        /// <param name="viewshapePolyline"></param>
        /// <param name="layoutBlockTableRecord"></param>
        /// <param name="viewport"></param>
        /// <param name="blockAttribute"></param>
        /// <param name="adjacentSheet"></param>
        /// <param name="sheetSetId"></param>
        /// <param name="insertionPoint"></param>
        /// <param name="insertionAngle"></param>
        /// <param name="selectedPlanGroup"></param>
        private void CreatePaperSpaceMatchlineBlock(Transaction transaction, Database database, AutoCADBlockDefinition matchlineBlockDefinition, SheetGeneratorSitePolyline viewshapePolyline, BlockTableRecord layoutBlockTableRecord, Viewport viewport, string blockAttribute, AdjacentSheetInfo adjacentSheet, string sheetSetId, Point3d insertionPoint, double insertionAngle, PlanGroup selectedPlanGroup)
        {
            // Inserted unrotated. Attributes are placed with the unrotated block transform, and
            // everything turns together in the rotation below.
            using (var blockReference = new BlockReference(insertionPoint, matchlineBlockDefinition.Id))
            {
                layoutBlockTableRecord.AppendEntity(blockReference);
                transaction.AddNewlyCreatedDBObject(blockReference, true);

                // Attribute definitions of the matchline block; each one gets a new
                // AttributeReference on this insert.
                var attributeDefinitionIds = SheetGenerator.GetAttributeDefinitionIds(transaction, matchlineBlockDefinition.Id);

                foreach (ObjectId attributeDefinitionId in attributeDefinitionIds)
                {
                    using (var attributeDefinition = transaction.GetObject(attributeDefinitionId, OpenMode.ForRead) as AttributeDefinition)
                    using (var attributeReference = new AttributeReference())
                    {
                        attributeReference.SetAttributeFromBlock(attributeDefinition, blockReference.BlockTransform);
                        blockReference.AttributeCollection.AppendAttribute(attributeReference);

                        // set the field code if this is an adjacent sheet attribute reference
                        if (adjacentSheet != null && attributeDefinition.Prompt.Equals(SiteSettings.MatchlineBlockAdjacentSheetNameAttribute))
                        {
                            // Title and Number field codes make the attribute follow the neighbour
                            // sheet's title or number in the sheet set. The attribute is chosen by
                            // its prompt matching the configured attribute names.
                            SetFieldCode(transaction, database, attributeReference, sheetSetId, "Title", adjacentSheet);
                        }
                        else if (adjacentSheet != null && attributeDefinition.Prompt.Equals(SiteSettings.MatchlineBlockAdjacentSheetNumberAttribute))
                        {
                            SetFieldCode(transaction, database, attributeReference, sheetSetId, "Number", adjacentSheet);
                        }

                        transaction.AddNewlyCreatedDBObject(attributeReference, true);
                    }
                }

                // When a flip-state property is named in the settings and the block points into
                // (π/2, 3π/2), the dynamic bi-state is toggled and the angle is turned by π. For
                // example, 200° becomes 20°, so the block ends up rotated by -20°.
                if (!string.Equals(SiteSettings.MatchlineBlockFlipStateAttribute, "<None>") && insertionAngle > Math.PI * 0.5 && insertionAngle < Math.PI * 1.5)
                {
                    var flipStateProperty = SheetGenerator.GetDynamicBiStateProperties(blockReference).FirstOrDefault(p => string.Equals(p.PropertyName, SiteSettings.MatchlineBlockFlipStateAttribute, StringComparison.InvariantCultureIgnoreCase));
                    if (flipStateProperty != null)
                    {
                        // Sets the first allowed value that differs from the current one, which
                        // for a two-state property is the other state.
                        foreach (var value in (object[])flipStateProperty.GetAllowedValues())
                        {
                            if (!flipStateProperty.Value.Equals(value))
                            {
                                flipStateProperty.Value = value;
                                break;
                            }
                        }
                        insertionAngle -= Math.PI;
                    }
                }

                // Rotates by the negated angle about the insertion point, so the attributes placed
                // above turn with the block.
                Matrix3d reverseRotationMatrix = Matrix3d.Rotation(-insertionAngle, Vector3d.ZAxis, insertionPoint);
                blockReference.TransformBy(reverseRotationMatrix);
                blockReference.Layer = SiteSettings.MatchlineBlockLayer;

                // Anything that is not a plan viewshape gets the profile matchline type; the tag
                // also links the block to the viewport.
                var type = viewshapePolyline.Type == SheetGeneratorEntityType.PlanViewshape ? SheetGeneratorEntityType.PlanMatchlineBlock : SheetGeneratorEntityType.ProfileMatchlineBlock;
                SheetGenerator.WriteSheetGeneratorSiteEntityData(transaction, type, blockReference.Id, viewport.Id, selectedPlanGroup);
            }
        }

        /// <summary>
        /// Puts a sheet set field on the attribute that reads the given property of the neighbour
        /// sheet and evaluates it immediately. Without neighbour info or a sheet set id it does
        /// nothing, and the attribute keeps its default text.
        /// </summary>
        private void SetFieldCode(Transaction transaction, Database database, AttributeReference attributeReference, string sheetSetId, string componentName, AdjacentSheetInfo adjacentSheetInfo)
        {
            if (adjacentSheetInfo != null)
            {
                if (!string.IsNullOrWhiteSpace(sheetSetId))
                {
                    // The field names the sheet set file in SheetSetFileToUse, the sheet set id
                    // and the neighbour component id, plus a hyperlink to the neighbour's Href. In
                    // the current-drawing flow, this file is the temporary sheet set.
                    using (Field field = new Field($"%<\\AcSm Database(\"{SiteSettings.SheetSetFileToUse}\").SheetSet(\"{sheetSetId}\").Component(\"{adjacentSheetInfo.Id}\").{componentName} \\href \"{adjacentSheetInfo.Href}\">%"))
                    {
                        field.EvaluationOption = FieldEvaluationOptions.Automatic;
                        field.Evaluate((int)FieldEvaluationOptions.Automatic, database);
                        // Evaluate runs before the field is attached, so the attribute shows a
                        // value straight away.
                        attributeReference.SetField(field);
                        transaction.AddNewlyCreatedDBObject(field, true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the ids of candidates that sit on this layout and whose insertion point lies
        /// within the viewport's stored bounds, edges included. A block at (7, 6) counts for bounds
        /// X 7 to 13 and Y 6 to 10; one at (6.9, 8) does not.
        /// </summary>
        private static List<ObjectId> GetBlockReferenceIdsContainedInViewportGeometry(Database database, BlockTableRecord layoutBlockTableRecord, Viewport viewport, Transaction transaction, List<SheetGeneratorSiteBlockReference> existingLayoutBlockReferences)
        {
            var result = new List<ObjectId>();
            ViewportGeometry viewportGeometry = SheetGenerator.ReadSheetGeneratorViewportGeometry(viewport.Id, database, transaction);

            foreach (SheetGeneratorSiteBlockReference br in existingLayoutBlockReferences)
            {
                using (BlockReference reference = transaction.GetObject(br.Id, OpenMode.ForRead) as BlockReference)
                {
                    // Candidates can belong to other layouts, so only blocks owned by this
                    // layout's block record are kept.
                    if (reference.BlockId.Equals(layoutBlockTableRecord.Id))
                    {
                        if (reference.Position.X >= viewportGeometry.MinX)
                        {
                            if (reference.Position.Y >= viewportGeometry.MinY)
                            {
                                if (reference.Position.X <= viewportGeometry.MaxX)
                                {
                                    if (reference.Position.Y <= viewportGeometry.MaxY)
                                    {
                                        result.Add(reference.Id);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Clones the model viewshape polyline, moves it onto the viewport in paper space, appends
        /// it to the layout and makes it the viewport's clip boundary; the viewport also takes the
        /// polyline's layer. A viewshape id that is not a polyline leaves the viewport unchanged.
        /// </summary>
        private static void UpdateViewportViewshapePolyline(Transaction transaction, Database database, List<SheetGeneratorSitePolyline> existingLayoutViewshapes, Viewport viewport, BlockReference printAreaBlockReference, SheetGeneratorSitePolyline viewshapePolyline, BlockTableRecord layoutBlockTableRecord, Matrix3d printAreaBlockOwnerDatabaseTransform)
        {
            using (Polyline polyline = transaction.GetObject(viewshapePolyline.Id, OpenMode.ForRead) as Polyline)
            {
                if (polyline != null)
                {
                    using (Polyline transformedPolyline = polyline.Clone() as Polyline)
                    {
                        transformedPolyline.TransformBy(GetPrintAreaBlockToViewportTransform(viewport, printAreaBlockReference, printAreaBlockOwnerDatabaseTransform));

                        layoutBlockTableRecord.AppendEntity(transformedPolyline);
                        transaction.AddNewlyCreatedDBObject(transformedPolyline, true);
                        // The clip entity is owned by the layout; GetOrCreateViewport erases it
                        // before the next update attaches a new one.
                        viewport.NonRectClipEntityId = transformedPolyline.Id;
                        viewport.NonRectClipOn = true;
                        viewport.Layer = transformedPolyline.Layer;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the viewport for slot index. This is the index-th existing viewport counted from
        /// the top, reset for reuse, or a new one when there are not enough. The first entry of
        /// GetViewports is never used, because the copy loop starts at 1.
        /// </summary>
        private static ObjectId GetOrCreateViewport(Database ownerDatabase, Transaction transaction, Layout layout, double scale, BlockTableRecord layoutBlockTableRecord, BlockReference geometryBlockReference, int index, int count)
        {
            ObjectIdCollection viewports = layout.GetViewports();
            List<ObjectId> viewportsList = new List<ObjectId>();
            ObjectId viewportId;
            for(int i = 1; i < viewports.Count; i++)
            {
                viewportsList.Add(viewports[i]);
            }
            // Ordered by the top of their extents, highest first, so slot 0 is the topmost
            // viewport.
            viewportsList = viewportsList.OrderBy((vid) => { return -GetMaximumY(transaction, vid); }).ToList();
            if (index < viewportsList.Count)
            {
                viewportId = viewportsList[index];
                using (Viewport viewport = transaction.GetObject(viewportId, OpenMode.ForWrite) as Viewport)
                {
                    // A reused viewport is unlocked, and its old clip is turned off and erased,
                    // because UpdateViewportViewshapePolyline attaches a fresh one.
                    viewport.Locked = false;
                    viewport.NonRectClipOn = false;

                    ObjectId clipEntityId = viewport.NonRectClipEntityId;
                    viewport.NonRectClipEntityId = ObjectId.Null;
                    if (!clipEntityId.Equals(ObjectId.Null))
                    {
                        SheetGenerator.EraseEntityIfExists(layoutBlockTableRecord.Id, transaction, clipEntityId);
                    }

                    // Without a print-area block on the layout, a reused viewport returns to the
                    // bounds stored at its last update; without stored bounds it keeps its current
                    // size.
                    if (geometryBlockReference == null)
                    {
                        ViewportGeometry viewportGeometry = SheetGenerator.ReadSheetGeneratorViewportGeometry(viewportId, ownerDatabase, transaction);
                        if (viewportGeometry != null)
                        {
                            SetViewportPositionInLayout(viewport, viewportGeometry);
                        }

                    }
                    else
                    {
                        SetViewportPositionInLayout(viewport, geometryBlockReference.GeometricExtents);
                    }
                    // Both branches set the annotation scale, so reused and new viewports end up
                    // at the same scale.
                    viewport.AnnotationScale = GetOrCreateAnnotationScale(ownerDatabase, scale);
                    viewport.UpdateDisplay();
                }

            }
            else
            {
                using (Viewport viewport = new Viewport())
                {
                    if (geometryBlockReference == null)
                    {
                        // A new viewport with no guide block takes the index-th of count stacked
                        // bands across the layout limits.
                        SetViewportPositionInLayout(viewport, layout, index, count);
                    }
                    else
                    {
                        SetViewportPositionInLayout(viewport, geometryBlockReference.GeometricExtents);
                    }
                    // Appended before its id is read, because a viewport only has an id once it
                    // belongs to the database.
                    layoutBlockTableRecord.AppendEntity(viewport);
                    transaction.AddNewlyCreatedDBObject(viewport, true);
                    viewportId = viewport.Id;
                    viewport.AnnotationScale = GetOrCreateAnnotationScale(ownerDatabase, scale);
                    viewport.UpdateDisplay();
                }
            }

            return viewportId;
        }

        /// <summary>
        /// Finds an annotation scale equal to 1/scale, preferring names that do not end in _XREF,
        /// and creates one named 'SG Scale 1:&lt;scale&gt;' when none exists. For scale 50 the
        /// wanted value is 0.02, and a new scale has 1 paper unit to 50 drawing units.
        /// </summary>
        private static AnnotationScale GetOrCreateAnnotationScale(Database ownerDatabase, double scale)
        {
            ObjectContextCollection annotationScaleCollection = ownerDatabase.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES");
            AnnotationScale scaleIWant = null;

            double annotationScaleValue = 1d / scale;

            IEnumerable<AnnotationScale> scales = annotationScaleCollection.OfType<AnnotationScale>();

            // The comparison is exact, so a stored 0.0199999 does not match 0.02 and a new scale
            // is created.
            scaleIWant = scales.Where((s) => { return !s.Name.EndsWith("_XREF"); }).FirstOrDefault((s) => { return s.Scale == annotationScaleValue; });
            if (scaleIWant == null)
            {
                scaleIWant = scales.FirstOrDefault((s) => { return s.Scale == annotationScaleValue; });
            }

            if (scaleIWant == null)
            {
                scaleIWant = new AnnotationScale();
                string baseScaleName = $"SG Scale 1:{ scale}";
                scaleIWant.PaperUnits = 1d;
                scaleIWant.DrawingUnits = scale;
                string scaleName = baseScaleName;
                int attempt = 0;
                // Name clashes are resolved with a numeric suffix: 'SG Scale 1:50', then '_1',
                // '_2' and so on until a free name is found.
                while (annotationScaleCollection.HasContext(scaleName))
                {
                    attempt++;
                    scaleName = $"{baseScaleName}_{attempt}";
                }

                scaleIWant.Name = scaleName;
                annotationScaleCollection.AddContext(scaleIWant);
            }

            return scaleIWant;
        }

        /// <summary>
        /// Top edge of the viewport's extents, used only as the sort key in GetOrCreateViewport.
        /// </summary>
        private static double GetMaximumY(Transaction transaction, ObjectId viewportId)
        {
            double result = 0.0;
            using (Viewport viewport = transaction.GetObject(viewportId, OpenMode.ForRead) as Viewport)
            {
                result = viewport.GeometricExtents.MaxPoint.Y;
            }
            return result;
        }

        /// <summary>
        /// Set the orientation the of north arrow block reference
        /// </summary>
        /// <param name="northArrowBlockReference"></param>
        /// <param name="viewport"></param>
        /// <param name="resetPosition"></param>
        private static void SetNorthArrowBlockReferenceGeometry(BlockReference northArrowBlockReference, Viewport viewport, bool resetPosition)
        {
            // The block's current rotation is the angle from the X axis to its transformed X axis.
            // Rotating about the insertion point by the twist minus that angle leaves it at the
            // viewport twist, so a block at 10° with a twist of 30° is turned by 20°.
            Vector3d initialDirection = Vector3d.XAxis;
            double angleOfInitialDirection = initialDirection.GetAngleTo(Vector3d.XAxis.TransformBy(northArrowBlockReference.BlockTransform), Vector3d.ZAxis);

            Matrix3d rotationTransform = Matrix3d.Rotation(viewport.TwistAngle - angleOfInitialDirection, Vector3d.ZAxis, northArrowBlockReference.Position);
            northArrowBlockReference.TransformBy(rotationTransform);

            // reset position in relation to viewport
            if (resetPosition)
            {
                #region (method) set the position (in relation to the viewport)
                // Moves the point at the block's lower-left plus (-0.1 width, 1.1 height) onto the
                // viewport's top-left corner. The block then sits 0.1 of its width in from the
                // left edge, with its bottom 1.1 of its height below the top edge.
                Point2d blockRefExtents = SheetGenerator.GetBlockReferenceExtents(northArrowBlockReference);
                Point3d northArrowPosition = northArrowBlockReference.GeometricExtents.MinPoint.Add(Vector3d.YAxis.MultiplyBy(blockRefExtents.Y * 1.1)).Subtract(Vector3d.XAxis.MultiplyBy(blockRefExtents.X * 0.1));
                Point3d viewportMin = viewport.GeometricExtents.MinPoint.Add(Vector3d.YAxis.MultiplyBy(viewport.Height));
                northArrowBlockReference.TransformBy(Matrix3d.Displacement(northArrowPosition.GetVectorTo(viewportMin)));
                #endregion
            }
        }

        /// <summary>
        /// Loads the named block from the north arrow library drawing into the target database; a
        /// missing file or block leaves the target unchanged.
        /// </summary>
        private static void LoadNorthArrowBlockDefinition(string northArrowBlockName, Database targetDatabase)
        {
            var filePath = SheetGenerator.GetNorthArrowBlockDefinitionsDrawing();
            LoadBlockDefinition(northArrowBlockName, targetDatabase, filePath);
        }

        /// <summary>
        /// Reads the drawing into a side database and clones the block definition over. Read and
        /// clone errors are swallowed, so callers re-read their definitions afterwards to see what
        /// arrived.
        /// </summary>
        private static void LoadBlockDefinition(string blockName, Database targetDatabase, string filePath)
        {
            if (File.Exists(filePath))
            {
                using (Database externalFileDatabase = new Database(false, true))
                {
                    try
                    {
                        // Opened for shared read, so a drawing that is open elsewhere can still be
                        // read.
                        externalFileDatabase.ReadDwgFile(filePath, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);
                        LoadBlockDefinition(SheetGenerator.GetBlockDefinition(externalFileDatabase, blockName), targetDatabase, externalFileDatabase);
                    }
                    catch { }
                }
            }
        }

        private static void LoadBlockDefinition(AutoCADBlockDefinition blockDefinitionSource, Database targetDatabase, Database externalFileDatabase)
        {
            try
            {
                if (blockDefinitionSource != null)
                {
                    using (Transaction transaction = externalFileDatabase.TransactionManager.StartTransaction())
                    {
                        IdMapping mapping = new IdMapping();
                        ObjectIdCollection ids = new ObjectIdCollection { blockDefinitionSource.Id };
                        // DuplicateRecordCloning.Ignore keeps any same-named definition already in
                        // the target, so an existing block is not replaced.
                        externalFileDatabase.WblockCloneObjects(ids, targetDatabase.BlockTableId, mapping, DuplicateRecordCloning.Ignore, false);
                        transaction.Commit();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Set the position of the viewport within the layout.
        /// If the viewports are listed in order of increasing distance space to be divided amongst them equally vertically.
        /// </summary>
        /// <param name="viewport"></param>
        /// <param name="layout"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        private static void SetViewportPositionInLayout(Viewport viewport, Layout layout, int index, int count)
        {
            // Splits the layout limits into count bands stacked from the top, with a 1-unit margin
            // overall and half a unit between bands. With limits 0..36 by 0..24 and count 2, the
            // width is 35 and each height is (23 - 0.5) / 2 = 11.25, with band 0 centred at (18,
            // 17.875) and band 1 at (18, 6.125).
            Point2d minimum = layout.Limits.MinPoint;
            Point2d maximum = layout.Limits.MaxPoint;
            Point2d center = minimum.Add(maximum.GetAsVector()).DivideBy(2d);

            const double space = 1.0; // viewport spacing

            viewport.Width = maximum.X - minimum.X - space;

            double totalSpaceForViewports = maximum.Y - minimum.Y - space;
            viewport.Height = (totalSpaceForViewports - ((count - 1) * (space / 2d))) / count;

            double y = maximum.Y - space/2d - index * (viewport.Height + space / 2d);
            viewport.CenterPoint = new Point3d(center.X, y - viewport.Height / 2d, 0);
        }

        /// <summary>
        /// Set the position and size of a viewport in layout to match the geometry
        /// </summary>
        /// <param name="viewport"></param>
        /// <param name="extents"></param>
        private static void SetViewportPositionInLayout(Viewport viewport, Extents3d extents)
        {
            // Matches the viewport to the block's extents: width and height come from the box, and
            // the centre is its midpoint.
            viewport.Width = extents.MaxPoint.X - extents.MinPoint.X;
            viewport.Height = extents.MaxPoint.Y - extents.MinPoint.Y;
            viewport.CenterPoint = extents.MinPoint.Add(extents.MaxPoint.GetAsVector()).DivideBy(2);
        }

        /// <summary>
        /// Set the position and size of a viewport in layout to match the geometry
        /// </summary>
        /// <param name="viewport"></param>
        /// <param name="viewportGeometry"></param>
        private static void SetViewportPositionInLayout(Viewport viewport, ViewportGeometry viewportGeometry)
        {
            // The reverse of the bounds written in UpdateSiteLayout, so a viewport returns to
            // where it was at its last update.
            viewport.CenterPoint = new Point3d((viewportGeometry.MinX + viewportGeometry.MaxX) / 2d, (viewportGeometry.MinY + viewportGeometry.MaxY) / 2d, 0);
            viewport.Width = viewportGeometry.MaxX - viewportGeometry.MinX;
            viewport.Height = viewportGeometry.MaxY - viewportGeometry.MinY;
        }

        /// <summary>
        /// Carries model geometry around the print-area block onto the viewport. It first moves the
        /// block centre onto the viewport centre, then rotates about that centre to undo the
        /// block's rotation, then scales by CustomScale times the owner database scale.
        /// PreMultiplyBy applies each new matrix after the earlier ones; a block turned 30° gives a
        /// -30° turn here.
        /// </summary>
        private static Matrix3d GetPrintAreaBlockToViewportTransform(Viewport viewport, BlockReference printAreaBlockReference, Matrix3d printAreaBlockReferenceOwnerDatabaseTransform)
        {
            Point3d originalBlockCenter = printAreaBlockReference.GeometricExtents.MinPoint.Add(printAreaBlockReference.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
            Matrix3d centerBlockAtCorrectPosition = Matrix3d.Displacement(originalBlockCenter.GetVectorTo(viewport.CenterPoint));
            centerBlockAtCorrectPosition = centerBlockAtCorrectPosition.PreMultiplyBy(Matrix3d.Rotation(-GetTransformRotation(printAreaBlockReference.BlockTransform), Vector3d.ZAxis, viewport.CenterPoint).Inverse());
            return centerBlockAtCorrectPosition.PreMultiplyBy(Matrix3d.Scaling(viewport.CustomScale * printAreaBlockReferenceOwnerDatabaseTransform.GetScale() * PaperSpacePrintAreaBlockScale, viewport.CenterPoint));
        }

        private static void SetViewportViewSettings(Viewport viewport, BlockReference printAreaBlockReference, Matrix3d ownerDatabaseTransform)
        {
            viewport.ViewDirection = Vector3d.ZAxis;

            Matrix3d printAreaBlockTransformInPaperSpace = printAreaBlockReference.BlockTransform.PreMultiplyBy(ownerDatabaseTransform);
            // GetTransformRotation returns the negative of the block's rotation, so a block turned
            // 30° gives a twist of -30°.
            viewport.TwistAngle = GetTransformRotation(printAreaBlockTransformInPaperSpace);

            using (BlockReference printAreaBlockReferenceAtOrigin = printAreaBlockReference.Clone() as BlockReference)
            {
                // The clone is moved back by the inverse block transform, so its extents are
                // measured in the block's own unrotated, unscaled frame.
                printAreaBlockReferenceAtOrigin.TransformBy(printAreaBlockReference.BlockTransform.Inverse());
                double scale = printAreaBlockTransformInPaperSpace.GetScale();
                Point2d extents = SheetGenerator.GetBlockReferenceExtents(printAreaBlockReferenceAtOrigin);
                double rectangleAspect = viewport.Height / viewport.Width;
                double extentsAspect = extents.Y / extents.X;
                // Fits whichever side is tighter. A block taller than the viewport shape sets
                // ViewHeight to its height; otherwise the height is raised until the block's width
                // fits. A 10 by 5 viewport and a 200 by 50 block give 0.5 / 0.25 * 50 = 100, which
                // is 200 wide at the viewport's shape.
                if (extentsAspect > rectangleAspect)
                {
                    viewport.ViewHeight = extents.Y;
                }
                else
                {
                    viewport.ViewHeight = rectangleAspect / extentsAspect * extents.Y;
                }
                // Scaled by the combined transform's scale, so a block inserted at scale 2 is
                // shown at double the view height.
                viewport.ViewHeight *= scale * PaperSpacePrintAreaBlockScale;
            }

            Point3d blockReferenceCenter = printAreaBlockReference.GeometricExtents.MinPoint.Add(printAreaBlockReference.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
            // The block centre, expressed in the owner database's coordinates, becomes the view
            // target.
            Point3d viewTarget = blockReferenceCenter.TransformBy(ownerDatabaseTransform);

            viewport.ViewTarget = viewTarget;

            // readjust the center point to where we actually want it
            AdjustViewportCenterPoint(viewport, viewTarget);
        }

        /// <summary>
        /// Returns the angle of the transformed X axis with its sign reversed, in the range (-π,
        /// π]. An axis turned to (0, 1) gives -π/2, one turned to (0, -1) gives π/2, and an
        /// unturned axis gives 0.
        /// </summary>
        private static double GetTransformRotation(Matrix3d transform)
        {
            Vector3d vector = Vector3d.XAxis.TransformBy(transform);
            if (vector.Y > 0)
            {
                return -vector.GetAngleTo(Vector3d.XAxis);
            }
            else
            {
                return vector.GetAngleTo(Vector3d.XAxis);
            }
        }

        /// <summary>
        /// Ensures that the view center of the viewport is centered on the block
        /// </summary>
        /// <param name="viewport"></param>
        /// <param name="blockCenter"></param>
        private static void AdjustViewportCenterPoint(Viewport viewport, Point3d blockCenter)
        {
            // Each pass maps the block centre into the viewport's paper frame, pushes it by its
            // offset from the viewport's own centre, and maps it back as the new ViewTarget. The
            // transform is rebuilt every pass because it changes with ViewTarget, and the loop
            // runs three fixed passes with no convergence test.
            for (int i=0; i< 3; i++)
            {
                var extents = viewport.GeometricExtents;
                Point3d viewportCenter = extents.MinPoint.Add(extents.MaxPoint.GetAsVector()).DivideBy(2);
                var transform = viewport.DCS2WCS() * viewport.PSDCS2DCS();

                Point3d blockCenterPointInViewportCoordinates = blockCenter.TransformBy(transform.Inverse());
                Point3d adjustedBlockCenter = blockCenterPointInViewportCoordinates.TransformBy(Matrix3d.Displacement(viewportCenter.GetVectorTo(blockCenterPointInViewportCoordinates)));

                viewport.ViewTarget = adjustedBlockCenter.TransformBy(transform);
            }
        }

        /// <summary>
        /// Works out one path per output drawing. Each name comes from DrawingNameTemplate, filled
        /// with the plan group, template layout, source name, drawing number and the range text of
        /// the drawing's first viewshape, and is placed in the sheet set's new-sheet folder. Any
        /// failure inside the try is reported and yields null.
        /// </summary>
        private List<string> GetDrawingPaths(List<SheetGeneratorSitePolyline> viewshapes, CreateLayoutsSiteSettings settings, bool isCurrentDwg = false)
        {
            int numberOfViewshapesPerLayout = 1;
            // The count is the viewshapes divided by NumberOfLayoutsPerDrawing, rounded up, so 7
            // viewshapes at 3 per drawing give 3 paths. With one viewshape per layout the inner
            // rounding changes nothing. A NumberOfLayoutsPerDrawing of zero makes RoundUp divide
            // by zero here, outside the try.
            int numberOfLayoutsNeeded = RoundUp(RoundUp(viewshapes.Count, numberOfViewshapesPerLayout), settings.NumberOfLayoutsPerDrawing);
            string baseName = Path.GetFileNameWithoutExtension(Document.Name);
            string extension = "dwg";

            var drawingPaths = new List<string>();

            try
            {
                string storageLocation = string.Empty;
                if (!isCurrentDwg)
                {
                    // Only the file-based flow asks the sheet set where new sheets go; the
                    // current-drawing flow uses the drawing's own name.
                    storageLocation = GetSheetSetStorageLocation(SiteSettings.SheetSetFileToUse);
                }

                for (int d = 0; d < numberOfLayoutsNeeded; d++)
                {
                    string drawingPath = string.Empty;
                    string drawingName = baseName;
                    if (isCurrentDwg)
                    {
                        drawingPath = Document.Name;
                    }
                    else
                    {
                        // The first viewshape of drawing d sits at index d *
                        // NumberOfLayoutsPerDrawing, so at 3 per drawing, drawings 0, 1 and 2 take
                        // their range text from viewshapes 0, 3 and 6.
                        string drawingNameTemplate = GetNameFromTemplate(settings.DrawingNameTemplate, settings.PlanGroup, settings.LayoutName, baseName, (d + 1).ToString(), viewshapes[d * settings.NumberOfLayoutsPerDrawing * numberOfViewshapesPerLayout].RangeDisplayString);
                        drawingPath = SheetGenerator.GetUniqueFileName(storageLocation, drawingPaths, drawingNameTemplate, extension);
                    }
                    drawingPaths.Add(drawingPath);
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "generating drawing paths");
                return null;
            }
            return drawingPaths;
        }

        /// <summary>
        /// Integer division rounded up for positive values: 7 and 3 give 3, and 6 and 3 give 2.
        /// </summary>
        private static int RoundUp(int numerator, int denominator)
        {
            return (numerator % denominator) != 0 ? numerator / denominator + 1 : numerator / denominator;
        }

        /// <summary>
        /// Updates existing layouts of the current drawing in one transaction. The layouts are
        /// matched to the sheet set, renumbered and renamed, then each is refilled by
        /// UpdateSiteLayout. An empty sheetSetFile means the configured sheet set, and on success
        /// that sheet set is loaded unless isCurrentDwg is set.
        /// </summary>
        internal ProcessResult UpdateSiteLayouts(List<AutoCADLayoutBase> layoutsToUpdate, PlanGroup selectedPlanGroup, bool isCurrentDwg = false, string sheetSetFile = "")
        {
            if (!Update)
            {
                throw new InvalidOperationException("The specified settings are intended for creation only.");
            }

            ShowProgress(1);
            // The editor is given to the result here; the create flows build their results without
            // it.
            var result = new ProcessResult(true, Document.Editor);

            try
            {
                DocumentData documentData = GetRequiredModelObjectsForSiteLayouts(Document, Document.Name, selectedPlanGroup);
                // Names of the site layouts already in the drawing, kept out of the way when new
                // names are built from the template.
                var existingLayoutNames = GetSiteLayouts(Document.Database, SiteSettings.PlanPrintAreaBlockName, SiteSettings.PlanViewshapeLayer, selectedPlanGroup).Select((l) => { return l.Name; }).ToList();
                using (Document.LockDocument())
                using (Transaction transaction = Document.TransactionManager.StartTransaction())
                {
                    // determine layouts to update
                    List<SiteLayoutReference> layoutReferences = GetSiteLayoutReferences(layoutsToUpdate, documentData.LayoutCreateableSiteViewshapePolylines, selectedPlanGroup, "");

                    if (string.IsNullOrWhiteSpace(sheetSetFile))
                    {
                        SiteSettings.SheetSetFileToUse = SiteSettings.SheetSetFile;
                    }
                    else
                    {
                        SiteSettings.SheetSetFileToUse = sheetSetFile;
                    }

                    // Numbers are read before the sheet-set update writes them back.
                    // ApplyMatchlineSettings must come after that update because the update
                    // relinks every neighbour.
                    UpdateLayoutNumbersFromSheetSet(layoutReferences, existingLayoutNames);
                    UpdateLayoutsInSheetSetAndGetIds(layoutReferences, existingLayoutNames);

                    ApplyMatchlineSettings(layoutReferences);

                    int d = 0;
                    foreach (SiteLayoutReference layoutReference in layoutReferences)
                    {
                        result.AddMessage(MessageType.Information, string.Format("Updating layout {0}:", layoutReference.Name));
                        List<SheetGeneratorSitePolyline> viewshapePolylines = layoutReference.GetViewshapePolylinesGrid(documentData.LayoutCreateableSiteViewshapePolylines);

                        result.AddMessage(MessageType.Information, "Updating viewports:", 1);
                        // Here matchlines are sought against every createable viewshape in the
                        // drawing, not against a user selection.
                        UpdateSiteLayout(transaction, documentData, layoutReference, viewshapePolylines, layoutReference.SheetSetId, result, selectedPlanGroup, documentData.LayoutCreateableSiteViewshapePolylines, layoutReferences);
                        // Integer progress from 10 to 90 in equal steps; four layouts give 30, 50,
                        // 70 and 90.
                        ShowProgress(10 + (80 * ++d / layoutReferences.Count));
                    }

                    // An exception before this point leaves the drawing's changes uncommitted,
                    // although the sheet set has already been saved by then.
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (ex is IntentionalException)
                {
                    Common.ShowError(ex.Message, true);
                }
                else
                {
                    Common.ShowException(ex, "updating layouts");
                }
                result.Success = false;
                result.AddMessage(MessageType.Error, "Failed to complete the command - " + ex.Message);
            }

            if (result.Success)
            {
                if (!isCurrentDwg)
                {
                    DisplaySheetSet(SiteSettings.SheetSetFileToUse);
                }
                result.AddMessage(MessageType.Success, "Sheet set loaded.");
                result.AddMessage(MessageType.Success, "Command completed successfully.");

            }
            ShowProgress(100);

            return result;
        }

        /// <summary>
        /// Performs the same update as UpdateSiteLayouts for layouts spread across drawings. The
        /// tuples are grouped by drawing path, and each drawing is opened, made current, updated in
        /// one transaction, then saved and closed before the next. A failure stops the loop at that
        /// drawing, and drawings already saved keep their changes.
        /// </summary>
        internal ProcessResult UpdateSiteLayoutsInDST(List<Tuple<string, AutoCADLayoutBase>> tuples, PlanGroup selectedPlanGroup, bool isCurrentDwg = false, string sheetSetFile = "")
        {
            if (!Update)
            {
                throw new InvalidOperationException("The specified settings are intended for creation only.");
            }

            ShowProgress(1);
            var result = new ProcessResult(true, Document.Editor);

            try
            {
                foreach (var group in tuples.GroupBy((item) => { return item.Item1; }).ToList())
                {
                    // Only the layouts being updated are used as names to avoid, unlike the
                    // current-drawing update, which uses every site layout it finds.
                    var layoutsToUpdate = group.Select((i) => { return i.Item2.Name; }).ToList();
                    Document document = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(group.Key, false);
                    // LayoutManager.Current works on the active document, so each opened drawing
                    // is made current before its layouts are touched.
                    Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.CurrentDocument = document;
                    DocumentData documentData = GetRequiredModelObjectsForSiteLayouts(document, group.Key, selectedPlanGroup);
                    using (document.LockDocument())
                    using (Transaction transaction = document.TransactionManager.StartTransaction())
                    {
                        // determine layouts to update
                        List<SiteLayoutReference> layoutReferences = GetSiteLayoutReferences(group.Select((i)=> { return i.Item2; }).ToList(), documentData.LayoutCreateableSiteViewshapePolylines, selectedPlanGroup, group.Key);

                        if (string.IsNullOrWhiteSpace(sheetSetFile))
                        {
                            SiteSettings.SheetSetFileToUse = SiteSettings.SheetSetFile;
                        }
                        else
                        {
                            SiteSettings.SheetSetFileToUse = sheetSetFile;
                        }

                        // Numbers and names are read before the sheet set is written, and
                        // matchline settings are applied after it, in the same order as the
                        // current-drawing update.
                        UpdateLayoutNumbersFromSheetSet(layoutReferences, layoutsToUpdate);
                        UpdateLayoutsInSheetSetAndGetIds(layoutReferences, layoutsToUpdate);

                        ApplyMatchlineSettings(layoutReferences);

                        int d = 0;
                        foreach (SiteLayoutReference layoutReference in layoutReferences)
                        {
                            result.AddMessage(MessageType.Information, string.Format("Updating layout {0}:", layoutReference.Name));
                            List<SheetGeneratorSitePolyline> viewshapePolylines = layoutReference.GetViewshapePolylinesGrid(documentData.LayoutCreateableSiteViewshapePolylines);

                            result.AddMessage(MessageType.Information, "Updating viewports:", 1);
                            UpdateSiteLayout(transaction, documentData, layoutReference, viewshapePolylines, layoutReference.SheetSetId, result, selectedPlanGroup, documentData.LayoutCreateableSiteViewshapePolylines, layoutReferences);
                            ShowProgress(10 + (80 * ++d / layoutReferences.Count));
                        }

                        transaction.Commit();
                    }
                    // Saved to the path it was opened from and closed.
                    document.CloseAndSave(group.Key);
                }
            }
            catch (Exception ex)
            {
                if (ex is IntentionalException)
                {
                    Common.ShowError(ex.Message, true);
                }
                else
                {
                    Common.ShowException(ex, "updating layouts");
                }
                result.Success = false;
                result.AddMessage(MessageType.Error, "Failed to complete the command - " + ex.Message);
            }

            if (result.Success)
            {
                if (!isCurrentDwg)
                {
                    DisplaySheetSet(SiteSettings.SheetSetFileToUse);
                }
                result.AddMessage(MessageType.Success, "Sheet set loaded.");
                result.AddMessage(MessageType.Success, "Command completed successfully.");

            }
            ShowProgress(100);

            return result;
        }

        #region layouts
        /// <summary>
        /// Lists every paper layout with the label of its viewshape. For each tagged viewport, it
        /// follows the stored handle to a model viewshape and reads the first attribute of that
        /// viewshape's linked block. When several viewports carry labels, the last one read wins; a
        /// layout without a label gets an empty one, and the distance and station ranges are left
        /// at their defaults.
        /// </summary>
        internal static List<AutoCADLayout> GetSiteLayouts(Database database, string planPrintAreaBlockName, string planViewshapeLayer, PlanGroup planGroup)
        {
            var result = new List<AutoCADLayout>();
            var blocks = SheetGenerator.GetSheetGeneratorSiteBlockReferences(database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, planPrintAreaBlockName, planGroup).ToList();

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                var viewportPolylines = SheetGenerator.GetSheetGeneratorSitePolylines(database, SheetGeneratorEntityType.ModelViewshape, ObjectHostStatus.All, planGroup);
                foreach (DBDictionaryEntry entry in GetLayouts(database, transaction))
                {
                    // Model space appears in the layout dictionary under 'Model' and is skipped.
                    if (!entry.Key.Equals("Model"))
                    {
                        ClosedRange distanceRange = new ClosedRange();
                        ClosedRange stationRange = new ClosedRange();
                        string measurementLabel = string.Empty;
                        string sitePartLabel = string.Empty;

                        using (Layout layout = transaction.GetObject(entry.Value, OpenMode.ForRead) as Layout)
                        using (var layoutBlockTableRecord = transaction.GetObject(layout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord)
                        {
                            #region (method) get the matchline numbers
                            foreach (var viewportId in GetLayoutExistingViewports(transaction, layoutBlockTableRecord))
                            {
                                SheetGeneratorSiteEntityData entityData = SheetGenerator.ReadSheetGeneratorSiteEntityData(viewportId, database, transaction);
                                if (entityData != null)
                                {
                                    string label = string.Empty;
                                    // Matched on handle value, because the viewport's entity data
                                    // stores only the related handle.
                                    var viewportPolyline = viewportPolylines.FirstOrDefault((v) => { return v.Id.Handle.Value == entityData.RelatedEntityHandle; });
                                    if (viewportPolyline != null)
                                    {
                                        using (BlockReference reference = transaction.GetObject(viewportPolyline.RelatedEntityId, OpenMode.ForRead) as BlockReference)
                                        {
                                            if (reference != null && reference.AttributeCollection.Count > 0)
                                            {
                                                label = (transaction.GetObject(reference.AttributeCollection[0], OpenMode.ForRead) as AttributeReference as DBText).TextString;
                                            }
                                        }                                        
                                    }
                                    else
                                    {
                                        SheetGenerator.ReadSheetGeneratorViewportGeometry(viewportId, database, transaction);
                                    }

                                    if (!string.IsNullOrEmpty(label))
                                    {
                                        measurementLabel = label;
                                    }
                                }
                            }
                            #endregion
                        }

                        result.Add(new AutoCADLayout(entry.Key, distanceRange, measurementLabel, stationRange, sitePartLabel));
                    }
                }
                transaction.Commit();
            }

            return result.OrderBy((l) => { return l.DistanceRange.Mid; }).ToList();
        }

        /// <summary>
        /// Looks only at the layout named layoutName, compared case-sensitively, and returns it
        /// with the first nonblank viewshape label found on its viewports. Returns null when the
        /// layout is missing or carries no label.
        /// </summary>
        internal static AutoCADLayout GetSiteLayoutsFromDST(string layoutName, Database database, string planPrintAreaBlockName, string planViewshapeLayer, PlanGroup planGroup)
        {
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                var viewportPolylines = SheetGenerator.GetSheetGeneratorSitePolylines(database, SheetGeneratorEntityType.ModelViewshape, ObjectHostStatus.All, planGroup);
                foreach (DBDictionaryEntry entry in GetLayouts(database, transaction))
                {
                    if (!entry.Key.Equals("Model"))
                    {
                        ClosedRange distanceRange = new ClosedRange();
                        ClosedRange stationRange = new ClosedRange();
                        string measurementLabel = string.Empty;
                        string sitePartLabel = string.Empty;

                        using (Layout layout = transaction.GetObject(entry.Value, OpenMode.ForRead) as Layout)
                        {
                            if (!layout.LayoutName.Equals(layoutName)) continue;
                           
                            using (var layoutBlockTableRecord = transaction.GetObject(layout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord)
                            {
                                #region (method) get the matchline numbers
                                foreach (var viewportId in GetLayoutExistingViewports(transaction, layoutBlockTableRecord))
                                {
                                    SheetGeneratorSiteEntityData entityData = SheetGenerator.ReadSheetGeneratorSiteEntityData(viewportId, database, transaction);
                                    if (entityData != null)
                                    {
                                        string label = string.Empty;
                                        var viewportPolyline = viewportPolylines.FirstOrDefault((v) => { return v.Id.Handle.Value == entityData.RelatedEntityHandle; });
                                        if (viewportPolyline != null)
                                        {
                                            using (BlockReference reference = transaction.GetObject(viewportPolyline.RelatedEntityId, OpenMode.ForRead) as BlockReference)
                                            {
                                                if (reference != null && reference.AttributeCollection.Count > 0)
                                                {
                                                    label = (transaction.GetObject(reference.AttributeCollection[0], OpenMode.ForRead) as AttributeReference as DBText).TextString;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            SheetGenerator.ReadSheetGeneratorViewportGeometry(viewportId, database, transaction);
                                        }

                                        if (!string.IsNullOrEmpty(label))
                                        {
                                            measurementLabel = label;
                                            // Returning here disposes the transaction without
                                            // Commit, which loses nothing because it was only read
                                            // from.
                                            return new AutoCADLayout(entry.Key, distanceRange, measurementLabel, stationRange, sitePartLabel);
                                        }
                                    }
                                }
                                #endregion
                            }
                        }                       
                    }
                }

                transaction.Commit();
            }
            return null;
        }


        /// <summary>
        /// Get the id of the layout with the specified name
        /// </summary>
        /// <param name="database"></param>
        /// <param name="layoutName"></param>
        /// <returns></returns>
        internal static ObjectId GetLayoutId(Database database, string layoutName)
        {
            // Scans the layout dictionary with a case-insensitive match, so 'sheet 1' finds 'Sheet
            // 1'; returns ObjectId.Null when nothing matches.
            ObjectId result = ObjectId.Null;

            // Opens its own transaction, which nests inside any transaction the caller already has
            // open.
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (DBDictionaryEntry entry in GetLayouts(database, transaction))
                {
                    if (string.Equals(entry.Key, layoutName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        result = entry.Value;
                        break;
                    }
                }
                transaction.Commit();
            }

            return result;
        }

        private static DBDictionary GetLayouts(Database database, Transaction transaction)
        {
            return transaction.GetObject(database.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary;
        }

        #endregion

        #region name generation
        /// <summary>
        /// Perform text substitution based on the given template
        /// </summary>
        /// <param name="template"></param>
        /// <param name="planGroupName"></param>
        /// <param name="layoutName"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        internal static string GetNameFromTemplate(string template, string planGroupName, string layoutName, string drawingName, string number, string printAreaBlockSheetNumber)
        {
            // Placeholders are replaced in a fixed order, with <Number> last:
            // '<DrawingName>-<Number>' with drawing 'Site' and number '3' gives 'Site-3'. A value
            // that contains a placeholder handled later is replaced again, for example a plan
            // group name containing '<Number>'.
            return template.Replace(Auto_PlanGroupName, planGroupName).Replace(Auto_LayoutName, layoutName).Replace(Auto_DrawingName, drawingName).Replace(Auto_PrintAreaBlockSheetNumber, printAreaBlockSheetNumber).Replace(Auto_Number, number);
        }

        /// <summary>
        /// Determines whether the specified file name template is valid for file naming
        /// </summary>
        /// <param name="fileNameTemplate"></param>
        /// <returns></returns>
        internal static bool IsFileNameTemplateValid(string fileNameTemplate, bool allowLayoutNameComponent)
        {
            // Fills each placeholder with a single letter. When layout names are not allowed,
            // <LayoutName> stays in the text, so '<LayoutName>_A' keeps its '<' and '>' and fails
            // the check below.
            string fileName = GetNameFromTemplate(fileNameTemplate, "a", allowLayoutNameComponent ? "l" : Auto_LayoutName, "d", "1", "p");
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return false;
            }
            else
            {
                foreach(char invalidChar in Path.GetInvalidFileNameChars())
                {
                    // An empty or blank result fails, and so does one containing any character
                    // from Path.GetInvalidFileNameChars.
                    if (string.IsNullOrWhiteSpace(fileName) || fileName.Contains(invalidChar))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region sheets and sheet sets
        /// <summary>
        /// Load the sheet set into the sheet set manager
        /// </summary>
        private void DisplaySheetSet(string sheetSetFilePath)
        {
            // Queues the dash form of the open-sheet-set command, then the path followed by a
            // newline. Both run on the command line after the current command finishes, in the
            // order sent.
            Document.SendStringToExecute("-opensheetset ", true, false, false);
            Document.SendStringToExecute(sheetSetFilePath + "\n", true, false, false);
        }

        #region get sheet set objects
        /// <summary>
        /// Opens the sheet set file through a new sheet set manager and returns the manager,
        /// database and sheet set. The caller must close the database through the same manager.
        /// </summary>
        private static void GetSheetSetObjects(string sheetSetFilePath, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase sheetSetDb, out AcSmSheetSet sheetSet)
        {
            sheetSetManager = new AcSmSheetSetMgr();
            sheetSetDb = sheetSetManager.OpenDatabase(sheetSetFilePath, false);
            sheetSet = sheetSetDb.GetSheetSet();
        }
        #endregion

        private static List<string> GetSheetIds(AcSmSheetSet sheetSet)
        {
            List<string> result = new List<string>() { sheetSet.GetObjectId().GetHandle() };
            result.AddRange(GetAllSheets(sheetSet).Select((s) => { return s.GetObjectId().GetHandle(); }));
            return result;
        }

        private static string GetSheetId(IAcSmComponent comp)
        {
            return comp.GetObjectId().GetHandle();
        }

        /// <summary>
        /// Lazily enumerates the sheets depth first, so sheets inside a subset appear where that
        /// subset stands in the list.
        /// </summary>
        private static IEnumerable<AcSmSheet> GetAllSheets(IAcSmSheetSet sheetSet)
        {
            return GetAllSheetsRecursive(sheetSet.GetSheetEnumerator());
        }

        private static IEnumerable<AcSmSheet> GetAllSheetsRecursive(IAcSmEnumComponent enumerator)
        {
            // Enumeration of a list ends at the first component that is neither a sheet nor a
            // subset.
            for (IAcSmComponent next = enumerator.Next(); next != null; next = enumerator.Next())
            {
                if (next is AcSmSheet sheet)
                {
                    yield return sheet;
                    continue;
                }

                if (next is AcSmSubset subset)
                {
                    foreach (AcSmSheet subsetSheet in GetAllSheetsRecursive(((IAcSmSubset)subset).GetSheetEnumerator()))
                    {
                        yield return subsetSheet;
                    }
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// Writes every reference into the sheet set under a database lock, then walks all sheets
        /// in sheet-set order. Each matched reference gets the sheet-set id, its own sheet info and
        /// its neighbours. Neighbours are the previous and next matched sheets, skipping unrelated
        /// ones, so sheets A, X and B with X unmatched link A and B directly.
        /// </summary>
        private void UpdateLayoutsInSheetSetAndGetIds(List<SiteLayoutReference> layoutReferences, List<string> existingLayoutNames)
        {
            GetSheetSetObjects(SiteSettings.SheetSetFileToUse, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase sheetSetDb, out AcSmSheetSet sheetSet);

            try
            {
                try
                {
                    sheetSetDb.LockDb(sheetSetDb);
                    foreach (SiteLayoutReference layoutReference in layoutReferences)
                    {
                        UpdateLayoutInSheetSet(layoutReference, existingLayoutNames, sheetSetManager, sheetSetDb, sheetSet);
                    }
                }
                finally
                {
                    // UnlockDb with true commits the sheet changes before the sheets are read
                    // back.
                    sheetSetDb.UnlockDb(sheetSetDb, true);
                }

                SiteLayoutReference previousLayoutReference = null;
                AdjacentSheetInfo previousSheet = null;
                foreach (AcSmSheet sheet in GetAllSheets(sheetSet))
                {
                    AcSmAcDbLayoutReference layoutref = sheet.GetLayout();
                    // IsMatch accepts either the original or the updated layout name, so renamed
                    // sheets still find their reference.
                    SiteLayoutReference siteLayoutReference = layoutReferences.FirstOrDefault((lr) => { return IsMatch(sheet, lr); });
                    AdjacentSheetInfo sheetInfo = new AdjacentSheetInfo(sheet.GetObjectId().GetHandle(), layoutref.GetFileName(), layoutref.GetName());
                    if (siteLayoutReference != null)
                    {
                        siteLayoutReference.SheetSetId = sheetSet.GetObjectId().GetHandle();
                        // Links are cleared first so a reference keeps no neighbour from an
                        // earlier run; the first matched sheet ends with a null previous link.
                        siteLayoutReference.PreviousSheetInfo = null;
                        siteLayoutReference.SheetInfo = sheetInfo;
                        siteLayoutReference.NextSheetInfo = null;
                        if (previousSheet != null)
                        {
                            siteLayoutReference.PreviousSheetInfo = previousSheet;
                            previousLayoutReference.NextSheetInfo = sheetInfo;
                        }
                        previousLayoutReference = siteLayoutReference;
                        previousSheet = sheetInfo;
                    }
                }
            }
            finally
            {
                // The sheet set database is closed through its manager whether or not the work
                // succeeded.
                sheetSetManager.Close(sheetSetDb);
            }
        }

        internal static List<Tuple<string, AutoCADLayout>> GetLayoutsInSheetSet(string sheetSetFile, string planPrintAreaBlockName, string planViewshapeLayer, PlanGroup selectedPlanGroup)
        {
            return GetLayoutsInSheetSets(sheetSetFile, planPrintAreaBlockName, planViewshapeLayer, selectedPlanGroup);
        }

        /// <summary>
        /// Collects, for each drawing the sheet set references, its site layouts that have a
        /// nonblank PrimaryStationRangeDisplay, paired with the drawing path. Each drawing is read
        /// into a side database. A drawing already in the result is not scanned again, and one that
        /// cannot be read is skipped.
        /// </summary>
        private static List<Tuple<string, AutoCADLayout>> GetLayoutsInSheetSets(string sheetSetFile, string planPrintAreaBlockName, string planViewshapeLayer, PlanGroup selectedPlanGroup)
        {
            List<Tuple<string, AutoCADLayout>> result = new List<Tuple<string, AutoCADLayout>>();
            GetSheetSetObjects(sheetSetFile, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase sheetSetDb, out AcSmSheetSet sheetSet);

            try
            {
                foreach (AcSmSheet sheet in GetAllSheets(sheetSet))
                {
                    AcSmAcDbLayoutReference layoutref = sheet.GetLayout();
                    string fileName = layoutref.GetFileName();

                    using (Database externalFileDatabase = new Database(false, true))
                    {
                        try
                        {
                            externalFileDatabase.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);
                            if (!result.Exists(new Predicate<Tuple<string, AutoCADLayout>>((i) => { return i.Item1.Equals(fileName); })))
                            {
                                var layouts = GetSiteLayouts(externalFileDatabase, planPrintAreaBlockName, planViewshapeLayer, selectedPlanGroup);
                                if (layouts != null && layouts.Count > 0)
                                {
                                    foreach (var l in layouts)
                                    {
                                        if (!string.IsNullOrWhiteSpace(l.PrimaryStationRangeDisplay))
                                        {
                                            result.Add(new Tuple<string, AutoCADLayout>(fileName, l));
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
            }
            finally
            { 
                sheetSetManager.Close(sheetSetDb);
            }

            return result;
        }

        /// <summary>
        /// Removes every sheet that matches one of the references, under a database lock that is
        /// committed and released in finally; the sheet set file itself remains.
        /// </summary>
        private void DeleteSheetSet(List<SiteLayoutReference> siteLayouts)
        {
            GetSheetSetObjects(SiteSettings.SheetSetFileToUse, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase sheetSetDb, out AcSmSheetSet sheetSet);

            try
            {
                sheetSetDb.LockDb(sheetSetDb);
                foreach (SiteLayoutReference layoutReference in siteLayouts)
                {
                    AcSmSheet existingSheet = GetSheetInSheetSet(layoutReference, sheetSet);
                    if (existingSheet != null)
                    {
                        sheetSet.RemoveSheet(existingSheet);
                    }
                }
            }
            finally
            {
                sheetSetDb.UnlockDb(sheetSetDb, true);
                sheetSetManager.Close(sheetSetDb);
            }
        }

        /// <summary>
        /// A sheet matches when its layout's drawing path equals the reference's DrawingPath and
        /// its layout name equals either Name or UpdatedName, all ignoring case.
        /// </summary>
        private static bool IsMatch(AcSmSheet sheet, SiteLayoutReference layout)
        {
            AcSmAcDbLayoutReference layoutref = (sheet as AcSmSheet).GetLayout();
            string name = layoutref.GetName();
            string fileName = layoutref.GetFileName();

            return string.Equals(layout.DrawingPath, fileName, StringComparison.InvariantCultureIgnoreCase) && (string.Equals(layout.Name, name, StringComparison.InvariantCultureIgnoreCase) || string.Equals(layout.UpdatedName, name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Adds a sheet for a reference the sheet set lacks; for an existing sheet, it takes over
        /// that sheet's number and rebuilds the reference's name. It then writes name, number,
        /// title, description and layout name from the reference, and must run inside a locked
        /// sheet set database.
        /// </summary>
        private void UpdateLayoutInSheetSet(SiteLayoutReference layoutReference, List<string> existingLayoutNames, AcSmSheetSetMgr sheetSetManager, AcSmDatabase sheetSetDb, AcSmSheetSet sheetSet)
        {
            AcSmSheet existingSheet = GetSheetInSheetSet(layoutReference, sheetSet);
            if (existingSheet == null)
            {
                AcSmAcDbLayoutReference layoutref = new AcSmAcDbLayoutReference();
                layoutref.InitNew(sheetSetDb);
                // A new sheet points at the drawing path and the layout's current Name; SetName
                // below switches the layout reference to UpdatedName.
                layoutref.SetFileName(layoutReference.DrawingPath);
                layoutref.SetName(layoutReference.Name);
                existingSheet = sheetSet.ImportSheet(layoutref);

                // A new sheet is placed after the last sheet in the set, inside that sheet's
                // subset when it has one. An empty set gets the sheet through InsertComponent with
                // no anchor.
                var comp = GetAllSheets(sheetSet).LastOrDefault();
                if (comp != null)
                {
                    var owner = comp.GetOwner();

                    if (owner is AcSmSheetSet)
                    {
                        sheetSet.InsertComponentAfter(existingSheet, comp);
                    }
                    else
                    {
                        if (owner is AcSmSubset subset)
                        {
                            subset.InsertComponentAfter(existingSheet, comp);
                        }
                    }
                }
                else
                {
                    sheetSet.InsertComponent(existingSheet, null);
                }
            }
            else
            {
                // An existing sheet keeps its number, and the name is rebuilt from that number and
                // the layout name template.
                layoutReference.SetNumberAndUpdateName(existingSheet.GetNumber(), SiteSettings.LayoutNameTemplate, existingLayoutNames);
            }
            existingSheet.SetDesc("Automatically created by Sheet Generator.");
            existingSheet.SetName(layoutReference.UpdatedName);
            existingSheet.SetNumber(layoutReference.Number);
            existingSheet.GetLayout().SetName(layoutReference.UpdatedName);
            existingSheet.SetTitle(layoutReference.UpdatedName);
        }

        /// <summary>
        /// Gives each reference a sheet number and a name built from the layout name template,
        /// reading the sheet set without changing it. References already in the set keep their
        /// sheet's number.
        /// </summary>
        private void UpdateLayoutNumbersFromSheetSet(List<SiteLayoutReference> layouts, List<string> existingLayoutNames)
        {
            GetSheetSetObjects(SiteSettings.SheetSetFileToUse, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase sheetSetDb, out AcSmSheetSet sheetSet);
            int numberOfSheets = GetNumberOfSheets(sheetSet);

            try
            {
                foreach (SiteLayoutReference layout in layouts)
                {
                    AcSmSheet existingSheet = GetSheetInSheetSet(layout, sheetSet);
                    // New numbers continue from the sheet count, for example 12 sheets give 13, 14
                    // and so on. GetNumberOfSheets counts sheets in subsets as well.
                    string number = (existingSheet != null) ? existingSheet.GetNumber() : (++numberOfSheets).ToString();
                    layout.SetNumberAndUpdateName(number, SiteSettings.LayoutNameTemplate, existingLayoutNames);
                }
            }
            finally
            {
                sheetSetManager.Close(sheetSetDb);
            }
        }

        /// <summary>
        /// Returns the first sheet anywhere in the set, subsets included, that IsMatch pairs with
        /// the reference, or null when none does.
        /// </summary>
        private static AcSmSheet GetSheetInSheetSet(SiteLayoutReference layout, AcSmSheetSet sheetSet)
        {
            return GetAllSheets(sheetSet).FirstOrDefault((s) => { return IsMatch(s, layout); });
        }

        private static AcSmSheet GetSheetInSheetSetRecursive(SiteLayoutReference layout, IAcSmEnumComponent enumerator)
        {
            for (IAcSmComponent next = enumerator.Next(); next != null; next = enumerator.Next())
            {
                if (next is AcSmSheet sheet)
                {
                    if (IsMatch(sheet, layout))
                    {
                        return sheet;
                    }
                    continue;
                }

                if (next is AcSmSubset subset)
                {
                    AcSmSheet sheetInThisSubset = GetSheetInSheetSetRecursive(layout, ((IAcSmSubset)subset).GetSheetEnumerator());
                    if (sheetInThisSubset != null)
                    {
                        return sheetInThisSubset;
                    }
                }
            }
            return null;
        }

        private static int GetNumberOfSheets(AcSmSheetSet sheetSet)
        {
            int result = 0;
            // Counts every sheet, including sheets inside subsets.
            result = GetAllSheets(sheetSet).Count();

            return result;
        }

        /// <summary>
        /// Returns the file name of the sheet set's new-sheet location, which GetDrawingPaths uses
        /// as the folder for output drawings. The sheet set is opened and closed just for this
        /// read.
        /// </summary>
        public static string GetSheetSetStorageLocation(string filePath)
        {
            GetSheetSetObjects(filePath, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase sheetSetDb, out AcSmSheetSet sheetSet);
            string storageLocation = sheetSet.GetNewSheetLocation().GetFileName();
            sheetSetManager.Close(sheetSetDb);
            return storageLocation;
        }

        #endregion
    }
}
