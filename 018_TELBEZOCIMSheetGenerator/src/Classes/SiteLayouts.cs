using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;

using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal partial class SiteLayouts : AddinHelper
    {
        SiteLayoutsSettings _mSettings;
        SiteSettings _mSiteSettings;
        Document _mDocument;
        bool _mLayoutCopyPending;


        internal bool IsValid()
        {
            // The constructor sets these fields only when validation passes, so a false result
            // here means the settings were rejected.
            return _mDocument != null && _mSettings != null;
        }

        /// <summary>
        /// Update settings make CreateLayouts throw, so only create settings reach the body of that
        /// method.
        /// </summary>
        bool Update { get { return _mSettings is UpdateSiteLayoutsSettings; } }
        
        internal SiteLayouts(Document document, SiteSettings siteSettings, SiteLayoutsSettings layoutsSettings)
        {
            if (layoutsSettings.Validate(siteSettings, true)) //Check if settings are valid
            {
                (_mDocument,_mSettings,_mSiteSettings) = (document,layoutsSettings,siteSettings); //Fill in the core information
            }
        }
        private void Report(int percentage)
        {
            ReportProgress(new ProgressEventArgs(), "Creating Sheets", "Saving Parent Drawing",percentage);
        }
        /// <summary>
        /// Lets the catch blocks in the copy loop receive AccessViolationException, which the .NET
        /// Framework 4 runtime otherwise does not deliver to managed catch blocks.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        internal ProcessResult CreateLayouts(List<SheetGeneratorSitePolyline> viewports, PlanGroup group)
        {
            Report(1); //Starting message
            if (Update) { throw new InvalidOperationException("You cannot create layouts without settings. How did you get this far?"); } //User somehow got to create drawings function without creating settings
            _mSiteSettings.SheetSetFileToUse = _mSiteSettings.SheetSetFile; //In classic mode, always use the normal sheet set file
            AddPolylines(viewports); //Add the new viewports before saving (as some may have been added with selection set). Only add viewports that have shapes
            // Saves before ClearGeneratedEntities and the layout deletion, so the file each child
            // opens from still holds the polylines written by AddPolylines and the existing plan
            // layouts.
            _mDocument.Database.SaveAs(_mDocument.Name, true, DwgVersion.Current, _mDocument.Database.SecurityParameters); //Save the parent drawing to update the settings while closing
            ClearGeneratedEntities(_mDocument); //Then clear the parent drawing of all blocks and entities marked as generated
            CreateLayoutsSiteSettings createSettings = _mSettings as CreateLayoutsSiteSettings; //Try to get as create settings. Null if it's update settings.
            List<string> drawingPaths = GenerateDrawingPaths(viewports, createSettings, false); //Get the file path to save out drawings to, according to sheet numbers. If updating, these are dummy values
            int totalDrawings = drawingPaths.Count; //Remember the number of drawings to create
            List<SiteLayoutReference> searchPairs = ExtractSearchData(viewports, createSettings, drawingPaths, totalDrawings, group.PlanGroupName); //Bundles up the data needed to find relevant layout template in new/child drawings
            // The plan layouts already in the parent are captured before DeleteExistingLayouts.
            // The same names are later removed from each child in the second loop.
            List<string> existingLayouts = GetPlanLayouts(_mDocument.Database, _mSiteSettings.PlanPrintAreaBlockName, _mSiteSettings.PlanViewshapeLayer, group).Select(c => c.GetLayoutName()).ToList(); //Get the names of the plan layouts already in the parent drawing
            // This is a separate copy because DeleteExistingLayouts and DeleteNamedLayouts are
            // handed existingLayouts and may change it, while this list must keep the original
            // names for the second loop.
            List<string> layoutsNotDeleted = new List<string>(existingLayouts); //Keep a record of all the layouts we don't need to manually delete this time. Will be useful for the MAKE FILES process after the drawings are created
            DeleteExistingLayouts(searchPairs, existingLayouts); //Delete all the layouts in the parent drawing
            // Success here depends only on drawingPaths being non-null. Because drawingPaths.Count
            // is read above, a null list would already have thrown before this line.
            ProcessResult result = new ProcessResult(drawingPaths != null, null);
            Report(10);
            if (result.Successful) //We might have fallen out earlier
            {
                //Disable the "Do you want to update relative path of the XRef fields?" dialog box
                bool resetDialog = false; //Assume that we didn't have to hack the dialog box
                // The entry is added only when none exists, and resetDialog records that, so only
                // an entry this method added is removed after the loop. A user's own setting is
                // left untouched.
                if (!Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary.ContainsKey(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave)) //Add the flag if it's not there in the dictionary
                {
                    Autodesk.Internal.Windows.HideableDialogSettings setting = new Autodesk.Internal.Windows.HideableDialogSettings { Result = Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave_UpdateXRefRelativePathButon }; //Create a flag we can put in the dict to ensure it's not popping up
                    Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary.Add(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave, setting);
                    resetDialog = true;
                }
                result.AddEntry("Beginning creation of sheets");
                List<DocumentData> documentCacrosheets = new List<DocumentData>(); //Collect all the drawings we create in order to handle autosaving
                // First pass: for each target path, open a copy of the parent, copy the template
                // layout once per reference that belongs to that path, and save. The documents
                // stay open in documentCacrosheets for the second pass.
                for (int i = 0; i < totalDrawings; i++)
                {
                    result.AddEntry("Beginning cycle ");
                    // Once any drawing fails, the later iterations skip their work but still
                    // report progress.
                    if (result.Successful)
                    {
                        var paths = new { drawingPath = drawingPaths[i] }; //Anonymous class type for just the path we need
                        Document newDocument = null;
                        try
                        {
                            // Opens the file at the parent's name with its last four characters
                            // replaced by ".dwg", which is the parent drawing saved just above.
                            // Every child starts as a copy of that saved state, so the save must
                            // come first.
                            newDocument = DocumentCollectionExtension.Open(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager, _mDocument.Name.Substring(0, _mDocument.Name.Length - 4) + ".dwg", false); //Create the new drawing by opening a template drawing (now generated copy of parent drawing we just saved)
                            DocumentData newData = CreateDocumentData(newDocument, paths.drawingPath, group, true); //Generate the data
                            documentCacrosheets.Add(newData); //Add the new drawing to a list so that we're able to save out when we're done with all drawins
                            result.SetMessage(MessageType.Information, string.Format("Saving new sheet {0}", paths.drawingPath), 0); //Update the result
                            result.AddEntry("Beginning layout creation");
                            List<SheetGeneratorSitePolyline> createdPolylines = new List<SheetGeneratorSitePolyline>();
                            Database db = newDocument.Database; //Owned by the open document, which is saved and closed in the second pass
                            {
                                using (newDocument.LockDocument())
                                {
                                    // createSettings is null for update settings, but Update has
                                    // already thrown above, so it is not null here.
                                    if (!string.IsNullOrWhiteSpace(createSettings.NorthArrowBlockName)) //A North Arrow block is set
                                    {
                                        if (SheetGenerator.FindBlock(newData.Blocks, createSettings.NorthArrowBlockName) == null) //The drawing doesn't contain the North Arrow yet
                                        {
                                            ImportBlock(createSettings.NorthArrowBlockName, db); //Transfer the North Arrow from the master drawing
                                            newData.Blocks = SheetGenerator.GetBlocks(db, ObjectHostStatus.All); //Remember the location of the newly generated North Arrow
                                        }
                                    }
                                    using (Transaction transaction = db.TransactionManager.StartTransaction())
                                    {
                                        result.AddEntry("Starting transaction");
                                        // Only the references whose DrawingPath matches this
                                        // drawing are copied into it.
                                        foreach (SiteLayoutReference reference in searchPairs.Where(pair => paths.drawingPath == pair.DrawingPath)) //For each layout... because we need to copy from the TEMPLATE not from the autogenerated PLAN.
                                        {
                                            result.AddEntry("Starting reference ");
                                            // The handler is attached for each reference and
                                            // removed right after its copy loop, so it is attached
                                            // only while a copy for this reference is in progress.
                                            LayoutManager.Current.LayoutCopied += OnLayoutCopied;
                                            bool copyRetried = false;
                                            try
                                            {
                                            do
                                            {
                                                // Set before every copy attempt; OnLayoutCopied is
                                                // expected to clear it, so the loop repeats the copy
                                                // until that event fires, at most twice.
                                                _mLayoutCopyPending = true;
                                                try {
                                                    LayoutManager.Current.CopyLayout(createSettings.LayoutName,reference.GetLayoutName()); //Copy the template layout to the new name
                                                }
                                                catch (Exception) { 
                                                    // A failed copy removes any partly created layout
                                                    // with the target name, so the next pass of the loop
                                                    // can copy to the same name again; a second failure
                                                    // is passed on.
                                                    RemoveLayout(reference.GetLayoutName());
                                                    if (copyRetried) throw;
                                                }
                                                catch (AccessViolationException) { RemoveLayout(reference.GetLayoutName()); if (copyRetried) throw; }
                                                catch (System.Exception) { RemoveLayout(reference.GetLayoutName()); if (copyRetried) throw; }
                                                copyRetried = true;
                                            } while (_mLayoutCopyPending);
                                            }
                                            finally
                                            {
                                                LayoutManager.Current.LayoutCopied -= OnLayoutCopied;
                                            }
                                            Layout parentLayout = LayoutManager.Current.GetLayoutId(reference.GetLayoutName()).GetObject(OpenMode.ForWrite) as Layout; //Get the newly copied layout (we do it this way so we don't run the risk of extra spaces added to the end of a name if an invalid character was there)
                                            try
                                            {
                                                // LayoutCount is one past the highest existing tab
                                                // index, so this moves the layout to the end.
                                                parentLayout.TabOrder = LayoutManager.Current.LayoutCount; //Ensure this layout is last in tab order
                                                result.SetMessage(MessageType.Information, string.Format("Copied layout {0} from site template", reference.GetLayoutName()), 1); //Add a temp result to indicate that we have copied a layout from the template
                                                createdPolylines.AddRange(reference.GetPolylines(newData.Polylines)); //Collect the polylines of this layout
                                                result.AddEntry("Ending reference");
                                                parentLayout.Dispose();
                                            }
                                            finally
                                            {
                                                if (parentLayout != null)
                                                {
                                                    parentLayout.Dispose();
                                                }
                                            }
                                        }
                                        // Runs inside the transaction before Commit, so the thawed
                                        // layer state is saved along with the new layouts.
                                        SheetGenerator.ThawLayers(db, _mSiteSettings); //Thaw the layers we may not actually use in this remote drawing
                                        transaction.Commit(); //Save our new layouts
                                    }
                                    result.AddEntry("Ending additions to drawing");
                                    result.AddEntry("Completed generation of site layouts");
                                    // Loads all remaining data from the source file before SaveAs
                                    // writes to a different path.
                                    db.CloseInput(true);
                                    db.SaveAs(paths.drawingPath, db.SecurityParameters); //No need to reload, all of the data we use is stored in settings and on the disk.
                                    result.SetMessage(MessageType.Information, string.Format("Saved drawing {0}", paths.drawingPath), 0);
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            if (ex is IntentionalException)
                            {
                                Common.ShowMessage(ex.Message,true);
                            }
                            else
                            {
                                Common.LogException(ex,"Sheet Generator Create Drawings",null);
                            }
                            result.Successful = false; //Mark this process unsuccessful.
                            result.SetMessage(MessageType.Error, "Failed to save out new sheet" + ex.Message, 0);
                        }
                    }
                    // Covers the 10 to 30 percent band. For example, with 4 drawings the values
                    // are 15, 20, 25 and 30. Integer division rounds down.
                    Report(10 + (20 * (i + 1) / totalDrawings));
                }

                result.AddEntry("End main create loop.");


                if (resetDialog)
                {
                    Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary.Remove(Autodesk.AutoCAD.Internal.AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave);
                }
                
                // The parent's named layouts are removed only after every child was created
                // successfully. After a failure the parent keeps them.
                if (result.Successful)
                {
                    //Remove the no-longer-needed named layouts. This must be completed outside of the above transactions because they add their own flushes and new layouts get added to the Layouts dictionary while the transaction is working.
                    DeleteNamedLayouts(searchPairs, existingLayouts);
                    result.SetMessage(MessageType.Information, "Named sheets have been successfully stripped from the parent drawing", 0);
                    result.AddEntry("Starting stage 2.");
                    for (int i = 0; i < totalDrawings; i++)
                    {
                        result.AddEntry("Starting loop cycle ");
                        if (result.Successful)
                        {
                            var paths = new { drawingPath = drawingPaths[i] }; //Anonymous class type for just the path we need
                            result.AddEntry("Created anonymous class after cycle assert");
                            List<SiteLayoutReference> relevantSearchPairs = searchPairs.Where(reference => paths.drawingPath == reference.DrawingPath).ToList(); //Get a new copy used specifically for this document. Doesn't matter if it covers more than this drawing it won't be used anyway.
                            DocumentData newData = null;
                            try
                            {
                                // First throws if no open document matches this path. The catch
                                // below then marks the whole run as failed.
                                newData = documentCacrosheets.First(data => data.DrawingPath == paths.drawingPath);
                                Document document = newData.Document;
                                // The layout switches below act on LayoutManager.Current, which
                                // follows the active document, so this drawing must be made
                                // current first.
                                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument = document; //Bring this drawing to the front
                                Database db = document.Database;
                                using (document.LockDocument())
                                {
                                    if (result.Successful)
                                    {
                                        using (Transaction transaction = db.TransactionManager.StartTransaction())
                                        {
                                            result.AddEntry("starting transaction");
                                            ShowBackgroundImages(relevantSearchPairs); //Display background images if needed

                                            foreach (SiteLayoutReference reference in relevantSearchPairs) //Now, because we need to update the site plan in the NON TEMPLATE. We should have them saved!
                                            {
                                                LayoutManager.Current.CurrentLayout = reference.TabName; //Switch to the layout by its name
                                                result.SetMessage(MessageType.Information, string.Format("Generating layout {0}", reference.GetLayoutName()), 1);
                                                List<SheetGeneratorSitePolyline> layoutPolylines = reference.GetPolylines(newData.Polylines);
                                                GenerateLayout(transaction,newData,reference,layoutPolylines,reference.LayoutSettings,result,group,viewports,relevantSearchPairs);
                                            }
                                            // Switches back to model space before deletion, since
                                            // the current layout cannot be deleted.
                                            LayoutManager.Current.CurrentLayout = "Model";
                                            foreach (string name in layoutsNotDeleted) //Delete the layouts we didn't need to make, because that's a new feature and inconsistenst is bad
                                            {
                                                LayoutManager.Current.DeleteLayout(name);
                                            }
                                            transaction.Commit(); //Save the new database information onto the layout
                                        }
                                    }
                                    db.CloseInput(true); //Release this drawing 
                                }
                                result.AddEntry("ending document lock -> moving to document saving");
                                document.CloseAndSave(paths.drawingPath); //Save out the drawing we've created.

                                // Removing each saved document leaves only the unsaved ones in the
                                // list, which is what the discard loop below closes after a
                                // failure.
                                documentCacrosheets.Remove(newData); //Dispose and remove the document from the list for creating layouts in the real parent drawing
                                result.SetMessage(MessageType.Information, string.Format("CLOSING --- Completed updates to drawing {0}", paths.drawingPath), 0);
                            }
                            catch (System.Exception ex)
                            {
                                if (ex is IntentionalException)
                                {
                                    Common.ShowMessage(ex.Message,true);
                                }
                                else
                                {
                                    Common.LogException(ex,"Sheet Generator Create Drawings - second loop", null);
                                }
                                result.Successful = false; //Mark this process unsuccessful.
                                result.SetMessage(MessageType.Error, "Failed to save out new sheet" + ex.Message, 0);
                            }
                        }

                        // Covers the 30 to 90 percent band. For example, with 4 drawings the
                        // values are 45, 60, 75 and 90.
                        Report(30 + (60 * (i + 1) / totalDrawings));
                        result.AddEntry("In second loop.");
                    }
                    if (result.Successful) {
                        // Runs only when every drawing in both passes succeeded.
                        FinalizeSheetSet(_mSiteSettings.SheetSetFile);
                        result.SetMessage(MessageType.Success, "Parent drawing preparations completed", 0);
                        result.SetMessage(MessageType.Success, "Sheets successfully generated.", 0);
                    }
                    else
                    {
                        foreach (DocumentData d in documentCacrosheets)
                        {
                            d.Document.CloseAndDiscard(); //Discard other new revisions.
                        }
                    }
                }
                else
                {
                    // On failure in the first pass, every drawing still open is closed without
                    // saving.
                    foreach (DocumentData d in documentCacrosheets)
                    {
                        d.Document.CloseAndDiscard();
                    }
                }
            }
            Report(100);
            return result;
        }

        internal void DeleteLayouts(List<SiteLayoutReference> references)
        {
            if (references == null)
            {
                return;
            }
            foreach (SiteLayoutReference r in references)
            {
                RemoveLayout(r.GetLayoutName());
            }
            // Saves the parent to its own file right after the layouts are removed.
            _mDocument.Database.Save();
        }
        //Actions
        //Write database information
        private void AddPolylines(List<SheetGeneratorSitePolyline> viewports)
        {
            using (_mDocument.LockDocument())
            {
                using (Transaction transaction = _mDocument.TransactionManager.StartTransaction())
                {
                    foreach (SheetGeneratorSitePolyline line in viewports)
                    {
                        // Only block references are written to. Their first attribute, if there is
                        // one, receives the site handle, and plain polylines are left unchanged.
                        if (line.IsBlockReference) //Do not store full viewports, no need
                        {
                            BlockReference reference = transaction.GetObject(line.PolylineId(), OpenMode.ForRead) as BlockReference;
                            // Blocks without attributes are skipped, so indexing [0] cannot go out
                            // of range.
                            if (reference.AttributeCollection.Count > 0)
                            {
                                (transaction.GetObject(reference.AttributeCollection[0], OpenMode.ForWrite) as AttributeReference).TextString = line.SiteHandle();
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }
    }
}
