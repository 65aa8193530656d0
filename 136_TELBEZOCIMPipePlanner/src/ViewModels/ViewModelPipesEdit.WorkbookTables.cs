/*
 * Keeps an in-memory DataTable of part values, keyed by part id, in step with spreadsheet
 * worksheets that list pipe network parts. In each worksheet, row 0 is the header and column 0 of
 * every later row holds the part id. Methods walk rows 1 to UsedRange.RowCount - 1, find the
 * matching DataRow through the primary key, and copy values between the table and the cells.
 * PreparePipesEditWorkbook must run first, because it creates the long primary key column that
 * every Rows.Find call depends on. RefreshWorksheets collects parts, deletes worksheet rows and
 * repopulates the table, while RefreshDataForChangedPipeNetworkPropertyItems reloads property data
 * and rebuilds worksheet columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Wpf.Shared.Commands;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        #region PipesEdit --------------------------------------------

        /// <summary>
        /// Makes sure the table has a column for the property. For each worksheet data row, it
        /// finds or creates the DataRow for the id in column 0, styles the cell, and writes the
        /// attribute value whose PartPropertyName equals the part's PartPropertyName into both the
        /// table and the cell. An exception in any row is swallowed and only that row is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateColumn(IWorksheet worksheet, int columnIndex, string propertyDisplayName, List<AttributeValue> attributeValues)
        {
            if (!_partsTable.Columns.Contains(propertyDisplayName))
                _partsTable.Columns.Add(propertyDisplayName);

            // Row 0 is the header, so the loop starts at 1 and stops before RowCount; with
            // RowCount 5 it visits rows 1 to 4.
            for (int rowIndex = 1; rowIndex < worksheet.UsedRange.RowCount; rowIndex++)
            {
                try
                {
                    // Get selected part that matches the part is
                    string partNetworkId = worksheet.Cells[rowIndex, 0].Value?.ToString();

                    // Add selected part to the dataTable
                    DataRow dtRow = _partsTable.Rows.Find(partNetworkId);
                    // A new row's key is parsed from the cell text; a null or non-numeric id makes
                    // long.Parse throw, and the catch below skips the row without adding it.
                    if (dtRow == null)
                    {
                        dtRow = _partsTable.NewRow();
                        dtRow[0] = long.Parse(partNetworkId);
                        _partsTable.Rows.Add(dtRow);
                    }

                    // Get the corresponding propertyItem for the coloumn and lets change value
                    PropertyItem propertyItem = GetPropertyItemByName(propertyDisplayName);

                    // The cell is styled before any value is written; when no property item
                    // matches, the cell is styled as editable.
                    Common.SetCellStyle(worksheet.Cells.Range[rowIndex, columnIndex], propertyItem != null ? propertyItem.IsReadOnly : false, true);
                    
                    // The part is looked up again for each row; if it is not among the selected or
                    // associated parts, the row keeps its table entry but gets no value.
                    var pipeNetworkPart = GetSelectedOrAssociatedPipeNetworkParts().Where(p => p.PipeNetworkPartId == Convert.ToInt64(partNetworkId)).FirstOrDefault();

                    if (pipeNetworkPart != null && attributeValues != null)
                    {
                        var attributeValue = attributeValues.FirstOrDefault(attVal => attVal.PartPropertyName == pipeNetworkPart.PartPropertyName);
                        if (attributeValue != null)
                        {
                            dtRow[propertyDisplayName] = attributeValue.Value;
                            // Accepting right after the write keeps the row in the Unchanged
                            // state.
                            _partsTable.AcceptChanges();

                            // ==== Hack to override system property value
                            if (propertyItem != null && propertyItem.Group.Name.ToString().Contains(g_label))
                                propertyItem.IsReadOnly = attributeValue.IsReadOnly;
                            // ==== Hack to override system property value
                            
                            Common.WriteCellWithUserValue(worksheet.Cells[rowIndex, columnIndex], propertyItem ?? new PropertyItem(), attributeValue.Value, true);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Runs once after the loop: wrapping is turned off and columns are autofitted so the
            // written values show in full.
            worksheet.Cells[worksheet.UsedRange.Address].WrapText = false;
            worksheet.Cells[worksheet.UsedRange.Address].Columns.AutoFit();
        }

        /// <summary>
        /// Rewrites each data row's cell at columnIndex with the value stored in the table column
        /// named by the property's DisplayName. Rows whose id has no DataRow are skipped, and
        /// errors such as a missing table column are swallowed for each row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveColumn(IWorksheet worksheet, int columnIndex, PropertyItem propertyItem)
        {
            for (int rowIndex = 1; rowIndex < worksheet.UsedRange.RowCount; rowIndex++)
            {
                try
                {
                    // Get selected part that matches the part is
                    string partNetworkId = worksheet.Cells[rowIndex, 0].Value?.ToString();

                    // Find selected part that exists in the dataTable
                    DataRow dtRow = _partsTable.Rows.Find(partNetworkId);

                    if (dtRow == null)
                        continue;

                    string value = dtRow[propertyItem.DisplayName].ToString();

                    Common.WriteCellWithUserValue(worksheet.Cells[rowIndex, columnIndex], propertyItem, value, true);
                }
                catch (Exception)
                {
                }
            }

            worksheet.Cells[worksheet.UsedRange.Address].WrapText = false;
            worksheet.Cells[worksheet.UsedRange.Address].Columns.AutoFit();
        }

        /// <summary>
        /// Disables the form and holds the viewer lock for the whole refresh. The finally block
        /// releases the lock, clears _hasUnappliedEdits, ends progress and re-enables the form even
        /// when an exception is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshWorksheets(bool selectedOnly = false)
        {
            IsFormEnable = false;
            try
            {
                GetNetworkViewer().GetLock();

                List<PipeNetworkPart> pipeNetworkPartsToProcess = new List<PipeNetworkPart>();

                if (selectedOnly && GetNetworkViewer().RangeSelection != null)
                {
                    // The used row count is the upper bound; selected rows at or beyond it lie
                    // outside the data.
                    int someValue = GetActiveWorksheet().UsedRange.RowCount;
                    if (GetNetworkViewer().RangeSelection != null)
                    {
                        int localSelectionCount = GetNetworkViewer().RangeSelection.Rows.RowCount;
                        int localSelectionIndex = 1;
                        for (int i = 0; i < GetNetworkViewer().RangeSelection.Rows.RowCount; i++)
                        {
                            // Skips the header row (index 0) and any selected row past the used
                            // range.
                            if ((GetNetworkViewer().RangeSelection.Rows[i, 0].EntireRow.Row == 0 ||
                                GetNetworkViewer().RangeSelection.Rows[i, 0].EntireRow.Row >= someValue) == false)
                            {
                                object value = GetNetworkViewer().RangeSelection.Rows[i, 0].EntireRow.Cells[0, 0].Value;
                                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                                {
                                    long partId;
                                    if (long.TryParse(value.ToString(), out partId))
                                    {
                                        pipeNetworkPartsToProcess.AddRange(GetSelectedOrAssociatedPipeNetworkParts().Where(p => p.PipeNetworkPartId == partId));
                                    }

                                    // partId stays 0 when TryParse fails, so no table lookup is
                                    // made for a non-numeric id.
                                    if (partId != 0)
                                    {
                                        // Removing the DataRow forces PopulateTables to build a
                                        // fresh row for this part.
                                        DataRow dtRow = _partsTable.Rows.Find(partId);
                                        if (dtRow != null)
                                            _partsTable.Rows.Remove(dtRow);
                                    }
                                }

                                // Progress counts only valid rows; with 4 selected rows of which 1
                                // is the header, it reports 25, 50 and 75.
                                UpdateProgressState(localSelectionIndex++ * 100 / localSelectionCount, g_lblStatusPartSelected, var_StatusPipesEditCheckingSelected, true, false);
                            }
                        }
                        
                        // The removals are accepted once, after the whole selection has been
                        // walked.
                        _partsTable.AcceptChanges();
                    }
                }
                else
                {
                    // Without a selection restriction, every selected or associated part that
                    // IsPartIn3DModel accepts is processed.
                    pipeNetworkPartsToProcess = GetSelectedOrAssociatedPipeNetworkParts().Where(IsPartIn3DModel).ToList();
                }

                // The same flag decides whether only the selected worksheet rows or all data rows
                // are deleted before repopulating.
                DeletePipesEditRows(selectedOnly);
                PopulateTables(pipeNetworkPartsToProcess);
                
                if (GetMultiSelectWorksheet() != null)
                    RefreshPipesEditSelection(null);

                // OK, Apply and Export share the single result of HasPipesEditChanges.
                IsOkButtonEnabled = HasPipesEditChanges();
                IsApplyButtonEnabled = IsOkButtonEnabled;
                IsExportButtonEnabled = IsOkButtonEnabled;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, g_label, WindowHandle);
            }
            finally
            {
                GetNetworkViewer().ReleaseLock();

                _hasUnappliedEdits = false;
                FinishProgress();
                IsFormEnable = true;
            }
        }

        /// <summary>
        /// Prepares the spreadsheet workbook and sets up the key column of the parts table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PreparePipesEditWorkbook(IWorksheet worksheet)
        {
            Common.PrepareWorkbook(worksheet);

            // The key column is added only while the table has no columns, so repeated calls keep
            // the existing schema and key.
            if (_partsTable.Columns.Count == 0)
            {
                DataColumn key0 = _partsTable.Columns.Add(var_StructuresColumnPartId, typeof(long));
                _partsTable.PrimaryKey = new[] { key0 };
            }
        }

        /// <summary>
        /// Removes an entire column from the spreadsheet associated with the given header name.
        /// Also removes the corresponding data from the DataTable and Property Items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemovePipesEditEntireColumn(int colIndex, string headerName)
        {
            // Evaluate all the data rows in the selected column
            bool hasValue = false;
            // Scans the column's data rows and stops at the first cell that is neither null nor
            // empty text.
            for (int rowIndex = 1; rowIndex < GetNetworkViewer().ActiveWorksheet.UsedRange.RowCount; rowIndex++)
            {
                object value = GetNetworkViewer().ActiveWorksheet.Cells[rowIndex, colIndex].Value;
                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    hasValue = true;
                    break;
                }
            }

            // Check to see if all the rows have empty values, then;
            // Delete the column along with the corresponding data, and object entries
            if (hasValue == false)
            {
                // Runs only when every data cell in the column is empty. The worksheet column, the
                // table column, and the property items and part attributes with that name are all
                // removed together so they stay matched.
                GetNetworkViewer().ActiveWorksheet.Cells[1, colIndex].EntireColumn.Delete();

                if (_partsTable.Columns.Contains(headerName))
                    _partsTable.Columns.Remove(headerName);

                // Remove the PropertyItem
                GetPropertyItems().RemoveAll(p => p.DisplayName == headerName);

                // Remove the PartAttribute
                GetPartAttributes().RemoveAll(pa => pa.Name == headerName);
            }
        }

        /// <summary>
        /// Populates the dataTable with pipeNetworkPart properties (adds new rows and columns)
        /// and returns the associated list of attributeValue objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<AttributeValue> PopulateTables(List<PropertyItem> propertyItems, List<PipeNetworkPart> pipeNetworkParts)
        {
            // Attribute values are queried once for all parts and returned to the caller.
            var attributeValues = QueryPartAttributeValuesForPipeNetworkParts(pipeNetworkParts, propertyItems);

            foreach (PipeNetworkPart part in pipeNetworkParts)
            {
                // Parts that already have a row are reused, so repeated ids add no duplicates.
                DataRow dtRow = _partsTable.Rows.Find(part.PipeNetworkPartId);
                if (dtRow == null)
                {
                    dtRow = _partsTable.NewRow();
                    dtRow[var_StructuresColumnPartId] = part.PipeNetworkPartId;
                    _partsTable.Rows.Add(dtRow);
                }

                foreach (PropertyItem propertyItem in propertyItems)
                {
                    if (!_partsTable.Columns.Contains(propertyItem.DisplayName))
                        _partsTable.Columns.Add(propertyItem.DisplayName);

                    // A value matches on Handle equal to the part id and PartPropertyName equal to
                    // the property's MapName, but it is stored under DisplayName. Without a match,
                    // the cell keeps its old value, which is DBNull for a new row.
                    var attributeValue = attributeValues.FirstOrDefault(attVal => attVal.Handle == part.PipeNetworkPartId && attVal.PartPropertyName == propertyItem.MapName);
                    if (attributeValue != null)
                    {
                        dtRow[propertyItem.DisplayName] = attributeValue.Value;
                    }
                }
            }

            // Accepted once for all added rows and values, so nothing is left pending.
            _partsTable.AcceptChanges();

            return attributeValues;
        }

        /// <summary>
        /// Deletes the selected data rows of the worksheet, or all data rows
        /// together with the matching rows of the dataTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeletePipesEditRows(bool deleteFromSelection = true)
        {
            // With deleteFromSelection, only selected data rows are deleted from the worksheet and
            // the table is left untouched. Otherwise every data row is deleted and the table rows
            // for the current sheet are removed.
            if (deleteFromSelection)
            {
                if (GetNetworkViewer().RangeSelection != null)
                {
                    // Commits any cell still being edited before rows are deleted underneath it.
                    GetNetworkViewer().EndEdit();

                    // Selected rows at index 0 or at or beyond this count are header or empty rows
                    // and are not deleted.
                    int someValue = GetActiveWorksheet().UsedRange.RowCount;

                    for (int i = GetNetworkViewer().RangeSelection.Rows.RowCount - 1; i >= 0; i--)
                    {
                        // Rows are deleted from the bottom of the selection upwards, so the rows
                        // still to be visited keep their index.
                        if ((GetNetworkViewer().RangeSelection.Rows[i, 0].EntireRow.Row == 0 || GetNetworkViewer().RangeSelection.Rows[i, 0].EntireRow.Row >= someValue) == false)
                        {
                            GetNetworkViewer().RangeSelection.Rows[i, 0].EntireRow.Delete();
                        }
                    }
                }
            }
            else
            {
                GetNetworkViewer().EndEdit();

                int rowCount = GetActiveWorksheet().UsedRange.RowCount;
                // Deletes the last used row and re-reads the count until only the header is left;
                // RowCount 4 deletes row 3, then row 2, then row 1.
                while (rowCount > 1)
                {
                    GetNetworkViewer().ActiveWorksheet.Cells[rowCount - 1, 0].EntireRow.Delete();
                    rowCount = GetActiveWorksheet().UsedRange.RowCount;
                }

                // The Structure sheet clears every table row, while any other sheet removes only
                // the rows of its own parts.
                if (SelectedTabIndex == WorkbookSheet.Structure)
                    _partsTable.Rows.Clear();
                else
                    RemovePipesEditRowsForSheet(SelectedTabIndex);

                _partsTable.AcceptChanges();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PipesEditAutoPopulate()
        {
            // AutoPopulate runs inside the viewer lock through WithLock.
            GetNetworkViewer().WithLock(AutoPopulate);
        }

        /// <summary>
        /// Removes the dataTable rows of the parts that belong to the given worksheet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemovePipesEditRowsForSheet(WorkbookSheet workbookSheet)
        {
            // partIds stays null for sheets other than Structure and Pipe, so nothing is deleted
            // for them.
            IEnumerable<long> partIds = null;

            if (workbookSheet == WorkbookSheet.Structure)
                partIds = GetSelectedOrAssociatedPipeNetworkParts().Where(p => p.IsStructure).Select(p => p.PipeNetworkPartId);
            else if (workbookSheet == WorkbookSheet.Pipe)
                partIds = GetSelectedOrAssociatedPipeNetworkParts().Where(p => p.IsPipe).Select(p => p.PipeNetworkPartId);

            // An empty id list builds no filter and deletes nothing.
            if (partIds != null && partIds.Count() > 0)
            {
                // Ids 12 and 15 give var_FilterPartIdIn + "12" + var_FilterSeparator + "15" +
                // var_FilterClose, and that filter is passed to Delete on the table.
                string filter = var_FilterPartIdIn + string.Join(var_FilterSeparator, partIds) + var_FilterClose;
                _partsTable.Delete(filter);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Does work only when the list is non-empty, yet the finally block always ends progress
        /// and re-enables the form. Progress starts as indeterminate (-1) and jumps to 95 before
        /// the worksheet refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshDataForChangedPipeNetworkPropertyItems(List<PropertyItem> propertyItemsChanged)
        {
            try
            {
                if (propertyItemsChanged != null && propertyItemsChanged.Count > 0)
                {
                    UpdateProgressState(-1, g_lblStatusPartSelected, var_StatusPipesEditCheckingSelected, true, false);

                    IsFormEnable = false;

                    // Each refresh takes the list by ref and may replace it, so the order custom,
                    // catalog, system decides which list UpdatePartAttributes and
                    // UpdateWorksheetColumns receive.
                    RefreshCustomPropertiesFromPipeNetworkEditor(ref propertyItemsChanged);
                    RefreshCatalogPropertiesFromPipeNetworkEditor(ref propertyItemsChanged);
                    RefreshSystemPropertiesFromPipeNetworkEditor(ref propertyItemsChanged);
                    UpdatePartAttributes(propertyItemsChanged);
                    UpdateWorksheetColumns(propertyItemsChanged, GetActiveWorksheet());

                    UpdateProgressState(95, g_lblStatusPartSelected, var_StatusPipesEditCheckingSelected, true, false);

                    RefreshPipesEditWorksheet(null);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, g_label, WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }
        #endregion
    }
}
