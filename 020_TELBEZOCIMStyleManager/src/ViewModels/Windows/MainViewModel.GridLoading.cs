/*
 * Builds and keeps the colouring of the right-hand style grid. GridViewLoaded fills each grid row
 * from the style table row whose handle id matches. It then greys the columns that do not apply to
 * the row's style kind, marks columns in the row's edit list in red italics and paints columns in
 * its highlight list yellow, all between GetLock and ReleaseLock. InPlaceTextNonEmpty and
 * InPlaceTextEmpty compare one grid cell with its original value. An edit in a greyed column is
 * reverted; any other edit is marked red, added to the row's edit list in both the grid and
 * AllStyleListDataTable, written into that table and passed to CopyDataTableRedoUndo.
 */
using System;
using System.Data;
using System.Diagnostics;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Settings;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    /// <summary>
    /// This is the View Model to the <see cref="MainWindow" /> (which is the Style Manager).
    /// </summary>
    public partial class MainViewModel : CivilMainViewModelBase
    {
        /// <summary>
        /// Sets the colors in the right table to code the differences.
        /// </summary>
        internal void GridViewLoaded(WorkbookView grid)
        {
            // This table sets the size of the formatted range and is also the source for the
            // per-row lookups below.
            DataTable dataTable     = GetAllStyleListDataTable();

            // All formatting runs under the workbook set lock, and the ReleaseLock call at the end
            // must stay paired with this one, so any early exit added in between has to release
            // the lock as well.
            grid.GetLock();
            // get the range to format
            string   rangeAddress = grid.ActiveWorksheet.Cells[Resources.Resources.ZeroZero].WorkbookSet.GetAddress(dataTable.Rows.Count, dataTable.Columns.Count);
            // The range spans as many rows and columns as the data table has, but only its
            // RowCount is used, to bound the row loop.
            IRange   range        = grid.ActiveWorksheet.Cells[Resources.Resources.BearString + rangeAddress];
            String[] EditedColumnArray;
            // Row 0 is skipped and the loop runs up to RowCount inclusive, so a 12-row table
            // processes grid rows 1 through 12 and leaves row 0 untouched.
            for (int rowIndex = 1; rowIndex < range.RowCount + 1; rowIndex++)
            {
                // The handle id, edit list and style name of the row are read from fixed column
                // positions held in UserSettings.
                IRange handleIdcell = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, UserSettings.ColumnHandleId)];
                IRange editcell     = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, UserSettings.ColumnEditName)];
                IRange styleNamecell = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, UserSettings.ColumnStyleName)];

                if (handleIdcell != null)
                {
                    // A fresh view is built for each row and filtered on that row's handle id;
                    // ToTable copies the matching rows into a new table, and only its first row is
                    // used.
                    DataView    view           = new DataView(dataTable);
                    string      selectStatemant = Resources.Resources.Pattern + handleIdcell.Value?.ToString() + Resources.Resources.Quastion;
                    view.RowFilter = selectStatemant;
                    DataTable   oneRowDataTable = view.ToTable();
                    // A row whose handle id has no match in the table keeps its values, colours
                    // and fonts exactly as they were.
                    if (oneRowDataTable.Rows.Count > 0)
                    {
                        // Columns 0 through 28 are copied from the matched row by index, so for
                        // those columns the grid order must equal the data table's column order.
                        for (int columnIndex = 0; columnIndex <= 28; columnIndex++)
                        {
                            IRange cell = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, columnIndex)];
                            // Each cell is written from the matched row and reset to white, so
                            // grey or yellow from an earlier load does not remain when the rules
                            // below apply colours again.
                            cell.Formula         = oneRowDataTable.Rows[0][columnIndex].ToString();
                            cell.Interior.Color  = SpreadsheetGear.Colors.White;
                            // A blank style name leaves the whole row white. Otherwise the style
                            // name picks the greyed columns: the StringStyle list, the BarStyle
                            // list, or, for any other name, every column except name, description
                            // and created-by.
                            if (styleNamecell.Value != null)
                            {
                                Trace.WriteLine(styleNamecell.Value);
                                if (styleNamecell.Value.ToString() == Resources.Resources.StringStyle)
                                {
                                    // These columns are greyed for StringStyle rows, and both
                                    // in-place edit methods repeat this exact list to revert edits
                                    // in them, so all three lists must change together.
                                    if (columnIndex == UserSettings.ColumnType ||
                                        columnIndex == UserSettings.ColumnDateModified ||
                                        columnIndex == UserSettings.ColumnOrientationReference ||
                                        columnIndex == UserSettings.ColumnForcedInsertion ||
                                        columnIndex == UserSettings.ColumnForceInsideCurve ||
                                        columnIndex == UserSettings.ColumnWrapText ||
                                        columnIndex == UserSettings.ColumnMaintainViewOrientation ||
                                        columnIndex == UserSettings.ColumnRepeatTitleInSplitTables ||
                                        columnIndex == UserSettings.ColumnRepeatColumnHeadersInSplitTables ||
                                        columnIndex == UserSettings.ColumnTransposeTable ||
                                        columnIndex == UserSettings.ColumnTextHeightTitle ||
                                        columnIndex == UserSettings.ColumnTextHeightHeader ||
                                        columnIndex == UserSettings.ColumnTextHeightData ||
                                        columnIndex == UserSettings.ColumnTextStyleTitle ||
                                        columnIndex == UserSettings.ColumnTextStyleHeader ||
                                        columnIndex == UserSettings.ColumnTextStyleData ||
                                        columnIndex == UserSettings.ColumnSortData ||
                                        columnIndex == UserSettings.ColumnSortColumn ||
                                        columnIndex == UserSettings.ColumnSortOrder
                                        )
                                    {
                                        cell.Interior.Color = Color.FromArgb(235, 235, 235);
                                    }
                                }
                                else if (styleNamecell.Value.ToString() == Resources.Resources.BarStyle)
                                {
                                    // These are the greyed columns for BarStyle rows; both
                                    // in-place edit methods repeat the same list.
                                    if (columnIndex == UserSettings.ColumnType ||
                                        columnIndex == UserSettings.ColumnDateModified ||
                                        columnIndex == UserSettings.ColumnTextStyle ||
                                        columnIndex == UserSettings.ColumnLabelVisibility ||
                                        columnIndex == UserSettings.ColumnLayer ||
                                        columnIndex == UserSettings.ColumnOrientationReference ||
                                        columnIndex == UserSettings.ColumnForcedInsertion ||
                                        columnIndex == UserSettings.ColumnForceInsideCurve ||
                                        columnIndex == UserSettings.ColumnPlanReadable ||
                                        columnIndex == UserSettings.ColumnReadabilityBias ||
                                        columnIndex == UserSettings.ColumnFlipAnchorsWithText
                                        )
                                    {
                                        cell.Interior.Color = Color.FromArgb(235, 235, 235);
                                    }
                                }
                                else
                                {
                                    // For any other style name only name, description and
                                    // created-by stay white, and the same rule appears in both
                                    // in-place edit methods.
                                    if (columnIndex != UserSettings.ColumnName                    &&

                                        columnIndex != UserSettings.ColumnDescription             &&
                                        columnIndex != UserSettings.ColumnCreatedBy
                                        )
                                    {
                                        cell.Interior.Color = Color.FromArgb(235, 235, 235);
                                    }
                                }
                            }
                        }

                        // The edit pass runs after the grey pass, so red italic text sits on
                        // whatever interior the column has already received.
                        if (editcell != null)
                        {
                            Trace.WriteLine(editcell.Value);
                            if (editcell.Value != null)
                            {
                                // The edit cell holds a comma-separated list of column names. For
                                // example 'Layer, Description' splits into 'Layer' and '
                                // Description', which Trim turns into 'Layer' and 'Description';
                                // blank entries from doubled or trailing commas are skipped.
                                EditedColumnArray = editcell.Value.ToString().Split(',');
                                Trace.WriteLine(EditedColumnArray.Length);
                                for (int i = 0; i < EditedColumnArray.Length; i++)
                                {
                                    Trace.WriteLine((EditedColumnArray[i]).Trim());
                                    string eCellValue = (EditedColumnArray[i]).Trim();
                                    if (eCellValue != "")
                                    {
                                        // Each name is mapped to a grid column by its position in
                                        // ColumnOrder, so if ColumnOrder holds 'Layer' at position
                                        // 7, grid column 7 of this row turns red italic.
                                        int        c     = UserSettings.ColumnOrder.IndexOf(eCellValue);
                                        IRange     cell  = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, c)];
                                        IFont      font  = cell.Font;
                                        font.Italic = true;
                                        font.Color  = Color.FromArgb(255, 0, 0);
                                    }
                                }
                            }
                        }

                        // The highlight pass runs last, so its yellow interior replaces the white
                        // or grey set above for each column named in the highlight list.
                        IRange highlightIdCell = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, UserSettings.ColumnHighlightId)];
                        if (highlightIdCell != null)
                        {
                            Trace.WriteLine(highlightIdCell.Value);
                            if (highlightIdCell.Value != null)
                            {
                                // The highlight list is parsed the same way as the edit list:
                                // split on commas, trimmed, blanks skipped, and names mapped
                                // through ColumnOrder.
                                EditedColumnArray = highlightIdCell.Value.ToString().Split(',');
                                Trace.WriteLine(EditedColumnArray.Length);
                                for (int i = 0; i < EditedColumnArray.Length; i++)
                                {
                                    Trace.WriteLine((EditedColumnArray[i]).Trim());
                                    string eCellValue = (EditedColumnArray[i]).Trim();
                                    if (eCellValue != "")
                                    {
                                        int    c    = UserSettings.ColumnOrder.IndexOf(eCellValue);
                                        IRange cell = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, c)];
                                        IFont  font = cell.Font;
                                        cell.Interior.Color = Color.FromArgb(247, 255, 0);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // InPlaceTextEdit is called only after every row has been written and coloured, while
            // the lock is still held.
            InPlaceTextEdit(grid);
            // Column widths are fitted to the final values before the columns below are hidden.
            grid.ActiveWorksheet.UsedRange.Columns.AutoFit();

            // On each load the type and date-modified columns follow the user settings, so this
            // can show them again as well as hide them.
            grid.ActiveWorksheet.Cells[0, UserSettings.ColumnType].EntireColumn.Hidden             = !UserSettings.GetSettings().ShowTypeColumnInRightTable;
            grid.ActiveWorksheet.Cells[0, UserSettings.ColumnDateModified].EntireColumn.Hidden     = !UserSettings.GetSettings().ShowDateModifiedColumnInRightTable;

            // Ten more columns, named in resources, are hidden on every load whatever the
            // settings.
            grid.ActiveWorksheet.Cells[Resources.Resources.HiddenColumn1].Columns.Hidden  = true;
            grid.ActiveWorksheet.Cells[Resources.Resources.HiddenColumn2].Columns.Hidden  = true;
            grid.ActiveWorksheet.Cells[Resources.Resources.HiddenColumn3].Columns.Hidden  = true;
            grid.ActiveWorksheet.Cells[Resources.Resources.HiddenColumn4].Columns.Hidden  = true;
            grid.ActiveWorksheet.Cells[Resources.Resources.HiddenColumn5].Columns.Hidden  = true;
            grid.ActiveWorksheet.Cells[Resources.Resources.HiddenColumn6].Columns.Hidden  = true;
            grid.ActiveWorksheet.Cells[Resources.Resources.HiddenColumn7].Columns.Hidden  = true;
            grid.ActiveWorksheet.Cells[Resources.Resources.HiddenColumn8].Columns.Hidden  = true;
            grid.ActiveWorksheet.Cells[Resources.Resources.HiddenColumn9].Columns.Hidden  = true;
            grid.ActiveWorksheet.Cells[Resources.Resources.HiddenColumn10].Columns.Hidden = true;

            // Ends the lock taken at the start of the method.
            grid.ReleaseLock();
        }

        /// <summary>
        /// Hight light and write style data back to drag data table and UndoStyleList xml file
        /// Record action Counter and delete the redo files.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="range"></param>
        /// <param name="rowIndex"></param>
        /// <param name="editcell"></param>
        /// <param name="dataTable"></param>
        /// <param name="columnIndex"></param>
        private void InPlaceTextNonEmpty(WorkbookView grid, IRange range, int rowIndex, IRange editcell, DataTable dataTable, int columnIndex)
        {
            // The method reads the cell under test plus the row's id and style name cells; the id
            // cell, not the handle id, is what locates the row in AllStyleListDataTable.
            IRange cell                                                          = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, columnIndex)];
            IRange idcell                                                        = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, UserSettings.ColumnId)];
            IRange styleNamecell                                                 = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, UserSettings.ColumnStyleName)];
            // A cell with a value is compared with its original; an empty cell goes to
            // InPlaceTextEmpty, and only for some columns.
            if (cell != null && (cell.Value != null))
            {
                Trace.WriteLine(cell.Value);
                // dataTable holds the original row, read from its row 0 with the same column index
                // as the grid.
                string cellValue = dataTable.Rows[0][columnIndex].ToString();

                // For layer, readability bias and the three text heights, the stored text can
                // contain the Quastion resource string, which this code adds when it saves those
                // columns. Every occurrence is removed before comparing, so that string alone does
                // not count as a change.
                if (columnIndex == UserSettings.ColumnLayer || columnIndex == UserSettings.ColumnReadabilityBias || columnIndex == UserSettings.ColumnTextHeightTitle || columnIndex == UserSettings.ColumnTextHeightHeader || columnIndex == UserSettings.ColumnTextHeightData)
                {
                    cellValue = dataTable.Rows[0][columnIndex].ToString().Replace(Resources.Resources.Quastion, "");
                }

                // Equal text means no edit, and nothing is touched. The comparison is ordinal
                // string equality, so '1.0' against '1' counts as an edit.
                if (cellValue != cell.Value.ToString())
                {
                    // Set to 1 when the edit was in a greyed column and has been reverted; 0 means
                    // the edit is accepted.
                    int highlited = 0;
                    if (styleNamecell.Value != null)
                    {
                        Trace.WriteLine(styleNamecell.Value);
                        if (styleNamecell.Value.ToString() == Resources.Resources.StringStyle)
                        {
                            // An edit in a column greyed for StringStyle is undone: the original
                            // value is put back, and the cell is styled as greyed with plain black
                            // text.
                            if (columnIndex == UserSettings.ColumnType ||
                                columnIndex == UserSettings.ColumnDateModified ||
                                columnIndex == UserSettings.ColumnOrientationReference ||
                                columnIndex == UserSettings.ColumnForcedInsertion ||
                                columnIndex == UserSettings.ColumnForceInsideCurve ||
                                columnIndex == UserSettings.ColumnWrapText ||
                                columnIndex == UserSettings.ColumnMaintainViewOrientation ||
                                columnIndex == UserSettings.ColumnRepeatTitleInSplitTables ||
                                columnIndex == UserSettings.ColumnRepeatColumnHeadersInSplitTables ||
                                columnIndex == UserSettings.ColumnTransposeTable ||
                                columnIndex == UserSettings.ColumnTextHeightTitle ||
                                columnIndex == UserSettings.ColumnTextHeightHeader ||
                                columnIndex == UserSettings.ColumnTextHeightData ||
                                columnIndex == UserSettings.ColumnTextStyleTitle ||
                                columnIndex == UserSettings.ColumnTextStyleHeader ||
                                columnIndex == UserSettings.ColumnTextStyleData ||
                                columnIndex == UserSettings.ColumnSortData ||
                                columnIndex == UserSettings.ColumnSortColumn ||
                                columnIndex == UserSettings.ColumnSortOrder
                                )
                            {
                                cell.Font.Italic        = false;
                                cell.Font.Color         = SpreadsheetGear.Colors.Black;
                                cell.Interior.Color     = Color.FromArgb(235, 235, 235);
                                cell.Value              = cellValue;
                                highlited               = 1;
                            }
                        }
                        else if (styleNamecell.Value.ToString() == Resources.Resources.BarStyle)
                        {
                            // Columns greyed on BarStyle rows are reverted the same way.
                            if (columnIndex == UserSettings.ColumnType ||
                                columnIndex == UserSettings.ColumnDateModified ||
                                columnIndex == UserSettings.ColumnTextStyle ||
                                columnIndex == UserSettings.ColumnLabelVisibility ||
                                columnIndex == UserSettings.ColumnLayer ||
                                columnIndex == UserSettings.ColumnOrientationReference ||
                                columnIndex == UserSettings.ColumnForcedInsertion ||
                                columnIndex == UserSettings.ColumnForceInsideCurve ||
                                columnIndex == UserSettings.ColumnPlanReadable ||
                                columnIndex == UserSettings.ColumnReadabilityBias ||
                                columnIndex == UserSettings.ColumnFlipAnchorsWithText
                                )
                            {
                                cell.Font.Italic        = false;
                                cell.Font.Color         = SpreadsheetGear.Colors.Black;
                                cell.Interior.Color     = Color.FromArgb(235, 235, 235);
                                cell.Value              = cellValue;
                                highlited               = 1;
                            }
                        }
                        else
                        {
                            // For other style names every column except name, description and
                            // created-by is reverted.
                            if (columnIndex != UserSettings.ColumnName                    &&
                                columnIndex != UserSettings.ColumnDescription             &&
                                columnIndex != UserSettings.ColumnCreatedBy
                                )
                            {
                                cell.Font.Italic        = false;
                                cell.Font.Color         = SpreadsheetGear.Colors.Black;
                                cell.Interior.Color     = Color.FromArgb(235, 235, 235);
                                cell.Value              = cellValue;
                                highlited               = 1;
                            }
                        }
                    }

                    // Reached for accepted edits, and also when the style name cell is blank,
                    // since then no column counts as greyed.
                    if (highlited == 0)
                    {
                        Trace.WriteLine(cell.Value);
                        Trace.WriteLine(cellValue);
                        // Red italic on white marks the cell as edited, the same look
                        // GridViewLoaded gives to columns in the edit list.
                        cell.Font.Italic        = true;
                        cell.Font.Color         = Color.FromArgb(255, 0, 0);
                        cell.Interior.Color     = SpreadsheetGear.Colors.White;

                        // editing of style updates Edit column in right table for filtering
                        // first do it w/o filter to get auditing of all updates
                        editcell.Value  = editcell.Value?.ToString() + Resources.Resources.EmptyStringComma + UserSettings.ColumnOrder[columnIndex];

                        // The row is found by the id cell using the same Pattern and Quastion
                        // filter form as GridViewLoaded, and only the first match is changed.
                        DataTable dataTable1                                           = AllStyleListDataTable;
                        string    selectStatemant                                      = Resources.Resources.Pattern + idcell.Value?.ToString() + Resources.Resources.Quastion;
                        DataRow[] row                                                  = dataTable1.Select(selectStatemant);
                        // Columns in AllStyleListDataTable sit one to the right of their grid
                        // columns, so grid column 5 is written to table column 6, and the edit
                        // column uses the same shift. Names are joined here with
                        // EmptyStringCommaNoSpace, while the grid edit cell uses EmptyStringComma.
                        row[0][UserSettings.ColumnEditName + 1]                                   = row[0][UserSettings.ColumnEditName + 1]?.ToString() + Resources.Resources.EmptyStringCommaNoSpace + UserSettings.ColumnOrder[columnIndex];

                        // Readability bias and text heights are always stored with the Quastion
                        // prefix, which the comparison above removes again.
                        if (columnIndex == UserSettings.ColumnReadabilityBias || columnIndex == UserSettings.ColumnTextHeightTitle || columnIndex == UserSettings.ColumnTextHeightHeader || columnIndex == UserSettings.ColumnTextHeightData)
                        {
                            row[0][columnIndex + 1] = Resources.Resources.Quastion + cell.Value.ToString();
                        }
                        else if(columnIndex == UserSettings.ColumnLayer && Char.IsDigit(cell.Value.ToString(), 0))
                        {
                            // Layer values get the prefix only when they begin with a digit, so
                            // '0-Roads' is stored with the prefix and 'Roads' without it.
                            row[0][columnIndex + 1] = Resources.Resources.Quastion + cell.Value.ToString();
                        }
                        else
                        {
                            // All other columns store the cell text unchanged.
                            row[0][columnIndex + 1] = cell.Value.ToString();
                        }

                        // AcceptChanges commits the edits so the table's rows are Unchanged before
                        // the table is reassigned and passed on for the undo copy.
                        dataTable1.AcceptChanges();
                        AllStyleListDataTable                                          = dataTable1;

                        // create us undo copy
                        CopyDataTableRedoUndo(AllStyleListDataTable);
                        // stop looking at cells in this column and row
                        return;
                    }
                }
            }
            else
            {                       // test changes for each attribute of style
                // Only these columns are checked when the cell is empty; clearing any other column
                // is ignored and leaves the data table as it was.
                if (columnIndex == UserSettings.ColumnType ||
                    columnIndex == UserSettings.ColumnDateModified ||
                    columnIndex == UserSettings.ColumnName ||
                    columnIndex == UserSettings.ColumnDescription ||
                    columnIndex == UserSettings.ColumnCreatedBy ||
                    columnIndex == UserSettings.ColumnReadabilityBias ||
                    columnIndex == UserSettings.ColumnTextHeightTitle ||
                    columnIndex == UserSettings.ColumnTextHeightHeader ||
                    columnIndex == UserSettings.ColumnTextHeightData
                    )
                {
                    // The cell, id and style name lookups already made here are passed on, so
                    // InPlaceTextEmpty does not repeat them.
                    InPlaceTextEmpty(editcell, dataTable, columnIndex, cell, idcell, styleNamecell);
                }
            }

        }
        /// <summary>
        /// Hight light and write style data back to drag data table and UndoStyleList xml file
        /// Record action Counter and delete the redo files.
        /// </summary>
        /// <param name="editcell"></param>
        /// <param name="dataTable"></param>
        /// <param name="columnIndex"></param>
        /// <param name="cell"></param>
        /// <param name="idcell"></param>
        /// <param name="styleNamecell"></param>
        private void InPlaceTextEmpty(IRange editcell, DataTable dataTable, int columnIndex, IRange cell, IRange idcell, IRange styleNamecell)
        {
            // Acts only on a cell that is really empty and whose original value was not blank;
            // clearing a value that was already blank changes nothing.
            if (cell.Value == null)
            {
                Trace.WriteLine(dataTable.Rows[0][columnIndex].ToString());
                Trace.WriteLine(cell.Value);
                if (dataTable.Rows[0][columnIndex].ToString() != "")
                {
                    // highlight the cell
                    string cellValue = dataTable.Rows[0][columnIndex].ToString();
                    // Same revert-or-accept flag as in InPlaceTextNonEmpty.
                    int highlited = 0;
                    if (styleNamecell.Value != null)
                    {
                        Trace.WriteLine(styleNamecell.Value);
                        if (styleNamecell.Value.ToString() == Resources.Resources.StringStyle)
                        {
                            // Clearing a column greyed for StringStyle restores the original
                            // value.
                            if (columnIndex == UserSettings.ColumnType ||
                                columnIndex == UserSettings.ColumnDateModified ||
                                columnIndex == UserSettings.ColumnOrientationReference ||
                                columnIndex == UserSettings.ColumnForcedInsertion ||
                                columnIndex == UserSettings.ColumnForceInsideCurve ||
                                columnIndex == UserSettings.ColumnWrapText ||
                                columnIndex == UserSettings.ColumnMaintainViewOrientation ||
                                columnIndex == UserSettings.ColumnRepeatTitleInSplitTables ||
                                columnIndex == UserSettings.ColumnRepeatColumnHeadersInSplitTables ||
                                columnIndex == UserSettings.ColumnTransposeTable ||
                                columnIndex == UserSettings.ColumnTextHeightTitle ||
                                columnIndex == UserSettings.ColumnTextHeightHeader ||
                                columnIndex == UserSettings.ColumnTextHeightData ||
                                columnIndex == UserSettings.ColumnTextStyleTitle ||
                                columnIndex == UserSettings.ColumnTextStyleHeader ||
                                columnIndex == UserSettings.ColumnTextStyleData ||
                                columnIndex == UserSettings.ColumnSortData ||
                                columnIndex == UserSettings.ColumnSortColumn ||
                                columnIndex == UserSettings.ColumnSortOrder
                                )
                            {
                                cell.Font.Italic        = false;
                                cell.Font.Color         = SpreadsheetGear.Colors.Black;
                                cell.Interior.Color     = Color.FromArgb(235, 235, 235);
                                cell.Value              = cellValue;
                                highlited               = 1;
                            }
                        }
                        else if (styleNamecell.Value.ToString() == Resources.Resources.BarStyle)
                        {
                            // Columns greyed for BarStyle are restored the same way.
                            if (columnIndex == UserSettings.ColumnType ||
                                columnIndex == UserSettings.ColumnDateModified ||
                                columnIndex == UserSettings.ColumnTextStyle ||
                                columnIndex == UserSettings.ColumnLabelVisibility ||
                                columnIndex == UserSettings.ColumnLayer ||
                                columnIndex == UserSettings.ColumnOrientationReference ||
                                columnIndex == UserSettings.ColumnForcedInsertion ||
                                columnIndex == UserSettings.ColumnForceInsideCurve ||
                                columnIndex == UserSettings.ColumnPlanReadable ||
                                columnIndex == UserSettings.ColumnReadabilityBias ||
                                columnIndex == UserSettings.ColumnFlipAnchorsWithText
                                )
                            {
                                cell.Font.Italic        = false;
                                cell.Font.Color         = SpreadsheetGear.Colors.Black;
                                cell.Interior.Color     = Color.FromArgb(235, 235, 235);
                                cell.Value              = cellValue;
                                highlited               = 1;
                            }
                        }
                        else // added for overrides
                        {
                            // For other style names every column except name, description and
                            // created-by is restored.
                            if (columnIndex != UserSettings.ColumnName &&
                                columnIndex != UserSettings.ColumnDescription &&
                                columnIndex != UserSettings.ColumnCreatedBy
                                )
                            {
                                cell.Font.Italic = false;
                                cell.Font.Color = SpreadsheetGear.Colors.Black;
                                cell.Interior.Color = Color.FromArgb(235, 235, 235);
                                cell.Value = cellValue;
                                highlited = 1;
                            }
                        }


                    }
                    // Unlike the non-empty path, the interior colour is left as it is, so only the
                    // font shows the edit.
                    if (highlited == 0)
                    {
                        cell.Font.Italic    = true;
                        cell.Font.Color     = Color.FromArgb(255, 0, 0);

                        // editing of style updates Edit column in right table for filtering
                        // first do it w/o filter to get auditing of all updates
                        editcell.Value  = editcell.Value?.ToString() + Resources.Resources.EmptyStringComma + UserSettings.ColumnOrder[columnIndex];

                        // The matching AllStyleListDataTable row gets the column name added to its
                        // edit list and an empty string in the shifted column, with no Quastion
                        // prefix even for the columns that normally carry it.
                        DataTable dataTable1                                           = AllStyleListDataTable;
                        string    selectStatemant                                      = Resources.Resources.Pattern + idcell.Value?.ToString() + Resources.Resources.Quastion;
                        DataRow[] row                                                  = dataTable1.Select(selectStatemant);
                        row[0][UserSettings.ColumnEditName + 1]                        = row[0][UserSettings.ColumnEditName + 1]?.ToString() + Resources.Resources.EmptyStringCommaNoSpace + UserSettings.ColumnOrder[columnIndex];

                        row[0][columnIndex + 1]                                        = "";
                        // The table is committed, reassigned and passed to the undo copy in the
                        // same order as the non-empty path.
                        dataTable1.AcceptChanges();
                        AllStyleListDataTable                                          = dataTable1;

                        // create undo 
                        CopyDataTableRedoUndo(AllStyleListDataTable);
                    }
                }
            }
        }
    }
}
