/*
 * Loads the modified style list as a DataTable and writes it into the given SpreadsheetGear view,
 * header row included, then styles it and freezes the header row. For rows typed "LAB" or "TBL" it
 * builds comma-separated multi-cell addresses and attaches dropdown validations and white fills to
 * the editable columns of those rows. Dropdowns for layers and text styles draw on lists written
 * into columns AF and AG. Comma lists of column names stored in each row then mark edited cells in
 * red italics and highlighted cells in yellow. It also records the first undo snapshot once, hides
 * helper and optional columns, and brings the main window forward, taking the view lock around
 * every workbook access.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Views.Windows;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Windows.Controls;
using Color = SpreadsheetGear.Color;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it always runs
        /// as its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BindSpreadsheetGearworksheetMV(WorkbookView WbvSheet)
        {
            // Every table-writing block below is guarded against a null table. The undo seeding,
            // column hiding and window activation at the end still run when the table is null.
            DataTable AllLabelsingStyleListDataTableAfterModifiedData = GetModifiedStyleListDataTable();
            Trace.WriteLine(AllLabelsingStyleListDataTableAfterModifiedData?.Rows.Count);
            if (AllLabelsingStyleListDataTableAfterModifiedData != null)
            {
                // Every read or write of the workbook here happens between GetLock and ReleaseLock
                // on the view, and each block pairs its own calls.
                WbvSheet.GetLock();
                IRange range = WbvSheet.ActiveWorksheet.Cells["A1"];
                IWorkbookWindowInfo liTempState = WbvSheet.ActiveWorkbookWindowInfo;
                IWorksheet activeWorkSheet = WbvSheet.ActiveWorksheet;
                // With SetDataFlags.None the DataTable column names are written into row 1 and the
                // data starts in row 2. That is why the per-row addresses built later use i + 2.
                range.CopyFromDataTable(AllLabelsingStyleListDataTableAfterModifiedData, SetDataFlags.None);
                // GetAddress takes zero-based row and column indices and returns an A1-style
                // address. For example, 3 rows and 5 columns gives GetAddress(3, 5) = "F4", so the
                // block used below is A1:F4.
                string rangeAddress = range.WorkbookSet.GetAddress(
                    AllLabelsingStyleListDataTableAfterModifiedData.Rows.Count,
                    AllLabelsingStyleListDataTableAfterModifiedData.Columns.Count);
                range.WorkbookSet.GetAddress(
                    AllLabelsingStyleListDataTableAfterModifiedData.Rows.Count,
                    AllLabelsingStyleListDataTableAfterModifiedData.Columns.Count - 11);
                // The named range spans the whole copied block, header and data alike, so this
                // gray fill, border colour and black font apply to every cell before some columns
                // are turned white.
                IRange headerRow = WbvSheet.ActiveWorksheet.Cells[$"A1:{rangeAddress}"];
                headerRow.Font.Italic = false;
                headerRow.Interior.Color =
                    Color.FromArgb(235, 235, 235);
                headerRow.Borders.Color =
                    Colors.LightGray;
                headerRow.Font.Color = Colors.Black;
                // The per-column recolouring only runs when the table has at least one data row.
                if (AllLabelsingStyleListDataTableAfterModifiedData.Rows.Count >= 1)
                {
                    range.WorkbookSet.GetAddress(
                        AllLabelsingStyleListDataTableAfterModifiedData.Rows.Count,
                        UserSettings.ColumnName);
                    // The order matters here: painting the entire column white also repaints its
                    // header cell. The following line therefore restores the gray on the header
                    // cell at row index 0.
                    WbvSheet.ActiveWorksheet.Cells[2,
                            UserSettings.ColumnName]
                        .EntireColumn.Interior.Color =
                        Colors.White;
                    // Row index 0 is the header row written by CopyFromDataTable.
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnName]
                        .Interior.Color =
                        Color.FromArgb(235, 235, 235);
                    range.WorkbookSet.GetAddress(
                        AllLabelsingStyleListDataTableAfterModifiedData.Rows.Count,
                        UserSettings.ColumnDescription);
                    // Same white-column and gray-header sequence as the name column, applied to
                    // the description column.
                    WbvSheet.ActiveWorksheet.Cells[2,
                            UserSettings.ColumnDescription]
                        .EntireColumn.Interior.Color =
                        Colors.White;
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnDescription]
                        .Interior.Color =
                        Color.FromArgb(235, 235, 235);
                    range.WorkbookSet.GetAddress(
                        AllLabelsingStyleListDataTableAfterModifiedData.Rows.Count,
                        UserSettings.ColumnCreatedBy);
                    // Same sequence again for the created-by column, so these three columns read
                    // as white data under a gray header.
                    WbvSheet.ActiveWorksheet.Cells[2,
                            UserSettings.ColumnCreatedBy]
                        .EntireColumn.Interior.Color =
                        Colors.White;
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnCreatedBy]
                        .Interior.Color =
                        Color.FromArgb(235, 235, 235);
                }
                // Hiding the row and column headings, splitting after one row and freezing panes
                // keeps the header row fixed while the data scrolls.
                WbvSheet.ActiveWorksheetWindowInfo.DisplayHeadings = false;
                WbvSheet.ActiveWorksheetWindowInfo.SplitRows = 1;
                liTempState.DisplayWorkbookTabs = false;
                WbvSheet.ActiveWorksheetWindowInfo.FreezePanes = true;
                // AutoFit runs after the data and fonts are in place, so widths follow the copied
                // content.
                WbvSheet.ActiveWorksheet.UsedRange.Columns.AutoFit();
                // The display reference is set to the same A1 block address that was styled above.
                WbvSheet.DisplayReference = $"A1:{rangeAddress}";
                WbvSheet.DisplayReferenceName = "ContextMenuLevel1Items";
                IWorkbook currentActiveWorkBook = WbvSheet.ActiveWorkbook;
                WbvSheet.ReleaseLock();
            }
            if (AllLabelsingStyleListDataTableAfterModifiedData != null)
            {
                WbvSheet.GetLock();
                IRange range = WbvSheet.ActiveWorksheet.Cells["A1"];
                IWorkbookWindowInfo liTempState = WbvSheet.ActiveWorkbookWindowInfo;
                IWorksheet activeWorkSheet = WbvSheet.ActiveWorksheet;
                range.CopyFromDataTable(AllLabelsingStyleListDataTableAfterModifiedData, SetDataFlags.None);
                WbvSheet.ActiveWorksheetWindowInfo.DisplayHeadings = false;
                WbvSheet.ActiveWorksheetWindowInfo.SplitRows = 1;
                liTempState.DisplayWorkbookTabs = false;
                WbvSheet.ActiveWorksheetWindowInfo.FreezePanes = true;
                WbvSheet.ActiveWorksheet.UsedRange.Columns.AutoFit();
                IWorkbook currentActiveWorkBook = WbvSheet.ActiveWorkbook;
                WbvSheet.ReleaseLock();
            }
            if (AllLabelsingStyleListDataTableAfterModifiedData != null &&
                AllLabelsingStyleListDataTableAfterModifiedData.Rows.Count > 0)
            {
                // The data row count is stored on the view model and used as the loop bound for
                // building the LAB and TBL address lists.
                DataTableRowCount = AllLabelsingStyleListDataTableAfterModifiedData.Rows.Count;
                WbvSheet.GetLock();
                try
                {
                    // Existing validation is removed from every per-type column before any is
                    // re-added. Re-added rules go only onto the rows whose current type matches,
                    // so a rule from an earlier binding cannot stay on a row whose type has
                    // changed.
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnTextStyle]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnLabelVisibility]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnLayer]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnOrientationReference]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnForcedInsertion]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnForceInsideCurve]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnPlanReadable]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnReadabilityBias]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnFlipAnchorsWithText]
                        .EntireColumn.Validation.Delete();
                    // TableStyle
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnWrapText]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnMaintainViewOrientation]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnRepeatTitleInSplitTables]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnRepeatColumnHeadersInSplitTables]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnTransposeTable]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnTextHeightTitle]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnTextHeightHeader]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnTextHeightData]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnTextStyleTitle]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnTextStyleHeader]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnTextStyleData]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnSortData]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnSortColumn]
                        .EntireColumn.Validation.Delete();
                    WbvSheet.ActiveWorksheet.Cells[0,
                            UserSettings.ColumnSortOrder]
                        .EntireColumn.Validation.Delete();
                    // These shared fields are reset on each call. Otherwise addresses from an
                    // earlier binding would be appended to the new lists.
                    customFormatAddress = "";
                    tableStyleCustomFormatAddress = "";
                    for (int i = 0; i < DataTableRowCount; i++)
                    {
                        // The type id column decides which list a row joins. Rows with any value
                        // other than "LAB" or "TBL" get no dropdowns or white fills from this
                        // block.
                        if (AllLabelsingStyleListDataTableAfterModifiedData.Rows[i][
                            UserSettings.ColumnTypeDataId].ToString() == "LAB")
                        {
                            if (customFormatAddress == "")
                            {
                                // ArrayOfAlphabetString is used here as the column letter. For
                                // example, if that letter is "C", LAB rows at i = 0 and i = 3
                                // produce "C2,C5" because data starts on sheet row 2.
                                customFormatAddress =
                                    ArrayOfAlphabetString[
                                        UserSettings.ColumnTextStyle] +
                                    (i + 2);
                            }
                            else
                            {
                                customFormatAddress = customFormatAddress + "," +
                                                      ArrayOfAlphabetString[
                                                          UserSettings.ColumnTextStyle] +
                                                      (i + 2);
                            }
                        }
                        else if (AllLabelsingStyleListDataTableAfterModifiedData.Rows[i][
                            UserSettings.ColumnTypeDataId].ToString() == "TBL")
                        {
                            if (tableStyleCustomFormatAddress == "")
                            {
                                // TBL rows are tracked by their address in the wrap-text column,
                                // which serves as the anchor letter for all table-style columns.
                                tableStyleCustomFormatAddress =
                                    ArrayOfAlphabetString[
                                        UserSettings.ColumnWrapText] +
                                    (i + 2);
                            }
                            else
                            {
                                tableStyleCustomFormatAddress = tableStyleCustomFormatAddress + "," +
                                                                ArrayOfAlphabetString[
                                                                    UserSettings.ColumnWrapText] +
                                                                (i + 2);
                            }
                        }
                    }

                    // An empty list means no LAB rows, and the whole label-style setup is skipped.
                    if (customFormatAddress != "")
                    {
                        // A comma-separated address such as "C2,C5" yields one multi-area range,
                        // so one call formats every LAB row's text style cell.
                        IRange area1 = WbvSheet.ActiveWorksheet.Cells[customFormatAddress];
                        area1.Interior.Color = Colors.White;

                        // Other label columns reuse the same row list by swapping the column
                        // letter. With "C2,C5", replacing "C" with "E" gives "E2,E5" for the same
                        // rows.
                        IRange area2 = WbvSheet.ActiveWorksheet.Cells[
                            customFormatAddress.Replace(
                                ArrayOfAlphabetString[UserSettings.ColumnTextStyle],
                                ArrayOfAlphabetString[
                                    UserSettings.ColumnLabelVisibility])];
                        // SetValidation receives the allowed values as one comma-separated string,
                        // here Y or N.
                        SetValidation(area2, "Y,N");
                        area2.Interior.Color = Colors.White;
                        IRange area3 =
                            WbvSheet.ActiveWorksheet.Cells[
                                customFormatAddress.Replace(
                                    ArrayOfAlphabetString[UserSettings.ColumnTextStyle],
                                    ArrayOfAlphabetString[UserSettings.ColumnLayer])];
                        area3.Interior.Color = Colors.White;
                        IRange area4 =
                            WbvSheet.ActiveWorksheet.Cells[
                                customFormatAddress.Replace(
                                    ArrayOfAlphabetString[UserSettings.ColumnTextStyle],
                                    ArrayOfAlphabetString[
                                        UserSettings.ColumnPlanReadable])];
                        SetValidation(area4, "Y,N");
                        area4.Interior.Color = Colors.White;
                        // The readability bias cells are only made white and get no list
                        // validation.
                        WbvSheet.ActiveWorksheet.Cells[
                            customFormatAddress.Replace(
                                ArrayOfAlphabetString[UserSettings.ColumnTextStyle],
                                ArrayOfAlphabetString[
                                    UserSettings.ColumnReadabilityBias])].Interior.Color =
                            Colors.White;
                        IRange area5 = WbvSheet.ActiveWorksheet.Cells[
                            customFormatAddress.Replace(
                                ArrayOfAlphabetString[UserSettings.ColumnTextStyle],
                                ArrayOfAlphabetString[
                                    UserSettings.ColumnFlipAnchorsWithText])];
                        SetValidation(area5, "Y,N");
                        area5.Interior.Color = Colors.White;
                        // The layer names are written one per row into column AF, from AF1 down,
                        // to act as the source list for the layer dropdown.
                        for (int i = 0; i < Civil3DApiCalling.LayerNames.Count; i++)
                        {
                            // A name that starts with a digit gets the "LayerStyle_" prefix in the
                            // shared list itself. After prefixing it starts with a letter, so a
                            // later call leaves it unchanged.
                            if (char.IsDigit(Civil3DApiCalling.LayerNames[i].ToString(), 0))
                            {
                                Civil3DApiCalling.LayerNames[i] =
                                    "LayerStyle_" + Civil3DApiCalling.LayerNames[i];
                            }

                            // Cells addresses are 1-based, so index i lands on row i + 1. For
                            // example, three names fill AF1 to AF3.
                            WbvSheet.ActiveWorksheet.Cells["AF" + (i + 1)].Value = Civil3DApiCalling.LayerNames[i];
                        }

                        // The list validation points at $AF$1:$AF$n, with n the number of layer
                        // names. With the Warning alert style a user can still keep a value
                        // outside the list after the prompt.
                        area3.Validation.Add(ValidationType.List,
                            ValidationAlertStyle.Warning, ValidationOperator.Between, "$AF$1:$AF$" + Civil3DApiCalling.LayerNames.Count, null);
                        // Text style names fill column AG the same way. They feed the text style
                        // dropdown on the LAB rows.
                        for (int i = 0; i < Civil3DApiCalling.TextStyleNames.Count; i++)
                        {
                            WbvSheet.ActiveWorksheet.Cells["AG" + (i + 1)].Value = Civil3DApiCalling.TextStyleNames[i];
                        }

                        area1.Validation.Add(ValidationType.List,
                            ValidationAlertStyle.Warning, ValidationOperator.Between, "$AG$1:$AG$" + Civil3DApiCalling.TextStyleNames.Count, null);
                    }

                    // An empty list means no TBL rows, and the table-style setup is skipped.
                    if (tableStyleCustomFormatAddress != "")
                    {
                        // Wrap text is the anchor column itself, so its address list is used as
                        // is.
                        IRange area7 = WbvSheet.ActiveWorksheet.Cells[tableStyleCustomFormatAddress];
                        SetValidation(area7, "Y,N");
                        area7.Interior.Color = Colors.White;
                        IRange area8 =
                            WbvSheet.ActiveWorksheet.Cells[tableStyleCustomFormatAddress.Replace(
                                ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                                ArrayOfAlphabetString[UserSettings.ColumnMaintainViewOrientation])];
                        SetValidation(area8, "Y,N");
                        area8.Interior.Color = Colors.White;
                        IRange area9 =
                            WbvSheet.ActiveWorksheet.Cells[tableStyleCustomFormatAddress.Replace(
                                ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                                ArrayOfAlphabetString[
                                    UserSettings.ColumnRepeatTitleInSplitTables])];
                        SetValidation(area9, "Y,N");
                        area9.Interior.Color = Colors.White;
                        IRange area10 =
                            WbvSheet.ActiveWorksheet.Cells[tableStyleCustomFormatAddress.Replace(
                                ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                                ArrayOfAlphabetString[
                                    UserSettings.ColumnRepeatColumnHeadersInSplitTables])];
                        SetValidation(area10, "Y,N");
                        area10.Interior.Color = Colors.White;
                        IRange area11 =
                            WbvSheet.ActiveWorksheet.Cells[tableStyleCustomFormatAddress.Replace(
                                ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                                ArrayOfAlphabetString[
                                    UserSettings.ColumnTransposeTable])];
                        SetValidation(area11, "Y,N");
                        area11.Interior.Color = Colors.White;
                        // The three text height columns of TBL rows are only made white and get no
                        // list validation.
                        WbvSheet.ActiveWorksheet.Cells[tableStyleCustomFormatAddress.Replace(
                            ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                            ArrayOfAlphabetString[
                                UserSettings.ColumnTextHeightTitle])].Interior.Color = Colors.White;
                        WbvSheet.ActiveWorksheet.Cells[tableStyleCustomFormatAddress.Replace(
                            ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                            ArrayOfAlphabetString[
                                UserSettings.ColumnTextHeightHeader])].Interior.Color = Colors.White;
                        WbvSheet.ActiveWorksheet.Cells[tableStyleCustomFormatAddress.Replace(
                            ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                            ArrayOfAlphabetString[
                                UserSettings.ColumnTextHeightData])].Interior.Color = Colors.White;

                        // Column AG is filled again here, so the table-style dropdowns have their
                        // source list even when there are no LAB rows.
                        for (int i = 0; i < Civil3DApiCalling.TextStyleNames.Count; i++)
                        {
                            WbvSheet.ActiveWorksheet.Cells["AG" + (i + 1)].Value = Civil3DApiCalling.TextStyleNames[i];
                        }

                        // The title, header and data text style columns of TBL rows each use the
                        // same AG-based list of text style names.
                        IRange area14 = WbvSheet.ActiveWorksheet.Cells[tableStyleCustomFormatAddress.Replace(
                            ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                            ArrayOfAlphabetString[
                                UserSettings.ColumnTextStyleTitle])];
                        area14.Validation.Add(ValidationType.List,
                            ValidationAlertStyle.Warning, ValidationOperator.Between,
                            "$AG$1:$AG$" + Civil3DApiCalling.TextStyleNames.Count, null);
                        area14.Interior.Color = Colors.White;
                        IRange area15 = WbvSheet.ActiveWorksheet.Cells[
                            tableStyleCustomFormatAddress.Replace(
                                ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                                ArrayOfAlphabetString[
                                    UserSettings.ColumnTextStyleHeader])];
                        area15.Validation.Add(ValidationType.List,
                            ValidationAlertStyle.Warning, ValidationOperator.Between,
                            "$AG$1:$AG$" + Civil3DApiCalling.TextStyleNames.Count, null);
                        area15.Interior.Color = Colors.White;
                        IRange area16 = WbvSheet.ActiveWorksheet.Cells[
                            tableStyleCustomFormatAddress.Replace(
                                ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                                ArrayOfAlphabetString[
                                    UserSettings.ColumnTextStyleData])];
                        area16.Validation.Add(ValidationType.List,
                            ValidationAlertStyle.Warning, ValidationOperator.Between,
                            "$AG$1:$AG$" + Civil3DApiCalling.TextStyleNames.Count, null);
                        area16.Interior.Color = Colors.White;

                        IRange area18 =
                            WbvSheet.ActiveWorksheet.Cells[
                                tableStyleCustomFormatAddress.Replace(
                                    ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                                    ArrayOfAlphabetString[
                                        UserSettings.ColumnSortData])];
                        SetValidation(area18, "Y,N");
                        area18.Interior.Color = Colors.White;
                        IRange area19 =
                            WbvSheet.ActiveWorksheet.Cells[
                                tableStyleCustomFormatAddress.Replace(
                                    ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                                    ArrayOfAlphabetString[
                                        UserSettings.ColumnSortColumn])];
                        SetValidation(area19, "Y,N,");
                        area19.Interior.Color = Colors.White;
                        IRange area20 =
                            WbvSheet.ActiveWorksheet.Cells[
                                tableStyleCustomFormatAddress.Replace(
                                    ArrayOfAlphabetString[UserSettings.ColumnWrapText],
                                    ArrayOfAlphabetString[
                                        UserSettings.ColumnSortOrder])];
                        // The sort order column offers three fixed choices instead of Y or N.
                        SetValidation(area20, "Ascending,Descending,ToggleOrder");
                        area20.Interior.Color = Colors.White;
                    }
                }
                finally
                {
                    // The finally block releases the view lock even when a validation or
                    // formatting call throws.
                    WbvSheet.ReleaseLock();
                }

                #region Linking Modified label

                // A new lock covers the pass that marks edited and highlighted cells, which runs
                // after the validation work.
                WbvSheet.GetLock();
                // The A1 block address is derived again from the table size, as in the first
                // block, for example "F4" for 3 rows and 5 columns.
                string rangeAddress = WbvSheet.ActiveWorksheet.Cells["A1"].WorkbookSet.GetAddress(
                    AllLabelsingStyleListDataTableAfterModifiedData.Rows.Count,
                    AllLabelsingStyleListDataTableAfterModifiedData.Columns.Count);
                Trace.WriteLine(rangeAddress);
                IRange LabelRangeValue1 = WbvSheet.ActiveWorksheet.Cells[$"A1:{rangeAddress}"];
                // The loop starts at row index 1 to skip the header row.
                for (int rowNice1 = 1;
                    rowNice1 <
                    LabelRangeValue1.RowCount + 1;
                    rowNice1++)
                {
                    Trace.WriteLine(LabelRangeValue1.RowCount);
                    // The edit-name cell of each row holds a comma-separated list of column names.
                    // Each name marks a cell in that row as edited.
                    IRange cellData1 = WbvSheet.ActiveWorksheet.Cells[LabelRangeValue1.WorkbookSet.GetAddress(rowNice1,
                        UserSettings.ColumnEditName)];
                    if (cellData1 != null)
                    {
                        Trace.WriteLine(cellData1.Value);
                        if (cellData1.Value != null)
                        {
                            // Names are trimmed and empty pieces are skipped, so values like
                            // "Layer, ,TextStyle" still resolve cleanly.
                            string[] valueHave = cellData1.Value.ToString().Split(',');
                            Trace.WriteLine(valueHave.Length);
                            for (int r = 0; r < valueHave.Length; r++)
                            {
                                Trace.WriteLine(valueHave[r].Trim());
                                string columnN = valueHave[r].Trim();
                                if (columnN != "")
                                {
                                    // UserSettings.ColumnOrder maps a column name to its
                                    // zero-based column index, which GetAddress combines with the
                                    // current row.
                                    int columnHyper1 =
                                        UserSettings.ColumnOrder.IndexOf(columnN);
                                    IFont fontColorRed =
                                        WbvSheet.ActiveWorksheet.Cells[
                                                LabelRangeValue1.WorkbookSet.GetAddress(rowNice1,
                                                    columnHyper1)]
                                            .Font;
                                    // Edited cells are shown in red italics. The italic reset at
                                    // the start of this method clears marks from an earlier
                                    // binding across the styled block.
                                    fontColorRed.Italic = true;
                                    fontColorRed.Color =
                                        Color.FromArgb(255, 0, 0);
                                }
                            }
                        }
                    }
                }

                //for hightlight recently edited cells
                for (int rowNice = 1;
                    rowNice <
                    LabelRangeValue1.RowCount + 1;
                    rowNice++)
                {
                    Trace.WriteLine(LabelRangeValue1.RowCount);
                    // The highlight-id column uses the same comma-separated column-name format.
                    // Its cells are marked with a yellow fill instead of a font change.
                    IRange cellData = WbvSheet.ActiveWorksheet.Cells[LabelRangeValue1.WorkbookSet.GetAddress(rowNice,
                        UserSettings.ColumnHighlightId)];
                    if (cellData != null)
                    {
                        Trace.WriteLine(cellData.Value);
                        if (cellData.Value != null)
                        {
                            string[] valueHave = cellData.Value.ToString().Split(',');
                            Trace.WriteLine(valueHave.Length);
                            for (int r = 0; r < valueHave.Length; r++)
                            {
                                Trace.WriteLine(valueHave[r].Trim());
                                string columnN = valueHave[r].Trim();
                                if (columnN != "")
                                {
                                    int columnHyper1 =
                                        UserSettings.ColumnOrder.IndexOf(columnN);
                                    IRange cellitems =
                                        WbvSheet.ActiveWorksheet.Cells[
                                            LabelRangeValue1.WorkbookSet.GetAddress(rowNice, columnHyper1)];
                                    IFont fontColor = cellitems.Font;
                                    // Only the fill changes here. The font object read on the line
                                    // above is not modified.
                                    cellitems.Interior.Color =
                                        Color.FromArgb(247, 255, 0);
                                }
                            }
                        }
                    }
                }

                // The lock ends the marking pass, covering both row loops.
                WbvSheet.ReleaseLock();

                #endregion Linking Modified label
            }

            // Stage 1 means the first undo snapshot has not been taken. The style list table is
            // copied once, and moving to stage 2 stops later bindings from replacing that first
            // snapshot.
            if (UndoRedoInitStage == 1)
            {
                CopyFirstDataTableRedoUndo(AllStyleListDataTable);
                UndoRedoInitStage = 2;
            }

            // The final lock covers the column hiding, which runs even when no table was bound.
            WbvSheet.GetLock();
            // The type and date-modified columns are shown or hidden from the current user
            // settings on every binding, so a changed setting takes effect the next time the sheet
            // is bound.
            WbvSheet.ActiveWorksheet.Cells[0,
                    UserSettings.ColumnType].EntireColumn.Hidden =
                !UserSettings.Instance().ShowTypeColumnInRightTable;
            WbvSheet.ActiveWorksheet.Cells[0,
                    UserSettings.ColumnDateModified].EntireColumn.Hidden =
                !UserSettings.Instance().ShowDateModifiedColumnInRightTable;
            // These columns are hidden by fixed letter, regardless of how wide the bound table is.
            WbvSheet.ActiveWorksheet.Cells["AA:AA"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AH:AH"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AI:AI"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AJ:AJ"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AK:AK"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AL:AL"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AM:AM"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AN:AN"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AO:AO"].Columns.Hidden = true;
            WbvSheet.ActiveWorksheet.Cells["AP:AP"].Columns.Hidden = true;
            // When the main window instance exists, it is activated and focused after binding.
            if (MainWindow.GetInstance() != null)
            {
                MainWindow.GetInstance().Activate();
                MainWindow.FocusMainWindow(null);
            }

            // Releases the lock taken before the column hiding.
            WbvSheet.ReleaseLock();
        }
    }

}
