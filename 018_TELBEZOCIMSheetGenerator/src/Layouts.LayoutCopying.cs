/*
 * Builds one drawing per planned sheet group. For each group it copies a template layout once for
 * every layout reference that belongs to that drawing, saves the file, and later reopens the
 * stored document to connect match lines and save it again. CreateAndPopulateLayout runs both
 * passes over the same list of drawing paths. The first pass fills a list of DocumentData entries,
 * and the second pass finds each entry by document name and removes it once done. Copying relies
 * on a shared flag that the LayoutCopied handler clears, so the handler is attached around each
 * copy attempt and detached afterwards. A ProcessResult carries ShouldContinue: once a drawing
 * fails, the remaining drawings are skipped, but progress still advances.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.Internal.Windows;
using Autodesk.Windows;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class Layouts : AddinHelper
    {
        #region Methods

        /// <summary>
        /// Sorts the polylines, creates the drawing files, builds the layout references returned
        /// through layouts, and then fills and finishes each drawing in two passes. The attribute
        /// lets the AccessViolationException handler below actually receive that corrupted-state
        /// exception on .NET Framework. Progress is reported as 1, then 10, rising to 30 over the
        /// first pass and to 90 over the second, then 100.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal ProcessResult CreateAndPopulateLayout(List<SheetGeneratorPolyline> sgPolylines, string sheetSet,
            out List<LayoutReference> layouts)
        {
            this.ReportProgress(1);

            // This guard runs before any shared state is touched, so a call in update mode changes
            // nothing.
            if (this.Update)
                throw new InvalidOperationException("This method is not supposed to be called in update mode.");

            this.HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.SheetSetFileToUse = sheetSet; //need to save sheet set file of the SG2 as the propper one for this method

            // Sheet-number order fixes which references come first and last, and AdjustMatchLine
            // and SetAdjacentSheetInfoOnFirstAndLast depend on that.
            sgPolylines = sgPolylines.OrderBy(x => x.SheetNumber).ToList();

            // The as cast gives null if the shared settings object is of another type, and the
            // settings members read below would then throw.
            var settings = this.BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC as CreateLayoutsSettings;

            List<string> drawings = CreateDrawings(sgPolylines, settings, true);
            // When num is 0 neither loop body runs, so the progress formulas never divide by zero.
            int num = drawings.Count;

            // Each layout reference carries the DrawingPath used below to pick the layouts that
            // belong to one drawing.
            layouts = GetLayoutStructure(sgPolylines, settings, drawings, num);

            // These names are the layouts in the current drawing that hold the plan or profile
            // print area blocks. They feed the adjacent-sheet info now and RemoveUnwantedLayouts
            // after the first pass.
            var layoutNames = GetLayouts(this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.PlanPrintAreaBlockName, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.ProfilePrintAreaBlockName)
                .Select(x => x.Name).ToList();
            SetAdjacentSheetInfoOnFirstAndLast(layouts, layoutNames); //needed for template match line placement

            var result = new ProcessResult(drawings != null); //if drawings are null, createdrawings must have failed
            ReportProgress(10);

            if (result.ShouldContinue)
            {
                // The flag records whether this call added the setting, so a setting that was
                // already there is left in place at the end.
                bool removeDictionarySetting = false;
                if (!TaskDialog.HideableDialogSettingsDictionary.ContainsKey(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave))
                {
                    HideableDialogSettings hideableDialogSettings = new HideableDialogSettings()
                    {
                        Result = AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave_UpdateXRefRelativePathButon
                    };
                    TaskDialog.HideableDialogSettingsDictionary.Add(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave, hideableDialogSettings); //hide dialogs that prompt on drawing save
                    removeDictionarySetting = true; //only remove dictionary setting after all drawings are saved, else, dialogs will pup
                }

                result.LogMessage("Creating drawings.");

                // Each drawing that succeeds in the first pass adds its entry here. The second
                // pass finds the entry by Drawing.Name and removes it after saving.
                var documentDataCollection = new List<DocumentData>(); //build new list of files for which to save data

                // First pass. After a failure ShouldContinue is false, and the remaining
                // iterations only advance progress.
                for (int drawingIndex = 0; drawingIndex < num; drawingIndex++)
                {
                    result.LogMessage("Progress: {0}/{1}");

                    if (result.ShouldContinue)
                    {
                        var path = drawings[drawingIndex];

                        // create drawings and populate them with profile with profile views and access to alignments in separate function.
                        try
                        {
                            var alignment = SheetGenerator.GetAlignmentFromMatchingDescriptionField(this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database, settings.AlignmentName);

                            // The code after this call works on the database read from the same
                            // document member, and that database is what gets saved to path.
                            var documentData = GetDocument(this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI, path, alignment);
                            documentDataCollection.Add(documentData);
                            result.LogMessage(MessageType.Information, string.Format("Created {0}.", path), 0);

                            //begin copying, etc
                            result.LogMessage("Populating Drawing.");
                            var polys = new List<SheetGeneratorPolyline>();
                            // The database belongs to the document and is not disposed here.
                            // The second loop reads the database again through the
                            // stored document.
                            Database db = this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database;
                            // The lock allows database writes outside a command. It is released
                            // before the second pass locks the stored document again.
                            using (var documentLock = this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.LockDocument())
                            {
                                // if a north arrow block is specified, add the block table record to this database and get the modelspace object id
                                if (!string.IsNullOrWhiteSpace(settings.NorthArrowBlockName) &&
                                    SheetGenerator.FindBlockReference(documentData.NorthArrowModelSpaceId, settings.NorthArrowBlockName) == null)
                                {
                                    SaveDataDrawingBlock(settings.NorthArrowBlockName, db);
                                    // CopyViewshapeObjectsToModelSpace later reads this stored id
                                    // when wrapping block references.
                                    documentData.NorthArrowModelSpaceId = SheetGenerator.GetBlockTableRecordIdFromDatabaseByName(db, ObjectHostStatus.All);
                                }

                                // A single transaction covers every layout copy for this drawing
                                // plus the symbol table flush, so nothing is committed if any copy
                                // throws.
                                using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = db.TransactionManager.StartTransaction())
                                {

                                    result.LogMessage(" Transaction created");

                                    // Equals is an exact, case-sensitive comparison, so references
                                    // must hold the same path string as the drawings list.
                                    foreach (var lytRef in layouts.Where(x=>x.DrawingPath.Equals(path)))
                                    {

                                        result.LogMessage("   Layout Ref: Copy Layout");


                                        #region copy layout and save it
                                        // The handler is detached both before the throw and after
                                        // the loop ends, so it never stays subscribed across
                                        // layouts.
                                        LayoutManager.Current.LayoutCopied += LayoutCopied;

                                        bool copyRetried = false;
                                        do
                                        {
                                            // The LayoutCopied handler clears this flag only when
                                            // a copy completes, so the loop retries once; a second
                                            // failure ends work on this drawing.
                                            GJAJHHBCPOAKDKCONOLFDJGCGCAAKOLIKMFP = true;

                                            try
                                            {
                                                // The new layout takes the reference's name. A
                                                // half-made layout with that name would block the
                                                // retry, so every catch removes it first.
                                                LayoutManager.Current.CopyLayout(settings.LayoutName, lytRef.GetLayoutName());
                                            }
                                            catch (Autodesk.AutoCAD.Runtime.Exception)
                                            {
                                                //sometime the transaction manager throws this exception, when it happens, the layout is probaly
                                                // created bu the process did not complete, we remove the layout and try again
                                                RemoveFaultyLayout(lytRef.GetLayoutName());
                                            }
                                            catch (AccessViolationException)
                                            {
                                                //sometime the transaction manager throws this exception, when it happens, the layout is probaly
                                                // created bu the process did not complete, we remove the layout and try again
                                                RemoveFaultyLayout(lytRef.GetLayoutName());
                                            }
                                            catch (Exception)
                                            {
                                                // Any other failure also triggers the removal, so
                                                // every kind of exception leads to the same single
                                                // retry.
                                                RemoveFaultyLayout(lytRef.GetLayoutName());
                                            }

                                            // Worked case: the first failure leaves the flag true
                                            // with copyRetried false, so copyRetried becomes true
                                            // and the loop repeats. A second failure arrives here
                                            // with both true.
                                            if (GJAJHHBCPOAKDKCONOLFDJGCGCAAKOLIKMFP && copyRetried)
                                            {
                                                LayoutManager.Current.LayoutCopied -= LayoutCopied;
                                                throw new InvalidOperationException(string.Format("Could not copy layout {0}", lytRef.GetLayoutName()));
                                            }
                                            copyRetried = true;
                                        } while (GJAJHHBCPOAKDKCONOLFDJGCGCAAKOLIKMFP);

                                        LayoutManager.Current.LayoutCopied -= LayoutCopied;
                                        // ObjectId.GetObject opens the layout through the top
                                        // transaction started above. The as cast gives null if the
                                        // id is not a Layout.
                                        Layout newLayout = LayoutManager.Current.GetLayoutId(lytRef.GetLayoutName()).GetObject(OpenMode.ForWrite) as Layout;


                                        try
                                        {
                                            // LayoutCount includes Model, so this value lies past
                                            // every existing tab order and the new tab lands last.
                                            newLayout.TabOrder = LayoutManager.Current.LayoutCount; //move to end

                                            result.LogMessage(MessageType.Information, string.Format("  Created Layout {0}.", lytRef.GetLayoutName()), 1);

                                            // The polylines are chosen from both the document's
                                            // own list and the data drawing's list.
                                            polys.AddRange(lytRef.GetPolylines(documentData.SGPolylines, documentData.DataDrawingSGPolylines, settings));

                                            result.LogMessage("  Layout Ref: End");
                                        }
                                        finally
                                        {
                                            if (newLayout != null)
                                                newLayout.Dispose();
                                        }

                                        #endregion




                                    }


                                    // The flush runs before Commit so that its changes belong to
                                    // the same transaction.
                                    SheetGenerator.FlushSymbolTable(db, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL);

                                    transaction.Commit();
                                }

                                result.LogMessage("  Closing input drawing.");

                                result.LogMessage("Save new drawing");

                                // CloseInput loads every object into memory and releases the
                                // source file, which SaveAs to the same path then overwrites.
                                db.CloseInput(true);

                                // The file is saved in AC1032 format with the database's own
                                // security parameters. The document stays open for the second
                                // pass.
                                this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database.SaveAs(path, true, DwgVersion.AC1032,
                    this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database.SecurityParameters);

                                result.LogMessage(MessageType.Information, string.Format("Document {0} created and saved!", path), 0);

                            }
                        }
                        catch (System.Exception e)
                        {
                            // An IntentionalException is shown to the user and anything else is
                            // logged. Either way the run stops.
                            if (e is IntentionalException)
                                Common.ShowInformationToUser(e.Message, true);
                            else
                                Common.LogException(e, "Layouts.CreateLayout", null);

                            // From here on, later drawings are skipped and the second pass does
                            // not start, but the dialog setting is still reverted below.
                            result.ShouldContinue = false;
                            result.LogMessage(MessageType.Error, "Failed to create drawing: " + e.Message, 0);
                        }
                    }
                    // Integer arithmetic. With num = 4 and drawingIndex = 1 this gives 10 + 40 / 4
                    // = 20, and the last drawing always yields 30.
                    ReportProgress(10 + ((20 * (drawingIndex + 1)) / num));
                }

                // Remove setting from Autodesk dictionary
                result.LogMessage(" Revert XRefUpdateSetting.");
                // The setting is removed only if this call added it, and only after every save in
                // the first pass.
                if (removeDictionarySetting)
                    TaskDialog.HideableDialogSettingsDictionary.Remove(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave);

                if (result.ShouldContinue)
                {
                    // This runs only when every drawing succeeded in the first pass.
                    RemoveUnwantedLayouts(layouts, layoutNames); //remove other layouts from newly created drawings

                    result.LogMessage(MessageType.Information, "All layouts created successfully.", 0);

                    result.LogMessage(" Creating connected drawings (Connect Match Line).");
                    // Second pass, in the same order. It works from the documents stored in the
                    // first pass.
                    for (int drawingIndex = 0; drawingIndex < num; drawingIndex++)
                    {
                        result.LogMessage(" Processing drawing {0}/{1}");

                        if (result.ShouldContinue)
                        {
                            result.LogMessage("  Initialize drawing parameters");
                            string path = drawings[drawingIndex];
                            var layoutRefs = layouts.Where(x => x.DrawingPath.Equals(path)).ToList();

                            //get the document from the document data saved before
                            DocumentData docData = null;
                            try
                            {

                                // First throws if no entry matches. The exception is caught below
                                // and stops the run.
                                docData = documentDataCollection.First(x => x.Drawing.Name.Equals(path));
                                Document doc = docData.Drawing;

                                // LayoutManager.Current, used below, works on the active drawing,
                                // so this document is made current first.
                                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument = doc;
                                Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

                                using (var documentLock = doc.LockDocument())
                                {
                                    if (result.ShouldContinue)
                                    {
                                        using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = db.TransactionManager.StartTransaction())
                                        {
                                            result.LogMessage("  Adjust Match Line");
                                            // This runs before ConnectMatchLines so the first and
                                            // last references already carry their disabled match
                                            // line settings.
                                            AdjustMatchLine(layoutRefs);

                                            foreach (var layout in layoutRefs)
                                            {
                                                // Each reference's layout is made current before its
                                                // match lines are connected.
                                                LayoutManager.Current.CurrentLayout = layout.NewLayoutName;

                                                result.LogMessage(MessageType.Information, string.Format("   Processing layout {0}.", layout.GetLayoutName()), 1);

                                                var polys = layout.GetPolylines(docData.SGPolylines, docData.DataDrawingSGPolylines, settings);

                                                ConnectMatchLines(transaction, docData, layout, polys, layout.UseViewports, result);
                                            }

                                            // Model is made current again before the transaction
                                            // commits and the file is saved.
                                            LayoutManager.Current.CurrentLayout = "Model";

                                            transaction.Commit();
                                        }
                                    }


                                    // As in the first pass, all objects are loaded so the file at
                                    // path can be overwritten.
                                    db.CloseInput(true);
                                }


                                result.LogMessage("  Save new drawing");
                                db.SaveAs(path, true, DwgVersion.AC1032,
                    db.SecurityParameters);


                                // Only finished drawings are removed, so entries for failed
                                // drawings stay in the collection.
                                documentDataCollection.Remove(docData);
                                result.LogMessage(MessageType.Information, string.Format("Drawing {0} is done!", path), 0);
                            }
                            catch (System.Exception e)
                            {
                                if (e is IntentionalException)
                                    Common.ShowInformationToUser(e.Message, true);
                                else
                                    Common.LogException(e, "Layouts.PostCreateDrawing", null);

                                result.ShouldContinue = false;
                                result.LogMessage(MessageType.Error, "Failed to create drawing: " + e.Message, 0);
                            }
                        }


                        // Multiplication comes first. With num = 4 and drawingIndex = 3 this gives
                        // 30 + 240 / 4 = 90.
                        ReportProgress(30 + 60 * (drawingIndex + 1) / num);
                        result.LogMessage(" Drawing processed.");
                    }


                    if (result.ShouldContinue)
                    {
                        // Zooming runs only when both passes succeeded for every drawing.
                        ZoomExtentsLayouts(layouts);
                    }

                }
            }

            // 100 is reported even after a failure. Whether the run succeeded is carried in
            // result.
            this.ReportProgress(100);
            return result;
        }

        /// <summary>
        /// Deletes the named layout if it exists. Any exception is swallowed, so the copy loop goes
        /// on to its retry.
        /// </summary>
        private void RemoveFaultyLayout(string name)
        {

            // delete the faulty layout
            try
            {
                if (LayoutManager.Current.LayoutExists(name))
                {
                    LayoutManager.Current.DeleteLayout(name);
                }
            }
            catch { }
        }

        /// <summary>
        /// Closes the document without saving and copies its file next to it as a backup. The
        /// original is then reopened with read-only set to false and stored as the current document
        /// member. For Sheet01.dwg the backup is Sheet01_BACKUP.dwg. The code assumes the name ends
        /// in a four-character extension, and a shorter name throws in Substring.
        /// </summary>
        private void BackupAndReopenCurrentDwg(Autodesk.AutoCAD.ApplicationServices.Document doc)
        {
            string name = doc.Name;
            // Objects are loaded before the document closes, so the file is no longer held by the
            // database.
            doc.Database.CloseInput(true);

            doc.CloseAndDiscard();

            bool fileCreated = false;
            string newname = name.Substring(0, name.Length - 4) + "_BACKUP.dwg";

            try
            {
                if (File.Exists(newname))
                    File.Delete(newname);
            }
            catch (Exception e)
            {
                // Only the message is carried over. The original exception type and stack trace
                // are not kept.
                throw new Exception(e.Message);
            }
            // The copy is repeated every 500 ms until the file exists. Exceptions from File.Copy
            // are not caught here.
            while (fileCreated == false)
            {
                File.Copy(name, newname, true);
                if (File.Exists(newname))
                {
                    fileCreated = true;
                }
                else
                {
                    Thread.Sleep(500);
                }
            }

            doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Open(name, false);
            this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI = doc;
        }

        /// <summary>
        /// Clears the shared flag, which tells the copy loop that the last CopyLayout call
        /// completed.
        /// </summary>
        private void LayoutCopied(object sender, Autodesk.AutoCAD.DatabaseServices.LayoutCopiedEventArgs e)
        {
            GJAJHHBCPOAKDKCONOLFDJGCGCAAKOLIKMFP = false;
        }

        #region AdjustMatchLine

        /// <summary>
        /// When settings turn off the first or last match line block, the first or last reference
        /// gets adjacent info with CreateMatchlineWithNeighbourSheet set to false. An empty list
        /// changes nothing, and a one-element list has both sides replaced on the same reference.
        /// </summary>
        private void AdjustMatchLine(List<LayoutReference> layouts)
        {
            if (HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.CreateFirstMatchlineBlock == false)
            {
                //Remove first template match line
                LayoutReference FirstReference = layouts.FirstOrDefault();
                if (FirstReference != null)
                    FirstReference.PreviousSheetInfoAtStart = new AdjacentSheetInfo(null, null, null) { CreateMatchlineWithNeighbourSheet = false };
            }

            if (HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.CreateLastMatchlineBlock == false)
            {
                //Remove last template match line
                LayoutReference LastReference = layouts.LastOrDefault();
                if (LastReference != null)
                    LastReference.NextSheetInfoAtEnd = new AdjacentSheetInfo(null, null, null) { CreateMatchlineWithNeighbourSheet = false };
            }
        }

        #endregion AdjustMatchLine

        /// <summary>
        /// For each polyline of the given references that is also in the required list, this reads
        /// the profile projection viewshape vertices from its block. It then adds the polyline to
        /// the current space and adds the objects selected inside that polygon. Everything happens
        /// in one transaction committed at the end.
        /// </summary>
        private void CopyViewshapeObjectsToModelSpace(Autodesk.AutoCAD.ApplicationServices.Document doc, DocumentData document
            , List<SheetGeneratorPolyline> requiredViewshapesInThisDrawing
            , IEnumerable<LayoutReference> layoutRefs)
        {
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = doc.TransactionManager.StartTransaction())
            {
                foreach (var layoutRef in layoutRefs)
                {
                    foreach (var sPoly in layoutRef.GetPolylines(document.SGPolylines, document.DataDrawingSGPolylines, this.BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC)
                        .Where(x => requiredViewshapesInThisDrawing.Contains(x)))
                    {
                        List<Point2d> profilePoints2DCollection = null;

                        //cast is important, else exception "RXobject casing invalid"
                        using (BlockReference blockReference = transaction.GetObject(sPoly.GetBlockReferenceId(), OpenMode.ForWrite) as BlockReference)
                        {
                            //the smartblock wrapper for working with multiple versioned copus of SG blocks
                            SheetGeneratorBlockReference smartBlock = new SheetGeneratorBlockReference(
                                new DatabaseInfo(this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database), blockReference, document.NorthArrowModelSpaceId);

                            //get prof proj viewshape points
                            profilePoints2DCollection = smartBlock.GetProfileProjectionViewshapeVertices(1.1);
                        }

                        // The polyline is added whether or not viewshape points were found.
                        SheetGenerator.AddObjectToModelSpace(doc.Database.CurrentSpaceId, transaction, sPoly.GetPolylineId());

                        // if points exist, select the objects inside the viewshape polygon
                        if (profilePoints2DCollection != null)
                        {
                            Point3dCollection polygonSelection = new Point3dCollection();
                            // The 2D vertices are lifted to Z = 0 for the polygon selection.
                            profilePoints2DCollection.ForEach(x => polygonSelection.Add(new Point3d(x.X, x.Y, 0)));
                            // A window polygon selects only objects lying completely inside the
                            // polygon.
                            PromptSelectionResult result = doc.Editor.SelectWindowPolygon(polygonSelection);

                            // Any status other than OK, such as an empty selection, adds nothing.
                            if (result.Status == PromptStatus.OK)
                            {
                                foreach (SelectedObject s in result.Value)
                                {
                                    // Profile view parts are left out, and every other selected
                                    // object is added.
                                    if (!s.ObjectId.ObjectClass.Equals(
                                        Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.ProfileViewPart))))
                                    {
                                        SheetGenerator.AddObjectToModelSpace(doc.Database.CurrentSpaceId, transaction, s.ObjectId);
                                    }
                                }
                            }
                        }
                    }
                }

                transaction.Commit();
            }
        }

        #endregion Methods
    }
}
