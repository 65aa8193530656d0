/*
 * Handles the spreadsheet grid's events for the pipe design form. It checks each committed cell
 * entry against its column's rules, refreshes the design after recalculation, replays the
 * hand-kept undo and redo lists, limits scrolling, and restarts a tooltip timer as the pointer
 * moves. OnCellEndEdit feeds the undo lists, and OnUndoClick and OnRedoClick move entries between
 * the paired undo and redo lists, keeping each cell list index-aligned with its value list. Most
 * handlers take the workbook view lock and release it in a finally block, so every exit path
 * unlocks. The flags skipNextCalculate and skipCellChangeHandling each suppress one pass and then
 * reset themselves to false.
 */
using TELBEZO.Analytics.Shared;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Client.Shared;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using SpreadsheetGear;
using SpreadsheetGear.Commands;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using COMException = System.Runtime.InteropServices.COMException;
namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Checks an entry the user commits into a cell and cancels the edit when it breaks the
        /// column's rule. The cell and its text from before the edit go onto the undo lists before
        /// any check, so even a rejected edit has an undo entry.
        /// </summary>
        private void OnCellEndEdit(object sender, CellEndEditEventArgs e)
        {
            try
            {
                activeWorkbookView.GetLock();
                IRange cell = e.ActiveCell;
                int column = cell.Column;
                // The displayed text is pushed rather than the raw value, so a formatted cell such
                // as a slope can carry a trailing percent sign, which OnUndoClick strips before
                // writing it back.
                undoCells.Add(cell);
                undoValues.Add(cell.Text);
                double number;
                // When parsing fails, isNumber is false and number is 0, so each numeric branch
                // below rejects the entry through the !isNumber test rather than the range test.
                bool isNumber = Double.TryParse(e.Entry, out number);
                if (column == SpreadsheetGearFunctions.UpstreamElevationColumn || column == SpreadsheetGearFunctions.DownstreamElevationColumn || column == SpreadsheetGearFunctions.UpstreamOffsetColumn || column == SpreadsheetGearFunctions.DownstreamOffsetColumn)
                {
                    // The negated comparisons also reject NaN, because NaN fails both >= and <=.
                    // For example, 100000 passes and 100000.5 is cancelled.
                    if (!isNumber || !(number >= -100000) || !(number <= 100000))
                    {
                        MessageBox.Show(StringTable.Get(10504), StringTable.Get(2486), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
                else if (column == SpreadsheetGearFunctions.PercentColumn)
                {
                    // Percent columns accept 0 through 100 inclusive, so -0.1 and 100.1 are both
                    // cancelled.
                    if (!isNumber || !(number >= 0) || !(number <= 100))
                    {
                        MessageBox.Show(StringTable.Get(10504), StringTable.Get(2486), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
                else if (column == SpreadsheetGearFunctions.SignedPercentColumn)
                {
                    if (!isNumber || !(number >= -100) || !(number <= 100))
                    {
                        MessageBox.Show(StringTable.Get(10504), StringTable.Get(2486), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
                else if (column == SpreadsheetGearFunctions.SlopeColumn)
                {
                    // Slope accepts -99.99 through 99.99 inclusive, so an entry of 100 is
                    // cancelled.
                    if (!isNumber || !(number >= -99.99) || !(number <= 99.99))
                    {
                        MessageBox.Show(StringTable.Get(10504), StringTable.Get(2486), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
                else if (column == SpreadsheetGearFunctions.NameColumn || column == SpreadsheetGearFunctions.DescriptionColumn)
                {
                    // An empty entry gets its own message and an entry longer than 25 characters
                    // gets another. Exactly 25 characters is accepted.
                    if (string.IsNullOrEmpty(e.Entry))
                    {
                        MessageBox.Show(StringTable.Get(10574), StringTable.Get(2486), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                    else if (e.Entry.Length > 25)
                    {
                        MessageBox.Show(StringTable.Get(10612), StringTable.Get(2486), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
                // blockCellEdits cancels every edit, whether valid or not. It is tested after
                // validation, so a validation message may already have been shown.
                if (blockCellEdits)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, StringTable.Get(10690), this);
            }
            finally
            {
                // Runs even when the edit was cancelled or an exception was handled, so the lock
                // is always freed and the undo and redo buttons are updated.
                activeWorkbookView.ReleaseLock();
                UpdateUndoRedoState(true);
            }
        }

        /// <summary>
        /// Runs after each workbook recalculation. It reads the top undo text of the command
        /// manager to tell a single-cell change from a range change, then refreshes the design and
        /// results.
        /// </summary>
        private void OnCalculate(object sender, CalculateEventArgs e)
        {
            try
            {
                activeWorkbookView.GetLock();
                if (!skipNextCalculate)
                {
                    IRange cell = activeWorkbookView.ActiveCell;
                    CommandManager commandManager = activeWorkbookView.ActiveCommandManager;
                    // A match with this string-table text sends the change down the single-cell
                    // path.
                    if (commandManager.UndoDisplayText.Contains(StringTable.Get(10720)))
                    {
                        // skipCellChangeHandling suppresses exactly one HandleCellChanged call and
                        // clears itself.
                        if (!skipCellChangeHandling)
                        {
                            HandleCellChanged(cell);
                        }
                        else
                        {
                            skipCellChangeHandling = false;
                        }
                        // Columns before DescriptionColumn align to the top. Columns from
                        // DescriptionColumn up to, but not including, LastDataColumn align to the
                        // bottom. Columns from LastDataColumn on are left unchanged.
                        if (cell.Column < SpreadsheetGearFunctions.DescriptionColumn)
                        {
                            cell.VerticalAlignment = VAlign.Top;
                        }
                        else if (cell.Column >= SpreadsheetGearFunctions.DescriptionColumn && cell.Column < SpreadsheetGearFunctions.LastDataColumn)
                        {
                            cell.VerticalAlignment = VAlign.Bottom;
                        }
                    }
                    else if (commandManager.UndoDisplayText.Contains(StringTable.Get(10734)))
                    {
                        HandleRangeChanged(cell);
                        // The sheet is unprotected with a string-table password so that borders
                        // and formatting can be applied across the whole used range. It is then
                        // protected again with the same text.
                        workbookView.ActiveWorksheet.Unprotect(StringTable.Get(3184));
                        workbookView.ActiveWorksheet.UsedRange.Borders.Weight = BorderWeight.Thin;
                        workbookView.ActiveWorksheet.UsedRange.Borders.Color = Colors.LightBlue;
                        SpreadsheetGearFunctions.FormatRange(workbookView.ActiveWorksheet, workbookView.ActiveWorksheet.UsedRange);
                        workbookView.ActiveWorksheet.Protect(StringTable.Get(3184));
                    }
                    // The design refresh runs only when at least one pipe run exists and
                    // HasValidDesignData returns true.
                    if (pipeRuns.Count != 0 && HasValidDesignData() == true)
                    {
                        SpreadsheetGearFunctions.RefreshDesign(workbookView, projectSettings, pipeRuns, pipeMaterials, pipeSizes, structures, designCriteria, hydraulicSettings, minCoverInput.Value, maxCoverInput.Value, false);
                        RefreshResults(false);
                    }
                    // Reactivates the cell captured at the start, so the refresh does not move the
                    // user's selection.
                    cell.Activate();
                    UpdateUndoRedoState(false);
                }
                else
                {
                    // While skipNextCalculate is set, one calculate event is ignored in full and
                    // the flag resets.
                    skipNextCalculate = false;
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, StringTable.Get(10756), this);
            }
            finally
            {
                activeWorkbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Marks the grid's error as handled when its text equals either of two string-table
        /// messages. Any other message is left for the grid's default handling.
        /// </summary>
        private void OnShowError(object sender, ShowErrorEventArgs e)
        {
            if (e.Message == StringTable.Get(10794))
            {
                e.Handled = true;
            }
            else if (e.Message == StringTable.Get(10916))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs the design, passing its own error-context text to the shared exception handler.
        /// </summary>
        private void OnRunDesignClick(object sender, EventArgs e)
        {
            try
            {
                RunDesign();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, StringTable.Get(10998), this);
            }
        }

        /// <summary>
        /// Reapplies the newest redo entry. The cell's current value is pushed onto the undo lists
        /// first, so the change can be undone again.
        /// </summary>
        private void OnRedoClick(object sender, EventArgs e)
        {
            try
            {
                workbookView.GetLock();
                if (redoCells.Count > 0 && redoValues.Count > 0)
                {
                    IRange cell = redoCells.Last();
                    string value = redoValues.Last();
                    // An editable, visible cell is activated and overwritten. A cell in a hidden
                    // column is written only after the user confirms, and it is not activated. A
                    // locked, visible cell shows an error and its entry stays on the redo list.
                    if (cell.Locked.Equals(false) && cell.EntireColumn.Hidden.Equals(false))
                    {
                        cell.Activate();
                        undoCells.Add(cell);
                        undoValues.Add(cell.Value.ToString());
                        cell.Value = value;
                        // The entry is removed only after the write, so an exception thrown by the
                        // write leaves the entry in place.
                        redoCells.RemoveAt(redoCells.Count - 1);
                        redoValues.RemoveAt(redoValues.Count - 1);
                    }
                    else if (cell.EntireColumn.Hidden.Equals(true))
                    {
                        if (MessageBox.Show(StringTable.Get(11030), StringTable.Get(8200), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            undoCells.Add(cell);
                            undoValues.Add(cell.Value.ToString());
                            cell.Value = value;
                            redoCells.RemoveAt(redoCells.Count - 1);
                            redoValues.RemoveAt(redoValues.Count - 1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(StringTable.Get(11094), StringTable.Get(8200), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Shown when either redo list is empty.
                    MessageBox.Show(StringTable.Get(11176), StringTable.Get(8200), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs even when nothing was redone, so the design is always refreshed and the
                // active cell restored before the lock is released.
                IRange cell = activeWorkbookView.ActiveCell;
                SpreadsheetGearFunctions.RefreshDesign(workbookView, projectSettings, pipeRuns, pipeMaterials, pipeSizes, structures, designCriteria, hydraulicSettings, minCoverInput.Value, maxCoverInput.Value, false);
                cell.Activate();
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Mirrors OnRedoClick: it pops the newest undo entry and pushes the cell's current value
        /// onto the redo lists.
        /// </summary>
        private void OnUndoClick(object sender, EventArgs e)
        {
            try
            {
                workbookView.GetLock();
                if (undoCells.Count > 0 && undoValues.Count > 0)
                {
                    IRange cell = undoCells.Last();
                    string value = undoValues.Last();
                    if (cell.Locked.Equals(false) && cell.EntireColumn.Hidden.Equals(false))
                    {
                        if (cell.Column == SpreadsheetGearFunctions.SlopeColumn)
                        {
                            // Slope undo values come from displayed text. For example, "2.50%" is
                            // trimmed to "2.50", and Double.Parse then yields 2.5, which is
                            // written back as "2.5".
                            value = value.TrimEnd('%');
                            value = Double.Parse(value).ToString();
                        }
                        cell.Activate();
                        redoCells.Add(cell);
                        redoValues.Add(cell.Value.ToString());
                        cell.Value = value;
                        undoCells.RemoveAt(undoCells.Count - 1);
                        undoValues.RemoveAt(undoValues.Count - 1);
                    }
                    else if (cell.EntireColumn.Hidden.Equals(true))
                    {
                        // For a hidden column the user must confirm, and the value is written
                        // without activating the cell or converting slope text.
                        if (MessageBox.Show(StringTable.Get(11210), StringTable.Get(8200), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            redoCells.Add(cell);
                            redoValues.Add(cell.Value.ToString());
                            cell.Value = value;
                            undoCells.RemoveAt(undoCells.Count - 1);
                            undoValues.RemoveAt(undoValues.Count - 1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(StringTable.Get(11274), StringTable.Get(8200), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Shown when either undo list is empty.
                    MessageBox.Show(StringTable.Get(11356), StringTable.Get(8200), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                IRange cell = activeWorkbookView.ActiveCell;
                SpreadsheetGearFunctions.RefreshDesign(workbookView, projectSettings, pipeRuns, pipeMaterials, pipeSizes, structures, designCriteria, hydraulicSettings, minCoverInput.Value, maxCoverInput.Value, false);
                cell.Activate();
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Runs the design from the button, using different error-context text from the menu
        /// handler above.
        /// </summary>
        private void OnRunDesignButtonClick(object sender, EventArgs e)
        {
            try
            {
                RunDesign();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, StringTable.Get(11390), this);
            }
        }

        private void OnSupportClick(object sender, EventArgs e)
        {
            Common.ShowSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.ContactSupport, this);
        }

        /// <summary>
        /// Clamps the horizontal scroll to MaxScrollColumn and keeps the vertical scroll near the
        /// data.
        /// </summary>
        private void OnScrollPositionChanged(object sender, ScrollPositionChangedEventArgs e)
        {
            try
            {
                workbookView.GetLock();
                IPane pane = activeWorkbookView.ActiveWorksheet.WindowInfo.ActivePane;
                if (pane.ScrollColumn > SpreadsheetGearFunctions.MaxScrollColumn)
                {
                    activeWorkbookView.ActiveWorksheet.WindowInfo.ScrollColumn = SpreadsheetGearFunctions.MaxScrollColumn;
                }
                // With 5 or fewer used rows the view stays at the top. Otherwise, if the top row
                // passes the used row count minus 5, it is pulled back one row. For example, with
                // 20 used rows a ScrollRow of 16 exceeds 15 and becomes 15.
                if (activeWorkbookView.ActiveWorksheet.UsedRange.RowCount <= 5)
                {
                    activeWorkbookView.ActiveWorksheet.WindowInfo.ScrollRow = 0;
                }
                else if (activeWorkbookView.ActiveWorksheet.UsedRange.RowCount > 5 && pane.ScrollRow > activeWorkbookView.ActiveWorksheet.UsedRange.RowCount - 5)
                {
                    activeWorkbookView.ActiveWorksheet.WindowInfo.ScrollRow = pane.ScrollRow - 1;
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, StringTable.Get(11422), this);
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// The tooltip timer runs only while the pointer is over the grid, and OnWorkbookMouseLeave
        /// stops it.
        /// </summary>
        private void OnWorkbookMouseEnter(object sender, EventArgs e)
        {
            try
            {
                toolTipTimer.Start();
            }
            catch { }
        }

        private void OnWorkbookMouseLeave(object sender, EventArgs e)
        {
            try
            {
                toolTipTimer.Stop();
            }
            catch { }
        }

        /// <summary>
        /// Reacts only when the pointer's coordinates differ from the last ones stored, so repeated
        /// events at the same position do nothing.
        /// </summary>
        private void OnWorkbookMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                workbookView.GetLock();
                if (e.X != GetLastMouseX() || e.Y != GetLastMouseY())
                {
                    SetLastMouseX(e.X);
                    SetLastMouseY(e.Y);
                    IRange cell = workbookView.LocationToRange(e.Location);
                    // When the pointer reaches a cell other than the tooltip's cell, the tooltip
                    // is hidden and the timer is stopped and started again, so the delay is timed
                    // from the arrival at the new cell. A null result, with no cell under the
                    // pointer, is ignored.
                    if (cell != null && cell != GetToolTipCell())
                    {
                        cellToolTip.Active = false;
                        toolTipTimer.Stop();
                        toolTipTimer.Start();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }
    }
}
