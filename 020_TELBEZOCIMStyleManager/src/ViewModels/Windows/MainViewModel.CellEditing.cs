/*
 * Handles cell editing in a SpreadsheetGear workbook view whose rows mirror AllStyleListDataTable.
 * When an edit begins, the code allows it only in columns that the row's style type permits, or
 * turns a header-row edit into a sort by rebinding the sheet. It also records the starting entry
 * in Civil3DApiCalling.OldCellValue. When an edit ends, or a drop-down cell changes, the new entry
 * is compared with that recorded value. If it differs, the cell is marked red italic, the matching
 * DataTable row is updated and logged as unprocessed, and a copy is taken for undo/redo. Cells
 * with the grey 235,235,235 fill that LockSpreadsheetget applies are ignored.
 */
namespace TELBEZO.CIM.StyleManager.ViewModels.Windows {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;

    using Autodesk.Civil.ApplicationServices;

    using TELBEZO.C3D.Shared.Utils;
    using TELBEZO.CIM.StyleManager.Helpers;

    using SpreadsheetGear;
    using SpreadsheetGear.Windows.Controls;

    #pragma warning disable CA1001
    public partial class MainViewModel : C3D.Shared.ViewModels.CivilMainViewModelBase {
    #pragma warning restore CA1001

        /// <summary>
        /// Runs before an edit starts. It cancels the edit unless the column is editable for this
        /// row's style type, and it records the starting entry so the end-edit and range-changed
        /// handlers can tell whether anything actually changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WbvSheetCellBeginEdit(
            object sender,
            CellBeginEditEventArgs e,
            WorkbookView WbvSheet)
        {
            var CurrentCell = WbvSheet.ActiveCell;
            var MyRow = CurrentCell.Row;
            var MyCol = CurrentCell.Column;
            // If this is the styletype column then we restrict what can be edited
            IRange StyleType = WbvSheet.ActiveWorksheet.Cells[CurrentCell.WorkbookSet.GetAddress(MyRow, Settings.UserSettings.ColumnStyleName)];
            // When the style-type cell is empty, nothing is cancelled or recorded, so the edit
            // goes ahead and OldCellValue keeps whatever it held from an earlier edit.
            if (StyleType.Value != null)
            {
                Trace.WriteLine(e.Entry);
                if (StyleType.Value.ToString() == MyConstants.MyCivBaseMaterialPageStyleDisplayName)
                {
                    // Row 0 is the header row. Anything below it is a data row, where the editable
                    // columns depend on the style type.
                    if (MyRow != 0)
                    {
                        // Material page styles allow ReadabilityBias in addition to the three
                        // columns shared by every style type.
                        if ((MyCol == Settings.UserSettings.ColumnName) 
                            || (MyCol == Settings.UserSettings.ColumnDescription) 
                            || (MyCol == Settings.UserSettings.ColumnCreatedBy) 
                            || (MyCol == Settings.UserSettings.ColumnReadabilityBias))
                        {
                            e.Entry = e.Entry;
                            Civil3DApiCalling.OldCellValue = e.Entry;
                        }
                        else
                        {
                            // The edit is blocked, but OldCellValue is still set, so a later
                            // comparison uses this cell's entry rather than a stale one.
                            e.Cancel = true;
                            Civil3DApiCalling.OldCellValue = e.Entry;
                        }
                    }
                    else
                    {
                        // Name header clicked
                        e.Cancel = true;
                        // The header text becomes SortColumn only for the duration of the rebind.
                        // It is cleared straight afterwards, so later rebinds are not sorted by
                        // this column.
                        SortColumn = WbvSheet.ActiveWorksheet.Cells[CurrentCell.WorkbookSet.GetAddress(MyRow, MyCol)].Value.ToString();
                        this.BindSpreadsheetGearworksheetMV(WbvSheet);                        
                        SortColumn = "";
                    }
                }
                else if (StyleType.Value.ToString() == MyConstants.MyCivPointStylePageStyleDisplayName)
                {
                    // Point styles add the three text-height columns to the shared Name,
                    // Description and CreatedBy set.
                    if (MyRow != 0)
                    {
                        if ((MyCol == Settings.UserSettings.ColumnName) 
                            || (MyCol == Settings.UserSettings.ColumnDescription) 
                            || (MyCol == Settings.UserSettings.ColumnCreatedBy) 
                            || (MyCol == Settings.UserSettings.ColumnTextHeightTitle) 
                            || (MyCol == Settings.UserSettings.ColumnTextHeightHeader) 
                            || (MyCol == Settings.UserSettings.ColumnTextHeightData))
                        {
                            e.Entry = e.Entry;
                            Civil3DApiCalling.OldCellValue = e.Entry;
                        }
                        else
                        {
                            e.Cancel = true;
                            Civil3DApiCalling.OldCellValue = e.Entry;
                        }
                    }
                    else
                    {
                        // Name header clicked
                        e.Cancel = true;
                        SortColumn = WbvSheet.ActiveWorksheet.Cells[CurrentCell.WorkbookSet.GetAddress(MyRow, MyCol)].Value.ToString();
                        this.BindSpreadsheetGearworksheetMV(WbvSheet);
                        SortColumn = "";
                    }
                }
                else
                {
                    // Any other style type may edit only Name, Description and CreatedBy.
                    if (MyRow != 0)
                    {
                        if ((MyCol == Settings.UserSettings.ColumnName) 
                            || (MyCol == Settings.UserSettings.ColumnDescription) 
                            || (MyCol == Settings.UserSettings.ColumnCreatedBy))
                        {
                            e.Entry = e.Entry;
                            Civil3DApiCalling.OldCellValue = e.Entry;
                        }
                        else
                        {
                            e.Cancel = true;
                            Civil3DApiCalling.OldCellValue = e.Entry;
                        }
                    }
                    else
                    {
                        // Name header clicked
                        e.Cancel = true;
                        SortColumn = WbvSheet.ActiveWorksheet.Cells[CurrentCell.WorkbookSet.GetAddress(MyRow, MyCol)].Value.ToString();
                        this.BindSpreadsheetGearworksheetMV(WbvSheet);
                        SortColumn = "";
                    }
                }
            }
        }

        /// <summary>
        /// Commits a finished edit into AllStyleListDataTable while holding the workbook view lock.
        /// The lock is released in the finally block, even if the DataTable update throws. After
        /// that, an undo/redo copy is taken whether or not anything changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WbvSheetCellEndEdit(
            object sender,
            CellEndEditEventArgs e,
            WorkbookView WbvSheet)
        {
            WbvSheet.GetLock();
            try
            {
                var CurrentCell = WbvSheet.ActiveCell;
                // see if it is a data entry cell
                if (CurrentCell.Interior.Color == Color.FromArgb(235, 235, 235))
                {
                    //ignore it
                }
                else
                {
                    // we are only interested in user actually making changes to the data
                    var MyRow = CurrentCell.Row;
                    var MyCol = CurrentCell.Column;
                    // Compares against the value that WbvSheetCellBeginEdit stored, so re-entering
                    // the same text leaves both the formatting and the DataTable untouched.
                    if (Civil3DApiCalling.OldCellValue != e.Entry)
                    {
                        IFont myFont = WbvSheet.ActiveWorksheet.Cells[CurrentCell.WorkbookSet.GetAddress(MyRow, MyCol)].Font;
                        //We highlight that this changed hasn't been processed
                        myFont.Italic = true;
                        myFont.Color = Color.FromArgb(255, 0, 0);
                        // Sheet column 29 holds the style handle. The handle is spliced into a
                        // DataTable.Select filter to locate the row behind this sheet row.
                        IRange StyleHandle = WbvSheet.ActiveWorksheet.Cells[CurrentCell.WorkbookSet.GetAddress(MyRow, 29)];
                        DataTable saveASD = AllStyleListDataTable;
                        string query = MyConstants.MyCivPointStyleColHandleField_30 + StyleHandle.Value?.ToString() + MyConstants.RestOfStatement;
                        DataRow[] AllMatches = saveASD.Select(query);
                        // The code relies on at least one match and updates only the first. Column
                        // 31 accumulates a change log: each edit appends the separator and the
                        // sheet column index. For example, an edit in sheet column 2 appends the
                        // separator followed by "2".
                        AllMatches[0][31] = AllMatches[0][31]?.ToString() + MyConstants.OldKeyValueSeperator_NotProcessed + MyCol.ToString();
                        // DataTable columns are offset by one from sheet columns, so sheet column
                        // 2 is written to DataTable column 3.
                        AllMatches[0][(MyCol + 1)] = e.Entry;
                        // AcceptChanges commits the edit as the row's current value, so the table
                        // carries no pending row state.
                        saveASD.AcceptChanges();
                        AllStyleListDataTable = saveASD;
                    }
                }
            }
            finally
            {
                WbvSheet.ReleaseLock();
            }
            // Runs after the lock is released, and on every call, including ignored grey cells and
            // unchanged entries.
            this.CopyDataTableRedoUndo(AllStyleListDataTable);
            return;
        }

        /// <summary>
        /// Catches single-cell changes to list-validated (drop-down) cells and applies the same
        /// DataTable update as WbvSheetCellEndEdit. The difference is that this handler refreshes
        /// OldCellValue itself and takes its own undo/redo copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WbvSheetRangeChanged(
            object sender,
            RangeChangedEventArgs e,
            WorkbookView WbvSheet)
        {
            // Multi-cell changes such as pastes or fills are ignored entirely.
            if (e.Range.CellCount == 1)
            {
                var currentRange = e.Range;
                // see if it is a data entry cell
                if (currentRange.Interior.Color == Color.FromArgb(235, 235, 235))
                {
                    //ignore it
                }
                else
                {
                    //we could have clicked on a combobox in fact we probably have
                    bool b = currentRange.HasValidation;
                    // Only list validation qualifies. Cells with any other validation type fall
                    // through without an update.
                    if ((b) && (e.Range.Validation.Type == ValidationType.List))
                    {
                        //we have a list validation i.e. a combo so lets flag it
                        IFont myFont = currentRange.Font;
                        // Row and column come from the active cell rather than from e.Range. The
                        // handle lookup and the column index therefore follow the selection.
                        var CurrentCell = WbvSheet.ActiveCell;

                        var MyRow = CurrentCell.Row;
                        var MyCol = CurrentCell.Column;
                        Trace.WriteLine("Range changed with list" + MyCol.ToString());

                        // Column 0 is excluded, so a drop-down there never updates the DataTable.
                        if (MyCol > 0)
                            if (Civil3DApiCalling.OldCellValue != e.Range.Entry)
                            {
                                myFont.Italic = true;
                                myFont.Color = Color.FromArgb(255, 0, 0);
                                IRange StyleHandle = WbvSheet.ActiveWorksheet.Cells[CurrentCell.WorkbookSet.GetAddress(MyRow, 29)];
                                DataTable saveASD = AllStyleListDataTable;
                                string query = MyConstants.MyCivPointStyleColHandleField_30 + StyleHandle.Value?.ToString() + MyConstants.RestOfStatement;
                                DataRow[] AllMatches = saveASD.Select(query);

                                // Here the value is written before the change log is appended, the
                                // reverse of the order in WbvSheetCellEndEdit. The two writes
                                // touch different columns, so the result is the same.
                                AllMatches[0][(MyCol + 1)] = e.Range.Entry;
                                AllMatches[0][31] = AllMatches[0][31]?.ToString() + MyConstants.OldKeyValueSeperator_NotProcessed + MyCol.ToString();
                                saveASD.AcceptChanges();
                                AllStyleListDataTable = saveASD;
                                this.CopyDataTableRedoUndo(AllStyleListDataTable);
                                // Storing the new entry means that a repeated change event
                                // carrying the same value is not logged a second time.
                                Civil3DApiCalling.OldCellValue = e.Range.Entry;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the 28 configured column titles into fixed cells, then styles CellLastAddress.
        /// Settings.UserSettings.ColumnOrder must hold at least 28 entries, because indices 0 to 27
        /// are read in order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void LockSpreadsheetget(WorkbookView WbvSheet)
        {
            // Each ColumnOrder index maps to its own constant cell address, so reordering the
            // settings list changes which title lands in which cell.
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellName_1_24].Value = Settings.UserSettings.ColumnOrder[0];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellHandle_2_24].Value = Settings.UserSettings.ColumnOrder[1];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellDescription_3_24].Value = Settings.UserSettings.ColumnOrder[2];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellRName_4_24].Value = Settings.UserSettings.ColumnOrder[3];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellRHandle_5_24].Value = Settings.UserSettings.ColumnOrder[4];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellType_6_24].Value = Settings.UserSettings.ColumnOrder[5];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellRBase_7_24].Value = Settings.UserSettings.ColumnOrder[6];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellPName_8_24].Value = Settings.UserSettings.ColumnOrder[7];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellPHandle_9_24].Value = Settings.UserSettings.ColumnOrder[8];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellPBase_10_24].Value = Settings.UserSettings.ColumnOrder[9];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellRDepth_11_24].Value = Settings.UserSettings.ColumnOrder[10];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellPDepth_12_24].Value = Settings.UserSettings.ColumnOrder[11];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellDepth_13_24].Value = Settings.UserSettings.ColumnOrder[12];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellCreatedBy_14_24].Value = Settings.UserSettings.ColumnOrder[13];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellDateModified_15_24].Value = Settings.UserSettings.ColumnOrder[14];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellReadabilityBias_16_24].Value = Settings.UserSettings.ColumnOrder[15];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellTextHeightTitle_17_24].Value = Settings.UserSettings.ColumnOrder[16];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellTextHeightHeader_18_24].Value = Settings.UserSettings.ColumnOrder[17];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellTextHeightData_19_24].Value = Settings.UserSettings.ColumnOrder[18];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellAppliedStatus_20_24].Value = Settings.UserSettings.ColumnOrder[19];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellAppliedBy_21_24].Value = Settings.UserSettings.ColumnOrder[20];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellWarnings_22_24].Value = Settings.UserSettings.ColumnOrder[21];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellIsMissing_23_24].Value = Settings.UserSettings.ColumnOrder[22];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellStyleType_24_24].Value = Settings.UserSettings.ColumnOrder[23];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellRelatedStyles_25_24].Value = Settings.UserSettings.ColumnOrder[24];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellStyleHandle_26_24].Value = Settings.UserSettings.ColumnOrder[25];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellStyleName_27_24].Value = Settings.UserSettings.ColumnOrder[26];
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellLocation_28_24].Value = Settings.UserSettings.ColumnOrder[27];

            // The grey 235,235,235 fill set here is the colour that both edit handlers test for
            // before skipping a cell. The black, non-italic font clears the red italic mark that
            // unprocessed changes receive.
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellLastAddress].Interior.Color = Color.FromArgb(235, 235, 235);
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellLastAddress].Cells.Font.Color = SpreadsheetGear.Colors.Black;
            WbvSheet.ActiveWorksheet.Cells[MyConstants.CellLastAddress].Cells.Font.Italic = false;
        }
    }
}
