/*
 * Moves part data between the design worksheet and the drawing's parts. ReadPartsFromSheet walks
 * the selected parts in order and copies each part's row into a PartProperties entry, but only
 * after a hidden handle cell matches the part's ObjectId. A structure and the pipe after it share
 * one row, so the row advances only after a pipe. ExecuteDesignSheetUpdate runs that read and
 * refills the sheet only when every part produced an entry. ResetWorksheet wipes the sheet, and
 * ApplyCellLocking decides which cells the user may edit and then protects the sheet again. The
 * shared LinkedCells list, filled during the read, steers row-1 locking in Elevations mode.
 */
#pragma warning disable IDE0017

namespace TELBEZO.CIM.PipeDesigner
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Autodesk.Civil.DatabaseServices;
    using SpreadsheetGear;
    using SpreadsheetGear.Windows.Forms;

    internal partial class SpreadsheetGearFunctions
    {
        /// <summary>
        /// Rebuilds partproperties with one entry per part, in parthandles order. A blank structure
        /// or pipe name shows a message box and returns early, leaving partproperties shorter than
        /// parthandles; ExecuteDesignSheetUpdate checks for that. Exceptions, such as a failed
        /// parse, are logged and not thrown.
        /// </summary>
        internal static void ReadPartsFromSheet(WorkbookView spreadsheet, List<Part> parthandles, List<PartProperties> partproperties, DesignMethod designmethod)
        {
            IWorksheet worksheet = spreadsheet.ActiveWorksheet;
            IRange cells = worksheet.Cells;

            // Cleared first so the entries added below line up index for index with parthandles.
            partproperties.Clear();

            // The workbook set lock is held for the whole read and is released in the finally
            // block, the early returns included.
            spreadsheet.ActiveWorkbookSet.GetLock();
            IRange range = worksheet.UsedRange;

            // Row 0 is skipped; ApplyCellLocking locks it across the sheet.
            int row = 1;
            int col = 0;
            try
            {
                worksheet.Unprotect(Constants.SPREADSHEET_PASSWORD);
                // Store the excel data in a partProperties item which contains all the custom data for a part.
                int handlecol = 24;
                // Column 24 holds a structure's handle and column 25 the handle of the pipe on the
                // same row, so a run that starts with a pipe looks in column 25 first. Example:
                // structure S1, pipe P1, structure S2 are matched at [1,24], [1,25] and [2,24].
                if (parthandles[0] is Pipe)
                {
                    handlecol = 25;
                }

                foreach (Part part in parthandles)
                {
                    var partproperty = new PartProperties();
                    // When the handle cell does not equal the part's OldIdPtr, nothing is read and
                    // the row stays put, but an empty PartProperties is still added further down.
                    if (long.Parse(cells[row, handlecol].Value.ToString()) == (long)part.ObjectId.OldIdPtr)
                    {
                        partproperty.PartId = part.ObjectId;

                        if (part is Structure)
                        {
                            partproperty.SetIsStructure(true);

                            // Formula is read rather than Value, so the name comes back as the
                            // cell's entered text.
                            partproperty.SetPartName(cells[row, NameColumn].Formula);
                            if (string.IsNullOrEmpty(partproperty.GetPartName()))
                            {
                                MessageBox.Show("Missing Inlet Part Name" + Environment.NewLine + "Be sure to enter a Part Name for each Inlet Structure", "Data Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                // The sheet is protected here because the finally block only
                                // releases the lock.
                                worksheet.Protect(Constants.SPREADSHEET_PASSWORD);
                                return;
                            }

                            partproperty.Description = cells[row, DescriptionColumn].Formula;

                            partproperty.SetPartFamilyAndName(cells[row, LastDataColumn].Formula);

                            // GeneralPart structures are flagged as sumps; ApplyCellLocking gives
                            // the same type its own row-1 locking.
                            if ((part as Structure).PartType == PartType.GeneralPart)
                            {
                                partproperty.SetIsSumpPart(true);
                            }

                            partproperty.SetRimElevation(double.Parse(cells[row, LengthColumn].Value.ToString()));
                            // Blank invert, sump and drop cells are written as 0 so the parses
                            // below cannot fail. The zeros stay in the sheet.
                            if (cells[row, FirstLockedColumn].Value == null)
                            {
                                cells[row, FirstLockedColumn].Value = 0d;
                            }

                            if (cells[row, DepthColumn2].Value == null)
                            {
                                cells[row, DepthColumn2].Value = 0d;
                            }

                            if (cells[row, DistanceColumn].Value == null)
                            {
                                cells[row, DistanceColumn].Value = 0d;
                            }

                            partproperty.Invert = double.Parse(cells[row, FirstLockedColumn].Value.ToString());
                            partproperty.Sump = double.Parse(cells[row, DepthColumn2].Value.ToString());
                            // A negative sump is folded into the invert. For example, invert 100.0
                            // with sump -1.5 becomes invert 98.5 with sump 0.
                            if (partproperty.Sump < 0)
                            {
                                double negativeSump = Math.Abs(partproperty.Sump);
                                partproperty.Invert = partproperty.Invert - negativeSump;
                                partproperty.Sump = 0;
                            }

                            if (cells[row, DistanceColumn].Value != null)
                            {
                                partproperty.Drop = double.Parse(cells[row, DistanceColumn].Value.ToString());
                            }

                            // An empty station cell throws on ToString, and the exception is
                            // swallowed, so Station keeps its default.
                            try
                            {
                                partproperty.Station = cells[row, InvertColumn].Value.ToString();
                            }
                            catch { }

                            // A blank or non-numeric offset is ignored the same way.
                            try
                            {
                                partproperty.Offset = double.Parse(cells[row, OffsetColumn].Value.ToString());
                            }
                            catch { }

                            // The factor is read only under SlopesMatchCrowns, only when the cell
                            // is filled, and never for the last part.
                            if (designmethod == DesignMethod.SlopesMatchCrowns && parthandles.Last() != part && cells[row, ValueResetColumn].Value != null)
                            {
                                partproperty.Factor = double.Parse(cells[row, ValueResetColumn].Value.ToString());
                            }

                            // The next part is the pipe on this same row, whose handle sits in
                            // column 25.
                            handlecol = 25;

                            partproperty.Style(cells[row, PipeRangeEndColumn].Value.ToString());

                            // remove pipe stuff from Structure row cause it's garbage
                            if (parthandles.First().Equals(part) || parthandles.Last().Equals(part))
                            {
                                // These cells are cleared only in the sheet and only after Drop
                                // and Factor were read, so the values already stored are kept.
                                cells[row, DistanceColumn].ClearContents();
                                cells[row, ValueResetColumn].ClearContents();
                                cells[row, ReferenceColumn].ClearContents();
                            }
                        }
                        else
                        {
                            if (part is Pipe)
                            {
                                partproperty.SetIsStructure(false);
                                partproperty.SetIsPipe(true);

                                // col is reset to 0 after every part and is used only for the pipe
                                // name.
                                col = LabelStartColumn;
                                partproperty.SetPartName(cells[row, col].Formula);
                                if (string.IsNullOrEmpty(partproperty.GetPartName()))
                                {
                                    MessageBox.Show("Missing Pipe Part Name" + Environment.NewLine + "Be sure to enter a Part Name for each pipe", "Data Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    worksheet.Protect(Constants.SPREADSHEET_PASSWORD);
                                    return;
                                }

                                // The pipe type and the family and name are read as formula text,
                                // like the part name.
                                partproperty.SetPipeType(cells[row, LabelEndColumn].Formula);
                                partproperty.SetPipeFamilyAndName(cells[row, ElevationColumn].Formula);

                                if (cells[row, StartDepthColumn].Value == null)
                                {
                                    cells[row, StartDepthColumn].Value = 0d;
                                }

                                if (cells[row, CoordinateColumn].Value == null)
                                {
                                    cells[row, CoordinateColumn].Value = 0d;
                                }

                                if (cells[row, EndDepthColumn].Value == null)
                                {
                                    cells[row, EndDepthColumn].Value = 0d;
                                }

                                Pipe pipe = part as Pipe;

                                partproperty.Slope = double.Parse(cells[row, CoordinateColumn].Value.ToString());
                                partproperty.Length = double.Parse(cells[row, ConnectionColumn].Value.ToString());
                                partproperty.Diameter = double.Parse(cells[row, CapacityColumn].Value.ToString());
                                // Cover limits come from the Pipe object, not from the sheet, and
                                // are rounded with RoundHalfAway to DecimalPlaces.
                                partproperty.MinimumCover(RoundHalfAway(pipe.MinimumCover, DecimalPlaces));
                                partproperty.MaximumCover(RoundHalfAway(pipe.MaximumCover, DecimalPlaces));

                                partproperty.Style(cells[row, PipeRangeEndColumn].Value.ToString());

                                // The next part is the structure on the following row, whose
                                // handle is in column 24.
                                handlecol = 24;

                                // The end elevations come from the hidden columns that
                                // ApplyCellLocking locks. A blank one throws on ToString and ends
                                // the whole read through the outer catch.
                                partproperty.Invert1 = double.Parse(cells[row, LinkColumn].Value.ToString());
                                partproperty.Crown1 = double.Parse(cells[row, 27].Value.ToString());
                                partproperty.Top1 = double.Parse(cells[row, 28].Value.ToString());
                                partproperty.Invert2 = double.Parse(cells[row, BottomAlignmentColumn].Value.ToString());
                                partproperty.Crown2 = double.Parse(cells[row, 30].Value.ToString());
                                partproperty.Top2 = double.Parse(cells[row, 31].Value.ToString());

                                // Only a pipe advances the row, which closes the
                                // structure-and-pipe pair.
                                row++;
                            }
                        }
                    }

                    col = 0;
                    // Added on a handle mismatch too, so the count matches parthandles unless a
                    // name check returned early.
                    partproperties.Add(partproperty);
                }

                // Skipped only when all three MainForm flags are set. Otherwise it runs under the
                // three listed methods when structures are designed.
                if (!MainForm.CORRECT_LOWEST_STRUCTURE || !MainForm.DESIGN_PIPES_ONLY || !MainForm.USE_MANUALLY_LOCKED_PART)
                {
                    if (designmethod == DesignMethod.SlopesMatchInverts || designmethod == DesignMethod.SlopesMatchCrowns || designmethod == DesignMethod.Elevations)
                    {
                        if (!MainForm.DESIGN_PIPES_ONLY)
                        {
                            // Records each row's invert or sump cell when that cell is unlocked
                            // and filled while its partner is locked. The cell goes to LinkedCells
                            // and its number to NumericValues at the same index. Neither list is
                            // cleared here, so new entries are appended.
                            if (MainForm.SelectedStructureMethod == StructureMethod.StructureSump)
                            {
                                // i runs from 1 to range.RowCount - 1, using the UsedRange taken
                                // before the loop over the parts.
                                for (int i = 1; i < range.RowCount; i++)
                                {
                                    if (cells[i, DepthColumn2].Locked && !cells[i, FirstLockedColumn].Locked && cells[i, FirstLockedColumn].Value != null)
                                    {
                                        LinkedCells.Add(cells[i, FirstLockedColumn]);
                                        NumericValues.Add(double.Parse(cells[i, FirstLockedColumn].Value.ToString()));
                                    }
                                }
                            }
                            else
                            {
                                // The same scan with the two columns swapped: the sump cell is
                                // recorded when the invert cell is locked.
                                for (int i = 1; i < range.RowCount; i++)
                                {
                                    if (cells[i, FirstLockedColumn].Locked && !cells[i, DepthColumn2].Locked && cells[i, DepthColumn2].Value != null)
                                    {
                                        LinkedCells.Add(cells[i, DepthColumn2]);
                                        NumericValues.Add(double.Parse(cells[i, DepthColumn2].Value.ToString()));
                                    }
                                }
                            }

                            // In Elevations mode, row 1 is checked in both directions whatever the
                            // structure method. ApplyCellLocking later looks up the row-1 sump
                            // cell in LinkedCells.
                            if (designmethod == DesignMethod.Elevations)
                            {
                                if (cells[1, FirstLockedColumn].Locked && !cells[1, DepthColumn2].Locked && cells[1, DepthColumn2].Value != null)
                                {
                                    LinkedCells.Add(cells[1, DepthColumn2]);
                                    NumericValues.Add(double.Parse(cells[1, DepthColumn2].Value.ToString()));
                                }

                                if (cells[1, DepthColumn2].Locked && !cells[1, FirstLockedColumn].Locked && cells[1, FirstLockedColumn].Value != null)
                                {
                                    LinkedCells.Add(cells[1, FirstLockedColumn]);
                                    NumericValues.Add(double.Parse(cells[1, FirstLockedColumn].Value.ToString()));
                                }
                            }
                        }
                    }
                }

                // Protect is reached only on success; the early returns protect the sheet
                // themselves.
                worksheet.Protect(Constants.SPREADSHEET_PASSWORD);
            }
            catch (Exception ex)
            {
                // After a failure, partproperties holds whatever entries were added before it.
                Common.CatchToEventLog(ex, "Error filling part data from the spreadsheet.", null);
            }
            finally
            {
                spreadsheet.ActiveWorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Re-reads the sheet into partproperties and passes the same lists and all design options
        /// to FillDetailTable. When the read stopped early, leaving fewer entries than parts,
        /// nothing is refilled. Errors from either step are logged and not thrown.
        /// </summary>
        internal static void ExecuteDesignSheetUpdate(WorkbookView spreadsheet, List<Part> parthandles, List<PartProperties> partproperties, DesignMethod designmethod, ConstantMethod constMethod, StructureMethod const_structure_method, PipeMethod constpipemethod, bool bolConst, decimal newvalue, decimal newValJumpMain, bool boolOnloadSC = false)
        {
            try
            {
                ReadPartsFromSheet(spreadsheet, parthandles, partproperties, designmethod);
                if (partproperties.Count != parthandles.Count)
                {
                    return;
                }
                // The fill looks its parts up (GetStructure, GetPipe) in this transaction, so they
                // stay open while their rows are written.
                using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    // The transaction is disposed without Commit, which AutoCAD treats as an
                    // abort, so database changes made through it are not kept.
                    FillDetailTable(spreadsheet, parthandles, partproperties, designmethod, constMethod, const_structure_method, constpipemethod, bolConst, newvalue, newValJumpMain, boolOnloadSC);
                }
            }
            catch (Exception ex)
            {
                Common.CatchToEventLog(ex, "Error refreshing worksheet data at the part level.", null);
            }
        }

        /// <summary>
        /// Clears any locking or formatting from the spreadsheet in preparation for new locking and formatting
        /// </summary>
        /// <param name="spreadsheet">The SpreadsheetGear.WorkbookView control</param>
        internal static void ResetWorksheet(WorkbookView spreadsheet)
        {
            IWorksheet worksheet = spreadsheet.ActiveWorksheet;
            IRange cells = worksheet.Cells;
            // Unlike ApplyCellLocking, this method takes the workbook set lock and unprotects the
            // sheet itself.
            spreadsheet.ActiveWorkbookSet.GetLock();

            try
            {
                worksheet.Unprotect(Constants.SPREADSHEET_PASSWORD);

                #pragma warning disable IDE0017
                // The unlocked block is sized by the used range's counts, one larger in each
                // direction than the matching call in ApplyCellLocking.
                cells[0, 0, worksheet.UsedRange.RowCount, worksheet.UsedRange.ColumnCount].Locked = false;

                int row_count = worksheet.UsedRange.RowCount;
                for (int i = 0; i < row_count; i++)
                {
                    // Each used row's height is set back to 14.45 points.
                    cells[i, 0].EntireRow.RowHeight = 14.45;
                }

                #pragma warning restore IDE0017

                // Contents and formats are cleared over every cell, not just the used range. The
                // sheet is left unprotected; ApplyCellLocking protects it when it finishes.
                spreadsheet.ActiveWorksheet.Cells.ClearContents();
                spreadsheet.ActiveWorksheet.Cells.ClearFormats();
            }
            catch (Exception ex)
            {
                // The lock is still released in the finally block after a logged failure.
                Common.CatchToEventLog(ex, "Error clearing locking and formatting from the spreadsheet in preparation for new locking and formatting.", null);
            }
            finally
            {
                spreadsheet.ActiveWorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// The locking and formatting function used to set new locking and formatting onto the spreadsheet
        /// </summary>
        /// <param name="worksheet">The ActiveWorksheet in the WorkbookView control</param>
        /// <param name="parthandles">The list of selected Part objects</param>
        /// <param name="designmethod">Determines which locking and formatting style to use</param>
        /// <param name="structuremethod">Determines the locking behavior for structures</param>
        internal static void ApplyCellLocking(IWorksheet worksheet, List<Part> parthandles, DesignMethod designmethod, StructureMethod structuremethod)
        {
            // Takes no workbook set lock and makes no Unprotect call. parthandles must hold at
            // least one part, because its first and last elements are read.
            IRange cells = worksheet.Cells;
            IRange range = worksheet.UsedRange;

            // start with a blank slate
            cells[0, 0, range.RowCount - 1, range.ColumnCount - 1].Locked = false;

            // Locks row 0 across the whole sheet; column 25 only serves to pick the row. Each
            // EntireColumn lock below covers the whole column and applies under every design
            // method.
            worksheet.Cells[0, 25].EntireRow.Locked = true;
            worksheet.Cells[1, LastDataColumn].EntireColumn.Locked = true;
            worksheet.Cells[1, LengthColumn].EntireColumn.Locked = true;
            worksheet.Cells[1, DepthColumn].EntireColumn.Locked = true;
            worksheet.Cells[1, InvertColumn].EntireColumn.Locked = true;
            worksheet.Cells[1, OffsetColumn].EntireColumn.Locked = true;
            worksheet.Cells[1, ReferenceColumn].EntireColumn.Locked = true;
            worksheet.Cells[1, ElevationColumn].EntireColumn.Locked = true;
            worksheet.Cells[1, StatusColumn].EntireColumn.Locked = true;
            worksheet.Cells[1, RemarksColumn].EntireColumn.Locked = true;
            worksheet.Cells[1, PipeRangeEndColumn].EntireColumn.Locked = true;
            worksheet.Cells[1, AlignmentEndColumn].EntireColumn.Locked = true;

            // Under the slope methods, the structure method picks which of FirstLockedColumn (read
            // as Invert) and DepthColumn2 (read as Sump) is editable. Any other structure method
            // leaves both unlocked.
            if (designmethod == DesignMethod.SlopesMatchInverts || designmethod == DesignMethod.SlopesMatchCrowns)
            {
                if (structuremethod == StructureMethod.StructureInvert)
                {
                    cells[1, DepthColumn2].EntireColumn.Locked = true;
                    cells[1, FirstLockedColumn].EntireColumn.Locked = false;
                }
                else if (structuremethod == StructureMethod.StructureSump)
                {
                    cells[1, FirstLockedColumn].EntireColumn.Locked = true;
                    cells[1, DepthColumn2].EntireColumn.Locked = false;
                }

                if (designmethod == DesignMethod.SlopesMatchInverts)
                {
                    cells[1, DistanceColumn].EntireColumn.Locked = false;
                }

                // Start and end depth columns are locked for slope designs, but row 1's start
                // depth may be reopened further down.
                range[1, StartDepthColumn].EntireColumn.Locked = true;
                range[1, EndDepthColumn].EntireColumn.Locked = true;
            }
            else if (designmethod == DesignMethod.Elevations)
            {
                // Elevations uses the same invert-or-sump switch.
                if (structuremethod == StructureMethod.StructureSump)
                {
                    range[1, FirstLockedColumn].EntireColumn.Locked = true;
                    range[1, DepthColumn2].EntireColumn.Locked = false;
                }
                else if (structuremethod == StructureMethod.StructureInvert)
                {
                    range[1, FirstLockedColumn].EntireColumn.Locked = false;
                    range[1, DepthColumn2].EntireColumn.Locked = true;
                }

                // Under Elevations, the drop column (DistanceColumn) and the column read as Slope
                // (CoordinateColumn) are locked.
                range[1, DistanceColumn].EntireColumn.Locked = true;
                range[1, CoordinateColumn].EntireColumn.Locked = true;
            }

            // When a pipe comes first, row 1 has no structure, so its structure cells from
            // NameColumn to LabelStartColumn - 1 are locked and greyed.
            var firstPart = parthandles[0] as Pipe;
            if (firstPart != null)
            {
                cells[1, NameColumn, 1, LabelStartColumn - 1].Locked = true;
                cells[1, NameColumn, 1, LabelStartColumn - 1].Interior.Color = Colors.LightGray;
            }

            // When a structure comes last, no pipe follows it. Its drop and factor cells and its
            // pipe cells from LabelStartColumn to PipeRangeEndColumn - 1 are locked and greyed on
            // row range.RowCount - 1.
            var lastPart = parthandles[parthandles.Count - 1] as Structure;
            if (lastPart != null)
            {
                cells[range.RowCount - 1, DistanceColumn].Locked = true;
                cells[range.RowCount - 1, DistanceColumn].Interior.Color = Colors.LightGray;

                cells[range.RowCount - 1, ValueResetColumn].Locked = true;
                cells[range.RowCount - 1, ValueResetColumn].Interior.Color = Colors.LightGray;

                cells[range.RowCount - 1, LabelStartColumn, range.RowCount - 1, PipeRangeEndColumn - 1].Locked = true;
                cells[range.RowCount - 1, LabelStartColumn, range.RowCount - 1, PipeRangeEndColumn - 1].Interior.Color = Colors.LightGray;
            }

            // The columns read as Length and Diameter are locked for every method.
            range[1, ConnectionColumn].EntireColumn.Locked = true;
            range[1, CapacityColumn].EntireColumn.Locked = true;

            // these headers are hidden, lock the uneditable versions
            range[1, 24].EntireColumn.Locked = true;
            // Columns 24 and 25 hold the handles that ReadPartsFromSheet compares with ObjectIds;
            // the rest hold the pipe end elevations it reads.
            range[1, 25].EntireColumn.Locked = true;
            range[1, LinkColumn].EntireColumn.Locked = true;
            range[1, 27].EntireColumn.Locked = true;
            range[1, 28].EntireColumn.Locked = true;
            range[1, BottomAlignmentColumn].EntireColumn.Locked = true;
            range[1, 30].EntireColumn.Locked = true;
            range[1, 31].EntireColumn.Locked = true;

            // These row-1 settings come after the column-wide ones so they override them. For
            // example, a first pipe's start depth becomes editable even though the slope methods
            // locked that column.
            if (parthandles[0] is Pipe)
            {
                cells[1, StartDepthColumn].Locked = false;
                cells[1, StartDepthColumn].Interior.Color = Colors.White;
            }
            else
            {
                // When a structure comes first, its row-1 drop and factor cells are locked and
                // greyed.
                cells[1, DistanceColumn].Locked = true;
                cells[1, DistanceColumn].Interior.Color = Colors.LightGray;

                cells[1, ValueResetColumn].Locked = true;
                cells[1, ValueResetColumn].Interior.Color = Colors.LightGray;

                // A sump structure opens its row-1 start depth only when more parts follow it. Any
                // other structure opens its row-1 FirstLockedColumn cell, the one read as Invert.
                if (parthandles[0].PartType == PartType.GeneralPart)
                {
                    // if structure is a sump
                    if (parthandles.Count > 1)
                    {
                        cells[1, StartDepthColumn].Locked = false;
                        cells[1, StartDepthColumn].Interior.Color = Colors.White;
                    }
                }
                else
                {
                    cells[1, FirstLockedColumn].Locked = false;
                    cells[1, FirstLockedColumn].Interior.Color = Colors.White;
                }

                // This check uses MainForm.CurrentDesignMethod, not the designmethod parameter. It
                // can re-lock a row-1 cell that was opened just above.
                if (MainForm.CurrentDesignMethod == DesignMethod.Elevations)
                {
                    // if the sump was manually entered, lock the invert and vice versa
                    if (LinkedCells.Contains(cells[1, DepthColumn2]))
                    {
                        cells[1, FirstLockedColumn].Locked = true;
                        cells[1, FirstLockedColumn].Interior.Color = Colors.LightGray;
                    }
                    else
                    {
                        cells[1, DepthColumn2].Locked = true;
                        cells[1, DepthColumn2].Interior.Color = Colors.LightGray;
                    }
                }
            }

            // Hidden columns keep their values, so ReadPartsFromSheet can still read them by
            // index.
            range[1, 24].EntireColumn.Hidden = true;
            range[1, 25].EntireColumn.Hidden = true;
            range[1, LinkColumn].EntireColumn.Hidden = true;
            range[1, 27].EntireColumn.Hidden = true;
            range[1, 28].EntireColumn.Hidden = true;
            range[1, BottomAlignmentColumn].EntireColumn.Hidden = true;
            range[1, 30].EntireColumn.Hidden = true;
            range[1, 31].EntireColumn.Hidden = true;

            // Locked flags take effect only once the sheet is protected, so this step comes last.
            worksheet.Protect(Constants.SPREADSHEET_PASSWORD);
        }
    }
}
