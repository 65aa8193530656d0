/*
 * Maps each worksheet column role to a column position and handles the form events that recompute
 * pipe design values and write them back to the sheet. ApplyColumnIndexes fills the shared static
 * column indexes on SpreadsheetGearFunctions. The event handlers and WriteComputedValues then read
 * or write cells through those indexes. After each change is written, a handler calls
 * SpreadsheetGearFunctions.ExecuteDesignSheetUpdate with the form's current settings to refresh
 * the design sheet. WriteComputedValues is called only from the range selection handler.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using SG = SpreadsheetGear;
using TELBEZO.Util.CommonDialogs;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class MainForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Sets every column index field from the user's saved column order, or from the fixed
        /// positions 0 to 23 when that order cannot be used. Any exception is swallowed. In that
        /// case, the fields assigned before the failure keep their new values and the rest keep
        /// their old ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyColumnIndexes()
        {
            try
            {
                string[] defaultOrder;
                // The default order supplies the column names for the current pipe method. A
                // PipeSetting of 0 and any unlisted value both fall back to the flow line order.
                if (PipeSetting == 0)
                {
                    defaultOrder = Common.FlowLineColumnOrder;
                }
                else if (PipeSetting == PipeMethod.PipeCrown)
                {
                    defaultOrder = Common.CrownColumnOrder;
                }
                else if (PipeSetting == PipeMethod.PipeTop)
                {
                    defaultOrder = Common.TopColumnOrder;
                }
                else
                {
                    defaultOrder = Common.FlowLineColumnOrder;
                }
                // The saved order is used only when it exists, has no empty name and has exactly
                // as many entries as the default order. For example, a saved order with 23 names
                // against a 24-name default goes to the fixed positions in the else branch.
                if (UserSettings.GetInstance().ColumnOrder != null && !UserSettings.GetInstance().ColumnOrder.Contains("") && UserSettings.GetInstance().ColumnOrder.Count == defaultOrder.Length)
                {
                    List<string> columnOrder = UserSettings.GetInstance().ColumnOrder;
                    // IndexOf returns -1 when a default name is missing from the saved order, and
                    // that -1 is stored as the column index unchanged.
                    SpreadsheetGearFunctions.NameColumn = columnOrder.IndexOf(defaultOrder[0]);
                    // This search is bounded by the LabelStartColumn value from before this call,
                    // because LabelStartColumn is reassigned further down. The names of columns 1
                    // and 2 appear twice in the order, and this loop finds the first occurrence.
                    // Each column is found by its name in the default order of the pipe method.
                    for (int index = 0; index < SpreadsheetGearFunctions.LabelStartColumn; index++)
                    {
                        // If no match is found before LabelStartColumn, DescriptionColumn keeps
                        // whatever value it held before this call. The same holds for the other
                        // bounded loops below.
                        if (columnOrder[index] == defaultOrder[1])
                        {
                            SpreadsheetGearFunctions.DescriptionColumn = index;
                            break;
                        }
                    }
                    for (int index = 0; index < SpreadsheetGearFunctions.LabelStartColumn; index++)
                    {
                        if (columnOrder[index] == defaultOrder[2])
                        {
                            SpreadsheetGearFunctions.LastDataColumn = index;
                            break;
                        }
                    }
                    // From here each index is simply the position of the matching default name in
                    // the saved order.
                    SpreadsheetGearFunctions.FirstLockedColumn = columnOrder.IndexOf(defaultOrder[3]);
                    SpreadsheetGearFunctions.LengthColumn = columnOrder.IndexOf(defaultOrder[4]);
                    SpreadsheetGearFunctions.DepthColumn2 = columnOrder.IndexOf(defaultOrder[5]);
                    SpreadsheetGearFunctions.DepthColumn = columnOrder.IndexOf(defaultOrder[6]);
                    SpreadsheetGearFunctions.DistanceColumn = columnOrder.IndexOf(defaultOrder[7]);
                    SpreadsheetGearFunctions.InvertColumn = columnOrder.IndexOf(defaultOrder[8]);
                    SpreadsheetGearFunctions.OffsetColumn = columnOrder.IndexOf(defaultOrder[9]);
                    SpreadsheetGearFunctions.ValueResetColumn = columnOrder.IndexOf(defaultOrder[10]);
                    SpreadsheetGearFunctions.ReferenceColumn = columnOrder.IndexOf(defaultOrder[11]);
                    // LabelStartColumn must be set before the two loops below, which find the
                    // second copies of the names of columns 1 and 2 from here on. Their upper bound is still the
                    // PipeRangeEndColumn from before this call, because that column is only
                    // reassigned near the end.
                    SpreadsheetGearFunctions.LabelStartColumn = columnOrder.IndexOf(defaultOrder[12]);
                    // The search starts at the LabelStartColumn just assigned above, so only
                    // entries at or after the label start can match.
                    for (int index = SpreadsheetGearFunctions.LabelStartColumn; index < SpreadsheetGearFunctions.PipeRangeEndColumn; index++)
                    {
                        if (columnOrder[index] == defaultOrder[13])
                        {
                            SpreadsheetGearFunctions.LabelEndColumn = index;
                            break;
                        }
                    }
                    for (int index = SpreadsheetGearFunctions.LabelStartColumn; index < SpreadsheetGearFunctions.PipeRangeEndColumn; index++)
                    {
                        if (columnOrder[index] == defaultOrder[14])
                        {
                            SpreadsheetGearFunctions.ElevationColumn = index;
                            break;
                        }
                    }
                    // The depth and diameter column names differ for the PipeCrown and PipeTop
                    // methods; the default order chosen above for PipeSetting holds the right one.
                    if (PipeSetting == 0)
                    {
                        SpreadsheetGearFunctions.StartDepthColumn = columnOrder.IndexOf(defaultOrder[15]);
                    }
                    else if (PipeSetting == PipeMethod.PipeCrown)
                    {
                        SpreadsheetGearFunctions.StartDepthColumn = columnOrder.IndexOf(defaultOrder[15]);
                    }
                    else if (PipeSetting == PipeMethod.PipeTop)
                    {
                        SpreadsheetGearFunctions.StartDepthColumn = columnOrder.IndexOf(defaultOrder[15]);
                    }
                    else
                    {
                        SpreadsheetGearFunctions.StartDepthColumn = columnOrder.IndexOf(defaultOrder[15]);
                    }
                    SpreadsheetGearFunctions.CoordinateColumn = columnOrder.IndexOf(defaultOrder[16]);
                    if (PipeSetting == 0)
                    {
                        SpreadsheetGearFunctions.EndDepthColumn = columnOrder.IndexOf(defaultOrder[17]);
                    }
                    else if (PipeSetting == PipeMethod.PipeCrown)
                    {
                        SpreadsheetGearFunctions.EndDepthColumn = columnOrder.IndexOf(defaultOrder[17]);
                    }
                    else if (PipeSetting == PipeMethod.PipeTop)
                    {
                        SpreadsheetGearFunctions.EndDepthColumn = columnOrder.IndexOf(defaultOrder[17]);
                    }
                    else
                    {
                        SpreadsheetGearFunctions.EndDepthColumn = columnOrder.IndexOf(defaultOrder[17]);
                    }
                    SpreadsheetGearFunctions.ConnectionColumn = columnOrder.IndexOf(defaultOrder[18]);
                    SpreadsheetGearFunctions.CapacityColumn = columnOrder.IndexOf(defaultOrder[19]);
                    SpreadsheetGearFunctions.StatusColumn = columnOrder.IndexOf(defaultOrder[20]);
                    SpreadsheetGearFunctions.RemarksColumn = columnOrder.IndexOf(defaultOrder[21]);
                    // PipeRangeEndColumn is reassigned only after the two label-range loops have
                    // used its previous value as their bound.
                    SpreadsheetGearFunctions.PipeRangeEndColumn = columnOrder.IndexOf(defaultOrder[22]);
                    SpreadsheetGearFunctions.AlignmentEndColumn = columnOrder.IndexOf(defaultOrder[23]);
                }
                else
                {
                    // These fixed positions follow the default order exactly, so each role sits at
                    // the index of its name in that order.
                    SpreadsheetGearFunctions.NameColumn = 0;
                    SpreadsheetGearFunctions.DescriptionColumn = 1;
                    SpreadsheetGearFunctions.LastDataColumn = 2;
                    SpreadsheetGearFunctions.FirstLockedColumn = 3;
                    SpreadsheetGearFunctions.LengthColumn = 4;
                    SpreadsheetGearFunctions.DepthColumn2 = 5;
                    SpreadsheetGearFunctions.DepthColumn = 6;
                    SpreadsheetGearFunctions.DistanceColumn = 7;
                    SpreadsheetGearFunctions.InvertColumn = 8;
                    SpreadsheetGearFunctions.OffsetColumn = 9;
                    SpreadsheetGearFunctions.ValueResetColumn = 10;
                    SpreadsheetGearFunctions.ReferenceColumn = 11;
                    SpreadsheetGearFunctions.LabelStartColumn = 12;
                    SpreadsheetGearFunctions.LabelEndColumn = 13;
                    SpreadsheetGearFunctions.ElevationColumn = 14;
                    SpreadsheetGearFunctions.StartDepthColumn = 15;
                    SpreadsheetGearFunctions.CoordinateColumn = 16;
                    SpreadsheetGearFunctions.EndDepthColumn = 17;
                    SpreadsheetGearFunctions.ConnectionColumn = 18;
                    SpreadsheetGearFunctions.CapacityColumn = 19;
                    SpreadsheetGearFunctions.StatusColumn = 20;
                    SpreadsheetGearFunctions.RemarksColumn = 21;
                    SpreadsheetGearFunctions.PipeRangeEndColumn = 22;
                    SpreadsheetGearFunctions.AlignmentEndColumn = 23;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reapplies the pipe-row processing to the parts chosen by the two rule check boxes, then
        /// refreshes the design sheet.
        /// </summary>
        private void OnPartFilterChanged(object sender, System.EventArgs e)
        {
            try
            {
                List<PartProperties> parts = new List<PartProperties>();
			
                // Both boxes checked takes every part. Structures only takes parts with a nonzero
                // Invert, and pipes only takes parts with a nonzero Invert2. With neither box
                // checked the list stays empty.
                if (ApplyStructureRulesBox.Checked && ApplyPipeRulesBox.Checked)
                {
                    parts.AddRange(CurrentPartProperties);
                }
                else if (ApplyStructureRulesBox.Checked)
                {
                    parts.AddRange(CurrentPartProperties.Where(a => a.Invert != 0).ToList());
                }
                else if (ApplyPipeRulesBox.Checked)
                {
                    parts.AddRange(CurrentPartProperties.Where(a => a.Invert2 != 0).ToList());
                }

                // An empty selection skips both calls, so unchecking both boxes leaves the sheet
                // as it was.
                if (parts.Count > 0)
                {
                    // Only the filtered parts are processed, but the sheet update below still
                    // receives the full CurrentPartProperties list.
                    SpreadsheetGearFunctions.ProcessPipeRows(LockedWorkbookView, CivilParts, parts, false);
                    SpreadsheetGearFunctions.ExecuteDesignSheetUpdate(LockedWorkbookView, CivilParts, CurrentPartProperties,
                        CurrentDesignMethod, ConstantSetting, SelectedStructureMethod, 
                        PipeSetting, CheckRuleViolations, DropUpDown.Value, 
                        FactorUpDown.Value, false);
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, @"StructureNetCheck.CheckedChanged", this);
            }
        }
        /// <summary>
        /// Takes the parts between the two selected range indexes, inclusive, writes a common slope
        /// into their rows, and refreshes the sheet if the write succeeded.
        /// </summary>
        private void OnRangeSelectionChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB.Text != null && HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF.Text != null)
                {
                    int startIndex = FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB.SelectedIndex;
                    int endIndex = HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF.SelectedIndex;
                    // Choosing the same item in both boxes selects a single part, so nothing is
                    // computed.
                    if (startIndex == endIndex)
                    {
                        return;
                    }
                    
                    int row = 0;
                    List<PartProperties> selectedParts = new List<PartProperties>();
                    // The range always runs from the lower index to the higher one, whichever box
                    // holds it. For example, start 5 and end 2 gives GetRange(2, 4), which covers
                    // parts 2 to 5. If either box has no selection, its index of -1 makes GetRange
                    // throw, and the catch below reports it.
                    if (startIndex < endIndex)
                    {
                        selectedParts = CurrentPartProperties.GetRange(startIndex, endIndex - startIndex + 1);
                        row = startIndex;
                    }
                    else
                    {
                        selectedParts = CurrentPartProperties.GetRange(endIndex, startIndex - endIndex + 1);
                        row = endIndex;
                    }
                    // The worksheet row is half the lower part index plus one. Lower index 2 gives
                    // row 2, and lower index 5 gives row 3 through integer division.
                    row = row / 2 + 1;

                    if (WriteComputedValues(selectedParts, row))
                    {
                        SpreadsheetGearFunctions.ExecuteDesignSheetUpdate(LockedWorkbookView, CivilParts, CurrentPartProperties, 
                            CurrentDesignMethod, ConstantSetting, SelectedStructureMethod, 
                            PipeSetting, CheckRuleViolations, DropUpDown.Value, 
                            FactorUpDown.Value, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, @"HPNLFGMPLEPKCDCIMLDGKILMNOLKPHKOBKKD_SelectedIndexChanged", this);
            }
        }
        /// <summary>
        /// Computes one slope across the given parts and writes it into the CoordinateColumn for
        /// each non-structure part, on consecutive rows from startRow. Returns true on success. On
        /// any exception it shows the error and returns false, and the workbook lock is released in
        /// every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WriteComputedValues(List<PartProperties> parts, int startRow)
        {
            try
            {
                // The lock taken here is released in the finally block, even when an error makes
                // the method return early.
                WorkbookView.GetLock();
                SpreadsheetGear.IRange cells = WorkbookView.ActiveWorksheet.Cells;
                // These sums run over all parts, structures included. The structure drops at
                // either end are taken back out below when their sign matches that end.
                double totalLength = parts.Sum(a => a.Length);
                double totalDrop = parts.Sum(a => a.Drop);
                double startSump = 0;
                double endSump = 0;
                double startInvert = 0;
                double endInvert = 0;
                int lastIndex = parts.Count - 1;
                
                // A leading sump structure takes its start invert from the next part's Invert1, so
                // a one-part list with a sump start throws and returns false.
                if (parts[0].IsStructure())
                {
                    if (!parts[0].IsSumpPart())
                    {
                        startInvert = parts[0].Invert;
                    }
                    else
                    {
                        startInvert = parts[1].Invert1;
                    }
                    
                    startSump = parts[0].Sump;
                    // A positive drop on the first structure is removed from the total, so it does
                    // not count against the fall along the run.
                    if (parts[0].Drop > 0)
                    {
                        totalDrop -= parts[0].Drop;
                    }
                }
                else
                {
                    startInvert = parts[0].Invert1;
                }
                
                if (parts[lastIndex].IsStructure())
                {
                    if (!parts[lastIndex].IsSumpPart())
                    {
                        endInvert = parts[lastIndex].Invert;
                    }
                    else
                    {
                        // A trailing sump structure takes its end invert from the previous part's
                        // Invert2.
                        endInvert = parts[lastIndex - 1].Invert2;
                    }
                    
                    endSump = parts[lastIndex].Sump;
                    // At the end, only a negative drop is removed. Subtracting that negative value
                    // raises totalDrop.
                    if (parts[lastIndex].Drop < 0)
                    {
                        totalDrop -= parts[lastIndex].Drop;
                    }
                }
                else
                {
                    endInvert = parts[lastIndex].Invert2;
                }
                
                double slope = 0;
                if (SelectedStructureMethod == StructureMethod.StructureSump)
                {
                    // The end sump is ignored when the DepthColumn2 cell on the last structure's
                    // row is locked. That row is startRow plus half the part count.
                    if (parts[lastIndex].IsStructure() && cells[startRow + parts.Count / 2, SpreadsheetGearFunctions.DepthColumn2].Locked)
                    {
                        endSump = 0;
                    }
                    
                    // The slope is the net fall divided by length, as a percentage with its sign
                    // flipped. For example, start invert 100, end invert 98, no sumps or drops and
                    // length 200 give (100 - 98) / 200 * 100 * -1 = -1. If totalLength is 0, this
                    // double division yields infinity or NaN rather than throwing.
                    slope = (((startInvert + startSump) - endInvert) - endSump - totalDrop) / totalLength * 100 * -1;
                }
                else
                {
                    slope = (((startInvert + startSump) - endInvert) - totalDrop) / totalLength * 100 * -1;
                }
                
                // Structures are skipped and do not advance the row, so each pipe writes to the
                // next row in turn.
                foreach (PartProperties part in parts)
                {
                    if (!part.IsStructure())
                    {
                        // The cell and its previous value are recorded in the
                        // overwrittenSlopeCells and overwrittenSlopeValues lists before the slope
                        // replaces the value.
                        overwrittenSlopeCells.Add(cells[startRow, SpreadsheetGearFunctions.CoordinateColumn]);
                        overwrittenSlopeValues.Add(((object)cells[startRow, SpreadsheetGearFunctions.CoordinateColumn].Value).ToString());
                        cells[startRow, SpreadsheetGearFunctions.CoordinateColumn].Value = slope;
                        startRow++;
                    }
                }
                
                return true;
                
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, @"UpdateSlopeForSelectedData", this);
                return false;
            }
            finally
            {
                WorkbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Parses the minimum cover text, writes pipe elevations from it, and refreshes the sheet
        /// only if that write reports success.
        /// </summary>
        private void OnAmountEntered(object sender, System.EventArgs e)
        {
            try
            {
                // Text that is not a number makes double.Parse throw, and the catch reports the
                // error without changing the sheet.
                double minCover = double.Parse(MinCoverTextBox.Text);
                
                if (SpreadsheetGearFunctions.WritePipeElevations(LockedWorkbookView, minCover, CurrentPartProperties, CivilParts))
                {
                    SpreadsheetGearFunctions.ExecuteDesignSheetUpdate(LockedWorkbookView, CivilParts, CurrentPartProperties,
                            CurrentDesignMethod, ConstantSetting, SelectedStructureMethod, 
                            PipeSetting, CheckRuleViolations, DropUpDown.Value, 
                            FactorUpDown.Value, false);
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, @"IBLLPDHOKBFHCKMACFCFPLCBEIGKPLBMGPNA_TextChanged", this);
            }
        }
        
        /// <summary>
        /// Checks the minimum cover text and, when it is rejected, shows an error and puts focus
        /// back on the box. The event itself is not cancelled.
        /// </summary>
        private void ValidateLimitInput(object sender, System.EventArgs e)
        {
            decimal value;
            // Non-numeric text and values above 10000 are rejected. Zero and negative numbers pass
            // this check.
            if (!decimal.TryParse(MinCoverTextBox.Text, out value) || value > 10000)
            {
                MessageBox.Show(@"Invert elevation must be 4 digits or less!", @" ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MinCoverTextBox.Select();
            }
        }
    }
}
