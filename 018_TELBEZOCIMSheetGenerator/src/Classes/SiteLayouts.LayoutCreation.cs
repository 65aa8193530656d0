/*
 * Builds the sheet drawings for a plan group in two passes. The first pass copies a template
 * layout into a destination drawing once for each site layout reference, then saves that drawing.
 * The second pass reopens each drawing's tabs, places matchline blocks and saves again.
 * UpdateCreateLayouts drives both passes and reports progress from 1 to 100 through
 * OnUpdateStatusBar, and a single ProcessResult whose Success flag gates every later stage. Layout
 * copies wait on the LayoutCopied event, which NotifySleepLoop signals by clearing the shared
 * GJAJHHBCPOAKDKCONOLFDJGCGCAAKOLIKMFP flag; the document held in
 * HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI is the one both passes lock, edit and save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;
using System.IO;
using TELBEZO.Authentication.Shared;
using GeometryProcessing;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal partial class SiteLayouts : AddinHelper
    {
        /*
        AutoCAD Layouts will correspond to the SheetGeneratorLayoutPreview.
        */

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        internal ProcessResult UpdateCreateLayouts(List<SheetGeneratorSitePolyline> Final_SitePolylines, PlanGroup PlanGroup, string TempSheetSetFilepath,
            out List<SiteLayoutReference> CreatedLayoutReferences)
        {
            // Progress starts at 1. It reaches 10 once setup is done, 30 after the copy pass, 90
            // after the matchline pass, and 100 on return.
            OnUpdateStatusBar(1);

            // When Update is set, the method throws before any layer, sheet set or layout has been
            // changed.
            if (Update) { throw new InvalidOperationException(Constants.ERROR_MESSAGE_CHECK_APPROVAL_STATUS); }
            // Points PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB at the temporary sheet set file before
            // any layout work, so helpers that read that object during this run see it.
            PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse = TempSheetSetFilepath;
            AddRequiredTemporaryLayers(Final_SitePolylines);

            // The as cast yields null for any other settings type, and Settings is dereferenced
            // further down without a check, so the stored settings must be a
            // CreateLayoutsSiteSettings.
            CreateLayoutsSiteSettings Settings = BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC as CreateLayoutsSiteSettings;

            // Now, we need to figure out where the drawing corresponding to the given layouts should be saved.
            List<string> DrawingPaths = GetDrawingPaths(Final_SitePolylines, Settings, true);
            // Both passes and the progress arithmetic run j from 0 to limit - 1 and read
            // DrawingPaths[j], so DrawingPaths must hold at least limit entries. With limit 1,
            // only the first drawing path is processed.
            int limit = 1;

            CreatedLayoutReferences = GetLayoutReferences(Final_SitePolylines, Settings, DrawingPaths, limit, PlanGroup.PlanGroupName);

            // Candidates are print area blocks on the viewshape layer of the active database. Only
            // their layout names are kept: here to conform references to the sheet set, and after
            // the first pass for FixUpNonMatchlineLayouts.
            var layoutCandidates = GetLayoutViewportCandidates(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database,
                PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.PlanPrintAreaBlockName, PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.PlanViewshapeLayer, PlanGroup);
            var candidateNames = layoutCandidates.Select(n => n.LayoutName).ToList();

            ConformToSheetSetSettings(CreatedLayoutReferences, candidateNames);
            
            // Success depends only on whether drawing paths were found. A null list skips both
            // passes, and the method returns with progress set to 100.
            ProcessResult result = new ProcessResult(DrawingPaths != null);

            OnUpdateStatusBar(10);

            if (result.Success)
            {
                bool restoreRelativePath = false;

                // When no hideable setting exists for the xref relative path dialog, one is added
                // with the update button preset as its result, which covers the saves below.
                // restoreRelativePath records that this method added it, so only that entry is
                // removed later.
                if (!TaskDialog.HideableDialogSettingsDictionary.ContainsKey(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave))
                {
                    // Add this failsafe if it's not present in our context.
                    Autodesk.Internal.Windows.HideableDialogSettings hideableDialogSettings = new Autodesk.Internal.Windows.HideableDialogSettings();
                    hideableDialogSettings.Result = AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave_UpdateXRefRelativePathButon;
                    TaskDialog.HideableDialogSettingsDictionary.Add(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave, hideableDialogSettings);

                    restoreRelativePath = true;
                }
                result.SetOperation("Started Creating Drawing Files");
                // Get these so we can pass down the object ref reliably for these database operations.
                List<DocumentData> layoutDocumentData = new List<DocumentData>();
                // First pass: one destination drawing per path, holding a copied tab for every
                // reference whose DrawingPath matches.
                for (int j = 0; j < limit; j++)
                {
                    result.SetOperation("Looking through limit");
                    
                    
                    // After any drawing fails, the remaining iterations do no work but still
                    // advance the progress bar.
                    if (result.Success)
                    {
                        string drawingPath = DrawingPaths[j];
                        try
                        {
                            // The returned DocumentData is kept so the second pass can find it
                            // again by DrawingPath instead of rebuilding block and polyline
                            // collections.
                            DocumentData layoutDocumentDatum = CreateDestinationDocument(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI, drawingPath, PlanGroup, true);
                            layoutDocumentData.Add(layoutDocumentDatum);                        
                    
                            result.SetMessage(MessageType.Information, string.Format("Created drawing at {0}, next is managing blocks & layers", drawingPath));
                            result.SetOperation("Created document data");
                            List<SheetGeneratorSitePolyline> requiredViewshapes = new List<SheetGeneratorSitePolyline>();

                            // The database belongs to the document, which the matchline pass
                            // below uses and saves again, so it is not disposed here.
                            Database targetLayoutDatabase = HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database;
                            {
                                // The document lock covers the block import, the layout
                                // transaction and both CloseInput and SaveAs, so all edits and the
                                // save happen under one lock.
                                using (Autodesk.AutoCAD.ApplicationServices.DocumentLock lock2 = HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.LockDocument())
                                {
                                    // The north arrow block is imported only when a name is
                                    // configured and no block reference of that name already
                                    // exists. BlockReferenceCollection is then rebuilt so later
                                    // lookups find the imported block.
                                    if (!string.IsNullOrWhiteSpace(Settings.NorthArrowBlockName) && SheetGenerator.FindBlockReferenceByName2(layoutDocumentDatum.BlockReferenceCollection, Settings.NorthArrowBlockName) == null)
                                    {
                                        ImportBlockFromActiveDocument(Settings.NorthArrowBlockName, targetLayoutDatabase);
                                        layoutDocumentDatum.BlockReferenceCollection = SheetGenerator.FindAllDynamicBlocks2(targetLayoutDatabase, ObjectHostStatus.All);
                                    }
                                    using (Transaction LayoutTransaction = targetLayoutDatabase.TransactionManager.StartTransaction())
                                    {
                                        result.SetOperation("Starting layout transaction");
                                        // Only references assigned to this drawing path get a tab
                                        // in this drawing.
                                        foreach (SiteLayoutReference SiteReference in CreatedLayoutReferences.Where(a => a.DrawingPath == drawingPath))
                                        {
                                            result.SetOperation("Loopty loop for required viewshape");

                                            // The handler is attached for each reference and
                                            // detached after the copy loop or just before the
                                            // throw, so handlers never pile up across references.
                                            Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.LayoutCopied += NotifySleepLoop;
                                            // The loop repeats until LayoutCopied fires. A failed
                                            // copy deletes any partial tab of that name and tries
                                            // once more; a second failure ends work on this drawing.
                                            bool copyRetried = false;
                                            // Example: the first CopyLayout throws, the partial
                                            // tab is deleted, the flag stays true and copyRetried
                                            // is still false, so the loop runs again. If the
                                            // second attempt also fails, the check below throws. A
                                            // success that raises LayoutCopied clears the flag and
                                            // ends the loop.
                                            do
                                            {
                                                GJAJHHBCPOAKDKCONOLFDJGCGCAAKOLIKMFP = true;

                                                try
                                                {
                                                    // Copies the template layout named in
                                                    // Settings.LayoutName to this reference's tab name.
                                                    Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.CopyLayout(Settings.LayoutName, SiteReference.GetLayoutTabName());
                                                }
                                                catch (Autodesk.AutoCAD.Runtime.Exception)
                                                {
                                                    DeleteLayoutIfExists(SiteReference.GetLayoutTabName());                                                                        
                                                }
                                                catch (AccessViolationException)
                                                {
                                                    DeleteLayoutIfExists(SiteReference.GetLayoutTabName());                                                                        
                                                }
                                                catch (System.Exception)
                                                {
                                                    DeleteLayoutIfExists(SiteReference.GetLayoutTabName());                                                               
                                                }

                                                if (GJAJHHBCPOAKDKCONOLFDJGCGCAAKOLIKMFP && copyRetried)
                                                {
                                                    Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.LayoutCopied -= NotifySleepLoop;
                                                    throw new InvalidOperationException(string.Format("Could not copy layout {0}", SiteReference.GetLayoutTabName()));
                                                }
                                                copyRetried = true;
                                            }
                                            while (GJAJHHBCPOAKDKCONOLFDJGCGCAAKOLIKMFP);

                                            Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.LayoutCopied -= NotifySleepLoop;

                                            // The new tab is opened for write through the open
                                            // LayoutTransaction by looking it up by the same tab
                                            // name used for the copy.
                                            Autodesk.AutoCAD.DatabaseServices.Layout TabLayout = Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.GetLayoutId(SiteReference.GetLayoutTabName()).GetObject(OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Layout;

                                            try
                                            {

                                                // Setting TabOrder to the current layout count moves
                                                // the new tab to the end. Example: with three
                                                // layouts present, the copied tab gets order 3.
                                                TabLayout.TabOrder = Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.LayoutCount;
                                                result.SetMessage(MessageType.Information, string.Format("Copied layout for {0}", SiteReference.GetLayoutTabName()), 1);
                                                requiredViewshapes.AddRange(SiteReference.GetContainedPolylines(layoutDocumentDatum.SitePolylines));
                                                result.SetOperation("Accessing required viewshapes");

                                                TabLayout.Dispose();
                                            }
                                            finally
                                            {
                                                if (TabLayout != null)
                                                    ((IDisposable)TabLayout).Dispose();
                                            }
                                        }


                                        // Label blocks are handled once per drawing, after all
                                        // tabs exist, inside the same transaction, before it
                                        // commits.
                                        SheetGenerator.HandleLabelBlocks(targetLayoutDatabase, PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB);
                                        LayoutTransaction.Commit();
                                    }
                                    result.SetOperation("Unlocking document");
                                    result.SetOperation("Read-Only");
                                    // CloseInput(true) loads every object into memory and releases
                                    // the file, so SaveAs can overwrite the same path the database
                                    // was read from.
                                    targetLayoutDatabase.CloseInput(true);

                                    // Overwrites drawingPath in the current DWG format and keeps
                                    // the database's existing security parameters.
                                    HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database.SaveAs(drawingPath, true, DwgVersion.Current, HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database.SecurityParameters);

                                    result.SetMessage(MessageType.Information, string.Format("Created drawing file {0}", drawingPath));
                                }
                            }
                        }
                        catch (System.Exception ex1)
                        {
                            // Any failure here sets Success to false. This skips the remaining
                            // drawings in this pass and the whole matchline pass.
                            if (ex1 is IntentionalException)
                            {
                                // IntentionalExceptions are used to represent situations that are actively wished to be avoided,
                                // so only their message is reported.
                                Common.LogMessage(ex1.Message, true);
                            }
                            else
                            {
                                Common.LogException(ex1, "Create layout exception: ", null);
                            }
                            result.Success = false;
                            result.SetMessage(MessageType.Error, "Layout copying might have failed? " + ex1.Message);
                        }

                    }
                    // Integer arithmetic spreads this pass over 10 to 30. Example: limit 1, j 0
                    // gives 10 + 20 * 1 / 1 = 30.
                    OnUpdateStatusBar(10 + ((20 * (j + 1)) / limit));
                }
                result.SetOperation("Actioned limit");

                // The dialog setting is removed only when this method added it, so an entry that
                // was already present stays.
                if (restoreRelativePath)
                {
                    TaskDialog.HideableDialogSettingsDictionary.Remove(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave);
                }

                if (result.Success)
                {
                    // Runs only when every drawing in the first pass succeeded.
                    FixUpNonMatchlineLayouts(CreatedLayoutReferences, candidateNames);
                    
                    result.SetMessage(MessageType.Information, "Saved drawing files successfully. Moving to viewport refreshment and export");
                    result.SetOperation("Updated layout names");
                    // Second pass: each saved drawing is made current, and matchline blocks are
                    // created on each of its tabs.
                    for (var j = 0; j < limit; j++)
                    {
                        result.SetOperation("Refreshing data");
                        if (result.Success)
                        {
                            result.SetOperation("Matching layouts to drawing");
                            // We are guaranteed to have a 1:1 ratio of these, the iterator in question being "j."
                            string drawingPath = DrawingPaths[j];

                            // Takes the same subset of references that received tabs in the first
                            // pass for this path.
                            List<SiteLayoutReference> filteredFinalPolylines = CreatedLayoutReferences.Where(a => a.DrawingPath == drawingPath).ToList();

                            DocumentData relatedLayoutDocument = null;
                            try
                            {


                                // First throws when no DocumentData matches the path. The catch
                                // below reports this as a failed drawing.
                                relatedLayoutDocument = layoutDocumentData.First(a => a.DrawingPath == drawingPath);

                                Autodesk.AutoCAD.ApplicationServices.Document relatedDoc = relatedLayoutDocument.Document;
                                // Makes this drawing the active document before its layouts are
                                // switched through LayoutManager.Current below.
                                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument = relatedDoc;

                                Autodesk.AutoCAD.DatabaseServices.Database relatedDatabase = relatedDoc.Database;

                                using (relatedDoc.LockDocument())
                                {

                                    if (result.Success)
                                    {
                                        using (Transaction updateLayoutViewportBlockTransaction = relatedDatabase.TransactionManager.StartTransaction())
                                        {
                                            result.SetOperation("Update Transaction (Begins)");                                            
                                            // Outer neighbours are cleared before any matchline
                                            // block is created, so the first and last sheets are
                                            // seen without outer links when matchline blocks are
                                            // off.
                                            ClearOuterAdjacentSheets(filteredFinalPolylines);
                                            foreach (SiteLayoutReference layoutReference in filteredFinalPolylines)
                                            {
                                                // Each tab is made current before its matchline
                                                // blocks are built, and the blocks use only the
                                                // polylines contained in that layout.
                                                Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.CurrentLayout = layoutReference.GetLayoutTabName();
                                                result.SetMessage(MessageType.Information, string.Format("Updating layout {0}", layoutReference.GetLayoutTabName()), 1);
                                                List<SheetGeneratorSitePolyline> requiredPolylines = layoutReference.GetContainedPolylines(relatedLayoutDocument.SitePolylines);
                                                CreateMatchlineBlocks(updateLayoutViewportBlockTransaction, relatedLayoutDocument, layoutReference, requiredPolylines,
                                                    layoutReference.PrintAreaLayoutGroupMapping, result, PlanGroup, Final_SitePolylines, filteredFinalPolylines);
                                            }
                                            // Switches back to model space before the transaction
                                            // commits.
                                            Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.CurrentLayout = "Model";
                                            updateLayoutViewportBlockTransaction.Commit();
                                        }
                                    }
                                    // Loads the whole database into memory again so the save below
                                    // can overwrite the source file.
                                    relatedDatabase.CloseInput(true);
                                }
                                result.SetOperation("Saving as");
                                HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database.SaveAs(drawingPath, true, DwgVersion.Current, HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database.SecurityParameters);
                                // The entry is removed after its save, so each DocumentData is
                                // consumed once in this pass.
                                layoutDocumentData.Remove(relatedLayoutDocument);

                                result.SetMessage(MessageType.Information, string.Format("Actually manipulated viewports for file {0}", drawingPath));

                            }
                            catch (System.Exception ex2)
                            {
                                if (ex2 is IntentionalException)
                                {
                                    // IntentionalExceptions are used to represent situations that are actively wished to be avoided,
                                    // so only their message is reported.
                                    Common.LogMessage(ex2.Message, true);
                                }
                                else
                                {
                                    Common.LogException(ex2, "Layout creation block exception: ", null);
                                }
                                result.Success = false;
                                result.SetMessage(MessageType.Error, "Layout copying might have failed? " + ex2.Message);
                            }
                        }

                        // Spreads this pass over 30 to 90. Example: limit 1, j 0 gives 30 + 60 * 1
                        // / 1 = 90.
                        OnUpdateStatusBar(30 + ((60 * (j + 1)) / limit));
                        result.SetOperation("Limit UpdateStatusBar");
                    }

                    // ResolveTouchingMatchlines runs over all references, and only when every
                    // drawing in both passes succeeded.
                    if (result.Success)
                    {
                        // Post-cleanup method.
                        ResolveTouchingMatchlines(CreatedLayoutReferences);
                    }
               }
            }

            // Reached whether or not result succeeded. Exceptions thrown outside the per-drawing
            // try blocks propagate instead.
            OnUpdateStatusBar(100);

            return result;
        }

        /// <summary>
        /// Removes a tab by name when it exists. Every exception is swallowed, so a tab that cannot
        /// be deleted stays in place and the next copy attempt meets it.
        /// </summary>
        private void DeleteLayoutIfExists(string layoutName)
        {
            try
            {
                if (Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.LayoutExists(layoutName))
                {
                    Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.DeleteLayout(layoutName);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI with a freshly opened copy of the same
        /// drawing, after keeping a backup file next to it.
        /// </summary>
        private void DestroyCurrentDrawingDueCopyFailure(Document document)
        {
            // Closes the document without saving, keeps a backup copy of its file and reopens it as the current document.
            string originalDrawingPath = document.Name;
            // CloseInput(true) reads the drawing fully into memory before the document is
            // discarded, which releases its file for the copy below.
            document.Database.CloseInput(true);
            DocumentExtension.CloseAndDiscard(document);
            bool success = false;
            // The last four characters are dropped before the suffix is added. Example: "site.dwg"
            // becomes "site_backup.dwg".
            string retryOpenPath = originalDrawingPath.Substring(0, originalDrawingPath.Length - 4) + "_backup.dwg";
            try
            {
                if (System.IO.File.Exists(retryOpenPath))
                {
                    System.IO.File.Delete(retryOpenPath);
                }
            }
            catch(System.Exception exc)
            {
                // A failure to delete an old backup is rethrown as a plain exception that carries
                // only the message.
                throw new System.Exception(exc.Message);
            }
            // Repeats the copy every 500 ms until the backup file exists. An exception from
            // File.Copy leaves the loop and the method.
            while(!success)
            {
                System.IO.File.Copy(originalDrawingPath, retryOpenPath, true);
                if (System.IO.File.Exists(retryOpenPath))    
                    success = true;
                else
                    System.Threading.Thread.Sleep(500);
            }

            // Opens the original path, not the backup, with the read-only flag false, and stores
            // the new document in the shared field so later work targets it.
            document = DocumentCollectionExtension.Open(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager, originalDrawingPath, false);
            HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI = document;
        }

        /// <summary>
        /// LayoutCopied handler: clearing the flag ends the copy loop in UpdateCreateLayouts.
        /// </summary>
        private void NotifySleepLoop(object sender, LayoutCopiedEventArgs e)
        {
            GJAJHHBCPOAKDKCONOLFDJGCGCAAKOLIKMFP = false;
        }

        /// <summary>
        /// Only when matchline blocks are disabled, the first reference loses its start neighbour
        /// and the last loses its end neighbour. A single reference loses both. An empty list
        /// changes nothing.
        /// </summary>
        private void ClearOuterAdjacentSheets(List<SiteLayoutReference> layoutReferences)
        {
            // Without matchline blocks, the first and last sheets have no neighbours on their outer sides.
            if (!PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.CreateMatchlineBlocks)
            {
                SiteLayoutReference firstReference = layoutReferences.FirstOrDefault();
                if (firstReference != null)
                {
                    firstReference.StartAdjacentSheet = new AdjacentSheetInfo(null, null, null) { IsConnected = false };
                }
                SiteLayoutReference lastReference = layoutReferences.LastOrDefault();
                if (lastReference != null)
                {
                    lastReference.EndAdjacentSheet = new AdjacentSheetInfo(null, null, null) { IsConnected = false };
                }
            }
        }

        /// <summary>
        /// Erases the contents of each required viewshape in the given document, inside one
        /// transaction that commits after all layouts have been processed.
        /// </summary>
        private void EnsureRequiredViewshapesInThisDrawing(Autodesk.AutoCAD.ApplicationServices.Document Document,
            DocumentData RelatedLayoutDocument, List<SheetGeneratorSitePolyline> requiredViewshapesInThisDrawing,
            IEnumerable<LayoutReference> offsetSheetGeneratorDrawings)
        {
            // Everything inside the outline of each required viewshape is cleared out, except profile view parts.
            using (Transaction ViewshapeTransaction = Document.TransactionManager.StartTransaction())
            {
                foreach (var layout in offsetSheetGeneratorDrawings)
                {
                    // Only viewshapes that are both contained in the layout and in the required
                    // list are cleared.
                    foreach (var _ in layout.GetContainedPolylines(RelatedLayoutDocument.SitePolylines)
                        .Where(a => requiredViewshapesInThisDrawing.Contains(a)))
                    {
                        List<Point2d> polygon = null;
                        // Get the polygon outlining the current viewshape.
                        using (var blockRefModelspace = ViewshapeTransaction.GetObject(_.GetBlockReferenceId(), OpenMode.ForWrite) as BlockReference)
                        {
                            // The block reference is wrapped with database info from
                            // HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI and the related document's
                            // block collection in order to compute its outline.
                            var refModelspace = new SheetGeneratorBlockReference(new DatabaseInfo(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database), blockRefModelspace, RelatedLayoutDocument.BlockReferenceCollection);
                            polygon = refModelspace.GetOutlinePolygon(1.1);

                        }
                        // Viewshapes with no outline polygon are skipped.
                        if (polygon != null)
                        {
                            var polygon3D = new Point3dCollection();
                            // The 2D outline is lifted to z = 0 for the polygon selection.
                            polygon.ForEach(a => polygon3D.Add(new Point3d(a.X, a.Y, 0)));

                            // A window polygon selection takes only objects lying wholly inside
                            // the outline. Any status other than OK, such as an empty selection,
                            // erases nothing.
                            PromptSelectionResult layoutSelection = Document.Editor.SelectWindowPolygon(polygon3D);
                            if (layoutSelection.Status == PromptStatus.OK)
                            {
                                foreach (SelectedObject selected in layoutSelection.Value)
                                {
                                    // Objects whose runtime class is ProfileViewPart are kept;
                                    // every other selected object is erased in the current space.
                                    if (!selected.ObjectId.ObjectClass.Equals(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.ProfileViewPart))))
                                    {
                                        SheetGenerator.EraseSelectedEntity(Document.Database.CurrentSpaceId, ViewshapeTransaction, selected.ObjectId);
                                    }
                                }
                            }
                        }
                    }
                }

                ViewshapeTransaction.Commit();
            }

        }

        /// <summary>
        /// Builds one SiteLayoutReference for each layout source, in order, all tagged with the
        /// plan group name and an empty third argument. An empty source list returns an empty list.
        /// </summary>
        private List<SiteLayoutReference> CreateLayoutReferences(List<AutoCADLayoutBase> layoutSources,
            List<SheetGeneratorSitePolyline> Final_SitePolylines, PlanGroup PlanGroup, string fileUsedToStoreReference = "")
        {
            List<SiteLayoutReference> OffsetSheetGeneratorDrawings = new List<SiteLayoutReference>();

            foreach (AutoCADLayoutBase layoutSource in layoutSources)
            {
                layoutSource.GetContainedPolylines(Final_SitePolylines);
                // A blank file argument falls back to the name of the document in
                // HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI. Once set, that value is reused for every
                // later source.
                if (string.IsNullOrWhiteSpace(fileUsedToStoreReference))
                {
                    fileUsedToStoreReference = HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Name;
                }
                SiteLayoutReference SheetGeneratorDrawing = new SiteLayoutReference(fileUsedToStoreReference, layoutSource.LayoutName,
                    string.Empty, PlanGroup.PlanGroupName, layoutSource.ViewportData);

                OffsetSheetGeneratorDrawings.Add(SheetGeneratorDrawing);
            }

            return OffsetSheetGeneratorDrawings;
        }
    }
}
