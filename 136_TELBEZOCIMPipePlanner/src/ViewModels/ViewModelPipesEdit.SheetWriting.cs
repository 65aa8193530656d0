/*
 * Fills and refreshes a SpreadsheetGear worksheet of pipe network parts, with headers in row 0,
 * one row per part from row 1 holding the part id in column 0, and one column per property item,
 * while mirroring each row into the _partsTable DataTable. SetWorkBook drives a load: it drops
 * parts already on the sheet, appends new rows through CreatePartIDSwithData and WriteToSheet,
 * inserts property columns, reapplies the remembered sort and enables buttons from HasData.
 * AddHeader appends columns, and both RefreshActiveSheet overloads rewrite rows through AddRow,
 * which reads cell values back from _partsTable. Most methods hold the workbook set lock around
 * sheet access and release it in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared;
using SpreadsheetGear;
using System.Data;
using TELBEZO.Util.CommonDialogs;
using File = System.IO.File;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Pipe = Autodesk.Civil.DatabaseServices.Pipe;
using Structure = Autodesk.Civil.DatabaseServices.Structure;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    using SortOrder = TELBEZO.CIM.PipePlanner.Enums.SortOrder;

    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        #region Set WorkBook Data

        /// <summary>
        /// Loads a batch of parts into the sheet and reports progress from indeterminate (-1) to 85
        /// before finishing. The form is disabled for the whole run and re-enabled in finally,
        /// including on the early return for a null or empty list. Exceptions are shown through
        /// ExceptionHandler and not rethrown.
        /// </summary>
        public void SetWorkBook(List<PipeNetworkPart> partList, bool isInstalledPipes = true)
        {
            UpdateProgressState(-1, GetStandardString("Loading") + @" " + GetStandardString("worksheets") + @" ...");
            IsFormEnable = false;
            try
            {
                if (partList == null || partList.Count == 0)
                    return;
                List<int> partIds = GetPartIdsFromDataWorkbook(); //// To get the parts that are already in the Excel Workbook
                // The caller's list is changed in place, so every later step sees only new parts;
                // for example, with ids 5 and 7 on the sheet and a list of 5, 6 and 7, only part 6
                // remains.
                partList.RemoveAll(t => partIds.Contains((int)t.PipeNetworkPartId)); //// If the part of downloaded data already exists in workbook then it should not display
                CreatePartIDSwithData(partList, isInstalledPipes);
                // The three property item lists are joined in this order (required, sorted,
                // remaining) and handed to InsertPropertyItems in a single call, which is skipped
                // when all three are empty.
                List<PropertyItem> propertyItems =
                    AddRequiredPropertyItems(partList);
                List<PropertyItem> sortedPropertyItems =
                    SortPropertyItems(partList);
                List<PropertyItem> remainingPropertyItems =
                    GetRemainingPropertyItems(partList);

                List<PropertyItem> displayItems = new List<PropertyItem>();
                displayItems.AddRange(propertyItems);
                displayItems.AddRange(sortedPropertyItems);
                displayItems.AddRange(remainingPropertyItems);
                if (displayItems.Count() > 0)
                {
                    InsertPropertyItems(displayItems);
                    displayItems.Clear();
                }
                UpdateProgressState(85, GetStandardString("Loading") + @" " + GetStandardString("worksheets") + @" ...");
                // The remembered sort column and order are reapplied only when a column name was
                // stored and at least one property item is sortable; OpenWorkbook runs under the
                // lock.
                if (!string.IsNullOrEmpty(_currentSortColumn) && GetPropertyItems().Any(t => t.IsSortable))
                {
                    try
                    {
                        GetWorkbookSet().GetLock();
                        OpenWorkbook(_currentSortColumn, _currentSortOrder);
                    }
                    finally
                    {
                        GetWorkbookSet().ReleaseLock();
                    }
                }
                RefreshWorkbookSheets();
                SetActiveWorkBookSheet(null);
                // OK, Apply and Export all follow HasData, so a sheet holding only its header row
                // leaves the three buttons disabled.
                IsOkButtonEnabled = HasData();
                IsApplyButtonEnabled = IsOkButtonEnabled;
                IsExportButtonEnabled = IsOkButtonEnabled;
            }
            catch (Exception ex) { ExceptionHandler.Show(ex, GetStandardString("ExceptionSetWorkbook"), WindowHandle); }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }
        #region Get PartIds from Excel Workbook
        /// <summary>
        /// Returns true only when the active worksheet's used range spans more than one row,
        /// meaning a header plus at least one data row; a RowCount of 1 gives false, and a missing
        /// workbook set gives false without locking.
        /// </summary>
        internal bool HasData()
        {
            bool hasdata = false;
            if (GetWorkbookSet() != null)
            {
                try
                {
                    GetWorkbookSet().GetLock();
                    hasdata = GetWorkbookSet().ActiveWorksheet.UsedRange.RowCount > 1;
                }
                finally
                {
                    GetWorkbookSet().ReleaseLock();
                }
            }
            return hasdata;
        }
        ////  This method gets partIds from Workbook in order to have Uniqueness of the Rows.
        private List<int> GetPartIdsFromDataWorkbook()
        {
            List<int> partIds = new List<int>();
            if (GetWorkbookSet() != null)
            {
                try
                {
                    GetWorkbookSet().GetLock();
                    // Starts at row 1 to skip the header and reads column 0 of each following used
                    // row; Convert.ToInt32 turns an empty cell into 0 and throws on text that is
                    // not an integer.
                    for (int i = 1; i < GetWorkbookSet().ActiveWorksheet.UsedRange.RowCount; i++)
                        partIds.Add(Convert.ToInt32(GetWorkbookSet().ActiveWorksheet.Cells[i, 0].Value));
                }
                finally
                {
                    GetWorkbookSet().ReleaseLock();
                }
            }
            return partIds;
        }

        #endregion
        /// <summary>
        /// Fetches attribute values once for the whole list, then appends one sheet row per part
        /// whose id is not yet in column 0. Any exception is swallowed, so a sheet with an
        /// unexpected layout leaves the loop part-way without notice; the lock and progress are
        /// still finished in finally.
        /// </summary>
        public void CreatePartIDSwithData(List<PipeNetworkPart> partList, bool isInstalledPipes = true)
        {
            try
            {
                GetWorkbookSet().GetLock();
                int count = partList.Count();
                UpdateProgressState(10, GetStandardString("Loading") + @" " + GetStandardString("worksheets") + @" ...");
                List<AttributeValue> attributeValue = GetParts(partList, GetPropertyItems());
                UpdateProgressState(30, GetStandardString("Loading") + @" " + GetStandardString("worksheets") + @" ...");
                foreach (var rowItem in partList)
                {
                    // The ids are reread from the sheet for every part, so a part appended earlier
                    // in this loop is found again and a duplicate in the list is written only
                    // once.
                    if (!GetPartIdsFromDataWorkbook().Any(t => t == rowItem.PipeNetworkPartId))
                    {
                        // The next free row equals the used row count, e.g. a header plus three
                        // parts gives RowCount 4, so the new part goes to row index 4.
                        int rowIndex = GetActiveSpreadSheet().UsedRange.RowCount;
                        WriteToSheet(GetActiveSpreadSheet(), rowIndex, rowItem, attributeValue);
                        // Only for installed pipes is the part also handed to AddToDataTable and
                        // added to the active project parts; otherwise it exists just as the sheet
                        // row and the row WriteToSheet adds to _partsTable.
                        if (isInstalledPipes)
                        {
                            AddToDataTable(rowItem);
                            GetActiveProjectParts().Add(rowItem);
                        }
                    }
                }
            }
            catch (Exception)
            {
                //// When there is no proper structure for the sheet expected
            }
            finally
            {
                GetWorkbookSet().ReleaseLock();
                FinishProgress();
            }
        }
        /// <summary>
        /// Appends one header column per property item, starting at the first column past the used
        /// range, and fills it for the active project parts. Errors are swallowed and the lock is
        /// released in finally.
        /// </summary>
        public void AddHeader(List<PropertyItem> propertyitems, IWorksheet sheet)
        {
            ProgressEventArgs eventArgs = new ProgressEventArgs(true);
            try
            {
                GetWorkbookSet().GetLock();
                IRange iRange1 = sheet.Cells;
                int columnIndex = sheet.UsedRange.ColumnCount;
                int count = propertyitems.Count;
                int row = 50;
                List<AttributeValue> attributeValues = GetParts(GetActiveProjectParts(), propertyitems);
                foreach (PropertyItem item in propertyitems)
                {
                    IRange iRange2 = iRange1[0, columnIndex];
                    string columnHeaderText = GetColumnHeaderText(item);
                    iRange2.Value = columnHeaderText;
                    Common.FormatCell(iRange2);
                    WriteToSheet(sheet, columnIndex, columnHeaderText, attributeValues);
                    // Calculated-field columns, matched by their group name, also get
                    // SetMinMaxColors applied to the new column.
                    if (item.Group.ToString().Contains(Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Calculated_Fields)))//To set maximum and minimum values for Calculated fields
                    {
                        SetMinMaxColors(columnIndex, columnHeaderText);
                    }
                    // The next column is taken from the used range again instead of being
                    // incremented, so it always follows whatever the previous write occupied.
                    columnIndex = sheet.UsedRange.ColumnCount;
                    // Progress runs from row 50 as row*90/(count+50); with 10 items it goes from
                    // 50*90/60 = 75 to 59*90/60 = 88 with integer division, so it stays below 90.
                    ProgressReporter.RaiseProgressEvent(eventArgs, GetStandardString("ApplyingAttributes"), "", (row++ * 90) / (count + 50));
                }
                // On the Pipe tab the parts whose Branch is a Pipe are paired with items not
                // flagged as structure-only; on any other tab except PipeNetwork, structures are
                // paired with items not flagged as pipe-only. The returned values are not used
                // here.
                if (SelectedTabIndex != WorkbookSheet.PipeNetwork)
                {
                    var data = SelectedTabIndex == WorkbookSheet.Pipe ? GetActiveProjectParts().Where(t => t.Branch is Pipe).ToList() : (GetActiveProjectParts().Where(t => t.Branch is Structure)).ToList();
                    var props = SelectedTabIndex == WorkbookSheet.Pipe ? propertyitems.Where(t => t.IsStructPropertyItem == false).ToList() : (propertyitems.Where(t => t.IsPipePropertyItem == false)).ToList();
                    GetAttributeValues(props, data);
                }
                // Once their columns exist, the selected property items are no longer flagged as
                // new.
                GetSelectedPropertyItems().ForEach(t => t.IsNewPropertyItem = false);
                return;

            }
            catch (Exception)
            {
                //// When there is no proper structure for the sheet expected
                return;
            }
            finally
            {
                GetWorkbookSet().ReleaseLock();
            }
        }
        /// <summary>
        /// Rewrites the rows of the active sheet from row 1 for the parts that fit the selected
        /// tab: all parts, only pipes, or only structures. When excludeExporttoExcluded is set,
        /// attribute values for all items and parts are fetched and AddRow stores them in
        /// _partsTable before writing; the finally block then reports completion and shows the
        /// export message, even after an exception ended the method early.
        /// </summary>
        public void RefreshActiveSheet(bool excludeExporttoExcluded = false)
        {
            try
            {
                GetWorkbookSet().GetLock();
                if (!string.IsNullOrEmpty(_currentSortColumn) && GetPropertyItems().Any(t => t.IsSortable))
                {
                    OpenWorkbook(_currentSortColumn, _currentSortOrder);
                }
                List<PipeNetworkPart> ListPart = new List<PipeNetworkPart>();
                if (SelectedTabIndex == WorkbookSheet.PipeNetwork)
                { ListPart.AddRange(GetActiveProjectParts()); }
                else if (SelectedTabIndex == WorkbookSheet.Pipe)
                { ListPart.AddRange(GetActiveProjectParts().Where(t => t.Branch is Pipe)); }
                else { ListPart.AddRange(GetActiveProjectParts().Where(t => t.Branch is Structure)); }
                // Without the flag this list stays empty rather than null, so AddRow finds no
                // attribute values and every cell comes from the values already in _partsTable.
                List<AttributeValue> attributeValue = new List<AttributeValue>();
                if (excludeExporttoExcluded)
                { attributeValue = GetAttributeValues(GetPropertyItems(), GetActiveProjectParts()); }
                int rowIndex = 1;

                foreach (var rowItem in ListPart)
                {
                    AddRow(GetActiveSpreadSheet(), rowIndex, rowItem, attributeValue, excludeExporttoExcluded);
                    rowIndex++;
                }
            }
            catch (Exception)
            {
                //// When there is no proper structure for the sheet expected
                return;
            }
            finally
            {
                GetWorkbookSet().ReleaseLock();
                if (excludeExporttoExcluded)
                {
                    UpdateProgressState(101, GetStandardString("UpdatingworksheetscompletedsucessfullyInlowerformat"));
                    MessageHandler.ShowMessage(GetStandardString("ExportedSuccessfully"), MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Rewrites the rows for the given part ids, which arrive as objects and are converted with
        /// Convert.ToInt32. The whole body runs inside WithLock, and any exception is swallowed.
        /// </summary>
        public void RefreshActiveSheet(List<object> PartsList)
        {
            try
            {
                GetWorkbookSet().WithLock(() =>
                {
                    if (!string.IsNullOrEmpty(_currentSortColumn) && GetPropertyItems().Any(t => t.IsSortable))
                    {
                        OpenWorkbook(_currentSortColumn, _currentSortOrder);
                    }
                    List<int> PartId = new List<int>();
                    PartId = PartsList.ConvertAll(x => Convert.ToInt32(x));
                    List<PipeNetworkPart> ListPart = new List<PipeNetworkPart>();
                    // The row count is read once before the loop, so every matching part clears
                    // column 0 of the same cell, in the last used row.
                    int row = GetActiveSpreadSheet().UsedRange.RowCount;
                    foreach (PipeNetworkPart part in GetActiveProjectParts())
                    {
                        if (PartId.Contains((int)part.PipeNetworkPartId))
                        {
                            GetActiveSpreadSheet().Cells[row - 1, 0].ClearContents();
                            ListPart.Add(part);
                            AddToDataTable(part);
                        }
                    }
                    List<AttributeValue> attributeValues = GetAttributeValues(GetPropertyItems(), GetActiveProjectParts());
                    // The matched parts are written from row 1 in the order they appear in the
                    // active project parts, not in the order of the id list.
                    int rowIndex = 1;
                    if (ListPart != null)
                    {
                        foreach (PipeNetworkPart item in ListPart)
                        {
                            AddRow(GetActiveSpreadSheet(), rowIndex, item, attributeValues);
                            rowIndex++;
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Writes a new part row: the id in column 0 with a grey fill, then one cell per header
        /// column from 1 whose trimmed text names a property item and has a value for this part.
        /// The same values go into a new DataRow that is committed to _partsTable. Each header cell
        /// in that range must hold a value, since its ToString is called directly.
        /// </summary>
        public void WriteToSheet(IWorksheet sheet, int rowIndex, PipeNetworkPart rowItem, List<AttributeValue> attributeValues)
        {
            sheet.Cells.Range[rowIndex, 0].Value = rowItem.PipeNetworkPartId.ToString();
            sheet.Cells.Range[rowIndex, 0].Interior.Color = Color.FromArgb(232, 232, 232);
            sheet.Cells.Range[rowIndex, 0].Borders.Color = Color.FromArgb(10, 10, 10);
            sheet.Cells.Range[rowIndex, 0].Borders.Weight = 0;
            DataRow dr = _partsTable.NewRow();
            dr[0] = rowItem.PipeNetworkPartId;
            int columnsCount = sheet.UsedRange.ColumnCount;
            if (GetPropertyItems().Count > 0)
            {
                for (int columnIndex = 1; columnIndex < columnsCount; columnIndex++)
                {
                    string columnName = sheet.Cells[0, columnIndex].Value.ToString().Trim();
                    PropertyItem propertyItem = GetPropertyItemByName(columnName);
                    if (propertyItem != null)
                    {
                        // An attribute value belongs to the cell when its Handle equals the part
                        // id and its PropertyItemId equals the column's property item id; the
                        // first such value is used.
                        AttributeValue property = attributeValues.FirstOrDefault(j => j.Handle == rowItem.PipeNetworkPartId && j.PropertyItemId == propertyItem.Id);
                        if (property != null)
                        {
                            string headerText = sheet.Cells[0, columnIndex].Value.ToString();
                            // The DataTable column is named by the untrimmed header text and
                            // created on first use, so later rows reuse it.
                            if (!_partsTable.Columns.Contains(headerText))
                            {
                                _partsTable.Columns.Add(headerText);
                            }
                            dr[headerText] = property.Value;
                            Common.SetCellValueAndFormat(sheet.Cells[rowIndex, columnIndex], propertyItem, property.Value);
                        }
                    }
                }
            }
            _partsTable.Rows.Add(dr);
            _partsTable.AcceptChanges();
            // Wrapping is turned off and columns are autofit over the whole used range after each
            // row, so widths follow the longest value written so far.
            sheet.Cells[sheet.UsedRange.Address].WrapText = false;
            sheet.Cells[sheet.UsedRange.Address].Columns.AutoFit();
        }
        /// <summary>
        /// Writes or rewrites one part row, taking each cell from the part's DataRow in
        /// _partsTable. A column is left untouched when its header matches no property item or the
        /// part has no DataRow; Rows.Find requires _partsTable to have a primary key.
        /// </summary>
        public void AddRow(IWorksheet sheet, int rowIndex, PipeNetworkPart rowItem, List<AttributeValue> attributeValues = null, bool writeToInstalledPipes = false)
        {
            if (rowItem == null)
            {
                return;
            }

            sheet.Cells.Range[rowIndex, 0].Value = rowItem.PipeNetworkPartId.ToString();
            // Format the Part ID field
            if (rowItem != null)
            {
                sheet.Cells.Range[rowIndex, 0].Interior.Color = Color.FromArgb(232, 232, 232);
                sheet.Cells.Range[rowIndex, 0].Borders.Color = Color.FromArgb(10, 10, 10);
                sheet.Cells.Range[rowIndex, 0].Borders.Weight = 0;
            }
            int columnsCount = sheet.UsedRange.ColumnCount;
            for (int columnIndex = 1; columnIndex < columnsCount; columnIndex++)
            {
                string value = string.Empty;
                string columnName = sheet.Cells[0, columnIndex].Value?.ToString().Trim();
                PropertyItem propertyItem = GetPropertyItemByName(columnName);
                if (propertyItem != null)
                {
                    DataRow dr = _partsTable.Rows.Find(rowItem.PipeNetworkPartId);
                    if (dr != null)
                    {
                        if (attributeValues != null)
                        {
                            // New attribute values are copied into the DataRow only in write mode
                            // or for the property item with id 8; every other column keeps its
                            // stored value.
                            if (writeToInstalledPipes || propertyItem.Id == 8)
                            {
                                AttributeValue property = attributeValues.FirstOrDefault(j => j.Handle == rowItem.PipeNetworkPartId && j.PropertyItemId == propertyItem.Id);
                                if (property != null)
                                {
                                    value = property.Value;
                                    if (!_partsTable.Columns.Contains(columnName))
                                    {
                                        _partsTable.Columns.Add(columnName);
                                    }
                                    dr[columnName] = value;
                                }
                            }
                        }
                        value = dr[columnName].ToString();
                        // For display only, when the workbook separator setting is Comma the
                        // stored text is passed through GetDoubleUsculture before it is written to
                        // the cell.
                        if (!writeToInstalledPipes)
                        {
                            string convertedVal = value;
                            if (Common.WorkbookSepLabel == Digitgroup.Comma)
                            {
                                convertedVal = convertedVal.GetDoubleUsculture();
                            }
                            value = convertedVal;
                        }

                        Common.SetCellValueAndFormat(sheet.Cells[rowIndex, columnIndex], propertyItem, value);
                    }
                }
            }
            // Only write mode commits the values copied into the DataRows above; display refreshes
            // leave the table's change state unchanged.
            if (writeToInstalledPipes)
            {
                _partsTable.AcceptChanges();
            }
            sheet.Cells[sheet.UsedRange.Address].WrapText = false;
            sheet.Cells[sheet.UsedRange.Address].Columns.AutoFit();

        }
        #endregion
    }
}
