/*
 * Rebuilds and rearranges the parts grid. Rows of pressure network parts are written into
 * WorkSheetAll from the in-memory _dtMiddleGrid table, one row per part, with its id in column 0
 * and one column per property named in header row 0. RefillSheets picks which parts to show from
 * the selected tab and calls RefillPartToSheet for each row, starting at row 1;
 * RefillAttributeToSheet refreshes a single column. The right-click handler builds a context menu
 * whose Move entries reach MoveRows and MoveColumns, which shift a block by one and rewrite the
 * displaced row or column at the other end. Sheet access is bracketed by
 * WbViewParts.GetLock/ReleaseLock or WithLock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Common;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using SpreadsheetGear;
using DataTable = System.Data.DataTable;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using Digitgroup = TELBEZO.CIM.PipePlanner.Enums.Digitgroup;
using Point = System.Windows.Point;
using Color = SpreadsheetGear.Color;
using Clipboard = System.Windows.Clipboard;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls;

internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
{
    /// <summary>
    /// Writes the given parts, identified by the text form of each item, to consecutive sheet rows
    /// starting at 1 under the workbook lock. Any exception is swallowed, so rows written before a
    /// failure stay and the rest are left as they were.
    /// </summary>
    private void RefillSheets(List<object> PartsList)
    {
        try
        {
            WbViewParts.WithLock(() =>
            {
                // Row 0 holds the headers, so parts start at row 1; counter advances only when a
                // part is written, so skipped items leave no gaps.
                var counter = 1;
                foreach (var item in PartsList)
                {
                    if(item is null)
                        continue;

                    // An item whose text is not a whole number leaves partId at 0, which then only
                    // matches a part whose id is 0.
                    long.TryParse(item.ToString(), out var partId);

                    // On the pipe and fitting tabs the part must also be of that type or Both; on
                    // any other tab the first part with the id is taken regardless of type.
                    // Example: id 42 of type PressureFitting is skipped on the pipe tab but
                    // written on the fitting tab.
                    var partItem = SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe
                        ? PressureNetworkPartsAddedToWorkbook.FirstOrDefault(p =>
                            p.NetworkPartId == partId && (p.Type == NetworkType.Both ||
                                                          p.Type == NetworkType.PressurePipe))
                        : SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting
                            ? PressureNetworkPartsAddedToWorkbook.FirstOrDefault(p =>
                                p.NetworkPartId == partId && (p.Type == NetworkType.Both ||
                                                              p.Type == NetworkType.PressureFitting))
                            : PressureNetworkPartsAddedToWorkbook.FirstOrDefault(p => p.NetworkPartId == partId);

                    // An id with no matching part, or one filtered out by the tab, writes nothing
                    // and does not use up a row.
                    if (partItem == null) continue;
                    RefillPartToSheet(WorkSheetAll, counter, partItem);
                    counter++;
                }
            });
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Redraws the rows for the selected tab from PressureNetworkPartsAddedToWorkbook. With
    /// isFromUpdate, values are first fetched through FillAttributeToDataTable and the outcome is
    /// reported to the user.
    /// </summary>
    private void RefillSheets(bool isFromUpdate = false)
    {
        // Holds the exception message so the finally block can report it after the lock is
        // released.
        string? refillError = null;
        try
        {
            WbViewParts.GetLock();

            // The stored sort is applied only when it still names a property in the workbook,
            // compared case-insensitively, so a removed or cleared sort column is ignored.
            if (!string.IsNullOrEmpty(_currentSortColumn) && PropertiesAddedToWorkbook.Any(p => p.DisplayName.ToLower() == _currentSortColumn.ToLower()))
            {
                SortWorkBookSheetByProperty(_currentSortColumn, _currentSortOrder);
            }

            var partsWithProp = new List<PressureNetworkPart>();

            // Tab filter: ALL takes every part, while the pipe, fitting and remaining tabs take
            // parts of that type plus those marked Both.
            switch (SelectedTabIndex)
            {
                case PressureNetworkWorkSheet.ALL:
                    partsWithProp.AddRange(PressureNetworkPartsAddedToWorkbook);
                    break;
                case PressureNetworkWorkSheet.PressurePipe:
                    partsWithProp.AddRange(PressureNetworkPartsAddedToWorkbook.Where(x=> x.Type == NetworkType.Both || x.Type == NetworkType.PressurePipe));
                    break;
                case PressureNetworkWorkSheet.PressureFitting:
                    partsWithProp.AddRange(PressureNetworkPartsAddedToWorkbook.Where(x => x.Type == NetworkType.Both || x.Type == NetworkType.PressureFitting));
                    break;
                default:
                    partsWithProp.AddRange(PressureNetworkPartsAddedToWorkbook.Where(x => x.Type == NetworkType.Both || x.Type == NetworkType.PressureAppurtenance));
                    break;
            }
            
            // Stays empty when not updating, so RefillPartToSheet finds no fetched entries and
            // takes every value from _dtMiddleGrid.
            var attributeValueList = new List<AttributeValue>();
            
            if (isFromUpdate)
            {
                // Built from all parts in the workbook, not only the filtered ones;
                // RefillPartToSheet picks the entry for each part and property.
                attributeValueList =
                    FillAttributeToDataTable(PropertiesAddedToWorkbook, PressureNetworkPartsAddedToWorkbook);
            }

            var counter = 1;
            foreach (var partItem in partsWithProp)
            {
                // isFromUpdate is passed as RefreshWithDwgValues, so the fetched values are
                // written into the table before the cells are formatted.
                RefillPartToSheet(WorkSheetAll, counter, partItem, attributeValueList, isFromUpdate);
                counter++;
            }
        }
        catch (Exception ex)
        {
            refillError = ex.Message;
        }
        finally
        {
            // The lock is released before reporting, whether or not filling failed.
            WbViewParts.ReleaseLock();

            // This runs in finally, so progress value 101 is shown after an update even if filling
            // failed; the success message is shown only when filling did not fail.
            if(isFromUpdate)
            {
                MainViewModel.UpdateProgressState(101, "Processing...", "Please wait...");
                if (refillError is null)
                    MessageHandler.ShowMessage("Drawing updated successfully", MessageBoxIcon.Information);
                else
                    MessageHandler.ShowMessage(refillError, MessageBoxIcon.Error);
                
            }
        }
    }

    /// <summary>
    /// Writes one part into the given row: column 0 gets the part id in a grey, hairline-bordered
    /// cell, and each later column whose header names a known property gets that property's value
    /// from the part's row in _dtMiddleGrid. When attribute values are passed, matching entries are
    /// first written into that table row, so the cell always shows what the table holds.
    /// </summary>
    private void RefillPartToSheet(IWorksheet worksheet, int row, PressureNetworkPart pressureNetworkPart, List<AttributeValue>? attributeValues = null, bool RefreshWithDwgValues = false)
    {

        if (pressureNetworkPart == null)
            return;

        worksheet.Cells.Range[row, 0].Value = pressureNetworkPart.NetworkPartId.ToString();

        if (pressureNetworkPart != null)
        {
            worksheet.Cells.Range[row, 0].Interior.Color = Color.FromArgb(232, 232, 232);
            worksheet.Cells.Range[row, 0].Borders.Color = Color.FromArgb(10, 10, 10);
            worksheet.Cells.Range[row, 0].Borders.Weight = BorderWeight.Hairline;
        }

        // Only columns inside the sheet's used range are visited; column 0 is skipped below
        // because it holds the id.
        var columnCount = worksheet.UsedRange.ColumnCount;

        for (var column = 1; column < columnCount; column++)
        {
            string value = string.Empty;
            // The header text in row 0 links a sheet column both to a property and to the
            // DataTable column of the same name.
            var header = worksheet.Cells[0, column].Value?.ToString().Trim();

            var propertyItem = PropertiesAddedToWorkbook.GetCellPropertyItem(header);

            if (propertyItem is null) continue;
            
            // Rows.Find looks up the table's primary key by part id; a part without a table row
            // leaves the rest of its sheet row unchanged.
            var drRow = _dtMiddleGrid.Rows.Find(pressureNetworkPart.NetworkPartId);

            if (drRow is null) continue;

            if (attributeValues is not null)
            {
                // Fetched values are applied to every property on a refresh, but outside a refresh
                // only to the property whose Id is 8.
                if (RefreshWithDwgValues || propertyItem.Id == 8)
                {
                    var attValue = attributeValues.FirstOrDefault(a =>
                        a.PartId == pressureNetworkPart.NetworkPartId && a.AttributeId == propertyItem.Id);
                    if (attValue is not null)
                    {
                        value = attValue.Value;
                        // A column missing from the table is added first, since assigning to a
                        // DataRow by an unknown column name throws.
                        if (!_dtMiddleGrid.Columns.Contains(header))
                        {
                            _dtMiddleGrid.Columns.Add(header);
                        }

                        drRow[header] = value;
                    }
                }
            }

            // Read back from the table even after an assignment, so the cell shows the table's
            // value whether or not a fetched value was found.
            value = drRow[header].ToString();
           
            // Outside a refresh, when the previous digit group is Comma, the text is run through
            // GetDoubleUsCulture before formatting; refreshed values are passed on as fetched.
            if (!RefreshWithDwgValues)
            {
                var decStr = value;
                if (Common.PreviousDigitGroup == Digitgroup.Comma)
                {
                    decStr = decStr.GetDoubleUsCulture();
                }
                value = decStr;
            }

            Common.ApplyFormatting(worksheet.Cells[row, column], propertyItem, value);

        }

        // Commits the edits made above so the table holds them as unchanged rows rather than
        // pending changes.
        if (RefreshWithDwgValues)
            _dtMiddleGrid.AcceptChanges();

        // Wrapping is turned off and the whole used range is autofitted after each row, so widths
        // follow the longest value written so far.
        worksheet.Cells[worksheet.UsedRange.Address].WrapText = false;
        worksheet.Cells[worksheet.UsedRange.Address].Columns.AutoFit();
    }

    /// <summary>
    /// Rewrites one sheet column from _dtMiddleGrid: for each data row, the part id in column 0
    /// finds the table row, and the cell gets that row's value under the property's display name.
    /// </summary>
    private void RefillAttributeToSheet(IWorksheet worksheet, int column, PropertyItem propertyItem)
    {
        // Starts at 1 to skip the header row.
        for (var row = 0 + 1; row < worksheet.UsedRange.RowCount; row++)
        {
            // Errors are caught per row, so a row whose id or column cannot be read from the table
            // is skipped and the rest of the column is still filled.
            try
            {
                var partId = worksheet.Cells[row, 0].Value?.ToString();

                var drRow = _dtMiddleGrid.Rows.Find(partId);
                
                if (drRow is null) continue;
                var value = drRow[propertyItem.DisplayName].ToString();

                Common.ApplyFormatting(worksheet.Cells[row, column], propertyItem, value);
            }
            catch (Exception ex)
            {
            }
        }

        // Width is refitted once, after the whole column has been written.
        worksheet.Cells[worksheet.UsedRange.Address].WrapText = false;
        worksheet.Cells[worksheet.UsedRange.Address].Columns.AutoFit();
    }

    /// <summary>
    /// A custom column starts as a double type and becomes string at the first value that does not
    /// parse as a double. Checking of that column stops at that point and the next custom column
    /// is evaluated.
    /// </summary>
    private void SetCustomColumnTypeBasedOnValues()
    {
        foreach (DataColumn column in _dtMiddleGrid.Columns)
        {
            var propertyItemInfo = PropertiesAddedToWorkbook.GetCellPropertyItem(column.ColumnName);
            if (propertyItemInfo == null || !propertyItemInfo.IsCustomProperty) continue;
            propertyItemInfo.DataType = AttributeDataType.DoubleAttribute;
            foreach (DataRow row in _dtMiddleGrid.Rows)
            {
                var val = row[column.ColumnName];
                // Null, DBNull and empty values are skipped, so a custom column whose cells are
                // all blank stays a double column. Example: values "", "3.5", "n/a" keep it double
                // until "n/a" turns it into a string column.
                if (val == null || val is DBNull || string.IsNullOrEmpty(val.ToString()) || double.TryParse(val.ToString(), out _)) continue;
                propertyItemInfo.DataType = AttributeDataType.StringAttribute;
                break;
            }
        }
    }
    
    /// <summary>
    /// Returns true when the clipboard text does not fit the active cell's property type. Custom
    /// properties, cells without a property, and types other than double and integer always give
    /// false.
    /// </summary>
    private bool ValidatePasteinMiddleGrid()
    {

        var isInvalidPaste = false;

        var propItem = WbViewParts.ActiveCell.GetCellPropertyItem(WbViewParts, PropertiesAddedToWorkbook);

        if (propItem == null || propItem.IsCustomProperty)
            return isInvalidPaste;

        if (propItem.DataType == AttributeDataType.DoubleAttribute)
        {
            // A clipboard failure is swallowed and leaves the paste counted as valid.
            try
            {
                var cCode = Clipboard.GetText();

                // Values are split on commas and trimmed, so "2, 3" passes and "2, x" fails. A
                // value written with a decimal comma, such as "1,5", is checked as the two values
                // "1" and "5".
                var cellValues = cCode.ToString().Split(',');

                foreach (var cValue in cellValues)
                {
                    if (!decimal.TryParse(cValue.Trim(), out _))
                    {
                        isInvalidPaste = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        // Integer columns use the same split with int parsing, so a paste of "2.5" is marked
        // invalid.
        if (propItem.DataType == AttributeDataType.IntegerAttribute)
        {
            try
            {
                var cCode = Clipboard.GetText();

                var cellValues = cCode.ToString().Split(',');

                foreach (var cValue in cellValues)
                {
                    if (!int.TryParse(cValue.Trim(), out _))
                    {
                        isInvalidPaste = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        return isInvalidPaste;
    }

    /// <summary>
    /// Clears this property's table value for the part in the cell's row, found by the id in column
    /// 0, and commits at once so the cleared value is not left as a pending change.
    /// </summary>
    private void DeleteCellValueInDataTable(PropertyItem propertyItem, IRange cell)
    {
        var partItem = WbViewParts.ActiveWorksheet.Cells[cell.Row,0].Value;

        var drRow = _dtMiddleGrid.Rows.Find(partItem);

        if (drRow == null) return;
        
        drRow[propertyItem.DisplayName] = string.Empty;
        _dtMiddleGrid.AcceptChanges();
    }

    /// <summary>
    /// Rebuilds the sheet's context menu on each right-click from the clicked cell and the current
    /// selection. Entries are only wired to handlers here; the work happens when one is clicked.
    /// </summary>
    internal void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
    {
        try
        {
            WbViewParts.GetLock();
            WbViewParts.ContextMenu.Items.Clear();

            // The mouse position relative to the sheet control is converted to the cell under it.
            var mouseDownPoint = e.GetPosition(WbViewParts);
            WbViewParts.LocationToRange(mouseDownPoint.X, mouseDownPoint.Y, out var row, out var column);

            // Keeps only the text before any '.' of each value and parses it back, giving whole
            // row and column numbers.
            var parseRow = row.ToString().Split('.');
            var parseColumn = column.ToString().Split('.');

            row = int.Parse(parseRow[0]);
            column = int.Parse(parseColumn[0]);

            var rowCount = WorkSheetAll.UsedRange.RowCount;
            var columnCount = WorkSheetAll.UsedRange.ColumnCount;

            // Marking the event handled skips building any entries, so the menu stays empty after
            // the Clear above. This happens for clicks outside the used range, on the top-left
            // cell, or in column 0 while the selection starts on the header row.
            if ((row < 0) || (column < 0) || row >= rowCount || column >= columnCount)
            {
                e.Handled = true;
            }

            if (row == 0 && column == 0)
                e.Handled = true;
            if (WbViewParts.RangeSelection.Row == 0 && column == 0)
                e.Handled = true;

            if (!e.Handled && WbViewParts.RangeSelection is not null)
            {
                MenuItem mnu;
                var strOption = string.Empty;

                // Row entries need a data row under the cursor inside the used range and a
                // selection that does not start on the header. The label becomes plural when more
                // than one row is selected, e.g. "Insert Rows Above".
                if (row > 0 && row < WbViewParts.ActiveWorksheet.UsedRange.RowCount && WbViewParts.RangeSelection.Row > 0)
                {
                    strOption = "Insert Row";

                    if (WbViewParts.RangeSelection.RowCount > 1)
                        strOption += "s";

                    mnu = new MenuItem { Header = strOption + " Above" };
                    mnu.Click += (a, b) => OnInsertRowAboveMenuItemClicked(a, b); ;
                    WbViewParts.ContextMenu.Items.Add(mnu);

                    mnu = new MenuItem { Header = strOption + " Below" };
                    mnu.Click += (a, b) => OnInsertRowBelowMenuItemClicked(a, b); ;
                    WbViewParts.ContextMenu.Items.Add(mnu);
                }

                // Column entries follow the same rules for columns, so column 0, which holds the
                // part ids, never gets insert entries.
                if (column > 0 && column < WbViewParts.ActiveWorksheet.UsedRange.ColumnCount && WbViewParts.RangeSelection.Column > 0)
                {
                    strOption = "Insert Column";

                    if (WbViewParts.RangeSelection.ColumnCount > 1)
                        strOption += "s";

                    mnu = new MenuItem { Header = strOption + " Left" };
                    mnu.Click += (a, b) => OnInsertColumnLeftMenuItemClicked(a, b);
                    WbViewParts.ContextMenu.Items.Add(mnu);

                    mnu = new MenuItem { Header = strOption + " Right" };
                    mnu.Click += (a, b) => OnInsertColumnRightMenuItemClicked(a, b);
                    WbViewParts.ContextMenu.Items.Add(mnu);

                }



                // A separator is added only when some entry is already above it.
                if (WbViewParts.ContextMenu.Items.Count > 0)
                    WbViewParts.ContextMenu.Items.Add(new Separator());

                if (row > 0 && WbViewParts.RangeSelection.Row > 0)
                {
                    strOption = "Remove Row";

                    if (WbViewParts.RangeSelection.RowCount > 1)
                        strOption += "s";

                    mnu = new MenuItem { Header = strOption };
                    mnu.Click += OnRemoveRowMenuItemClicked;
                    WbViewParts.ContextMenu.Items.Add(mnu);
                }

                // Offered for any click right of the id column.
                if (column > 0)
                {
                    strOption = "Remove Column";

                    if (WbViewParts.RangeSelection.ColumnCount > 1)
                        strOption += "s";

                    mnu = new MenuItem { Header = strOption };
                    mnu.Click += OnRemoveColumnMenuItemClicked;
                    WbViewParts.ContextMenu.Items.Add(mnu);
                }

                if (WbViewParts.ContextMenu.Items.Count > 0)
                    WbViewParts.ContextMenu.Items.Add(new Separator());

                // Move Up needs the selection to start at row 2 or below, since row 1 cannot go
                // above the header.
                if (WbViewParts.RangeSelection.Row > 1)
                {
                    strOption = "Move Row" + (WbViewParts.RangeSelection.RowCount > 1 ? "s" : string.Empty) + " Up";
                    mnu = new MenuItem { Header = strOption };
                    mnu.Click += (a, b) => OnMoveRowsUpMenuItemClicked(a, b);
                    WbViewParts.ContextMenu.Items.Add(mnu);
                }

                // Move Down needs a row below the block. With 5 used rows (header plus rows 1 to
                // 4), selecting rows 2-3 gives 2 + 2 = 4 < 5 and is offered; rows 3-4 give 5 and
                // are not.
                if (WbViewParts.RangeSelection.Row > 0 && WbViewParts.RangeSelection.Row + WbViewParts.RangeSelection.RowCount < WbViewParts.ActiveWorksheet.UsedRange.RowCount)
                {
                    strOption = "Move Row" + (WbViewParts.RangeSelection.RowCount > 1 ? "s" : string.Empty) + " Down";
                    mnu = new MenuItem { Header = strOption };
                    mnu.Click += (a, b) => OnMoveRowsDownMenuItemClicked(a, b);
                    WbViewParts.ContextMenu.Items.Add(mnu);
                }

                // Column moves follow the same rules; because column 0 holds ids, Move Left needs
                // the selection to start at column 2 or later.
                if (WbViewParts.RangeSelection.Column > 1)
                {
                    strOption = "Move Column" + (WbViewParts.RangeSelection.ColumnCount > 1 ? "s" : string.Empty) + " Left";
                    mnu = new MenuItem { Header = strOption };
                    mnu.Click += OnMoveColumnLeftMenuItemClicked;
                    WbViewParts.ContextMenu.Items.Add(mnu);
                }

                if (WbViewParts.RangeSelection.Column > 0 && WbViewParts.RangeSelection.Column + WbViewParts.RangeSelection.ColumnCount < WbViewParts.ActiveWorksheet.UsedRange.ColumnCount)
                {
                    strOption = "Move Column" + (WbViewParts.RangeSelection.ColumnCount > 1 ? "s" : string.Empty) + " Right";
                    mnu = new MenuItem { Header = strOption };
                    mnu.Click += OnMoveColumnsRightMenuItemClicked;
                    WbViewParts.ContextMenu.Items.Add(mnu);
                }

                // Rename Header appears only on a header cell of a custom property; clicking it
                // starts in-place editing of the active cell.
                if (WbViewParts.ActiveCell.Row == 0)
                {
                    var selectedColumnPropItem = WbViewParts.ActiveCell.GetCellPropertyItem(WbViewParts, PropertiesAddedToWorkbook);
                    if (selectedColumnPropItem is not null && selectedColumnPropItem.IsCustomProperty)
                    {
                        if (WbViewParts.ContextMenu.Items.Count > 0)
                            WbViewParts.ContextMenu.Items.Add(new Separator());

                        strOption = "Rename Header";
                        mnu = new MenuItem { Header = strOption };
                        mnu.Click += (a, b) => WbViewParts.BeginEdit();
                        WbViewParts.ContextMenu.Items.Add(mnu);
                    }
                }
            }
        }
        finally
        {
            WbViewParts.ReleaseLock();
        }
    }

   
    /// <summary>
    /// Takes the lock and moves the selected rows up by one. MoveRows takes the lock again inside,
    /// and each GetLock is paired with a ReleaseLock in finally.
    /// </summary>
    private void OnMoveRowsUpMenuItemClicked(object a, RoutedEventArgs b)
    {
        try
        {
            WbViewParts.GetLock();

            MoveRows(WbViewParts.RangeSelection);
        }
        finally
        {
            WbViewParts.ReleaseLock();
        }
    }

    private void OnMoveRowsDownMenuItemClicked(object a, RoutedEventArgs b)
    {
        try
        {
            WbViewParts.GetLock();

            MoveRows(WbViewParts.RangeSelection, false);
        }
        finally
        {
            WbViewParts.ReleaseLock();
        }
    }

    /// <summary>
    /// No lock is taken here because MoveColumns takes it itself.
    /// </summary>
    private void OnMoveColumnLeftMenuItemClicked(object sender, RoutedEventArgs e)
    {
        MoveColumns();
    }
  
    private void OnMoveColumnsRightMenuItemClicked(object sender, RoutedEventArgs e)
    {
        MoveColumns(false);
    }

    /// <summary>
    /// Shifts the selected columns one place left or right by rewriting header and values, writes
    /// the neighbour column displaced by the move at the other end of the block, then moves the
    /// selection with the block. Only the active sheet is changed, and only a null or empty
    /// selection is checked here; the bounds come from the menu conditions in OnMouseRightButtonUp.
    /// </summary>
    private void MoveColumns(bool bMoveLeft = true)
    {
        try
        {
            WbViewParts.GetLock();

            var rangeSelection = WbViewParts.RangeSelection; 

            if (rangeSelection is null || rangeSelection.ColumnCount <= 0)
                return;

            if (bMoveLeft)
            {
                // Captured before the loop because the first write overwrites its column.
                var startPropItem = GetPropertyItemAtColumnIndex(rangeSelection.Column - 1);
                // Ascending order reads each column before the next step overwrites it. Example:
                // selecting columns 3-4 writes 3 into 2 and 4 into 3, then the former column 2
                // into 4.
                for (var c = rangeSelection.Column; c < rangeSelection.Column + rangeSelection.ColumnCount; c++)
                {
                    var propItem = GetPropertyItemAtColumnIndex(c);
                    WbViewParts.ActiveWorksheet.Cells[0, c - 1].Value = propItem.DisplayName;
                    Common.AddHeaderFormatting(WbViewParts.ActiveWorksheet.Cells[0, c - 1]);
                    RefillAttributeToSheet(WbViewParts.ActiveWorksheet, c - 1, propItem);
                }
                WbViewParts.ActiveWorksheet.Cells[0, rangeSelection.Column - 1 + rangeSelection.ColumnCount].Value = startPropItem.DisplayName;
                Common.AddHeaderFormatting(WbViewParts.ActiveWorksheet.Cells[0, rangeSelection.Column - 1 + rangeSelection.ColumnCount]);
                RefillAttributeToSheet(WbViewParts.ActiveWorksheet, rangeSelection.Column - 1 + rangeSelection.ColumnCount, startPropItem);

                // The new selection keeps the same rows, one column to the left: columns 2 to 3 in
                // the example.
                WbViewParts.ActiveWorksheet.Cells.Range[rangeSelection.Row, rangeSelection.Column - 1,
                    rangeSelection.Row - 1 + rangeSelection.RowCount,
                    rangeSelection.Column - 2 + rangeSelection.ColumnCount].Select();
            }
            else
            {
                // The column right of the block is captured before the first write overwrites it.
                var startPropItem = GetPropertyItemAtColumnIndex(rangeSelection.Column + rangeSelection.ColumnCount);
                // Descending order for the same reason: selecting columns 2-3 writes 3 into 4 and
                // 2 into 3, then the former column 4 into 2.
                for (var c = rangeSelection.Column + rangeSelection.ColumnCount - 1; c >= rangeSelection.Column; c--)
                {
                    var propItem = GetPropertyItemAtColumnIndex(c);
                    WbViewParts.ActiveWorksheet.Cells[0, c + 1].Value = propItem.DisplayName;
                    Common.AddHeaderFormatting(WbViewParts.ActiveWorksheet.Cells[0, c + 1]);
                    RefillAttributeToSheet(WbViewParts.ActiveWorksheet, c + 1, propItem);
                }
                WbViewParts.ActiveWorksheet.Cells[0, rangeSelection.Column].Value = (startPropItem.DisplayName);
                Common.AddHeaderFormatting(WbViewParts.ActiveWorksheet.Cells[0, rangeSelection.Column]);
                RefillAttributeToSheet(WbViewParts.ActiveWorksheet, rangeSelection.Column, startPropItem);

                // The selection moves to columns 3 to 4 in that example.
                WbViewParts.ActiveWorksheet.Cells.Range[rangeSelection.Row, rangeSelection.Column + 1,
                    rangeSelection.Row - 1 + rangeSelection.RowCount,
                    rangeSelection.Column + rangeSelection.ColumnCount].Select();
            }
        }
        finally
        {
            WbViewParts.ReleaseLock();
        }
    }

    /// <summary>
    /// Moves the selected rows one place up or down by rewriting each part into its new row with
    /// RefillPartToSheet. It then puts the displaced neighbour row at the other end, moves the
    /// selection and updates the stored part order.
    /// </summary>
    private void MoveRows(IRange rangeSelection, bool bMoveUp = true)
    {
        try
        {
            WbViewParts.GetLock();

            // Row bounds are checked by IsValidRowFoundToMove against the used row count; when the
            // check fails, nothing changes.
            if (!rangeSelection.IsValidRowFoundToMove(WbViewParts.ActiveWorksheet.UsedRange.RowCount, bMoveUp))
                return;

            if (bMoveUp)
            {
                // Example, moving rows 3-4 up: the part in row 2 is captured first, rows 3 and 4
                // are written into 2 and 3, then that part goes to row 4 and rows 2-3 are
                // selected.
                var startPartItem = GetPartItemAtRowIndex(rangeSelection.Row - 1);
                for (var r = rangeSelection.Row; r < rangeSelection.Row + rangeSelection.RowCount; r++)
                {
                    var partItem = GetPartItemAtRowIndex(r);
                    RefillPartToSheet(WbViewParts.ActiveWorksheet, r - 1, partItem);
                }
                RefillPartToSheet(WbViewParts.ActiveWorksheet, rangeSelection.Row - 1 + rangeSelection.RowCount, startPartItem);

                WbViewParts.ActiveWorksheet.Cells.Range[rangeSelection.Row - 1, rangeSelection.Column,
                    rangeSelection.Row - 2 + rangeSelection.RowCount,
                    rangeSelection.Column - 1 + rangeSelection.ColumnCount].Select();
            }
            else
            {
                // Example, moving rows 2-3 down: the part in row 4 is captured, rows 3 then 2 are
                // written into 4 and 3, then that part goes to row 2 and rows 3-4 are selected.
                var startPartItem = GetPartItemAtRowIndex(rangeSelection.Row + rangeSelection.RowCount);
                for (var r = rangeSelection.Row + rangeSelection.RowCount - 1; r >= rangeSelection.Row; r--)
                {
                    var partItem = GetPartItemAtRowIndex(r);
                    RefillPartToSheet(WbViewParts.ActiveWorksheet, r + 1, partItem);
                }

                RefillPartToSheet(WbViewParts.ActiveWorksheet, rangeSelection.Row , startPartItem);
                
                WbViewParts.ActiveWorksheet.Cells.Range[rangeSelection.Row + 1, rangeSelection.Column,
                    rangeSelection.Row + rangeSelection.RowCount,
                    rangeSelection.Column - 1 + rangeSelection.ColumnCount].Select();
            }

            ReorderPartsListAddedToWorkbook();

            // Clearing the sort column stops the next RefillSheets(bool) from sorting again and
            // undoing the manual order.
            _currentSortColumn = string.Empty;

        }
        finally
        {
            WbViewParts.ReleaseLock();
        }
    }

 
}
