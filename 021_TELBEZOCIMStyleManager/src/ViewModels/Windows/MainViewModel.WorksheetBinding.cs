/*
 * Loads the style rows of AllStyleListDataTable into a SpreadsheetGear WorkbookView and turns that
 * sheet into an editing grid. BindSpreadsheetGearworksheetMV first calls
 * BindDatainspreadsheetgear, which reorders, filters, searches and sorts the table through chained
 * DataViews; SearchText and EscapeFilterValue build the LIKE filter for that step. The resulting
 * table is copied to A1 with its caption row. Dropdown validations and white fill then mark the
 * editable cells of each row type, the cells named in each row's edit and highlight columns are
 * recolored, and fixed helper columns are hidden. The _firstTime counter links the first binding
 * to a one-time copy of the data and an undo/redo baseline, so the table must be built before that
 * counter is checked.
 */
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Windows.Controls;
using TELBEZO.C3D.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.CIM.StyleManager.Settings;
using System.Text;
using DataTable = System.Data.DataTable;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        #region Public Properties

        /// <summary>
        /// Get and Set the IsEnabled for the button Export
        /// </summary>
        public bool IsExportButtonEnabled
        {
            get { return _isExportButtonEnabled; }

            // The change notification is raised on every assignment, even when the value is
            // unchanged, so the bound Export button is re-evaluated each time.
            set
            {
                _isExportButtonEnabled = value;
                RaisePropertyChanged("IsExportButtonEnabled");
            }
        }

        /// <summary>
        /// Gets or sets the CmbSheetStyles.
        /// </summary>
        public string CmbSheetStyles
        {
            get { return _cmbSheetStyles; }
            // Unlike its neighbors, this setter raises no PropertyChanged, so a bound control does
            // not see values assigned from code.
            set { _cmbSheetStyles = value; }
        }

        /// <summary>
        /// Gets or sets the TxtStartCellStyles.
        /// </summary>
        public string TxtStartCellStyles
        {
            get { return _txtStartCellStyles; }
            set
            {
                // Notification fires only when the text really changes; assigning the same start
                // cell again is silent.
                if (_txtStartCellStyles != value)
                {
                    _txtStartCellStyles = value;
                    RaisePropertyChanged("TxtStartCellStyles");
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Bind Spreadsheet Gear sheet 
        /// </summary>
        /// <param name="WbvSheet">Specify the WbvSheet</param>
        public void BindSpreadsheetGearworksheetMV(WorkbookView WbvSheet)
        {
            // The table is built, filtered and sorted before anything on the sheet is touched; on
            // the first call this also moves _firstTime from 0 to 1, which the undo/redo check
            // near the end of this method depends on.
            DataTable dt2 = BindDatainspreadsheetgear();
            Trace.WriteLine(dt2.Rows.Count);
            if (dt2 != null)
            {
                // Each block of reads and writes on the workbook view below is bracketed by
                // GetLock and ReleaseLock, so the view's workbook set stays locked while it is
                // changed from code.
                WbvSheet.GetLock();
                IRange cells = WbvSheet.ActiveWorksheet.Cells["A1"];
                IWorkbookWindowInfo workbookInfo = WbvSheet.ActiveWorkbookWindowInfo;
                IWorksheet sheet = WbvSheet.ActiveWorksheet;
                // SetDataFlags.None writes the column captions as row 1 and the data from row 2,
                // which is why data row index i is later addressed as row i + 2.
                cells.CopyFromDataTable(dt2, SetDataFlags.None);
                // GetAddress takes zero-based row and column numbers, like Cells[row, col] here,
                // and returns an A1-style address; because of the caption row, zero-based row
                // Rows.Count is the last data row. For 3 data rows and 5 columns the call is
                // GetAddress(3, 5), and that cell is the corner of the formatted block starting at
                // A1.
                string LastColumn = cells.WorkbookSet.GetAddress(dt2.Rows.Count, dt2.Columns.Count);
                string master_LastColumn = cells.WorkbookSet.GetAddress(dt2.Rows.Count, dt2.Columns.Count - 11);
                IRange cells2007 = WbvSheet.ActiveWorksheet.Cells["A1:" + LastColumn];
                // The whole block is first reset to gray with black, non-italic text; the steps
                // below whiten the editable cells and mark edited cells red and italic.
                cells2007.Font.Italic = false;
                cells2007.Interior.Color = SpreadsheetGear.Color.FromArgb(235, 235, 235);
                cells2007.Borders.Color = Colors.LightGray;
                cells2007.Font.Color = Colors.Black;
                // EntireColumn colors the whole column, caption included, so each caption cell at
                // row 0 is set back to gray afterwards and only the data part of Name, Description
                // and Created By stays white.
                if(dt2.Rows.Count >= 1)
                {
                    string ColumnName = cells.WorkbookSet.GetAddress(dt2.Rows.Count, UserSettings.ColumnName);
                    WbvSheet.ActiveWorksheet.Cells[2, UserSettings.ColumnName].EntireColumn.Interior.Color = Colors.White;
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName].Interior.Color = SpreadsheetGear.Color.FromArgb(235, 235, 235);
                    string ColumnDesc = cells.WorkbookSet.GetAddress(dt2.Rows.Count, UserSettings.ColumnDescription);
                    WbvSheet.ActiveWorksheet.Cells[2, UserSettings.ColumnDescription].EntireColumn.Interior.Color = Colors.White;
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription].Interior.Color = SpreadsheetGear.Color.FromArgb(235, 235, 235);
                    string ColumnCreatedby = cells.WorkbookSet.GetAddress(dt2.Rows.Count, UserSettings.ColumnCreatedBy);
                    WbvSheet.ActiveWorksheet.Cells[2, UserSettings.ColumnCreatedBy].EntireColumn.Interior.Color = Colors.White;
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy].Interior.Color = SpreadsheetGear.Color.FromArgb(235, 235, 235);
                }
                
                // Hiding headings and freezing one split row keeps the caption row in view while
                // scrolling; DisplayReference limits the displayed area to A1 through the computed
                // corner and labels it Data.
                WbvSheet.ActiveWorksheetWindowInfo.DisplayHeadings = false;
                WbvSheet.ActiveWorksheetWindowInfo.SplitRows = 1;
                workbookInfo.DisplayWorkbookTabs = false;
                WbvSheet.ActiveWorksheetWindowInfo.FreezePanes = true;
                WbvSheet.ActiveWorksheet.UsedRange.Columns.AutoFit();
                WbvSheet.DisplayReference = "A1:" + LastColumn;
                WbvSheet.DisplayReferenceName = "Data";
                IWorkbook workbook = WbvSheet.ActiveWorkbook;
                WbvSheet.ReleaseLock();
            }
            if (dt2 != null)
            {
                // The same table is written to A1 again, and the frozen caption row, hidden tabs
                // and autofit are applied again; DisplayReference is not set in this block.
                WbvSheet.GetLock();
                IRange cells = WbvSheet.ActiveWorksheet.Cells["A1"];
                IWorkbookWindowInfo workbookInfo = WbvSheet.ActiveWorkbookWindowInfo;
                IWorksheet sheet = WbvSheet.ActiveWorksheet;
                cells.CopyFromDataTable(dt2, SetDataFlags.None);
                WbvSheet.ActiveWorksheetWindowInfo.DisplayHeadings = false;
                WbvSheet.ActiveWorksheetWindowInfo.SplitRows = 1;

                workbookInfo.DisplayWorkbookTabs = false;
                WbvSheet.ActiveWorksheetWindowInfo.FreezePanes = true;
                WbvSheet.ActiveWorksheet.UsedRange.Columns.AutoFit();
                IWorkbook workbook = WbvSheet.ActiveWorkbook;
                WbvSheet.ReleaseLock();
            }
            // Validation and coloring run only when the filtered table has rows; the count is kept
            // in DataTableRowCount and bounds the row loop below.
            if (dt2.Rows.Count > 0)
            {
             
                DataTableRowCount = dt2.Rows.Count;
                WbvSheet.GetLock();
                try
                {
                    // Validation is removed from each editable column as a whole first, because
                    // row positions change between bindings and a list left over from the previous
                    // layout would sit on the wrong rows.
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnTextStyle].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnLabelVisibility].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnLayer].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnOrientationReference].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnForcedInsertion].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnForceInsideCurve].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnPlanReadable].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnReadabilityBias].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnFlipAnchorsWithText].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnWrapText].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnMaintainViewOrientation].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnRepeatTitleInSplitTables].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnRepeatColumnHeadersInSplitTables].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnTransposeTable].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnTextHeightTitle].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnTextHeightHeader].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnTextHeightData].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnTextStyleTitle].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnTextStyleHeader].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnTextStyleData].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnSortData].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnSortColumn].EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnSortOrder].EntireColumn.Validation.Delete();

                    // Both address lists start empty on each binding and collect cells by row
                    // type, so that one multi-area range per type can be formatted and validated
                    // in a single call.
                    cellLabelvalue = "";
                    cellTablevalue = "";
                    for (int index = 0; index < DataTableRowCount; index++)
                    {
                        // Rows whose type id is 2 add their cell in the text style column, and
                        // rows with id 3 add their cell in the wrap text column; rows with any
                        // other id get no dropdowns. For type 2 rows at index 0 and 3 and a text
                        // style column lettered L, the list becomes L2,L5.
                        if (dt2.Rows[index][UserSettings.ColumnTypeDataId].ToString() == "2")
                        {
                            if (cellLabelvalue == "")
                            {
                                cellLabelvalue = excelColumnLetterReference[UserSettings.ColumnTextStyle] + (index + 2);
                            }

                            else
                            {
                                cellLabelvalue = cellLabelvalue + "," + excelColumnLetterReference[UserSettings.ColumnTextStyle] + (index + 2);
                            }
                        }
                        else if (dt2.Rows[index][UserSettings.ColumnTypeDataId].ToString() == "3")
                        {
                            if (cellTablevalue == "")
                            {
                                cellTablevalue = excelColumnLetterReference[UserSettings.ColumnWrapText] + (index + 2);
                            }
                            else
                            {
                                cellTablevalue = cellTablevalue + "," + excelColumnLetterReference[UserSettings.ColumnWrapText] + (index + 2);
                            }
                        } 
                    }
                    
                    if (cellLabelvalue != "")
                    {
                        IRange cells = WbvSheet.ActiveWorksheet.Cells[cellLabelvalue];
                        cells.Interior.Color = Colors.White;
                        // Replacing the column letter reuses the same rows in another column: with
                        // L2,L5 and a visibility column lettered M, the result is M2,M5.
                        IRange cell = WbvSheet.ActiveWorksheet.Cells[cellLabelvalue.Replace(excelColumnLetterReference[UserSettings.ColumnTextStyle], excelColumnLetterReference[UserSettings.ColumnLabelVisibility])];
                        // CreateList puts a TRUE/FALSE dropdown on every listed row at once.
                        this.CreateList(cell, "TRUE,FALSE");
                        cell.Interior.Color = Colors.White;
                        IRange cell2 = WbvSheet.ActiveWorksheet.Cells[cellLabelvalue.Replace(excelColumnLetterReference[UserSettings.ColumnTextStyle], excelColumnLetterReference[UserSettings.ColumnLayer])];
                        cell2.Interior.Color = Colors.White;
                        IRange cell3 = WbvSheet.ActiveWorksheet.Cells[cellLabelvalue.Replace(excelColumnLetterReference[UserSettings.ColumnTextStyle], excelColumnLetterReference[UserSettings.ColumnPlanReadable])];
                        this.CreateList(cell3, "TRUE,FALSE");
                        cell3.Interior.Color = Colors.White;
                        WbvSheet.ActiveWorksheet.Cells[cellLabelvalue.Replace(excelColumnLetterReference[UserSettings.ColumnTextStyle], excelColumnLetterReference[UserSettings.ColumnReadabilityBias])].Interior.Color = Colors.White;
                        IRange cell4 = WbvSheet.ActiveWorksheet.Cells[cellLabelvalue.Replace(excelColumnLetterReference[UserSettings.ColumnTextStyle], excelColumnLetterReference[UserSettings.ColumnFlipAnchorsWithText])];
                        this.CreateList(cell4, "TRUE,FALSE");
                        cell4.Interior.Color = Colors.White;
                        // Layer names are written down column BB from BB1 as the source of the
                        // layer dropdown. A name that starts with a digit gets a leading
                        // apostrophe, and that change is stored back into the shared LayersList,
                        // so on the next binding the name starts with the apostrophe and is not
                        // prefixed again.
                        for (int i = 0; i < Civil3DApiCalling.LayersList.Count; i++)
                        {
                            if (char.IsDigit(Civil3DApiCalling.LayersList[i].ToString(), 0))
                            {
                                Civil3DApiCalling.LayersList[i] = "'" + Civil3DApiCalling.LayersList[i];
                            }
                            WbvSheet.ActiveWorksheet.Cells["BB" + (i + 1)].Value = Civil3DApiCalling.LayersList[i];
                        }
                        // The list source covers exactly as many rows as there are layers: 4
                        // layers give =BB$1:BB$4. The Warning style lets a user confirm a value
                        // outside the list instead of having it refused.
                        cell2.Validation.Add(ValidationType.List, ValidationAlertStyle.Warning, ValidationOperator.Between, "=BB$1:BB$" + Civil3DApiCalling.LayersList.Count, null);

                        // Text style names go down column CC, and the text style cells of label
                        // rows get a dropdown over that range.
                        for (int i = 0; i < Civil3DApiCalling.TextStyleList.Count; i++)
                        {
                            WbvSheet.ActiveWorksheet.Cells["CC" + (i + 1)].Value = Civil3DApiCalling.TextStyleList[i];
                        }
                        cells.Validation.Add(ValidationType.List, ValidationAlertStyle.Warning, ValidationOperator.Between, "=CC$1:CC$" + Civil3DApiCalling.TextStyleList.Count, null);
                    }
                    // Table rows get TRUE/FALSE dropdowns on their wrap text cells and on the
                    // orientation, repeat and transpose cells of the same rows.
                    if (cellTablevalue != "")
                    {
                        IRange cell11 = WbvSheet.ActiveWorksheet.Cells[cellTablevalue];
                        this.CreateList(cell11, "TRUE,FALSE");
                        cell11.Interior.Color = Colors.White;
                        IRange cell12 = WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnMaintainViewOrientation])];
                        this.CreateList(cell12, "TRUE,FALSE");
                        cell12.Interior.Color = Colors.White;
                        IRange cell13 = WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnRepeatTitleInSplitTables])];
                        this.CreateList(cell13, "TRUE,FALSE");
                        cell13.Interior.Color = Colors.White;
                        IRange cell14 = WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnRepeatColumnHeadersInSplitTables])];
                        this.CreateList(cell14, "TRUE,FALSE");
                        cell14.Interior.Color = Colors.White;
                        IRange cell15 = WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnTransposeTable])];
                        this.CreateList(cell15, "TRUE,FALSE");
                        cell15.Interior.Color = Colors.White;
                        // The three text height cells are only whitened; no validation is attached
                        // to them here.
                        WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnTextHeightTitle])].Interior.Color = Colors.White;
                        WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnTextHeightHeader])].Interior.Color = Colors.White;
                        WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnTextHeightData])].Interior.Color = Colors.White;

                        // The CC list is written again here, so table rows still have their style
                        // source when there are no label rows; when both row types exist, the same
                        // values are written twice.
                        for (int i = 0; i < Civil3DApiCalling.TextStyleList.Count; i++)
                        {
                            WbvSheet.ActiveWorksheet.Cells["CC" + (i + 1)].Value = Civil3DApiCalling.TextStyleList[i];
                        }
                        // The title, header and data text style cells all use the CC range as
                        // their list.
                        IRange cell16 = WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnTextStyleTitle])];
                        cell16.Validation.Add(ValidationType.List, ValidationAlertStyle.Warning, ValidationOperator.Between, "=CC$1:CC$" + Civil3DApiCalling.TextStyleList.Count, null);
                        cell16.Interior.Color = Colors.White;
                        IRange cell17 = WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnTextStyleHeader])];
                        cell17.Validation.Add(ValidationType.List, ValidationAlertStyle.Warning, ValidationOperator.Between, "=CC$1:CC$" + Civil3DApiCalling.TextStyleList.Count, null);
                        cell17.Interior.Color = Colors.White;
                        IRange cell18 = WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnTextStyleData])];
                        cell18.Validation.Add(ValidationType.List, ValidationAlertStyle.Warning, ValidationOperator.Between, "=CC$1:CC$" + Civil3DApiCalling.TextStyleList.Count, null);
                        cell18.Interior.Color = Colors.White;
                        
                        IRange cell19 = WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnSortData])];
                        this.CreateList(cell19, "TRUE,FALSE");
                        cell19.Interior.Color = Colors.White;
                        IRange cell20 = WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnSortColumn])];
                        // The sort column choices are fixed at 1 to 5, written literally into the
                        // validation, just as the sort order choices below are fixed at Ascending
                        // or Descending.
                        this.CreateList(cell20, "1,2,3,4,5");
                        cell20.Interior.Color = Colors.White;
                        IRange cell21 = WbvSheet.ActiveWorksheet.Cells[cellTablevalue.Replace(excelColumnLetterReference[UserSettings.ColumnWrapText], excelColumnLetterReference[UserSettings.ColumnSortOrder])];
                        this.CreateList(cell21, "Ascending,Descending");
                        cell21.Interior.Color = Colors.White;
                        
                    }
                }
                finally
                {
                    // Releasing the lock in finally keeps the view from staying locked when any of
                    // the validation or cell calls above throws.
                    WbvSheet.ReleaseLock();
                }

                #region Coloring Cell
                // A new lock is taken for the coloring pass, which reads the values that were just
                // written to the sheet.
                WbvSheet.GetLock();
  
                // This is the same corner as LastColumn above, so rng spans the caption row and
                // all data rows, and rng.RowCount is the data row count plus one.
                string temp = WbvSheet.ActiveWorksheet.Cells["A1"].WorkbookSet.GetAddress(dt2.Rows.Count, dt2.Columns.Count);
                Trace.WriteLine(temp);
                IRange rng = WbvSheet.ActiveWorksheet.Cells["A1:" + temp];
                // Rows start at zero-based 1, which skips the caption row. Each row's edit column
                // holds a comma-separated list of column names. Each trimmed, non-empty name is
                // mapped to its position in ColumnOrder, and that cell of the same row is set to
                // italic red; a value of "Name, Description" marks two cells. The lookup works
                // because BindDatainspreadsheetgear projects the table in ColumnOrder order, so a
                // name's index there is its sheet column.
                for (int rowCount = 1; rowCount < rng.RowCount + 1; rowCount++)
                {
                    Trace.WriteLine(rng.RowCount);
                    IRange c = WbvSheet.ActiveWorksheet.Cells[rng.WorkbookSet.GetAddress(rowCount, UserSettings.ColumnEditName)];
                    if (c != null)
                    {
                        Trace.WriteLine(c.Value);
                        if (c.Value != null)
                        {
                            string[] values = c.Value.ToString().Split(',');
                            Trace.WriteLine(values.Length);
                            for (int count = 0; count < values.Length; count++)
                            {
                                Trace.WriteLine(values[count].Trim());
                                string colName = values[count].Trim();
                                if (colName != "")
                                {
                                    int colNum = UserSettings.ColumnOrder.IndexOf(colName);
                                    IFont font = WbvSheet.ActiveWorksheet.Cells[rng.WorkbookSet.GetAddress(rowCount, colNum)].Font;
                                    font.Italic = true;
                                    font.Color = SpreadsheetGear.Color.FromArgb(255, 0, 0);
                                }
                            }

                        }
                    }
                }
                // The second pass reads the highlight column in the same way, but fills the named
                // cells yellow instead of changing their font.
                for (int rowCount = 1; rowCount < rng.RowCount + 1; rowCount++)
                {
                    Trace.WriteLine(rng.RowCount);
                    IRange c = WbvSheet.ActiveWorksheet.Cells[rng.WorkbookSet.GetAddress(rowCount, UserSettings.ColumnHighlightId)];
                    if (c != null)
                    {
                        Trace.WriteLine(c.Value);
                        if (c.Value != null)
                        {
                            string[] values = c.Value.ToString().Split(',');
                            Trace.WriteLine(values.Length);
                            for (int count = 0; count < values.Length; count++)
                            {
                                Trace.WriteLine(values[count].Trim());
                                string colName = values[count].Trim();
                                if (colName != "")
                                {
                                    int colNum = UserSettings.ColumnOrder.IndexOf(colName);
                                    IRange cell = WbvSheet.ActiveWorksheet.Cells[rng.WorkbookSet.GetAddress(rowCount, colNum)];
                                    IFont font = cell.Font;
                                    
                                    cell.Interior.Color = Color.FromArgb(247, 255, 0);
                                }
                            }

                        }
                    }
                }
                #endregion

                WbvSheet.ReleaseLock();
            }
            // _firstTime is 1 only right after the first BindDatainspreadsheetgear call, so the
            // undo/redo baseline is copied once; setting it to 2 stops both this copy and the
            // first-call copy in BindDatainspreadsheetgear from running again.
            if(_firstTime == 1)
            {
                CopyFirstDataTableRedoUndo(AllStyleListDataTable);
                _firstTime = 2;
            }
            WbvSheet.GetLock();
            // The visibility of the Type and Date Modified columns follows the user settings on
            // every binding, while columns AC through AL are hidden unconditionally.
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
            // A range saved on the main window is activated and then cleared, so it is restored
            // once after this rebinding and not on later ones.
            if (MainWindow.SelectedContextRange != null)
            {
                MainWindow.SelectedContextRange.Activate();
                MainWindow.SelectedContextRange = null;
            }
            WbvSheet.ReleaseLock();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the BindData.
        /// </summary>
        /// <returns> Returns the DataTable </returns>
        private DataTable BindDatainspreadsheetgear()
        {
            // The columns of the shared source table are reordered in place, through ref, before
            // filtering, so the projection below and the column index lookups in the coloring pass
            // follow ColumnOrder.
            ReorderTableColumns(ref AllStyleListDataTable, UserSettings.ColumnOrder.ToArray());
            DataTable dt1 = AllStyleListDataTable;
            // Only on the very first binding is the working table replaced by the result of
            // CopyDataTableNull; _firstTime then moves to 1, so the caller records its undo/redo
            // baseline.
            if (_firstTime == 0)
            {
                dt1 = CopyDataTableNull(dt1);
                _firstTime = 1;
            }
            Trace.WriteLine(dt1.Rows.Count);
            
            DataView dv = new DataView(dt1);
            // CategoryNameList is used as a complete row filter expression. Each filter step is
            // materialized with ToTable and wrapped in a new DataView, so the search filter
            // narrows the category result instead of replacing it.
            if (CategoryNameList != null && CategoryNameList != "")
            {
                dv.RowFilter = CategoryNameList;
                dv = new DataView(dv.ToTable());

                if (TxtSearchStyles != null && TxtSearchStyles.Length >= 1)
                {
                    dv.RowFilter = SearchText(TxtSearchStyles);
                }
                dv = new DataView(dv.ToTable());
            }
            else
            {
                // With no category selection, only rows whose CategoryName is the text NULL pass.
                dv.RowFilter = "CategoryName = 'NULL'";
                dv = new DataView(dv.ToTable());
            }

            // The result is projected to exactly the ColumnOrder columns, in that order; false
            // keeps duplicate rows.
            dt1 = dv.ToTable(false, UserSettings.ColumnOrder.ToArray());
            string filter = "";
            // When the object option is off, only label and table style rows remain. filter is
            // emptied afterwards so that the exclusion list below starts empty.
            if (!StyleObjectChecked)
            {
                filter = "'Label Styles','Table Styles'";
            }
            if (filter != "")
            {
                dv = new DataView(dt1) { RowFilter = " CategoryFilter in (" + filter + ")" };
                dt1 = dv.ToTable();
                filter = "";
            }

            // Each unchecked kind adds a comma and its quoted name, and Substring(1) drops the
            // first comma. With both kinds unchecked, ",'Table Styles','Label Styles'" becomes
            // "'Table Styles','Label Styles'", and with the object option also off, no rows are
            // left.
            if (!StyleTableChecked)
            {
                filter = ",'Table Styles'";
            }
            if (!StyleLabelChecked)
            {
                filter = filter + ",'Label Styles'";
            }
            if (filter != "")
            {
                dv = new DataView(dt1) { RowFilter = " CategoryFilter not in (" + filter.Substring(1, filter.Length - 1) + ")" };
                dt1 = dv.ToTable();
            }

            // The alphabetical category setting sorts by Type and then by Date Modified; a user
            // column sort below is applied to that result.
            if (UserSettings.Default.SortCategory == CategorySortOrder.Alphabetically.ToString())
            {
                dv = new DataView(dt1) { Sort = "[Type] asc, [Date Modified] asc" };
                dt1 = dv.ToTable();
            }
            // Sort is appended directly to the column name, so it must begin with a space. The
            // direction flips after every sort: " asc" sorts ascending and leaves " desc" for the
            // next call. Any rebinding with a SortColumn set therefore reverses the order again.
            if (SortColumn != "")
            {
                dv = new DataView(dt1) { Sort = SortColumn + Sort };
                dt1 = dv.ToTable();
                if (Sort.Trim() == "asc")
                    Sort = " desc";
                else
                    Sort = " asc";
            }
            return dt1;
        }

        /// <summary>
        /// Search text
        /// </summary>
        /// <param name="searchKeyword">Specify the searchKeyword</param>
        /// <returns>Returns the filter</returns>
        private string SearchText(string searchKeyword)
        {
            string filter;

            // A leading minus switches to an exclusion search. Replace removes every minus in the
            // keyword, not only the first, so -a-b searches for ab.
            if (TxtSearchStyles.Substring(0, 1).ToString() == "-")
            {
                searchKeyword = EscapeFilterValue(searchKeyword.Replace("-", ""));
                // The negated tests are joined with And, so a row is dropped when any one of the
                // listed columns contains the keyword.
                filter = "Name NOT like '%" + searchKeyword + "%' And Description NOT like '%" + searchKeyword + "%' And Type NOT like '%" + searchKeyword + "%' And [Created By] NOT like '%" + searchKeyword + "%' And [Date Modified] NOT like '%" + searchKeyword + "%'";
            }
            else
            {
                // In the include search, a row matches when any one of the five columns contains
                // the escaped text; the text is read from TxtSearchStyles directly, not from the
                // parameter.
                string keyword = EscapeFilterValue(TxtSearchStyles);
                filter = "Name like '%" + keyword + "%' Or Description like '%" + keyword + "%' Or Type like '%" + keyword + "%' Or [Created By] like '%" + keyword + "%' Or [Date Modified] like '%" + keyword + "%'";
            }
            return filter;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted like pattern of a row filter
        /// </summary>
        /// <param name="value">Specify the value</param>
        /// <returns>Returns the escaped value</returns>
        private static string EscapeFilterValue(string value)
        {
            // Wildcards and brackets are wrapped in brackets so that DataView LIKE treats them as
            // literal characters, and a single quote is doubled so it cannot end the quoted
            // pattern: 50% becomes 50[%] and it's becomes it''s.
            StringBuilder builder = new StringBuilder();
            foreach (char character in value)
            {
                if (character == '*' || character == '%' || character == '[' || character == ']')
                    builder.Append('[').Append(character).Append(']');
                else if (character == '\'')
                    builder.Append("''");
                else
                    builder.Append(character);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Create List
        /// </summary>
        /// <param name="cell">Specify the cell</param>
        /// <param name="list">Specify the list</param>
        private void CreateList(IRange cell, string list)
        {
            // The comma-separated list text itself is the source of the dropdown; the Warning
            // style lets a user confirm a value outside the list instead of having it refused.
            cell.Validation.Add(ValidationType.List, ValidationAlertStyle.Warning, ValidationOperator.Between, list, null);
        }

        /// <summary>
        /// WholeNumber
        /// </summary>
        /// <param name="cell">Specify the cell</param>
        private void WholeNumber(IRange cell)
        {
            // Adds a Stop-style custom validation whose formula is the text 0.
            cell.Validation.Add(ValidationType.Custom, ValidationAlertStyle.Stop, ValidationOperator.Greater, "0", null);
        }

        /// <summary>
        /// BetweenNumber
        /// </summary>
        /// <param name="cell">Specify the cell</param>
        private void BetweenNumber(IRange cell)
        {
            // Decimal validation allows values from 0 through 360 inclusive; the Stop style
            // refuses any other entry.
            cell.Validation.Add(ValidationType.Decimal, ValidationAlertStyle.Stop, ValidationOperator.Between, "0", "360");
        }
        #endregion

        /// <summary>
        /// Used to Initialize the Add-In Shared Infrastructure
        /// </summary>
        internal void Initialize() { InitializeAndAcquireLicense(); InitializeAnalytics(); }
    }
}
