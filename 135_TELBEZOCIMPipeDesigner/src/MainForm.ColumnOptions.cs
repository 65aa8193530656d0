/*
 * Lets the user choose which pipe-list columns are shown, then applies that choice to the
 * worksheet and stores it in UserSettings. BtnClickRunPipeListAll reads the visible header texts
 * from three column ranges and hands them to OptionsForm. After OK it shows the checked headers
 * and hides the rest, calls RunPipeListAll before and after the change, and can restore the
 * default order through ReloadSelectedColumns. It then stores the result with
 * WriteDefaultColumnsVersion2021. HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD supplies
 * GetLock/ReleaseLock, and each edit sits between an Unprotect and a Protect that uses
 * Common.SPREADSHEET_PASSWORD.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using TELBEZO.Util.CommonDialogs;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Runs the column-selection dialog and applies the result in one pass. It reads visible
        /// headers, shows OptionsForm, and on OK matches the checked boxes to the header texts in
        /// row 0. Any exception goes to Common.HandleException, and the finally block always
        /// re-protects the sheet and releases the lock.
        /// </summary>
        private void BtnClickRunPipeListAll()
        {
            try
            {
                // The lock is taken before any cell is read and is released only in the finally
                // block. It covers the dialog, both RunPipeListAll calls and the reload path.
                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.GetLock();

                // Only columns that are not hidden are listed, in left-to-right order, so the
                // dialog opens with the current visible layout for each of the three ranges.
                List<string> visibleColumnOrderStatic = new();
                for (int i = 0; i < SpreadsheetGearFunctions.ColumnCountBeforeTable1; i++)
                {
                    if (!HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Columns.Hidden)
                    {
                        visibleColumnOrderStatic.Add(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Text);
                    }
                }
                List<string> visibleColumnOrderTable1 = new();
                for (int i = SpreadsheetGearFunctions.ColumnCountBeforeTable1; i < SpreadsheetGearFunctions.ColumnCountBeforeCalculations; i++)
                {
                    if (!HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Columns.Hidden)
                    {
                        visibleColumnOrderTable1.Add(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Text);
                    }
                }
                List<string> visibleColumnOrderMath = new();
                // The calculations range ends before index 24, so the last column read is 23.
                // WriteDefaultColumnsVersion2021 and ReloadSelectedColumns use the same 0–23 span.
                for (int i = SpreadsheetGearFunctions.ColumnCountBeforeCalculations; i < 24; i++)
                {
                    if (!HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Columns.Hidden)
                    {
                        visibleColumnOrderMath.Add(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Text);
                    }
                }
                // The dialog receives the current pipe method together with the three
                // visible-header lists.
                OptionsForm frmForm = new(KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO, visibleColumnOrderStatic, visibleColumnOrderTable1, visibleColumnOrderMath);
                if (frmForm.ShowDialog(this) == DialogResult.OK)
                {
                    SpreadsheetGearFunctions.MakeUsedRangeVisible();

                    // Every write below needs the sheet unprotected. A later Protect call or the
                    // finally block locks it again.
                    HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Unprotect(Common.SPREADSHEET_PASSWORD);
                    // The currently active cell is the fallback. It is replaced only when one of
                    // the loops below shows a column, so with no matches the selection stays where
                    // it was.
                    IRange activeCell = HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveCell;
                    bool suppressColumnChanges = false;
                    List<string> columnHeadersStatic = new();
                    List<string> columnHeadersTable1 = new();
                    List<string> columnHeadersCalculations = new();
                    // The group box and panels are found by control name. If "GroupBoxSettings" is
                    // missing, all three lists stay empty and the all-unselected warning below is
                    // shown.
                    GroupBox? gbSettings = frmForm.Controls.OfType<GroupBox>().Where(g => g is GroupBox && ((GroupBox)g).Name.Equals("GroupBoxSettings")).FirstOrDefault();
                    if (gbSettings is not null)
                    {
                        foreach (Panel? panel in gbSettings.Controls.OfType<Panel>())
                        {
                            if (panel.Name.Equals("PanelHeadersStatic"))
                            {
                                foreach (CheckBox checkBox in panel.Controls.OfType<CheckBox>())
                                {
                                    if (checkBox.Checked)
                                    {
                                        // Static and calculation boxes give their Tag, but Table1
                                        // boxes give their Text. Whichever string is used must
                                        // equal the header cell text exactly, or that column gets
                                        // hidden.
                                        columnHeadersStatic.Add(checkBox.Tag.ToString());
                                    }
                                }
                            }
                            else if (panel.Name.Equals("PanelHeadersTable1"))
                            {
                                foreach (CheckBox checkBox in panel.Controls.OfType<CheckBox>())
                                {
                                    if (checkBox.Checked)
                                    {
                                        columnHeadersTable1.Add(checkBox.Text);
                                    }
                                }
                            }
                            else if (panel.Name.Equals("PanelHeadersCalculations"))
                            {
                                foreach (CheckBox checkBox in panel.Controls.OfType<CheckBox>())
                                {
                                    if (checkBox.Checked)
                                    {
                                        columnHeadersCalculations.Add(checkBox.Tag.ToString());
                                    }
                                }
                            }
                        }
                    }

                    // Because && short-circuits, the warning is shown only when all three lists
                    // are empty. Then suppressColumnChanges skips the hide/show loops, and
                    // visibility stays as MakeUsedRangeVisible left it.
                    if (columnHeadersStatic.Count == 0 && columnHeadersTable1.Count == 0 && columnHeadersCalculations.Count == 0 && MessageBox.Show("All columns have been un-selected. Continuing will hide all the columns.", "No Columns Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        suppressColumnChanges = true;
                    }

                    // This first pass runs with the final argument set to true. A second pass runs
                    // after the visibility changes with false.
                    SpreadsheetGearFunctions.RunPipeListAll(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD, CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM, BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF, JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE, KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO, KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM, NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Value, OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Value, true);

                    if (!suppressColumnChanges)
                    {
                        // This flag becomes true once the first matching column is shown. The
                        // ranges are scanned in order static, Table1, calculations, so activeCell
                        // ends up in row 1 of the leftmost selected column.
                        bool isFirstColumn = false;
                        HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Unprotect(Common.SPREADSHEET_PASSWORD);
                        for (int i = 0; i < SpreadsheetGearFunctions.ColumnCountBeforeTable1; i++)
                        {
                            bool matchFound = false;
                            foreach (string s in columnHeadersStatic)
                            {
                                // A plain == comparison on header text: case, spacing and any
                                // trailing characters must match. Duplicate headers such as two
                                // "Station (" cells are both matched by a single checked entry.
                                if (HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Text == s)
                                {
                                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Columns.Hidden = false;
                                    if (!isFirstColumn)
                                    {
                                        activeCell = HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[1, i];
                                        isFirstColumn = true;
                                    }
                                    matchFound = true;
                                    break;
                                }
                            }

                            // The column at ColumnForFirstColumn is never hidden here, even if it
                            // is unchecked. Every other unmatched column in the range is hidden.
                            // For example, with headers A, B, C and only B checked, A and C are
                            // hidden.
                            if (!matchFound && i != SpreadsheetGearFunctions.ColumnForFirstColumn)
                            {
                                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Columns.Hidden = true;
                            }
                        }

                        // Same matching rule for the Table1 range, which uses the Text strings
                        // gathered above.
                        for (int i = SpreadsheetGearFunctions.ColumnCountBeforeTable1; i < SpreadsheetGearFunctions.ColumnCountBeforeCalculations; i++)
                        {
                            bool matchFound = false;
                            foreach (string s in columnHeadersTable1)
                            {
                                if (HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Text == s)
                                {
                                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Columns.Hidden = false;
                                    if (!isFirstColumn)
                                    {
                                        activeCell = HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[1, i];
                                        isFirstColumn = true;
                                    }
                                    matchFound = true;
                                    break;
                                }
                            }

                            if (!matchFound && i != SpreadsheetGearFunctions.ColumnForFirstColumn)
                            {
                                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Columns.Hidden = true;
                            }
                        }

                        // Same matching rule for the calculations range, up to column 23.
                        for (int i = SpreadsheetGearFunctions.ColumnCountBeforeCalculations; i < 24; i++)
                        {
                            bool matchFound = false;
                            foreach (string s in columnHeadersCalculations)
                            {
                                if (HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Text == s)
                                {
                                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Columns.Hidden = false;
                                    if (!isFirstColumn)
                                    {
                                        activeCell = HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[1, i];
                                        isFirstColumn = true;
                                    }
                                    matchFound = true;
                                    break;
                                }
                            }

                            if (!matchFound && i != SpreadsheetGearFunctions.ColumnForFirstColumn)
                            {
                                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Columns.Hidden = true;
                            }
                        }

                        // Protection is restored before the second RunPipeListAll pass.
                        HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Protect(Common.SPREADSHEET_PASSWORD);
                    }

                    SpreadsheetGearFunctions.RunPipeListAll(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD, CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM, BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF, JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE, KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO, KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM, NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Value, OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Value, false);

                    // This is set by OptionsForm. The default column order is rebuilt only after
                    // the visibility changes and the second pass.
                    if (frmForm.IsRestoreDefaultColumnSelection)
                    {
                        ReloadSelectedColumns();
                    }

                    HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Unprotect(Common.SPREADSHEET_PASSWORD);
                    // The sheet is unprotected again so the header row can be re-locked and the
                    // cell activated. The finally block re-protects it.
                    HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells[0, 0].EntireRow.Locked = true; // Lock Header Row
                    activeCell.Activate();
                    // The workbook's own modified flag is cleared, and SetDirtyBit records the
                    // change at form level instead.
                    HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorkbook.IsModified = false;
                    SetDirtyBit(this, true);

                    // Runs last, so the stored order and shown-column list reflect the final
                    // layout, including any reload.
                    WriteDefaultColumnsVersion2021();
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "RunPipeListAll failed. Please contact support.", this);
            }
            finally
            {
                // This runs on success, on failure and on cancel, so the sheet is never left
                // unprotected and the lock is always released.
                HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Protect(Common.SPREADSHEET_PASSWORD);
                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ReleaseLock();
            }
        }
        /// <summary>
        /// Saves the current header row as the column order, but only when it still holds the
        /// default header set for the current pipe method. It always saves the indexes of the
        /// visible columns. Errors are reported, not rethrown.
        /// </summary>
        private void WriteDefaultColumnsVersion2021()
        {
            try
            {
                List<string> visibleColumnOrderStaticVersion2021 = new();

                // The range covers row 0, columns 0 to 23, so exactly 24 texts are added,
                // including empty ones. An empty header later fails the Contains("") test.
                foreach (IRange dataRow2 in HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells[0, 0, 0, 23])
                {
                    visibleColumnOrderStaticVersion2021.Add(dataRow2.Text);
                }

                // This starts as true and is cleared only inside the guarded block. If the count
                // differs from the default array length or any header is empty, the checks are
                // skipped and the order is still saved.
                bool stillDefault = true;

                string[] hardCodedOrder;
                // Each pipe method maps to its own default header array. Any other method uses the
                // Full set, the same as PipeRim.
                if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeRim)
                {
                    hardCodedOrder = Common.DefaultColumnHeadersFull;
                }
                else if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                {
                    hardCodedOrder = Common.DefaultColumnHeadersCrown;
                }
                else if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                {
                    hardCodedOrder = Common.DefaultColumnHeadersTop;
                }
                else
                {
                    hardCodedOrder = Common.DefaultColumnHeadersFull;
                }

                if (visibleColumnOrderStaticVersion2021.Count == hardCodedOrder.Length && !visibleColumnOrderStaticVersion2021.Contains(""))
                {
                    int stationCount = 0;
                    int offsetCount = 0;

                    for (int i = 0; i < hardCodedOrder.Length; i++)
                    {
                        // This checks membership only, not position. A header row holding the same
                        // names in a different order still counts as default.
                        if (!visibleColumnOrderStaticVersion2021.Contains(hardCodedOrder[i]))
                        {
                            stillDefault = false;
                            break;
                        }
                        // The counts are taken from the default array, not from the sheet. They
                        // show whether that array lists "Station (" and "Offset (" exactly twice
                        // each.
                        if (hardCodedOrder[i] == "Station (")
                        {
                            stationCount++;
                        }
                        else if (hardCodedOrder[i] == "Offset (")
                        {
                            offsetCount++;
                        }
                    }

                    // Any default array without exactly two of each marks the layout as not
                    // default, so ColumnOrder is left unchanged.
                    if (stationCount != 2 || offsetCount != 2)
                    {
                        stillDefault = false;
                    }
                }

                //Write settings
                if (stillDefault)
                {
                    UserSettings.Instance().ColumnOrder = visibleColumnOrderStaticVersion2021;
                }
                // This stores column indexes, not names. For example, with only columns 0, 2 and 5
                // visible, ShownColumns becomes [0, 2, 5].
                List<int> shownColumnList = new();
                for (int i = 0; i < 24; i++)
                {
                    if (!HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i].Columns.Hidden)
                    {
                        shownColumnList.Add(i);
                    }
                }
                UserSettings.Instance().ShownColumns = shownColumnList;
                // Both settings are written by one Save call. ShownColumns is saved even when
                // ColumnOrder was not updated.
                UserSettings.Instance().Save();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "WriteDefaultColumnsVersion2021 failed. Please contact support.", this);
            }
        }

        /// <summary>
        /// Moves columns back into the default order for the current pipe method, guided by the
        /// stored ColumnOrder. Each out-of-place column is handled with its own lock, unprotect,
        /// move, protect and release cycle.
        /// </summary>
        private void ReloadSelectedColumns()
        {
            // This tracks whether a lock is held at the moment an exception is thrown, so the
            // finally block releases only a lock that is actually taken.
            bool lockTaken = false;
            try
            {
                string[] defaultColumnHeaders;

                if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeRim)
                {
                    defaultColumnHeaders = Common.DefaultColumnHeadersFull;
                }
                else if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                {
                    defaultColumnHeaders = Common.DefaultColumnHeadersCrown;
                }
                else if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                {
                    defaultColumnHeaders = Common.DefaultColumnHeadersTop;
                }
                else
                {
                    defaultColumnHeaders = Common.DefaultColumnHeadersFull;
                }

                // Nothing is rearranged unless the stored order exists, has no empty header, and
                // has the same length as the default array.
                if (UserSettings.Instance().ColumnOrder != null && !UserSettings.Instance().ColumnOrder.Contains("") && UserSettings.Instance().ColumnOrder.Count == defaultColumnHeaders.Length)
                {
                    List<string> visibleColumnOrder = UserSettings.Instance().ColumnOrder;
                    //Rearrange columns
                    for (int i = 0; i < defaultColumnHeaders.Length; i++)
                    {
                        // Position i is compared with the stored order at the same index. "Station
                        // (" and "Offset (" entries are never moved, because they occur twice and
                        // cannot be located by name alone.
                        if (!defaultColumnHeaders[i].Equals("Station (") && !defaultColumnHeaders[i].Equals("Offset (") && !defaultColumnHeaders[i].Equals(visibleColumnOrder[i]))
                        {
                            // The lock is taken per mismatch and released at the end of the same
                            // iteration, so several mismatches give several lock cycles.
                            HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.GetLock();
                            lockTaken = true;
                            HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Unprotect(Common.SPREADSHEET_PASSWORD);
                            // Formula results in the method and elevation columns are fixed as
                            // literal values before columns are inserted and deleted.
                            ClearSpreadsheetExceptUnlockedCells();
                            IRange tempActiveRange = HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, i];
                            // A blank column is inserted at position i. The column that was there,
                            // and every column to its right, moves one place right.
                            HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells[tempActiveRange.Row, tempActiveRange.Column].EntireColumn.Insert(InsertShiftDirection.Down);

                            int indexOfBaseColumnName;

                            if ((defaultColumnHeaders[i].Equals("Station (") && i > SpreadsheetGearFunctions.ColumnCountBeforeTable1) || (defaultColumnHeaders[i].Equals("Offset (") && i > SpreadsheetGearFunctions.ColumnCountBeforeTable1))
                            {
                                indexOfBaseColumnName = visibleColumnOrder.FindLastIndex(delegate (string x)
                                {
                                    return x.Equals(defaultColumnHeaders[i]);
                                });
                            }
                            else
                            {
                                //Find first occurance
                                indexOfBaseColumnName = visibleColumnOrder.FindIndex(delegate (string x)
                                {
                                    return x.Equals(defaultColumnHeaders[i]);
                                });
                            }

                            SaveFormula(HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells[0, indexOfBaseColumnName]);
                            ApplyFormula(tempActiveRange);
                            // When the insert point is at or left of the UIEvents() column, the
                            // column one place to the right of it is also passed to SaveFormula.
                            if (tempActiveRange.Column <= UIEvents().Column)
                            {
                                SaveFormula(HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells[0, UIEvents().Column + 1].EntireColumn);
                            }
                            // The UIEvents() range is copied into the new blank column. Deleting
                            // it with a left shift closes the gap, so the column has moved to
                            // position i.
                            UIEvents().Copy(tempActiveRange);
                            UIEvents().Delete(DeleteShiftDirection.Left);

                            if (UserSettings.Instance().ColumnOrder is not null)
                            {
                                // The stored order is cleared and rebuilt from row 0, columns
                                // 0–23. Later iterations therefore compare against the sheet as it
                                // now stands.
                                UserSettings.Instance().ColumnOrder.Clear();
                            }

                            foreach (IRange dataRow in HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells[0, 0, 0, 23])
                            {
                                UserSettings.Instance().ColumnOrder.Add(dataRow.Text);
                            }
                            WriteEmptyFormula();

                            HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Unprotect(Common.SPREADSHEET_PASSWORD);
                            // Column index 16383 is hidden again after the moves.
                            HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells[0, 16383].EntireColumn.Hidden = true;
                            ShowMatchingRowDataToHardCodedColumnHeaders();
                            // The pipe list is recalculated after each single move, before the new
                            // column is activated.
                            SpreadsheetGearFunctions.RunPipeListAll(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD, CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM, BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF, JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE, KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO, KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM, NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Value, OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Value, false);
                            tempActiveRange.Activate();
                            HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Protect(Common.SPREADSHEET_PASSWORD);
                            HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ReleaseLock();
                            // The lock has already been released here, so the finally block must
                            // not release it again.
                            lockTaken = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "ReloadSelectedColumns failed. Please contact support.", this);
            }
            finally
            {
                // SaveFormula(null) runs whether or not a move happened and whether or not an
                // error occurred.
                SaveFormula(null);
                // This is true only if an exception interrupted an iteration after GetLock. The
                // sheet is then re-protected and the lock released.
                if (lockTaken)
                {
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Protect(Common.SPREADSHEET_PASSWORD);
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// In every used row below the header, this writes each formula's current value back as a
        /// literal. Only rows whose key column is locked are changed, and the columns depend on
        /// whether the structure method is sump or manhole.
        /// </summary>
        private void ClearSpreadsheetExceptUnlockedCells()
        {
            try
            {
                IRange cells = HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells;
                IRange usedRange = HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.UsedRange;
                // For sump rows, the locked method cell marks the row. Elevation is converted
                // directly, and the method cell is briefly unlocked to be rewritten.
                if (JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE == StructureMethod.StructureSump) //Only clear certain cells....
                {
                    // Row 0 holds the headers and is skipped. For example, a locked row whose
                    // elevation formula evaluates to 5 gets the formula text "5".
                    for (int row = 1; row < usedRange.RowCount; row++)
                    {
                        if (cells[row, SpreadsheetGearFunctions.ColumnForMethod].Locked)
                        {
                            if (cells[row, SpreadsheetGearFunctions.ColumnForElevationMH].Value is not null) //Elevation for MH
                            {
                                cells[row, SpreadsheetGearFunctions.ColumnForElevationMH].Formula = cells[row, SpreadsheetGearFunctions.ColumnForElevationMH].Value.ToString();
                            }
                            if (cells[row, SpreadsheetGearFunctions.ColumnForMethod].Value is not null) //Method
                            {
                                cells[row, SpreadsheetGearFunctions.ColumnForMethod].Locked = false;//this column has to be unlocked first
                                cells[row, SpreadsheetGearFunctions.ColumnForMethod].Formula = cells[row, SpreadsheetGearFunctions.ColumnForMethod].Value.ToString();
                                cells[row, SpreadsheetGearFunctions.ColumnForMethod].Locked = true;
                            }
                        }
                    }
                }
                else if (JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE == StructureMethod.StructureManhole)
                {
                    // For manhole rows the roles swap: the locked elevation cell marks the row,
                    // and elevation is the column that is unlocked and relocked.
                    for (int row = 1; row < usedRange.RowCount; row++)
                    {
                        if (cells[row, SpreadsheetGearFunctions.ColumnForElevationMH].Locked)
                        {
                            // Null values are left alone, so empty cells keep their existing
                            // formula.
                            if (cells[row, SpreadsheetGearFunctions.ColumnForMethod].Value is not null) //Method
                            {
                                cells[row, SpreadsheetGearFunctions.ColumnForMethod].Formula = cells[row, SpreadsheetGearFunctions.ColumnForMethod].Value.ToString();
                            }
                            if (cells[row, SpreadsheetGearFunctions.ColumnForElevationMH].Value is not null) //Elevation for MH
                            {
                                cells[row, SpreadsheetGearFunctions.ColumnForElevationMH].Locked = false;//this column has to be unlocked first
                                cells[row, SpreadsheetGearFunctions.ColumnForElevationMH].Formula = cells[row, SpreadsheetGearFunctions.ColumnForElevationMH].Value.ToString();
                                cells[row, SpreadsheetGearFunctions.ColumnForElevationMH].Locked = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "ClearSpreadsheetExceptUnlockedCells failed. Please contact support.", this);
            }
        }

        private void BtnClickDocumentation()
        {
            // Starts a process with the string returned by AboutForm.UpdateRequestFeatureURL,
            // built from the software name, version and executing assembly. No error handling
            // surrounds this call.
            Process.Start(AboutForm.UpdateRequestFeatureURL(Common.SOFTWARE_NAME, Common.GetSoftwareVersion(), Assembly.GetExecutingAssembly()));
        }
    }
}
