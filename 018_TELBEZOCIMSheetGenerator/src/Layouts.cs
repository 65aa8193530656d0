/*
 * Builds a set of sheet drawings, each holding paper-space layouts cut from a list of sheet
 * polylines, and reports progress and messages through a ProcessResult. CreateLayouts works in two
 * passes. The first pass opens a base drawing once per output drawing, copies a template layout
 * for each sheet, sets up its viewports and north arrows, and saves it under the new path. The
 * second pass runs only if every first-pass drawing succeeded: it reopens each saved document,
 * adds connections between layouts, deletes the starter layouts, and saves. The documents opened
 * in the first pass are kept in a list so the second pass can reuse them and any failure can
 * discard the unsaved ones.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Internal.Windows;
using Autodesk.Windows;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class Layouts : AddinHelper
    {
        /// <summary>
        /// Null when the constructor rejected the settings, which makes CorrectSettings return
        /// false; CreateLayouts casts it to CreateLayoutsSettings.
        /// </summary>
        private LayoutsSettings settings;
        private GeneralSettings generalSettings;
        private Document document;

        /// <summary>
        /// Set to true before every copy attempt in CreateLayouts; the copy loop keeps retrying
        /// while it stays true.
        /// </summary>
        private bool _needToCreateBrandNewLayout = false;

        /// <summary>
        /// Check if the Layouts have all been set
        /// </summary>
        /// <returns>if all settings are set</returns>
        internal bool CorrectSettings()
        {
            // Both fields stay null when the constructor returned early on invalid settings, so
            // this check also tells a caller whether construction succeeded.
            if (document == null || settings == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True for update settings; CreateLayouts throws on those because it only builds new
        /// drawings.
        /// </summary>
        private bool Update => settings is UpdateLayoutsSettings;

        internal Layouts(Document _document, GeneralSettings _generalSettings, LayoutsSettings _settings)
        {
            Tracker.LogFeature();
            // On invalid settings the object is left with null fields and is not usable for
            // generation.
            if (!_settings.Valid(_generalSettings, true)) return;

            document = _document;
            settings = _settings;
            generalSettings = _generalSettings;
        }

        private void UpdateProgress(int progress)
        {
            // Every progress report uses the same title and caption and changes only the
            // percentage.
            SendProgress(new ProgressEventArgs(), StringFormatter.ReadString((int)Strings.Laying_out_sheets), StringFormatter.ReadString((int)Strings.Generating_layouts), progress);
        }

        /// <summary>
        /// Generates the layouts
        /// </summary>
        /// <param name="polylinesToWorkWith"></param>
        /// <returns></returns>
        [HandleProcessCorruptedStateExceptions]
        internal ProcessResult CreateLayouts(List<SheetGeneratorPolyline> polylinesToWorkWith)
        {
            UpdateProgress(1);

            // Checked before any drawing is opened, so update settings fail before anything
            // changes.
            if (Update)
            {
                throw new InvalidOperationException(StringFormatter.ReadString((int)Strings.This_is_only_for_creating_new_sheets_not));
            }

            // The sheet set file chosen in the general settings is marked as the one to use before
            // generation starts.
            generalSettings.SheetSetFileToUse = generalSettings.SheetSetFile;

            SetDrawingSizeVariables(document);

            // Order the polylines by their max Y value
            polylinesToWorkWith = polylinesToWorkWith.OrderBy(p => p.MaxY).ToList();

            var createSettings = settings as CreateLayoutsSettings;

            // Get the name of the drawings to create and save to paths
            var drawings = GetDrawingsToCreate(polylinesToWorkWith, createSettings, false);
            // Both passes run this many times, and the progress formulas divide by it; with zero
            // drawings neither loop runs, so the division never happens.
            var drawingCount = drawings.Count;
            var layouts = CreateLayoutReferences(polylinesToWorkWith, createSettings, drawings, drawingCount);

            // Get the already existing layouts from the print area block
            var existingLayouts = GetTempLayouts(document.Database, generalSettings.PlanPrintAreaBlockName, generalSettings.ProfilePrintAreaBlockName)
                .Select(l => l.Name)
                .ToList();

            // The copy is kept so the second pass can delete the starter layouts by these names
            // after the layouts have been connected.
            var copyOfExistingLayoutsNamesList = new List<string>(existingLayouts);

            DeleteRequiredLayouts(layouts, existingLayouts);

            // Create the result object which contains the result of the FileToGenerate
            ProcessResult processResult = new ProcessResult(drawings != null);

            UpdateProgress(10);

            if (processResult.PassValidation)
            {
                // Remembers whether this call added the dialog entry, so only an entry added here
                // is removed once the first pass ends.
                var autoCadSettingDialogSet = false;
                var dialogSettings = TaskDialog.HideableDialogSettingsDictionary;
                // An answer already stored for this dialog is left unchanged; otherwise the xref
                // relative-path update answer is stored so saving does not stop to ask.
                if (!dialogSettings.ContainsKey(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave))
                {
                    HideableDialogSettings value = new HideableDialogSettings
                    {
                        // https://knowledge.autodesk.com/search-result/caas/sfdcarticles/sfdcarticles/How-to-prevent-AutoCAD-from-popping-up-prompt-messages-from-API.html
                        Result = AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave_UpdateXRefRelativePathButon
                    };
                    dialogSettings.Add(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave, value);
                    autoCadSettingDialogSet = true;
                }

                processResult.AddMessage("Beginning layout generation.");

                var listOfGeneratedLocalDocuments = new List<DocumentData>();

                // For each drawing that needs to be created
                for (int i = 0; i < drawingCount; i++)
                {
                    processResult.AddMessage("Generating the layouts for a drawing.");

                    // After a failed drawing the rest of this loop does nothing but update
                    // progress, so no further drawings are opened.
                    if (processResult.PassValidation)
                    {
                        // Create the new drawing name
                        string newDrawingPath = drawings[i];
                        try
                        {
                            // The base drawing's path is the current drawing's name with its last
                            // four characters removed and "Base.dwg" appended, e.g. "Route.dwg"
                            // becomes "RouteBase.dwg"; the same base is opened again for every
                            // output drawing.
                            var loadedDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Open(document.Name.Substring(0, document.Name.Length - 4) + "Base.dwg",
                                false);
                            var alignment = SheetGenerator.FindAlignment(loadedDocument.Database, createSettings.AlignmentName);

                            // The data ties the opened document to the output path; the second
                            // pass uses that path to find it again.
                            var documentData = SetupDocumentData(loadedDocument, newDrawingPath, alignment);

                            // Added before any work on the drawing, so a failure later in this
                            // drawing still leaves it in the list and it is discarded at the end.
                            listOfGeneratedLocalDocuments.Add(documentData);
                            processResult.AddMessage(MessageType.Information, $"Opening member drawing {newDrawingPath}", 0);

                            processResult.AddMessage("Creating port north preamble.");

                            var VerticalVPsPolylines = new List<SheetGeneratorPolyline>();
                            // This database is not disposed here. The Document it came from stays
                            // in listOfGeneratedLocalDocuments, and the second pass reuses its
                            // Database property.
                            var localDatabase = loadedDocument.Database;
                            {
                                using (loadedDocument.LockDocument())
                                {
                                    // The north arrow block is inserted only when a name is
                                    // configured and the block is not already found; afterwards
                                    // the stored object id is refreshed from the database.
                                    if (!String.IsNullOrWhiteSpace(createSettings.NorthArrowBlockName) && documentData.ambiguosBlockObjectId.FindBlockNameInBlock(createSettings.NorthArrowBlockName) == null)
                                    {
                                        InsertNorthArrowBlock(createSettings.NorthArrowBlockName, localDatabase);
                                        documentData.ambiguosBlockObjectId = localDatabase.LastPolyline(ObjectHostStatus.All);
                                    }

                                    using (var transaction = localDatabase.TransactionManager.StartTransaction())
                                    {
                                        processResult.AddMessage("Setting the page sizes for the layouts.");
                                        // Set the viewports and print area for all created layouts
                                        foreach (var layout in layouts.Where(l => l.Drawing == newDrawingPath))
                                        {
                                            processResult.AddMessage("Setting up viewports in layout.");

                                            // Subscribed around each copy and removed after it;
                                            // removing through a new delegate works because
                                            // delegates with the same target and method compare as
                                            // equal.
                                            LayoutManager.Current.LayoutCopied += new LayoutCopiedEventHandler(preventCreationOfDuplicateLayouts);

                                            // Each copy attempt starts by setting this flag, and
                                            // the loop repeats until something clears it. The loop
                                            // also ends when two copy attempts in a row throw.
                                            var previousCopyFailed = false;
                                            do
                                            {
                                                // Each attempt starts with the flag set, so if
                                                // nothing clears it, a successful copy still leads
                                                // to another attempt.
                                                _needToCreateBrandNewLayout = true;
                                                var copyFailed = true;
                                                try
                                                {
                                                    LayoutManager.Current.CopyLayout(createSettings.LayoutName, layout.GetName());
                                                    copyFailed = false;
                                                }
                                                catch (Autodesk.AutoCAD.Runtime.Exception)
                                                {
                                                    // The copy failed, remove the duplicates before trying again
                                                    RemoveDuplicateLayouts(layout.GetName());
                                                }
                                                catch (AccessViolationException)
                                                {
                                                    // The copy failed, remove the duplicates before trying again
                                                    RemoveDuplicateLayouts(layout.GetName());
                                                }
                                                catch (System.Exception)
                                                {
                                                    // The copy failed, remove the duplicates before trying again
                                                    RemoveDuplicateLayouts(layout.GetName());
                                                }
                                                // The loop ends after two failed attempts in a row;
                                                // e.g. fail, succeed, fail leaves previousCopyFailed
                                                // true only after the third attempt, so a fourth
                                                // attempt is still made.
                                                if (copyFailed && previousCopyFailed) break;
                                                previousCopyFailed = copyFailed;
                                            } while (_needToCreateBrandNewLayout);

                                            LayoutManager.Current.LayoutCopied -= new LayoutCopiedEventHandler(preventCreationOfDuplicateLayouts);

                                            // The copied layout is looked up by name and opened
                                            // for write inside the transaction started above.
                                            var layoutObj = LayoutManager.Current.GetLayoutId(layout.GetName()).GetObject(OpenMode.ForWrite) as Layout;


                                            try
                                            {
                                                // Setting the tab order to the current layout count
                                                // moves the new layout to the end of the tab row.
                                                layoutObj.TabOrder = LayoutManager.Current.LayoutCount;
                                                processResult.AddMessage(MessageType.Information, $"Layout {layout.GetName()} created", 1);

                                                // Set the viewports and print area for the layouts
                                                VerticalVPsPolylines.AddRange(layout.SetUpViewports(documentData.PlanViewData, documentData.ProfileViewData, createSettings));

                                                processResult.AddMessage("Closing the layout.");
                                                layoutObj.Dispose();
                                            }
                                            finally
                                            {
                                                if (layoutObj != null)
                                                    layoutObj.Dispose();
                                            }
                                        }

                                        // Move the data to final position
                                        SheetGenerator.MoveDataToFinalPosition(localDatabase, generalSettings);

                                        transaction.Commit();
                                    }
                                    processResult.AddMessage("Layouts completed.");

                                    // Runs after the commit but still under the document lock,
                                    // using only the layouts that belong to this output drawing.
                                    AddNorthArrowsToLayouts(loadedDocument, documentData, VerticalVPsPolylines, layouts.Where(l => l.Drawing == newDrawingPath));
                                    processResult.AddMessage("Port north preamble completed.");

                                    // All objects are read into memory before the save, so the
                                    // database no longer depends on the base file when it is
                                    // written to a new path.
                                    localDatabase.CloseInput(true);
                                    // The document stays open after this save; the second pass
                                    // reopens its database to add the layout connections.
                                    localDatabase.SaveAs(newDrawingPath, localDatabase.SecurityParameters);
                                    processResult.AddMessage(MessageType.Information, $"File {newDrawingPath} saved", 0);
                                }
                            }
                        }
                        catch (System.Exception e)
                        {
                            // Intentional exceptions are shown to the user as alerts, and any
                            // other exception goes to the crash reporter; both cases mark the run
                            // as failed.
                            if (e is IntentionalException)
                            {
                                Common.ShowAlert(e.Message, true);
                            }
                            else
                            {
                                Common.ReportErrorWithCrashReporter(e, "A Layouts failure occurred during sheet layout generation", null);
                            }
                            processResult.PassValidation = false;
                            processResult.AddMessage(MessageType.Error, "Sheet generation failed with error - " + e.Message, 0);
                        }
                    }
                    // Update the progress for each drawing that is to be generated
                    UpdateProgress(10 + (20 * (i + 1) / drawingCount));
                }

                processResult.AddMessage("Finishing generation of the drawings.");

                // Only an entry that this method added is removed, so a stored user choice
                // survives the run.
                if (autoCadSettingDialogSet)
                {
                    dialogSettings.Remove(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave);
                }

                // Where there are no errors, these drawings can be concatenated
                if (processResult.PassValidation)
                {
                    // Reached only when every drawing passed the first pass, so the connections
                    // are built against a complete set of layouts.
                    CopyLayoutsToOtherDrawings(layouts, existingLayouts);

                    processResult.AddMessage(MessageType.Information, "Commit transactions", 0);

                    // for each drawing that is to be generated, add the connections and save the file
                    processResult.AddMessage("Connecting to layouts in the other created drawings, ready for save.");

                    for (int i = 0; i < drawingCount; i++)
                    {
                        processResult.AddMessage("Adding connections for a generated drawing.");
                        // A failure in one drawing stops work on the ones after it, but the loop
                        // still runs to report progress.
                        if (processResult.PassValidation)
                        {
                            processResult.AddMessage("Loading generated drawing.");
                            var tempDrawingFolder = drawings[i];

                            var loadedDrawingLayoutReferences = layouts.Where(layout => layout.Drawing == tempDrawingFolder).ToList();

                            DocumentData documentData = null;
                            try
                            {
                                // First throws when no document matches the path; the catch below
                                // turns that into a failed run like any other error.
                                documentData = listOfGeneratedLocalDocuments.First(data => data.drawingPath == tempDrawingFolder);
                                var loadedDocument = documentData.Document;

                                // Make the drawing that needs to have order to switch layout 
                                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument = loadedDocument;
                                var localDatabase = loadedDocument.Database;

                                // Lock the freshly created drawing and add the connections to other cross-reference layouts
                                using (loadedDocument.LockDocument())
                                {
                                    if (processResult.PassValidation)
                                    {
                                        using (var transaction = localDatabase.TransactionManager.StartTransaction())
                                        {
                                            processResult.AddMessage("Adding connections to layouts in other drawings");

                                            // Called here with only the layouts of this drawing,
                                            // unlike the first-pass call, which also takes the
                                            // existing layout names.
                                            DeleteRequiredLayouts(loadedDrawingLayoutReferences);

                                            foreach (var layoutReference in loadedDrawingLayoutReferences)
                                            {
                                                // Each layout is made current before its viewports
                                                // are set up and its connections are added.
                                                LayoutManager.Current.CurrentLayout = layoutReference.LayoutName;
                                                processResult.AddMessage(MessageType.Information, $"Layout {layoutReference.GetName()} modified", 1);

                                                // The viewports are set up again in this pass, and
                                                // the returned polylines are passed to the
                                                // connection step for this layout.
                                                var verticalVPsPolylines = layoutReference.SetUpViewports(documentData.PlanViewData, documentData.ProfileViewData, createSettings);

                                                AddConnectionToLayout(transaction, documentData, layoutReference, verticalVPsPolylines, layoutReference.ConnectedLayoutReferences, processResult);
                                            }



                                            // Switch the current layout used to the model tab 'Model'
                                            LayoutManager.Current.CurrentLayout = Constants.CurrentModelTabName;

                                            // Delete all of the starter layouts
                                            foreach (var layoutName in copyOfExistingLayoutsNamesList)
                                            {
                                                // The names come from the copy taken before the
                                                // first pass, so every layout that existed in the
                                                // source at the start is removed from each generated
                                                // drawing.
                                                LayoutManager.Current.DeleteLayout(layoutName);
                                            }

                                            transaction.Commit();
                                        }
                                    }

                                    // Close the input
                                    localDatabase.CloseInput(true);
                                }

                                processResult.AddMessage("Save generated drawing");

                                // Close and save
                                Autodesk.AutoCAD.ApplicationServices.DocumentExtension.CloseAndSave(loadedDocument, tempDrawingFolder);
                                // Saved documents leave the list, so the cleanup below discards
                                // only drawings that were not saved in this pass.
                                listOfGeneratedLocalDocuments.Remove(documentData);
                                processResult.AddMessage(MessageType.Information, $"Generated drawing file {tempDrawingFolder} saved", 0);
                            }
                            catch (System.Exception e)
                            {
                                if (e is IntentionalException)
                                {
                                    Common.ShowAlert(e.Message, true);
                                }
                                else
                                {
                                    Common.ReportErrorWithCrashReporter(e, "A Layouts failure occurred while connecting the generated drawings", null);
                                }
                                processResult.PassValidation = false;
                                processResult.AddMessage(MessageType.Error, "Sheet generation failed with error - " + e.Message, 0);
                            }
                        }

                        // Update the progress for each drawing that is to be concatenated
                        UpdateProgress(30 + (60 * (i + 1) / drawingCount));

                        processResult.AddMessage("Generated drawing completed");
                    }

                    if (processResult.PassValidation)
                    {
                        // The sheet set file is written only when every drawing in both passes
                        // succeeded.
                        GenerateSheetSetFile(generalSettings.SheetSetFile);

                        processResult.AddMessage(MessageType.Success, "Sheets created successfully", 0);
                        processResult.AddMessage(MessageType.Success, "Loading created sheets into the CAD Browser", 0);
                    }
                    else
                    {
                        // Documents that were not saved in the second pass are closed without
                        // saving.
                        foreach (var generatedLocalDocument in listOfGeneratedLocalDocuments)
                        {
                            Autodesk.AutoCAD.ApplicationServices.DocumentExtension.CloseAndDiscard(generatedLocalDocument.Document);
                        }
                    }
                }
                else
                {
                    // On failure in the first pass, every drawing still open is closed without
                    // saving.
                    foreach (var generatedLocalDocument in listOfGeneratedLocalDocuments)
                    {
                        Autodesk.AutoCAD.ApplicationServices.DocumentExtension.CloseAndDiscard(generatedLocalDocument.Document);
                    }
                }
            }

            // Report back 100% progress if not already done so
            UpdateProgress(100);

            // Return the FileToGenerate result of layout generation
            return processResult;
        }

        internal void DeleteEntities(List<LayoutReference> LayoutsToRemove)
        {
            // A null list returns at once and nothing is saved.
            if (LayoutsToRemove == null) return;
            foreach (var LayoutToRemove in LayoutsToRemove)
            {
                // Duplicate removal is run for each listed layout name, and the main document's
                // database is saved once after all names are handled.
                RemoveDuplicateLayouts(LayoutToRemove.GetName());
            }
            document.Database.Save();
        }
    }
}
