/*
 * Builds layout reference records from plan and profile view shapes along a Civil 3D alignment,
 * shows view shapes and the entities inside their frames, and checks that each layout has enough
 * print-area blocks. CreateDocumentDataObject gathers a drawing's handles, print-area blocks, view
 * scales and view shapes. GenerateLayoutsSingleSheet and GenerateLayouts turn shapes into
 * LayoutReference objects, and both go through GetSecondaryExtents for the station range they
 * format. pr_DrawViewShapes does all its showing in one transaction and commits it at the end.
 * ValidatePlotBlockCount locks the document and stops at the first layout that fails the count
 * rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class Layouts : AddinHelper
    {
        /// <summary>
        /// For each layout, shows only those of its view shapes that are also in
        /// requiredViewshapesInThisDrawing, then shows every entity selected inside a polygon built
        /// from that shape's frame.
        /// </summary>
        private void pr_DrawViewShapes(Document drawingToDraw, DocumentData documentData, List<SheetGeneratorPolyline> requiredViewshapesInThisDrawing, IEnumerable<LayoutReference> layouts)
        {
            using (var trans = drawingToDraw.TransactionManager.StartTransaction())
            {
                foreach (LayoutReference layout in layouts)
                {
                    foreach (SheetGeneratorPolyline viewShape in layout.GetViewShapesThatBelongToThisLayout(documentData.PlanViewShapes, documentData.ProfileViewShapes, BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC).Where(p => requiredViewshapesInThisDrawing.Contains(p)))
                    {
                        List<Point2d> polygonToSelect = null;

                        // The frame is disposed at the end of this block, so only the point list
                        // it produced is carried on to the selection step.
                        using (BlockReference frame = trans.GetObject(viewShape.GetViewFrameThatBelongsToThisViewShape(), OpenMode.ForWrite) as BlockReference) //Using Write as we use it in the constructor.
                        {
                            SheetGeneratorBlockReference bref = new SheetGeneratorBlockReference(new DatabaseInfo(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database), frame, documentData.ViewScalesInThisDrawing);

                            // The factor 1.1 is passed to GetExtentsInternal, and the resulting 2D
                            // points become the selection polygon.
                            polygonToSelect = bref.GetExtentsInternal(1.1);
                        }

                        SheetGenerator.ShowEntity(drawingToDraw.Database.CurrentSpaceId, trans, viewShape.GetViewShapeBlockId());

                        // Selection is skipped when no polygon was produced, though the view shape
                        // block itself has already been shown above.
                        if (polygonToSelect != null)
                        {
                            Point3dCollection polygon3D = new Point3dCollection();

                            // The editor's polygon selection takes 3D points, so each point is
                            // lifted to Z = 0.
                            polygonToSelect.ForEach(x => polygon3D.Add(new Point3d(x.X, x.Y, 0))); //Point2d to Point3d.

                            PromptSelectionResult ent = drawingToDraw.Editor.SelectWindowPolygon(polygon3D);

                            if (ent.Status == PromptStatus.OK)
                            {
                                foreach (SelectedObject selEnt in ent.Value)
                                {
                                    // Objects whose runtime class is ProfileViewPart are left
                                    // hidden, and every other selected object is shown.
                                    if (selEnt.ObjectId.ObjectClass.Equals(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(ProfileViewPart))))
                                        continue; //Don't show this.

                                    SheetGenerator.ShowEntity(drawingToDraw.Database.CurrentSpaceId, trans, selEnt.ObjectId);
                                }
                            }
                        }
                    }
                }

                // Without this commit, disposing the transaction would abort it and undo every
                // ShowEntity call made above.
                trans.Commit();
            }
        }

        /// <summary>
        /// Splits the sorted shapes into pages of NumberOfLayoutsPerDrawing layouts, each layout
        /// taking shapesPerLayout consecutive shapes. If the named alignment is not found, an empty
        /// list is returned.
        /// </summary>
        private List<LayoutReference> GenerateLayoutsSingleSheet(List<SheetGeneratorPolyline> sortedShapes, CreateLayoutsSettings layoutCreationSettings, List<string> newLayoutNames, int pageCount)
        {
            List<LayoutReference> layoutReferences = new List<LayoutReference>();

            int shapesPerLayout = layoutCreationSettings.GetViewsPerLayout();

            Civil3DAlignment alignment = SheetGenerator.GetAlignmentByName(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database, layoutCreationSettings.AlignmentName);

            if (alignment != null)
            {
                GetPlanProfileShapesFromDatabase(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI, alignment, SheetGenerator.GetAllPrintAreaBlockIdsInDatabase(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.All, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.ProfilePrintAreaBlockName, "").ToList(), out var planViewShapes, out var profileViewShapes);

                int layoutCount = 0;

                for (int i = 0; i < pageCount; i++)
                {
                    // Example: with 3 layouts per drawing, 2 shapes per layout, pageCount 2 and 10
                    // shapes, page 0 uses j = 0, 2, 4 and page 1 uses j = 6, 8, because its upper
                    // bound is Math.Min(10, 12) = 10.
                    for (int j = (i * layoutCreationSettings.NumberOfLayoutsPerDrawing * shapesPerLayout); j < Math.Min(sortedShapes.Count, ((i + 1) * layoutCreationSettings.NumberOfLayoutsPerDrawing * shapesPerLayout)); j += shapesPerLayout)
                    {
                        // The counter is not reset per page, so in that example the display names
                        // run 1 to 5 across both pages.
                        layoutCount++;

                        // Here j indexes the layout's first shape, and its second shape, if any,
                        // is read at j + 1.
                        GetViewShapeExtents(sortedShapes, j, out var planExtents, out string primaryShapeId, out var profileExtents, out string secondaryShapeId);

                        var secondaryExtents = GetSecondaryExtents(planExtents, profileExtents, layoutCreationSettings);

                        // Every layout on page i gets the page name newLayoutNames[i], and the
                        // start and end stations are formatted from the combined range.
                        layoutReferences.Add(new LayoutReference(newLayoutNames[i], string.Empty, layoutCount.ToString() /*Display name.*/, alignment.GetName(), alignment.FormatStation(secondaryExtents.MinimumValue, true, null), alignment.FormatStation(secondaryExtents.MaximumValue, true, null), primaryShapeId, secondaryShapeId));
                    }
                }
            }

            return layoutReferences;
        }

        /// <summary>
        /// Builds one reference per configured layout from the shapes that belong to it, keeping
        /// the layout's own handle and its primary and secondary shape handles.
        /// </summary>
        private List<LayoutReference> GenerateLayouts(List<AutoCADLayoutBase> layoutsInConfigFilesToGenerate, List<SheetGeneratorPolyline> planViewShapes, List<SheetGeneratorPolyline> profileViewShapes, Civil3DAlignment alignment)
        {
            List<LayoutReference> layoutReferences = new List<LayoutReference>();

            foreach (AutoCADLayoutBase layout in layoutsInConfigFilesToGenerate)
            {
                List<SheetGeneratorPolyline> viewShapesForThisLayout = layout.GetViewShapesThatBelongToThisLayout(planViewShapes, profileViewShapes, BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC);

                // At least one view shape per layout is expected, because First throws on an empty
                // list.
                var planExtents = viewShapesForThisLayout.First().GetStationRange();

                // The second shape's station range is used only when it exists and is not null,
                // and otherwise an empty ClosedRange is passed.
                ClosedRange secondaryExtents = GetSecondaryExtents(planExtents, viewShapesForThisLayout.Count > 1 && viewShapesForThisLayout[1] != null ? viewShapesForThisLayout[1].GetStationRange() : new ClosedRange(), BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC);

                // The name comes from HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI and the display name is
                // left empty, unlike the single-sheet mode, which numbers its layouts.
                LayoutReference layoutReference = new LayoutReference(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Name, layout.Handle, string.Empty /*Leave blank in this mode.*/, alignment.GetName(), alignment.FormatStation(secondaryExtents.MinimumValue, true, null), alignment.FormatStation(secondaryExtents.MaximumValue, true, null), layout.PrimaryShapeHandle, layout.SecondaryShapeHandle);

                layoutReferences.Add(layoutReference);
            }

            return layoutReferences;
        }

        /// <summary>
        /// Returns the plan range unchanged when PlanOnly, ProfileOnly or PlanAndProfile is set, or
        /// when the second range is not set. Otherwise it returns the union of the two ranges, so
        /// plan 100–300 with second 250–500 gives 100–500.
        /// </summary>
        private static ClosedRange GetSecondaryExtents(ClosedRange planExtents, ClosedRange secondaryExtents, LayoutsSettings layoutCreationSettings)
        {
            return (layoutCreationSettings.PlanOnly || layoutCreationSettings.ProfileOnly || layoutCreationSettings.PlanAndProfile || secondaryExtents.IsSet() == false) ? planExtents : new ClosedRange(Math.Min(planExtents.MinimumValue, secondaryExtents.MinimumValue), Math.Max(planExtents.MaximumValue, secondaryExtents.MaximumValue));
        }

        /// <summary>
        /// The out names say plan and profile, but they hold the shape at counter and the next
        /// shape in the sorted list.
        /// </summary>
        private void GetViewShapeExtents(List<SheetGeneratorPolyline> sortedShapes, int counter, out ClosedRange planExtents, out string planHandle, out ClosedRange profileExtents, out string profileHandle)
        {
            planExtents = sortedShapes[counter].GetStationRange();
            planHandle = sortedShapes[counter].GetHandle();

            profileExtents = new ClosedRange();
            profileHandle = string.Empty;

            // A second shape is read only in the ProfileAndProfile and PlanAndPlan modes, where
            // one layout holds two shapes of the same kind.
            if (BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.ProfileAndProfile || BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.PlanAndPlan)
            {
                // At the end of the list there is no partner, so the empty range and empty handle
                // set above are kept.
                if (counter + 1 < sortedShapes.Count)
                {
                    profileExtents = sortedShapes[counter + 1].GetStationRange();
                    profileHandle = sortedShapes[counter + 1].GetHandle();
                }
            }
        }

        private void GetPlanProfileShapesFromDatabase(Autodesk.AutoCAD.ApplicationServices.Document DocumentToProcess, Civil3DAlignment alignment, List<SheetGeneratorBlockReference> allPrintAreaBlocksInDatabase, out List<SheetGeneratorPolyline> planViewShapes, out List<SheetGeneratorPolyline> profileViewShapes)
        {
            planViewShapes = SheetGenerator.GetAllPlanViewShapesInDatabase(DocumentToProcess.Database, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL, BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC);
            profileViewShapes = SheetGenerator.GetAllProfileViewShapesInDatabase(DocumentToProcess.Database, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL, BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC, alignment, allPrintAreaBlocksInDatabase).ToList();
        }

        /// <summary>
        /// The property initializer runs before the call below, so ProfilePrintAreaBlocks is
        /// already filled when it is passed to GetPlanProfileShapesFromDatabase.
        /// </summary>
        private DocumentData CreateDocumentDataObject(Document docToRead, string alignmentName, Civil3DAlignment alignment)
        {
            DocumentData data = new DocumentData(docToRead, alignmentName, alignment)
            {
                EntityHandlesWithExtensionDictionariesInDocument = SheetGenerator.GetEntitiesWithExtensionDictionariesByDatabase(docToRead.Database, ObjectHostStatus.All),
                EntityHandlesWithXData = SheetGenerator.FindAllEntityHandlesInDocumentWithXDataExtensions(docToRead.Database, ObjectHostStatus.All),
                LayoutsWithAlignmentNameSet = SheetGenerator.GetAllLayoutsInDatabaseWithAlignmentNameSet(docToRead.Database, ObjectHostStatus.All),
                PlanPrintAreaBlocks = SheetGenerator.GetAllPrintAreaBlockIdsInDatabase(docToRead.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.PlanPrintAreaBlockName, "").ToList(),
                ProfilePrintAreaBlocks = SheetGenerator.GetAllPrintAreaBlockIdsInDatabase(docToRead.Database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.All, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.ProfilePrintAreaBlockName, "").ToList(),
                ViewScalesInThisDrawing = SheetGenerator.GetViewScalesInCurrentDatabase(docToRead.Database, ObjectHostStatus.All)
            };

            // PlanViewShapes and ProfileViewShapes are passed as out arguments, so they must be
            // fields rather than properties.
            GetPlanProfileShapesFromDatabase(docToRead, alignment, data.ProfilePrintAreaBlocks, out data.PlanViewShapes, out data.ProfileViewShapes);

            return data;
        }

        /// <summary>
        /// Runs the count check and, only when it fails and showDialog is true, shows message 6174.
        /// The result is returned either way.
        /// </summary>
        internal static bool ValidatePlotBlockCount(Document docToCheck, GeneralSettings settingsToCheck, LayoutsSettings layoutSettingsToCheck, IEnumerable<string> layoutNames, bool showDialog = true)
        {
            bool result = ValidatePlotBlockCountInternal(docToCheck, settingsToCheck, layoutSettingsToCheck, layoutNames);

            if (result == false & showDialog)
            {
                Common.ShowMessage(Message.GetString(6174), true);
            }

            return result;
        }

        /// <summary>
        /// Returns true for an empty name list. Otherwise it returns the result for the first
        /// layout that fails, or true when every layout passes.
        /// </summary>
        private static bool ValidatePlotBlockCountInternal(Document docToCheck, GeneralSettings settingsToCheck, LayoutsSettings layoutSettingsToCheck, IEnumerable<string> layoutNames)
        {
            bool ok = true;

            // The document is locked because each layout is opened for write inside the
            // transaction.
            using (docToCheck.LockDocument())
            {
                using (var trans = docToCheck.TransactionManager.StartTransaction())
                {
                    foreach (string layoutNameInDrawing in layoutNames)
                    {
                        Autodesk.AutoCAD.DatabaseServices.ObjectId layoutId = FindLayoutIdFromName(docToCheck.Database, layoutNameInDrawing);

                        using (Autodesk.AutoCAD.DatabaseServices.Layout layout = trans.GetObject(layoutId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Layout)
                        {
                            using (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord layoutBTR = (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)trans.GetObject(layout.BlockTableRecordId, OpenMode.ForRead))
                            {
                                int numberOfPlanPrintAreaBlocks = GetPlanAndProfileBlocksFromLayout(trans, layoutBTR, SheetGenerator.GetBlockNames(settingsToCheck.PlanPrintAreaBlockName)).Count;
                                int numberOfProfilePrintAreaBlocks = GetPlanAndProfileBlocksFromLayout(trans, layoutBTR, SheetGenerator.GetBlockNames(settingsToCheck.ProfilePrintAreaBlockName)).Count;

                                // Any one satisfied mode is enough. PlanAndPlan and
                                // ProfileAndProfile need at least two blocks of one kind, so
                                // PlanAndPlan with a single plan block fails.
                                ok = (layoutSettingsToCheck.PlanAndProfile && numberOfPlanPrintAreaBlocks > 0 && numberOfProfilePrintAreaBlocks > 0)
                                || (layoutSettingsToCheck.PlanOnly && numberOfPlanPrintAreaBlocks > 0)
                                || (layoutSettingsToCheck.ProfileOnly && numberOfProfilePrintAreaBlocks > 0)
                                || (layoutSettingsToCheck.PlanAndPlan && numberOfPlanPrintAreaBlocks > 1)
                                || (layoutSettingsToCheck.ProfileAndProfile && numberOfProfilePrintAreaBlocks > 1);
                            }
                        }

                        // Leaving the loop here keeps ok false, since a later layout that passes
                        // would otherwise overwrite it.
                        if (!ok)
                        {
                            break;
                        }
                    }

                    trans.Commit();
                }
            }

            return ok;
        }
    }
}
