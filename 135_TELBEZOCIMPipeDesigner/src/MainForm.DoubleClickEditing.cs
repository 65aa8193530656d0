/*
 * Handles mouse work on the pipe data grid and moves data columns by hand. Hovering over a cell
 * shows a tooltip when its text is wider than the cell, or when the cell is in the
 * available-station or lower-crown column. A right-button double-click on the header row opens a
 * two-item menu. The first item stores the clicked column in SelectedColumn, and the second moves
 * that stored column to the mouse position, so the first must run before the second. A move shifts
 * the stored ranges, saves the header order to the user settings, rebuilds the pipe formulas and
 * refreshes the grid and charts, with every handler holding the view lock until its finally block.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System.Drawing;
using System.Linq;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipeDesigner.Properties;
using System.Threading;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class MainForm : Form
    {
        #region Mouse Events

        /// <summary>
        /// Runs as the pointer enters a grid cell, showing a tooltip when the text is cut off or
        /// when the cell is in one of two station/crown columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void formForm_CellMouseEnter(object sender, EventArgs e)
        {
            // GetLock sits inside the try, so the finally block releases the view lock on every
            // exit, including the silent return from the catch.
            try
            {
                // Lock
                PipesDataWorkbookView.GetLock();

                // Get the range the mouse is over
                double row = -1;
                // LocationToRange returns fractional row and column positions, and the casts below
                // cut them down to whole cell indexes.
                double col = -1;
                PipesDataWorkbookView.LocationToRange(MouseLocationX(), MouseLocationY(), out row, out col);
                // A cell outside the sheet throws here, and the catch then ends the handler with
                // no tooltip.
                IRange TheCurrentCell = PipesDataWorkbookView.ActiveWorksheet.Cells[(int)row, (int)col];

                // See if it is different from the last one
                if (CurrentCell == null)
                    CurrentCell = TheCurrentCell;
                else if (TheCurrentCell.Text != CurrentCell.Text)
                    CurrentCell = TheCurrentCell;

                // Check string width
                if (CurrentCell != null && !PipesDataWorkbookView.ActiveWorksheet.Cells[CurrentCell.Row, CurrentCell.Column].Columns.Hidden)
                {
                    // Text is measured in the form's font; for example, a width of 80 beside a
                    // cell width of 70 passes, because 80 > 70 + 2.
                    if (this.CreateGraphics().MeasureString(CurrentCell.Text, this.Font).Width > CurrentCell.Width + 2)
                    {
                        // Set up the ToolTip text for the button and checkbox.
                        // It needs to be delayed a bit because the text box will pop up,
                        //   but change its size after the tooltip opens - and the tooltip does not resize itself.

                        ToolTipTimer.Stop();

                        // Activating the tooltip before showing it re-enables it after the timer
                        // has been stopped; it is drawn 6 pixels below and right of the pointer.
                        ToolTipText.Active = true;
                        ToolTipText.SetToolTip(PipesDataWorkbookView, CurrentCell.Text);
                        ToolTipText.Show(CurrentCell.Text, PipesDataWorkbookView, (int)MouseLocationX() + 6, (int)MouseLocationY() + 6);
                    }
                    else if (CurrentCell.Column == SpreadsheetGearFunctions.AvailableStationColumnIndex ||
                        CurrentCell.Column == SpreadsheetGearFunctions.LowerCrownColumnIndex)
                    {
                        // Set up the ToolTip text for the button and checkbox.
                        // It needs to be delayed a bit because the text box will pop up,
                        //   but change its size after the tooltip opens - and the tooltip does not resize itself.

                        ToolTipTimer.Stop();

                        // These two columns always get the tooltip, whatever the width of their
                        // text.
                        ToolTipText.Active = true;
                        ToolTipText.SetToolTip(PipesDataWorkbookView, CurrentCell.Text);
                        ToolTipText.Show(CurrentCell.Text, PipesDataWorkbookView, (int)MouseLocationX() + 6, (int)MouseLocationY() + 6);
                    }
                }
            }
            catch
            {
                // Any failure, such as a mouse position off the grid, is dropped without a
                // message.
                return;
            }
            finally
            {
                // Unlock
                PipesDataWorkbookView.ReleaseLock();
            }
        }
        #endregion "Pointer Location"

        #region Doubleclick Popup Menu

        /// <summary>
        /// Despite the event name, only the right button does anything, and only on the header row
        /// of the first 24 columns, where it builds and shows the column-move menu.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void formForm_WorkbookDoubleClick(object sender, MouseEventArgs e)
        {
            // Menu item 0 (reset column) sets SelectedColumn, and menu item 1 (insert column)
            // reads it, so the enable rules below depend on what was selected earlier.
            try
            {
                // Lock
                PipesDataWorkbookView.GetLock();

                // Right click to select a stage
                if (e.Button == MouseButtons.Right)
                {
                    // Get the desired range location
                    RightClickCell = PipesDataWorkbookView.LocationToRange(e.Location);

                    // Only on the header row of the data columns
                    if (RightClickCell != null && RightClickCell.Row == 0 && RightClickCell.Column < 24)
                    {
                        // Create and show the NameField context menu
                        ContextMenu mnuProfileGrid = new ContextMenu();
                        // Select the column
                        mnuProfileGrid.MenuItems.Add(new MenuItem(Localized.MainForm_ResetColumn, new System.EventHandler(this.TheDoubleClickHandlerSelectEndSection)));

                        // Move the selected column here
                        mnuProfileGrid.MenuItems.Add(new MenuItem(Localized.MainForm_InsertColumn, new System.EventHandler(this.TheDoubleClickHandlerInsertAnyColumn)));

                        // Disable if not between valid places
                        if (RightClickCell == null)
                            mnuProfileGrid.MenuItems[1].Enabled = false;
                        else if (RightClickCell.Column == SpreadsheetGearFunctions.EndStationColumnIndex ||
                            RightClickCell.Column == SpreadsheetGearFunctions.UpperCrownColumnIndex ||
                            RightClickCell.Column == SpreadsheetGearFunctions.InvertColumnIndex ||
                            RightClickCell.Column == SpreadsheetGearFunctions.LowerCrownColumnIndex ||
                            RightClickCell.Column == SpreadsheetGearFunctions.AvailableStationColumnIndex)
                        {
                            // The five boundary columns can never themselves be selected, because
                            // item 0 is disabled in every branch; item 1 stays enabled only when
                            // the boundary ends the group that holds the selected column.
                            if (_designMethod == DesignMethod.SlopesMatchCrowns && RightClickCell.Column == SpreadsheetGearFunctions.UpperCrownColumnIndex &&
                                SelectedColumn != null && SelectedColumn.Column > SpreadsheetGearFunctions.EndStationColumnIndex && SelectedColumn.Column < SpreadsheetGearFunctions.UpperCrownColumnIndex)
                            {
                                // In the slopes-match-crowns method, a selected column between the
                                // end station and the upper crown may move onto the upper-crown
                                // header.
                                mnuProfileGrid.MenuItems[0].Enabled = false;
                            }
                            else if (_designMethod != DesignMethod.SlopesMatchCrowns && RightClickCell.Column == SpreadsheetGearFunctions.InvertColumnIndex &&
                                SelectedColumn != null && SelectedColumn.Column > SpreadsheetGearFunctions.EndStationColumnIndex && SelectedColumn.Column < SpreadsheetGearFunctions.UpperCrownColumnIndex)
                            {
                                // In the other design methods, a column from that same group moves
                                // onto the invert header instead.
                                mnuProfileGrid.MenuItems[0].Enabled = false;
                            }
                            else if (RightClickCell.Column == SpreadsheetGearFunctions.LowerCrownColumnIndex &&
                                   SelectedColumn != null && SelectedColumn.Column > SpreadsheetGearFunctions.InvertColumnIndex && SelectedColumn.Column < SpreadsheetGearFunctions.LowerCrownColumnIndex)
                            {
                                // A column selected between the invert and the lower crown may
                                // move onto the lower-crown header.
                                mnuProfileGrid.MenuItems[0].Enabled = false;
                            }
                            else if (RightClickCell.Column == SpreadsheetGearFunctions.AvailableStationColumnIndex &&
                                PipesDataWorkbookView.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.LowerCrownColumnIndex].EntireColumn.Hidden &&
                                SelectedColumn != null && SelectedColumn.Column > SpreadsheetGearFunctions.InvertColumnIndex && SelectedColumn.Column < SpreadsheetGearFunctions.LowerCrownColumnIndex)
                            {
                                // If the lower-crown column is hidden, the available-station
                                // header takes its place as the end of the second group.
                                mnuProfileGrid.MenuItems[0].Enabled = false;
                            }
                            else
                            {
                                // Any other boundary click turns off both items, for example a
                                // click on the end-station header.
                                mnuProfileGrid.MenuItems[0].Enabled = false;
                                mnuProfileGrid.MenuItems[1].Enabled = false;
                            }
                        }
                        else if (SelectedColumn == null)
                            mnuProfileGrid.MenuItems[1].Enabled = false;
                        else if (SelectedColumn.Column > SpreadsheetGearFunctions.EndStationColumnIndex && SelectedColumn.Column < SpreadsheetGearFunctions.InvertColumnIndex)
                        {
                            // A column from the first group, between end station and invert,
                            // cannot be placed past the invert column.
                            if (RightClickCell.Column > SpreadsheetGearFunctions.InvertColumnIndex)
                                mnuProfileGrid.MenuItems[1].Enabled = false;
                        }
                        else if (SelectedColumn.Column > SpreadsheetGearFunctions.InvertColumnIndex && SelectedColumn.Column < SpreadsheetGearFunctions.LowerCrownColumnIndex)
                        {
                            // A column from the second group must stay between the invert and
                            // lower-crown columns.
                            if (RightClickCell.Column < SpreadsheetGearFunctions.InvertColumnIndex || RightClickCell.Column > SpreadsheetGearFunctions.LowerCrownColumnIndex)
                                mnuProfileGrid.MenuItems[1].Enabled = false;
                        }
                        
                        // Show the menu
                        mnuProfileGrid.Show(PipesDataWorkbookView, PipesDataWorkbookView.PointToClient(System.Windows.Forms.Cursor.Position));
                    }
                }
            }
            catch
            {
                // Failures close the handler without showing any menu.
                return;
            }
            finally
            {
                // Unlock
                PipesDataWorkbookView.ReleaseLock();
            }
        }
        #endregion "Doubleclick Popup Menu"

        #region Row Manipulation

        /// <summary>
        /// Menu item 0 stores the right-clicked header's entire column as the column to move, then
        /// reformats the sheet and selects that column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TheDoubleClickHandlerSelectEndSection(object sender, EventArgs e)
        {
            // RightClickCell was set by the double-click handler that opened this menu.
            try
            {
                // Lock
                PipesDataWorkbookView.GetLock();

                // Remember this column
                SelectedColumn = RightClickCell.EntireColumn;

                // Unlock to display changes
                PipesDataWorkbookView.ActiveWorksheet.Unprotect(PSTLocalization.SecurityMessage);
                // This reformats and protects PipesDataWorkbookView, which the unprotect call
                // above it unlocks.
                SetupHorizontalRuleNumberFormat();
                // The sheet is protected again with the same message that was used to unprotect
                // it, so the format refresh happens only while it is open.
                PipesDataWorkbookView.ActiveWorksheet.Protect(PSTLocalization.SecurityMessage);


                // Select the column
                foreach (SpreadsheetGear.IRange TheCell in RightClickCell.EntireColumn)
                {
                    // Select is called on each cell of the column in turn.
                    TheCell.Select();
                }
            }
            catch
            {
                // Any exception skips the rest without a message, but the lock is still released.
                return;
            }
            finally
            {
                // Unlock
                PipesDataWorkbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Menu item 1 moves SelectedColumn to the column under the mouse by inserting a column
        /// there, copying the stored column into it and deleting the original. For example, with
        /// column 10 stored and the mouse on column 5, a column is inserted at 5, the stored column
        /// becomes 11, it is copied to 5 and 11 is deleted, so columns 5 to 10 now hold the old 10
        /// and then 5 to 9.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TheDoubleClickHandlerInsertAnyColumn(object sender, EventArgs e)
        {
            // The grid values are saved to the part properties before any column changes, and this
            // step runs before the lock is taken.
            try
            {
                // Save the current values
                SpreadsheetGearFunctions.UpdatePipeProperties(
                    PipesDataWorkbookView, ListOfParts, ListOfPartProperties, _designMethod);

                // Lock
                PipesDataWorkbookView.GetLock();

                // Unlock to make changes
                PipesDataWorkbookView.ActiveWorksheet.Unprotect(PSTLocalization.SecurityMessage);

                /////////////////////////////////////////////////////////////////
                ///
                // Get the clicked cell stage
                double row = -1;
                // The column is read again from the current mouse position rather than from
                // RightClickCell.
                double col = -1;
                // When the target is the invert column in a method other than slopes-match-crowns,
                // or the available-station column while lower crown is hidden, the column is moved
                // one to the left so the moved column lands inside its group.
                PipesDataWorkbookView.LocationToRange(MouseLocationX(), MouseLocationY(), out row, out col);

                // This will reset the crown to the invert
                if (_designMethod != DesignMethod.SlopesMatchCrowns && (int)col == SpreadsheetGearFunctions.InvertColumnIndex)
                    col--;
                else if ((int)col == SpreadsheetGearFunctions.AvailableStationColumnIndex && PipesDataWorkbookView.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.LowerCrownColumnIndex].EntireColumn.Hidden)
                    col--;

                // Get the range the mouse is over
                IRange TheCurrentCell = PipesDataWorkbookView.ActiveWorksheet.Cells[(int)row, (int)col];

                // Add a full column
                this.OutputsWorkbookView.ActiveWorksheet.Cells[TheCurrentCell.Row, TheCurrentCell.Column].EntireColumn.Insert(InsertShiftDirection.Right);

                // Shift the stored ranges to the new column layout
                SetHorizontalAutoChange(TheCurrentCell);

                // The inserted column pushed the selected column to the right
                if (TheCurrentCell.Column <= SelectedColumn.Column)
                {
                    // An insert at or left of the stored column moves it right by one, so the
                    // column is fetched again at its new index before the copy.
                    SelectedColumn = this.OutputsWorkbookView.ActiveWorksheet.Cells[0, SelectedColumn.Column + 1].EntireColumn;
                }

                // Remove the original
                SelectedColumn.Copy(TheCurrentCell);
                // Deleting with a left shift closes the gap left by the original column, so the
                // total column count is the same as before the insert.
                SelectedColumn.Delete(DeleteShiftDirection.Left);

                /////////////////////////////////////////////////////////////
                ///
                // Save change for our own internal list
                if (UserSettings.Default.ColumnOrder != null)
                    UserSettings.Default.ColumnOrder.Clear();
                else
                    UserSettings.Default.ColumnOrder = new List<string>();
                // The 24 header texts in columns 0 to 23 are written in their new order, and
                // replace any order that was saved earlier.
                foreach (SpreadsheetGear.IRange TheCell in this.OutputsWorkbookView.ActiveWorksheet.Cells[0, 0, 0, 23])
                {
                    // Each header's displayed text is stored, not its value, so the saved order
                    // follows what the grid shows.
                    UserSettings.Default.ColumnOrder.Add(TheCell.Text);
                }

                // Save the changes
                SaveSettings();

                // Hide the last column
                this.OutputsWorkbookView.ActiveWorksheet.Cells[0, 16383].EntireColumn.Hidden = true;

                // Update the column FORMULAS
                UpdatePipeColumnFormulas();

                // Do full update
                SpreadsheetGearFunctions.AssignPipeProperties(
                    PipesDataWorkbookView, ListOfParts, ListOfPartProperties, _designMethod, chkConstantMethod, chkStructureMethod, chkPipeMethod,
                    FormIsSecondEntry, NumberOfDecimalPlaces.Value, NumberOfSlopeDecimalPlaces.Value, false);

                // Select this cell
                TheCurrentCell.Activate();
                // SelectedColumn is cleared, so another move needs a new selection through menu
                // item 0, which leaves item 1 disabled until then.
                SelectedColumn = null;

                // Show Pipe Run Chart if it is open
                UpdatePipeCharts();

            }
            catch
            {
                // Any exception ends the move without a message, and the steps that already ran
                // are not undone.
                return;
            }
            finally
            {
                // Unlock
                PipesDataWorkbookView.ActiveWorksheet.Protect(PSTLocalization.SecurityMessage);
                // The sheet is protected before the lock is released, on success and on failure.
                PipesDataWorkbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Keeps the clipboard ranges and the stored cell ranges in line with the moved column by
        /// passing each list through ReplaceFormulaRanges.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetHorizontalAutoChange(SpreadsheetGear.IRange StationRange)
        {
            // Each list is replaced only when the mapping succeeds and returns the same number of
            // entries; otherwise the old list stays in place.
            try
            {
                // Shift the clipboard ranges
                if (sg1_clipboard.Count > 0)
                {
                    // A null result means ReplaceFormulaRanges has already shown its own error,
                    // and the clipboard is kept as it was.
                    List<SpreadsheetGear.IRange> UpdatedClipboard = ReplaceFormulaRanges(StationRange, sg1_clipboard);
                    if (UpdatedClipboard != null && UpdatedClipboard.Count == sg1_clipboard.Count)
                        sg1_clipboard = UpdatedClipboard;
                }

                // Shift the stored cell ranges
                if (ListOfCellRanges.Count > 0)
                {
                    // The same rule applies to the stored cell ranges as to the clipboard.
                    List<SpreadsheetGear.IRange> UpdatedCellRanges = ReplaceFormulaRanges(StationRange, ListOfCellRanges);
                    if (UpdatedCellRanges != null && UpdatedCellRanges.Count == ListOfCellRanges.Count)
                        ListOfCellRanges = UpdatedCellRanges;
                }
            }
            catch (Exception error)
            {
                // Errors are shown to the user rather than passed on, so the caller continues with
                // the insert.
                Common.ShowErrorMessage(error, PSTLocalization.ErrorMessageTitle, this);
            }
        }
        #endregion "Row Manipulation"

        #region ClipboardRanges

        /// <summary>
        /// Maps each stored range to its column after SelectedColumn moves to StationRange's
        /// column, and returns a new list in the same order. It returns an empty list for empty
        /// input and null after showing an error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal List<SpreadsheetGear.IRange> ReplaceFormulaRanges(SpreadsheetGear.IRange StationRange, List<IRange> ListOfRanges)
        {
            // SelectedColumn must be set before this runs; the insert handler calls it while
            // SelectedColumn still holds its column from before the insert.
            try
            {
                // Only single cells at a range's row are created when a range moves; ranges that
                // do not move are added as they are.
                List<SpreadsheetGear.IRange> UpdatedListOfRanges = new List<SpreadsheetGear.IRange>();
                // Make sure it contains values
                if (ListOfRanges.Count > 0)
                {
                    // Each input range adds exactly one entry, so a successful result has the same
                    // count as the input.
                    foreach (SpreadsheetGear.IRange ThisRange in ListOfRanges)
                    {
                        // Ranges move only when the target and the range sit in the same group,
                        // either both left of the invert column or both strictly between invert
                        // and lower crown.
                        if (((StationRange.Column < SpreadsheetGearFunctions.InvertColumnIndex) &&
                            (ThisRange.Column < SpreadsheetGearFunctions.InvertColumnIndex)) ||
                            ((StationRange.Column > SpreadsheetGearFunctions.InvertColumnIndex) &&
                            (StationRange.Column < SpreadsheetGearFunctions.LowerCrownColumnIndex) &&
                            (ThisRange.Column > SpreadsheetGearFunctions.InvertColumnIndex) &&
                            (ThisRange.Column < SpreadsheetGearFunctions.LowerCrownColumnIndex)))
                        {
                            // A range between the target and the stored column moves right; for
                            // example, with target 3, stored column 7 and range 5, the range goes
                            // to 6.
                            if ((StationRange.Column < ThisRange.Column) && (SelectedColumn.Column > ThisRange.Column))
                            {
                                // Move this range to the right by 1
                                SpreadsheetGear.IRange TmpRange = PipesDataWorkbookView.ActiveWorksheet.Cells[ThisRange.Row, ThisRange.Column + 1];
                                UpdatedListOfRanges.Add(TmpRange);
                            }
                            else if ((StationRange.Column > ThisRange.Column) && (SelectedColumn.Column < ThisRange.Column))
                            {
                                // Move this range to the left by 1
                                SpreadsheetGear.IRange TmpRange = PipesDataWorkbookView.ActiveWorksheet.Cells[ThisRange.Row, ThisRange.Column - 1];
                                // The mirror case, with target 8, stored column 4 and range 6,
                                // moves the range to 5.
                                UpdatedListOfRanges.Add(TmpRange);
                            }
                            else if ((StationRange.Column == ThisRange.Column) && (SelectedColumn.Column > ThisRange.Column))
                            {
                                // Move this range to the right by 1
                                SpreadsheetGear.IRange TmpRange = PipesDataWorkbookView.ActiveWorksheet.Cells[ThisRange.Row, ThisRange.Column + 1];
                                // A range on the target column itself, with the stored column
                                // further right, is pushed to the target plus one.
                                UpdatedListOfRanges.Add(TmpRange);
                            }
                            else if ((SelectedColumn.Column == ThisRange.Column) && (StationRange.Column > ThisRange.Column))
                            {
                                // Move this range to the left by 1
                                SpreadsheetGear.IRange TmpRange = PipesDataWorkbookView.ActiveWorksheet.Cells[ThisRange.Row, StationRange.Column - 1];
                                // A range on the stored column moving right follows it to the
                                // target minus one; with stored column 4 and target 8, it goes to
                                // 7.
                                UpdatedListOfRanges.Add(TmpRange);
                            }
                            else if ((SelectedColumn.Column == ThisRange.Column) && (StationRange.Column < ThisRange.Column))
                            {
                                // Position is OK
                                SpreadsheetGear.IRange TmpRange = PipesDataWorkbookView.ActiveWorksheet.Cells[ThisRange.Row, StationRange.Column];
                                // A range on the stored column moving left follows it to the
                                // target column; with stored column 7 and target 3, it goes to 3.
                                UpdatedListOfRanges.Add(TmpRange);
                            }
                            else
                            {
                                // Ranges outside the span of the move keep their position.
                                UpdatedListOfRanges.Add(ThisRange);
                            }
                        }
                        else
                        {
                            // Ranges in the other group, or past lower crown, are never moved.
                            UpdatedListOfRanges.Add(ThisRange);
                        }
                    }
                }

                // Return a list - can me empty
                return UpdatedListOfRanges;
            }
            catch (Exception error)
            {
                // The error is reported with a title that is specific to range changes.
                Common.ShowErrorMessage(error, Localized.MainForm_TitleRangeChangeError, this);
                // Null tells SetHorizontalAutoChange to keep its existing list.
                return null;
            }
        }
        #endregion ClipboardRanges

        #region UpdatePipeColumnFormulas

        /// <summary>
        /// Rebuilds the per-row pipe formulas and values on the output sheet after the column
        /// layout changes, walking ListOfPartProperties in order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdatePipeColumnFormulas()
        {
            // PipeNumber counts from 1 and rises only in the second branch below, so each call
            // receives the count reached by the entries before it.
            try
            {
                // Number of droped pipe from section 1
                int PipeNumber = 1;

                // Total number of pipes
                int TotalPipes = ListOfParts.OfType<Pipe>().Count();

                // Go through the PartURL list
                foreach (PartProperties Props in ListOfPartProperties)
                {
                    // Entries that report true here get formulas at their own row; the other
                    // entries are resolved to a Pipe and get their values updated.
                    if (Props.GetIsPipe())
                    {
                        // Update the columns
                        int RowNumber = ListOfPartProperties.IndexOf(Props);
                        // The row is the entry's position in the list; IndexOf returns the first
                        // equal entry, so two equal entries would share a row.
                        SpreadsheetGearFunctions.AddPipeColumnFormulas(this.OutputsWorkbookView.ActiveWorksheet, ListOfParts,
                            RowNumber, PipeNumber, TotalPipes, _designMethod, chkStructureMethod, chkPipeMethod);
                    }
                    else
                    {
                        // Get the real pipe/run
                        Pipe TheRealPipe = SpreadsheetGearFunctions.GetRealPipeFromPartProperties(Props);

                        // Update the values of this pipe
                        SpreadsheetGearFunctions.UpdatePipeColumnValues(
                            this.OutputsWorkbookView.ActiveWorksheet, PipeNumber, ListOfParts, _designMethod,
                            chkPipeMethod, TheRealPipe);

                        // Add to the total pipe count
                        PipeNumber++;
                    }
                }
            }
            catch (Exception error)
            {
                // A failure stops the loop part-way, so rows after the failing entry are not
                // updated.
                Common.ShowErrorMessage(error, PSTLocalization.ErrorMessageTitle, this);
                return;
            }
        }
        #endregion UpdatePipeColumnFormulas

    }

}
