/*
 * Fits paper-space viewports and blocks to site polylines in AutoCAD. Viewports are sized and
 * placed in one of three ways: stacked inside a layout's limits, from an extents box, or from
 * explicit bounds. Each viewport then gets a twist, a view height and a view target, so that a
 * block reference's footprint fills the viewport, squared and centred. Block definitions can be
 * cloned in from an external drawing, and output drawing paths are worked out from the polyline
 * count. UpdateLayouts locks the document and validates, prunes, sorts and updates the layouts in
 * one transaction, refreshing the sheet set only after success.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Collections.Generic;
using System.IO;
using System;
using System.Security;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Linq;
using TELBEZO.LOG;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal partial class SiteLayouts : AddinHelper
    {
        /// <summary>
        /// Rotates the block about its insertion point by the viewport twist minus the block's
        /// current counterclockwise angle, measured about Z in the range 0 to 2π. For example, a
        /// block at 30° in a viewport twisted 90° turns by 60°. With addSlop, the block is then
        /// moved so that a point 10% of its width left of its left edge and 10% of its height above
        /// its top lands on the viewport's top-left corner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AlignBlockToViewport(BlockReference BlockRef, Viewport viewport, bool addSlop)
        {
            double blockPositiveRotation;
            Matrix3d transform;
            blockPositiveRotation = Vector3d.XAxis.GetAngleTo(Vector3d.XAxis.TransformBy(BlockRef.BlockTransform), Vector3d.ZAxis);
            transform = Matrix3d.Rotation(viewport.TwistAngle - blockPositiveRotation, Vector3d.ZAxis, BlockRef.Position);
            BlockRef.TransformBy(transform);

            if (addSlop)
            {
                // Size and extents are read after the rotation, so the offset uses the rotated
                // footprint.
                Point2d rotatedBlockSize = SheetGenerator.GetBlockSize(BlockRef);
                Point3d blockOrigin = BlockRef.GeometricExtents.MinPoint.Add(Vector3d.YAxis.MultiplyBy(rotatedBlockSize.Y * 1.1))
                    .Subtract(Vector3d.XAxis.MultiplyBy(rotatedBlockSize.X * 0.1));
                Point3d viewportOrigin = viewport.GeometricExtents.MinPoint.Add(Vector3d.YAxis.MultiplyBy(viewport.Height));
                BlockRef.TransformBy(Matrix3d.Displacement(blockOrigin.GetVectorTo(viewportOrigin)));
            }
        }
        /// <summary>
        /// Takes the source drawing path from SheetGenerator.GetBlocksPath and delegates the
        /// import.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ImportBlock(string blockName, Database Database)
        {
            string blocksPath = SheetGenerator.GetBlocksPath();
            ImportBlockDefinition(blockName, Database, blocksPath);
        }
        /// <summary>
        /// Does nothing if the file is missing. Any read or clone failure is swallowed, so the
        /// caller cannot tell whether the block arrived. The side database is disposed by the using
        /// block in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ImportBlockDefinition(string blockName, Database Database, string blocksPath)
        {
            if (File.Exists(blocksPath))
            {
                // The side database is created empty, with no default drawing, and is not tied to
                // an open document.
                using (Database tempDatabase = new Database(false, true))
                {
                    try
                    {
                        // Opened read-only with sharing allowed and no password, so the source
                        // file can stay open elsewhere.
                        tempDatabase.ReadDwgFile(blocksPath, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);
                        ImportBlockDefinition(SheetGenerator.GetBlockDefinition(tempDatabase, blockName), Database, tempDatabase);
                        return;
                    }
                    catch
                    {
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Copies one block definition into the master database's block table. A null definition is
        /// a no-op. DuplicateRecordCloning.Ignore keeps any same-named block already in the master
        /// unchanged, and exceptions are swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ImportBlockDefinition(AutoCADBlockDefinition blockDef, Database masterDatabase, Database tempDatabase)
        {
            try
            {
                if (blockDef != null)
                {
                    using (Transaction transaction = tempDatabase.TransactionManager.StartTransaction())
                    {
                        IdMapping idMap = new IdMapping();
                        ObjectIdCollection ids = new ObjectIdCollection(new ObjectId[] { blockDef.BlockId });
                        tempDatabase.WblockCloneObjects(ids, masterDatabase.BlockTableId, idMap, DuplicateRecordCloning.Ignore, false);
                        transaction.Commit();
                    }
                }
            }
            catch (System.Exception)
            { }
        }
        /// <summary>
        /// Stacks viewportsPerLayoutCount viewports top to bottom inside the layout limits, with n
        /// counted from zero at the top. There is a half-gap margin at the edges and a half-gap
        /// between viewports. Example: limits 0..42 by 0..30 with two viewports gives width 41 and
        /// height (29 − 0.5) / 2 = 14.25. Centres fall at Y 22.375 for n = 0 and 7.625 for n = 1,
        /// so the bands run 29.5 to 15.25 and 14.75 to 0.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetViewportGeometry(Viewport viewport, Layout layout, int n, int viewportsPerLayoutCount)
        {
            Point2d min = layout.Limits.MinPoint;
            Point2d max = layout.Limits.MaxPoint;
            Point2d center = min.Add(max.GetAsVector()).DivideBy(2);
            double gap = 1.0;
            viewport.Width = max.X - min.X - gap;
            double height = max.Y - min.Y - gap;
            viewport.Height = (height - ((viewportsPerLayoutCount - 1) * gap / 2)) / viewportsPerLayoutCount;
            // pivotY is the top edge of viewport n: the top margin, lowered by n heights plus n
            // half-gaps.
            double pivotY = max.Y - gap / 2 - n * (viewport.Height + gap / 2);
            viewport.CenterPoint = new Point3d(center.X, pivotY - viewport.Height / 2, 0);
        }

        /// <summary>
        /// Makes the viewport exactly cover the given extents, centred on their midpoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetViewportGeometry(Viewport viewport, Extents3d viewportDimensions)
        {
            viewport.Width = viewportDimensions.MaxPoint.X - viewportDimensions.MinPoint.X;
            viewport.Height = viewportDimensions.MaxPoint.Y - viewportDimensions.MinPoint.Y;
            viewport.CenterPoint = viewportDimensions.MinPoint.Add(viewportDimensions.MaxPoint.GetAsVector()).DivideBy(2);
        }

        /// <summary>
        /// Same as the extents overload, but from explicit min/max bounds. The centre is set before
        /// the size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetViewportGeometry(Viewport viewport, ViewportGeometry viewportGeometry)
        {
            viewport.CenterPoint = new Point3d((viewportGeometry.MinX + viewportGeometry.MaxX) / 2, (viewportGeometry.MinY + viewportGeometry.MaxY) / 2, 0);
            viewport.Width = viewportGeometry.MaxX - viewportGeometry.MinX;
            viewport.Height = viewportGeometry.MaxY - viewportGeometry.MinY;
        }
        /// <summary>
        /// Builds the transform in three steps. First, move the block's extents centre onto the
        /// viewport centre. Then rotate about that centre to undo the block's rotation. Finally,
        /// scale about the centre by the viewport's custom scale times the scale of modelScaling.
        /// PreMultiplyBy applies each new matrix after the earlier ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Matrix3d GetViewportTransform(Viewport viewport, BlockReference BlockRef, Matrix3d modelScaling)
        {
            Point3d blockCenter = BlockRef.GeometricExtents.MinPoint.Add(BlockRef.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);

            Matrix3d transform = Matrix3d.Displacement(blockCenter.GetVectorTo(viewport.CenterPoint));
            // GetRotationAngle returns the negative of the block's angle, so a block at 30° yields
            // −30°. Negating gives 30°, and inverting gives a −30° rotation, which squares the
            // block to the X axis.
            transform = transform.PreMultiplyBy(Matrix3d.Rotation(-GetRotationAngle(BlockRef.BlockTransform), Vector3d.ZAxis, viewport.CenterPoint).Inverse());
            return transform.PreMultiplyBy(Matrix3d.Scaling(viewport.CustomScale * modelScaling.GetScale() * 1d, viewport.CenterPoint));
        }

        /// <summary>
        /// Sets a plan view, then sets the twist from the block's own transform followed by the
        /// given transform. It then chooses the view height so the block fits, and centres the view
        /// on the transformed block centre.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetViewportView(Viewport viewport, BlockReference BlockRef, Matrix3d transform)
        {
            viewport.ViewDirection = Vector3d.ZAxis;
            Matrix3d transformCorrection = BlockRef.BlockTransform.PreMultiplyBy(transform);
            viewport.TwistAngle = GetRotationAngle(transformCorrection);


            // Works on a clone with its block transform undone, so the size is measured along the
            // block's own axes without its rotation or scale.
            using (BlockReference blockAligned = BlockRef.Clone() as BlockReference)
            {
                blockAligned.TransformBy(BlockRef.BlockTransform.Inverse());

                double scale = transformCorrection.GetScale();
                Point2d blockSize = SheetGenerator.GetBlockSize(blockAligned);
                double viewportRatio = viewport.Height / viewport.Width;
                double blockRatio = blockSize.Y / blockSize.X;

                // Whichever dimension is tighter decides the fit. Example: viewport 10×5 (ratio
                // 0.5) and block 100×20 (ratio 0.2) gives 0.5 / 0.2 × 20 = 50. A view 50 high in a
                // 2:1 viewport is 100 wide, which matches the block's width.
                if (blockRatio > viewportRatio)
                {
                    viewport.ViewHeight = blockSize.Y;
                }
                else
                {
                    viewport.ViewHeight = viewportRatio / blockRatio * blockSize.Y;
                }

                // Restores the scale that measuring the untransformed clone removed.
                viewport.ViewHeight = viewport.ViewHeight * scale * 1d;
            }

            {
                Point3d blockCenter = BlockRef.GeometricExtents.MinPoint.Add(BlockRef.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
                Point3d viewTarget = blockCenter.TransformBy(transform);
                viewport.ViewTarget = viewTarget;
                // Setting ViewTarget alone is followed by an iterative correction, because the
                // paper-space position it produces is then checked against the viewport's own
                // extents.
                CenterViewTarget(viewport, viewTarget);
            }

        }

        /// <summary>
        /// Maps the X axis through the transform and returns the unsigned angle to X, made negative
        /// when the mapped vector points up. The result is therefore the negative of the
        /// counterclockwise rotation: 90° gives −π/2, −30° gives +π/6, and 180° gives +π.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double GetRotationAngle(Matrix3d transform)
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
        /// Makes three fixed passes with no convergence test. Each pass recomputes the
        /// paper-to-model mapping, because that mapping depends on the ViewTarget set in the
        /// previous pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CenterViewTarget(Viewport viewport, Point3d viewTarget)
        {
            for (int i = 0; i < 3; i++)
            {
                Extents3d geometry = viewport.GeometricExtents;
                Point3d bbCenter = geometry.MinPoint.Add(geometry.MaxPoint.GetAsVector()).DivideBy(2);

                Matrix3d transform = viewport.GetDcsToWcs() * viewport.GetPsdcsToDcs();

                Point3d localtransformedTarget = viewTarget.TransformBy(transform.Inverse());
                // The result is twice the mapped target minus the extents centre. For example, a
                // target at (12, 8) with the centre at (10, 8) gives (14, 8), which is then mapped
                // back to model space.
                Point3d localTransformedCenter = localtransformedTarget.TransformBy(Matrix3d.Displacement(bbCenter.GetVectorTo(localtransformedTarget)));
                viewport.ViewTarget = localTransformedCenter.TransformBy(transform);
            }
        }
        /// <summary>
        /// Returns one path per output drawing, or null after logging if anything inside the try
        /// fails. The count computation sits outside the try, so its exceptions reach the caller.
        /// Example: 7 polylines at 3 layouts per drawing gives 3 drawings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetDrawingFiles(List<SheetGeneratorSitePolyline> sheetGeneratorSitePolylines, CreateLayoutsSiteSettings siteSettings, bool debug = false)
        {
            int numberDrawingTemplates = 1;
            int minNumberOfDrawings = CeilingDivide(CeilingDivide(sheetGeneratorSitePolylines.Count, numberDrawingTemplates), siteSettings.NumberOfLayoutsPerDrawing);

            string originalSheetSetName = Path.GetFileNameWithoutExtension(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Name);
            string fileExtension = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7492);
            List<string> selectedBlueLineFiles = new List<string>();
            try
            {
                string newSheetSetPath = string.Empty;
                // In debug mode no sheet set path is resolved, and every entry is the current
                // document's name.
                if (!debug)
                {
                    newSheetSetPath = GetSheetSetPath(PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse);
                }
                for (int i = 0; i < minNumberOfDrawings; i++)
                {
                    string newDrawingName = "";
                    string fileToOpen = HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Name;
                    if (debug)
                    {
                        newDrawingName = originalSheetSetName;
                    }
                    else
                    {
                        // Drawing i takes its sheet number from polyline i, using the 1-based
                        // index for numbering. The list built so far is passed in when choosing
                        // the file path.
                        newDrawingName = GetDrawingName(siteSettings.DrawingNameTemplate, siteSettings.PlanGroup, siteSettings.LayoutName, originalSheetSetName, (i + 1).ToString(), sheetGeneratorSitePolylines[i].GetSheetNumber());
                        fileToOpen = SheetGenerator.GetDrawingFilePath(newSheetSetPath, selectedBlueLineFiles, newDrawingName, fileExtension);
                    }
                    selectedBlueLineFiles.Add(fileToOpen);
                }
            }
            catch (System.Exception Exception)
            {
                Common.LogException(Exception, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7502), null);
                return null;
            }
            return selectedBlueLineFiles;
        }

        /// <summary>
        /// Integer ceiling for positive inputs: 7 and 3 give 3, while 6 and 3 give 2. A zero
        /// divisor throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CeilingDivide(int value, int divisor)
        {
            if (value % divisor != 0)
            {
                return (value / divisor) + 1;
            }
            else
            {
                return (value / divisor);
            }
        }

        #region Internal Methods
        /// <summary>
        /// Throws InvalidOperationException unless Update is set. All layouts are changed inside
        /// one transaction, committed only after every layout succeeds, so any exception leaves
        /// nothing committed. Progress moves from 1 to 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ProcessResult UpdateLayouts(List<AutoCADLayoutBase> layoutsToUpdate, PlanGroup currentPlanGroup, bool debug = false, string createdSheetSetFile = "")
        {
            if (!Update)
            {
                throw new System.InvalidOperationException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7554));
            }
            UpdateProgress(1);
            ProcessResult processResult = new ProcessResult(true, HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Editor);

            try
            {
                DocumentData documentCache = GetDocumentData(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI, HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Name, currentPlanGroup, true);
                List<string> blockViewportFields = GetPrintAreaLayouts(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database, PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.PlanPrintAreaBlockName, PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.PlanViewshapeLayer, currentPlanGroup).Select(x => x.Name).ToList();
                using (DocumentLock documentLock = HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.LockDocument())
                {
                    using (Transaction transaction = HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.TransactionManager.StartTransaction())
                    {
                        // The layouts are validated, cleared of unused viewports and sorted in
                        // that order before any of them is updated.
                        List<SiteLayoutReference> layoutsProcessed = GetSiteLayoutReferences(layoutsToUpdate, documentCache.SitePolylines, currentPlanGroup, "");
                        // An explicitly created sheet set file takes precedence over the
                        // configured one, and the choice is stored for the later sheet set update.
                        if (string.IsNullOrWhiteSpace(createdSheetSetFile))
                        {
                            PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse = PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFile;
                        }
                        else
                        {
                            PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse = createdSheetSetFile;
                        }

                        ValidateLayouts(layoutsProcessed, blockViewportFields);
                        RemoveUnusedViewports(layoutsProcessed, blockViewportFields);

                        SortLayouts(layoutsProcessed);

                        int progressCount = 0;
                        foreach (SiteLayoutReference layoutReference in layoutsProcessed)
                        {
                            processResult.AddMessage(MessageType.Information, string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7666), layoutReference.LayoutName), 0);
                            List<SheetGeneratorSitePolyline> viewports = layoutReference.GetPolylines(documentCache.SitePolylines);

                            processResult.AddMessage(MessageType.Information, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7710), 1);
                            UpdateLayout(transaction, documentCache, layoutReference, viewports, layoutReference.LayoutId, processResult, currentPlanGroup, viewports, layoutsProcessed);
                            // Integer progress from 10 to 90. With 4 layouts it reports 30, 50, 70
                            // and 90.
                            UpdateProgress(10 + 80 * (++progressCount) / layoutsProcessed.Count);

                        }
                        transaction.Commit();
                    }
                }
            }
            catch (System.Exception Exception)
            {
                // Intentional exceptions are shown to the user, and all others are logged. Both
                // kinds mark the result as failed with an error message.
                if (Exception is IntentionalException)
                {
                    Common.ShowMessage(Exception.Message, true);
                }
                else
                {
                    Common.LogException(Exception, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6772), null);
                }
                processResult.Success = false;
                processResult.AddMessage(MessageType.Error, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6416) + Exception.Message, 0);
            }

            // The sheet set is updated only after success and outside debug mode, once the
            // transaction has already been committed.
            if (processResult.Success)
            {
                if (!debug)
                {
                    UpdateSheetSet(PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse);
                }

                processResult.AddMessage(MessageType.Success, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6826), 0);
                processResult.AddMessage(MessageType.Success, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6864), 0);

            }

            UpdateProgress(100);
            return processResult;
        }
        #endregion
    }
}
