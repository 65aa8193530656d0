using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.SheetGenerator.Extensions;
using TELBEZO.CIM.SheetGenerator.Static_Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using TELBEZO.Util.LoggingTools;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Aec.DatabaseServices;
using TELBEZO.Authentication.Shared;
using TELBEZO.C3D.AutoCAD;
using TELBEZO.Accounts.Shared;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Client;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    /// <summary>                                                                                                                                   
    /// Handles all updates that are elements unique to civil jobs and not plans (urbs).                               
    /// </summary>
    internal partial class SiteLayouts : AddinHelper
    {
        #region " Methods "

        /// <summary>
        /// Generates the site sheets for a site file, i.e. EW, NB, SB sheets for a single site.
        /// </summary>
        /// <param name="documentsAndLayouts"></param>
        /// <param name="planGroup"></param>
        /// <param name="testMode"></param>
        /// <param name="defaultSheetSetLocation"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ProcessResult GenerateSiteSheets(List<Tuple<string, AutoCADLayoutBase>> documentsAndLayouts, PlanGroup planGroup, bool testMode=false, string defaultSheetSetLocation="")
        {
            // The guard throws before any progress task starts or any drawing opens, so a caller
            // with Update false gets an exception instead of a ProcessResult.
            if (!Update)
                throw new InvalidOperationException("You cannot use this method with Update set to false!"); //This method should not be used in export/review mode.

            //This method call enables progress to run in a separate thread in the background.
            RunProgressTask(1);

            //Prepare a process result and a progress processor.
            ProcessResult processResult = new ProcessResult(true, HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Editor);

            // Drawings are handled one group at a time. Each group is committed, saved and closed
            // before the next one opens, so if a later group fails, the earlier groups stay saved.
            // The catch then marks the whole result as failed.
            try
            {
                //Iterate through all layouts, building the call source bindings.
                foreach (var grouping in documentsAndLayouts.GroupBy(x => x.Item1).ToList())
                {
                    //Build a list of layout names for our resource manager.
                    var layoutNames = grouping.Select(x => x.Item2.Name).ToList();

                    //Open the drawing that the layouts are in.
                    var document = Application.DocumentManager.Open(grouping.Key, false);

                    //Set the document current.
                    Application.DocumentManager.CurrentDocument = document;

                    //Identify data files (for photometrics / 0830 Standard).
                    DocumentData documentData = GetDocumentData(document, grouping.Key, planGroup, true);

                    //Open the database for the drawing
                    using (document.LockDocument())
                    {
                        //Start the transaction
                        using (var docTransaction = document.TransactionManager.StartTransaction())
                        {
                            //Iterate through each layouts in the collection.
                            List<SiteLayoutReference> janus = AccessCallSourceBindings(grouping.Select(x => x.Item2).ToList(),
                                                               documentData.PhotometricAndC3DDataFiles, planGroup, grouping.Key);

                            // ==================================================================
                            //Set the sheet set handle.
                            if (string.IsNullOrWhiteSpace(defaultSheetSetLocation))
                            {
                                // The sheet set path is chosen before the adjacent sheet structure
                                // is built or sheets are added, because AddToSheetSet opens
                                // whatever SheetSetFileToUse holds at that moment. The value stays
                                // set after the loop and is what CompleteProcessing opens.
                                PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse = PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFile;
                            }
                            else
                            {
                                // A non-blank defaultSheetSetLocation overrides the stored sheet
                                // set file for this run and for every drawing group that follows.
                                // A value of only whitespace counts as blank and falls back to the
                                // stored file.
                                PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse = defaultSheetSetLocation;
                            }

                            //First, build the structure of adjacent sheet buildings.
                            BuildStructureOfAdjacentSheets(janus, layoutNames);

                            //Call on the static sheet set class to process the AutoCAD Sheet Set.
                            AddToSheetSet(janus, layoutNames);

                            //Next, we will update the site name in the sheet folder description based on the source of the base plan.
                            UpdateSiteNameInSheetFolders(janus);

                            //Finally, update each site layout.
                            int count = 0;
                            // Every drawing group resets count to zero and divides by its own
                            // reference count, so the progress value restarts at 10 and climbs to
                            // 90 for each drawing. With 4 references the steps are 30, 50, 70 and
                            // 90. If janus is empty, the loop body never runs, so there is no
                            // division by zero.
                            foreach (SiteLayoutReference siteLayoutReference in janus)
                            {
                                //Update the workitem processor.
                                processResult.Update(MessageType.Information, (string.Format("Updating site {0}", siteLayoutReference.SiteNumber)), 0);

                                //What's the periphery polyline?
                                var sitePeriPolylines = siteLayoutReference.GetSitePeriphery(documentData.PhotometricAndC3DDataFiles);

                                //Update the workitem processor.
                                processResult.Update(MessageType.Information, "Updating fields and attribute values on site layout", 1);

                                //Update the layout!
                                UpdateSiteLayout(docTransaction, documentData, siteLayoutReference, sitePeriPolylines, siteLayoutReference.SheetObjectId,
                                    processResult, planGroup, sitePeriPolylines, janus);

                                //This method call enables progress to run in a separate thread in the background.
                                RunProgressTask(10 + (80 * ++count / janus.Count));
                            }
                            //Commit the changes to the transaction.
                            docTransaction.Commit();
                        }
                    }
                    //Save the changes and close the site file.
                    document.CloseAndSave(grouping.Key);
                }
            }
            catch (Exception ex)
            {
                // IntentionalException messages are only logged as messages, while any other
                // exception is logged with its details. Both kinds end the run the same way below.
                if (ex is IntentionalException)
                    Common.LogMessage(ex.Message, true);
                else
                    Common.LogException(ex, "DII Exception", null);

                // Once Continue is false, the sheet set is not opened and no success message is
                // added. The progress meter is still driven to 100 below.
                processResult.Continue = false;
                processResult.Update(MessageType.Error, "Error updating the plan sheets: " + ex.Message, 0);
            }

            //If we were able to successfully do everything, issue the sheet set open command.
            if (processResult.Continue)
            {
                // In test mode the sheet set is not opened, but the success messages are still
                // reported.
                if (!testMode) // Open SheetSet
                    CompleteProcessing(PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse);

                //Update the workitem process.
                processResult.Update(MessageType.Success, "Successfully updated the site sheets.", 0);
                // CompleteProcessing only queues commands with SendStringToExecute. They run after
                // control goes back to AutoCAD, so the sheet set opens after this method returns.
                processResult.Update(MessageType.Success, "The sheet set will be opened once this method concludes.", 0);
            }

            //End the progress meter.
            RunProgressTask(100);

            //Return the result.
            return processResult;
        }
        #endregion

        #region " Static Methods "
        /// <summary>
        /// Gets the layouts of the supplied database along with the site numbers found on them.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="siteNumber"></param>
        /// <param name="siteName"></param>
        /// <param name="planGroup"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<AutoCADLayout> GetSiteLayoutNamesInCurrentDocument(Database database, string siteNumber, string siteName, PlanGroup planGroup)
        {
            // Every layout except Model is added, even when no site number is found on it. In that
            // case the entry has an empty site number, and callers such as LoadSheetInformation
            // filter those out.
            List<AutoCADLayout> autoCADLayouts = new List<AutoCADLayout>();
            // printAreas is computed outside the transaction and is not read anywhere in this
            // method.
            var printAreas = SheetGenerator.GetSiteBlockReferences(database, SheetGeneratorEntityType.PlanPrintAreaBlock,
                ObjectHostStatus.All, siteNumber, planGroup, "").ToList();
            using (var docTransaction = database.TransactionManager.StartTransaction())
            {
                var siteModels = SheetGenerator.GetSitePolylines(database, SheetGeneratorEntityType.ModelViewshape, ObjectHostStatus.All, planGroup);

                //Iterate through each layouts in the collection.
                foreach (DBDictionaryEntry entry in GetDatabaseNameCollection(database, docTransaction))
                {
                    // The comparison is case-sensitive and ordinal, so only a dictionary key of
                    // exactly "Model" is skipped.
                    if (!entry.Key.Equals("Model"))
                    {
                        ClosedRange siteArea = new ClosedRange();
                        ClosedRange sheetArea = new ClosedRange();
                        string siteNumberFromModel = string.Empty;
                        string siteNameFromModel = string.Empty;

                        //Get the layout
                        using (var layout = docTransaction.GetObject(entry.Value, OpenMode.ForRead) as Layout)
                        {
                            //Get the block table record to iterate through the block references.
                            using (var blockTableRecord = docTransaction.GetObject(layout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord)
                            {
                                // When several entities on one layout resolve to a site number,
                                // the last one found wins, because each non-empty value overwrites
                                // the previous one.
                                foreach (var id in GetEntities(docTransaction, blockTableRecord))
                                {                                    
                                    //Scrap together some entity data here, just to take a closer look at the properties of the selected object.
                                    var entityData = SheetGenerator.GetEntityData(id, database, docTransaction);

                                    if (entityData != null)
                                    {
                                        string siteNumberFromModelSpaceScoped = string.Empty;
                                        // An entity counts only when its ObjectId matches one of
                                        // the model viewshape polylines gathered above for this
                                        // plan group.
                                        var model = siteModels.FirstOrDefault(x => x.ObjectId == entityData.ObjectId); //find matching plan model from database / planGroup
                                        if (model != null)
                                        {
                                            // The site number is read from the first attribute of
                                            // the parent block reference. If the parent is not a
                                            // block reference or has no attributes, the number
                                            // stays empty.
                                            var modelBlock = docTransaction.GetObject(model.GetParentObjectId(), OpenMode.ForRead) as BlockReference;
                                            if (modelBlock != null && modelBlock.AttributeCollection.Count > 0)
                                            {
                                                siteNumberFromModelSpaceScoped = ((AttributeReference)docTransaction.GetObject(modelBlock.AttributeCollection[0], OpenMode.ForRead)).TextString;
                                            }
                                        }
                                        else
                                        {
                                            // Entities that are not site models have their
                                            // attributes printed only. They do not affect the
                                            // returned layout.
                                            SheetGenerator.PrintEntityAttributes(id, database, docTransaction);
                                        } 
                                        
                                        //Set it if it was instantiated properly.
                                        if (!string.IsNullOrEmpty(siteNumberFromModelSpaceScoped))
                                        {
                                            siteNumberFromModel = siteNumberFromModelSpaceScoped;
                                        }
                                    }
                                }
                            }
                        }

                        // The siteArea, sheetArea and site name passed here are always the empty
                        // defaults created above. Only the layout name and site number come from
                        // the drawing.
                        autoCADLayouts.Add(new AutoCADLayout(entry.Key, siteArea, siteNumberFromModel, sheetArea, siteNameFromModel));
                    }
                }//End iteration through layouts
                // Commit closes a read-only transaction; committing is cheaper in AutoCAD than
                // letting the transaction abort on dispose.
                docTransaction.Commit();
            }
            //Return the documents and layouts.
            return autoCADLayouts.OrderBy(x => x.LayoutTab).ToList();
        }//End Method

        /// <summary>
        /// Gets the layout with the supplied name, when a site number can be found on it.
        /// </summary>
        /// <param name="layoutName"></param>
        /// <param name="database"></param>
        /// <param name="siteNumber"></param>
        /// <param name="siteName"></param>
        /// <param name="planGroup"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static AutoCADLayout GetLayoutByName(string layoutName, Database database, string siteNumber, string siteName, PlanGroup planGroup)
        {
            using (var docTransaction = database.TransactionManager.StartTransaction())
            {
                var siteModels = SheetGenerator.GetSitePolylines(database, SheetGeneratorEntityType.ModelViewshape, ObjectHostStatus.All, planGroup);

                //Iterate through each layouts in the collection.
                foreach (DBDictionaryEntry entry in GetDatabaseNameCollection(database, docTransaction))
                {
                    if (!entry.Key.Equals("Model"))
                    {
                        ClosedRange siteArea = new ClosedRange();
                        ClosedRange sheetArea = new ClosedRange();
                        string siteNumberFromModel = string.Empty;
                        string siteNameFromModel = string.Empty;

                        //Get the layout
                        using (var layout = docTransaction.GetObject(entry.Value, OpenMode.ForRead) as Layout)
                        {
                            //Make sure the layout names match, so we avoid iterations that serve no purpose.
                            if (!layout.LayoutName.Equals(layoutName)) 
                                continue;

                            //Get the block table record to iterate through the block references.
                            using (var blockTableRecord = docTransaction.GetObject(layout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord)
                            {
                                foreach (var id in GetEntities(docTransaction, blockTableRecord))
                                {
                                    //Scrap together some entity data here, just to take a closer look at the properties of the selected object.
                                    var entityData = SheetGenerator.GetEntityData(id, database, docTransaction);

                                    if (entityData != null)
                                    {
                                        string siteNumberFromModelSpaceScoped = string.Empty;
                                        var model = siteModels.FirstOrDefault(x => x.ObjectId == entityData.ObjectId); //find matching plan model from database / planGroup
                                        if (model != null)
                                        {
                                            var modelBlock = docTransaction.GetObject(model.GetParentObjectId(), OpenMode.ForRead) as BlockReference;
                                            if (modelBlock != null && modelBlock.AttributeCollection.Count > 0)
                                            {
                                                siteNumberFromModelSpaceScoped = ((AttributeReference)docTransaction.GetObject(modelBlock.AttributeCollection[0], OpenMode.ForRead)).TextString;
                                            }
                                        }
                                        else
                                        {
                                            SheetGenerator.PrintEntityAttributes(id, database, docTransaction);
                                        }

                                        //Set it if it was instantiated properly.
                                        if (!string.IsNullOrEmpty(siteNumberFromModelSpaceScoped))
                                        {
                                            siteNumberFromModel = siteNumberFromModelSpaceScoped;
                                            // Returns on the first entity that resolves to a site
                                            // number. Unlike the multi-layout version, later
                                            // entities cannot override that value.
                                            return new AutoCADLayout(entry.Key, siteArea, siteNumberFromModel, sheetArea, siteNameFromModel);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }//End iteration through layouts
                // This is reached only when no layout of that name carried a site number. The
                // early return disposes the transaction without committing, and for reads alone
                // that has no effect on the drawing.
                docTransaction.Commit();
            }
            // Null means either that no layout has this exact, case-sensitive name or that the
            // layout exists but has no site number on it.
            return null;
        }

        /// <summary>
        /// Gets the object id of the layout with the supplied name, or ObjectId.Null when there is none.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="layoutName"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ObjectId GetLayoutObjectIdByName(Database database, string layoutName)
        {
            ObjectId layoutObjectId = ObjectId.Null;
            using (var docTransaction = database.TransactionManager.StartTransaction())
            {
                //Iterate through each layouts in the collection.
                foreach (DBDictionaryEntry entry in GetDatabaseNameCollection(database, docTransaction))
                {
                    // The lookup ignores case here, while GetLayoutByName compares layout names
                    // exactly. A name differing only in case is found here but not there.
                    if (string.Equals(entry.Key, layoutName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        layoutObjectId = entry.Value;
                        break;
                    }
                }
                docTransaction.Commit();
            }
            //Return the existing layout.
            return layoutObjectId;
        }//End Method

        /// <summary>
        /// Gets the layout dictionary of the database.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static DBDictionary GetDatabaseNameCollection(Database database, Transaction transaction)
        {
            return transaction.GetObject(database.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary;
        }

        /// <summary>
        /// Replaces the tokens in a file name with the supplied values.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="siteNumber"></param>
        /// <param name="extension"></param>
        /// <param name="siteName"></param>
        /// <param name="exportFilter"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ReplaceFileNameTokens(string fileName, string siteNumber, string extension, string siteName, string exportFilter, string dateTime)
        {
            // Replacements run in sequence on the result so far, so a value that itself contains a
            // later token, for example a site name holding "[DateTime]", is also replaced.
            return fileName.Replace("[SiteNumber]", siteNumber)
                .Replace("[Extension]", extension)
                .Replace("[SiteName]", siteName)
                .Replace("[DateTime]", dateTime)
                .Replace("[ExportFilter]", exportFilter);
        }

        /// <summary>
        /// Does some basic checking on the parameter to ensure it is valid for an image file name.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="includeExtension"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsValidImageFileName(string fileName, bool includeExtension)
        {
            // Tokens are replaced with plain words so that the brackets in a valid token do not
            // count as invalid characters. When includeExtension is false, "[Extension]" is kept,
            // but brackets are valid file name characters, so it still passes.
            string fileStem = ReplaceFileNameTokens(fileName, "SiteNumber", includeExtension ? "Extension" : "[Extension]",
                "SiteName", "ExportFilter", "DateTime");

            if (string.IsNullOrWhiteSpace(fileStem))
                return false;

            //Check for invalid characters in the filename, and return false if there are any.
            foreach (char invalidChar in System.IO.Path.GetInvalidFileNameChars())
            {
                // The null or whitespace check repeats the one above. The stem never changes
                // inside the loop, so only the Contains check can fail here.
                if (string.IsNullOrWhiteSpace(fileStem) || fileStem.Contains(invalidChar))
                    return false;
            }

            //I guess its a good file name.
            return true;
        }

        /// <summary>
        /// Sends SHEETSETOPEN and then the file path as a separate input, with the newline ending
        /// the path prompt. The leading underscore and dot pick the global, non-redefined command,
        /// and the trailing space submits it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CompleteProcessing(string outputFile)
        {
            //Open the sheet set.
            HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.SendStringToExecute("_.SHEETSETOPEN ", true, false, false);

            //Supply the sheet set file.
            HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.SendStringToExecute(outputFile + "\n", true, false, false);
        }

        /// <summary>
        /// Opens the sheet set database of the supplied file.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="sheetSetMgr"></param>
        /// <param name="acSmDatabase"></param>
        /// <param name="sheetSet"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OpenSiteLayoutSheetSet(string filePath, out AcSmSheetSetMgr sheetSetMgr, out AcSmDatabase acSmDatabase, out AcSmSheetSet sheetSet)
        {
            // The sheet set manager is a COM object created from its class id. Each call creates a
            // fresh manager, and every caller closes the database it opened in a finally block.
            sheetSetMgr = (AcSmSheetSetMgr)Activator.CreateInstance(Type.GetTypeFromCLSID(
                new Guid("{DC569C91-A136-11D2-AB03-0000F8757FE8}")));
            // Passing false means a lock is not requested at open time. AddToSheetSet takes an
            // explicit LockDb before it writes.
            acSmDatabase = sheetSetMgr.OpenDatabase(filePath, false);
            sheetSet = (AcSmSheetSet)acSmDatabase.GetSheetSet();
        }//End Method

        /// <summary>
        /// Returns a collection of sheet handles, starting with the sheet set handle.
        /// </summary>
        /// <param name="sheetSet"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<string> GetSheetSetHandles(AcSmSheetSet sheetSet)
        {
            //Add the sheet set handle.
            List<string> sheetSetHandles = new List<string> { sheetSet.GetObjectId().GetHandle() };

            //Add the sheet handles.
            sheetSetHandles.AddRange(GetSheetEnumerator(sheetSet).Select(x => x.GetObjectId().GetHandle()));

            //Return the collection to the caller.
            return sheetSetHandles;
        }//End Method

        /// <summary>
        /// Returns a variable representing the object id as handle for the referenced object.
        /// </summary>
        /// <param name="sheetComponent"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetSheetHandle(IAcSmComponent sheetComponent)
        {
            return sheetComponent.GetObjectId().GetHandle();
        }

        /// <summary>
        /// Returns a collection of IAcsmSheet objects (one for each sheet).
        /// </summary>
        /// <param name="enumerable"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IEnumerable<AcSmSheet> GetSheetEnumerator(IAcSmSheetSet enumerable)
        {
            return GetSheets(enumerable.GetSheetEnumerator());
        }

        /// <summary>
        /// Uses the supplied enumerator to return a collection of IAcSmSheet objects, one for each sheet in the sheet set.
        /// </summary>
        /// <param name="sheets"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IEnumerable<AcSmSheet> GetSheets(IAcSmEnumComponent sheets)
        {
            // The loop ends only when Next returns null. The enumeration is lazy, so the sheet set
            // database must stay open until the caller finishes iterating.
            while (true)
            {
                //Iterate and return a collection of sheets.
                var branch = sheets.Next();

                //Exit out if there are no more sheets...
                if (branch == null)
                    yield break;

                // Subsets are walked in place, so their sheets come back in enumeration order.
                if (branch is IAcSmSubset subset)
                {
                    foreach (AcSmSheet subsetSheet in GetSheets(subset.GetSheetEnumerator()))
                        yield return subsetSheet;
                    continue;
                }

                yield return (AcSmSheet)branch;
            }
        }

        /// <summary>
        /// Adds each site layout to the Autocad Sheet Set File.
        /// </summary>
        /// <param name="postBuildSteps"></param>
        /// <param name="layoutNames"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddToSheetSet(List<SiteLayoutReference> postBuildSteps, List<string> layoutNames)
        {
            //Add the sheet to the sheet set.
            AcSmSheetSetMgr sheetSetMgr;
            AcSmDatabase acSmDatabase;
            AcSmSheetSet sheetSet;
            OpenSiteLayoutSheetSet(PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse, out sheetSetMgr, out acSmDatabase, out sheetSet);
            try
            {
                try
                {
                    //Lock the sheet set database
                    acSmDatabase.LockDb(acSmDatabase);

                    //Add a sheet to the SheetSet
                    foreach (var postBuildStep in postBuildSteps)
                    {
                        // Sheets are added in the order of the references list while the database
                        // is locked. A failure on any one sheet stops the rest and propagates out
                        // to the caller's catch.
                        AddSheetToSheetSet(postBuildStep, layoutNames, sheetSetMgr, acSmDatabase, sheetSet);
                    }
                }
                finally
                {
                    // Unlocking happens in a finally block so that a failure while adding one
                    // sheet does not leave the sheet set database locked. The Close in the outer
                    // finally then runs either way.
                    acSmDatabase.UnlockDb(acSmDatabase, true);
                }//End Try

                // The link pass runs after the database is unlocked, so it reads the sheets just
                // added together with any that were already in the set.
                SiteLayoutReference lastSlr = null;
                AdjacentSheetInfo lastAdjacentSheetInfo = null;

                //Now update the handles in the sites settings, so they can be stored globally, and accessed later when a user wants to re-use a layout and not add new ones.
                //Iterate through the sheets in the set.
                foreach (AcSmSheet sheet in GetSheetEnumerator(sheetSet))
                {
                    AcSmAcDbLayoutReference layoutReference = sheet.GetLayout();
                    // Sheets are matched back to site layout references by both layout name and
                    // drawing file name, so two drawings with a layout of the same name do not
                    // collide. Sheets in the set that match no reference are skipped and do not
                    // break the previous/next chain.
                    SiteLayoutReference siteLayoutReference = postBuildSteps.FirstOrDefault(x => x.LayoutName == layoutReference.GetName() && x.FileName == layoutReference.GetFileName());
                    AdjacentSheetInfo currentAdjacentSheetInfo = new AdjacentSheetInfo(sheet.GetObjectId().GetHandle(),
                                                                                        layoutReference.GetFileName(),
                                                                                        layoutReference.GetName());

                    //Update the site layout reference...
                    if (siteLayoutReference != null)
                    {
                        // This stores the handle of the sheet set object, not of the individual
                        // sheet; every reference matched in this loop gets the same value. The
                        // per-sheet handle is kept in CurrentAdjacentSheetInfo.
                        siteLayoutReference.SheetObjectId = sheetSet.GetObjectId().GetHandle();

                        //Reset the previous and next sheets, and note the current one.
                        siteLayoutReference.PreviousAdjacentSheetInfo = null;
                        siteLayoutReference.CurrentAdjacentSheetInfo = currentAdjacentSheetInfo;
                        siteLayoutReference.NextAdjacentSheetInfo = null;

                        //Link this sheet and the previous one to each other when a previous one exists.
                        if (lastAdjacentSheetInfo != null)
                        {
                            // Neighbours follow the order the sheet set enumerator returns its
                            // sheets, not the order of the references list. The first matched
                            // sheet keeps a null previous link and the last keeps a null next
                            // link.
                            siteLayoutReference.PreviousAdjacentSheetInfo = lastAdjacentSheetInfo;
                            // Whenever lastAdjacentSheetInfo is set, lastSlr was set in the same
                            // step, so this dereference only happens on a reference recorded
                            // earlier in the loop.
                            lastSlr.NextAdjacentSheetInfo = currentAdjacentSheetInfo;
                        }

                        //Allows us to access the previously available site layout reference records from the last iteration of this loop.
                        lastSlr = siteLayoutReference;
                        lastAdjacentSheetInfo = currentAdjacentSheetInfo;
                    }
                }//End
            }
            finally
            {
                // Close the sheet set.
                sheetSetMgr.Close(acSmDatabase);
            }
        }

        /// <summary>
        /// Provides the layout name and sheet set designation information to use when adding a layout to the sheet set.
        /// </summary>
        /// <param name="sheetSetFile"></param>
        /// <param name="fileToExclude"></param>
        /// <param name="siteNumberBeingWorkedOn"></param>
        /// <param name="planGroup"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<Tuple<string, AutoCADLayout>> ConstructSheetInformation(string sheetSetFile, string fileToExclude,
                                                                                     string siteNumberBeingWorkedOn, PlanGroup planGroup)
        {
            return LoadSheetInformation(sheetSetFile, fileToExclude, siteNumberBeingWorkedOn, planGroup);
        }


        /// <summary>
        /// Reads the drawings referenced by the sheet set and returns their layouts that carry a site number.
        /// </summary>
        /// <param name="sheetSetFile"></param>
        /// <param name="fileToExclude"></param>
        /// <param name="siteNumberBeingWorkedOn"></param>
        /// <param name="planGroup"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<Tuple<string, AutoCADLayout>> LoadSheetInformation(string sheetSetFile, string fileToExclude, string siteNumberBeingWorkedOn,
                                                                               PlanGroup planGroup)
        {
            //Define a collection that will store the document and layout names.
            List<Tuple<string, AutoCADLayout>> documentsLayouts = new List<Tuple<string, AutoCADLayout>>();

            //Load the sheet set.
            AcSmSheetSetMgr sheetSetMgr;
            AcSmDatabase acSmDatabase;
            AcSmSheetSet sheetSet;
            OpenSiteLayoutSheetSet(sheetSetFile, out sheetSetMgr, out acSmDatabase, out sheetSet);
            try
            {
                //Iterate through the sheets in the set.
                foreach (var enumerable in GetSheetEnumerator(sheetSet))
                {
                    AcSmAcDbLayoutReference layoutReference = enumerable.GetLayout();
                    var currentAdjacentSheetInfo = new AdjacentSheetInfo(enumerable.GetObjectId().GetHandle(), 
                                                                        layoutReference.GetFileName(),
                                                                        layoutReference.GetName());
                    string file = layoutReference.GetFileName();
                    string name = layoutReference.GetName();

                    //Get the database of the layout to confirm that the layout that the file and layout name exist...
                    using (var siteDatabase = new Database(false, true))
                    {
                        try
                        {
                            // Each sheet's drawing is read as a side database without opening it
                            // in the editor. The share mode lets a drawing that is already open
                            // elsewhere still be read.
                            siteDatabase.ReadDwgFile(file, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);

                            //Skip files that were already read.
                            if (!documentsLayouts.Exists(x => x.Item1.Equals(file)))
                            {
                                //Get the layouts. It can be more than one since title blocks can be combined as a title block and a
                                //plot area separately.
                                List<AutoCADLayout> autoCADLayouts = GetSiteLayoutNamesInCurrentDocument(siteDatabase, fileToExclude, siteNumberBeingWorkedOn, planGroup);
                                // Only the first sheet from each drawing triggers a scan, and that
                                // scan returns every layout in the drawing. Later sheets in the
                                // same file are skipped, so one file never yields duplicate rows.
                                if (autoCADLayouts != null && autoCADLayouts.Count > 0)
                                {
                                    foreach (AutoCADLayout autoCADLayout in autoCADLayouts)
                                    {
                                        // Layouts without a site number are left out, so a drawing
                                        // with no site models contributes nothing and is not
                                        // recorded as read. Its next sheet in the set causes it to
                                        // be scanned again.
                                        if (!string.IsNullOrWhiteSpace(autoCADLayout.SiteNumber))
                                            documentsLayouts.Add(new Tuple<string, AutoCADLayout>(file, autoCADLayout));
                                    }
                                }
                            }
                        }
                        catch
                        {
                            //Skip drawings that cannot be read.
                            continue;
                        }
                    }
                }//End iteration of sheets in the sheet set.
            }
            finally
            {
                // The sheet set is closed even when enumeration throws. Errors from reading a
                // single drawing are swallowed above, so one unreadable file does not stop the
                // rest.
                sheetSetMgr.Close(acSmDatabase);
            }//End try

            //Returns the document name and the layouts.
            return documentsLayouts;
        }
        #endregion
    }//End Namespace Class
}//End Namespace
