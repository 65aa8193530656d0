/*
 * Turns an ordered list of print-area polylines into separate output drawings, each with one
 * copied layout per sheet, using settings checked in the constructor. CreateSheets makes two
 * passes over the drawing paths from GenerateDrawings. The first pass opens the source drawing
 * once per path and copies the template layout once per LayoutReference. It then erases the used
 * print areas and what lies inside them through EraseViewportAreas, and saves the drawing under
 * the new path. Between the passes match lines are updated for all references. The second pass
 * uses the same open documents to adjust the first and last match lines through ProcessLayouts,
 * update viewports, delete the source layouts and close with save, while documents still listed
 * when a step fails are closed without saving.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.SheetGenerator.Extensions;
using TELBEZO.CIM.SheetGenerator2017.Resources;

using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class Layouts : AddinHelper
    {
        /// <summary>
        /// These stay null when the constructor's validation fails, and IsValid reports that state.
        /// </summary>
        private LayoutsSettings settings = null;
        private GeneralSettings generalSettings = null;
        private Document Doc = null;

        /// <summary>
        /// True only when the constructor accepted the settings; CreateSheets uses these fields
        /// without checking them, so callers should test this first.
        /// </summary>
        internal bool IsValid()
        {
            return this.Doc != null && this.settings != null;
        }

        /// <summary>
        /// True when the settings object is an UpdateLayoutsSettings, a mode in which CreateSheets
        /// refuses to run.
        /// </summary>
        private bool Update
        {
            get
            {
                return (settings is UpdateLayoutsSettings);
            }
        }

        internal Layouts(Document doc, GeneralSettings his, LayoutsSettings m)
        {
            // Fields are assigned only when validation succeeds, so an object built from invalid
            // settings gives false from IsValid instead of failing here.
            if (m.IsValid(his, true))
            {
                this.Doc = doc;
                this.settings = m;
                this.generalSettings = his;
            }
        }

        private void OnProgressChanged(int v)
        {
            // Every call reports the same title and message; only the percentage changes.
            RaiseProgressChanged(
                new ProgressEventArgs(),
                Strings.TitleCreatingSheets,
                Strings.MessageCreatingSheets,
                v);
        }

        /// <summary>
        /// Returns a ProcessResult whose Succeeded flag turns false on the first failing drawing;
        /// later drawings are then skipped, but they still advance the progress bar.
        /// </summary>
        internal ProcessResult CreateSheets(
            List<SheetGeneratorPolyline> Polylines)
        {
            #region Validations

            OnProgressChanged(1);

            if (Update)
            {
                throw new InvalidOperationException(
                    "This method can only be called\nfrom TELBEZO.CIM.SheetGenerator.SheetCutting");
            }

            #endregion Validations

            // Sorting by start station puts the sheets in station order before drawings and layout
            // references are generated from them.
            Polylines = Polylines.OrderBy(t => t.Station.StartPoint.Station).ToList();

            // The as-cast gives null for any settings type other than CreateLayoutsSettings; the
            // Update check above already rules out the update variant.
            CreateLayoutsSettings createLayoutsSettings = settings as
                CreateLayoutsSettings;

            List<string> drawingsPaths = GenerateDrawings(
               Polylines,
               createLayoutsSettings);

            int countDrawings = drawingsPaths.Count;

            List<LayoutReference> layoutReferenceList = CreateLayoutReferences(
                Polylines,
                createLayoutsSettings,
                drawingsPaths,
                countDrawings);

            // Names of the layouts GetAutoCADLayouts returns for the source drawing and the two
            // print-area block names; the second pass deletes these from each output drawing.
            List<string> layoutsCopyNames =
                (from layout in
                     GetAutoCADLayouts(Doc.Database, generalSettings.PlanPrintAreaBlockName, generalSettings.ProfilePrintAreaBlockName)
                 select layout.Name).ToList();

            // A separate copy is kept because layoutsCopyNames is passed to
            // LayoutsMatchLineOptions and MatchLinesUpdate, so changes they make to that list do
            // not alter which layouts are deleted later.
            List<string> sourceLayoutsNames = new List<string>(layoutsCopyNames);

            LayoutsMatchLineOptions(layoutReferenceList, layoutsCopyNames);

            // At this point success depends only on GenerateDrawings having returned a list.
            ProcessResult result = new ProcessResult(drawingsPaths != null, null);

            OnProgressChanged(10);

            if (result.Succeeded)
            {
                // Records whether this method added the dialog entry, so only its own entry is
                // removed afterwards and a stored preference is left as it was.
                var hadAcadUpdateXRefRelativePathOnSave = false;

                // Pre-answers AutoCAD's hideable prompt about updating relative x-ref paths on
                // save with the update button, so the SaveAs calls below do not wait for user
                // input.
                if (!Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary
                    .ContainsKey(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave))
                {
                    var acadUpdateXRefRelativePathOnSaveDialogSetting = new Autodesk.Internal.Windows.HideableDialogSettings
                    {
                        Result = (int)Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave_UpdateXRefRelativePathButon
                    };
                    Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary.Add(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave,
                        acadUpdateXRefRelativePathOnSaveDialogSetting);
                    hadAcadUpdateXRefRelativePathOnSave = true;
                }


                result.Log("Creating layouts");
                var listOfDocumentData = new List<DocumentData>();
                //Create one drawing for each drawing path
                for (int i = 0; i < countDrawings; i++)
                {
                    result.Log("Creating drawing for iteration");
                    // Once a drawing has failed, the remaining iterations skip all work and only
                    // advance the progress.
                    if (result.Succeeded)
                    {
                        string drawingPath = drawingsPaths[i];

                        Document document = null;

                        try
                        {
                            // Each output drawing starts as a fresh opening of the source
                            // drawing's file, and is saved under the new path further down.
                            document = DocumentCollectionExtension.Open(Application.DocumentManager, Doc.Name, false);

                            var alignment = SheetGenerator.GetAlignment(document.Database, createLayoutsSettings.AlignmentName);

                            // The DocumentData kept here holds the print areas and block
                            // definitions, and the second pass reuses it, so the document stays
                            // open between the passes.
                            DocumentData documentData = CreateSingleDocumentData(document, drawingPath, alignment);

                            listOfDocumentData.Add(documentData);

                            result.AddMessage(
                                MessageType.Information,
                                string.Format(
                                Strings.DrawingPathInIteration,
                                drawingPath),
                                0);

                            result.Log("Creating layouts in that drawing");

                            //copy layouts into the document.
                            List<SheetGeneratorPolyline> createdViewports =
                                new List<SheetGeneratorPolyline>();

                            var db = document.Database;

                            using (DocumentLock docLock = document.LockDocument())
                            {
                                // The north arrow block is imported only when a name is set and
                                // the drawing lacks it; block definitions are then read again so
                                // later lookups through documentData find the imported block.
                                if (!string.IsNullOrWhiteSpace(createLayoutsSettings.NorthArrowBlockName) &&
                                    SheetGenerator.FindBlock(documentData.BlockDefinitions, createLayoutsSettings.NorthArrowBlockName) == null)
                                {
                                    this.ImportBlock(createLayoutsSettings.NorthArrowBlockName, db);

                                    documentData.BlockDefinitions = SheetGenerator.GetBlockDefinitions(db, ObjectHostStatus.All);
                                }

                                using (Transaction trans = db.TransactionManager.StartTransaction())
                                {
                                    using (var blockTable = trans.GetObject(db.BlockTableId, OpenMode.ForWrite) as BlockTable)
                                    {
                                        //Gets the layout dictionary
                                        using (DBDictionary layoutDict = trans.GetObject(db.LayoutDictionaryId, OpenMode.ForWrite) as DBDictionary)
                                        {
                                            //Get the source layout object
                                            using (Layout sourceLayout =
                                                trans.GetObject(
                                                layoutDict.GetAt(createLayoutsSettings.LayoutName), OpenMode.ForRead) as Layout)
                                            {
                                                var sourceLayoutId = sourceLayout.BlockTableRecordId;

                                                using (var sourceLayoutBTR = trans.GetObject(sourceLayoutId, OpenMode.ForRead) as BlockTableRecord)
                                                {
                                                    result.Log("Copying layouts into the document");
                                                    //For each referenced layout create a copy of the source layout
                                                    foreach (var currentReference in
                                                        layoutReferenceList.Where(t => t.DrawingPath == drawingPath))
                                                    {
                                                        // Only references whose DrawingPath matches the
                                                        // current path are copied here.
                                                        // LayoutManager.Current acts on the active document,
                                                        // and each copy's TabOrder is set to the layout
                                                        // count so its tab goes after the existing ones.
                                                        result.Log("Copying layout");
                                                        //Create a copy of the layout
                                                        LayoutManager.Current.CopyLayout
                                                            (createLayoutsSettings.LayoutName, currentReference.GetLayoutName());

                                                        (LayoutManager.Current.GetLayoutId(currentReference.GetLayoutName()).GetObject(OpenMode.ForWrite)
                                                            as Layout).TabOrder = LayoutManager.Current.LayoutCount;

                                                        result.AddMessage(
                                                            MessageType.Information,
                                                            string.Format(
                                                            Strings.CreatedLayout,
                                                            currentReference.GetLayoutName()),
                                                            1);

                                                        // The print-area polylines used by each copied
                                                        // layout are collected so EraseViewportAreas below
                                                        // touches only those belonging to this drawing's
                                                        // sheets.
                                                        createdViewports.AddRange(
                                                            currentReference.GetViewports(
                                                            documentData.PlanPrintAreas,
                                                            documentData.ProfilePrintAreas,
                                                            createLayoutsSettings));

                                                        result.Log("Done copying layout");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // General settings are applied in the same transaction, so
                                    // they are committed together with the copied layouts.
                                    SheetGenerator.ApplyGeneralSettings(db, generalSettings);

                                    trans.Commit();
                                }

                                result.Log("Spin the x-ref'ed viewports");

                                // Runs after the commit and in its own transaction, so the copied
                                // layouts are already stored when the print areas are erased.
                                EraseViewportAreas(
                                    document,
                                    documentData,
                                    createdViewports,
                                    layoutReferenceList.Where(t => t.DrawingPath == drawingPath));

                                result.Log("Done spinning");

                                // CloseInput(true) loads the whole database from its file before
                                // SaveAs writes it to the new drawing path; the document itself
                                // stays open for the second pass.
                                db.CloseInput(true);
                                db.SaveAs(drawingPath, db.SecurityParameters);
                                result.AddMessage(
                                    MessageType.Information,
                                    string.Format(
                                    Strings.SavedDrawing,
                                    drawingPath),
                                    0);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Messages of an IntentionalException go straight to the user, and any
                            // other exception goes to the general handler; either way the whole
                            // result is marked failed.
                            if (ex is IntentionalException)
                            {
                                Common.ShowMessage(ex.Message, true);
                            }
                            else
                            {
                                Common.HandleException
                                    (ex, "Error Creating Layouts",
                                    null);
                            }

                            result.Succeeded = false;
                            result.AddMessage(
                                MessageType.Error,
                                "Error creating layout: " + ex.Message,
                                0);
                        }
                    }

                    // The first pass covers 10 to 30 percent with integer division; with 4
                    // drawings the steps are 15, 20, 25 and 30. A count of zero never gets here,
                    // since the loop does not run.
                    OnProgressChanged(10 + (((i + 1) * 20) / countDrawings));
                }

                result.Log("Update match lines");

                // The dialog entry is removed before match lines are updated, and only when this
                // method added it.
                if (hadAcadUpdateXRefRelativePathOnSave)
                {
                    Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary.Remove(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave);
                }

                if (result.Succeeded)
                {
                    // Runs once over the references of all drawings, between the two passes.
                    MatchLinesUpdate(layoutReferenceList, layoutsCopyNames);

                    result.AddMessage(
                        MessageType.Information,
                        Strings.UpdatedMatchLines,
                        0);

                    result.Log("Copy the updated layouts into the sheets");

                    for (int i = 0; i < countDrawings; i++)
                    {
                        result.Log("Iteration");
                        if (result.Succeeded)
                        {
                            result.Log("Getting the drawing path");

                            string drawingPath = drawingsPaths[i];

                            // ProcessLayouts edits the first and last entries of this per-drawing
                            // list, so the first and last sheets of each drawing are affected, not
                            // only those of the whole set.
                            var referencesForDrawing = layoutReferenceList.Where(
                                t => t.DrawingPath == drawingPath)
                                .ToList();

                            DocumentData documentData = null;

                            try
                            {
                                // Finds the first-pass document by comparing its name with the
                                // path it was saved to; if nothing matches, First throws and the
                                // drawing is reported as failed.
                                documentData = listOfDocumentData.First(t => t.Document.Name == drawingPath);

                                Document document = documentData.Document;

                                // LayoutManager.Current acts on the active document, so this
                                // document has to be made current before its layouts are switched
                                // or deleted.
                                Application.DocumentManager.CurrentDocument = document;

                                Database db = document.Database;

                                using (DocumentLock docLock = document.LockDocument())
                                {
                                    if (result.Succeeded)
                                    {
                                        using (Transaction trans = db.TransactionManager.StartTransaction())
                                        {
                                            result.Log("Start copying layouts");
                                            ProcessLayouts(referencesForDrawing);

                                            foreach (LayoutReference currentReference in referencesForDrawing)
                                            {
                                                //Set the copied layout as the current layout.
                                                LayoutManager.Current.CurrentLayout =
                                                    currentReference.LayoutName;

                                                result.AddMessage(
                                                    MessageType.Information,
                                                    string.Format(
                                                    Strings.CopyingLayoutInDWG,
                                                    currentReference.GetLayoutName()),
                                                    1);

                                                //Gets all the viewports for the current layout.
                                                List<SheetGeneratorPolyline> createdViewports =
                                                    currentReference.GetViewports(
                                                     documentData.PlanPrintAreas,
                                                     documentData.ProfilePrintAreas,
                                                     createLayoutsSettings);

                                                // Updates the viewports of the layout just made
                                                // current, using that reference's own settings.
                                                UpdateLayoutViewports(trans, documentData, currentReference, createdViewports, currentReference.Settings, result);
                                            }

                                            //Sets the current layout to the initial layout
                                            LayoutManager.Current.CurrentLayout = "Model";

                                            //Removes the many layouts copied into the drawing as a whole,
                                            //by removing the layouts that are not being used anymore.
                                            foreach (string currentLayoutName in sourceLayoutsNames)
                                            {
                                                // Deletes by name each layout recorded from the
                                                // source drawing, leaving the copies made in the
                                                // first pass; the Model tab is made current before
                                                // this.
                                                LayoutManager.Current.DeleteLayout(currentLayoutName);
                                            }

                                            trans.Commit();
                                        }
                                    }

                                    db.CloseInput(true);
                                }

                                //Close and save drawing
                                result.Log("Save changes and close");

                                // Once saved and closed, the document is dropped from
                                // listOfDocumentData, so it is not discarded if a later drawing
                                // fails.
                                DocumentExtension.CloseAndSave(document, drawingPath);
                                listOfDocumentData.Remove(documentData);

                                result.AddMessage(
                                    MessageType.Information,
                                    string.Format(
                                    Strings.ClosingDWGandCopying,
                                    drawingPath),
                                    0);
                            }
                            catch (Exception ex)
                            {
                                if (ex is IntentionalException)
                                {
                                    Common.ShowMessage(ex.Message, true);
                                }
                                else
                                {
                                    Common.HandleException
                                        (ex, "Error Creating Layouts",
                                        null);
                                }
                                result.Succeeded = false;
                                result.AddMessage(
                                    MessageType.Error,
                                    "Error creating layout: " + ex.Message,
                                    0);
                            }
                        }

                        // The second pass covers 30 to 90 percent; with 3 drawings the steps are
                        // 50, 70 and 90, and 100 is reported at the end.
                        OnProgressChanged(30 +
                            (((i + 1) * 60) / countDrawings));

                        result.Log("Finish process");
                    }

                    if (result.Succeeded)
                    {
                        // The sheet set is updated only when every drawing succeeded in both
                        // passes.
                        UpdateSheetSet(generalSettings.SheetSetFile);

                        result.AddMessage(
                            MessageType.Success,
                            Strings.SuccessCreatingLayouts,
                            0);

                        result.AddMessage(
                            MessageType.Success,
                            Strings.ProcessFinished,
                            0);
                    }
                    else
                    {
                        // Documents still in the list were not saved in the second pass; they are
                        // closed and their unsaved changes dropped, though the files from their
                        // first-pass SaveAs remain on disk.
                        foreach (DocumentData documentData in listOfDocumentData)
                        {
                            DocumentExtension.CloseAndDiscard(documentData.Document);
                        }
                    }
                }
                else
                {
                    // Reached when the first pass failed; every document opened so far is closed
                    // without keeping further changes.
                    foreach (DocumentData documentData in listOfDocumentData)
                    {
                        DocumentExtension.CloseAndDiscard(documentData.Document);
                    }
                }
            }

            // Reported on every path, failures included.
            OnProgressChanged(100);

            return result;
        }

        /// <summary>
        /// Applies the general settings for the outer match lines to one drawing's ordered
        /// references. When creating the first or last match line block is switched off, that
        /// side's adjacent-sheet info is replaced by an empty one with CreateMatchline false. An
        /// empty list changes nothing, and with a single reference both sides of the same object
        /// can be cleared.
        /// </summary>
        private void ProcessLayouts(List<LayoutReference> layoutReferences)
        {
            if (!generalSettings.CreateFirstMatchlineBlock)
            {
                var firstRef = layoutReferences.FirstOrDefault();

                if (firstRef != null)
                {
                    firstRef.PreviousSheet = new AdjacentSheetInfo(null, null, null)
                    {
                        CreateMatchline = false
                    };
                }
            }

            if (!generalSettings.CreateLastMatchlineBlock)
            {
                var lastRef = layoutReferences.LastOrDefault();

                if (lastRef != null)
                {
                    lastRef.NextSheet = new AdjacentSheetInfo(null, null, null)
                    {
                        CreateMatchline = false
                    };
                }
            }
        }

        /// <summary>
        /// In the given document, erases each print-area polyline listed in
        /// requiredViewshapesInThisDrawing along with the objects inside an outline derived from
        /// its block reference, sparing profile view parts. All erasures share one transaction that
        /// is committed at the end.
        /// </summary>
        private void EraseViewportAreas
            (Document document,
            DocumentData documentData,
            List<SheetGeneratorPolyline> requiredViewshapesInThisDrawing,
            IEnumerable<LayoutReference> referencesForDrawing)
        {
            using (Transaction trans = document.TransactionManager.StartTransaction())
            {
                foreach (LayoutReference currentReference in referencesForDrawing)
                {
                    // Filtering by ObjectId limits the work to the polylines collected for this
                    // drawing in CreateSheets.
                    var createdViewports
                        = currentReference.GetViewports(
                        documentData.PlanPrintAreas,
                        documentData.ProfilePrintAreas,
                        settings).Where(t => requiredViewshapesInThisDrawing.Any(m => m.GetObjectId() == t.GetObjectId()));

                    foreach (SheetGeneratorPolyline currentViewport in createdViewports)
                    {
                        List<Point2d> vertices2d = null;

                        // The outline is read from the block reference before anything is erased;
                        // if vertices2d stays null, only the polyline is removed.
                        using (BlockReference blockRef =
                               trans.GetObject(currentViewport.GetBlockReferenceId(), OpenMode.ForWrite) as BlockReference)
                        {
                            SheetGeneratorBlockReference sgblockRef = new SheetGeneratorBlockReference(
                                  new DatabaseInfo(Doc.Database),
                                  blockRef,
                                  documentData.BlockDefinitions);

                            vertices2d = sgblockRef.GetOffsetVertices(1.1);
                        }

                        SheetGenerator.EraseObject(
                          document.Database.CurrentSpaceId,
                           trans,
                           currentViewport.GetObjectId());

                        if (vertices2d != null)
                        {
                            // Vertices are set at Z = 0 because the editor's polygon selection
                            // takes 3D points.
                            var polygon3D = new Point3dCollection();
                            vertices2d.ForEach(t => polygon3D.Add(
                                new Point3d(t.X, t.Y, 0)));

                            // A window polygon selects only objects lying entirely inside the
                            // outline.
                            var selectionResult =
                                document.Editor.SelectWindowPolygon(polygon3D);

                            // Any status other than OK, such as an empty selection, leaves the
                            // area as it is.
                            if (selectionResult.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                            {
                                foreach (Autodesk.AutoCAD.EditorInput.SelectedObject selectedObjId in selectionResult.Value)
                                {
                                    //Don't erase the profile view part
                                    if (!selectedObjId.ObjectId.ObjectClass.Equals(
                                        RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.ProfileViewPart))))

                                        SheetGenerator.EraseObject(
                                            document.Database.CurrentSpaceId,
                                            trans,
                                            selectedObjId.ObjectId);
                                }
                            }
                        }
                    }
                }

                // A single commit applies every erasure for all references of this drawing.
                trans.Commit();
            }
        }
    }
}
