/*
 * Keeps a spreadsheet of pipe network parts in step with the in-memory table _dtMiddleGrid, where
 * each table row is keyed by a part ID and each column holds one property. In the sheet, row 0
 * holds the property headers and column 0 holds the part IDs, and the methods use these to match a
 * cell to its table row and column. Values are first written into the table
 * (FillAttributeToDataTable, or the attribute values passed in) and then copied to the cells
 * through Common.ApplyFormatting. Removal methods delete rows from both the sheet and the table.
 * BindDefaultWorkBookHeaders must run before any Rows.Find, because it creates the ID primary key
 * that DataRowCollection.Find needs.
 */
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.C3D.Shared.Views;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using static TELBEZO.CIM.PipePlanner.Classes.Extensions;
using Color = SpreadsheetGear.Color;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Refill existing part values from the dwg to the sheet
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="row"></param>
        /// <param name="pipeNetworkPart"></param>
        /// <param name="attributeValues"></param>
        /// <param name="RefreshWithDwgValues"></param>
        private void RefillPartToSheet(IWorksheet worksheet, int row, PipeNetworkPart pipeNetworkPart, List<AttributeValue> attributeValues = null, bool RefreshWithDwgValues = false)
        {
            // A null part leaves the row as it is, including its ID cell.
            if (pipeNetworkPart == null)
            {
                return;
            }
            // Column 0 holds the part ID as text, and the other methods read it back to find the
            // matching table row.
            worksheet.Cells.Range[row, 0].Value = pipeNetworkPart.NetworkPartId.ToString();
            if (pipeNetworkPart != null)
            {
                worksheet.Cells.Range[row, 0].Interior.Color = Color.FromArgb(232, 232, 232);
                worksheet.Cells.Range[row, 0].Borders.Color = Color.FromArgb(10, 10, 10);
                worksheet.Cells.Range[row, 0].Borders.Weight = BorderWeight.Hairline;
            }
            // Starts at column 1 because column 0 is the ID. The header text in row 0 is matched
            // to a registered property item, and columns that have no property item are left
            // untouched.
            for (int c = 1; c < worksheet.UsedRange.ColumnCount; c++)
            {
                var value = string.Empty;
                var columnName = worksheet.Cells[0, c].Value?.ToString().Trim();
                var cellPropertyItem = PropertiesAddedToWorkbook.GetCellPropertyItem(columnName);
                if (cellPropertyItem != null)
                {
                    // If the part has no table row, none of its property cells are rewritten.
                    var dr = _dtMiddleGrid.Rows.Find(pipeNetworkPart.NetworkPartId);
                    if (dr != null)
                    {
                        if (attributeValues != null)
                        {
                            // Values from attributeValues replace the stored table value only in
                            // refresh mode or for the property whose Id is 8. Otherwise the table
                            // value written earlier is kept.
                            if (RefreshWithDwgValues || cellPropertyItem.Id == 8)
                            {
                                var attributeValue = attributeValues.FirstOrDefault(a => a.PartId == pipeNetworkPart.NetworkPartId && a.AttributeId == cellPropertyItem.Id);
                                if (attributeValue != null)
                                {
                                    value = attributeValue.Value;
                                    // Columns are added on demand without a type, so they store
                                    // the value as given.
                                    if (!_dtMiddleGrid.Columns.Contains(columnName))
                                    {
                                        _dtMiddleGrid.Columns.Add(columnName);
                                    }
                                    dr[columnName] = value;
                                }
                            }
                        }
                        // Reads back from the table, so the cell shows either the value just
                        // overridden or the one already stored. A DBNull entry turns into an empty
                        // string here.
                        value = dr[columnName].ToString();
                        // Outside refresh mode, when Common.PreviousDigitGroup is Comma, the
                        // stored text is passed through GetDoubleUsCulture before it is formatted
                        // into the cell.
                        if (!RefreshWithDwgValues)
                        {
                            string valueToApplyFormat = value;
                            if (Common.PreviousDigitGroup == Digitgroup.Comma)
                            {
                                valueToApplyFormat = valueToApplyFormat.GetDoubleUsCulture();
                            }
                            value = valueToApplyFormat;
                        }
                        Common.ApplyFormatting(worksheet.Cells[row, c], cellPropertyItem, value, true);
                        // Runs after ApplyFormatting, so its read-only setting for the rim
                        // elevation cell takes precedence over the general formatting.
                        FormatInsertionRimElevationCell(pipeNetworkPart, cellPropertyItem, worksheet.Cells.Range[row, c]);
                    }
                }
            }
            // Only refresh mode changes table values in bulk here, so only then are the changes
            // committed with AcceptChanges.
            if (RefreshWithDwgValues)
            {
                _dtMiddleGrid.AcceptChanges();
            }
            // Set AutoFit for all Columns
            worksheet.Cells[worksheet.UsedRange.Address].WrapText = false;
            // Autofit runs once after all columns are written, not once per cell.
            worksheet.Cells[worksheet.UsedRange.Address].Columns.AutoFit();
        }


        /// <summary>
        /// Only affects structure parts in the "Insertion Rim Elevation" column. When
        /// AutomaticRimSurfaceAdjustment is on, the cell is cleared and made read-only; otherwise
        /// it is cleared and left editable. Other parts or columns, or a DBObject that is not a
        /// Structure, leave the cell unchanged.
        /// </summary>
        private void FormatInsertionRimElevationCell(PipeNetworkPart pipeNetworkPart, PropertyItem propertyItem, IRange range)
        {
            if (pipeNetworkPart.Type == NetworkType.Structure && propertyItem.Name.ToString().Equals("Insertion Rim Elevation"))
            {
                Structure structure = pipeNetworkPart.DBObject as Structure;
                if (structure != null)
                {
                    if (structure.AutomaticRimSurfaceAdjustment)
                    {
                        Common.FormatEmptyCell(range, includeFormat: true, isReadOnly: true);
                        return;
                    }
                    Common.FormatEmptyCell(range, includeFormat: true, isReadOnly: false);
                }
            }
        }


        /// <summary>
        /// Fill attribute values from the dwg to the sheet
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="column"></param>
        /// <param name="attribute"></param>
        /// <param name="attributeValues"></param>
        private void FillAttributeToSheet(IWorksheet worksheet, int column, string attribute, List<AttributeValue> attributeValues)
        {
            // Makes sure the table has a column for this attribute before any row is written to
            // it.
            if (!_dtMiddleGrid.Columns.Contains(attribute))
            {
                _dtMiddleGrid.Columns.Add(attribute);
            }
            // Skips row 0, which holds the headers.
            for (int r = 1; r < worksheet.UsedRange.RowCount; r++)
            {
                // Any exception raised for a row is caught below and ignored, so the loop goes on
                // to the next row.
                try
                {
                    var partNetworkId = worksheet.Cells[r, 0].Value?.ToString();
                    var dr = _dtMiddleGrid.Rows.Find(partNetworkId);
                    if (dr == null)
                    {
                        // A part ID that is in the sheet but has no table row gets a new row.
                        // long.Parse throws on an empty or non-numeric ID cell, which skips that
                        // row.
                        dr = _dtMiddleGrid.NewRow();
                        dr[0] = long.Parse(partNetworkId);
                        _dtMiddleGrid.Rows.Add(dr);
                    }
                    var cellPropertyItem = PropertiesAddedToWorkbook.GetCellPropertyItem(attribute);
                    // The cell is cleared and given the property's read-only state before any
                    // value is written, so rows without a value end up blank but still formatted.
                    Common.FormatEmptyCell(worksheet.Cells.Range[r, column], cellPropertyItem != null ? cellPropertyItem.IsReadOnly : false, includeFormat: true);

                    // Both IDs go through GetForMatchValue before they are compared, so the sheet
                    // text and the numeric ID are matched in the same form.
                    PipeNetworkPart pipeNetworkPart = PipeNetworkPartsAddedToWorkbook.Where(x => x.NetworkPartId.ToString().GetForMatchValue() == partNetworkId.GetForMatchValue()).FirstOrDefault();
                    if (pipeNetworkPart != null && attributeValues != null)
                    {
                        var attributeValue = attributeValues.FirstOrDefault(a => a.PartId == pipeNetworkPart.NetworkPartId && a.AttributeId == cellPropertyItem.Id);
                        if (attributeValue != null)
                        {
                            dr[attribute] = attributeValue.Value;
                            // Committed per row, so each value is accepted as soon as it is
                            // stored.
                            _dtMiddleGrid.AcceptChanges();
                            // For catchment groups, the read-only flag comes from the individual
                            // value, not from the property definition, so the formatting call that
                            // follows uses this part's flag.
                            if (cellPropertyItem.Group.Name.ToString().Contains("Catchment - "))
                            {
                                //overriding the read-only value
                                cellPropertyItem.IsReadOnly = attributeValue.IsReadOnly;
                            }
                            Common.ApplyFormatting(worksheet.Cells[r, column], cellPropertyItem, attributeValue.Value, true);
                            FormatInsertionRimElevationCell(pipeNetworkPart, cellPropertyItem, worksheet.Cells.Range[r, column]);
                        }
                    }
                }
                catch (Exception) { }
            }
            // Set AutoFit for all Columns
            worksheet.Cells[worksheet.UsedRange.Address].WrapText = false;
            worksheet.Cells[worksheet.UsedRange.Address].Columns.AutoFit();
        }

        /// <summary>
        /// Rewrites one column from values already in the table without fetching anything from the
        /// drawing. Rows with no table row are skipped, and the value is read by the property's
        /// DisplayName.
        /// </summary>
        private void RefillAttributeToSheet(IWorksheet worksheet, int column, PropertyItem propertyItem)
        {
            for (int r = 1; r < worksheet.UsedRange.RowCount; r++)
            {
                try
                {
                    var partNetworkId = worksheet.Cells[r, 0].Value?.ToString();
                    var dr = _dtMiddleGrid.Rows.Find(partNetworkId);
                    if (dr == null)
                    {
                        continue;
                    }
                    var value = dr[propertyItem.DisplayName].ToString();
                    Common.ApplyFormatting(worksheet.Cells[r, column], propertyItem, value, true);
                }
                catch (Exception) { }
            }
            // Set AutoFit for all Columns
            worksheet.Cells[worksheet.UsedRange.Address].WrapText = false;
            worksheet.Cells[worksheet.UsedRange.Address].Columns.AutoFit();
        }

        /// <summary>
        /// Removes either the selected sheet rows or every part of the current tab. The form is
        /// disabled and the workbook view locked for the whole run, and the finally block always
        /// undoes both.
        /// </summary>
        internal void RemovePartsFromMiddleGrid(bool bSelectedOnly = false)
        {
            IsFormEnable = false;
            try
            {
                WbViewParts.GetLock();
                List<PipeNetworkPart> removePipeNetworkParts = new List<PipeNetworkPart>();
                if (bSelectedOnly && WbViewParts.RangeSelection != null)
                {
                    // The used row count of WorkSheetAll bounds the selection, so selected rows
                    // below the data and the header row 0 are ignored.
                    var usedRangeCount = WorkSheetAll.UsedRange.RowCount;
                    if (WbViewParts.RangeSelection != null)
                    {
                        var totalCount = WbViewParts.RangeSelection.Rows.RowCount;
                        var i = 1;
                        for (var r = 0; r < WbViewParts.RangeSelection.Rows.RowCount; r++)
                        {
                            if (WbViewParts.RangeSelection.Rows[r, 0].EntireRow.Row == 0 ||
                            WbViewParts.RangeSelection.Rows[r, 0].EntireRow.Row >= usedRangeCount)
                            {
                                continue;
                            }
                            var networCellValue = WbViewParts.RangeSelection.Rows[r, 0].EntireRow.Cells[0, 0].Value;
                            if (networCellValue != null && !string.IsNullOrEmpty(networCellValue.ToString()))
                            {
                                long PartId;
                                if (long.TryParse(networCellValue.ToString(), out PartId))
                                {
                                    // The removed parts are collected so they can be handed to
                                    // AddElementsToPipeNetWorkGrid after the rows are deleted.
                                    removePipeNetworkParts.AddRange(PipeNetworkPartsAddedToWorkbook.Where(p => p.NetworkPartId == PartId));
                                }
                                // If TryParse fails, PartId is 0, so no table lookup is done for
                                // that row.
                                if (PartId != 0)
                                {
                                    DataRow dr = _dtMiddleGrid.Rows.Find(PartId);
                                    if (dr != null)
                                    {
                                        _dtMiddleGrid.Rows.Remove(dr);
                                    }
                                }
                            }
                            // Gives a progress percentage per selected row. For example, with 4
                            // rows selected, the first row reports 25 and the last reports 100;
                            // skipped rows do not advance i.
                            UpdateProgressState(i++ * 100 / totalCount, "Processing..", "Please wait...", true, false);
                        }
                        _dtMiddleGrid.AcceptChanges();
                    }
                }
                else
                {
                    // In whole-tab mode only the part list is built here. The sheet and table rows
                    // are removed in DeleteCellsFromWorksheet, and the All tab takes every part.
                    removePipeNetworkParts = PipeNetworkPartsAddedToWorkbook
                        .Where(rp => ((SelectedTabIndex == WorkbookSheet.Structure && rp.Type == NetworkType.Structure) ||
                        (SelectedTabIndex == WorkbookSheet.Pipe && rp.Type == NetworkType.Pipe) || SelectedTabIndex == WorkbookSheet.All)).ToList();
                }
                // The bSelectedOnly flag is passed through, so the selected branch deletes only
                // sheet rows (its table rows were removed above) and the whole-tab branch also
                // clears the matching table rows.
                DeleteCellsFromWorksheet(bSelectedOnly);
                AddElementsToPipeNetWorkGrid(removePipeNetworkParts);
                if (SelectedRange != null)
                {
                    SelectedRange = null;
                }
                EnabledDisabledOKApplyExportButtons();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Error in removing parts from middle grid", WindowHandle);
            }
            finally
            {
                WbViewParts.ReleaseLock();
                // Reset even after a failure, so the grid is not treated as having unsaved edits
                // after a removal attempt.
                _isMiddleGridEdited = false;
                FinishProgress();
                IsFormEnable = true;
            }
        }

        /// <summary>
        /// Creates the long ID column and makes it the primary key only when the table has no
        /// columns, so a repeated call never replaces existing columns.
        /// </summary>
        internal void BindDefaultWorkBookHeaders(IWorksheet workSheet)
        {
            Common.BindDefaultWorkBookHeaders(workSheet);
            if (_dtMiddleGrid.Columns.Count == 0)
            {
                DataColumn netWorkID = _dtMiddleGrid.Columns.Add("ID", typeof(long));
                _dtMiddleGrid.PrimaryKey = new DataColumn[] { netWorkID };
            }
        }

        /// <summary>
        /// remove the depth range field without any value from the workbook
        /// </summary>
        /// <param name="colIndex"></param>
        /// <param name="columnName"></param>
        private void RemoveDepthRangeFieldIfNoValues(int colIndex, string columnName)
        {
            // Scans every data row of the active sheet and stops at the first non-empty cell. If
            // none is found, the column is deleted from the sheet, from the table and from both
            // property lists, with names matched case-insensitively.
            bool bHasValue = false;
            for (int r = 1; r < WbViewParts.ActiveWorksheet.UsedRange.RowCount; r++)
            {
                var value = WbViewParts.ActiveWorksheet.Cells[r, colIndex].Value;
                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    bHasValue = true;
                    break;
                }
            }
            if (!bHasValue)
            {
                WbViewParts.ActiveWorksheet.Cells[1, colIndex].EntireColumn.Delete();
                if (_dtMiddleGrid.Columns.Contains(columnName))
                {
                    _dtMiddleGrid.Columns.Remove(columnName);
                }
                PropertiesAddedToWorkbook.RemoveAll(p => p.DisplayName.ToLower() == columnName.ToLower());
                PartAttributes.RemoveAll(a => a.DisplayName.ToLower() == columnName.ToLower());
            }
        }

        /// <summary>
        /// Add the new properties to workbook fro the selected parts
        /// </summary>
        /// <param name="propertyItems"></param>
        /// <param name="lstParts"></param>
        /// <returns></returns>
        private List<AttributeValue> FillAttributeToDataTable(List<PropertyItem> propertyItems, List<PipeNetworkPart> lstParts)
        {
            // Makes sure every given part has a table row and every property has a column, then
            // stores each fetched value. A missing value leaves the cell as before, which is
            // DBNull for a new row. The fetched values are returned so the caller can reuse them
            // when filling the sheet.
            var attributeValues = GetAttributesValues(lstParts, propertyItems);
            foreach (var part in lstParts)
            {
                var dr = _dtMiddleGrid.Rows.Find(part.NetworkPartId);
                if (dr == null)
                {
                    dr = _dtMiddleGrid.NewRow();
                    dr["ID"] = part.NetworkPartId;
                    _dtMiddleGrid.Rows.Add(dr);
                }
                foreach (var item in propertyItems)
                {
                    if (!_dtMiddleGrid.Columns.Contains(item.DisplayName))
                    {
                        _dtMiddleGrid.Columns.Add(item.DisplayName);
                    }
                    var attributeValue = attributeValues.FirstOrDefault(a => a.PartId == part.NetworkPartId && a.AttributeId == item.Id);
                    if (attributeValue != null)
                    {
                        dr[item.DisplayName] = attributeValue.Value;
                    }
                }
            }
            _dtMiddleGrid.AcceptChanges();
            return attributeValues;
        }

        /// <summary>
        /// Defaults to deleting only the selection.
        /// </summary>
        private void DeleteCellsFromWorksheet(bool bSelectedOnly = true)
        {
            if (bSelectedOnly)
            {
                if (WbViewParts.RangeSelection != null)
                {
                    // Ends any pending cell edit before rows are deleted, so no edit is applied to
                    // a row that has already shifted.
                    WbViewParts.EndEdit();
                    var usedRangeCount = WorkSheetAll.UsedRange.RowCount;
                    for (var r = WbViewParts.RangeSelection.Rows.RowCount - 1; r >= 0; r--)
                    {
                        if (WbViewParts.RangeSelection.Rows[r, 0].EntireRow.Row == 0 ||
                            WbViewParts.RangeSelection.Rows[r, 0].EntireRow.Row >= usedRangeCount)
                        {
                            continue;
                        }
                        // Deletes the selected rows from the last to the first. Each delete only
                        // shifts rows below it, so the rows still to be visited keep their index.
                        WbViewParts.RangeSelection.Rows[r, 0].EntireRow.Delete();
                    }
                }
            }
            else
            {
                WbViewParts.EndEdit();
                // too slow please refer: http://stackoverflow.com/questions/7667911/spreadsheetgear-deleting-cells-rows-is-painfully-slow
                for (int i = WorkSheetAll.UsedRange.RowCount; i > 1; i = WorkSheetAll.UsedRange.RowCount)
                {
                    WbViewParts.ActiveWorksheet.Cells[i - 1, 0].EntireRow.Delete();
                }
                // The All tab empties the whole table. Other tabs remove only rows of their own
                // part type, so the parts shown on the other tab keep their data.
                if (SelectedTabIndex == WorkbookSheet.All)// if All tab(Grid) is selected
                {
                    _dtMiddleGrid.Rows.Clear();
                }
                else
                {
                    DeleteRowsFromDataTable(SelectedTabIndex);
                }
                _dtMiddleGrid.AcceptChanges();
            }
        }

        /// <summary>
        /// Under the workbook lock, clears all sheet rows except the header, the table rows, the
        /// part list and the property columns, leaving nothing of the previous selection.
        /// </summary>
        private void ClearMiddlegrid()
        {
            WbViewParts.WithLock(() =>
            {
                for (int i = WorkSheetAll.UsedRange.RowCount; i > 1; i = WorkSheetAll.UsedRange.RowCount)
                {
                    WbViewParts.ActiveWorksheet.Cells[i - 1, 0].EntireRow.Delete();
                }
                _dtMiddleGrid.Rows.Clear();
                _dtMiddleGrid.AcceptChanges();
                PipeNetworkPartsAddedToWorkbook.Clear();
                RemovePropertyItemsFromWorkbookView(WbViewParts.ActiveWorksheet.UsedRange, true);
            });
        }

        /// <summary>
        /// delete all the rows from the datatable based on the selected tab
        /// </summary>
        /// <param name="selectedTabIndex"></param>
        private void DeleteRowsFromDataTable(WorkbookSheet selectedTabIndex)
        {
            // The All tab leaves the ID list null, so no table rows are deleted here.
            IEnumerable<long> lstStruPartIds = null;
            if (selectedTabIndex == WorkbookSheet.Structure)//struture
            {
                lstStruPartIds = PipeNetworkPartsAddedToWorkbook.Where(p => p.Type == NetworkType.Structure).Select(p => p.NetworkPartId);
            }
            else if (selectedTabIndex == WorkbookSheet.Pipe)//pipe
            {
                lstStruPartIds = PipeNetworkPartsAddedToWorkbook.Where(p => p.Type == NetworkType.Pipe).Select(p => p.NetworkPartId);
            }
            if (lstStruPartIds != null && lstStruPartIds.Count() > 0)
            {
                // Builds a DataTable filter such as "ID IN (101,205)" from the part IDs, and only
                // when at least one ID exists, because an empty list would produce "ID IN ()".
                var strIds = "ID IN (" + string.Join(",", lstStruPartIds) + ")";
                _dtMiddleGrid.Delete(strIds);
            }
        }

        /// <summary>
        /// An empty or null list does nothing. Otherwise the list is first extended by the
        /// calculated-field, pipe in/out and catchment steps (passed by ref so they can replace
        /// it), then registered, appended as columns to WorkSheetAll, and finally the property grid
        /// is refreshed.
        /// </summary>
        internal void AddPropertiesToWorkBook(List<PropertyItem> propertyItems)
        {
            try
            {
                if (propertyItems != null && propertyItems.Count > 0)
                {
                    // A progress value of -1 is passed while the work starts, and 95 once the
                    // columns are appended, before the grid is refreshed.
                    UpdateProgressState(-1, "Processing..", "Please wait...");
                    IsFormEnable = false;
                    AddItemToTempPropertyListCalculatedFiled(ref propertyItems);
                    AddItemToTempPropertyListPipeInOut(ref propertyItems);
                    AddItemToTempPropertyListCatchment(ref propertyItems);
                    AddItemToTempPropertyList(propertyItems);
                    AppendPropertyItemToSheet(propertyItems, WorkSheetAll);
                    UpdateProgressState(95, "Processing..", "Please wait...");
                    UpdatePropertyGridData();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Unable to add parts,", WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }

        /// <summary>
        /// Add Calulcated properties to middle grid based on the parts and their size
        /// </summary>
        /// <param name="pipeNetworkParts"></param>
        /// <returns></returns>
        private List<PropertyItem> AddCalculatedPropertiesToWorkBook(List<PipeNetworkPart> pipeNetworkParts)
        {
            // Returns an empty list when the workbook has no calculated fields or the given parts
            // include no pipe. In both cases the existing calculated columns are left in place.
            List<PropertyItem> addedCalculatedPropertyItems = new List<PropertyItem>();
            var allCalculatedFields = PropertiesAddedToWorkbook.Where(p => p.Group.ToString().Contains(AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank())).ToList();
            if (allCalculatedFields.Count <= 0)
            {
                return addedCalculatedPropertyItems;
            }
            var isPipeExists = pipeNetworkParts.Any(p => p.Type == NetworkType.Pipe);
            //remove custome fields detph fields when there is no pipes
            if (!isPipeExists)
            {
                return addedCalculatedPropertyItems;
            }

            try
            {
                // All existing calculated columns are removed under the workbook lock before they
                // are regenerated, so old range columns do not remain next to new ones.
                WbViewParts.GetLock();
                foreach (var propertyItem in allCalculatedFields)
                {
                    //remove all the attribute field
                    RemovePropertyItemFromWorkbookView(propertyItem.DisplayName);
                }
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }

            //disable the default calculated fields to add all the layers again
            var itemDefaultCalatedField = PropertyItemListAll.FirstOrDefault(p => p.Group.ToString().Contains(AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank()));
            if(itemDefaultCalatedField != null)
                itemDefaultCalatedField.IsVisible = false;

            // Uses every pipe in the workbook, not only the given parts, and passes the highest
            // existing attribute Id along with the current attribute list.
            var partAttributes = PartAttribute.GetCalculatedAttributes(PipeNetworkPartsAddedToWorkbook.Where(p => p.Type == NetworkType.Pipe).ToList(),
                                                                     DwgDocument, PartAttributes.Max(x => x.Id), PartAttributes);
            if (partAttributes == null || partAttributes.Count() <= 0)
            {
                if (itemDefaultCalatedField != null)
                    itemDefaultCalatedField.IsVisible = true;
                return addedCalculatedPropertyItems;
            }

            foreach (var partAttribute in partAttributes)
            {
                // A range attribute is added only once per start and end range, so running this
                // again does not add duplicate ranges.
                if (!PartAttributes.Any(a => a.StartRange == partAttribute.StartRange && a.EndRange == partAttribute.EndRange))
                {
                    PartAttributes.Add(partAttribute);
                }
                // A new property item is created only for names the workbook does not already
                // have. It is marked as a dynamic, read-only attribute in the calculated-fields
                // group.
                if (!PropertiesAddedToWorkbook.Any(x => x.Name == partAttribute.Name))
                {
                    var propertyItem = new PropertyItem()
                    {
                        Name = partAttribute.Name,
                        DisplayName = partAttribute.DisplayName,
                        Id = partAttribute.Id,
                        Type = partAttribute.NetworkType,
                        IsDynamicAttribute = true,
                        Group = new ExpandableGroupName() { Name = AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank() },
                        DataType = partAttribute.DataType,
                        IsReadOnly = true
                    };
                    addedCalculatedPropertyItems.Add(propertyItem);
                }
            }
            return addedCalculatedPropertyItems;
        }


        /// <summary>
        /// Refresh the depth range calulation field values
        /// </summary>
        private void RefreshLengthAtDepthRangeFields()
        {
            // Does nothing when the workbook has no calculated fields. Otherwise it removes every
            // calculated column, then adds back the property named
            // Common.DepthCalculationFieldName through AddPropertiesToWorkBook.
            var allCalculatedFields = PropertiesAddedToWorkbook.Where(p => p.Group.ToString().Contains(AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank())).ToList();
            if (allCalculatedFields.Count > 0)
            {
                try
                {
                    WbViewParts.GetLock();
                    foreach (var propertyItem in allCalculatedFields)
                    {
                        //remove all the attribute field
                        RemovePropertyItemFromWorkbookView(propertyItem.DisplayName);
                    }
                }
                finally
                {
                    WbViewParts.ReleaseLock();
                }
                List<PropertyItem> propertyItems = new List<PropertyItem>() {
                    PropertyItemListAll.FirstOrDefault(x => x.Name == Common.DepthCalculationFieldName) };
                AddPropertiesToWorkBook(propertyItems);
            }
        }
        /// <summary>
        /// Ready is false for the whole update and restored in finally. The optional refreshes run
        /// first, and RefillSheets(false) always runs after them. Errors are only written to the
        /// add-in's file log.
        /// </summary>
        internal void UpdateFromOptions(bool bUpdateDepthRangeAttributes, bool shouldUpdateCatchmentProps)
        {
            Ready = false;
            try{
                if (bUpdateDepthRangeAttributes)
                {
                    RefreshLengthAtDepthRangeFields();
                }
                if (shouldUpdateCatchmentProps)
                {
                    RefreshCatchmentPropertiesFields();
                }
                RefillSheets(false);
            }
            catch (System.Exception ex)
            {
                ((AddIn)Commands.CivilAddIn).FileLogger.LogError(String.Format("Error while updating from option form - {0}", ex.Message));
            }
            finally
            {
                Ready = true;
            }
        }
    }
}
