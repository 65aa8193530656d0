/*
 * Adds and removes rows and columns in the parts spreadsheet, where row 0 holds property headers
 * and column 0 holds part IDs. Each edit keeps three stores in step: the worksheet cells, the
 * _dtMiddleGrid DataTable, and the PressureNetworkPartsAddedToWorkbook and
 * PropertiesAddedToWorkbook lists. The removal paths take the workbook lock and read part IDs or
 * header names from the cells before deleting those cells. Removed parts are then handed back to
 * the available parts list. The insertion paths create custom parts or properties with generated
 * IDs, and every path reports progress and form state through MainViewModel.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        #region Private Methods

        /// <summary>
        /// Maps a worksheet row to its part by reading the ID in column 0 and matching it against
        /// NetworkPartId.
        /// </summary>
        private PressureNetworkPart GetPartItemAtRowIndex(int row)
        {
            // Row 0 is the header row and rows at or past the used range hold no part, so both
            // return null without reading a cell.
            if (row > 0 && row < WbViewParts.ActiveWorksheet.UsedRange.RowCount)
            {
                // Convert.ToInt64 is applied to whatever the cell holds, so a non-numeric ID cell
                // throws rather than returning null.
                return PressureNetworkPartsAddedToWorkbook.FirstOrDefault(p => p.NetworkPartId == Convert.ToInt64(WbViewParts.ActiveWorksheet.Cells[row, 0].Value));
            }
            return null;
        }

        /// <summary>
        /// Maps a worksheet column to its property by matching the header text in row 0 against
        /// DisplayName, ignoring case.
        /// </summary>
        private PropertyItem GetPropertyItemAtColumnIndex(int col)
        {
            // Column 0 is the ID column, not a property, so it is excluded along with columns
            // beyond the used range.
            if (col > 0 && col < WbViewParts.ActiveWorksheet.UsedRange.ColumnCount)
            {
                var cellValue = WbViewParts.ActiveWorksheet.Cells[0, col].Value;
                if (cellValue != null)
                    return PropertiesAddedToWorkbook.FirstOrDefault(p => p.DisplayName.ToLower() == cellValue.ToString().ToLower());
            }
            return null;
        }

        private void OnRemoveRowMenuItemClicked(object sender, RoutedEventArgs e)
        {
            // The progress bar is shown before the removal starts and is finished in the finally
            // block whether or not removal succeeds.
            MainViewModel?.UpdateProgressState(-1, "Processing..", "Please wait...", true, false);
            MainViewModel!.IsFormEnable = true;
            try
            {
                // Passing true limits the removal to the rows under the current selection rather
                // than every part on the active tab.
                RemovePartsFromMiddleGrid(true);
            }
            catch (Exception ex)
            {
                this.ExceptionHandler.Show(ex, "Unable to remove rows,", base.WindowHandle);
            }
            finally
            {
                MainViewModel.FinishProgress();
                MainViewModel.IsFormEnable = true;
            }
        }

        /// <summary>
        /// Removes parts from the grid and returns them to the available list, either for the
        /// selected rows or for all parts that the current tab shows.
        /// </summary>
        internal void RemovePartsFromMiddleGrid(bool bSelectedOnly = false)
        {
            MainViewModel!.IsFormEnable = true;
            try
            {
                // The lock is held across both the cell deletions and the list updates, and it is
                // released in finally.
                WbViewParts.GetLock();
                List<PressureNetworkPart> rowsToBeDeleted = new();
                if (bSelectedOnly && WbViewParts.RangeSelection != null)
                {
                    // Captured before any row is deleted so that the bound used to skip rows past
                    // the data stays fixed during the loop.
                    int totalRows = WorkSheetAll.UsedRange.RowCount;
                    if (WbViewParts.RangeSelection is not null)
                    {
                        int rowCount = WbViewParts.RangeSelection.Rows.RowCount;
                        // Progress is count * 100 / rowCount, so four selected data rows report
                        // 25, 50, 75 and 100. Rows skipped by continue do not advance count.
                        int count = 1;
                        for (int i = 0; i < WbViewParts.RangeSelection.Rows.RowCount; i++)
                        {
                            // Skips the header row and any selected row past the used data, since
                            // neither holds a part ID.
                            if (WbViewParts.RangeSelection.Rows[i, 0].EntireRow.Row == 0 || WbViewParts.RangeSelection.Rows[i, 0].EntireRow.Row >= totalRows) continue;
                            object cellValue = WbViewParts.RangeSelection.Rows[i, 0].EntireRow.Cells[0, 0].Value;
                            if (cellValue != null && !string.IsNullOrEmpty(cellValue.ToString()))
                            {
                                // When parsing fails, PartId keeps its default of 0, and the check
                                // below then skips the DataTable lookup.
                                if(long.TryParse(cellValue.ToString(), out var PartId)){
                                    rowsToBeDeleted.AddRange(PressureNetworkPartsAddedToWorkbook.Where(p => p.NetworkPartId == PartId));
                                }
                                if (PartId != 0)
                                {
                                    // Rows.Find looks up by the table's primary key, so the part
                                    // ID must be that key for the row to be found and removed.
                                    var CurrentRow = _dtMiddleGrid.Rows.Find(PartId);
                                    if (CurrentRow != null)
                                    {
                                        _dtMiddleGrid.Rows.Remove(CurrentRow);
                                    }
                                }
                            }
                            MainViewModel?.UpdateProgressState(((count++) * 100) / rowCount, "Processing..", "Please wait...", true, false);
                        }
                        _dtMiddleGrid.AcceptChanges();
                    }
                }
                else
                {
                    // Picks every part whose type matches the active tab, or every part on the All
                    // tab. Custom parts have type Both, so this path picks them up only on the All
                    // tab.
                    rowsToBeDeleted = PressureNetworkPartsAddedToWorkbook.Where(rp => (SelectedTabIndex == PressureNetworkWorkSheet.PressureAppurtenance && rp.Type == NetworkType.PressureAppurtenance) || (SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting && rp.Type == NetworkType.PressureFitting) || (SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe && rp.Type == NetworkType.PressurePipe) || SelectedTabIndex == PressureNetworkWorkSheet.All).ToList();
                }

                // Must run after the IDs are collected above, because it deletes the very cells
                // those IDs were read from.
                DeleteCellsFromWorksheet(bSelectedOnly);
                // Returns the collected parts to the available list and drops them from the
                // workbook list. This step comes after the cell deletion because
                // DeleteRowsFromDataTable still reads the workbook list.
                AddElementsToPressureNetWorkGrid(rowsToBeDeleted);
                if (SelectedRange != null)
                {
                    SelectedRange = null;
                }
                MainViewModel.EnabledDisabledOKApplyExportButtons();
            }
            catch (Exception exception)
            {
                this.ExceptionHandler.Show(exception, "Error in removing parts from middle grid", WindowHandle);
            }
            finally
            {
                WbViewParts.ReleaseLock();
                // The grid's edited flag is cleared even when removal fails, since the finally
                // block always runs.
                isMiddleGridEdited = false;
                MainViewModel.FinishProgress();
                MainViewModel.IsFormEnable = true;
            }
        }

        /// <summary>
        /// Copies the current name and description cell values back onto the removed parts. It then
        /// moves non-custom parts to PressureNetworkParts and drops all of them from the workbook
        /// list.
        /// </summary>
        private void AddElementsToPressureNetWorkGrid(List<PressureNetworkPart> pressureNetworkParts)
        {
            // Only the attributes with Id 120 and Id 2 are fetched, and only if those properties
            // are currently columns in the workbook. Otherwise the lookups below find nothing and
            // Name and Description stay unchanged.
            var lstAttributeValues = GetAttributesValues(pressureNetworkParts, PropertiesAddedToWorkbook.Where(p => p.Id == 120 || p.Id == 2).ToList());

            foreach (var part in pressureNetworkParts)
            {
                var nameValue = lstAttributeValues.FirstOrDefault(p => p.PartId == part.NetworkPartId && p.AttributeId == 120);
                if (nameValue != null)
                    part.Name = nameValue.Value;

                var descValue = lstAttributeValues.FirstOrDefault(p => p.PartId == part.NetworkPartId && p.AttributeId == 2);
                if (descValue != null)
                    part.Description = descValue.Value;
            }
            // Custom parts are discarded instead of returned, and parts already present in
            // PressureNetworkParts are not added twice. This must run before the RemoveAll below,
            // which empties the source it reads from.
            PressureNetworkPartsAddedToWorkbook.Where(p => !p.IsCustomPart && pressureNetworkParts.Any(i => i.NetworkPartId == p.NetworkPartId) && !PressureNetworkParts.Any(e => e.NetworkPartId == p.NetworkPartId)).ToList().ForEach(PressureNetworkParts.Add);
            PressureNetworkPartsAddedToWorkbook.RemoveAll(x => pressureNetworkParts.Any(p => x.NetworkPartId == p.NetworkPartId));
            UpdatePressureNetworkElementsGridData();
        }

        private void OnRemoveColumnMenuItemClicked(object sender, RoutedEventArgs e)
        {
            RemovePropertyItemsFromWorkbookView();
        }

        /// <summary>
        /// Removes property columns, either from the given range or from the current selection, and
        /// also removes the matching property items. Without a catch block, exceptions reach the
        /// caller once the lock and progress are released.
        /// </summary>
        internal void RemovePropertyItemsFromWorkbookView(IRange rangeToBeDeleted = null, bool bTemplateLoading = false)
        {
            MainViewModel!.IsFormEnable = true;
            try
            {
                WbViewParts.GetLock();
                // Commits any pending cell edit first, so that header values read below reflect
                // what is on screen.
                WbViewParts.EndEdit();
                if (rangeToBeDeleted is null)
                {
                    rangeToBeDeleted = WbViewParts.RangeSelection;
                }
                if (rangeToBeDeleted != null)
                {
                    int totalCols = WorkSheetAll.UsedRange.ColumnCount;
                    int colCount = rangeToBeDeleted.ColumnCount;
                    int count = 1;
                    if (rangeToBeDeleted is not null)
                    {
                        List<string> propertyIdsToBeDeleted = new();
                        for (int i = 0; i < rangeToBeDeleted.ColumnCount; i++)
                        {
                            // Column 0 holds part IDs and is never removed, and columns past the
                            // used range are ignored.
                            if (rangeToBeDeleted.Columns[0, i].EntireColumn.Column != 0 && rangeToBeDeleted.Columns[0, i].EntireColumn.Column < totalCols)
                            {
                                object cellValue = rangeToBeDeleted.Columns[0, i].EntireColumn.Cells[0, 0].Value;
                                if (cellValue != null && !string.IsNullOrEmpty(cellValue.ToString()))
                                {
                                    // The header text is collected instead of being deleted at
                                    // once, because RemovePropertyItemFromWorkbookView finds the
                                    // column again by that name.
                                    propertyIdsToBeDeleted.Add(cellValue.ToString());
                                }
                                else
                                {
                                    // A column with an empty header has no property item behind
                                    // it, so only the cells are deleted.
                                    rangeToBeDeleted.Columns[0, i].EntireColumn.Delete();
                                }
                                MainViewModel?.UpdateProgressState(((count++) * 100) / colCount, "Processing..", "Please wait...", true, false);
                            }
                        }
                        // Each name is removed only after the scan has finished, so removals do
                        // not disturb the ranges still being read.
                        foreach (string selectedAttributeName in propertyIdsToBeDeleted)
                        {
                            RemovePropertyItemFromWorkbookView(selectedAttributeName, bTemplateLoading, false);
                        }
                        _dtMiddleGrid.AcceptChanges();
                    }
                    // During template loading the property grid refresh is skipped, leaving the
                    // caller to refresh it once the template is applied.
                    if (!bTemplateLoading)
                    {
                        UpdatePropertyGridData(null);
                    }
                }
            }
            finally
            {
                WbViewParts.ReleaseLock();
                MainViewModel.FinishProgress();
                MainViewModel.IsFormEnable = true;
            }
        }

        /// <summary>
        /// Removes one property column by header name, and also drops the property from the
        /// workbook list, the DataTable and the column order lists when the active tab allows it.
        /// </summary>
        private void RemovePropertyItemFromWorkbookView(string? selectedAttributeName, bool bTemplateLoading = false, bool updateFromOptionForm = false)
        {
            if (selectedAttributeName is not null && PropertiesAddedToWorkbook is not null && PropertiesAddedToWorkbook.Count > 0)
            {
                // The name is matched ignoring case and surrounding spaces. The property's own
                // DisplayName is then used for every later lookup.
                PropertyItem propertyItemToRemove = PropertiesAddedToWorkbook.Where(x => x.DisplayName.ToLower() == selectedAttributeName.ToLower().Trim()).FirstOrDefault();
                if (propertyItemToRemove is not null)
                {
                    selectedAttributeName = propertyItemToRemove.DisplayName;
                    // Sets IsVisible back to true on the matching entry in PropertyItemListAll.
                    PropertyItem prop = PropertyItemListAll.FirstOrDefault(p => p.Id == propertyItemToRemove.Id);
                    if (prop != null)
                        prop.IsVisible = true;
                    // The column is deleted from WorkSheetAll in every case, even when the tab
                    // check below keeps the property in the list.
                    IRange columnToBeRemoved = GetAttributeColumn(WorkSheetAll, selectedAttributeName);
                    if (columnToBeRemoved is not null)
                    {
                        columnToBeRemoved.EntireColumn.Delete();
                    }

                    // A property of type Both passes the check on every typed tab. A typed
                    // property passes only on its own tab or the All tab, and template loading
                    // bypasses the check entirely.
                    if (bTemplateLoading || (SelectedTabIndex == PressureNetworkWorkSheet.PressureAppurtenance && (propertyItemToRemove.Type == NetworkType.Both || propertyItemToRemove.Type == NetworkType.PressureAppurtenance)) || (SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting && (propertyItemToRemove.Type == NetworkType.Both || propertyItemToRemove.Type == NetworkType.PressureFitting)) || (SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe && (propertyItemToRemove.Type == NetworkType.Both || propertyItemToRemove.Type == NetworkType.PressurePipe)) || SelectedTabIndex == PressureNetworkWorkSheet.All)
                    {
                        PropertiesAddedToWorkbook.Remove(propertyItemToRemove);
                        if (_dtMiddleGrid.Columns.Contains(selectedAttributeName))
                        {
                            _dtMiddleGrid.Columns.Remove(selectedAttributeName);
                        }
                        RemoveFromPropertyOrderList(selectedAttributeName);
                    }
                }
            }
        }

        /// <summary>
        /// Scans row 0 for a header equal to the name, ignoring case, and returns that single
        /// header cell, or null if none matches. Callers widen it with EntireColumn.
        /// </summary>
        private IRange GetAttributeColumn(IWorksheet workSheet, string attributeName)
        {
            for (int j = 0; j < workSheet.UsedRange.ColumnCount; j++)
            {
                if (workSheet.Cells[0, j].Value?.ToString().ToUpper() == attributeName.ToUpper())
                    return workSheet.Cells[0, j];
            }
            return null;
        }

        private List<AttributeValue> GetAttributesValues(List<PressureNetworkPart> pressureNetworkParts, List<PropertyItem> propertyItems)
        {
            // Narrows PartAttributes to the attributes whose Id appears in the given properties,
            // then fetches their values for the given parts.
            return PressureNetworkAttributeUtility.GetAttributeValues(pressureNetworkParts, PartAttributes.Where(p => propertyItems.Any(prop => prop.Id == p.Id)));
        }

        private void RemoveFromPropertyOrderList(string selectedAttributeName)
        {
            // Each sheet keeps its own column order list, so the name is removed, ignoring case,
            // from every list that exists.
            if (PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.All))
            {
                PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.All].RemoveAll(colName => colName.ToLower() == selectedAttributeName.ToLower());
            }
            if (PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressureAppurtenance))
            {
                PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureAppurtenance].RemoveAll(colName => colName.ToLower() == selectedAttributeName.ToLower());
            }
            if (PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressureFitting))
            {
                PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureFitting].RemoveAll(colName => colName.ToLower() == selectedAttributeName.ToLower());
            }
            if (PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressurePipe))
            {
                PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressurePipe].RemoveAll(colName => colName.ToLower() == selectedAttributeName.ToLower());
            }
        }

        /// <summary>
        /// Deletes worksheet rows: either the selected data rows, or every row below the header
        /// together with the matching DataTable rows.
        /// </summary>
        private void DeleteCellsFromWorksheet(bool bSelectedOnly = true)
        {
            if (bSelectedOnly)
            {
                if (WbViewParts.RangeSelection is not null)
                {
                    WbViewParts.EndEdit();
                    int totalRows = WorkSheetAll.UsedRange.RowCount;
                    for (int i = WbViewParts.RangeSelection.Rows.RowCount - 1; i >= 0; i--)
                    {
                        // The header row and rows past the used data are left in place.
                        if (WbViewParts.RangeSelection.Rows[i, 0].EntireRow.Row != 0 && WbViewParts.RangeSelection.Rows[i, 0].EntireRow.Row < totalRows)
                        {
                            // Rows are deleted from the bottom of the selection upwards, so the
                            // rows still to be visited keep their positions.
                            WbViewParts.RangeSelection.Rows[i, 0].EntireRow.Delete();
                        }
                    }
                }
            }
            else
            {
                WbViewParts.EndEdit();
                // The bound is read again after each deletion, so the last data row is removed
                // until only the header is left. With 4 used rows, rows 3, 2 and 1 are deleted and
                // the loop stops at 1.
                for (int row = WorkSheetAll.UsedRange.RowCount; row > 1; row = WorkSheetAll.UsedRange.RowCount)
                {
                    WbViewParts.ActiveWorksheet.Cells[row - 1, 0].EntireRow.Delete();
                }
                // A typed tab deletes only the DataTable rows of that type, whereas the All tab
                // clears the whole table. The selected-only path above leaves the table alone,
                // because the caller already removed those rows.
                if (SelectedTabIndex != PressureNetworkWorkSheet.All)
                {
                    DeleteRowsFromDataTable(SelectedTabIndex);
                }
                else
                    _dtMiddleGrid.Rows.Clear();
                _dtMiddleGrid.AcceptChanges();
            }
        }

        /// <summary>
        /// Builds a row filter from the IDs of the workbook parts whose type matches the tab and
        /// passes it to the table's Delete call.
        /// </summary>
        private void DeleteRowsFromDataTable(PressureNetworkWorkSheet selectedTabIndex)
        {
            IEnumerable<long> partIds = null;
            if (selectedTabIndex == PressureNetworkWorkSheet.PressureAppurtenance)
            {
                partIds = PressureNetworkPartsAddedToWorkbook.Where(p => p.Type == NetworkType.PressureAppurtenance).Select(p => p.NetworkPartId);
            }
            else if (selectedTabIndex == PressureNetworkWorkSheet.PressureFitting)
            {
                partIds = PressureNetworkPartsAddedToWorkbook.Where(p => p.Type == NetworkType.PressureFitting).Select(p => p.NetworkPartId);
            }
            else if (selectedTabIndex == PressureNetworkWorkSheet.PressurePipe)
            {
                partIds = PressureNetworkPartsAddedToWorkbook.Where(p => p.Type == NetworkType.PressurePipe).Select(p => p.NetworkPartId);
            }

            // An empty ID list is skipped, which avoids building the filter "ID IN ()". The All
            // tab leaves partIds null and also deletes nothing here.
            if (partIds is not null && partIds.Count() > 0)
            {
                // With parts 5, 7 and 9 the filter reads "ID IN (5,7,9)".
                var where = $"ID IN ({string.Join(",", partIds)})";
                _dtMiddleGrid.Delete(where);
            }
        }

        private void OnInsertRowAboveMenuItemClicked(object sender, RoutedEventArgs e)
        {
            InsertRows();
        }

        private void OnInsertRowBelowMenuItemClicked(object sender, RoutedEventArgs e)
        {
            InsertRows(false);
        }

        /// <summary>
        /// Inserts one new custom part row for each selected row, either above the selection or
        /// directly below it.
        /// </summary>
        private void InsertRows(bool AddAbove = true)
        {
            try
            {
                WbViewParts.GetLock();
                IRange cells = WbViewParts.ActiveWorksheet.Cells;

                for (int i = 0; i < WbViewParts.RangeSelection.RowCount; i++)
                {
                    // With a selection starting at row 3 and spanning 2 rows, inserting above
                    // targets row 3 and inserting below targets row 5.
                    int rowToBeAdded = AddAbove ? WbViewParts.RangeSelection.Row : WbViewParts.RangeSelection.Row + WbViewParts.RangeSelection.RowCount;

                    long partId = GetNewPartId();
                    // The new part is marked custom, typed Both and given the custom network ID,
                    // which lets AddElementsToPressureNetWorkGrid discard it later instead of
                    // returning it to the part list.
                    PressureNetworkPartsAddedToWorkbook.Add(new PressureNetworkPart { NetworkPartId = partId, IsCustomPart = true, NetworkInformation = new NetworkInfo { NetworkId = CustomPartPipeNetworkId }, Type = NetworkType.Both });


                    // A DataTable row keyed by the new ID is added only if none exists, so that
                    // removal can find it again later through Rows.Find.
                    DataRow? row = _dtMiddleGrid.Rows.Find(partId);
                    if (row is null)
                    {
                        row = _dtMiddleGrid.NewRow();
                        row[0] = partId;
                        _dtMiddleGrid.Rows.Add(row);
                        _dtMiddleGrid.AcceptChanges();
                    }

                    cells[rowToBeAdded, 0].EntireRow.Insert();
                    // The inserted row is cleared before the ID is written, so only this ID and
                    // the formatting below remain in it.
                    cells[rowToBeAdded, 0].EntireRow.Clear();
                    cells[rowToBeAdded, 0].Value = partId;

                    cells[rowToBeAdded, 0].Interior.Color = global::SpreadsheetGear.Color.FromArgb(232, 232, 232);
                    cells[rowToBeAdded, 0].Borders.Color = global::SpreadsheetGear.Color.FromArgb(10, 10, 10);
                    cells[rowToBeAdded, 0].Borders.Weight = global::SpreadsheetGear.BorderWeight.Hairline;

                    // Column 0 was formatted above, so formatting starts at column 1 and is
                    // resolved per column from that column's property item.
                    for (int j = 1; j < WbViewParts.ActiveWorksheet.UsedRange.ColumnCount; j++)
                    {
                        IRange range1 = WbViewParts.ActiveWorksheet.Cells[rowToBeAdded, j];
                        var propertyItem = range1.GetCellPropertyItem(WbViewParts, PropertiesAddedToWorkbook);
                        Common.ApplyFormatting(range1, propertyItem, string.Empty, true);
                        range1.HorizontalAlignment = HAlign.Center;
                    }
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandler.Show(ex, "Unable to insert rows", WindowHandle);
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        private void OnInsertColumnRightMenuItemClicked(object sender, RoutedEventArgs e)
        {
            InsertColumns(false);
        }

        private void OnInsertColumnLeftMenuItemClicked(object sender, RoutedEventArgs e)
        {
            InsertColumns();
        }

        /// <summary>
        /// Inserts one new custom property column for each selected column, either left of the
        /// selection or right of it.
        /// </summary>
        private void InsertColumns(bool AddToLeft = true)
        {
            try
            {
                WbViewParts.GetLock();
                IRange cells = WbViewParts.ActiveWorksheet.Cells;
                for (int i = 0; i < WbViewParts.RangeSelection.ColumnCount; i++)
                {
                    string uniqueCustomHeader = GetNewColumnHeading();
                    int columnToBeAdded = AddToLeft ? WbViewParts.RangeSelection.Column : WbViewParts.RangeSelection.Column + WbViewParts.RangeSelection.ColumnCount;
                    cells[0, columnToBeAdded].EntireColumn.Insert(global::SpreadsheetGear.InsertShiftDirection.Down);
                    cells[0, columnToBeAdded].EntireColumn.Clear();
                    cells[0, columnToBeAdded].Value = uniqueCustomHeader;
                    Common.AddHeaderFormatting(cells[0, columnToBeAdded]);
                    // The row loop below starts at 1 so that the header cell keeps its header
                    // formatting.
                    cells[0, columnToBeAdded].ColumnWidth = 12;

                    // Assign Borders to column
                    for (int row = 1; row < WbViewParts.ActiveWorksheet.UsedRange.RowCount; row++)
                    {
                        WbViewParts.ActiveWorksheet.Cells[row, columnToBeAdded].Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
                        WbViewParts.ActiveWorksheet.Cells[row, columnToBeAdded].Borders.Weight = SpreadsheetGear.BorderWeight.Hairline;
                        WbViewParts.ActiveWorksheet.Cells[row, columnToBeAdded].HorizontalAlignment = HAlign.Center;
                    }

                    // The property list has no entry for the ID column, so index columnToBeAdded -
                    // 1 keeps the list in column order. Inserting at column 3 puts the item at
                    // index 2.
                    PropertiesAddedToWorkbook.Insert(columnToBeAdded - 1, new PropertyItem { Id = GetNewPropertyId(), Name = uniqueCustomHeader, DisplayName = uniqueCustomHeader, IsCustomProperty = true, Type = NetworkType.Both, Group = new ExpandableGroupName { Name = AttributeGroup.Custom } });
                    // The DataTable column is named after the header, which is also the name the
                    // removal path later uses to drop it.
                    if (!_dtMiddleGrid.Columns.Contains(uniqueCustomHeader))
                    {
                        _dtMiddleGrid.Columns.Add(uniqueCustomHeader);
                        _dtMiddleGrid.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandler.Show(ex, "Unable to insert columns", WindowHandle);
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        /// <summary>
        /// Starts one above the highest attribute Id and steps past Ids already taken in the
        /// workbook. With a maximum of 150 and custom Ids 151 and 152 in use, the result is 153. If
        /// PartAttributes is empty, Max throws.
        /// </summary>
        private int GetNewPropertyId()
        {
            var newId = PartAttributes.Max(p => p.Id) + 1;
            while (PropertiesAddedToWorkbook.Any(p => p.Id == newId))
                newId++;
            return newId;
        }
        #endregion Private Methods
    }
}
