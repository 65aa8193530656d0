/*
 * Turns model-space viewshape polylines into filled paper-space layouts.
 * CreateSiteLayoutReferences spreads the viewshapes over the target drawings and gives each one a
 * running layout number. CreateDocumentData collects the template's polylines, print-area blocks
 * and block definitions once. FillLayout then uses that data for each layout: it builds a viewport
 * from a print-area block, zooms it to its viewshape and adds a frame, restriction boundaries,
 * matchlines and a north arrow. Every call inside FillLayout shares the caller's transaction. The
 * template check confirms that each named template layout holds a print-area block before any of
 * this runs.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    // Lays out a site that has been translated to sheets.
    // Remember that from this point forward, counting starts at 1 instead of 0, so this is not as simple
    // as for loops!
    internal partial class SiteLayouts : AddinHelper
    {
        /// <summary>
        /// Pairs each viewshape with a drawing and a layout number, one view per layout. Drawing i
        /// takes the viewshapes from i*N up to but not including (i+1)*N, where N is
        /// NumberOfLayoutsPerDrawing, and the last drawing stops at the viewshape count. The layout
        /// number never resets between drawings. Example: N=3, seven viewshapes and three drawings
        /// give layouts 1-3 in drawing 0, 4-6 in drawing 1 and 7 in drawing 2. drawingNames needs
        /// at least drawingCount entries, and any drawing whose start is past the end gets no
        /// references.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<SiteLayoutReference> CreateSiteLayoutReferences(List<SheetGeneratorSitePolyline> viewshapes, CreateLayoutsSiteSettings settings, List<string> drawingNames, int drawingCount, string corridorName)
        {
            List<SiteLayoutReference> siteLayoutReferences = new List<SiteLayoutReference>();
            // Sets the step and the block size; at 1, every viewshape gets its own layout
            // reference.
            int viewsPerLayout = 1;
            // Shared across all drawings and incremented before use, so the first layout name is
            // "1" and numbering goes on across drawing boundaries.
            int layoutCounter = 0;
            for (int i = 0; i < drawingCount; i++)
            {
                // Math.Min keeps the final, partly filled drawing from reading past the end of
                // viewshapes.
                for (int j = i * settings.NumberOfLayoutsPerDrawing * viewsPerLayout; j < Math.Min(viewshapes.Count, (i + 1) * settings.NumberOfLayoutsPerDrawing * viewsPerLayout); j += viewsPerLayout)
                {
                    layoutCounter++;
                    // Only the drawing name, the layout number, the corridor name and the
                    // viewshape identifier come from data; the other two string slots are left
                    // empty.
                    siteLayoutReferences.Add(new SiteLayoutReference(
                        drawingNames[i],
                        string.Empty,
                        layoutCounter.ToString(),
                        corridorName,
                        viewshapes[j].UniqueIdentifier(),
                        ""
                        ));
                }
            }
            return siteLayoutReferences;
        }

        /// <summary>
        /// Returns the result through an out parameter so CreateDocumentData can write it straight
        /// into a DocumentData field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FindPolylineViewShapes(Document document, out List<SheetGeneratorSitePolyline> viewshapePolylines, PlanGroup planGroup, bool includeBorrowedEntities = true)
        {
            // includeBorrowedEntities is passed straight to the search, so a caller can leave out
            // entities not hosted in this drawing.
            viewshapePolylines = SheetGenerator.FindPolylineViewshapes(document.Database, PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB, BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC, planGroup, includeBorrowedEntities);
        }

        /// <summary>
        /// Gathers, in one pass, the template entities that FillLayout later looks up by design:
        /// analysis, P2P3 and elevation polylines, plan print-area blocks and block definitions.
        /// Each search uses ObjectHostStatus.All. Only the print-area blocks are narrowed, by the
        /// configured block name and the plan group. The viewshape search alone honours
        /// includeBorrowedPropertySetObjects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DocumentData CreateDocumentData(Document document, string designName, PlanGroup planGroup, bool includeBorrowedPropertySetObjects = true)
        {
            DocumentData documentData = new DocumentData(document, designName, null)
            {
                analysisPolylines = SheetGenerator.FindAnalysisPolylines(document.Database, ObjectHostStatus.All),
                P2P3Polylines = SheetGenerator.FindP2P3Polylines(document.Database, ObjectHostStatus.All),
                elevationPolylines = SheetGenerator.FindElevationPolylines(document.Database, ObjectHostStatus.All),
                printAreaBlocks = SheetGenerator.FindPlanPrintAreaBlocks(document.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.PlanPrintAreaBlockName, planGroup, "").ToList(),
                autoCADBlockDefinitions = SheetGenerator.GetAutoCADBlockDefinitions(document.Database, ObjectHostStatus.All)
            };
            // Fills polylineViewShapes after the object initializer, because an out argument must
            // be a field of an object that already exists.
            FindPolylineViewShapes(document, out documentData.polylineViewShapes, planGroup, includeBorrowedPropertySetObjects);
            return documentData;
        }

        /// <summary>
        /// Runs the same check as the no-interface version and, unless displayErrorMessage is
        /// false, shows the "TemplateDoesNotContainViewports" message when any layout fails. The
        /// bool is returned either way, so callers can stop before generating.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool TemplateLayoutsContainViewports(Document templateDrawing, SiteSettings siteSettings, IEnumerable<string> layouts, bool displayErrorMessage = true)
        {
            bool containsPlanPrintAreaBlocks = TemplateLayoutsContainViewports_NoUserInterface(templateDrawing, siteSettings, layouts);
            if (!containsPlanPrintAreaBlocks && displayErrorMessage)
            {
                Common.DisplayErrorMessage("TemplateDoesNotContainViewports", true);
            }
            return containsPlanPrintAreaBlocks;
        }

        /// <summary>
        /// Reports whether every listed layout holds at least one reference to the configured plan
        /// print-area block. An empty layout list returns true. The loop stops at the first layout
        /// with none, so false points to that layout and later layouts are never opened.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool TemplateLayoutsContainViewports_NoUserInterface(Document templateDrawing, SiteSettings siteSettings, IEnumerable<string> layouts)
        {
            bool containsPlanPrintAreaBlocks = true;
            // Locks the document because the template may not be the active drawing, and the
            // layout is opened for write.
            using (templateDrawing.LockDocument())
            {
                using (Transaction transaction = templateDrawing.TransactionManager.StartTransaction())
                {
                    foreach (string layout in layouts)
                    {
                        ObjectId layoutId = GetLayoutObjectId(templateDrawing.Database, layout);
                        using (Layout layoutObject = transaction.GetObject(layoutId, OpenMode.ForWrite) as Layout)
                        {
                            using (BlockTableRecord blockTableRecord = (BlockTableRecord)transaction.GetObject(layoutObject.BlockTableRecordId, OpenMode.ForRead))
                            {
                                // Overwrites the flag for each layout. The break below makes the
                                // final value true only if every layout checked so far passed.
                                containsPlanPrintAreaBlocks = GetViewportsInBlock(transaction, blockTableRecord, SheetGenerator.ProcessBlockReferenceName(siteSettings.PlanPrintAreaBlockName)).Count > 0;
                            }
                        }
                        if (!containsPlanPrintAreaBlocks)
                        {
                            break;
                        }
                    }
                    // Commits even though nothing is changed, which closes the transaction
                    // normally rather than aborting it.
                    transaction.Commit();
                }
            }
            return containsPlanPrintAreaBlocks;
        }

        /// <summary>
        /// Fills one layout of the destination drawing. It tags the layout with the plan group,
        /// switches to that layout, renames it when the new name differs, and then builds one
        /// viewport per entry in layoutViewshapes. A viewshape is only drawn when a template
        /// print-area block belongs to the same design. Null or unmatched entries only add an
        /// information message. Every viewport is tagged with its viewshape, zoomed, framed, given
        /// restriction boundaries, matchlines and a north arrow, and then locked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillLayout(Transaction transaction, DocumentData templateDocumentData, SiteLayoutReference layoutReference, List<SheetGeneratorSitePolyline> layoutViewshapes, string sheetTitle, ProcessResult processResult, PlanGroup planGroup, List<SheetGeneratorSitePolyline> viewshapes, List<SiteLayoutReference> siteLayoutReferences)
        {
            Database destinationDatabase = templateDocumentData.siteLayoutsDocument.Database;

            // The layout is looked up by its old containing name, because the rename below happens
            // only after the layout has been opened.
            ObjectId layoutId = GetLayoutObjectId(destinationDatabase, layoutReference.containingLayoutName);

            using (Layout containingLayout = transaction.GetObject(layoutId, OpenMode.ForWrite) as Layout)
            {
                // Tags the layout itself so it is later found as a sheet layout of this plan
                // group.
                SheetGenerator.AssignDesignToObject(transaction, SheetGeneratorEntityType.Layout, containingLayout.Id, SheetGeneratorEntityData.SheetLayout, planGroup);

                // If this is not the tab selected, select it
                if (!containingLayout.TabSelected)
                {
                    // LayoutManager.Current acts on the working database, so this and the rename
                    // below only reach the destination drawing when it is the working one.
                    LayoutManager.Current.CurrentLayout = layoutReference.containingLayoutName;
                }

                // Rename the existing site layouts, to get clean layouts.
                if (!string.Equals(layoutReference.GetNewSheetLayoutName(), layoutReference.containingLayoutName))
                {
                    LayoutManager.Current.RenameLayout(layoutReference.containingLayoutName, layoutReference.GetNewSheetLayoutName());
                }

                // Converts the configured scale denominator once per layout, and every viewport on
                // this layout reuses it.
                double viewportScale = SheetGenerator.ConvertScaleDenominatorToScale(destinationDatabase, PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.ViewportScale);
                // Collects layout viewshape polylines hosted directly in the destination drawing;
                // they are passed on as the north arrow restriction boundaries.
                List<SheetGeneratorSitePolyline> northArrowRestrictionBoundaries = SheetGenerator.FindSitePolylines(destinationDatabase, SheetGeneratorEntityType.LayoutViewshape, ObjectHostStatus.Direct, planGroup);
                var northArrowBlockDefinition = SheetGenerator.GetBlockDefinitionByName(templateDocumentData.autoCADBlockDefinitions, BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.NorthArrowBlockName);
                var matchlineBlockDefinition = SheetGenerator.GetBlockDefinitionByName(templateDocumentData.autoCADBlockDefinitions, PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.MatchlineBlockName);
                using (BlockTableRecord containingLayoutDefinition = (BlockTableRecord)transaction.GetObject(containingLayout.BlockTableRecordId, OpenMode.ForWrite))
                {
                    // Existing north arrows and matchlines count only if they use the template's
                    // definition. When that definition is missing the filter rejects all of them,
                    // so the lists come back empty rather than throwing.
                    List<SheetGeneratorSiteBlockReference> northArrows = SheetGenerator.FindTemplateBlocksInBlock(destinationDatabase, SheetGeneratorEntityType.NorthArrowBlock, ObjectHostStatus.Direct, planGroup).Where(b => northArrowBlockDefinition != null && b.BlockDefinitionId == northArrowBlockDefinition.ObjectId).ToList();
                    List<SheetGeneratorSiteBlockReference> layoutMatchlines = SheetGenerator.FindTemplateBlocksInBlock(destinationDatabase, SheetGeneratorEntityType.LayoutPlanMatchlineBlock, ObjectHostStatus.Direct, planGroup).Where(b => matchlineBlockDefinition != null && b.BlockDefinitionId == matchlineBlockDefinition.ObjectId).ToList();
                    // Copy viewports and other geometry
                    int viewshapeIndex = 0;
                    // viewshapeIndex follows the position in layoutViewshapes, including null and
                    // unmatched entries, so the index and count passed to the viewport builder
                    // stay aligned with the list.
                    foreach (SheetGeneratorSitePolyline viewshapePolyline in layoutViewshapes)
                    {
                        bool foundReference = false;
                        if (viewshapePolyline != null)
                        {
                            // Takes the first template print-area block whose owning design
                            // matches this viewshape; if there are several, the others are
                            // ignored.
                            var templateDesignPrintAreaBlock = templateDocumentData.printAreaBlocks.FirstOrDefault(matchesReference => SheetGenerator.ReferenceMatchesOwningDesign(matchesReference, viewshapePolyline));
                            if (templateDesignPrintAreaBlock != null)
                            {
                                using (BlockReference printAreaBlock = transaction.GetObject(templateDesignPrintAreaBlock.ObjectId, OpenMode.ForRead) as BlockReference)
                                {
                                    // WI-008773 Must allow the print area blocks to be recycled between layout and template.
                                    string printAreaName = SheetGenerator.ProcessBlockReferenceName(PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.PlanPrintAreaBlockName);
                                    // Print-area blocks already placed on the layout come back
                                    // sorted by their top edge, lowest first, so the lowest one on
                                    // the sheet is reused as the viewport frame.
                                    List<ObjectId> printAreaBlocksInLayout = GetViewportsInBlock(transaction, containingLayoutDefinition, printAreaName);
                                    ObjectId viewportId;
                                    if (printAreaBlocksInLayout.Count > 0)
                                    {
                                        using (BlockReference layoutPrintAreaBlock = transaction.GetObject(printAreaBlocksInLayout[0], OpenMode.ForRead) as BlockReference)
                                        {
                                            viewportId = CreateLayoutViewportFromPlanPrintAreaBlock(destinationDatabase, transaction, containingLayout, viewportScale, containingLayoutDefinition, layoutPrintAreaBlock, viewshapeIndex, layoutViewshapes.Count);
                                        }
                                    }
                                    else
                                    {
                                        // With no print-area block on the layout, the viewport is
                                        // built without a reference block and relies only on its
                                        // index within the layout.
                                        viewportId = CreateLayoutViewportFromPlanPrintAreaBlock(destinationDatabase, transaction, containingLayout, viewportScale, containingLayoutDefinition, null, viewshapeIndex, layoutViewshapes.Count);
                                    }
                                    // Links the viewport to its viewshape polyline so later steps
                                    // can find which model area it shows.
                                    using (Viewport viewport = transaction.GetObject(viewportId, OpenMode.ForWrite) as Viewport)
                                    {
                                        SheetGenerator.AssignDesignToObject(transaction, SheetGeneratorEntityType.Viewport, viewport.Id, viewshapePolyline.ObjectId, planGroup);
                                        // The view is zoomed to the model space extents of the
                                        // view shape.
                                        using (Entity viewshapeEntity = transaction.GetObject(viewshapePolyline.ObjectId, OpenMode.ForRead) as Entity)
                                        {
                                            // GeometricExtents is an axis-aligned box, so a
                                            // rotated viewshape is zoomed to its bounding
                                            // rectangle rather than its exact outline.
                                            Extents3d viewshapeExtents = viewshapeEntity.GeometricExtents;
                                            SheetGenerator.ZoomViewportToLimits(transaction, viewportId, viewshapeExtents.MinPoint.X, viewshapeExtents.MaxPoint.X, viewshapeExtents.MinPoint.Y, viewshapeExtents.MaxPoint.Y, 0, 0);
                                        }
                                        // Both the frame and the restriction boundaries use the
                                        // padding stored on the matched template block, not on the
                                        // block placed on the layout.
                                        DrawRectangleAroundViewport(viewport, printAreaBlock, templateDesignPrintAreaBlock.PolylineAroundBlockReference.Padding);
                                        AddRestrictionBoundariesToViewport(transaction, destinationDatabase, northArrowRestrictionBoundaries, viewport, printAreaBlock, viewshapePolyline, containingLayoutDefinition, templateDesignPrintAreaBlock.PolylineAroundBlockReference.Padding);
                                        viewport.On = true;
                                        viewport.UpdateDisplay();

                                        // Matchlines are placed only after the viewport is on and
                                        // its display is updated, so the steps that follow see the
                                        // zoomed view.
                                        AddMatchlines(transaction, destinationDatabase, viewshapes, matchlineBlockDefinition, layoutMatchlines, viewshapePolyline, containingLayoutDefinition, viewport, sheetTitle, siteLayoutReferences, planGroup);

                                        // Runs once per viewport; the same north arrow list is
                                        // used again for every viewshape on this layout.
                                        UpdateNorthArrows(transaction, destinationDatabase, northArrows, viewshapePolyline, northArrowBlockDefinition, containingLayoutDefinition, viewport, planGroup);

                                        // Lock the viewport so users may not snap to its border.
                                        viewport.Locked = true;
                                    }
                                }

                                foundReference = true;
                                // The viewshape identifier is passed as a format argument, and the
                                // message is logged at level 2.
                                processResult.AddMessage(MessageType.Information, string.Format("MissingReferenceLayoutProcessing", viewshapePolyline.UniqueIdentifier()), 2);
                            }
                        }
                        // Also reached for a null viewshape, which logs the same message as a
                        // viewshape with no matching design.
                        if (!foundReference)
                        {
                            processResult.AddMessage(MessageType.Information, "DesignNotFoundForViewshape", 2);
                        }
                        viewshapeIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns references to the named block found directly in the given block table record,
        /// sorted by the top Y of their extents, lowest first. A dynamic block is matched by the
        /// name of its defining block record, with any text up to the last '|' removed. Plain
        /// references are matched by their own name. The comparison is exact and case-sensitive,
        /// and with no match the result is an empty list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<ObjectId> GetViewportsInBlock(Transaction transaction, BlockTableRecord blockTableRecord, string blockName)
        {
            // Keyed by object id, so each entity is recorded once. Two blocks at the same height
            // keep no set order.
            Dictionary<ObjectId, double> yCoordinatesAndObjectIds = new Dictionary<ObjectId, double>();
            foreach (ObjectId objectId in blockTableRecord)
            {
                // Compares the runtime class before opening, so only block references are opened
                // at all.
                if (objectId.ObjectClass.Equals(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(BlockReference))))
                {
                    using (BlockReference blockReference = (BlockReference)transaction.GetObject(objectId, OpenMode.ForRead))
                    {
                        if (!blockReference.BlockTableRecord.IsNull)
                        {
                            string actualBlockName = blockReference.Name;
                            // A dynamic block reference points at an anonymous block record, so
                            // its own name would not equal the configured block name.
                            if (blockReference.IsDynamicBlock)
                            {
                                using (BlockTableRecord dynamicBlockTableRecord = transaction.GetObject(blockReference.DynamicBlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                                {
                                    actualBlockName = dynamicBlockTableRecord.Name.Split('|').Last();
                                }
                            }
                            if (string.Equals(actualBlockName, blockName))
                            {
                                // The top edge of the extents is used as the vertical key for
                                // sorting.
                                yCoordinatesAndObjectIds.Add(objectId, blockReference.GeometricExtents.MaxPoint.Y);
                            }
                        }
                    }
                }
            }
            // order by their vertical location on the page
            // return the correctly sorted viewports
            return yCoordinatesAndObjectIds.OrderBy(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// Collects every viewport directly inside the block table record, in the record's own
        /// order. Entities are filtered by runtime class without being opened, so the transaction
        /// is only carried along.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<ObjectId> GetViewports(Transaction transaction, BlockTableRecord blockTableRecord)
        {
            List<ObjectId> viewportIdentifiers = new List<ObjectId>();
            foreach (ObjectId objectId in blockTableRecord)
            {
                if (objectId.ObjectClass.Equals(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Viewport))))
                {
                    viewportIdentifiers.Add(objectId);
                }
            }
            return viewportIdentifiers;
        }

        /// <summary>
        /// Draws a closed rectangle, centred on the viewport, sized to the print-area block's
        /// unscaled extents. It appends the rectangle to the given block table record and tags it
        /// as a layout print-area polyline. The tag carries the restriction boundary's entity data
        /// and plan group and the viewport id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddRestrictionBoundariesToViewport(Transaction transaction, Database destinationDatabase, Viewport viewport, BlockReference printAreaBlockReference, SheetGeneratorPolyline restrictionBoundary, Matrix3d northArrowTransform, BlockTableRecord blockTableRecord)
        {
            // PreMultiplyBy applies the north arrow transform after the block's own transform.
            // Only the scale of this combined matrix is used below.
            Matrix3d blockTransform = printAreaBlockReference.BlockTransform.PreMultiplyBy(northArrowTransform);
            // I'm not sure why this MUST be done , but the rectangles aren't right without the following two lines.
            using (BlockReference clonedPrintAreaBlockReference = printAreaBlockReference.Clone() as BlockReference)
            {
                // Transforming the clone by its own inverse block transform leaves it at identity,
                // so the measured extents are those of the block definition. The clone is never
                // added to the database and is disposed by the using block.
                clonedPrintAreaBlockReference.TransformBy(clonedPrintAreaBlockReference.BlockTransform.Inverse());
                double scaleInPaperSpace = blockTransform.GetScale();
                // Example: definition extents of 10 by 6, a combined scale of 2 and a viewport
                // CustomScale of 0.5 give a rectangle of 10 by 6.
                Point2d planPrintAreaExtents = SheetGenerator.GetBlockReferenceExtents(clonedPrintAreaBlockReference).MultiplyBy(scaleInPaperSpace * viewport.CustomScale);
                using (Polyline polyline = new Polyline())
                {
                    // Half the width and half the height are taken from the viewport centre to
                    // find the first corner.
                    var bottomLeftCorner = viewport.CenterPoint.Subtract(Vector3d.XAxis.MultiplyBy(planPrintAreaExtents.X / 2)).Subtract(Vector3d.YAxis.MultiplyBy(planPrintAreaExtents.Y / 2)).ToPoint2d();
                    // these corners need to be specified in clockwise order.  
                    polyline.AddVertexAt(0, bottomLeftCorner, 0, 0, 0);
                    // The remaining corners run top-left, top-right, then bottom-right, tracing
                    // the rectangle clockwise.
                    polyline.AddVertexAt(1, bottomLeftCorner.Add(Vector2d.YAxis.MultiplyBy(planPrintAreaExtents.Y)), 0, 0, 0);
                    polyline.AddVertexAt(2, bottomLeftCorner.Add(Vector2d.YAxis.MultiplyBy(planPrintAreaExtents.Y)).Add(Vector2d.XAxis.MultiplyBy(planPrintAreaExtents.X)), 0, 0, 0);
                    polyline.AddVertexAt(3, bottomLeftCorner.Add(Vector2d.XAxis.MultiplyBy(planPrintAreaExtents.X)), 0, 0, 0);
                    // A scaling factor of 1 about the viewport centre leaves the vertices where
                    // they are.
                    polyline.TransformBy(Matrix3d.Scaling(1, viewport.CenterPoint));
                    polyline.Closed = true;
                    // Must be appended before AddNewlyCreatedDBObject and before tagging, because
                    // tagging uses polyline.Id.
                    blockTableRecord.AppendEntity(polyline);
                    transaction.AddNewlyCreatedDBObject(polyline, true);
                    SheetGenerator.AssignDesignAndViewportToObject(transaction, SheetGeneratorEntityType.LayoutPrintAreaPolyline, polyline.Id, restrictionBoundary.GetEntityData(), restrictionBoundary.GetPlanGroup(), viewport.Id);
                }
            }
        }

        /// <summary>
        /// Does nothing when the north arrow definition is missing. Otherwise it takes the existing
        /// arrow whose centre is nearest to the viewport centre, or creates a new reference at the
        /// viewport's lower-left extent. It copies the viewport's coordinate system onto the arrow,
        /// passing whether the arrow is new, and tags the arrow with the viewport id. The list is
        /// not shrunk, so one arrow can be chosen for several viewports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void UpdateNorthArrows(Transaction transaction, Database transactionDatabase, List<SheetGeneratorSiteBlockReference> northArrows, SheetGeneratorSitePolyline viewshapePolyline, AutoCADBlockDefinition northArrowBlockDefinition, BlockTableRecord containingLayoutDefinition, Viewport viewport, PlanGroup planGroup)
        {
            if (northArrowBlockDefinition != null)
            {
                // Each arrow's distance calls GetViewportBlockDistance, which reads the viewport
                // geometry again on every call.
                var northArrow = northArrows.OrderBy(arrow => GetViewportBlockDistance(transaction, viewport, arrow)).FirstOrDefault();

                // If there were no existing north arrows, create a new one in the layout.
                bool foundReference = northArrow != null;
                // An existing arrow is opened for write. A new one exists only in memory until it
                // is appended below.
                BlockReference northArrowBlock = foundReference ? transaction.GetObject(northArrow.ObjectId, OpenMode.ForWrite) as BlockReference : new BlockReference(viewport.GeometricExtents.MinPoint, northArrowBlockDefinition.ObjectId);
                try
                {
                    // Runs before the append, so a new arrow already has its final orientation
                    // when it enters the drawing.
                    CopyViewportCoordinateSystemToEntity(northArrowBlock, viewport, !foundReference);
                    if (!foundReference)
                    {
                        containingLayoutDefinition.AppendEntity(northArrowBlock);
                        transaction.AddNewlyCreatedDBObject(northArrowBlock, true);
                    }
                    SheetGenerator.AssignDesignToObject(transaction, SheetGeneratorEntityType.NorthArrowBlock, northArrowBlock.Id, viewport.Id, planGroup);
                }
                finally
                {
                    // Disposes both opened and new references. A new arrow that was never appended
                    // because of an exception is released here too.
                    if (northArrowBlock != null) { northArrowBlock.Dispose(); }
                }
            }
        }

        /// <summary>
        /// Returns the straight-line distance between the centre of the viewport's bounding box and
        /// the centre of the block's bounding box. Example: a viewport spanning 0 to 10 in X and 0
        /// to 6 in Y has its centre at (5,3). A block from (8,7) to (10,9) has its centre at (9,8).
        /// The distance is sqrt(16+25), about 6.40.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double GetViewportBlockDistance(Transaction transaction, Viewport viewport, SheetGeneratorSiteBlockReference block)
        {
            // Reads the viewport bounds through the shared transaction, so no object is opened
            // outside it.
            ViewportGeometry viewportGeometry = SheetGenerator.GetViewportGeometry(viewport.Id, viewport.Database, transaction);
            double viewportXCenter = (viewportGeometry.MaxX + viewportGeometry.MinX) / 2;
            double viewportYCenter = (viewportGeometry.MaxY + viewportGeometry.MinY) / 2;
            // We want the distance between the viewport center and the block center.
            // Assume no rotation / shear on the block.
            // Viewports must be aligned to horizontal and vertical.
            double blockMinX = block.GetMinPoint().X;
            double blockMaxX = block.GetMaxPoint().X;
            double blockXCenter = (blockMinX + blockMaxX) / 2;

            double blockMinY = block.GetMinPoint().Y;
            double blockMaxY = block.GetMaxPoint().Y;
            double blockYCenter = (blockMinY + blockMaxY) / 2;

            Point2d blockCenter = new Point2d(blockXCenter, blockYCenter);
            Point2d viewportCenter = new Point2d(viewportXCenter, viewportYCenter);

            // Works in 2D only; any Z difference is ignored.
            return viewportCenter.GetDistanceTo(blockCenter);
        }
    }
}
