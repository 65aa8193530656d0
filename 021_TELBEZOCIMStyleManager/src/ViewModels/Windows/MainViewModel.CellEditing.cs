/*
 * Handles edits in the style spreadsheet and keeps the sheet, the backing AllStyleListDataTable
 * and the undo history in step. Before a typed edit, the row's kind in the style-name column
 * decides which columns accept input, and an edit started on the header row becomes a sort
 * instead. The entry at that moment goes into Civil3DApiCalling.CellValue, which the end-edit and
 * range-changed handlers compare against, so begin-edit must run first. A changed cell is marked
 * red italic, and its value and column number are written into the matching table row before the
 * table goes to CopyDataTableRedoUndo. CheckDiffrentData and ResetData repaint the whole sheet
 * from freshly bound data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;

using System.Data;
using TELBEZO.CIM.StyleManager.Commands;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Models;
using System.Diagnostics.Metrics;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : TELBEZO.C3D.Shared.ViewModels.CivilMainViewModelBase
    {
        /// <summary>
        /// Runs at the start of each typed edit. If the row's style-name cell is empty, nothing is
        /// cancelled and the edit goes ahead. In data rows, every kind keeps Name, Description and
        /// CreatedBy open. LabelStyle also keeps ReadabilityBias open, and TableStyle keeps the
        /// three text-height columns open; every other column is cancelled. Row 0 is the header and
        /// is never edited.
        /// </summary>
        public void WbvSheetCellBeginEdit(object sender, CellBeginEditEventArgs e, WorkbookView WbvSheet)
        {
            IRange ActiveCell = WbvSheet.ActiveCell;
            int ActiveCellRow = ActiveCell.Row;
            int ActiveCellColumn = ActiveCell.Column;

            // The row's kind is read from the sheet's own style-name cell in the active row, not
            // from the data table.
            IRange StyleNameCell = WbvSheet.ActiveWorksheet.Cells[ActiveCell.WorkbookSet.GetAddress(ActiveCellRow, UserSettings.ColumnStyleName)];

            if (StyleNameCell.Value != null)
            {

                Trace.WriteLine(e.Entry);

                // LabelStyle and TableStyle rows return early, so the generic three-column rule at
                // the end never applies to them.
                if (StyleNameCell.Value.ToString() == "LabelStyle")
                {
                    if (ActiveCellRow != 0)
                    {
                        if (ActiveCellColumn == UserSettings.ColumnName || ActiveCellColumn == UserSettings.ColumnDescription || ActiveCellColumn == UserSettings.ColumnCreatedBy || ActiveCellColumn == UserSettings.ColumnReadabilityBias)
                        {
                            // this is editable
                            e.Entry = e.Entry;
                            // This is the pre-edit entry; WbvSheetCellEndEdit compares the
                            // committed entry with it to decide whether anything changed.
                            Civil3DApiCalling.CellValue = e.Entry;
                        }
                        else
                        {
                            e.Cancel = true;
                            // This is stored even when the edit is cancelled, so a later dropdown
                            // change on this cell is compared with the value the cell had here.
                            Civil3DApiCalling.CellValue = e.Entry;
                        }
                    }
                    else
                    {
                        // For the header row, the edit is cancelled and the header text becomes
                        // SortColumn for exactly one rebind, then SortColumn is cleared so later
                        // rebinds don't use it. The header cell must hold a value, because
                        // Value.ToString() is called on it directly.
                        e.Cancel = true;
                        SortColumn = WbvSheet.ActiveWorksheet.Cells[ActiveCell.WorkbookSet.GetAddress(ActiveCellRow, ActiveCellColumn)].Value.ToString();
                        BindSpreadsheetGearworksheetMV(WbvSheet);
                        SortColumn = "";
                    }

                    return;
                }

                // This follows the same pattern as LabelStyle, with the title, header and data
                // text-height columns editable instead of ReadabilityBias.
                if (StyleNameCell.Value.ToString() == "TableStyle")
                {
                    if (ActiveCellRow != 0)
                    {
                        if (ActiveCellColumn == UserSettings.ColumnName || ActiveCellColumn == UserSettings.ColumnDescription || ActiveCellColumn == UserSettings.ColumnCreatedBy || ActiveCellColumn == UserSettings.ColumnTextHeightTitle || ActiveCellColumn == UserSettings.ColumnTextHeightHeader || ActiveCellColumn == UserSettings.ColumnTextHeightData)
                        {
                            // this is editable
                            e.Entry = e.Entry;
                            Civil3DApiCalling.CellValue = e.Entry;
                        }
                        else
                        {
                            e.Cancel = true;
                            Civil3DApiCalling.CellValue = e.Entry;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        SortColumn = WbvSheet.ActiveWorksheet.Cells[ActiveCell.WorkbookSet.GetAddress(ActiveCellRow, ActiveCellColumn)].Value.ToString();
                        BindSpreadsheetGearworksheetMV(WbvSheet);
                        SortColumn = "";
                    }

                    return;
                }

                // For any other kind, only Name, Description and CreatedBy are editable.
                if (ActiveCellRow != 0)
                {
                    if (ActiveCellColumn == UserSettings.ColumnName || ActiveCellColumn == UserSettings.ColumnDescription || ActiveCellColumn == UserSettings.ColumnCreatedBy)
                    {
                        // this is editable
                        e.Entry = e.Entry;
                        Civil3DApiCalling.CellValue = e.Entry;
                    }
                    else
                    {
                        e.Cancel = true;
                        Civil3DApiCalling.CellValue = e.Entry;
                    }
                }
                else
                {
                    e.Cancel = true;
                    SortColumn = WbvSheet.ActiveWorksheet.Cells[ActiveCell.WorkbookSet.GetAddress(ActiveCellRow, ActiveCellColumn)].Value.ToString();
                    BindSpreadsheetGearworksheetMV(WbvSheet);
                    SortColumn = "";
                }
            }
        }


        /// <summary>
        /// Commits a typed edit into AllStyleListDataTable when the cell is not grey and its entry
        /// differs from the value captured at begin-edit. The sheet lock covers only the sheet and
        /// table work, and the undo snapshot at the end is taken after the lock is released.
        /// </summary>
        public void WbvSheetCellEndEdit(object sender, CellEndEditEventArgs e, WorkbookView WbvSheet)
        {
            WbvSheet.GetLock();
            try
            {
                #region enable range start edit end
                IRange ActiveCell = WbvSheet.ActiveCell;
                // The 235,235,235 fill is the read-only mark used by SetHeaderText and ResetData,
                // so edits on grey cells are never recorded.
                if (ActiveCell.Interior.Color != Color.FromArgb(235, 235, 235))
                {
                    int ActiveCellRow = ActiveCell.Row;
                    int ActiveCellColumn = ActiveCell.Column;
                    string adr = ActiveCell.WorkbookSet.GetAddress(ActiveCellRow, ActiveCellColumn);
                    
                    // An unchanged entry is skipped, so retyping the same text neither marks the
                    // cell nor extends the edited-column list.
                    if (Civil3DApiCalling.CellValue != e.Entry)
                    {
                        IFont CellFont = WbvSheet.ActiveWorksheet.Cells[ActiveCell.WorkbookSet.GetAddress(ActiveCellRow, ActiveCellColumn)].Font;
                        // Red italic is the sheet's mark for an edited cell; ResetData repaints
                        // the same mark from a comma-separated column list.
                        CellFont.Italic = true;
                        CellFont.Color = Color.FromArgb(255, 0, 0);

                        // Column 29 (AD, inside the always-hidden AC:AL block) holds the row's
                        // key, which is matched against the table's Id column.
                        IRange HandleId = WbvSheet.ActiveWorksheet.Cells[ActiveCell.WorkbookSet.GetAddress(ActiveCellRow, 29)];
                        IRange EditName = WbvSheet.ActiveWorksheet.Cells[ActiveCell.WorkbookSet.GetAddress(ActiveCellRow, 30)];

                        DataTable dt = AllStyleListDataTable;
                        // For example, a key cell holding K1 gives the filter Id = 'K1'.
                        string strFilter = "Id = '" + HandleId.Value + "'";

                        // The key must match a table row, because dr[0] is read without checking
                        // the count.
                        DataRow[] dr = dt.Select(strFilter);
                        // Table column 31 collects edited sheet column numbers. An empty entry
                        // edited at column 3 and then column 5 becomes ", 3, 5", and a repeated
                        // column is appended again.
                        dr[0][31] = dr[0][31].ToString() + ", " + ActiveCellColumn.ToString();
                        // Table columns sit one to the right of sheet columns, so an edit in sheet
                        // column 3 is written to table column 4.
                        dr[0][ActiveCellColumn + 1] = e.Entry;

                        // AcceptChanges commits the edited row, so its RowState is Unchanged
                        // before the table is written back through AllStyleListDataTable.
                        dt.AcceptChanges();

                        AllStyleListDataTable = dt;
                    }
                }
                #endregion enable range start edit end
            }
            finally
            {
                // The release is in finally so that a failed lookup or write cannot leave the
                // sheet locked.
                WbvSheet.ReleaseLock();
            }
            

            // This runs on every end-edit, including unchanged and grey cells, and it runs after
            // the lock has been released.
            CopyDataTableRedoUndo(AllStyleListDataTable);
        }

        /// <summary>
        /// Records changes made through a single cell's list-validation dropdown. Only one-cell
        /// changes on non-grey cells with list validation count. The row and column come from the
        /// workbook's active cell rather than from e.Range, so the changed cell is taken to be the
        /// active one.
        /// </summary>
        public void WbvSheetRangeChanged(object sender, RangeChangedEventArgs e, WorkbookView WbvSheet)
        {
            if(e.Range.CellCount == 1)
            {
                IRange ActiveCell = e.Range;
                if (ActiveCell.Interior.Color != Color.FromArgb(235, 235, 235) && ActiveCell.HasValidation && e.Range.Validation.Type == ValidationType.List)
                {
                    IFont CellFont = ActiveCell.Font;
                    IRange ActiveCell2 = WbvSheet.ActiveCell;
                    int ActiveCellRow = ActiveCell2.Row;
                    int ActiveCellColumn = ActiveCell2.Column;

                    Trace.WriteLine("skp : " + ActiveCellColumn.ToString());

                    // Changes in column 0 are not recorded.
                    if (ActiveCellColumn > 0)
                    {
                        // CellValue is compared here and then overwritten with the new entry at
                        // the end, so a second event carrying the same value records nothing.
                        if (Civil3DApiCalling.CellValue != e.Range.Entry)
                        {
                            CellFont.Italic = true;
                            CellFont.Color = Color.FromArgb(255, 0, 0);

                            IRange HandleId = WbvSheet.ActiveWorksheet.Cells[ActiveCell2.WorkbookSet.GetAddress(ActiveCellRow, 29)];
                            IRange EditName = WbvSheet.ActiveWorksheet.Cells[ActiveCell2.WorkbookSet.GetAddress(ActiveCellRow, 30)];

                            DataTable dt = AllStyleListDataTable;
                            string strFilter = "Id = '" + HandleId.Value + "'";

                            DataRow[] dr = dt.Select(strFilter);

                            // This uses the same layout as WbvSheetCellEndEdit, the value at sheet
                            // column + 1 and the column number appended to table column 31, but
                            // here the value is written first.
                            dr[0][ActiveCellColumn + 1] = e.Range.Entry;
                            dr[0][31] = dr[0][31].ToString() + ", " + ActiveCellColumn.ToString();

                            dt.AcceptChanges();

                            AllStyleListDataTable = dt;
                            // Unlike end-edit, the undo snapshot is taken only when a change was
                            // recorded.
                            CopyDataTableRedoUndo(AllStyleListDataTable);
                            Civil3DApiCalling.CellValue = e.Range.Entry;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds fresh data and matches each sheet row to it through the row's HandleId cell.
        /// Columns 0 to 28 go to SetColorAndValue, except ReadabilityBias and the three text-height
        /// columns, which go to SetColorAndValueNull only when the sheet cell is empty. The header
        /// is then rewritten, columns are fitted and the bookkeeping columns are hidden.
        /// </summary>
        internal void CheckDiffrentData(WorkbookView WbvSheet)
        {
            DataTable dt = BindDatainspreadsheetgear();

            WbvSheet.GetLock();

            // GetAddress is zero-based, so the table's row and column counts give the cell one
            // past its last row and column. With 3 rows and 38 columns this is AM4, and A1:AM4
            // spans 4 rows.
            string adr = WbvSheet.ActiveWorksheet.Cells[("A1")].WorkbookSet.GetAddress(dt.Rows.Count,dt.Columns.Count);
            Trace.WriteLine(adr);
            IRange range2 = WbvSheet.ActiveWorksheet.Cells["A1:" + adr];
            // RowCount is the table's row count + 1, so i runs from 1 to rows + 1 (1 to 4 in that
            // example) and skips header row 0. A row whose key matches no fresh row is passed over
            // by the count check below.
            for (int i = 1; i < range2.RowCount+1; i++)
            {
                IRange HandleId = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, UserSettings.ColumnHandleId)];
                IRange EditName = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, UserSettings.ColumnEditName)];
                IRange EleStyle = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, UserSettings.ColumnStyleName)];

                if (HandleId != null)
                {
                    // The DataView filter, copied to a new table, isolates the fresh rows whose
                    // HandleId equals the sheet row's key.
                    DataTable sortedDT = new DataView(dt)
                    {
                        RowFilter = string.Format("HandleId='{0}'", HandleId.Value)
                    }.ToTable();

                    if (sortedDT.Rows.Count > 0) {

                        // j stops at 28, so columns from 29 up, including the key and edit-list
                        // cells, are not compared.
                        for (int j = 0; j <= 28; j++)
                        {
                            if (j != UserSettings.ColumnReadabilityBias && j != UserSettings.ColumnTextHeightTitle && j != UserSettings.ColumnTextHeightHeader && j != UserSettings.ColumnTextHeightData)
                            {
                                SetColorAndValue(WbvSheet, range2, i, EditName, sortedDT, j);
                            }
                            else
                            {
                                // For the excepted columns, only empty sheet cells are passed on,
                                // together with the row's column-29 key cell and its style-name
                                // cell.
                                IRange SelectedCell = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, j)];
                                IRange ActiveCell = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, 29)];
                                if (SelectedCell != null && SelectedCell.Value == null)
                                {
                                    SetColorAndValueNull(EditName, sortedDT, j, SelectedCell, ActiveCell, EleStyle);
                                }
                            }
                        }
                    }
                    
                }
            }

            // SetHeaderText runs after the loop, so the header row ends grey, black and upright
            // whatever the loop painted.
            SetHeaderText(WbvSheet);
            WbvSheet.ActiveWorksheet.UsedRange.Columns.AutoFit();
            // The Type and DateModified columns follow the user settings, while columns AC through
            // AL are always hidden.
            WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnType].EntireColumn.Hidden = !UserSettings.Default.ShowTypeColumnInRightTable;
            WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDateModified].EntireColumn.Hidden = !UserSettings.Default.ShowDateModifiedColumnInRightTable;
            
            WbvSheet.ActiveWorksheet.Cells["AC:AC"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AD:AD"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AE:AE"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AF:AF"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AG:AG"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AH:AH"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AI:AI"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AJ:AJ"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AK:AK"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AL:AL"].Columns.Hidden = true;
            WbvSheet.ReleaseLock();
        }

        /// <summary>
        /// Writes the first 28 entries of UserSettings.ColumnOrder into A1:AB1, so ColumnOrder
        /// needs at least 28 entries. Its grey fill is what the edit handlers treat as read-only,
        /// which keeps the header out of edit recording. Black non-italic text clears any edit mark
        /// left on the header.
        /// </summary>
        private static void SetHeaderText(WorkbookView WbvSheet)
        {
            WbvSheet.ActiveWorksheet.Cells["A1"].Value = UserSettings.ColumnOrder[0];
            WbvSheet.ActiveWorksheet.Cells["B1"].Value = UserSettings.ColumnOrder[1];
            WbvSheet.ActiveWorksheet.Cells["C1"].Value = UserSettings.ColumnOrder[2];
            WbvSheet.ActiveWorksheet.Cells["D1"].Value = UserSettings.ColumnOrder[3];
            WbvSheet.ActiveWorksheet.Cells["E1"].Value = UserSettings.ColumnOrder[4];
            WbvSheet.ActiveWorksheet.Cells["F1"].Value = UserSettings.ColumnOrder[5];
            WbvSheet.ActiveWorksheet.Cells["G1"].Value = UserSettings.ColumnOrder[6];
            WbvSheet.ActiveWorksheet.Cells["H1"].Value = UserSettings.ColumnOrder[7];
            WbvSheet.ActiveWorksheet.Cells["I1"].Value = UserSettings.ColumnOrder[8];
            WbvSheet.ActiveWorksheet.Cells["J1"].Value = UserSettings.ColumnOrder[9];
            WbvSheet.ActiveWorksheet.Cells["K1"].Value = UserSettings.ColumnOrder[10];
            WbvSheet.ActiveWorksheet.Cells["L1"].Value = UserSettings.ColumnOrder[11];
            WbvSheet.ActiveWorksheet.Cells["M1"].Value = UserSettings.ColumnOrder[12];
            WbvSheet.ActiveWorksheet.Cells["N1"].Value = UserSettings.ColumnOrder[13];
            WbvSheet.ActiveWorksheet.Cells["O1"].Value = UserSettings.ColumnOrder[14];
            WbvSheet.ActiveWorksheet.Cells["P1"].Value = UserSettings.ColumnOrder[15];
            WbvSheet.ActiveWorksheet.Cells["Q1"].Value = UserSettings.ColumnOrder[16];
            WbvSheet.ActiveWorksheet.Cells["R1"].Value = UserSettings.ColumnOrder[17];
            WbvSheet.ActiveWorksheet.Cells["S1"].Value = UserSettings.ColumnOrder[18];
            WbvSheet.ActiveWorksheet.Cells["T1"].Value = UserSettings.ColumnOrder[19];
            WbvSheet.ActiveWorksheet.Cells["U1"].Value = UserSettings.ColumnOrder[20];
            WbvSheet.ActiveWorksheet.Cells["V1"].Value = UserSettings.ColumnOrder[21];
            WbvSheet.ActiveWorksheet.Cells["W1"].Value = UserSettings.ColumnOrder[22];
            WbvSheet.ActiveWorksheet.Cells["X1"].Value = UserSettings.ColumnOrder[23];
            WbvSheet.ActiveWorksheet.Cells["Y1"].Value = UserSettings.ColumnOrder[24];
            WbvSheet.ActiveWorksheet.Cells["Z1"].Value = UserSettings.ColumnOrder[25];
            WbvSheet.ActiveWorksheet.Cells["AA1"].Value = UserSettings.ColumnOrder[26];
            WbvSheet.ActiveWorksheet.Cells["AB1"].Value = UserSettings.ColumnOrder[27];

            WbvSheet.ActiveWorksheet.Cells["A1:AB1"].Interior.Color = Color.FromArgb(235, 235, 235);
            WbvSheet.ActiveWorksheet.Cells["A1:AB1"].Cells.Font.Color = Colors.Black;
            WbvSheet.ActiveWorksheet.Cells["A1:AB1"].Cells.Font.Italic = false;
        }

        /// <summary>
        /// Repaints every sheet row from freshly bound data. Each cell gets its content and a white
        /// fill, then a grey fill where the column does not apply to the row's kind. Columns listed
        /// in EditName get red italic, and columns listed in the highlight cell get a yellow fill.
        /// The whole repaint runs under the sheet lock, which is released in finally.
        /// </summary>
        internal void ResetData(WorkbookView WbvSheet)
        {
            // The data is bound before the lock is taken; the table both sizes the range and
            // supplies the row values.
            DataTable dt = BindDatainspreadsheetgear();

            WbvSheet.GetLock();
            try
            {

            // This uses the same zero-based sizing as CheckDiffrentData, so the loop visits rows 1
            // to rows + 1.
            string adr = WbvSheet.ActiveWorksheet.Cells[("A1")].WorkbookSet.GetAddress(dt.Rows.Count, dt.Columns.Count);

            IRange range2 = WbvSheet.ActiveWorksheet.Cells["A1:" + adr];
        
            for (int i = 1; i < range2.RowCount + 1; i++)
            {
                IRange HandleId = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, UserSettings.ColumnHandleId)];
                IRange EditName = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, UserSettings.ColumnEditName)];
                IRange EleStyle = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, UserSettings.ColumnStyleName)];

                if (HandleId != null)
                {
                    DataTable sortedDT = new DataView(dt)
                    {
                        RowFilter = string.Format("HandleId='{0}'", HandleId.Value)
                    }.ToTable();

                    if (sortedDT.Rows.Count > 0) {

                        for (int j = 0; j <= 28; j++)
                        {
                            IRange SelectedCell = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, j)];
                            // Fresh column j maps straight to sheet column j here, without the +1
                            // offset the edit handlers use. Setting Formula enters the text as if
                            // typed, so text starting with = becomes a formula.
                            SelectedCell.Formula = sortedDT.Rows[0][j].ToString();
                            // The fill is reset to white first, and the checks below re-grey the
                            // columns that don't apply, so every cell ends white or grey.
                            SelectedCell.Interior.Color = Colors.White;


                            // A row with no style name stays white in every column. A white cell
                            // is not always typeable, because WbvSheetCellBeginEdit still applies
                            // its own column lists, while WbvSheetRangeChanged accepts dropdown
                            // changes on any white list cell.
                            if (EleStyle.Value != null)
                            {
                                Trace.WriteLine(EleStyle.Value);
                                // LabelStyle rows grey out the table-only columns (sorting,
                                // transposing, split-table repeats, and the text-height and
                                // text-style trios) plus Type and DateModified.
                                if (EleStyle.Value.ToString() == "LabelStyle")
                                {
                                    if (j == UserSettings.ColumnType || j == UserSettings.ColumnDateModified || j == UserSettings.ColumnOrientationReference || j == UserSettings.ColumnForcedInsertion || j == UserSettings.ColumnForceInsideCurve || j == UserSettings.ColumnWrapText || j == UserSettings.ColumnMaintainViewOrientation || j == UserSettings.ColumnRepeatTitleInSplitTables || j == UserSettings.ColumnRepeatColumnHeadersInSplitTables || j == UserSettings.ColumnTransposeTable || j == UserSettings.ColumnTextHeightTitle || j == UserSettings.ColumnTextHeightHeader || j == UserSettings.ColumnTextHeightData || j == UserSettings.ColumnTextStyleTitle || j == UserSettings.ColumnTextStyleHeader || j == UserSettings.ColumnTextStyleData || j == UserSettings.ColumnSortData || j == UserSettings.ColumnSortColumn || j == UserSettings.ColumnSortOrder)
                                    {
                                        SelectedCell.Interior.Color = Color.FromArgb(235, 235, 235);
                                    }
                                }
                                else if (EleStyle.Value.ToString() == "TableStyle")
                                {
                                    // TableStyle rows grey out the label-only columns such as
                                    // layer, visibility, readability and orientation, plus Type
                                    // and DateModified.
                                    if (j == UserSettings.ColumnType || j == UserSettings.ColumnDateModified || j == UserSettings.ColumnTextStyle || j == UserSettings.ColumnLabelVisibility || j == UserSettings.ColumnLayer || j == UserSettings.ColumnOrientationReference || j == UserSettings.ColumnForcedInsertion || j == UserSettings.ColumnForceInsideCurve || j == UserSettings.ColumnPlanReadable || j == UserSettings.ColumnReadabilityBias || j == UserSettings.ColumnFlipAnchorsWithText)
                                    {
                                        SelectedCell.Interior.Color = Color.FromArgb(235, 235, 235);
                                    }
                                }
                                else if (j != UserSettings.ColumnName && j != UserSettings.ColumnDescription && j != UserSettings.ColumnCreatedBy)
                                {
                                    // Any other kind is grey everywhere except Name, Description
                                    // and CreatedBy, which are the columns WbvSheetCellBeginEdit
                                    // leaves open for it.
                                    SelectedCell.Interior.Color = Color.FromArgb(235, 235, 235);
                                }
                            }
                        }

                        if (EditName != null)
                        {
                            Trace.WriteLine(EditName.Value);
                            if (EditName.Value != null)
                            {
                                // Splitting ", A, B" on commas gives "", " A" and " B". After
                                // trimming, the empty piece is skipped and A and B are looked up
                                // by position in ColumnOrder.
                                string[] stringArray = EditName.Value.ToString().Split(',');
                                Trace.WriteLine(stringArray.Length);
                                for (int k = 0; k < stringArray.Length; k++)
                                {
                                    Trace.WriteLine(stringArray[k].Trim());

                                    string columnText = stringArray[k].Trim();
                                    if (columnText != "")
                                    {
                                        // The piece's position in ColumnOrder is used as the sheet
                                        // column, so each piece must match a ColumnOrder entry
                                        // exactly after trimming.
                                        int Col = UserSettings.ColumnOrder.IndexOf(columnText);

                                        IFont CellFont = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, Col)].Font;
                                        CellFont.Italic = true;
                                        CellFont.Color = Color.FromArgb(255, 0, 0);
                                    }
                                }
                            }
                        }

                        // The highlight cell uses the same comma-separated format. Its yellow fill
                        // is drawn after the white and grey pass, so it overrides both.
                        IRange highlight = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, UserSettings.ColumnHighlightId)];
                        if (highlight != null)
                        {
                            Trace.WriteLine(highlight.Value);
                            if (highlight.Value != null)
                            {
                                string[] stringArray = highlight.Value.ToString().Split(',');
                                Trace.WriteLine(stringArray.Length);
                                for (int k = 0; k < stringArray.Length; k++)
                                {
                                    Trace.WriteLine(stringArray[k].Trim());

                                    string columnText = stringArray[k].Trim();
                                    if (columnText != "")
                                    {
                                        int Col = UserSettings.ColumnOrder.IndexOf(columnText);

                                        IRange CellFont = WbvSheet.ActiveWorksheet.Cells[range2.WorkbookSet.GetAddress(i, Col)];
                                        IFont CellFont1 = CellFont.Font;
                                        CellFont.Interior.Color = Color.FromArgb(247, 255, 0);
                                    }
                                }
                            }
                        }
                    }  
                }
            }

            // The header and column visibility are restored as in CheckDiffrentData, still inside
            // the lock.
            SetHeaderText(WbvSheet);
            WbvSheet.ActiveWorksheet.UsedRange.Columns.AutoFit();
            WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnType].EntireColumn.Hidden = !UserSettings.Default.ShowTypeColumnInRightTable;
            WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDateModified].EntireColumn.Hidden = !UserSettings.Default.ShowDateModifiedColumnInRightTable;
            
            WbvSheet.ActiveWorksheet.Cells["AC:AC"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AD:AD"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AE:AE"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AF:AF"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AG:AG"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AH:AH"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AI:AI"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AJ:AJ"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AK:AK"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AL:AL"].Columns.Hidden = true;
            }
            finally
            {
            WbvSheet.ReleaseLock();
            }
        }
    }
}
