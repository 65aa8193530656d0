/*
 * Checks that pipes have a reference surface, then fills worksheet rows with pipe values derived
 * from that surface's elevations. ProcessPipeRows and WritePipeElevations both hold the workbook
 * view lock for the whole run. They first scan the parts and stop at the first pipe without a
 * surface, showing a warning and writing nothing. Otherwise they handle each part in its own
 * AutoCAD transaction and unprotect the sheet only around each pipe write. The depth writers set
 * each pipe top to ground minus minimum cover and sample cover along the pipe. They lower both
 * ends by the worst shortfall, then write according to MainForm.PipeSetting.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using System.Linq;
using System;
using System.Runtime.CompilerServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using SpreadsheetGear.Windows.Forms;
namespace TELBEZO.CIM.PipeDesigner
{
	internal partial class SpreadsheetGearFunctions
	{
        /// <summary>
        /// Refreshes the sheet row of every part in partPropertiesList, structures through
        /// ProcessStructureRow and pipes through ProcessPipeRow. Any exception is logged rather
        /// than thrown, and the lock is released in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProcessPipeRows(WorkbookView workbookView, List<Part> parts, List<PartProperties> partPropertiesList, bool forceUpdate = false)
        {
            try
            {
                // The lock is released in the finally block, so the early return for a missing
                // surface and any exception both leave the view unlocked.
                workbookView.GetLock();
                SpreadsheetGear.IRange cells = workbookView.ActiveWorksheet.Cells;
                bool missingSurface = false;
                // Validation pass: only pipes for which RequiresSurface is true must have a
                // reference surface. The loop breaks at the first one that lacks it, so at most
                // one missing surface is detected.
                foreach (PartProperties properties in partPropertiesList)
                {
                    if (!properties.IsStructure())
                    {
                        using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                        {
                            Pipe pipe = transaction.GetObject(properties.PartId, OpenMode.ForRead, false, true) as Pipe;
                            if (RequiresSurface(pipe, transaction) && pipe.RefSurfaceId == ObjectId.Null)
                            {
                                missingSurface = true;
                                break;
                            }
                        }
                    }
                }
                // Nothing is written unless every pipe that needs a surface has one, so the sheet
                // is never left partly updated by this check.
                if (missingSurface)
                {
                    ShowMissingSurfaceWarning();
                    return;
                }
                foreach (PartProperties properties in partPropertiesList)
                {
                    // A structure is handled in its own transaction, and the continue skips the
                    // pipe code below. Leaving the using block disposes the transaction before the
                    // next part.
                    if (properties.IsStructure())
                    {
                        using (Autodesk.AutoCAD.DatabaseServices.Transaction structureTransaction = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                        {
                            Structure structure = GetStructure(properties);
                            // The row is the first cell, searched by rows, whose whole value
                            // equals the part name. If no cell matches, Find returns null and
                            // reading Row throws, which the catch below logs.
                            int structureRow = cells.Find(structure.Name, null, SpreadsheetGear.FindLookIn.Values, SpreadsheetGear.LookAt.Whole, SpreadsheetGear.SearchOrder.ByRows, SpreadsheetGear.SearchDirection.Next, true).Row;
                            ProcessStructureRow(parts, properties, structure, structureRow, cells, structureTransaction);
                            continue;
                        }
                    }
                    
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction pipeTransaction = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                    {
                        Pipe pipe = GetPipe(properties);
                        int pipeRow = cells.Find(pipe.Name, null, SpreadsheetGear.FindLookIn.Values, SpreadsheetGear.LookAt.Whole, SpreadsheetGear.SearchOrder.ByRows, SpreadsheetGear.SearchDirection.Next, true).Row;
                        // The sheet is unprotected only around each pipe write and protected again
                        // straight after, using the same resource string for both calls.
                        workbookView.ActiveWorksheet.Unprotect(StringResources.MenuStrings.GetString(3084));
                        ProcessPipeRow(parts, pipe, pipeRow, cells, pipeTransaction, forceUpdate);
                        workbookView.ActiveWorksheet.Protect(StringResources.MenuStrings.GetString(3084));
                    }
                    
                }
            }
            catch (System.Exception ex)
            {
                Common.LogException(ex, StringResources.MenuStrings.GetString(3992), null);
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }
        /// <summary>
        /// Fills depth values for every pipe in partPropertiesList. It returns true only when at
        /// least one row was written, and false for a missing surface, a list with no pipes, or an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WritePipeElevations(WorkbookView workbookView, double minimumCover, List<PartProperties> partPropertiesList, List<Part> parts)
        {
            bool written = false;
            try
            {
                workbookView.GetLock();
                bool missingSurface = false;
                List<Pipe> pipes = new List<Pipe>();
                // Unlike ProcessPipeRows, every pipe must have a reference surface here, whatever
                // RequiresSurface would say. Pipes are collected in list order, so their positions
                // become their sheet rows.
                foreach (PartProperties properties in partPropertiesList)
                {
                    if (!properties.IsStructure())
                    {
                        using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                        {
                            Pipe pipe = transaction.GetObject(properties.PartId, OpenMode.ForRead, false, true) as Pipe;
                            pipes.Add(pipe);
                            if (pipe.RefSurfaceId == ObjectId.Null)
                            {
                                missingSurface = true;
                                break;
                            }
                        }
                    }
                }
                if (missingSurface)
                {
                    ShowMissingSurfaceWarning();
                    return written;
                }
                SpreadsheetGear.IRange cells = workbookView.ActiveWorksheet.Cells;
                // Rows are 1-based: the pipe at list index 0 goes to row 1, index 1 to row 2, and
                // so on, and structures take no rows.
                for (int row = 1; row <= pipes.Count; row++)
                {
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction rowTransaction = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                    {
                        workbookView.ActiveWorksheet.Unprotect(StringResources.MenuStrings.GetString(3084));
                        // The two slope-matching design methods delegate to WritePipeRow, and
                        // every other method derives the end values from the surface in
                        // WritePipeEndDepths.
                        if (MainForm.CurrentDesignMethod == DesignMethod.SlopesMatchCrowns || MainForm.CurrentDesignMethod == DesignMethod.SlopesMatchInverts)
                        {
                            WritePipeRow(pipes[row - 1], minimumCover, cells, row, rowTransaction, parts, false);
                        }
                        else
                        {
                            WritePipeEndDepths(pipes[row - 1], minimumCover, cells, row, rowTransaction, parts);
                        }
                        workbookView.ActiveWorksheet.Protect(StringResources.MenuStrings.GetString(3084));
                    }
                    written = true;
                }
                return written;
            }
            catch (System.Exception ex)
            {
                Common.LogException(ex, StringResources.MenuStrings.GetString(4244), null);
                return false;
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }
        /// <summary>
        /// Shows a modal OK-only message box with text and caption from the resource strings, and
        /// blocks until the user closes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowMissingSurfaceWarning()
        {
            string text = StringResources.MenuStrings.GetString(4284);
            string caption = StringResources.MenuStrings.GetString(4528);
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBox.Show(text, caption, buttons);
        }
        /// <summary>
        /// Writes start and end values for one pipe so that its top keeps at least minimumCover
        /// below the surface everywhere it is sampled. Example: ground 100 and 98, cover 1.2 and
        /// length 40 give tops 98.8 and 96.8 and a slope of -5 percent. If the lowest sampled cover
        /// is 0.9, both tops drop by 0.3 to 98.5 and 96.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WritePipeEndDepths(Pipe pipe, double minimumCover, SpreadsheetGear.IRange cells, int row, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, List<Part> parts)
        {
            ObjectId surfaceId = pipe.RefSurfaceId;
            // A pipe without a surface leaves the row untouched.
            if (surfaceId == ObjectId.Null)
            {
                return;
            }
            Autodesk.Civil.DatabaseServices.Surface surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;
            double startGround;
            double endGround;
            bool chained = IsPipeChained(parts, pipe);
            // When the pipe is not chained, the ground readings are swapped, so the start value
            // belongs to the pipe's EndPoint and the end value to its StartPoint.
            if (chained)
            {
                startGround = surface.FindElevationAtXY(pipe.StartPoint.X, pipe.StartPoint.Y);
                endGround = surface.FindElevationAtXY(pipe.EndPoint.X, pipe.EndPoint.Y);
            }
            else
            {
                endGround = surface.FindElevationAtXY(pipe.StartPoint.X, pipe.StartPoint.Y);
                startGround = surface.FindElevationAtXY(pipe.EndPoint.X, pipe.EndPoint.Y);
            }
            double startTop = startGround - minimumCover;
            double endTop = endGround - minimumCover;
            // This is percent grade over the 2D center-to-center length, so a zero length divides
            // by zero and gives an infinite or NaN slope.
            double slope = (endTop - startTop) / pipe.Length2DCenterToCenter * 100;
            List<double> coverDepths = new List<double>();
            if (UserSettings.GetInstance().CoverSettings.PipeCenter)
            {
                // For an unchained pipe the tops are passed swapped and the slope negated, so
                // sampling runs along the pipe's own StartPoint-to-EndPoint direction.
                List<double> centerDepths = chained ? SampleCoverDepths(pipe, startTop, endTop, 2, surface, slope) : SampleCoverDepths(pipe, endTop, startTop, 2, surface, slope * -1.0);
                if (centerDepths != null && centerDepths.Count > 0)
                {
                    coverDepths.AddRange(centerDepths);
                }
            }
            if (UserSettings.GetInstance().CoverSettings.PipeInterval)
            {
                int intervalCount = 0;
                if (UserSettings.GetInstance().CoverSettings.PipeInterval)
                {
                    // The cast truncates, so a length of 42 with an interval of 5 gives 8 samples
                    // rather than 8.4.
                    intervalCount = (int)(pipe.Length2DCenterToCenter / UserSettings.GetInstance().CoverSettings.Interval);
                }
                List<double> intervalDepths = chained ? SampleCoverDepths(pipe, startTop, endTop, intervalCount, surface, slope) : SampleCoverDepths(pipe, endTop, startTop, intervalCount, surface, slope * -1.0);
                if (intervalDepths != null && intervalDepths.Count > 0)
                {
                    coverDepths.AddRange(intervalDepths);
                }
            }
            // Both ends move down by the same amount, which keeps the slope unchanged while
            // restoring cover at the worst sampled point.
            if (coverDepths.Count > 0)
            {
                double minimumDepth = coverDepths.Min();
                if (minimumDepth < minimumCover)
                {
                    startTop -= System.Math.Abs(minimumCover - minimumDepth);
                    endTop -= System.Math.Abs(minimumCover - minimumDepth);
                }
            }

            // PipeTop writes the top itself, and PipeCrown subtracts the wall thickness. Any other
            // setting also subtracts the inner size, so top 98.5, inner 0.3 and wall 0.05 give
            // 98.15.
            if (MainForm.PipeSetting == PipeMethod.PipeCrown)
            {
                cells[row, StartDepthColumn].Value = startTop - pipe.WallThickness;
                cells[row, EndDepthColumn].Value = endTop - pipe.WallThickness;
            }
            else if (MainForm.PipeSetting == PipeMethod.PipeTop)
            {
                cells[row, StartDepthColumn].Value = startTop;
                cells[row, EndDepthColumn].Value = endTop;
            }
            else
            {
                cells[row, StartDepthColumn].Value = startTop - pipe.InnerDiameterOrWidth - pipe.WallThickness;
                cells[row, EndDepthColumn].Value = endTop - pipe.InnerDiameterOrWidth - pipe.WallThickness;
            }
        }
        /// <summary>
        /// Like WritePipeEndDepths, but the start top can come from the sheet and the slope from
        /// offset. Each cover shortfall is pushed into the start cell of row 1, which lowers the
        /// whole run. It also checks the following pipe's start against the next row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WritePipeDepthsWithOffset(Pipe currentPipe, double minimumCover, SpreadsheetGear.IRange cells, int row, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, List<Part> parts, double offset = 0.0)
        {
            Pipe pipe = currentPipe;
            ObjectId surfaceId = pipe.RefSurfaceId;
            if (surfaceId == ObjectId.Null)
            {
                return;
            }
            Autodesk.Civil.DatabaseServices.Surface surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;
            double startGround = 0.0;
            double endGround = 0.0;
            bool chained = IsPipeChained(parts, pipe);
            if (chained)
            {
                startGround = surface.FindElevationAtXY(pipe.StartPoint.X, pipe.StartPoint.Y);
                endGround = surface.FindElevationAtXY(pipe.EndPoint.X, pipe.EndPoint.Y);
            }
            else
            {
                endGround = surface.FindElevationAtXY(pipe.StartPoint.X, pipe.StartPoint.Y);
                startGround = surface.FindElevationAtXY(pipe.EndPoint.X, pipe.EndPoint.Y);
            }
            double startTop = 0.0;
            double endTop = 0.0;
            // Row 1 and the Elevations design method start from the surface. Other rows take the
            // start top as text from column 28 of the same row and parse it, which throws if that
            // cell is empty or not numeric.
            if (row == 1 || MainForm.CurrentDesignMethod == DesignMethod.Elevations)
            {
                startTop = startGround - minimumCover;
            }
            else
            {
                startTop = double.Parse(cells[row, 28].Value.ToString());
            }
            endTop = endGround - minimumCover;
            // Only row 1 seeds a starting cell. When the first part is a non-junction structure,
            // FirstLockedColumn gets the top minus inner size, wall thickness and the value in
            // DepthColumn2. Otherwise StartDepthColumn is set by the same PipeSetting rules as
            // WritePipeEndDepths.
            if (row == 1)
            {
                if (parts.First() is Structure && parts.First().PartType != PartType.Junction)
                {
                    cells[1, FirstLockedColumn].Value = startTop - pipe.InnerDiameterOrWidth - pipe.WallThickness - (double)cells[row, DepthColumn2].Value;
                }
                else if (MainForm.PipeSetting == PipeMethod.PipeCrown)
                {
                    cells[1, StartDepthColumn].Value = startTop - pipe.WallThickness;
                }
                else if (MainForm.PipeSetting == PipeMethod.PipeTop)
                {
                    cells[1, StartDepthColumn].Value = startTop;
                }
                else
                {
                    cells[1, StartDepthColumn].Value = startTop - pipe.InnerDiameterOrWidth - pipe.WallThickness;
                }
            }
            // The slope written to CoordinateColumn is the negated offset rather than a value
            // computed from the ground, so an offset of 2.0 writes -2.0.
            double slope = offset * -1.0;
            cells[row, CoordinateColumn].Value = slope;
            // The end cover uses the value already in column 31 of this row, and the casts require
            // those cells to hold doubles.
            double endCover = endGround - (double)cells[row, 31].Value;
            if (endCover < minimumCover)
            {
                if (parts.First() is Structure && parts.First().PartType != PartType.Junction)
                {
                    // The shortfall is subtracted from the row 1 start cell and not from this row,
                    // so every correction lowers the run from its first part.
                    cells[1, FirstLockedColumn].Value = (double)cells[1, FirstLockedColumn].Value - System.Math.Abs(minimumCover - endCover);
                }
                else
                {
                    cells[1, StartDepthColumn].Value = (double)cells[1, StartDepthColumn].Value - System.Math.Abs(minimumCover - endCover);
                }
                // The local tops are lowered too, so the sampling below measures cover after the
                // end correction.
                startTop -= System.Math.Abs(minimumCover - endCover);
                endTop -= System.Math.Abs(minimumCover - endCover);
            }
            List<double> coverDepths = new List<double>();
            if (UserSettings.GetInstance().CoverSettings.PipeCenter)
            {
                List<double> centerDepths = chained ? SampleCoverDepths(pipe, startTop, endTop, 2, surface, slope) : SampleCoverDepths(pipe, endTop, startTop, 2, surface, slope * -1.0);
                if (centerDepths != null && centerDepths.Count > 0)
                {
                    coverDepths.AddRange(centerDepths);
                }
            }
            if (UserSettings.GetInstance().CoverSettings.PipeInterval)
            {
                int intervalCount = 0;
                if (UserSettings.GetInstance().CoverSettings.PipeInterval)
                {
                    intervalCount = (int)(pipe.Length2DCenterToCenter / UserSettings.GetInstance().CoverSettings.Interval);
                }
                List<double> intervalDepths = chained ? SampleCoverDepths(pipe, startTop, endTop, intervalCount, surface, slope) : SampleCoverDepths(pipe, endTop, startTop, intervalCount, surface, slope * -1.0);
                if (intervalDepths != null && intervalDepths.Count > 0)
                {
                    coverDepths.AddRange(intervalDepths);
                }
            }
            if (coverDepths.Count > 0)
            {
                double minimumDepth = coverDepths.Min();
                if (minimumDepth < minimumCover)
                {
                    // A sampled shortfall is applied to the same row 1 cell chosen by the
                    // first-part test, so corrections from several checks add up there.
                    if (parts.First() is Structure && parts.First().PartType != PartType.Junction)
                    {
                        cells[1, FirstLockedColumn].Value = (double)cells[1, FirstLockedColumn].Value - System.Math.Abs(minimumCover - minimumDepth);
                    }
                    else
                    {
                        cells[1, StartDepthColumn].Value = (double)cells[1, StartDepthColumn].Value - System.Math.Abs(minimumCover - minimumDepth);
                    }
                    startTop -= System.Math.Abs(minimumCover - minimumDepth);
                    endTop -= System.Math.Abs(minimumCover - minimumDepth);
                }
            }
            // A value in column 25 of the next row is taken to mean another pipe follows, so the
            // cover at that pipe's start is checked too.
            if (cells[row + 1, 25].Value != null)
            {
                PipeHolder holder = new PipeHolder();
                holder.pipe = pipe;
                // The matching pipe is located in parts, and the part two places later is treated
                // as the next pipe. The as-cast gives null when that part is not a pipe, which
                // skips the check.
                int index = parts.FindIndex(holder.IsSamePipe);
                Pipe nextPipe = parts[index + 2] as Pipe;
                if (nextPipe != null)
                {
                    bool nextChained = IsPipeChained(parts, nextPipe);
                    double nextGround = 0.0;
                    // The ground is read at the next pipe's StartPoint when it is chained and at
                    // its EndPoint otherwise, matching the start-end swap used above.
                    if (nextChained)
                    {
                        nextGround = surface.FindElevationAtXY(nextPipe.StartPoint.X, nextPipe.StartPoint.Y);
                    }
                    else
                    {
                        nextGround = surface.FindElevationAtXY(nextPipe.EndPoint.X, nextPipe.EndPoint.Y);
                    }
                    // The next row's column 28 value is compared with the ground there. Only the
                    // row 1 start cell is lowered, because the local tops are no longer used after
                    // this point.
                    double nextCover = nextGround - (double)cells[row + 1, 28].Value;
                    if (nextCover < minimumCover)
                    {
                        if (parts.First() is Structure && parts.First().PartType != PartType.Junction)
                        {
                            cells[1, FirstLockedColumn].Value = (double)cells[1, FirstLockedColumn].Value - System.Math.Abs(minimumCover - nextCover);
                        }
                        else
                        {
                            cells[1, StartDepthColumn].Value = (double)cells[1, StartDepthColumn].Value - System.Math.Abs(minimumCover - nextCover);
                        }
                    }
                }
            }
        }
    }
}
