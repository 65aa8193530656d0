/*
 * Exports the current style table to an Excel workbook through SpreadsheetGear, and handles
 * closing the window and discarding edits for the partial MainViewModel. The export repeats the
 * grid's category filter, search filter, column order and sort, and writes the rows into an
 * existing or newly added sheet. It then adds list validations to the cells of rows whose id
 * column equals one of two values. CloseWindow and MethodTrashWindow both ask the user before
 * changing state. Closing clears the shared static tables and counters through CheckRedoUndoFlag,
 * while trashing reloads all styles from Civil3DApiCalling and reseeds the undo history through
 * CallInitialMethodformain.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Windows;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Models;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared;
using SpreadsheetGear;
using SpreadsheetGear.Data;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    using Resources = TELBEZO.CIM.StyleManager.Languages.Resources;

    public partial class MainViewModel : CivilMainViewModelBase
    {
        #region Commands

        /// <summary>
        /// Export command: any exception from filtering, opening, writing or saving is caught at
        /// the end and shown through the add-in's exception handler with the export-read message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MethodExportToExcelCommmand(object a)
        {
            try
            {
                // These four inputs must all be non-empty; if any is null or "", the command
                // returns without writing anything and without showing a message.
                if (_ExcelExportFilePath == null || _ExcelExportFilePath == ""){return;}
                if (_txtStrartCellStyles == null || _txtStrartCellStyles == ""){return;}
                if (_ExportSheetName == null || _ExportSheetName == ""){return;}
                if (ExportNameSheetName == null || ExportNameSheetName == ""){return;}

                string excelExportFilePath = _ExcelExportFilePath;
                // The workbook is opened by path further down, so a blank workbook is saved at
                // that path first when no file exists yet.
                if (!File.Exists(excelExportFilePath))
                {
                    Factory.GetWorkbook().SaveAs(excelExportFilePath, FileFormat.OpenXMLWorkbook);
                }

                DataTable allStyleListDataTable = AllStyleListDataTable;
                DataView dv = new DataView(allStyleListDataTable);

                // CategoryNameList is applied directly as a DataView RowFilter expression.
                if (CategoryNameList != null && CategoryNameList != "")
                {
                    dv.RowFilter = CategoryNameList;
                    // The category-filtered rows are copied into a new view because the search
                    // filter below assigns RowFilter again, which replaces the earlier filter
                    // rather than combining with it.
                    dv = new DataView(dv.ToTable());
                }

                if (TxtSearchStyles != null && TxtSearchStyles.Length >= 1)
                {
                    // The search RowFilter expression is built from the search text by
                    // TxtSearchStyle_TextChanged.
                    dv.RowFilter = TxtSearchStyle_TextChanged(TxtSearchStyles);
                }

                // Only the columns named in UserSettings.ColumnOrder are kept, in that order, and
                // duplicate rows are kept because distinct is false.
                allStyleListDataTable = dv.ToTable(false, UserSettings.ColumnOrder.ToArray());

                // An empty SortColumn means no sort. Otherwise the sort expression is SortColumn
                // with Sort appended directly after it.
                if (SortColumn != "")
                {
                    DataView dataView = new DataView(allStyleListDataTable);
                    dataView.Sort = SortColumn + Sort;
                    allStyleListDataTable = dataView.ToTable();
                }

                if (allStyleListDataTable != null && ExcelExportFilePath != null && TxtStartCellStyles != null)
                {
                    DataTableRowCount = allStyleListDataTable.Rows.Count;
                    customFormatAddress = "";
                    tableStyleCustomFormatAddress = "";

                    // Row i of the table is addressed as sheet row i + 2, one row below a header
                    // in row 1. For example, if ArrayOfAlphabetString gives "C" for the text style
                    // column, matches at i = 0 and i = 3 build "C2" and then "C2:C5".
                    for (int i = 0; i < DataTableRowCount; i++)
                    {
                        if (allStyleListDataTable.Rows[i][UserSettings.ColumnId].ToString() == "4392")
                        {
                            if (customFormatAddress == "") { customFormatAddress = ArrayOfAlphabetString[UserSettings.ColumnTextStyle] + (i + 2).ToString(); }
                            else { customFormatAddress = customFormatAddress + ":" + ArrayOfAlphabetString[UserSettings.ColumnTextStyle] + (i + 2).ToString(); }
                        }
                        else if (allStyleListDataTable.Rows[i][UserSettings.ColumnId].ToString() == "4398")
                        {
                            if (tableStyleCustomFormatAddress == "") { tableStyleCustomFormatAddress = ArrayOfAlphabetString[UserSettings.ColumnWrapText] + (i + 2).ToString(); }
                            else { tableStyleCustomFormatAddress = tableStyleCustomFormatAddress + ":" + ArrayOfAlphabetString[UserSettings.ColumnWrapText] + (i + 2).ToString(); }
                        }
                    }
                   
                    // A new workbook set opens the file on disk; it is saved and closed again at
                    // the end of the export.
                    IWorkbookSet workbookSet = Factory.GetWorkbookSet();
                    IWorkbook workbook = workbookSet.Workbooks.Open(ExcelExportFilePath);
                    string sheetName = "Sheet1";
                    IWorksheet worksheet = null;
                    var ValidationCheck =  workbook.Sheets.Count;

                    // Writing option 1 reuses an existing sheet named by CmbSheetStyles, falling
                    // back to "Sheet1" when that is empty. Any other option adds a new sheet and
                    // gives it a name not yet present in the file.
                    if (UserSettings.LoadUserSettings().SelectedSheetWritingOption == 1)
                    {
                        if (CmbSheetStyles != "") { sheetName = CmbSheetStyles; }
                        worksheet = workbook.Worksheets[sheetName];
                    }
                    else
                    {
                        worksheet = workbook.Worksheets.Add();
                        sheetName = ExportNameSheetName;
                        string sheetName1 = ExportNameSheetName;

                        // Each pass re-reads the sheet names saved in the file and renames on a
                        // clash, stopping when no name matches. Example: with "Styles" and
                        // "Styles(1)" present, pass one gives "Styles(1)", pass two gives
                        // "Styles(2)", and pass three finds no clash and stops.
                        int si = 1;
                        while (!string.IsNullOrEmpty(ExcelExportFilePath))
                        {
                            IEnumerable<string> worksheets = GetWorksheetNames(ExcelExportFilePath);
                            if (worksheets == null || worksheets.Count() <= 0)
                            {
                                break;
                            }
                            bool nameExists = false;
                            foreach (string worksheetName in worksheets)
                            {
                                if (worksheetName == sheetName)
                                {
                                    sheetName = sheetName1 + "(" + si + ")";
                                    si = si + 1;
                                    nameExists = true;
                                    break;
                                }
                            }
                            if (!nameExists)
                            {
                                break;
                            }
                        }

                        worksheet.Name = sheetName;
                    }

                    var TxtStartCellStylesExcel = TxtStartCellStyles;
                    // The target sheet's previous contents are removed before pasting, so an
                    // existing sheet holds only this export.
                    worksheet.Cells.Clear();
                    // The paste begins at the user-entered start cell, given as a cell address.
                    IRange PasteSheet = worksheet.Cells[TxtStartCellStylesExcel];

                    // The header row is written only when the include-headers option is checked.
                    if (IncludeHeadersChecked == false)
                    {
                        PasteSheet.CopyFromDataTable(allStyleListDataTable, SetDataFlags.NoColumnHeaders);
                    }
                    else
                    {
                        PasteSheet.CopyFromDataTable(allStyleListDataTable, SetDataFlags.None);
                    }

                    // Each used column is first auto-fitted to its contents and then widened by
                    // 2.5 width units.
                    worksheet.UsedRange.EntireColumn.AutoFit();

                    for (int s = 0; s < worksheet.UsedRange.Columns.ColumnCount; s++)
                    {
                        worksheet.UsedRange.Columns[0, s].EntireColumn.ColumnWidth = worksheet.UsedRange.Columns[0, s].EntireColumn.ColumnWidth + 2.5;
                    }

                    // The id column is hidden. Its position is counted from the paste anchor's
                    // column, not from column A.
                    PasteSheet[0, UserSettings.ColumnId].EntireColumn.Hidden = true;

                    // The other ranges for the same rows are reached by string-replacing the
                    // text-style column letter in the address list. For example, "C2:C5" becomes
                    // "E2:E5" when the target column's letter is "E".
                    if (customFormatAddress != "")
                    {
                        IRange IntermediateLayerValidation = worksheet.Cells[customFormatAddress];

                        IRange LabelvisiblityValidation = worksheet.Cells[customFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnTextStyle], ArrayOfAlphabetString[UserSettings.ColumnLabelVisibility])];
                        AddValidation(LabelvisiblityValidation, Resources.MAIN_TEXT_LABEL_VISIBLITY_MESSAGE);

                        IRange BoundariesValidation = worksheet.Cells[customFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnTextStyle], ArrayOfAlphabetString[UserSettings.ColumnLayer])];
                        IRange PlanReadableValidation = worksheet.Cells[customFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnTextStyle], ArrayOfAlphabetString[UserSettings.ColumnPlanReadable])];
                        AddValidation(PlanReadableValidation, Resources.MAIN_TEXT_LABEL_VISIBLITY_MESSAGE);

                        IRange ReadabilityBiasValidation = worksheet.Cells[customFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnTextStyle], ArrayOfAlphabetString[UserSettings.ColumnReadabilityBias])];
                        ApplyDefaultValidation(ReadabilityBiasValidation);

                        IRange FlipAnchorsTextValidation = worksheet.Cells[customFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnTextStyle], ArrayOfAlphabetString[UserSettings.ColumnFlipAnchorsWithText])];
                        AddValidation(FlipAnchorsTextValidation, Resources.MAIN_TEXT_LABEL_VISIBLITY_MESSAGE);

                        // Entries that begin with a digit are prefixed with two spaces in the
                        // shared BoundaryEntitymodel list itself, and each entry is written to the
                        // cell addressed "Boundaries" followed by its 1-based index.
                        for (int e = 0; e < Civil3DApiCalling.BoundaryEntitymodel.Count; e++)
                        {
                            if (char.IsDigit(Civil3DApiCalling.BoundaryEntitymodel[e].ToString(), 0))
                            {
                                Civil3DApiCalling.BoundaryEntitymodel[e] = "  " + Civil3DApiCalling.BoundaryEntitymodel[e];
                            }

                            worksheet.Cells["Boundaries" + (e + 1).ToString()].Value = Civil3DApiCalling.BoundaryEntitymodel[e];
                        }

                        // The list validation uses the Warning alert style, so Excel warns about a
                        // value outside the list but still lets the user keep it.
                        BoundariesValidation.Validation.Add(SpreadsheetGear.ValidationType.List,
                        SpreadsheetGear.ValidationAlertStyle.Warning,
                        SpreadsheetGear.ValidationOperator.Between,
                        "=Boundaries" + Civil3DApiCalling.BoundaryEntitymodel.Count.ToString(), null);


                        // Each ReadabilityBias entry is written to the cell addressed
                        // "ReadabilityBias" followed by its 1-based index, and that reference also
                        // serves as the list source for the validation below.
                        for (int e = 0; e < Civil3DApiCalling.ReadabilityBias.Count; e++)
                        {
                            worksheet.Cells["ReadabilityBias" + (e + 1).ToString()].Value = Civil3DApiCalling.ReadabilityBias[e];
                        }

                        IntermediateLayerValidation.Validation.Add(SpreadsheetGear.ValidationType.List,
                        SpreadsheetGear.ValidationAlertStyle.Warning,
                        SpreadsheetGear.ValidationOperator.Between,
                        "=ReadabilityBias" + Civil3DApiCalling.ReadabilityBias.Count.ToString(), null);
                    }

                    // Rows with the second id value are handled the same way, with the wrap-text
                    // column letter as the one that gets replaced.
                    if (tableStyleCustomFormatAddress != "")
                    {
                        IRange PlanReadable_Validation = worksheet.Cells[tableStyleCustomFormatAddress];
                        AddValidation(PlanReadable_Validation, Resources.MAIN_TEXT_LABEL_VISIBLITY_MESSAGE);

                        IRange MaintainViewOrientation = worksheet.Cells[tableStyleCustomFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnWrapText], ArrayOfAlphabetString[UserSettings.ColumnMaintainViewOrientation])];
                        AddValidation(MaintainViewOrientation, Resources.MAIN_TEXT_LABEL_VISIBLITY_MESSAGE);

                        IRange RepeatTitleInSplitTables = worksheet.Cells[tableStyleCustomFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnWrapText], ArrayOfAlphabetString[UserSettings.ColumnRepeatTitleInSplitTables])];
                        AddValidation(RepeatTitleInSplitTables, Resources.MAIN_TEXT_LABEL_VISIBLITY_MESSAGE);

                        IRange RepeatColumnHeadersInSplitTables = worksheet.Cells[tableStyleCustomFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnWrapText], ArrayOfAlphabetString[UserSettings.ColumnRepeatColumnHeadersInSplitTables])];
                        AddValidation(RepeatColumnHeadersInSplitTables, Resources.MAIN_TEXT_LABEL_VISIBLITY_MESSAGE);

                        IRange TransposeTable = worksheet.Cells[tableStyleCustomFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnWrapText], ArrayOfAlphabetString[UserSettings.ColumnTransposeTable])];
                        AddValidation(TransposeTable, Resources.MAIN_TEXT_LABEL_VISIBLITY_MESSAGE);

                        // The title, header and data text style columns of these rows all use the
                        // same ReadabilityBias list formula as their validation source.
                        worksheet.Cells[tableStyleCustomFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnWrapText], ArrayOfAlphabetString[UserSettings.ColumnTextStyleTitle])].Validation.Add(SpreadsheetGear.ValidationType.List,
                        SpreadsheetGear.ValidationAlertStyle.Warning,
                        SpreadsheetGear.ValidationOperator.Between,
                        "=ReadabilityBias" + Civil3DApiCalling.ReadabilityBias.Count.ToString(), null);
                        worksheet.Cells[tableStyleCustomFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnWrapText], ArrayOfAlphabetString[UserSettings.ColumnTextStyleHeader])].Validation.Add(SpreadsheetGear.ValidationType.List,
                        SpreadsheetGear.ValidationAlertStyle.Warning,
                        SpreadsheetGear.ValidationOperator.Between,
                        "=ReadabilityBias" + Civil3DApiCalling.ReadabilityBias.Count.ToString(), null);
                        worksheet.Cells[tableStyleCustomFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnWrapText], ArrayOfAlphabetString[UserSettings.ColumnTextStyleData])].Validation.Add(SpreadsheetGear.ValidationType.List,
                        SpreadsheetGear.ValidationAlertStyle.Warning,
                        SpreadsheetGear.ValidationOperator.Between,
                        "=ReadabilityBias" + Civil3DApiCalling.ReadabilityBias.Count.ToString(), null);

                        IRange SortData = worksheet.Cells[tableStyleCustomFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnWrapText], ArrayOfAlphabetString[UserSettings.ColumnSortData])];
                        AddValidation(SortData, Resources.MAIN_TEXT_LABEL_VISIBLITY_MESSAGE);

                        // The sort column and sort order cells get their own validation messages
                        // instead of the shared visibility message.
                        IRange SortColumnValidation = worksheet.Cells[tableStyleCustomFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnWrapText], ArrayOfAlphabetString[UserSettings.ColumnSortColumn])];
                        AddValidation(SortColumnValidation, Resources.MAIN_SORT_COLUMN_MESSAGE);

                        IRange SortOrder = worksheet.Cells[tableStyleCustomFormatAddress.Replace(ArrayOfAlphabetString[UserSettings.ColumnWrapText], ArrayOfAlphabetString[UserSettings.ColumnSortOrder])];
                        AddValidation(SortOrder, Resources.MAIN_SORT_ORDER_MESSAGE);
                    }

                    // The save, the closing of every workbook in the set and the confirmation
                    // message all happen only when the table and both path properties are
                    // non-null.
                    workbook.Save();
                    workbookSet.Workbooks.Close();
                    System.Windows.Forms.MessageBox.Show(Resources.MAIN_EXCEL_EXPORT_MESSAGE, Resources.STYLE_MANGER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }


            catch (Exception ex)
            {
                ((AddIn)Commands.GetMainAddIn()).ExceptionHandler.Show(ex, Resources.EXPORT_STYLE_EXCEL_READ_FILE_MESSAGE, null);
            }
        }

        //Close Windows Actions
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseWindow(object a)
        {
            // When no changes are pending, shared state is reset and the window closes. Close runs
            // only while CloseCheck is 0, and CloseCheck is set back to 0 right after.
            if (RedoUndoCount == 0)
            {
                CheckRedoUndoFlag();

                if (CloseCheck == 0)
                {
                    Close();
                }
                CloseCheck = 0;
            }

            // CheckRedoUndoFlag has already set RedoUndoCount to 0 in the block above, so this
            // block runs only when changes were pending when the method was entered.
            if (RedoUndoCount != 0)
            {
                Civil3DApiCalling.MessageString = Resources.MODIFICATION_CHANGES_ALERT;
                Civil3DApiCalling.ActionEnum = ActionEnum.Close;

                string messageBoxText = Resources.STYLE_MANGER_MESSAGE;
                var button = MessageBoxButtons.YesNo;

                // Yes discards the pending changes by resetting shared state and then closes the
                // window.
                if (System.Windows.Forms.MessageBox.Show(Civil3DApiCalling.MessageString, messageBoxText, button, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    CheckRedoUndoFlag();

                    if (CloseCheck == 0) { Close(); }
                    CloseCheck = 0;

                }
                else                         // If 'No',
                {
                    // No leaves the window open and the edit history unchanged, and it records 1
                    // in CloseCheck.
                    CloseCheck = 1;
                }
            }
        }

        /// <summary>
        /// Because the reset is static, it clears the style tables, sort settings, undo counters
        /// and category check held by every instance. The sort column goes back to "" and Sort back
        /// to "CreatedTime".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CheckRedoUndoFlag()
        {
            AllStyleListDataTable = null;
            CompareStyleListDataTable = null;
            RedoUndoStyleListDataTable = null;
            SortColumn = "";
            Sort = "CreatedTime";
            RedoUndoCount = 0;
            RedoUndosquence = 0;
            CheckCategoryData = "";
        }

        /// <summary>
        /// Trash command: it records the message and the Trash action on Civil3DApiCalling, then
        /// rebuilds everything from the drawing only if the user answers Yes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MethodTrashWindow(object a)
        {
            Civil3DApiCalling.MessageString = Resources.TRASH_BIN_WINDOW_BUTTON_STATUS_MESSAGE;
            Civil3DApiCalling.ActionEnum = ActionEnum.Trash;

            string messageBoxText = Resources.STYLE_MANGER_MESSAGE;
            var button = MessageBoxButtons.YesNo;

            if (System.Windows.Forms.MessageBox.Show(Civil3DApiCalling.MessageString, messageBoxText, button, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CallInitialMethodformain();
            }
        }

        /// <summary>
        /// Reloads the style list and returns the undo or redo state to a fresh start. Each pending
        /// edit is dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CallInitialMethodformain()
        {
            // The shared style list on Civil3DApiCalling is refreshed first, because the new table
            // is built from it.
            Civil3DApiCalling.StyleInfoList_Management = Civil3DApiCalling.GetAllStylesInformation();
            
            // The table is built from a new List copy of the style information and then passed
            // through CopyDatatable.
            AllStyleListDataTable = CopyDatatable(ToDataTable(new List<StyleInfo>(Civil3DApiCalling.StyleInfoList_Management)));
            // Both counters are zeroed before the new table seeds the compare and undo or redo
            // copies, so the history starts from this reloaded state.
            RedoUndoCount = 0;
            RedoUndosquence = 0;
            CopyDataTableNull(AllStyleListDataTable);
            CopyFirstDataTableRedoUndo(AllStyleListDataTable);
            // The backward, forward and trash buttons are disabled, and a PropertyChanged event is
            // raised for each so that bound controls update.
            IsBackwordEnabled = false;
            IsForwordEnabled = false;
            IsTrashEnabled = false;
            RaisePropertyChanged("IsBackwordEnabled");
            RaisePropertyChanged("IsForwordEnabled");
            RaisePropertyChanged("IsTrashEnabled");
            // The main window's spreadsheet is rebound so the grid shows the reloaded table.
            MainWindow.GetInstance().BindSpreadsheetGearworksheet();
        }
        
        #endregion
    }
}
